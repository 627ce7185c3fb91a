/*
 * Charity-popup events: category CharityPopupOnRemoveBranding, action the class name less Event,
 * and label the arguments joined by "|", the group as its name.
 */
using SplitTesting;

namespace Analytics.Events.FVC.SplitTests.CharityPopupOnRemoveBranding
{
    public class ShowOfferEvent : AnalyticsEvent
    {
        public ShowOfferEvent(SplitTestGroup group) : base(group)
        {
        }
    }

    public class ShowDiscountOfferEvent : AnalyticsEvent
    {
        public ShowDiscountOfferEvent(SplitTestGroup group) : base(group)
        {
        }
    }

    public class PaySelectedEvent : AnalyticsEvent
    {
        /// <summary>
        /// The label order is payment system, offer type, group, for example "PayPal|unlimited|"
        /// followed by the group name.
        /// </summary>
        public PaySelectedEvent(string paymentSystem, string offerType, SplitTestGroup group) : base(paymentSystem, offerType, group)
        {
        }
    }

    public class PaySelectedDiscountEvent : AnalyticsEvent
    {
        public PaySelectedDiscountEvent(string paymentSystem, SplitTestGroup group) : base(paymentSystem, group)
        {
        }
    }
}
