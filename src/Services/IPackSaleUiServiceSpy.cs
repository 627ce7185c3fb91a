using Monetization.ViewModels;

namespace Monetization.Services
{
    /// <summary>
    /// The view models a pack sale UI service shows, read-only.
    /// </summary>
    public interface IPackSaleUiServiceSpy
    {
        OfferViewModel OfferViewModel { get; }
        EnterKeyViewModel EnterKeyViewModel { get; }
    }
}
