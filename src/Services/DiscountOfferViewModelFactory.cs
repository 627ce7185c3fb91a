namespace Monetization.Services
{
    /// <summary>
    /// Makes the discount offer of a pack. The stub makes none.
    /// </summary>
    public class DiscountOfferViewModelFactory
    {
        public static DiscountOfferViewModelFactory GetStub()
        {
            return new DiscountOfferViewModelFactory();
        }
    }
}
