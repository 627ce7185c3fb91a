using Common.Models;

namespace Monetization.Wizards
{
    public interface IPopularFormatsSellingWizardFactory
    {
        /// <summary>
        /// Each call creates a wizard for the given purchase form source.
        /// </summary>
        IPopularFormatsSellingWizard CreateInstance(PopularFormatsPurchaseFormSource purchaseFormSource);
    }
}
