namespace Common.Tools.License
{
    /// <summary>
    /// Handed in by the caller: checks a licence key.
    /// </summary>
    public interface ILicenseChecker
    {
        KeyValidationResult CheckKey(string key, bool isUserInput);
    }
}
