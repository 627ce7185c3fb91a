using Monetization.Model;

namespace Monetization.Services
{
    public interface IOfferDesignProvider
    {
        /// <summary>
        /// Read each time PackViewModelsFactory builds an offer view model.
        /// </summary>
        OfferDesign GetOfferDesign();
    }
}
