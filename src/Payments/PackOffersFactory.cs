/*
 * Builds the three-offer list shown for each pack, plus single exit and super sale offers. Each
 * Get...PackOffers method returns a short-period SubscriptionOffer, a long-period
 * SubscriptionOffer and an unlimited Offer, in that order, all in the currency read at
 * construction. A split test picks between two layouts. With the week subscription enabled, the
 * periods are one week and one month, priced by the base provider. Otherwise they are one month
 * and six months, priced by the initial prices of IAdvancedSubscriptionPricesProvider. The mega
 * pack uses its own split test and products.
 */
using System.Collections.Generic;
using Monetization.Payments.PriceProvidersInterfaces;
using SplitTesting;
using SplitTesting.Tests;

namespace Monetization.Payments
{
    /// <summary>
    /// Holds no state besides the currency, so one instance can serve every pack.
    /// </summary>
    public class PackOffersFactory : IPackOffersFactory
    {
        /// <summary>
        /// Every offer this instance builds uses this value, so a later currency change needs a new
        /// factory.
        /// </summary>
        private readonly Currency _currency;

        /// <summary>
        /// GetCurrency is called only here, so an exception from it fails construction.
        /// </summary>
        public PackOffersFactory(IOfferCurrencyProvider offerCurrencyProvider)
        {
            _currency = offerCurrencyProvider.GetCurrency();
        }

        /// <summary>
        /// Read on every access, not cached. WasAdded is checked first, and &amp;&amp; stops there
        /// if the test was not added, so GetSplitTestGroupFor is consulted only for an added test.
        /// A test that was not added counts as disabled.
        /// </summary>
        private bool IsWeekAdvancedSubscription
        {
            get { return SplitTests.WasAdded<WeekAdvancedSubscriptionSplitTest>() && SplitTests.GetSplitTestGroupFor<WeekAdvancedSubscriptionSplitTest>() == WeekAdvancedSubscriptionSplitTest.Groups.Enabled; }
        }

        public IEnumerable<IOffer> GetWebPackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
        {
            // This is an explicit cast, so a provider that does not implement
            // ICrossedOutSubscriptionPricesProvider throws InvalidCastException here in either
            // layout.
            var crossedOutSubscriptionPricesProvider = (ICrossedOutSubscriptionPricesProvider) subscriptionPricesProvider;
            // In the week layout, the short period is OneWeek with the 1-week product and the long
            // period is OneMonth with the InSecondPos product. Prices come from the base
            // provider's Get...PeriodPrice methods, and each offer also gets its crossed-out old
            // price.
            if (IsWeekAdvancedSubscription)
            {
                // Example: with the week test enabled, the first offer is OneWeek with code
                // dravoto-web-pack-1-week-sub-promotion. The second is OneMonth with code
                // dravoto-web-pack-1-month-secondposition-sub-promotion.
                var webPackCrossedOutShortPeriodOffer = new SubscriptionOffer(subscriptionPricesProvider.GetShortPeriodPrice(), Products.WebPackSubPromotion1Week, PackType.WebPack, OfferType.OneWeek, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutShortPeriodPrice());
                // In this layout the long-period price is attached to a OneMonth offer, while in
                // the default layout the long period is SixMonths.
                var webPackLongPeriodeOffer = new SubscriptionOffer(subscriptionPricesProvider.GetLongPeriodPrice(), Products.WebPackSubPromotion1MonthInSecondPos, PackType.WebPack, OfferType.OneMonth, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutLongPeriodPrice());
                var webPackOffer = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.WebPack, PackType.WebPack, OfferType.Unlimited, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutUnlimitedPeriodPrice());
                // Returning here means the advanced cast below is never reached in the week
                // layout.
                return new IOffer[] {webPackCrossedOutShortPeriodOffer, webPackLongPeriodeOffer, webPackOffer};
            }

            // Only the default layout needs IAdvancedSubscriptionPricesProvider. A provider
            // without it works while the week test is enabled but throws InvalidCastException here
            // otherwise.
            var advancedSubscriptionPricesProvider = (IAdvancedSubscriptionPricesProvider) subscriptionPricesProvider;

