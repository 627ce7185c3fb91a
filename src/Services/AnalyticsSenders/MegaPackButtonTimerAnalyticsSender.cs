/*
 * Reports offer views and payment choices for the mega pack button timer split test, sending an
 * event only when the user was added to that test. Unlike the other senders here, both methods put
 * the source argument into the event.
 */
using Analytics;
using Analytics.Events.FVC.SplitTests.MegaPackButtonTimer;

using Monetization.Payments;

using SplitTesting;
using SplitTesting.Tests;

namespace Monetization.Services.AnalyticsSenders
{
	public class MegaPackButtonTimerAnalyticsSender : IOfferAnalyticsSender
	{
		private readonly IAnalytics _analytics;

		public MegaPackButtonTimerAnalyticsSender(IAnalytics analytics)
		{
			_analytics = analytics;
		}

		public void SendShowOfferEvent(string packName, string source)
		{
			if (SplitTests.WasAdded<MegaPackButtonTimerSplitTest>())
			{
				// The pack name is dropped; the event gets source and the group.
				_analytics.HandleEvent(new ShowOfferEvent(source, SplitTests.GetSplitTestGroupFor<MegaPackButtonTimerSplitTest>()));
			}
		}

		public void SendPaySelectedEvent(IOffer offer, string paymentSystem, string source)
		{
			if (SplitTests.WasAdded<MegaPackButtonTimerSplitTest>())
			{
				// Offer type comes first in this event, then payment system and source.
				_analytics.HandleEvent(new PaySelectedEvent(
					offer.Type.ToAnalyticsString(),
					paymentSystem,
					source,
					SplitTests.GetSplitTestGroupFor<MegaPackButtonTimerSplitTest>()));
			}
		}
	}
}
