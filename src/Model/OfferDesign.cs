/*
 * Names the layout that an offer view is drawn with.
 */
namespace Monetization.Model
{
    public enum OfferDesign
    {
        Default,
        AdvancedSubscription,
        WeekAdvancedSubscription,
        NewMegaPack,
    }
}
