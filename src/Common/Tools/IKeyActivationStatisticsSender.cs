namespace Common.Tools
{
    /// <summary>
    /// Handed in by the caller.
    /// </summary>
    public interface IKeyActivationStatisticsSender
    {
        void SendKeyActivation(string key);
    }
}
