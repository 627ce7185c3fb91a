namespace Monetization.Payments
{
    /// <summary>
    /// Each name is the currency's ISO 4217 code.
    /// </summary>
    public enum Currency
    {
        Usd,
        Eur,
        Gbp,
    }

    public static class CurrencyExtensions
    {
        public static string ToCurrencyCode(this Currency currency)
        {
            return currency.ToString().ToUpperInvariant();
        }
    }
}
