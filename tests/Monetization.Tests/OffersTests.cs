/*
 * Checks which three offers each pack offer factory builds, in what order, and which price getter
 * fills each slot, depending on the WeekAdvancedSubscriptionSplitTest and
 * NewMegaPackOfferSplitTest groups. The price providers from TestDoubles return distinct numbers
 * (base 1, 2, 3; crossed-out 11, 12, 13; initial 21, 22; unlimited 30), so each described offer
 * shows which getter supplied it. Describe flattens an offer into one space-separated line, where
 * a null crossed-out price leaves two spaces in a row. The factory takes its currency from the
 * provider passed to its constructor, while the price provider passed per call is cast to the
 * interfaces it needs, so a provider that lacks one throws InvalidCastException.
 */
using System;
using System.Linq;
using Monetization.Payments;
using SplitTesting;
using SplitTesting.Tests;
using Xunit;

namespace Monetization.Tests
{
    public class OffersTests : SplitTestsReset
    {
        private static string Describe(IOffer offer)
        {
            // The concrete type name at the end tells a SubscriptionOffer from a plain Offer.
            return $"{offer.Product} {offer.Pack} {offer.Type} {offer.Price} {offer.CrossedOutOldPrice} {offer.Currency} {offer.GetType().Name}";
        }

        [Fact]
        public void GoldPackOutsideTheWeekTestOffersOneAndSixMonthsAtTheInitialPrices()
        {
            // Outside the week test, the gold subscriptions take the initial prices 21 and 22 and
            // the unlimited offer takes base price 3, with crossed-out prices 11, 12 and 13.
            var offers = new PackOffersFactory(new AllPrices()).GetGoldPackOffers(new AllPrices()).Select(Describe);

            Assert.Equal(new[]
            {
                "DravotoGoldPackSubPromotion1Month GoldPack OneMonth 21 11 Eur SubscriptionOffer",
                "DravotoGoldPackSubPromotion6Months GoldPack SixMonths 22 12 Eur SubscriptionOffer",
                "GoldPack GoldPack Unlimited 3 13 Eur Offer",
            }, offers);
        }

        [Fact]
        public void WeekGroupOffersOneWeekAndOneMonthInSecondPositionAtTheBasePrices()
        {
            SplitTests.Add<WeekAdvancedSubscriptionSplitTest>(WeekAdvancedSubscriptionSplitTest.Groups.Enabled);

            // In the week group, base prices 1 and 2 replace the initial prices and the first slot
            // becomes a one-week offer; a provider with only crossed-out prices is enough here.
            var offers = new PackOffersFactory(new AllPrices()).GetWebPackOffers(new CrossedOutPrices()).Select(Describe);

            Assert.Equal(new[]
            {
                "WebPackSubPromotion1Week WebPack OneWeek 1 11 Eur SubscriptionOffer",
                "WebPackSubPromotion1MonthInSecondPos WebPack OneMonth 2 12 Eur SubscriptionOffer",
                "WebPack WebPack Unlimited 3 13 Eur Offer",
            }, offers);
        }

        [Fact]
        public void DisabledWeekGroupKeepsTheMonthLayout()
        {
            // The Disabled group gives the same layout as no group: one month, six months, then
            // unlimited.
            SplitTests.Add<WeekAdvancedSubscriptionSplitTest>(WeekAdvancedSubscriptionSplitTest.Groups.Disabled);

            var offers = new PackOffersFactory(new AllPrices()).GetMp3PackOffers(new AllPrices());

            Assert.Equal(new[] { Products.Mp3PackSubPromotion1Month, Products.Mp3PackSubPromotion6Months, Products.Mp3Pack }, offers.Select(o => o.Product).ToArray());
        }

        [Fact]
        public void EveryPackBuildsThreeOffersOfItsOwnPack()
        {
            var factory = new PackOffersFactory(new AllPrices());
            var prices = new AllPrices();

            // Distinct().Single() fails if any of the three offers belongs to another pack.
            Assert.Equal(PackType.SubtitlesPack, factory.GetSubtitlesPackOffers(prices).Select(o => o.Pack).Distinct().Single());
            Assert.Equal(PackType.SuperSpeedPack, factory.GetSuperSpeedPackOffers(prices).Select(o => o.Pack).Distinct().Single());
            var removeBranding = factory.GetRemoveBrandingPackOffers(prices).ToList();
            Assert.Equal(PackType.RemoveBrandingPack, removeBranding.Select(o => o.Pack).Distinct().Single());
            // The remove-branding unlimited slot sells the TotalPack product while its pack is
            // still RemoveBrandingPack.
            Assert.Equal(Products.TotalPack, removeBranding[2].Product);
        }

