/*
 * Builds a checkout link through FastSpringPayment.CreateTwoStepTestStorePayment for the same two
 * InfinitePack products as the one-step generator, but with product codes that carry a ppt suffix.
 */
using System;
using Common.Tools;

namespace Monetization.Payments
{
    public class FacFastspringWithPaypalLinkGenerator : ILinkGenerator
    {
        public string GenerateLinkFor(IPaymentInfo paymentInfo)
        {
            var webPayment = FastSpringPayment.CreateTwoStepTestStorePayment(
                GetProductId(paymentInfo.Offer.Product),
                webPaymentAnalyticsSender: null,
                price: paymentInfo.Offer.Price,
                referrer: paymentInfo.PaymentSessionId.ToString(),
                currency: paymentInfo.Offer.Currency.ToCurrencyCode());
            // The session GUID is set on the payment after it is created, on top of its string
            // form passed as referrer, and before GenerateLink is called.
            webPayment.SetPaymentSessionGuid(paymentInfo.PaymentSessionId);
            return webPayment.GenerateLink();
        }

        private static string GetProductId(Products product)
        {
            switch (product)
            {
                case Products.InfinitePack:
                    return "dravotoaudioconverterinfinitepackunlimitedppt";
                case Products.InfinitePack1Year:
                    return "dravotoaudioconverterinfinitepack1yearppt";

                case Products.NoProduct:
                    throw new InvalidOperationException("Unknown product");
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
