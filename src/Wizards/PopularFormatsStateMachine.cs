using System;
using System.Collections.Generic;
using Common.Models;
using Common.Tools;
using Monetization.Payments;
using Stateless;
using State = Monetization.Wizards.PopularFormatsSellingState;
using Trigger = Monetization.Wizards.PopularFormatsStateMachineTrigger;

namespace Monetization.Wizards
{
    /// <summary>
    /// The flow of the popular-formats selling wizard. Triggers run through the executor, in queued
    /// firing mode, so a trigger fired from inside an event runs after the current transition.
    /// </summary>
    public class PopularFormatsStateMachine : IPopularFormatsStateMachine
    {
        private readonly IExecutor _executor;
        private readonly StateMachine<State, Trigger> _machine;
        /// <summary>
        /// Lets the untyped Fire overload find the typed trigger; a trigger never registered here
        /// throws KeyNotFoundException on lookup.
        /// </summary>
        private readonly Dictionary<Trigger, StateMachine<State, Trigger>.TriggerWithParameters> _triggersWithArgument =
            new Dictionary<Trigger, StateMachine<State, Trigger>.TriggerWithParameters>();

        public PopularFormatsStateMachine(IExecutor executor, State initialState)
        {
            _executor = executor;
            _machine = new StateMachine<State, Trigger>(initialState, FiringMode.Queued);

            // Each trigger can be registered only once, because Add throws on a duplicate key, and
            // registration must come before the Configure calls that use it.
            var barrierShow = SetArgument<PopularFormatsPurchaseFormSource>(Trigger.BarrierShow);
            var payPalClicked = SetArgument<IOffer>(Trigger.OfferPayPalButtonClicked);
            var fastSpringClicked = SetArgument<IOffer>(Trigger.OfferFastSpringButtonClicked);
            // Typing is an internal transition in EnterKey, so it never reruns the entry actions
            // or raises EnterKeyShow.
            var keyTyping = SetArgument<string>(Trigger.EnterKeyTyping);
            var getFreeKey = SetArgument<string>(Trigger.EnterKeyGetFreeKey);
            var keyAccept = SetArgument<string>(Trigger.EnterKeyAccept);

            // Stateless throws for any other trigger here, including CloseClicked.
            _machine.Configure(State.Initial)
                .Permit(Trigger.BarrierShow, State.Barrier);

            _machine.Configure(State.Barrier)
                .OnEntryFrom(barrierShow, source => BarrierShow?.Invoke(source))
                .Permit(Trigger.OfferShow, State.Offer)
                .Permit(Trigger.CloseClicked, State.Completed);

            // Offer is entered from Barrier and from EnterKey via EnterKeyGetKey; OfferShow is
            // raised on both entries.
            _machine.Configure(State.Offer)
                .OnEntry(() => OfferShow?.Invoke(this, EventArgs.Empty))
                .Permit(Trigger.OfferPayPalButtonClicked, State.UrlOpening)
                .Permit(Trigger.OfferFastSpringButtonClicked, State.UrlOpening)
                .Permit(Trigger.OfferAlreadyHaveKeyClicked, State.EnterKey)
                .Permit(Trigger.CloseClicked, State.Completed);

            // Each payment trigger raises only its own URL event, carrying the offer that was
            // fired with it.
            _machine.Configure(State.UrlOpening)
                .OnEntryFrom(payPalClicked, offer => UrlPayPalOpening?.Invoke(this, new OfferAcceptedEventArgs(offer)))
                .OnEntryFrom(fastSpringClicked, offer => UrlFastspringOpening?.Invoke(this, new OfferAcceptedEventArgs(offer)))
                .Permit(Trigger.UrlOpened, State.EnterKey)
                .Permit(Trigger.CloseClicked, State.Completed);

            // Back from the referral page key entry is still shown, so only these two entries
            // show it.
            _machine.Configure(State.EnterKey)
                .OnEntryFrom(Trigger.UrlOpened, () => EnterKeyShow?.Invoke(this, EventArgs.Empty))
                .OnEntryFrom(Trigger.OfferAlreadyHaveKeyClicked, () => EnterKeyShow?.Invoke(this, EventArgs.Empty))
                .InternalTransition(keyTyping, (key, transition) => EnterKeyTyping?.Invoke(this, new KeyChangedEventArgs(key)))
                .Permit(Trigger.EnterKeyGetKey, State.Offer)
                .Permit(Trigger.EnterKeyGetFreeKey, State.ReferalUrlOpening)
                .Permit(Trigger.EnterKeyAccept, State.KeyAccepted)
                .Permit(Trigger.CloseClicked, State.Completed);

            // The key typed so far goes with the referral event.
            _machine.Configure(State.ReferalUrlOpening)
                .OnEntryFrom(getFreeKey, key => ReferalUrlOpening?.Invoke(this, new KeyChangedEventArgs(key)))
                .Permit(Trigger.OpenedReferalUrl, State.EnterKey)
                .Permit(Trigger.CloseClicked, State.Completed);

            // EnterKeyAccept is raised on entry; the machine stays here until SuccessDialogShow or
            // CloseClicked is fired.
            _machine.Configure(State.KeyAccepted)
                .OnEntryFrom(keyAccept, key => EnterKeyAccept?.Invoke(this, new KeyChangedEventArgs(key)))
                .Permit(Trigger.SuccessDialogShow, State.SuccessDialog)
                .Permit(Trigger.CloseClicked, State.Completed);

            _machine.Configure(State.SuccessDialog)
                .OnEntry(() => SuccessDialog?.Invoke(this, EventArgs.Empty))
                .Permit(Trigger.CloseClicked, State.Completed);

            // No trigger is permitted after this, so Completed is raised at most once.
            _machine.Configure(State.Completed)
                .OnEntry(() => Completed?.Invoke());
        }

        public event Action<PopularFormatsPurchaseFormSource> BarrierShow;
        public event EventHandler OfferShow;
        public event EventHandler EnterKeyShow;
        public event EventHandler<OfferAcceptedEventArgs> UrlPayPalOpening;
        public event EventHandler<OfferAcceptedEventArgs> UrlFastspringOpening;
        public event EventHandler<KeyChangedEventArgs> ReferalUrlOpening;
        public event EventHandler<KeyChangedEventArgs> EnterKeyTyping;
        public event EventHandler<KeyChangedEventArgs> EnterKeyAccept;
        public event EventHandler SuccessDialog;
        public event Action Completed;

        /// <summary>
        /// Reads the machine directly, bypassing the executor.
        /// </summary>
        public State CurrentState => _machine.State;

        /// <summary>
        /// Stateless throws for a trigger that the current state does not permit.
        /// </summary>
        public void Fire(Trigger trigger)
        {
            _executor.Execute(() => _machine.Fire(trigger));
        }

        public void Fire(Trigger trigger, object argument)
        {
            // The lookup runs inside the executed action. An argument of the wrong type is
            // rejected by Stateless.
            _executor.Execute(() => _machine.Fire(_triggersWithArgument[trigger], argument));
        }

        /// <summary>
        /// Registers the typed trigger with Stateless and keeps it for the untyped Fire overload.
        /// </summary>
        private StateMachine<State, Trigger>.TriggerWithParameters<TArgument> SetArgument<TArgument>(Trigger trigger)
        {
            var triggerWithArgument = _machine.SetTriggerParameters<TArgument>(trigger);
            _triggersWithArgument.Add(trigger, triggerWithArgument);
            return triggerWithArgument;
        }
    }
}
