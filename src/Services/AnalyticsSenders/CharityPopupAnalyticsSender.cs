/*
 * Reports offer views and payment choices for the charity popup shown on branding removal. The
 * gate here is the charity business feature rather than a WasAdded check. Only when the feature
 * reports itself applicable is the CharityPopupOnRemoveBranding group read and an event sent. No
 * event carries a pack name; packName and source are accepted for the interfaces but not passed
 * on.
 */
using Analytics;
using Analytics.Events.FVC.SplitTests.CharityPopupOnRemoveBranding;

using Common.Features;

using Monetization.Payments;

using SplitTesting;
using SplitTesting.Tests;

namespace Monetization.Services.AnalyticsSenders
{
	public class CharityPopupAnalyticsSender : IOfferAnalyticsSender, IDiscountOfferAnalyticsSender
	{
		private readonly IAnalytics _analytics;
		/// <summary>
		/// Asked on each call whether any event is sent at all.
		/// </summary>
		private readonly IBusinessFeature _charityFeature;

		public CharityPopupAnalyticsSender(IAnalytics analytics, IBusinessFeature charityFeature)
		{
			_analytics = analytics;
			_charityFeature = charityFeature;
		}

		public void SendShowOfferEvent(string packName, string source = null)
		{
			if (_charityFeature.IsApplicable())
			{
				// The group lookup has no WasAdded guard; feature applicability is the only
				// condition checked.
				var splitTestGroup = SplitTests.GetSplitTestGroupFor<CharityPopupOnRemoveBrandingSplitTest>();
				_analytics.HandleEvent(new ShowOfferEvent(splitTestGroup));
			}
		}

		public void SendPaySelectedEvent(IOffer offer, string paymentSystem, string source = null)
		{
			if (_charityFeature.IsApplicable())
			{
				var splitTestGroup = SplitTests.GetSplitTestGroupFor<CharityPopupOnRemoveBrandingSplitTest>();
				// This pay event takes payment system, then offer type, then group, an order that
				// differs from same-named events in other namespaces.
				_analytics.HandleEvent(new PaySelectedEvent(
					paymentSystem,
					offer.Type.ToAnalyticsString(),
					splitTestGroup));
			}
		}

		public void SendShowDiscountOfferEvent(string packName)
		{
			if (_charityFeature.IsApplicable())
			{
				var splitTestGroup = SplitTests.GetSplitTestGroupFor<CharityPopupOnRemoveBrandingSplitTest>();
				_analytics.HandleEvent(new ShowDiscountOfferEvent(splitTestGroup));
			}
		}

		public void SendPaySelectedDiscountEvent(IOffer offer, string paymentSystem)
		{
			if (_charityFeature.IsApplicable())
			{
				var splitTestGroup = SplitTests.GetSplitTestGroupFor<CharityPopupOnRemoveBrandingSplitTest>();
				_analytics.HandleEvent(new PaySelectedDiscountEvent(
					paymentSystem,
					splitTestGroup));
			}
		}
	}
}
