/*
 * Reports offer views and payment choices for the new popular formats offerwall split test, using
 * the event types for the case without the offerwall. When the test was added, each method reads
 * the group and sends one event; otherwise nothing is sent. Pack name and source are not sent.
 */
using Analytics;
using Analytics.Events.FVC.SplitTests.PopularFormatsOfferwall;

using Monetization.Payments;

using SplitTesting;
using SplitTesting.Tests;

namespace Monetization.Services.AnalyticsSenders
{
	public class PopularFormatsOfferwallAnalyticsSender : IOfferAnalyticsSender
	{
		private readonly IAnalytics _analytics;

		public PopularFormatsOfferwallAnalyticsSender(IAnalytics analytics)
		{
			_analytics = analytics;
		}

		public void SendShowOfferEvent(string packName, string source = null)
		{
			if (SplitTests.WasAdded<NewPopularFormatsOfferwallSplitTest>())
			{
				var splitTestGroup = SplitTests.GetSplitTestGroupFor<NewPopularFormatsOfferwallSplitTest>();
				_analytics.HandleEvent(new ShowOfferWithoutOfferwallEvent(splitTestGroup));
			}
		}

		public void SendPaySelectedEvent(IOffer offer, string paymentSystem, string source = null)
		{
			if (SplitTests.WasAdded<NewPopularFormatsOfferwallSplitTest>())
			{
				var splitTestGroup = SplitTests.GetSplitTestGroupFor<NewPopularFormatsOfferwallSplitTest>();
				// The group comes first in this event's arguments, ahead of offer type and payment
				// system.
				_analytics.HandleEvent(new PaySelectedWithoutOfferwallEvent(splitTestGroup, offer.Type.ToAnalyticsString(), paymentSystem));
			}
		}
	}
}