            // The subscription offers take the initial period prices, while the unlimited offer
            // takes the ordinary unlimited price. The crossed-out prices are the same three as in
            // the week layout.
            var webPackSubscriptionCrossedOutShortPeriodOffer = new SubscriptionOffer(advancedSubscriptionPricesProvider.GetInitialShortPeriodPrice(), Products.WebPackSubPromotion1Month, PackType.WebPack, OfferType.OneMonth, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutShortPeriodPrice());
            var webPackSubscriptionCrossedOutLongPeriodeOffer = new SubscriptionOffer(advancedSubscriptionPricesProvider.GetInitialLongPeriodPrice(), Products.WebPackSubPromotion6Months, PackType.WebPack, OfferType.SixMonths, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutLongPeriodPrice());
            // In both layouts the unlimited offer is a plain Offer, not a SubscriptionOffer, and
            // keeps the WebPack product.
            var webPackSubscriptionCrossedOutOffer = new Offer(advancedSubscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.WebPack, PackType.WebPack, OfferType.Unlimited, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutUnlimitedPeriodPrice());
            // Callers get a fresh array on every call.
            return new IOffer[] {webPackSubscriptionCrossedOutShortPeriodOffer, webPackSubscriptionCrossedOutLongPeriodeOffer, webPackSubscriptionCrossedOutOffer};
        }

        /// <summary>
        /// Same layout and casts as GetWebPackOffers, using the DravotoGoldPackSubPromotion
        /// products and GoldPack as the unlimited product.
        /// </summary>
        public IEnumerable<IOffer> GetGoldPackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
        {
            var crossedOutSubscriptionPricesProvider = (ICrossedOutSubscriptionPricesProvider) subscriptionPricesProvider;
            if (IsWeekAdvancedSubscription)
            {
                // The gold week layout uses OneWeek with DravotoGoldPackSubPromotion1Week and
                // OneMonth with DravotoGoldPackSubPromotion1MonthInSecondPos, each with its
                // crossed-out price.
                var goldPackCrossedOutShortPeriodOffer = new SubscriptionOffer(subscriptionPricesProvider.GetShortPeriodPrice(), Products.DravotoGoldPackSubPromotion1Week, PackType.GoldPack, OfferType.OneWeek, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutShortPeriodPrice());
                var goldPackCrossedOutLongPeriodeOffer = new SubscriptionOffer(subscriptionPricesProvider.GetLongPeriodPrice(), Products.DravotoGoldPackSubPromotion1MonthInSecondPos, PackType.GoldPack, OfferType.OneMonth, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutLongPeriodPrice());
                // The unlimited offer sells Products.GoldPack, whose store code is the older
                // dravotovideoconvertergoldpackunlimited rather than a sub-promotion code.
                var goldPackCrossedOutOffer = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.GoldPack, PackType.GoldPack, OfferType.Unlimited, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutUnlimitedPeriodPrice());
                return new IOffer[] {goldPackCrossedOutShortPeriodOffer, goldPackCrossedOutLongPeriodeOffer, goldPackCrossedOutOffer};
            }

