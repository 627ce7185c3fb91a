/*
 * Builds the premium pack offer list: a one-month subscription offer, a six-month subscription
 * offer and an unlimited offer. All are priced by the given provider and use the currency read
 * once when the factory is constructed.
 */
using System.Collections.Generic;
using Monetization.Payments.PriceProvidersInterfaces;

namespace Monetization.Payments
{
    public class FvdPackOffersFactory : IFvdPackOffersFactory
    {
        private readonly Currency _currency;

        public FvdPackOffersFactory(IOfferCurrencyProvider offerCurrencyProvider)
        {
            _currency = offerCurrencyProvider.GetCurrency();
        }


        public IEnumerable<IOffer> GetPremiumPackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
        {
            var fvdPremiumPackShortPeriodOffer = new SubscriptionOffer(subscriptionPricesProvider.GetShortPeriodPrice(), Products.PremiumPack1MonthSale, PackType.PremiumPack, OfferType.OneMonth, _currency);
            var fvdPremiumPackLongPeriodOffer = new SubscriptionOffer(subscriptionPricesProvider.GetLongPeriodPrice(), Products.PremiumPack1YearSale, PackType.PremiumPack, OfferType.SixMonths, _currency);
            var fvdPremiumPackOffer = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.PremiumPack, PackType.PremiumPack, OfferType.Unlimited, _currency);
            // The order is short period, long period, unlimited. The products resolve to store
            // codes in FvdFastSpringContextualCommerceLinkGenerator.
            return new IOffer[] { fvdPremiumPackShortPeriodOffer, fvdPremiumPackLongPeriodOffer, fvdPremiumPackOffer };

        }
    }
}
