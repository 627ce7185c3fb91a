namespace SplitTesting.Tests
{
    /// <summary>
    /// Its Enabled group replaces the six-month subscription with a one-week one.
    /// </summary>
    public class WeekAdvancedSubscriptionSplitTest : SplitTest
    {
    }
}
