namespace SplitTesting.Tests
{
    /// <summary>
    /// Its Enabled group switches the discount offer layout to the timer design.
    /// </summary>
    public class GiraffeTimerSplitTest : SplitTest
    {
    }
}