        [Fact]
        public void ProvidersWithoutTheNeededInterfacesThrowInvalidCast()
        {
            var factory = new PackOffersFactory(new AllPrices());

            // BasePrices implements neither the crossed-out nor the advanced price interface.
            Assert.Throws<InvalidCastException>(() => factory.GetGoldPackOffers(new BasePrices()));
            // Outside the week group the advanced interface is needed too.
            Assert.Throws<InvalidCastException>(() => factory.GetSubtitlesPackOffers(new CrossedOutPrices()));
            // Outside its own test, the mega pack also rejects a provider that has only
            // crossed-out prices.
            Assert.Throws<InvalidCastException>(() => factory.GetMegaPackOffers(new CrossedOutPrices()));
        }

        [Fact]
        public void MegaPackFollowsItsOwnTest()
        {
            var factory = new PackOffersFactory(new AllPrices());
            // Outside its test, no mega pack offer has a crossed-out price, even though AllPrices
            // supplies crossed-out prices.
            Assert.All(factory.GetMegaPackOffers(new AllPrices()), offer => Assert.Null(offer.CrossedOutOldPrice));

            SplitTests.Add<NewMegaPackOfferSplitTest>(NewMegaPackOfferSplitTest.Groups.Enabled);

            // In the new mega pack group the products change, and base prices 1, 2, 3 pair with
            // crossed-out prices 11, 12, 13 from a CrossedOutPrices provider.
            Assert.Equal(new[]
            {
                "MegaComputerUnlimited MegaPack OneMonth 1 11 Eur SubscriptionOffer",
                "MegaComputerTrial MegaPack SixMonths 2 12 Eur SubscriptionOffer",
                "MegaPack MegaPack Unlimited 3 13 Eur Offer",
            }, factory.GetMegaPackOffers(new CrossedOutPrices()).Select(Describe));
        }

        [Fact]
        public void CurrencyIsReadOnceAtConstruction()
        {
            var currencyProvider = new AllPrices { Currency = Currency.Gbp };
            var factory = new PackOffersFactory(currencyProvider);
            // Changing the currency after construction has no effect: both offers below still
            // report Gbp.
            currencyProvider.Currency = Currency.Usd;

            // Exit and super-sale offers take the unlimited price 30 and have no crossed-out
            // price.
            Assert.Equal("ExitOffer ExitOfferPack Unlimited 30  Gbp Offer", Describe(factory.GetPackThroughExitOffer(new AllPrices())));
            Assert.Equal("SuperSale SuperSalePack Unlimited 30  Gbp Offer", Describe(factory.GetSuperSalePackOffer(new AllPrices())));
        }

        [Fact]
        public void FvdPremiumPackOffersOneMonthSixMonthsAndUnlimited()
        {
            // Fvd premium offers need only base prices and have no crossed-out price; the
            // six-months slot sells the one-year sale product.
            var offers = new FvdPackOffersFactory(new AllPrices()).GetPremiumPackOffers(new BasePrices()).Select(Describe);

            Assert.Equal(new[]
            {
                "PremiumPack1MonthSale PremiumPack OneMonth 1  Eur SubscriptionOffer",
                "PremiumPack1YearSale PremiumPack SixMonths 2  Eur SubscriptionOffer",
                "PremiumPack PremiumPack Unlimited 3  Eur Offer",
            }, offers);
        }

        [Fact]
        public void OfferTypesAndCurrenciesHaveFixedLabels()
        {
            Assert.Equal(new[] { "one_week", "one_month", "six_months", "unlimited" },
                new[] { OfferType.OneWeek, OfferType.OneMonth, OfferType.SixMonths, OfferType.Unlimited }.Select(t => t.ToAnalyticsString()));
            // An undefined enum value throws instead of getting a label.
            Assert.Throws<ArgumentOutOfRangeException>(() => ((OfferType)42).ToAnalyticsString());
            Assert.Equal("USD", Currency.Usd.ToCurrencyCode());
        }
    }
}
