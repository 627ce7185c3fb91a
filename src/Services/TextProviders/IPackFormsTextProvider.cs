namespace Monetization.Services.TextProviders
{
    public interface IPackFormsTextProvider
    {
        /// <summary>
        /// The header, the top text and two description texts of the purchase form.
        /// </summary>
        string PurchaseHeader { get; }
        string PurchaseBodyTopText { get; }
        string PurchaseBodyDescriptionText { get; }
        string PurchaseBodyAdditionalDescriptionText { get; }
    }
}
