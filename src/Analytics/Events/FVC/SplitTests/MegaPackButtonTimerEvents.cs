/*
 * Mega-pack button-timer events: the label joins the given strings in argument order and ends with
 * the group's name.
 */
using SplitTesting;

namespace Analytics.Events.FVC.SplitTests.MegaPackButtonTimer
{
    public class ShowOfferEvent : AnalyticsEvent
    {
        public ShowOfferEvent(string source, SplitTestGroup group) : base(source, group)
        {
        }
    }

    public class PaySelectedEvent : AnalyticsEvent
    {
        public PaySelectedEvent(string offerType, string paymentSystem, string source, SplitTestGroup group) : base(offerType, paymentSystem, source, group)
        {
        }
    }
}
