/*
 * Picks the design for the advanced subscription offer. Users added to the week advanced
 * subscription test and placed in its Enabled group get the week variant; everyone else gets the
 * regular advanced design.
 */
using Monetization.Model;

using SplitTesting;
using SplitTesting.Tests;

namespace Monetization.Services.DesignProviders
{
	public class AdvancedSubscriptionOfferDesignProvider : IOfferDesignProvider
	{
		public OfferDesign GetOfferDesign()
		{
			// The && short-circuits, so the group is never read for users outside the test.
			if (SplitTests.WasAdded<WeekAdvancedSubscriptionSplitTest>()
				&& SplitTests.GetSplitTestGroupFor<WeekAdvancedSubscriptionSplitTest>() == WeekAdvancedSubscriptionSplitTest.Groups.Enabled)
			{
				return OfferDesign.WeekAdvancedSubscription;
			}

			return OfferDesign.AdvancedSubscription;
		}
	}
}
