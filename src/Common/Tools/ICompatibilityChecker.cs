namespace Common.Tools
{
    /// <summary>
    /// Handed in by the caller.
    /// </summary>
    public interface ICompatibilityChecker
    {
        bool IsCompatible();
    }
}
