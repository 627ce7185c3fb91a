/*
 * Layouts for a discount offer: plain or with a timer.
 */
namespace Monetization.Model
{
    public enum DiscountOfferDesign
    {
        Default,
        WithTimer,
    }
}
