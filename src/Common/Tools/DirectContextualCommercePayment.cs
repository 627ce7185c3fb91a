/*
 * Builds a WebPayment checkout link whose base address comes from an IUriProvider and whose first
 * query parameter is the country. WebPayment appends the escaped product id to that base, then
 * adds price and session after country. So a country of "US" yields a query that starts
 * "?country=US&price=".
 */
using System;
using System.Collections.Generic;

namespace Common.Tools
{
    /// <summary>
    /// A contextual-commerce checkout link at the uri provider's address, carrying the country.
    /// </summary>
    public class DirectContextualCommercePayment : WebPayment
    {
        private readonly IUriProvider _uriProvider;
        private readonly string _country;

        public DirectContextualCommercePayment(IWebPaymentAnalyticsSender webPaymentAnalyticsSender, decimal price, IUriProvider uriProvider, string productId, string country)
            : base(webPaymentAnalyticsSender, price, productId)
        {
            _uriProvider = uriProvider;
            _country = country;
        }

        /// <summary>
        /// The provider is asked again for each link, so a change of environment shows up in the
        /// next generated link.
        /// </summary>
        protected override Uri GetBaseUri()
        {
            return _uriProvider.GetUri();
        }

        protected override IEnumerable<KeyValuePair<string, string>> GetParameters()
        {
            // If the country is null, WebPayment sends it as an empty value.
            yield return new KeyValuePair<string, string>("country", _country);
        }
    }
}
