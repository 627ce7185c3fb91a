/*
 * Returns the new mega pack design only for users added to the new mega pack offer test and placed
 * in its Enabled group. All others get the default offer design.
 */
using Monetization.Model;

using SplitTesting;
using SplitTesting.Tests;

namespace Monetization.Services.DesignProviders
{
	public class MegaPackOfferDesignProvider : IOfferDesignProvider
	{
		public OfferDesign GetOfferDesign()
		{
			if (SplitTests.WasAdded<NewMegaPackOfferSplitTest>()
				&& SplitTests.GetSplitTestGroupFor<NewMegaPackOfferSplitTest>() == NewMegaPackOfferSplitTest.Groups.Enabled)
			{
				return OfferDesign.NewMegaPack;
			}

			return OfferDesign.Default;
		}
	}
}
