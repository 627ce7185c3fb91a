namespace Monetization.Wizards
{
    /// <summary>
    /// Where the mega pack purchase form was opened from.
    /// </summary>
    public enum MegaPackPurchaseFormSource
    {
        FromMenu,
        FromAds,
        FromMainWindowButton,
    }
}
