/*
 * Runs the gold pack sale flow: a barrier notification, then an offer, then payment through PayPal
 * or FastSpring, key entry and validation, a referral link and a success dialog. UI actions arrive
 * through the public Handle* methods, which only fire triggers on the state machine. The state
 * machine then raises events, and the private handlers turn those into UI calls, payments,
 * analytics and key activation. Those events are subscribed in the constructor, and nothing is
 * shown until Start fires the first trigger. The purchase form source given at construction tags
 * the payment parameters and most analytics events.
 */
using System;
using Analytics;
using Analytics.Events.FVC;
using Analytics.Events.FVC.SplitTests.PopularFormatsOfferwall;
using Common.Models;
using Common.Tools;
using Common.Tools.License;
using JetBrains.Annotations;
using Monetization.Packs;
using Monetization.Payments;
using Monetization.ResultHandlers;
using Monetization.Services;
using Monetization.Services.ReactivateKey;
using Monetization.ViewModels;

namespace Monetization.Wizards
{
    [UsedImplicitly]
    public class PopularFormatsOfferwallSellingWizard : IPopularFormatsSellingWizard, IOfferResultHandler, ICloseHandler, IEnterKeyResultHandler, IBarrierHandler, IPackSellingWizardSpy
    {
        private readonly IPack _goldPack;
        private readonly ILicenseChecker _licenseChecker;
        private readonly IPopularFormatsStateMachine _stateMachine;
        private readonly IPackSaleUiService _packSaleUiService;
        private readonly IKeyActivationStatisticsSender _keyActivationStatisticsSender;
        private readonly IAnalytics _analytics;
        private readonly IPaymentSystem _payPalPaymentSystem;
        private readonly IPaymentSystem _fastSpringPaymentSystem;
        private readonly IPaymentSystem _inAppFastSpringPaymentSystem;
        private readonly ICompatibilityChecker _inAppCompatibilityChecker;
        private readonly IReactivateKeyService _reactivateKeyService;
        private readonly IReferralSystemService _referralSystemService;
        private readonly PopularFormatsPurchaseFormSource _purchaseFormSource;
        private readonly IPaymentParametersBuilder _paymentParametersBuilder;
        /// <summary>
        /// Replaced by each ShowBarrier call and read by HandleAccept to close that same view; it
        /// is null until the first barrier is shown.
        /// </summary>
        private IBarrierViewModel _barrierViewModel;

        public PopularFormatsOfferwallSellingWizard([NotNull] IPack goldPack, [NotNull] ILicenseChecker licenseChecker,
            [NotNull] IPopularFormatsStateMachine stateMachine, 
            [NotNull] IPackSaleUiService packSaleUiService,
            [NotNull] IKeyActivationStatisticsSender keyActivationStatisticsSender,
            [NotNull] IAnalytics analytics,
            [NotNull] IPaymentSystem payPalPaymentSystem, [NotNull] IPaymentSystem fastSpringPaymentSystem,
            [NotNull] IPaymentSystem inAppFastSpringPaymentSystem, [NotNull] ICompatibilityChecker inAppCompatibilityChecker,
            [NotNull] IReactivateKeyService reactivateKeyService, [NotNull] IReferralSystemService referralSystemService, 
            PopularFormatsPurchaseFormSource purchaseFormSource, [NotNull] IPaymentParametersBuilder paymentParametersBuilder)
        {
            _goldPack = goldPack;
            _licenseChecker = licenseChecker;
            _stateMachine = stateMachine;
            _packSaleUiService = packSaleUiService;
            _keyActivationStatisticsSender = keyActivationStatisticsSender;
            _analytics = analytics;
            _payPalPaymentSystem = payPalPaymentSystem;
            _fastSpringPaymentSystem = fastSpringPaymentSystem;
            _reactivateKeyService = reactivateKeyService;
            _referralSystemService = referralSystemService;
            _purchaseFormSource = purchaseFormSource;
            _paymentParametersBuilder = paymentParametersBuilder;
            _inAppCompatibilityChecker = inAppCompatibilityChecker;
            _inAppFastSpringPaymentSystem = inAppFastSpringPaymentSystem;

            // The wizard is passed in both handler roles, so the view models the UI service builds
            // report user actions back into this class.
            _packSaleUiService.InitializeViewModels(this, this);

            _stateMachine.BarrierShow += ShowBarrier;
            _stateMachine.OfferShow += ShowOffer;
            _stateMachine.EnterKeyShow += KeyEnter;
            _stateMachine.UrlPayPalOpening += UrlPayPalOpening;
            _stateMachine.UrlFastspringOpening += UrlFastspringOpening;
            _stateMachine.ReferalUrlOpening += ReferalUrlOpening;
            _stateMachine.EnterKeyTyping += KeyEnterTyping;
            _stateMachine.EnterKeyAccept += KeyEnterAccept;
            _stateMachine.SuccessDialog += ShowSuccessDialog;
            // Completed is re-raised with the source captured from the constructor argument, which
            // is the same value kept in _purchaseFormSource.
            _stateMachine.Completed += () => Completed?.Invoke(purchaseFormSource);
        }

