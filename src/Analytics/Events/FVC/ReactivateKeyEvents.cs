/*
 * Reactivation events get category FVC and action as class name less Event; only the free-key
 * event labels with the key.
 */
namespace Analytics.Events.FVC
{
    public class ReactivateKeyShowEvent : AnalyticsEvent
    {
    }

    public class ReactivateKeySuccessEvent : AnalyticsEvent
    {
    }

    public class ReactivateKeyFailedEvent : AnalyticsEvent
    {
    }

    public class GetFreeKeyButtonPressedEvent : AnalyticsEvent
    {
        public GetFreeKeyButtonPressedEvent(string key) : base(key)
        {
        }
    }
}
