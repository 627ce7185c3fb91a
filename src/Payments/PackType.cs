/*
 * Which pack an offer sells; IOffer carries it as Pack.
 */
namespace Monetization.Payments
{
    public enum PackType
    {
        WebPack,
        GoldPack,
        MegaPack,
        Mp3Pack,
        SubtitlesPack,
        SuperSpeedPack,
        RemoveBrandingPack,
        ExitOfferPack,
        SuperSalePack,
        PremiumPack,
    }
}