        public event Action<PopularFormatsPurchaseFormSource> Completed;

        /// <summary>
        /// The source here is the argument carried by the BarrierShow trigger, which Start supplies
        /// from _purchaseFormSource.
        /// </summary>
        private void ShowBarrier(PopularFormatsPurchaseFormSource purchaseFormSource)
        {
            _barrierViewModel = new BlockFormatNotificationViewModel(purchaseFormSource);
            _barrierViewModel.ClosePressed += CloseBarrier;
            _packSaleUiService.ShowBarrier(_barrierViewModel, this);
        }

        /// <summary>
        /// Only records the close in analytics; it fires no trigger and does not close the barrier
        /// view.
        /// </summary>
        private void CloseBarrier()
        {
            _analytics.HandleEvent(new CloseEvent(_purchaseFormSource.ToString()));
        }

        private void ShowOffer(object sender, EventArgs e)
        {
            _analytics.HandleEvent(new ShowOfferEvent(_purchaseFormSource.ToString()));
            _packSaleUiService.ShowOffer();
        }
        
        private void KeyEnter(object sender, EventArgs e)
        {
            _packSaleUiService.ShowEnterKey();
        } 

        /// <summary>
        /// Each payment gets a fresh Guid as its identifier, and UrlOpened is fired only after Pay
        /// and the analytics event have returned.
        /// </summary>
        private void UrlPayPalOpening(object sender, OfferAcceptedEventArgs offerAcceptedEventArgs)
        {
            _paymentParametersBuilder.SetAdditionalParameter("format", _purchaseFormSource.ToString());

            var paymentInfo = new PaymentInfo(Guid.NewGuid(), offerAcceptedEventArgs.Offer);
            _payPalPaymentSystem.Pay(paymentInfo);
            SendAnalyticsOnPaypalButtonClicked(offerAcceptedEventArgs);
            _stateMachine.Fire(PopularFormatsStateMachineTrigger.UrlOpened);
        }
        
        private void UrlFastspringOpening(object sender, OfferAcceptedEventArgs offerAcceptedEventArgs)
        {
            _paymentParametersBuilder.SetAdditionalParameter("format", _purchaseFormSource.ToString());

            var paymentInfo = new PaymentInfo(Guid.NewGuid(), offerAcceptedEventArgs.Offer);
            // The in-app FastSpring checkout is used when the compatibility check passes;
            // otherwise the regular FastSpring system is used. Both receive the same PaymentInfo.
            if (_inAppCompatibilityChecker.IsCompatible())
            {
                _inAppFastSpringPaymentSystem.Pay(paymentInfo);
            }
            else
            {
                _fastSpringPaymentSystem.Pay(paymentInfo);
            }

            SendAnalyticsOnFastspringButtonClicked(offerAcceptedEventArgs);
            _stateMachine.Fire(PopularFormatsStateMachineTrigger.UrlOpened);
        }

        /// <summary>
        /// The analytics event carries the key typed so far, and OpenedReferalUrl is fired after
        /// the referral page has been requested.
        /// </summary>
        private void ReferalUrlOpening(object sender, KeyChangedEventArgs e)
        {
            _analytics.HandleEvent(new GetFreeKeyButtonPressedEvent(e.Key));
            _referralSystemService.NavigateToReferralPage();
            _stateMachine.Fire(PopularFormatsStateMachineTrigger.OpenedReferalUrl);
        }
        
        private void KeyEnterTyping(object sender, KeyChangedEventArgs e)
        {
            KeyValidationResult keyValidationResult = null;
            // The result leaves the lambda through the closure, so the next two lines depend on
            // ExecuteInDisabledKeyEnterContext running the action before it returns.
            _packSaleUiService.ExecuteInDisabledKeyEnterContext(() => keyValidationResult = _licenseChecker.CheckKey(e.Key, true));
            // The reactivation service sees the validation result before the UI applies it.
            _reactivateKeyService.HandleKeyValidationResult(keyValidationResult);
            _packSaleUiService.ApplyKeyValidationResult(keyValidationResult);
        }

        /// <summary>
        /// The key is not checked again here. It is activated, reported to statistics, and then
        /// SuccessDialogShow is fired before the enter-key view is closed.
        /// </summary>
        private void KeyEnterAccept(object sender, KeyChangedEventArgs e)
        {
            _goldPack.Activate(e.Key);
            _keyActivationStatisticsSender?.SendKeyActivation(e.Key);
            _stateMachine.Fire(PopularFormatsStateMachineTrigger.SuccessDialogShow);

            _packSaleUiService.CloseEnterKey();
        }

