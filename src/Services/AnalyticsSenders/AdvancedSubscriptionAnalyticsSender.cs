/*
 * Reports offer views and payment choices to analytics, tagged with the user's group in the week
 * advanced subscription split test. All four methods follow the same pattern. If that test was
 * added for the user, the method reads the group and hands one event to the analytics handler;
 * otherwise it sends nothing. The source argument is accepted for the interface but not used.
 */
using Analytics;
using Analytics.Events.FVC.SplitTests.WeekAdvancedSubscription;

using Monetization.Payments;

using SplitTesting;
using SplitTesting.Tests;

namespace Monetization.Services.AnalyticsSenders
{
	/// <summary>
	/// Implements both the regular and the discount offer sender interfaces, so one instance can
	/// serve either kind of offer window.
	/// </summary>
	public class AdvancedSubscriptionAnalyticsSender : IOfferAnalyticsSender, IDiscountOfferAnalyticsSender
	{
		private readonly IAnalytics _analytics;

		public AdvancedSubscriptionAnalyticsSender(IAnalytics analytics)
		{
			_analytics = analytics;
		}

		public void SendShowOfferEvent(string packName, string source = null)
		{
			// WasAdded is checked first so the group is read only for users enrolled in the test.
			if (SplitTests.WasAdded<WeekAdvancedSubscriptionSplitTest>())
			{
				var splitTestGroup = SplitTests.GetSplitTestGroupFor<WeekAdvancedSubscriptionSplitTest>();
				_analytics.HandleEvent(new ShowOfferEvent(packName, splitTestGroup));
			}
		}

		public void SendShowDiscountOfferEvent(string packName)
		{
			if (SplitTests.WasAdded<WeekAdvancedSubscriptionSplitTest>())
			{
				var splitTestGroup = SplitTests.GetSplitTestGroupFor<WeekAdvancedSubscriptionSplitTest>();
				_analytics.HandleEvent(new ShowDiscountOfferEvent(packName, splitTestGroup));
			}
		}

		public void SendPaySelectedEvent(IOffer offer, string paymentSystem, string source = null)
		{
			if (SplitTests.WasAdded<WeekAdvancedSubscriptionSplitTest>())
			{
				var splitTestGroup = SplitTests.GetSplitTestGroupFor<WeekAdvancedSubscriptionSplitTest>();
				// Pack and offer type are turned into strings here, so a null offer throws before
				// any event is sent.
				_analytics.HandleEvent(new PaySelectedEvent(
					offer.Pack.ToString(),
					paymentSystem,
					offer.Type.ToAnalyticsString(),
					splitTestGroup));
			}
		}

		public void SendPaySelectedDiscountEvent(IOffer offer, string paymentSystem)
		{
			if (SplitTests.WasAdded<WeekAdvancedSubscriptionSplitTest>())
			{
				var splitTestGroup = SplitTests.GetSplitTestGroupFor<WeekAdvancedSubscriptionSplitTest>();
				// Unlike the regular pay event, the discount pay event carries no offer type.
				_analytics.HandleEvent(new PaySelectedDiscountEvent(
					offer.Pack.ToString(),
					paymentSystem,
					splitTestGroup));
			}
		}
	}
}
