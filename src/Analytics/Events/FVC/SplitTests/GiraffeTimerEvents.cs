/*
 * Giraffe-timer discount events; their labels join the pack, the payment system where given, then
 * the test group and the advanced-subscription group.
 */
using SplitTesting;

namespace Analytics.Events.FVC.SplitTests.GiraffeTimer
{
    public class ShowDiscountOfferEvent : AnalyticsEvent
    {
        public ShowDiscountOfferEvent(string packName, SplitTestGroup group, SplitTestGroup advancedSubscriptionGroup) : base(packName, group, advancedSubscriptionGroup)
        {
        }
    }

    public class PaySelectedDiscountEvent : AnalyticsEvent
    {
        public PaySelectedDiscountEvent(string pack, string paymentSystem, SplitTestGroup group, SplitTestGroup advancedSubscriptionGroup) : base(pack, paymentSystem, group, advancedSubscriptionGroup)
        {
        }
    }
}
