namespace Monetization.Services.ReactivateKey
{
    public interface IReactivateKeyTextProvider
    {
        /// <summary>
        /// Title and body pairs for success and failure, matching IDravotoDialogShower's title and
        /// text.
        /// </summary>
        string ReactivationSuccessTitleText { get; }
        string ReactivationSuccessText { get; }
        string ReactivationFailedTitleText { get; }
        string ReactivationFailedText { get; }
    }
}
