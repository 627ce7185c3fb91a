using Monetization.Payments;

namespace Monetization.Services
{
    public interface IDiscountOfferAnalyticsSender
    {
        void SendShowDiscountOfferEvent(string packName);
        /// <summary>
        /// paymentSystem is passed through to the discount pay event.
        /// </summary>
        void SendPaySelectedDiscountEvent(IOffer offer, string paymentSystem);
    }
}
