namespace Analytics
{
    /// <summary>
    /// Handed in by the caller: sends an event to the analytics service.
    /// </summary>
    public interface IAnalytics
    {
        void HandleEvent(AnalyticsEvent analyticsEvent);
    }
}
