using System;
using Common.Models;

namespace Monetization.Wizards
{
    public interface IPopularFormatsStateMachine
    {
        /// <summary>
        /// BarrierShow passes the purchase form source, the URL events pass the chosen offer and
        /// the key events pass the key.
        /// </summary>
        event Action<PopularFormatsPurchaseFormSource> BarrierShow;
        event EventHandler OfferShow;
        event EventHandler EnterKeyShow;
        event EventHandler<OfferAcceptedEventArgs> UrlPayPalOpening;
        event EventHandler<OfferAcceptedEventArgs> UrlFastspringOpening;
        event EventHandler<KeyChangedEventArgs> ReferalUrlOpening;
        event EventHandler<KeyChangedEventArgs> EnterKeyTyping;
        event EventHandler<KeyChangedEventArgs> EnterKeyAccept;
        event EventHandler SuccessDialog;
        event Action Completed;

        PopularFormatsSellingState CurrentState { get; }

        /// <summary>
        /// For triggers that carry no argument.
        /// </summary>
        void Fire(PopularFormatsStateMachineTrigger trigger);

        /// <summary>
        /// Fires a trigger that carries an argument: the purchase form source, the offer or the key.
        /// </summary>
        void Fire(PopularFormatsStateMachineTrigger trigger, object argument);
    }
}