        private void ShowSuccessDialog(object sender, EventArgs e)
        {
            _packSaleUiService.ShowSuccessDialog();
        }

        /// <summary>
        /// This method is reachable only through IBarrierHandler. It closes the view model stored
        /// by the last ShowBarrier and then fires OfferShow.
        /// </summary>
        void IBarrierHandler.HandleAccept()
        {
            _packSaleUiService.CloseBarrier(_barrierViewModel);
            _stateMachine.Fire(PopularFormatsStateMachineTrigger.OfferShow);
        }

        /// <summary>
        /// Passes the form source as the trigger argument, which reaches ShowBarrier through the
        /// BarrierShow event.
        /// </summary>
        public void Start()
        {
            _stateMachine.Fire(PopularFormatsStateMachineTrigger.BarrierShow, _purchaseFormSource);
        }

        public void HandleShown()
        {
            _analytics.HandleEvent(new ShowEvent(_purchaseFormSource.ToString()));
        }

        /// <summary>
        /// This method and the Handle* methods below only forward the user action to the state
        /// machine. Any offer or key goes along as the trigger argument.
        /// </summary>
        public void HandleClose()
        {
            _stateMachine.Fire(PopularFormatsStateMachineTrigger.CloseClicked);
        }

        public void HandleAlreadyHaveKey()
        {
            _stateMachine.Fire(PopularFormatsStateMachineTrigger.OfferAlreadyHaveKeyClicked);
        }

        public void HandlePayWithPayPal(IOffer offer)
        {
            _stateMachine.Fire(PopularFormatsStateMachineTrigger.OfferPayPalButtonClicked, offer);
        }
        
        public void HandlePayWithFastSpring(IOffer offer)
        {
            _stateMachine.Fire(PopularFormatsStateMachineTrigger.OfferFastSpringButtonClicked, offer);
        }

        public void HandleKeyChanged(string key)
        {
            _stateMachine.Fire(PopularFormatsStateMachineTrigger.EnterKeyTyping, key);
        }

        public void HandleEnteredKeyAccept(string key)
        {
            _stateMachine.Fire(PopularFormatsStateMachineTrigger.EnterKeyAccept, key);
        }

        public void HandleGetKeyLink()
        {
            _stateMachine.Fire(PopularFormatsStateMachineTrigger.EnterKeyGetKey);
        }

        /// <summary>
        /// This path bypasses the state machine. When TryReactivateKey returns true, the key is
        /// activated and the enter-key view closes, but no success dialog trigger is fired. On
        /// false, nothing happens.
        /// </summary>
        public void HandleReactivateKeyLink(string key)
        {
            if (_reactivateKeyService.TryReactivateKey(key))
            {
                _goldPack.Activate(key);
                _keyActivationStatisticsSender?.SendKeyActivation(key);
                _packSaleUiService.CloseEnterKey();
            }
        }

        public void HandleGetFreeKeyLink(string key)
        {
            _stateMachine.Fire(PopularFormatsStateMachineTrigger.EnterKeyGetFreeKey, key);
        }

        /// <summary>
        /// Reads straight through to the state machine, so it reflects the transitions the triggers
        /// have caused so far.
        /// </summary>
        public PopularFormatsSellingState State => _stateMachine.CurrentState;

        /// <summary>
        /// The cast throws InvalidCastException if the UI service passed in does not also implement
        /// IPackSaleUiServiceSpy.
        /// </summary>
        public IPackSaleUiServiceSpy PackSaleUiService => (IPackSaleUiServiceSpy)_packSaleUiService;

        /// <summary>
        /// The event is tagged with the form source, the offer type's analytics string and the
        /// fixed provider label "paypal".
        /// </summary>
        private void SendAnalyticsOnPaypalButtonClicked(OfferAcceptedEventArgs offerAcceptedEventArgs)
        {
            _analytics.HandleEvent(
                new PaySelectedEvent(_purchaseFormSource.ToString(),
                    offerAcceptedEventArgs.Offer.Type.ToAnalyticsString(),
                    "paypal"));
        }
        
        /// <summary>
        /// This is the same event as the PayPal one, with the provider label "fastspring".
        /// </summary>
        private void SendAnalyticsOnFastspringButtonClicked(OfferAcceptedEventArgs offerAcceptedEventArgs)
        {
            _analytics.HandleEvent(
                new PaySelectedEvent(_purchaseFormSource.ToString(),
                    offerAcceptedEventArgs.Offer.Type.ToAnalyticsString(),
                    "fastspring"));
        }
    }
}