            var advancedSubscriptionPricesProvider = (IAdvancedSubscriptionPricesProvider) subscriptionPricesProvider;
            // Default-layout example: DravotoGoldPackSubPromotion1Month resolves to
            // dravoto-gold-pack-1-month-sub-promotion, and the 6Months value resolves to
            // dravoto-gold-pack-6-months-sub-promotion.
            var goldPackSubscriptionCrossedOutShortPeriodOffer = new SubscriptionOffer(advancedSubscriptionPricesProvider.GetInitialShortPeriodPrice(), Products.DravotoGoldPackSubPromotion1Month, PackType.GoldPack, OfferType.OneMonth, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutShortPeriodPrice());
            var goldPackSubscriptionCrossedOutLongPeriodeOffer = new SubscriptionOffer(advancedSubscriptionPricesProvider.GetInitialLongPeriodPrice(), Products.DravotoGoldPackSubPromotion6Months, PackType.GoldPack, OfferType.SixMonths, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutLongPeriodPrice());
            var goldPackSubscriptionCrossedOutOffer = new Offer(advancedSubscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.GoldPack, PackType.GoldPack, OfferType.Unlimited, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutUnlimitedPeriodPrice());
            return new IOffer[] {goldPackSubscriptionCrossedOutShortPeriodOffer, goldPackSubscriptionCrossedOutLongPeriodeOffer, goldPackSubscriptionCrossedOutOffer};
        }

        public IEnumerable<IOffer> GetMegaPackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
        {
            // The mega pack does not use IsWeekAdvancedSubscription and does not call WasAdded. It
            // asks NewMegaPackOfferSplitTest for its group directly.
            var crossedOutSubscriptionPricesProvider = (ICrossedOutSubscriptionPricesProvider) subscriptionPricesProvider;

            // Both branches sell the same products and periods: MegaComputerUnlimited as OneMonth
            // and MegaComputerTrial as SixMonths. Only the enabled branch attaches crossed-out old
            // prices.
            if (SplitTests.GetSplitTestGroupFor<NewMegaPackOfferSplitTest>() == NewMegaPackOfferSplitTest.Groups.Enabled)
            {
                // MegaComputerUnlimited resolves to dravoto-mega-pack-1-month-sb and
                // MegaComputerTrial to dravoto-mega-pack-6-month-sb. These match the one-month and
                // six-month periods here despite their enum names.
                var megaPackCrossedOutShortPeriodOffer = new SubscriptionOffer(subscriptionPricesProvider.GetShortPeriodPrice(), Products.MegaComputerUnlimited, PackType.MegaPack, OfferType.OneMonth, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutShortPeriodPrice());
                var megaPackCrossedOutLongPeriodeOffer = new SubscriptionOffer(subscriptionPricesProvider.GetLongPeriodPrice(), Products.MegaComputerTrial, PackType.MegaPack, OfferType.SixMonths, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutLongPeriodPrice());
                var megaPackCrossedOutOffer = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.MegaPack, PackType.MegaPack, OfferType.Unlimited, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutUnlimitedPeriodPrice());
                return new IOffer[] {megaPackCrossedOutShortPeriodOffer, megaPackCrossedOutLongPeriodeOffer, megaPackCrossedOutOffer};
            }

            // This branch uses the ordinary short and long period prices, not the initial ones,
            // and builds offers without crossed-out prices. The cast at the top still runs, so the
            // provider must implement both extra interfaces.
            var advancedSubscriptionPricesProvider = (IAdvancedSubscriptionPricesProvider) subscriptionPricesProvider;
            var megaPackSubscriptionCrossedOutShortPeriodOffer = new SubscriptionOffer(advancedSubscriptionPricesProvider.GetShortPeriodPrice(), Products.MegaComputerUnlimited, PackType.MegaPack, OfferType.OneMonth, _currency);
            var megaPackSubscriptionCrossedOutLongPeriodeOffer = new SubscriptionOffer(advancedSubscriptionPricesProvider.GetLongPeriodPrice(), Products.MegaComputerTrial, PackType.MegaPack, OfferType.SixMonths, _currency);
            var megaPackSubscriptionCrossedOutOffer = new Offer(advancedSubscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.MegaPack, PackType.MegaPack, OfferType.Unlimited, _currency);

            return new IOffer[] {megaPackSubscriptionCrossedOutShortPeriodOffer, megaPackSubscriptionCrossedOutLongPeriodeOffer, megaPackSubscriptionCrossedOutOffer};
        }

        public IEnumerable<IOffer> GetMp3PackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
        {
            // Same two layouts as the web pack, with the Mp3PackSubPromotion products and Mp3Pack
            // as the unlimited product.
            var crossedOutSubscriptionPricesProvider = (ICrossedOutSubscriptionPricesProvider) subscriptionPricesProvider;
            if (IsWeekAdvancedSubscription)
            {
                // With the week test enabled, the mp3 offers are OneWeek Mp3PackSubPromotion1Week
                // and OneMonth Mp3PackSubPromotion1MonthInSecondPos, priced by the base provider.
                var mp3PackCrossedOutShortPeriodOffer = new SubscriptionOffer(subscriptionPricesProvider.GetShortPeriodPrice(), Products.Mp3PackSubPromotion1Week, PackType.Mp3Pack, OfferType.OneWeek, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutShortPeriodPrice());
                var mp3PackCrossedOutLongPeriodeOffer = new SubscriptionOffer(subscriptionPricesProvider.GetLongPeriodPrice(), Products.Mp3PackSubPromotion1MonthInSecondPos, PackType.Mp3Pack, OfferType.OneMonth, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutLongPeriodPrice());
                var mp3PackCrossedOutOffer = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.Mp3Pack, PackType.Mp3Pack, OfferType.Unlimited, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutUnlimitedPeriodPrice());
                return new IOffer[] {mp3PackCrossedOutShortPeriodOffer, mp3PackCrossedOutLongPeriodeOffer, mp3PackCrossedOutOffer};
            }

            var advancedSubscriptionPricesProvider = (IAdvancedSubscriptionPricesProvider)subscriptionPricesProvider;
            // In the default layout the short offer uses Mp3PackSubPromotion1Month, whose store
            // code is dravoto-mp3-1-month-sub-promotion, priced by GetInitialShortPeriodPrice.
            var mp3PackSubscriptionCrossedOutShortPeriodOffer = new SubscriptionOffer(advancedSubscriptionPricesProvider.GetInitialShortPeriodPrice(), Products.Mp3PackSubPromotion1Month, PackType.Mp3Pack, OfferType.OneMonth, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutShortPeriodPrice());
            var mp3PackSubscriptionCrossedOutLongPeriodeOffer = new SubscriptionOffer(advancedSubscriptionPricesProvider.GetInitialLongPeriodPrice(), Products.Mp3PackSubPromotion6Months, PackType.Mp3Pack, OfferType.SixMonths, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutLongPeriodPrice());
            var mp3PackSubscriptionCrossedOutOffer = new Offer(advancedSubscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.Mp3Pack, PackType.Mp3Pack, OfferType.Unlimited, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutUnlimitedPeriodPrice());
            return new IOffer[] {mp3PackSubscriptionCrossedOutShortPeriodOffer, mp3PackSubscriptionCrossedOutLongPeriodeOffer, mp3PackSubscriptionCrossedOutOffer};
        }

        public IEnumerable<IOffer> GetSubtitlesPackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
        {
            // The subtitles pack sells the GoldPackSubPromotion products, which resolve to
            // subtitles-pack codes, under PackType.SubtitlesPack. The unlimited offer is
            // SubtitlesPack.
            var crossedOutSubscriptionPricesProvider = (ICrossedOutSubscriptionPricesProvider) subscriptionPricesProvider;

            if (IsWeekAdvancedSubscription)
            {
                // GoldPackSubPromotion1Week resolves to
                // dravoto-subtitles-pack-1-week-sub-promotion, so this sells the subtitles pack,
                // not the gold pack.
                var subtitlesPackCrossedOutShortPeriodOffer = new SubscriptionOffer(subscriptionPricesProvider.GetShortPeriodPrice(), Products.GoldPackSubPromotion1Week, PackType.SubtitlesPack, OfferType.OneWeek, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutShortPeriodPrice());
                var subtitlesPackCrossedOutLongPeriodeOffer = new SubscriptionOffer(subscriptionPricesProvider.GetLongPeriodPrice(), Products.GoldPackSubPromotion1MonthInSecondPos, PackType.SubtitlesPack, OfferType.OneMonth, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutLongPeriodPrice());
                var subtitlesPackCrossedOutOffer = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.SubtitlesPack, PackType.SubtitlesPack, OfferType.Unlimited, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutUnlimitedPeriodPrice());
                return new IOffer[] {subtitlesPackCrossedOutShortPeriodOffer, subtitlesPackCrossedOutLongPeriodeOffer, subtitlesPackCrossedOutOffer};
            }

            var advancedSubscriptionPricesProvider= (IAdvancedSubscriptionPricesProvider) subscriptionPricesProvider;
            // In the default layout the six-month offer sells GoldPackSubPromotion6Months, whose
            // code is dravoto-subtitles-pack-6-months-sub-promotion, priced by
            // GetInitialLongPeriodPrice.
            var subtitlesPackSubscriptionCrossedOutShortPeriodOffer = new SubscriptionOffer(advancedSubscriptionPricesProvider.GetInitialShortPeriodPrice(), Products.GoldPackSubPromotion1Month, PackType.SubtitlesPack, OfferType.OneMonth, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutShortPeriodPrice());
            var subtitlesPackSubscriptionCrossedOutLongPeriodeOffer = new SubscriptionOffer(advancedSubscriptionPricesProvider.GetInitialLongPeriodPrice(), Products.GoldPackSubPromotion6Months, PackType.SubtitlesPack, OfferType.SixMonths, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutLongPeriodPrice());
            var subtitlesPackSubscriptionCrossedOutOffer = new Offer(advancedSubscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.SubtitlesPack, PackType.SubtitlesPack, OfferType.Unlimited, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutUnlimitedPeriodPrice());
            return new IOffer[] {subtitlesPackSubscriptionCrossedOutShortPeriodOffer, subtitlesPackSubscriptionCrossedOutLongPeriodeOffer, subtitlesPackSubscriptionCrossedOutOffer};
        }

        public IEnumerable<IOffer> GetSuperSpeedPackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
        {
            // Same two layouts as the web pack, with the SuperSpeedPackSubPromotion products and
            // SuperSpeedPack as the unlimited product.
            var crossedOutSubscriptionPricesProvider = (ICrossedOutSubscriptionPricesProvider) subscriptionPricesProvider;

            if (IsWeekAdvancedSubscription)
            {
                var superSpeedPackCrossedOutShortPeriodOffer = new SubscriptionOffer(subscriptionPricesProvider.GetShortPeriodPrice(), Products.SuperSpeedPackSubPromotion1Week, PackType.SuperSpeedPack, OfferType.OneWeek, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutShortPeriodPrice());
                var superSpeedPackCrossedOutLongPeriodeOffer = new SubscriptionOffer(subscriptionPricesProvider.GetLongPeriodPrice(), Products.SuperSpeedPackSubPromotion1MonthInSecondPos, PackType.SuperSpeedPack, OfferType.OneMonth, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutLongPeriodPrice());
                var superSpeedPackCrossedOutOffer = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.SuperSpeedPack, PackType.SuperSpeedPack, OfferType.Unlimited, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutUnlimitedPeriodPrice());
                return new IOffer[] {superSpeedPackCrossedOutShortPeriodOffer, superSpeedPackCrossedOutLongPeriodeOffer, superSpeedPackCrossedOutOffer};
            }

            var advancedSubscriptionPricesProvider = (IAdvancedSubscriptionPricesProvider) subscriptionPricesProvider;
            // SuperSpeedPackSubPromotion1Month and 6Months resolve to
            // dravoto-super-speed-pack-1-month-sub-promotion and
            // dravoto-super-speed-pack-6-months-sub-promotion.
            var superSpeedPackSubscriptionCrossedOutShortPeriodOffer = new SubscriptionOffer(advancedSubscriptionPricesProvider.GetInitialShortPeriodPrice(), Products.SuperSpeedPackSubPromotion1Month, PackType.SuperSpeedPack, OfferType.OneMonth, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutShortPeriodPrice());
            var superSpeedPackSubscriptionCrossedOutLongPeriodeOffer = new SubscriptionOffer(advancedSubscriptionPricesProvider.GetInitialLongPeriodPrice(), Products.SuperSpeedPackSubPromotion6Months, PackType.SuperSpeedPack, OfferType.SixMonths, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutLongPeriodPrice());
            var superSpeedPackSubscriptionCrossedOutOffer = new Offer(advancedSubscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.SuperSpeedPack, PackType.SuperSpeedPack, OfferType.Unlimited, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutUnlimitedPeriodPrice());
            return new IOffer[] {superSpeedPackSubscriptionCrossedOutShortPeriodOffer, superSpeedPackSubscriptionCrossedOutLongPeriodeOffer, superSpeedPackSubscriptionCrossedOutOffer};
        }

        public IEnumerable<IOffer> GetRemoveBrandingPackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
        {
            // Same two layouts, with the RemovingBrandingSubPromotion products. The unlimited
            // remove-branding offer sells Products.TotalPack, whose code is
            // dravotogoldpacktotalunlimited, under PackType.RemoveBrandingPack.
            var crossedOutSubscriptionPricesProvider = (ICrossedOutSubscriptionPricesProvider)subscriptionPricesProvider;

            if (IsWeekAdvancedSubscription)
            {
                // In the week layout, RemovingBrandingSubPromotion1Week and the 1MonthInSecondPos
                // product each carry their crossed-out short or long price.
                var removeBrandingPackCrossedOutShortPeriodOffer = new SubscriptionOffer(subscriptionPricesProvider.GetShortPeriodPrice(), Products.RemovingBrandingSubPromotion1Week, PackType.RemoveBrandingPack, OfferType.OneWeek, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutShortPeriodPrice());
                var removeBrandingPackCrossedOutLongPeriodeOffer = new SubscriptionOffer(subscriptionPricesProvider.GetLongPeriodPrice(), Products.RemovingBrandingSubPromotion1MonthInSecondPos, PackType.RemoveBrandingPack, OfferType.OneMonth, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutLongPeriodPrice());
                var removeBrandingPackCrossedOutOffer = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.TotalPack, PackType.RemoveBrandingPack, OfferType.Unlimited, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutUnlimitedPeriodPrice());
                return new IOffer[] {removeBrandingPackCrossedOutShortPeriodOffer, removeBrandingPackCrossedOutLongPeriodeOffer, removeBrandingPackCrossedOutOffer};
            }

            var advancedSubscriptionPricesProvider = (IAdvancedSubscriptionPricesProvider) subscriptionPricesProvider;
            // The default-layout six-month code here is
            // dravoto-remove-branding-6-month-sub-promotion, spelled with a singular month unlike
            // the other packs.
            var removeBrandingSubscriptionCrossedOutShortPeriodOffer = new SubscriptionOffer(advancedSubscriptionPricesProvider.GetInitialShortPeriodPrice(), Products.RemovingBrandingSubPromotion1Month, PackType.RemoveBrandingPack, OfferType.OneMonth, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutShortPeriodPrice());
            var removeBrandingSubscriptionCrossedOutLongPeriodeOffer = new SubscriptionOffer(advancedSubscriptionPricesProvider.GetInitialLongPeriodPrice(), Products.RemovingBrandingSubPromotion6Months, PackType.RemoveBrandingPack, OfferType.SixMonths, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutLongPeriodPrice());
            var removeBrandingSubscriptionCrossedOutOffer = new Offer(advancedSubscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.TotalPack, PackType.RemoveBrandingPack, OfferType.Unlimited, _currency, crossedOutOldPrice: crossedOutSubscriptionPricesProvider.GetCrossedOutUnlimitedPeriodPrice());
            return new IOffer[] {removeBrandingSubscriptionCrossedOutShortPeriodOffer, removeBrandingSubscriptionCrossedOutLongPeriodeOffer, removeBrandingSubscriptionCrossedOutOffer};
        }

        /// <summary>
        /// Returns one unlimited Offer with no crossed-out price. The provider is asked only for
        /// its unlimited price, and no split test or cast is involved.
        /// </summary>
        public IOffer GetPackThroughExitOffer(IUnlimitedPriceProvider exitOfferPriceProvider)
        {
            return new Offer(exitOfferPriceProvider.GetUnlimitedPrice(), Products.ExitOffer, PackType.ExitOfferPack, OfferType.Unlimited, _currency);
        }

        /// <summary>
        /// Same shape as the exit offer, selling Products.SuperSale under PackType.SuperSalePack
        /// with code dravotosupersale.
        /// </summary>
        public IOffer GetSuperSalePackOffer(IUnlimitedPriceProvider superSalePriceProvider)
        {
            return new Offer(superSalePriceProvider.GetUnlimitedPrice(), Products.SuperSale, PackType.SuperSalePack, OfferType.Unlimited, _currency);
        }

    }
}
