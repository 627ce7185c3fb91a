namespace Monetization.Payments
{
    /// <summary>
    /// Handed in by the caller: takes the user to the payment for the given offer.
    /// </summary>
    public interface IPaymentSystem
    {
        void Pay(IPaymentInfo paymentInfo);
    }
}
