/*
 * Prices for the short, long and unlimited periods; Caller gives 4.95, 9.95 and 29.95.
 */
namespace Monetization.Payments.PriceProvidersInterfaces
{
    public interface ISubscriptionPricesProvider
    {
        decimal GetShortPeriodPrice();
        decimal GetLongPeriodPrice();
        decimal GetUnlimitedPeriodPrice();
    }
}
