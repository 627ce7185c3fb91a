namespace Common.Tools
{
    /// <summary>
    /// The caller's licence checker makes it for a key.
    /// </summary>
    public class KeyValidationResult
    {
        public KeyValidationResult(bool isValid, bool canReactivate)
        {
            IsValid = isValid;
            CanReactivate = canReactivate;
        }

        public bool IsValid { get; }
        public bool CanReactivate { get; }
    }
}
