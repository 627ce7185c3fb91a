/*
 * Builds FastSpring contextual-commerce checkout links for the premium pack. Each call creates a
 * DirectContextualCommerceUriProvider from the stored environment provider. It then builds a
 * DirectContextualCommercePayment with the offer's price, the country and a product code from
 * GetProductId, sets the session GUID and returns the generated link. For the 1-month and 6-month
 * sale subscriptions, the code also depends on the AdvancedCrossSaleSplitTest group at the time of
 * the call.
 */
using System;
using Common.Tools;
using Monetization.Payments.DefaultPaymentUriProviders;
using SplitTesting;
using SplitTesting.Tests;

namespace Monetization.Payments
{
    public class FvdFastSpringContextualCommerceLinkGenerator : ILinkGenerator
    {
        private readonly string _country;
        private readonly IWebPaymentAnalyticsSender _webPaymentAnalyticsSender;
        private readonly IEnvironmentProvider _environmentProvider;

        public FvdFastSpringContextualCommerceLinkGenerator(string country, IWebPaymentAnalyticsSender webPaymentAnalyticsSender, IEnvironmentProvider environmentProvider)
        {
            _country = country;
            _webPaymentAnalyticsSender = webPaymentAnalyticsSender;
            _environmentProvider = environmentProvider;
        }

        public string GenerateLinkFor(IPaymentInfo paymentInfo)
        {
            // A new URI provider is built on every call from the environment provider passed at
            // construction.
            IUriProvider uriProvider = new DirectContextualCommerceUriProvider(_environmentProvider);
            var webPayment = new DirectContextualCommercePayment(_webPaymentAnalyticsSender,
                paymentInfo.Offer.Price,
                uriProvider,
                GetProductId(paymentInfo.Offer.Product),
                _country);

            webPayment.SetPaymentSessionGuid(paymentInfo.PaymentSessionId);
            return webPayment.GenerateLink();
        }

        private static string GetProductId(Products product)
        {
            switch (product)
            {
                // Three sale products share one store code, so the code alone cannot tell them
                // apart.
                case Products.PremiumPackSale:
                case Products.PremiumPackSaleNew:
                case Products.PremiumPackSaleSplit:
                    return "premiumpacksale";
                case Products.PremiumPack:
                    return "dravotovideodownloaderpremiumpackunlimited";
                case Products.PremiumPack1Year:
                    return "dravotovideodownloaderpremiumpack1year";
                case Products.PremiumPackComputerUnlimited:
                    return "premiumconversionunlimited";
                case Products.PremiumPackComputer1Year:
                    return "premiumconversion1year";
                case Products.PremiumPackRegisteredUnlimited:
                    return "fvdpremiumpackunlimited";
                case Products.PremiumPackRegistered1Year:
                    return "fvdpremiumpack1year";
                case Products.SupportSale:
                    return "fvdpremiumpack";
                case Products.RemoveBranding:
                    return "dravotovideodownloaderremovebranding1month";
                case Products.PremiumPack1Month:
                    return "dravotovideodownloaderpremiumpack1month";
                // The split test is read on each call, so the same product can map to different
                // codes for users in different groups. Enabled selects the with-promotion code.
                case Products.PremiumPack1MonthSale:
                    if (SplitTests.GetSplitTestGroupFor<AdvancedCrossSaleSplitTest>() == AdvancedCrossSaleSplitTest.Groups.Enabled)
                        return "fvd-premium-pack-subscription-1-month-with-promotion";

                    return "fvd-premium-pack-subscription-1-month";
                // PremiumPack1YearSale maps to a 6-month subscription code, and
                // FvdPackOffersFactory offers it as the SixMonths offer.
                case Products.PremiumPack1YearSale:
                    if (SplitTests.GetSplitTestGroupFor<AdvancedCrossSaleSplitTest>() == AdvancedCrossSaleSplitTest.Groups.Enabled)
                        return "fvd-premium-pack-subscription-6-months-with-promotion";
                    
                    return "fvd-premium-pack-subscription-6-months";
                // NoProduct throws InvalidOperationException, and any product without a case
                // throws ArgumentOutOfRangeException.
                case Products.NoProduct:
                    throw new InvalidOperationException("Unknown product");
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
