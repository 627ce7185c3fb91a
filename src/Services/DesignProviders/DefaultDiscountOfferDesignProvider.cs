/*
 * Always returns the default discount offer design, with no split test check.
 */
using Monetization.Model;

namespace Monetization.Services.DesignProviders
{
	public class DefaultDiscountOfferDesignProvider : IDiscountOfferDesignProvider
	{
		public DiscountOfferDesign GetDiscountOfferDesign()
		{
			return DiscountOfferDesign.Default;
		}
	}
}
