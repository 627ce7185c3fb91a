/*
 * Builds a one-step FastSpring checkout link for an offer. The offer's product is mapped to a
 * fixed store product code. Its price, currency and payment session id are passed to the payment
 * before the link is generated.
 */
using System;
using Common.Tools;

namespace Monetization.Payments
{
    public class FacFastSpringLinkGenerator : ILinkGenerator
    {
        public string GenerateLinkFor(IPaymentInfo paymentInfo)
        {
            var webPayment = FastSpringPayment.CreateOneStepPayment(
                GetProductId(paymentInfo.Offer.Product),
                webPaymentAnalyticsSender: null,
                price: paymentInfo.Offer.Price,
                referrer: paymentInfo.PaymentSessionId.ToString(),
                currency: paymentInfo.Offer.Currency.ToCurrencyCode());
            webPayment.SetPaymentSessionGuid(paymentInfo.PaymentSessionId);
            return webPayment.GenerateLink();
        }

        private static string GetProductId(Products product)
        {
            switch (product)
            {
                case Products.InfinitePack:
                    return "dravotoaudioconverterinfinitepackunlimited";
                case Products.InfinitePack1Year:
                    return "dravotoaudioconverterinfinitepack1year";

                case Products.NoProduct:
                    // NoProduct throws, and so does any product other than the two InfinitePack
                    // values, so this generator serves only those two.
                    throw new InvalidOperationException("Unknown product");
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
