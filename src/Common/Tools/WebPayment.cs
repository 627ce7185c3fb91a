/*
 * Builds a checkout link from the subclass's base address and parameters, plus the price and
 * session fields kept here. Set the session with SetPaymentSessionGuid before calling
 * GenerateLink, because the link reads the field at call time. Each generated link is also passed
 * to the analytics sender when one was given.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Common.Tools
{
    /// <summary>
    /// A checkout link: the store's base address and the product id, with the price, the given
    /// parameters and the payment session guid as escaped query parameters.
    /// </summary>
    public abstract class WebPayment
    {
        private readonly IWebPaymentAnalyticsSender _webPaymentAnalyticsSender;
        private readonly decimal _price;
        private readonly string _productId;
        /// <summary>
        /// Unset until SetPaymentSessionGuid runs; GenerateLink sends whatever value it holds at
        /// call time.
        /// </summary>
        private Guid _paymentSessionGuid;

        protected WebPayment(IWebPaymentAnalyticsSender webPaymentAnalyticsSender, decimal price, string productId)
        {
            _webPaymentAnalyticsSender = webPaymentAnalyticsSender;
            _price = price;
            _productId = productId;
        }

        public void SetPaymentSessionGuid(Guid paymentSessionGuid)
        {
            _paymentSessionGuid = paymentSessionGuid;
        }

        public string GenerateLink()
        {
            // The subclass parameters come first, then price and session; a null value becomes
            // empty and each value is escaped. The price uses invariant culture, so 4.95 is never
            // written as "4,95".
            var parameters = GetParameters()
                .Concat(new[]
                {
                    new KeyValuePair<string, string>("price", _price.ToString(CultureInfo.InvariantCulture)),
                    new KeyValuePair<string, string>("session", _paymentSessionGuid.ToString()),
                })
                .Select(parameter => parameter.Key + "=" + Uri.EscapeDataString(parameter.Value ?? string.Empty));
            // Relative resolution keeps the base path only when it ends in "/", as both shown
            // bases do: .../popup-dravoto/ plus "gold" gives .../popup-dravoto/gold. Escaping the
            // product id keeps a "/" or "?" in it from changing the path.
            var link = new Uri(GetBaseUri(), Uri.EscapeDataString(_productId)).AbsoluteUri + "?" + string.Join("&", parameters);
            // The sender is optional; with none, the link is only returned.
            _webPaymentAnalyticsSender?.SendPaymentLinkGenerated(link);
            return link;
        }

        protected abstract Uri GetBaseUri();

        protected abstract IEnumerable<KeyValuePair<string, string>> GetParameters();
    }
}
