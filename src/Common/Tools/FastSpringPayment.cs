using System;
using System.Collections.Generic;

namespace Common.Tools
{
    /// <summary>
    /// A store checkout link carrying the referrer and the currency code.
    /// </summary>
    public class FastSpringPayment : WebPayment
    {
        private static readonly Uri OneStepCheckoutUri = new Uri("https://sites.store.example/dravoto/instant/");
        private static readonly Uri TwoStepTestStoreUri = new Uri("https://sites.store.example/dravototest/product/");

        private readonly Uri _baseUri;
        private readonly string _referrer;
        private readonly string _currency;

        private FastSpringPayment(Uri baseUri, string productId, IWebPaymentAnalyticsSender webPaymentAnalyticsSender, decimal price, string referrer, string currency)
            : base(webPaymentAnalyticsSender, price, productId)
        {
            _baseUri = baseUri;
            _referrer = referrer;
            _currency = currency;
        }

        /// <summary>
        /// Goes straight to the checkout of the product.
        /// </summary>
        public static FastSpringPayment CreateOneStepPayment(string productId, IWebPaymentAnalyticsSender webPaymentAnalyticsSender, decimal price, string referrer, string currency)
        {
            return new FastSpringPayment(OneStepCheckoutUri, productId, webPaymentAnalyticsSender, price, referrer, currency);
        }

        /// <summary>
        /// Goes to the product page of the test store, where the buyer chooses how to pay.
        /// </summary>
        public static FastSpringPayment CreateTwoStepTestStorePayment(string productId, IWebPaymentAnalyticsSender webPaymentAnalyticsSender, decimal price, string referrer, string currency)
        {
            return new FastSpringPayment(TwoStepTestStoreUri, productId, webPaymentAnalyticsSender, price, referrer, currency);
        }

        protected override Uri GetBaseUri()
        {
            return _baseUri;
        }

        protected override IEnumerable<KeyValuePair<string, string>> GetParameters()
        {
            yield return new KeyValuePair<string, string>("referrer", _referrer);
            yield return new KeyValuePair<string, string>("currency", _currency);
        }
    }
}
