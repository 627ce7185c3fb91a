/*
 * Builds FastSpring contextual-commerce checkout links for video converter packs. GenerateLinkFor
 * puts together a DirectContextualCommercePayment from three sources: the offer's price, a store
 * product code chosen by GetProductId, and the country, analytics sender and URI provider fixed at
 * construction. It then tags the payment with the session GUID and returns the generated link.
 * Unlike the FastSpringPayment generators, it passes no currency. GetProductId is a fixed table
 * from Products values to store codes, and a product without its own case throws.
 */
using System;
using Common.Tools;
using Monetization.Payments.DefaultPaymentUriProviders;

namespace Monetization.Payments
{
    public class FvcFastSpringLinkGenerator:ILinkGenerator
    {
        /// <summary>
        /// Country passed unchanged to every payment this instance creates.
        /// </summary>
        private readonly string _country;
        private readonly IWebPaymentAnalyticsSender _webPaymentAnalyticsSender;
        /// <summary>
        /// Injected once and shared by every payment this instance builds, unlike the Fvd
        /// generator, which creates a new URI provider on each call.
        /// </summary>
        private readonly IUriProvider _contextualCommerceUriProvider;

        /// <summary>
        /// Stores the three dependencies as given, without any checks.
        /// </summary>
        public FvcFastSpringLinkGenerator(string country, IWebPaymentAnalyticsSender webPaymentAnalyticsSender, IUriProvider contextualCommerceUriProvider)
        {
            _country = country;
            _webPaymentAnalyticsSender = webPaymentAnalyticsSender;
            _contextualCommerceUriProvider = contextualCommerceUriProvider;
        }

        /// <summary>
        /// Each call builds a new payment, so calls share no payment state. The session GUID is set
        /// before GenerateLink is called.
        /// </summary>
        public string GenerateLinkFor(IPaymentInfo paymentInfo)
        {
            // Arguments are evaluated before the constructor runs, so a product with no code
            // throws in GetProductId before any payment is created.
            var webPayment = new DirectContextualCommercePayment(_webPaymentAnalyticsSender,
                paymentInfo.Offer.Price,
                _contextualCommerceUriProvider,
                GetProductId(paymentInfo.Offer.Product),
                _country);
            webPayment.SetPaymentSessionGuid(paymentInfo.PaymentSessionId);
            return webPayment.GenerateLink();
        }

