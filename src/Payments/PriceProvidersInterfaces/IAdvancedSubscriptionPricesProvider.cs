/*
 * Subscription prices plus initial short and long period prices; Caller gives 2.95 and 7.95.
 */
namespace Monetization.Payments.PriceProvidersInterfaces
{
    public interface IAdvancedSubscriptionPricesProvider : ISubscriptionPricesProvider
    {
        decimal GetInitialShortPeriodPrice();
        decimal GetInitialLongPeriodPrice();
    }
}
