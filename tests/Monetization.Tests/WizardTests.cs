/*
 * Drives the popular-formats selling wizard end to end through its view models. One Caller object
 * implements every service the factory needs and logs each call to a single list. The wizard opens
 * with a format barrier; accepting it shows the offer, and paying or choosing to enter a key opens
 * key entry. A valid key is then activated, counted and closed before the success dialog. Tests
 * read the wizard's state and view models through IPackSellingWizardSpy and check the log order,
 * the analytics events and the Completed event. In CheckKey, keys starting with GOOD are valid and
 * keys starting with OLD can be reactivated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.DravotoDialogs;
using Common.Models;
using Common.Services;
using Common.Tools;
using Common.Tools.License;
using Monetization.Packs;
using Monetization.Payments;
using Monetization.Services;
using Monetization.Services.DesignProviders;
using Monetization.Services.ReactivateKey;
using Monetization.Services.TextProviders;
using Monetization.ViewModels;
using Monetization.Wizards;
using Xunit;

namespace Monetization.Tests
{
    /// <summary>
    /// The caller's services, each recording what it is asked, in one log.
    /// </summary>
    public class Caller : INavigator, INotifyDialogShower, IExecutor, ILicenseChecker, IKeyActivationStatisticsSender, IPack,
        ICompatibilityChecker, IReferralSystemService, IKeyValidationTextProvider, IPaymentParametersBuilder, IReactivateKeyService
    {
        /// <summary>
        /// Logs the payment system's name, the product and whether the session id is non-empty.
        /// </summary>
        private class PaymentSystem : IPaymentSystem
        {
            private readonly Caller _caller;
            private readonly string _name;

            public PaymentSystem(Caller caller, string name)
            {
                _caller = caller;
                _name = name;
            }

            public void Pay(IPaymentInfo paymentInfo)
            {
                _caller.Log.Add($"{_name} {paymentInfo.Offer.Product} {paymentInfo.PaymentSessionId != Guid.Empty}");
            }
        }

        public List<string> Log { get; } = new List<string>();
        public List<object> Shown { get; } = new List<object>();
        public RecordingAnalytics Analytics { get; } = new RecordingAnalytics();
        public bool Compatible { get; set; }
        public bool ReactivationSucceeds { get; set; }
        /// <summary>
        /// Set after the wizard is built, so that CheckKey can log whether key entry was enabled
        /// while a key was being checked.
        /// </summary>
        public EnterKeyViewModel KeyEntry { get; set; }

        /// <summary>
        /// This Caller fills every service slot, and one AllPrices serves as both the prices and
        /// the offer factory's currency source. The three payment systems differ only in the name
        /// they log.
        /// </summary>
        public PopularFormatsSellingWizardFactory CreateFactory()
        {
            var prices = new AllPrices();
            return new PopularFormatsSellingWizardFactory(this, this, prices, this, this, this, this, this, Analytics,
                new PaymentSystem(this, "paypal"), new PaymentSystem(this, "fastspring"), new PaymentSystem(this, "in-app fastspring"), this,
                this, this, new PackOffersFactory(prices), new DefaultOfferDesignProvider(), this);
        }

        public void Show(object viewModel) { Shown.Add(viewModel); Log.Add("show " + viewModel.GetType().Name); }
        public void Close(object viewModel) { Log.Add("close " + viewModel.GetType().Name); }
        public void Show(string text) { Log.Add("dialog " + text); }
        /// <summary>
        /// Runs the action at once, so the wizard's work is finished before the call returns.
        /// </summary>
        public void Execute(Action action) { action(); }
        public void SendKeyActivation(string key) { Log.Add("statistics " + key); }
        public void Activate(string key) { Log.Add("activate " + key); }
        public bool IsCompatible() => Compatible;
        public void NavigateToReferralPage() { Log.Add("referral page"); }
        public string GetKeyValidationText(KeyValidationResult result) => result.IsValid ? "valid" : "invalid";
        public string SuccessDialogText => "thank you";
        public void SetAdditionalParameter(string name, string value) { Log.Add($"parameter {name}={value}"); }
        public void HandleKeyValidationResult(KeyValidationResult keyValidationResult) { }
        public bool TryReactivateKey(string key) { Log.Add("reactivate " + key); return ReactivationSucceeds; }

        public KeyValidationResult CheckKey(string key, bool isUserInput)
        {
            Log.Add($"check {key} while key entry enabled: {KeyEntry?.IsEnabled}");
            // The prefix decides the result: GOOD-… is valid, OLD-… is not valid but can be
            // reactivated, and anything else is neither.
            return new KeyValidationResult(key.StartsWith("GOOD"), key.StartsWith("OLD"));
        }
    }

    public class WizardTests : SplitTestsReset
    {
        private readonly Caller _caller = new Caller();
        private readonly IPopularFormatsSellingWizard _wizard;
        private readonly List<PopularFormatsPurchaseFormSource> _completed = new List<PopularFormatsPurchaseFormSource>();

        public WizardTests()
        {
            // The Mkv source later appears in the Completed event and in the analytics paths.
            _wizard = _caller.CreateFactory().CreateInstance(PopularFormatsPurchaseFormSource.Mkv);
            // Each completion appends its source, so a test can check that the wizard completed
            // exactly once.
            _wizard.Completed += _completed.Add;
            // The key entry view model exists before the wizard reaches it, so CheckKey can read
            // IsEnabled during validation.
            _caller.KeyEntry = Spy.PackSaleUiService.EnterKeyViewModel;
        }

        private IPackSellingWizardSpy Spy => (IPackSellingWizardSpy)_wizard;
        private OfferViewModel Offer => Spy.PackSaleUiService.OfferViewModel;
        private EnterKeyViewModel KeyEntry => Spy.PackSaleUiService.EnterKeyViewModel;

        /// <summary>
        /// Reaches key entry without paying and clears the log, so tests see only what follows.
        /// </summary>
        private void OpenKeyEntry()
        {
            _wizard.Start();
            ((IBarrierViewModel)_caller.Shown[0]).Accept();
            Offer.AlreadyHaveKey();
            _caller.Log.Clear();
        }

        [Fact]
        public void UserPaysWithPayPalEntersAValidKeyAndClosesTheSuccessDialog()
        {
            _wizard.Start();
            // The barrier is the only view shown at start.
            var barrier = Assert.IsType<BlockFormatNotificationViewModel>(_caller.Shown.Single());
            Assert.Equal(PopularFormatsPurchaseFormSource.Mkv, barrier.PurchaseFormSource);
            barrier.Accept();

            Assert.Equal(PopularFormatsSellingState.Offer, Spy.State);
            Assert.Equal(new[] { Products.DravotoGoldPackSubPromotion1Month, Products.DravotoGoldPackSubPromotion6Months, Products.GoldPack }, Offer.Offers.Select(o => o.Product).ToArray());
            Assert.Contains("Gold", Offer.Texts.PurchaseHeader);
            Assert.Equal(3, Offer.Features.Count);
            // Paying with the second offer first logs the format parameter, then calls PayPal with
            // the six-months product, then opens key entry.
            Offer.PayWithPayPal(Offer.Offers[1]);
            // Each Key change runs a check, and the log shows key entry disabled during both
            // checks.
            KeyEntry.Key = "BAD";
            KeyEntry.Key = "GOOD-1";
            Assert.Equal("valid", KeyEntry.ValidationText);
            KeyEntry.Accept();

            // Activation and statistics come before key entry closes, and the success dialog comes
            // last.
            Assert.Equal(new[]
            {
                "show BlockFormatNotificationViewModel", "close BlockFormatNotificationViewModel", "show OfferViewModel",
                "parameter format=Mkv", "paypal DravotoGoldPackSubPromotion6Months True", "show EnterKeyViewModel",
                "check BAD while key entry enabled: False", "check GOOD-1 while key entry enabled: False",
                "activate GOOD-1", "statistics GOOD-1", "close EnterKeyViewModel", "dialog thank you",
            }, _caller.Log);
            Assert.Equal(PopularFormatsPurchaseFormSource.Mkv, Assert.Single(_completed));
            Assert.Equal(PopularFormatsSellingState.Completed, Spy.State);
            // Key entry is enabled again once its key has been accepted.
            Assert.True(KeyEntry.IsEnabled);
            // ShowOffer comes before Show for the same format, and PaySelected carries the format,
            // the offer type and the payment system.
            Assert.Equal(new[] { "PopularFormatsOfferwall/ShowOffer/Mkv", "PopularFormatsOfferwall/Show/Mkv", "PopularFormatsOfferwall/PaySelected/Mkv|six_months|paypal" },
                _caller.Analytics.Events.Select(e => e.ToString()));
        }

        [Theory]
        [InlineData(true, "in-app fastspring")]
        [InlineData(false, "fastspring")]
        public void FastSpringGoesInAppOnlyWhenCompatible(bool compatible, string paymentSystem)
        {
            // Only a compatible caller gets the in-app FastSpring system; otherwise the plain one
            // is used.
            _caller.Compatible = compatible;
            _wizard.Start();
            ((IBarrierViewModel)_caller.Shown[0]).Accept();

            Offer.PayWithFastSpring(Offer.Offers[0]);

            Assert.Contains(paymentSystem + " DravotoGoldPackSubPromotion1Month True", _caller.Log);
            Assert.Equal("PopularFormatsOfferwall/PaySelected/Mkv|one_month|fastspring", _caller.Analytics.Events.Last().ToString());
            // After paying through FastSpring, the wizard waits in EnterKey.
            Assert.Equal(PopularFormatsSellingState.EnterKey, Spy.State);
        }

        [Fact]
        public void KeyEntryRefusesAcceptAfterAnInvalidResult()
        {
            OpenKeyEntry();
            // The latest check decides: BAD after GOOD-1 makes both accept and reactivate do
            // nothing.
            KeyEntry.Key = "GOOD-1";
            KeyEntry.Key = "BAD";

            KeyEntry.Accept();
            KeyEntry.Reactivate();

            Assert.Equal("invalid", KeyEntry.ValidationText);
            Assert.DoesNotContain(_caller.Log, line => line.StartsWith("activate") || line.StartsWith("reactivate"));
            Assert.Equal(PopularFormatsSellingState.EnterKey, Spy.State);
        }

        [Fact]
        public void ReactivationSuccessClosesKeyEntryWithoutTheSuccessDialog()
        {
            OpenKeyEntry();
            // A successful reactivation is followed by activate and statistics, then key entry
            // closes; no success dialog is shown and Completed is not raised.
            _caller.ReactivationSucceeds = true;
            KeyEntry.Key = "OLD-1";

            KeyEntry.Reactivate();

            Assert.Equal(new[] { "check OLD-1 while key entry enabled: False", "reactivate OLD-1", "activate OLD-1", "statistics OLD-1", "close EnterKeyViewModel" }, _caller.Log);
            Assert.Empty(_completed);
        }

        [Fact]
        public void ClosingTheBarrierCompletesTheWizard()
        {
            _wizard.Start();

            ((IBarrierViewModel)_caller.Shown[0]).Close();

            // Closing the barrier completes the wizard with its source and sends only the Close
            // event.
            Assert.Equal(PopularFormatsPurchaseFormSource.Mkv, Assert.Single(_completed));
            Assert.Equal("PopularFormatsOfferwall/Close/Mkv", _caller.Analytics.Events.Single().ToString());
        }

        [Fact]
        public void FreeKeyOpensTheReferralPageAndKeyEntryStays()
        {
            OpenKeyEntry();
            KeyEntry.Key = "BAD";

            // Asking for a free key opens the referral page and sends an event carrying the
            // current key, while the wizard stays in EnterKey.
            KeyEntry.GetFreeKey();

            Assert.Equal(new[] { "check BAD while key entry enabled: False", "referral page" }, _caller.Log);
            Assert.Equal("FVC/GetFreeKeyButtonPressed/BAD", _caller.Analytics.Events.Last().ToString());
            Assert.Equal(PopularFormatsSellingState.EnterKey, Spy.State);
            // GetKey goes back to the offer, and closing the offer completes the wizard.
            KeyEntry.GetKey();
            Assert.Equal(PopularFormatsSellingState.Offer, Spy.State);
            Offer.Close();
            Assert.Single(_completed);
        }

        [Fact]
        public void MegaPackSourcesHaveFixedLabels()
        {
            Assert.Equal(new[] { "help_menu", "main_window", "new_megapack_button" },
                new[] { MegaPackPurchaseFormSource.FromMenu, MegaPackPurchaseFormSource.FromAds, MegaPackPurchaseFormSource.FromMainWindowButton }.Select(s => s.ToAnalyticsString()));
            // An undefined source value throws instead of getting a label.
            Assert.Throws<ArgumentOutOfRangeException>(() => ((MegaPackPurchaseFormSource)9).ToAnalyticsString());
        }
    }
}
