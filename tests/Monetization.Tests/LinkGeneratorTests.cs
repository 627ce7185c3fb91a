/*
 * Checks the payment links built by the Fac, FacWithPaypal, Fvc and Fvd generators for payments
 * from TestPayments.For. The product decides the store path, and the query carries the payment
 * session id, the currency, the price and, for Fvc, the country. Each link is parsed as an
 * absolute Uri and read back one parameter at a time, so the tests compare decoded values rather
 * than raw text. The contextual commerce address is the live one only for Production, and the Fvd
 * subscription codes follow the AdvancedCrossSaleSplitTest group at the moment the link is built.
 * NoProduct and products without a mapping each throw.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Common.Tools;
using Monetization.Payments;
using Monetization.Payments.DefaultPaymentUriProviders;
using SplitTesting;
using SplitTesting.Tests;
using Xunit;

namespace Monetization.Tests
{
    public class LinkGeneratorTests : SplitTestsReset
    {
        /// <summary>
        /// Records each link the Fvc generator reports, so the test can check that the returned
        /// link was reported exactly once.
        /// </summary>
        private class RecordingWebPaymentAnalyticsSender : IWebPaymentAnalyticsSender
        {
            public List<string> Links { get; } = new List<string>();

            public void SendPaymentLinkGenerated(string link)
            {
                Links.Add(link);
            }
        }

        /// <summary>
        /// The constructor already throws UriFormatException for a relative string; the assert
        /// states the expectation outright.
        /// </summary>
        private static Uri Parse(string link)
        {
            var uri = new Uri(link);
            Assert.True(uri.IsAbsoluteUri);
            return uri;
        }

        private static string Query(Uri uri, string name)
        {
            // ParseQueryString url-decodes values and returns null for a missing name, so the
            // "D&E" check passes only if the generator escaped the ampersand.
            return HttpUtility.ParseQueryString(uri.Query)[name];
        }

        [Fact]
        public void FacLinkCarriesProductReferrerCurrencyPriceAndSession()
        {
            // A non-integral EUR price shows the formatting: 1234.5m is expected as "1234.5", with
            // a dot and no trailing zero.
            var payment = TestPayments.For(Products.InfinitePack, 1234.5m, Currency.Eur);

            var link = Parse(new FacFastSpringLinkGenerator().GenerateLinkFor(payment));

            Assert.EndsWith("/dravotoaudioconverterinfinitepackunlimited", link.AbsolutePath);
            // The session id is sent twice, once as referrer and once as session.
            Assert.Equal(payment.PaymentSessionId.ToString(), Query(link, "referrer"));
            Assert.Equal(payment.PaymentSessionId.ToString(), Query(link, "session"));
            Assert.Equal("EUR", Query(link, "currency"));
            Assert.Equal("1234.5", Query(link, "price"));
        }

        [Fact]
        public void FacWithPaypalGoesToTheTestStoreWithItsOwnCodes()
        {
            var payment = TestPayments.For(Products.InfinitePack1Year);

            // The same payment goes through both generators so their store bases can be compared.
            var twoStep = Parse(new FacFastspringWithPaypalLinkGenerator().GenerateLinkFor(payment));
            var oneStep = Parse(new FacFastSpringLinkGenerator().GenerateLinkFor(payment));

            // The PayPal generator maps the one-year product to a path of its own.
            Assert.EndsWith("/dravotoaudioconverterinfinitepack1yearppt", twoStep.AbsolutePath);
            // The two stores' base addresses differ.
            Assert.NotEqual(new Uri(oneStep, ".").AbsoluteUri, new Uri(twoStep, ".").AbsoluteUri);
            // TestPayments.For defaults to USD, which the link carries as the upper-case code.
            Assert.Equal("USD", Query(twoStep, "currency"));
        }

        [Fact]
        public void FvcLinkUsesTheUriProviderAndCountryAndReportsTheLink()
        {
            var sender = new RecordingWebPaymentAnalyticsSender();
            // With Production, the provider gives the live contextual commerce address, and the
            // Fvc link is that address followed by the product's path.
            var uriProvider = new DirectContextualCommerceUriProvider(new FixedEnvironment(ApplicationEnvironment.Production));
            var payment = TestPayments.For(Products.GoldPackSale, 19.95m);

            // The country contains an ampersand to check that it is escaped in the query.
            var generated = new FvcFastSpringLinkGenerator("D&E", sender, uriProvider).GenerateLinkFor(payment);
            var link = Parse(generated);

            // The product path follows the provider's address directly, and the query starts right
            // after it.
            Assert.StartsWith(uriProvider.GetUri().AbsoluteUri + "goldpacksale85?", generated);
            Assert.Equal("D&E", Query(link, "country"));
            Assert.Equal("19.95", Query(link, "price"));
            Assert.Equal(payment.PaymentSessionId.ToString(), Query(link, "session"));
            // The generator reports the same link it returns, exactly once.
            Assert.Equal(new[] { generated }, sender.Links);
        }

        [Fact]
        public void FvdSubscriptionCodesFollowTheCrossSaleGroupAtLinkTime()
        {
            var generator = new FvdFastSpringContextualCommerceLinkGenerator("US", null, new FixedEnvironment(ApplicationEnvironment.Production));
            var payment = TestPayments.For(Products.PremiumPack1YearSale);

            // With no cross-sale group, the one-year sale product maps to the six-months
            // subscription code.
            Assert.Contains("/fvd-premium-pack-subscription-6-months?", generator.GenerateLinkFor(payment));
            // The group is read on each GenerateLinkFor call, so the same generator instance
            // switches to the promotion codes.
            SplitTests.Add<AdvancedCrossSaleSplitTest>(AdvancedCrossSaleSplitTest.Groups.Enabled);
            Assert.Contains("/fvd-premium-pack-subscription-6-months-with-promotion?", generator.GenerateLinkFor(payment));
            Assert.Contains("/fvd-premium-pack-subscription-1-month-with-promotion?", generator.GenerateLinkFor(TestPayments.For(Products.PremiumPack1MonthSale)));
        }

        [Fact]
        public void ContextualCommerceStoreIsLiveOnlyInProduction()
        {
            // Production and Staging give different addresses.
            var live = new DirectContextualCommerceUriProvider(new FixedEnvironment(ApplicationEnvironment.Production)).GetUri();
            var staging = new DirectContextualCommerceUriProvider(new FixedEnvironment(ApplicationEnvironment.Staging)).GetUri();
            var payment = TestPayments.For(Products.PremiumPack);

            Assert.NotEqual(live, staging);
            // A Development build gets the same address as Staging.
            Assert.StartsWith(staging.AbsoluteUri, new FvdFastSpringContextualCommerceLinkGenerator("US", null, new FixedEnvironment(ApplicationEnvironment.Development)).GenerateLinkFor(payment));
            Assert.StartsWith(live.AbsoluteUri, new FvdFastSpringContextualCommerceLinkGenerator("US", null, new FixedEnvironment(ApplicationEnvironment.Production)).GenerateLinkFor(payment));
        }

        [Fact]
        public void NoProductAndUnmappedProductsThrow()
        {
            var fvd = new FvdFastSpringContextualCommerceLinkGenerator("US", null, new FixedEnvironment(ApplicationEnvironment.Production));
            var fvc = new FvcFastSpringLinkGenerator("US", null, new DirectContextualCommerceUriProvider(new FixedEnvironment(ApplicationEnvironment.Production)));

            // NoProduct gives InvalidOperationException, while a product that a generator has no
            // code for gives ArgumentOutOfRangeException.
            Assert.Throws<InvalidOperationException>(() => new FacFastSpringLinkGenerator().GenerateLinkFor(TestPayments.For(Products.NoProduct)));
            Assert.Throws<InvalidOperationException>(() => fvc.GenerateLinkFor(TestPayments.For(Products.NoProduct)));
            Assert.Throws<ArgumentOutOfRangeException>(() => new FacFastspringWithPaypalLinkGenerator().GenerateLinkFor(TestPayments.For(Products.GoldPack)));
            Assert.Throws<ArgumentOutOfRangeException>(() => fvd.GenerateLinkFor(TestPayments.For(Products.GoldPack)));
            // The Fvc exception names "product" as its parameter.
            Assert.Equal("product", Assert.Throws<ArgumentOutOfRangeException>(() => fvc.GenerateLinkFor(TestPayments.For(Products.PremiumPack))).ParamName);
        }
    }
}
