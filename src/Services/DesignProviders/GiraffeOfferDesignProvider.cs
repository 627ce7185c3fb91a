/*
 * Picks the discount offer design for the giraffe timer test. Users added to the test and in its
 * Enabled group get WithTimer; every other case, including users not in the test, gets the
 * default.
 */
using Monetization.Model;

using SplitTesting;
using SplitTesting.Tests;

namespace Monetization.Services.DesignProviders
{
	public class GiraffeOfferDesignProvider : IDiscountOfferDesignProvider
	{
		public DiscountOfferDesign GetDiscountOfferDesign()
		{
			// Starts from the default so that any failed check leaves it in place.
			var offerDesign = DiscountOfferDesign.Default;

			if (SplitTests.WasAdded<GiraffeTimerSplitTest>()
				&& SplitTests.GetSplitTestGroupFor<GiraffeTimerSplitTest>() == GiraffeTimerSplitTest.Groups.Enabled)
			{
				offerDesign = DiscountOfferDesign.WithTimer;
			}

			return offerDesign;
		}
	}
}
