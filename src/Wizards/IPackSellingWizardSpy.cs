using Monetization.Services;

namespace Monetization.Wizards
{
    /// <summary>
    /// A read-only view of a running wizard: its state and what its UI service shows.
    /// </summary>
    public interface IPackSellingWizardSpy
    {
        PopularFormatsSellingState State { get; }
        IPackSaleUiServiceSpy PackSaleUiService { get; }
    }
}
