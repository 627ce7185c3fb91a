/*
 * The currency that offers are priced in; Caller answers Usd, coded as USD.
 */
namespace Monetization.Payments.PriceProvidersInterfaces
{
    public interface IOfferCurrencyProvider
    {
        Currency GetCurrency();
    }
}
