namespace SplitTesting.Tests
{
    /// <summary>
    /// Has no members of its own. All behaviour comes from SplitTest.
    /// </summary>
    public class AdvancedCrossSaleSplitTest : SplitTest
    {
    }
}
