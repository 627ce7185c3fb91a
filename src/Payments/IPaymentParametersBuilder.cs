namespace Monetization.Payments
{
    /// <summary>
    /// Handed in by the caller: extra parameters that go with the next payment.
    /// </summary>
    public interface IPaymentParametersBuilder
    {
        void SetAdditionalParameter(string name, string value);
    }
}
