/*
 * Reports discount offer views and discount payment choices for the giraffe timer split test. When
 * that test was added, each event carries both the giraffe timer group and the week advanced
 * subscription group, so results of the two tests can be crossed. Only the discount interface is
 * implemented.
 */
using Analytics;
using Analytics.Events.FVC.SplitTests.GiraffeTimer;

using Monetization.Payments;

using SplitTesting;
using SplitTesting.Tests;

namespace Monetization.Services.AnalyticsSenders
{
	public class GiraffeTimerAnalyticsSender : IDiscountOfferAnalyticsSender
	{
		private readonly IAnalytics _analytics;

		public GiraffeTimerAnalyticsSender(IAnalytics analytics)
		{
			_analytics = analytics;
		}

		public void SendShowDiscountOfferEvent(string packName)
		{
			if (SplitTests.WasAdded<GiraffeTimerSplitTest>())
			{
				var splitTestGroup = SplitTests.GetSplitTestGroupFor<GiraffeTimerSplitTest>();
				var advancedSubscriptionSplitTestGroup = GetAdvancedSubscriptionSplitTestGroup();
				_analytics.HandleEvent(new ShowDiscountOfferEvent(packName, splitTestGroup, advancedSubscriptionSplitTestGroup));
			}
		}

		public void SendPaySelectedDiscountEvent(IOffer offer, string paymentSystem)
		{
			if (SplitTests.WasAdded<GiraffeTimerSplitTest>())
			{
				var splitTestGroup = SplitTests.GetSplitTestGroupFor<GiraffeTimerSplitTest>();
				var advancedSubscriptionSplitTestGroup = GetAdvancedSubscriptionSplitTestGroup();

				// A null offer throws here, because its pack is read for the event.
				_analytics.HandleEvent(new PaySelectedDiscountEvent(
					offer.Pack.ToString(),
					paymentSystem,
					splitTestGroup,
					advancedSubscriptionSplitTestGroup));
			}
		}

		/// <summary>
		/// Returns SplitTestGroup.None for users outside the advanced subscription test, so the
		/// event still gets a group value instead of being skipped.
		/// </summary>
		private SplitTestGroup GetAdvancedSubscriptionSplitTestGroup()
		{
			if (!SplitTests.WasAdded<WeekAdvancedSubscriptionSplitTest>())
			{
				return SplitTestGroup.None;
			}

			return SplitTests.GetSplitTestGroupFor<WeekAdvancedSubscriptionSplitTest>();
		}
	}
}
