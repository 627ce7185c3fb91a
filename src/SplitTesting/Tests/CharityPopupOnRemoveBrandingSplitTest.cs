namespace SplitTesting.Tests
{
    /// <summary>
    /// Adds nothing to SplitTest. Its type serves as the test's identity.
    /// </summary>
    public class CharityPopupOnRemoveBrandingSplitTest : SplitTest
    {
    }
}
