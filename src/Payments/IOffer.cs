/*
 * One purchasable option; CrossedOutOldPrice is null when no old price goes with it.
 */
namespace Monetization.Payments
{
    public interface IOffer
    {
        decimal Price { get; }
        Products Product { get; }
        PackType Pack { get; }
        OfferType Type { get; }
        Currency Currency { get; }
        decimal? CrossedOutOldPrice { get; }
    }
}
