namespace Common.Tools
{
    /// <summary>
    /// Handed in by the caller.
    /// </summary>
    public interface IEnvironmentProvider
    {
        ApplicationEnvironment GetEnvironment();
    }
}
