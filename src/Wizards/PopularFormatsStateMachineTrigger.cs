namespace Monetization.Wizards
{
    /// <summary>
    /// Six of these carry an argument and must be fired with the two-argument Fire.
    /// </summary>
    public enum PopularFormatsStateMachineTrigger
    {
        BarrierShow,
        OfferShow,
        OfferPayPalButtonClicked,
        OfferFastSpringButtonClicked,
        OfferAlreadyHaveKeyClicked,
        UrlOpened,
        EnterKeyTyping,
        EnterKeyGetKey,
        EnterKeyGetFreeKey,
        OpenedReferalUrl,
        EnterKeyAccept,
        SuccessDialogShow,
        CloseClicked,
    }
}
