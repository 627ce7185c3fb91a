/*
 * Always returns the default offer design, with no split test check.
 */
using Monetization.Model;

namespace Monetization.Services.DesignProviders
{
	public class DefaultOfferDesignProvider : IOfferDesignProvider
	{
		public OfferDesign GetOfferDesign()
		{
			return OfferDesign.Default;
		}
	}
}
