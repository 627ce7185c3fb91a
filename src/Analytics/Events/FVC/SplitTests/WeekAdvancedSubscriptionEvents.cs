/*
 * Week advanced-subscription events, labelled by pack name first, with the group's name always
 * last.
 */
using SplitTesting;

namespace Analytics.Events.FVC.SplitTests.WeekAdvancedSubscription
{
    public class ShowOfferEvent : AnalyticsEvent
    {
        public ShowOfferEvent(string packName, SplitTestGroup group) : base(packName, group)
        {
        }
    }

    public class ShowDiscountOfferEvent : AnalyticsEvent
    {
        public ShowDiscountOfferEvent(string packName, SplitTestGroup group) : base(packName, group)
        {
        }
    }

    public class PaySelectedEvent : AnalyticsEvent
    {
        /// <summary>
        /// Here the payment system comes before the offer type in the label.
        /// </summary>
        public PaySelectedEvent(string pack, string paymentSystem, string offerType, SplitTestGroup group) : base(pack, paymentSystem, offerType, group)
        {
        }
    }

    public class PaySelectedDiscountEvent : AnalyticsEvent
    {
        public PaySelectedDiscountEvent(string pack, string paymentSystem, SplitTestGroup group) : base(pack, paymentSystem, group)
        {
        }
    }
}
