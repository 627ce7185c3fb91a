namespace SplitTesting.Tests
{
    /// <summary>
    /// Mega pack button timer analytics are sent only for users added to this test.
    /// </summary>
    public class MegaPackButtonTimerSplitTest : SplitTest
    {
    }
}
