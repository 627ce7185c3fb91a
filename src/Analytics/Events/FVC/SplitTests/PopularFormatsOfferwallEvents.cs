/*
 * Popular-formats offerwall events: the category is PopularFormatsOfferwall, and the arguments, in
 * constructor order, are joined by "|" into the label.
 */
using SplitTesting;

namespace Analytics.Events.FVC.SplitTests.PopularFormatsOfferwall
{
    public class ShowEvent : AnalyticsEvent
    {
        public ShowEvent(string source) : base(source)
        {
        }
    }

    public class CloseEvent : AnalyticsEvent
    {
        public CloseEvent(string source) : base(source)
        {
        }
    }

    public class ShowOfferEvent : AnalyticsEvent
    {
        public ShowOfferEvent(string source) : base(source)
        {
        }
    }

    /// <summary>
    /// The label order is source, offer type, payment system.
    /// </summary>
    public class PaySelectedEvent : AnalyticsEvent
    {
        public PaySelectedEvent(string source, string offerType, string paymentSystem) : base(source, offerType, paymentSystem)
        {
        }
    }

    public class ShowOfferWithoutOfferwallEvent : AnalyticsEvent
    {
        public ShowOfferWithoutOfferwallEvent(SplitTestGroup group) : base(group)
        {
        }
    }

    /// <summary>
    /// Unlike the offerwall pay event, the label here starts with the group name, followed by offer
    /// type and payment system.
    /// </summary>
    public class PaySelectedWithoutOfferwallEvent : AnalyticsEvent
    {
        public PaySelectedWithoutOfferwallEvent(SplitTestGroup group, string offerType, string paymentSystem) : base(group, offerType, paymentSystem)
        {
        }
    }
}
