using Monetization.Model;

namespace Monetization.Services
{
    public interface IDiscountOfferDesignProvider
    {
        /// <summary>
        /// Chooses between the plain discount layout and the one with a timer.
        /// </summary>
        DiscountOfferDesign GetDiscountOfferDesign();
    }
}