        /// <summary>
        /// Maps a product to its store code. The codes fall into four families: the older unlimited
        /// and 1-year codes, the sale codes, the ...Computer.../...Registered... subscription
        /// codes, and the sub-promotion codes used by PackOffersFactory.
        /// </summary>
        private static string GetProductId(Products product)
        {
            switch (product)
            {
                // Each older pack has an unlimited and a 1-year product. For example, MegaPack
                // gives dravotovideoconvertermegapackunlimited and MegaPack1Year gives
                // dravotovideoconvertermegapack1year.
                case Products.MegaPack:
                    return "dravotovideoconvertermegapackunlimited";
                case Products.MegaPack1Year:
                    return "dravotovideoconvertermegapack1year";
                case Products.WebPack:
                    return "dravotovideoconverterwebpackunlimited";
                case Products.WebPack1Year:
                    return "dravotovideoconverterwebpack1year";
                // The sale and Mp3 codes do not follow the dravoto... naming pattern. They cannot
                // be derived from the enum name and must be copied exactly.
                case Products.WebPackSale:
                    return "webpacksale";
                case Products.GoldPack:
                    return "dravotovideoconvertergoldpackunlimited";
                case Products.GoldPack1Year:
                    return "dravotovideoconvertergoldpack1year";
                // Some sale codes end in digits, such as goldpacksale85 and superspeedpacksale45.
                // They are kept exactly as written.
                case Products.GoldPackSale:
                    return "goldpacksale85";
                // The Total pack codes use a dravotogoldpacktotal prefix. PackOffersFactory offers
                // TotalPack as the unlimited remove-branding product.
                case Products.TotalPack:
                    return "dravotogoldpacktotalunlimited";
                case Products.TotalPack1Year:
                    return "dravotogoldpacktotal1year";
                case Products.RemoveBrandingPackSale:
                    return "removebrandingsale85";
                case Products.SubtitlesPack:
                    return "dravotovideoconvertersubtitlepackunlimited";
                case Products.SubtitlesPack1Year:
                    return "dravotovideoconvertersubtitle1year";
                case Products.SubtitlesPackSale:
                    return "subtitlespacksale85";
                case Products.SuperSpeedPack:
                    return "superspeedpackunlimited";
                case Products.SuperSpeedPack1Year:
                    return "superspeedpack1year";
                case Products.SuperSpeedPackSale:
                    return "superspeedpacksale45";
                case Products.Mp3Pack:
                    return "videotomp3forever";
                case Products.Mp3Pack1Year:
                    return "videotomp31year";
                case Products.Mp3PackSale:
                    return "conversiontomp3sale85";
                // ToSupport1YearSale and ExitOffer also break the pattern. ExitOffer is the
                // product that PackOffersFactory.GetPackThroughExitOffer offers.
                case Products.ToSupport1YearSale:
                    return "goldpack2";
                case Products.ExitOffer:
                    return "dravoto-gold-pack-exit-offer";
                    //shareware GoldPack 1 month
                case Products.GoldPackComputerUnlimited:
                    return "dravoto-gold-pack-1-month-sb";
                    //shareware GoldPack 6 months
                case Products.GoldPackComputerTrial:
                    return "dravoto-gold-pack-6-month-sb";
                    //registered GoldPack 1 month
                case Products.GoldPackRegisteredUnlimited:
                    return "dravoto-gold-pack-1-month";
                    //registered GoldPack 6 months
                case Products.GoldPackRegisteredTrial:
                    return "dravoto-gold-pack-6-month";

                    //shareware SuperSpeedPack 1 month
                case Products.SuperSpeedComputerUnlimited:
                    return "dravoto-super-speed-pack-1-month-sb";
                    //shareware SuperSpeedPack 6 months
                case Products.SuperSpeedComputerTrial:
                    return "dravoto-super-speed-pack-6-month-sb";
                    //registered SuperSpeedPack 1 month
                case Products.SuperSpeedRegisteredUnlimited:
                    return "dravoto-super-speed-pack-1-month";
                    //registered SuperSpeedPack 6 months
                case Products.SuperSpeedRegisteredTrial:
                    return "dravoto-super-speed-pack-6-month";

                    //shareware WebPack 1 month
                case Products.WebComputerUnlimited:
                    return "dravoto-web-pack-1-month-sb";
                    //shareware WebPack 6 months
                case Products.WebComputerTrial:
                    return "dravoto-web-pack-6-month-sb";
                    //registered WebPack 1 month
                case Products.WebRegisteredUnlimited:
                    return "dravoto-web-pack-1-month";
                    //registered WebPack 6 months
                case Products.WebRegisteredTrial:
                    return "dravoto-web-pack-6-month";

                    //shareware MegaPack 1 month
                case Products.MegaComputerUnlimited:
                    return "dravoto-mega-pack-1-month-sb";
                    //shareware MegaPack 6 months
                case Products.MegaComputerTrial:
                    return "dravoto-mega-pack-6-month-sb";
                    //registered MegaPack 1 month
                case Products.MegaRegisteredUnlimited:
                    return "dravoto-mega-pack-1-month";
                    //registered MegaPack 6 months
                case Products.MegaRegisteredTrial:
                    return "dravoto-mega-pack-6-month";

                    //shareware mp3Pack 1 month
                case Products.Mp3ComputerUnlimited:
                    return "dravoto-mp3-1-month-sb";
                    //shareware mp3Pack 6 months
                case Products.Mp3ComputerTrial:
                    return "dravoto-mp3-6-month-sb";
                    //registered mp3Pack 1 month
                case Products.Mp3RegisteredUnlimited:
                    return "dravoto-mp3-1-month";
                    //registered mp3Pack 6 months
                case Products.Mp3RegisteredTrial:
                    return "dravoto-mp3-6-month";

                    //shareware RemoveBrandingPack 1 month
                case Products.RemoveBrandingComputerUnlimited:
                    return "dravoto-remove-branding-1-month-sb";
                    //shareware RemoveBrandingPack 6 months
                case Products.RemoveBrandingComputerTrial:
                    return "dravoto-remove-branding-6-month-sb";
                    //registered RemoveBrandingPack 1 month
                case Products.RemoveBrandingRegisteredUnlimited:
                    return "dravoto-remove-branding-1-month";
                    //registered RemoveBrandingPack 6 months
                case Products.RemoveBrandingRegisteredTrial:
                    return "dravoto-remove-branding-6-month";

                    //shareware SubtilesPack 1 month
                case Products.SubtitlesComputerUnlimited:
                    return "dravoto-subtitles-pack-1-month-sb";
                    //shareware SubtilesPack 6 months
                case Products.SubtitlesComputerTrial:
                    return "dravoto-subtitles-pack-6-month-sb";
                    //registered SubtilesPack 1 month
                case Products.SubtitlesRegisteredUnlimited:
                    return "dravoto-subtitles-pack-1-month";
                    //registered SubtilesPack 6 months
                case Products.SubtitlesRegisteredTrial:
                    return "dravoto-subtitles-pack-6-month";

                // SuperSale is the product that PackOffersFactory.GetSuperSalePackOffer offers.
                case Products.SuperSale:
                    return "dravotosupersale";
                    //remove branding
                case Products.RemoveBrandingComputerUnlimitedNew:
                    return "dravoto-remove-branding-1-month-sb-new";
                case Products.RemoveBrandingComputerTrialNew:
                    return "dravoto-remove-branding-6-month-sb-new";
                case Products.RemoveBrandingRegisteredUnlimitedNew:
                    return "dravoto-remove-branding-unlimited-new";
                // Each pack has sub-promotion codes for four periods: 1 week, 1 month, 1 month
                // with secondposition, and 6 months. PackOffersFactory uses the 1-week and
                // secondposition codes when the week subscription test is enabled, and the plain
                // 1-month and 6-month codes otherwise.
                case Products.RemovingBrandingSubPromotion1Week:
                    return "dravoto-remove-branding-1-week-sub-promotion";
                case Products.RemovingBrandingSubPromotion1Month:
                    return "dravoto-remove-branding-1-month-sub-promotion";
                case Products.RemovingBrandingSubPromotion1MonthInSecondPos:
                    return "dravoto-remove-branding-1-month-secondposition-sub-promotion";
                // Remove branding spells this code 6-month, while the other sub-promotion families
                // spell it 6-months. Each string must stay exactly as the store code reads.
                case Products.RemovingBrandingSubPromotion6Months:
                    return "dravoto-remove-branding-6-month-sub-promotion";
                    //subtitle gold pack 
                case Products.GoldPackSubPromotion1Week:
                    return "dravoto-subtitles-pack-1-week-sub-promotion";
                case Products.GoldPackSubPromotion1Month:
                    return "dravoto-subtitles-pack-1-month-sub-promotion";
                case Products.GoldPackSubPromotion1MonthInSecondPos:
                    return "dravoto-subtitles-pack-1-month-secondposition-sub-promotion";
                case Products.GoldPackSubPromotion6Months:
                    return "dravoto-subtitles-pack-6-months-sub-promotion";
                //web pack
                case Products.WebPackSubPromotion1Week:
                    return "dravoto-web-pack-1-week-sub-promotion";
                case Products.WebPackSubPromotion1Month:
                    return "dravoto-web-pack-1-month-sub-promotion";
                case Products.WebPackSubPromotion1MonthInSecondPos:
                    return "dravoto-web-pack-1-month-secondposition-sub-promotion";
                case Products.WebPackSubPromotion6Months:
                    return "dravoto-web-pack-6-months-sub-promotion";
                //mp3 pack
                case Products.Mp3PackSubPromotion1Week:
                    return "dravoto-mp3-1-week-sub-promotion";
                case Products.Mp3PackSubPromotion1Month:
                    return "dravoto-mp3-1-month-sub-promotion";
                case Products.Mp3PackSubPromotion1MonthInSecondPos:
                    return "dravoto-mp3-1-month-secondposition-sub-promotion";
                case Products.Mp3PackSubPromotion6Months:
                    return "dravoto-mp3-6-months-sub-promotion";
                //super speed 
                case Products.SuperSpeedPackSubPromotion1Week:
                    return "dravoto-super-speed-pack-1-week-sub-promotion";
                case Products.SuperSpeedPackSubPromotion1Month:
                    return "dravoto-super-speed-pack-1-month-sub-promotion";
                case Products.SuperSpeedPackSubPromotion1MonthInSecondPos:
                    return "dravoto-super-speed-pack-1-month-secondposition-sub-promotion";
                case Products.SuperSpeedPackSubPromotion6Months:
                    return "dravoto-super-speed-pack-6-months-sub-promotion";
                //gold pack
                case Products.DravotoGoldPackSubPromotion1Week:
                    return "dravoto-gold-pack-1-week-sub-promotion";
                case Products.DravotoGoldPackSubPromotion1Month:
                    return "dravoto-gold-pack-1-month-sub-promotion";
                case Products.DravotoGoldPackSubPromotion1MonthInSecondPos:
                    return "dravoto-gold-pack-1-month-secondposition-sub-promotion";
                case Products.DravotoGoldPackSubPromotion6Months:
                    return "dravoto-gold-pack-6-months-sub-promotion";
                // NoProduct gets InvalidOperationException. Any value without a case gets
                // ArgumentOutOfRangeException, and that includes every InfinitePack and Premium
                // product.
                case Products.NoProduct:
                    throw new InvalidOperationException("Unknown product");

                default:
                    throw new ArgumentOutOfRangeException("product", @"Product not found");
            }
        }
    }
}
