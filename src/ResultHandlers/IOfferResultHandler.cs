using Monetization.Payments;

namespace Monetization.ResultHandlers
{
    public interface IOfferResultHandler : ICloseHandler
    {
        /// <summary>
        /// PackSaleUiService calls this right after the offer view is shown.
        /// </summary>
        void HandleShown();
        void HandleAlreadyHaveKey();
        void HandlePayWithPayPal(IOffer offer);
        void HandlePayWithFastSpring(IOffer offer);
    }
}
