namespace Monetization.Payments
{
    /// <summary>
    /// An offer for a limited period, which the store renews.
    /// </summary>
    public class SubscriptionOffer : Offer
    {
        public SubscriptionOffer(decimal price, Products product, PackType pack, OfferType type, Currency currency, decimal? crossedOutOldPrice = null)
            : base(price, product, pack, type, currency, crossedOutOldPrice)
        {
        }
    }
}
