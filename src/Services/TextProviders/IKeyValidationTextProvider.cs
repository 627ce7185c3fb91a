using Common.Tools;

namespace Monetization.Services.TextProviders
{
    /// <summary>
    /// Handed in by the caller: the texts of key entry results and of the success dialog.
    /// </summary>
    public interface IKeyValidationTextProvider
    {
        string GetKeyValidationText(KeyValidationResult keyValidationResult);
        string SuccessDialogText { get; }
    }
}
