/*
 * A plain IPaymentInfo; Program makes one per offer with a new Guid, so each link gets its own
 * session.
 */
using System;

namespace Monetization.Payments
{
    public class PaymentInfo : IPaymentInfo
    {
        public PaymentInfo(Guid paymentSessionId, IOffer offer)
        {
            PaymentSessionId = paymentSessionId;
            Offer = offer;
        }

        public Guid PaymentSessionId { get; }
        public IOffer Offer { get; }
    }
}
