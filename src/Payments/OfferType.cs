/*
 * Offer periods, each with a fixed analytics label that the pay-selected events can carry as their
 * offer type.
 */
using System;

namespace Monetization.Payments
{
    public enum OfferType
    {
        OneWeek,
        OneMonth,
        SixMonths,
        Unlimited,
    }

    public static class OfferTypeExtensions
    {
        /// <summary>
        /// Each offer type maps to a fixed analytics label. Any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string ToAnalyticsString(this OfferType offerType)
        {
            switch (offerType)
            {
                case OfferType.OneWeek:
                    return "one_week";
                case OfferType.OneMonth:
                    return "one_month";
                case OfferType.SixMonths:
                    return "six_months";
                case OfferType.Unlimited:
                    return "unlimited";
                default:
                    // This is reached only by a value cast from an integer outside the enum, for
                    // example (OfferType)7.
                    throw new ArgumentOutOfRangeException(nameof(offerType), offerType, null);
            }
        }
    }
}
