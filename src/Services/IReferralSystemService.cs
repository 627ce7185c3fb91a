namespace Monetization.Services
{
    /// <summary>
    /// Handed in by the caller: opens the page where the user earns a free key.
    /// </summary>
    public interface IReferralSystemService
    {
        void NavigateToReferralPage();
    }
}
