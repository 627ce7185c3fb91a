namespace SplitTesting.Tests
{
    /// <summary>
    /// Its Enabled group gives the mega pack the new design and crossed-out old prices.
    /// </summary>
    public class NewMegaPackOfferSplitTest : SplitTest
    {
    }
}
