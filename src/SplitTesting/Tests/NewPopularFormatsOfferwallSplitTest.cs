namespace SplitTesting.Tests
{
    /// <summary>
    /// Offerwall analytics are sent only for users added here; Disabled uses the WithoutOfferwall
    /// event names.
    /// </summary>
    public class NewPopularFormatsOfferwallSplitTest : SplitTest
    {
    }
}
