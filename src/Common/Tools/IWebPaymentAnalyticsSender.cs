namespace Common.Tools
{
    /// <summary>
    /// Handed in by the caller: told of every checkout link a web payment generates.
    /// </summary>
    public interface IWebPaymentAnalyticsSender
    {
        void SendPaymentLinkGenerated(string link);
    }
}
