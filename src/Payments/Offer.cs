/*
 * Offer only keeps the constructor's values and never changes them afterwards; a crossed-out price
 * that is left out stays null. SubscriptionOffer adds nothing but its type.
 */
namespace Monetization.Payments
{
    public class Offer : IOffer
    {
        /// <summary>
        /// The crossed-out price is optional; when omitted it is null, and Program then prints it
        /// empty after "was".
        /// </summary>
        public Offer(decimal price, Products product, PackType pack, OfferType type, Currency currency, decimal? crossedOutOldPrice = null)
        {
            Price = price;
            Product = product;
            Pack = pack;
            Type = type;
            Currency = currency;
            CrossedOutOldPrice = crossedOutOldPrice;
        }

        public decimal Price { get; }
        public Products Product { get; }
        public PackType Pack { get; }
        public OfferType Type { get; }
        public Currency Currency { get; }
        public decimal? CrossedOutOldPrice { get; }
    }
}
