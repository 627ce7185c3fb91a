namespace Monetization.Services.TextProviders
{
    public interface IPaymentsButtonTextProvider
    {
        /// <summary>
        /// Captions of the two payment buttons, PayPal and FastSpring.
        /// </summary>
        string PayPalButtonText { get; }
        string FastspringButtonText { get; }
    }
}
