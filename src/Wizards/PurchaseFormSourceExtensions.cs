/*
 * Maps each mega pack purchase form source to the label sent with analytics events.
 */
using System;

namespace Monetization.Wizards
{
    public static class PurchaseFormSourceExtensions
    {
        public static string ToAnalyticsString(this MegaPackPurchaseFormSource purchaseFormSource)
        {
            switch (purchaseFormSource)
            {
                case MegaPackPurchaseFormSource.FromMenu:
                    return "help_menu";
                case MegaPackPurchaseFormSource.FromAds:
                    return "main_window";
                case MegaPackPurchaseFormSource.FromMainWindowButton:
                    return "new_megapack_button";
                // Any other value, including an undefined cast integer, throws
                // ArgumentOutOfRangeException instead of producing a label.
                default:
                    throw new ArgumentOutOfRangeException(nameof(purchaseFormSource), purchaseFormSource, null);
            }
        }
    }
}
