namespace Monetization.Wizards
{
    /// <summary>
    /// Completed permits no trigger; every state except Initial and Completed can close to it.
    /// </summary>
    public enum PopularFormatsSellingState
    {
        Initial,
        Barrier,
        Offer,
        UrlOpening,
        EnterKey,
        ReferalUrlOpening,
        KeyAccepted,
        SuccessDialog,
        Completed,
    }
}
