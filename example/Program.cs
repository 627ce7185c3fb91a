// The caller's part, in short: plain services that print what they are asked, then offers and
// links for a pack, then the popular-formats selling wizard walked as a user would.
using System;
using System.Linq;
using System.Windows.Forms;
using Analytics;
using Common.DravotoDialogs;
using Common.Models;
using Common.Services;
using Common.Tools;
using Common.Tools.License;
using Monetization.Packs;
using Monetization.Payments;
using Monetization.Payments.DefaultPaymentUriProviders;
using Monetization.Payments.PriceProvidersInterfaces;
using Monetization.Services;
using Monetization.Services.DesignProviders;
using Monetization.Services.ReactivateKey;
using Monetization.Services.TextProviders;
using Monetization.ViewModels;
using Monetization.Wizards;
using SplitTesting;
using SplitTesting.Tests;

namespace Example
{
    /// <summary>
    /// One object plays every caller-side role the library asks for: it prints what it is told,
    /// runs actions at once, and answers with fixed prices, Staging and a refusing licence check.
    /// </summary>
    public class Caller : INavigator, INotifyDialogShower, IExecutor, ILicenseChecker, IKeyActivationStatisticsSender, IPack, IAnalytics,
        ICompatibilityChecker, IReferralSystemService, IKeyValidationTextProvider, IPaymentParametersBuilder, IEnvironmentProvider,
        IAdvancedSubscriptionPricesProvider, ICrossedOutSubscriptionPricesProvider, IOfferCurrencyProvider
    {
        /// <summary>
        /// Show(object) sets this, and steps 3 to 5 read it to reach the view model that was opened
        /// last, so read it right after the action that opens a view.
        /// </summary>
        public object LastShown { get; private set; }

        public void Show(object viewModel) { LastShown = viewModel; Console.WriteLine("  navigator shows " + viewModel.GetType().Name); }
        public void Close(object viewModel) { Console.WriteLine("  navigator closes " + viewModel.GetType().Name); }
        public void Show(string text) { Console.WriteLine("  dialog: " + text); }
        /// <summary>
        /// Runs the action at once on the calling thread, so work handed to the executor is
        /// finished before Execute returns.
        /// </summary>
        public void Execute(Action action) { action(); }
        public void HandleEvent(AnalyticsEvent analyticsEvent) { Console.WriteLine("  analytics: " + analyticsEvent); }
        public void SendKeyActivation(string key) { Console.WriteLine("  key activation sent: " + key); }
        public void Activate(string key) { Console.WriteLine("  gold pack activated with " + key); }
        public bool IsCompatible() => false;
        public void NavigateToReferralPage() { Console.WriteLine("  referral page opened"); }
        /// <summary>
        /// Matches CheckKey below: a refused key gets the second text, which mentions reactivation.
        /// </summary>
        public string GetKeyValidationText(KeyValidationResult result) => result.IsValid ? "The key is valid." : "The key is not valid here; it can be reactivated.";
        public string SuccessDialogText => "Thank you! The Gold Pack is active.";
        public void SetAdditionalParameter(string name, string value) { Console.WriteLine($"  payment parameter {name}={value}"); }
        /// <summary>
        /// This is not Production, so DirectContextualCommerceUriProvider hands out the test-store
        /// address for every link here.
        /// </summary>
        public ApplicationEnvironment GetEnvironment() => ApplicationEnvironment.Staging;
        public decimal GetShortPeriodPrice() => 4.95m;
        public decimal GetLongPeriodPrice() => 9.95m;
        public decimal GetUnlimitedPeriodPrice() => 29.95m;
        public decimal GetInitialShortPeriodPrice() => 2.95m;
        public decimal GetInitialLongPeriodPrice() => 7.95m;
        public decimal GetCrossedOutShortPeriodPrice() => 9.95m;
        public decimal GetCrossedOutLongPeriodPrice() => 19.95m;
        public decimal GetCrossedOutUnlimitedPeriodPrice() => 59.95m;
        public Currency GetCurrency() => Currency.Usd;

        /// <summary>
        /// Refuses every key, whatever isUserInput says, with IsValid false and CanReactivate true;
        /// steps 4 and 5 print that answer and act on it.
        /// </summary>
        public KeyValidationResult CheckKey(string key, bool isUserInput)
        {
            Console.WriteLine("  licence checker refuses " + key + ", which was activated on another computer");
            return new KeyValidationResult(false, true);
        }
    }

    /// <summary>
    /// Pay prints this payment system's name and the link that the shared generator makes for the
    /// payment.
    /// </summary>
    public class PrintingPaymentSystem : IPaymentSystem
    {
        private readonly string _name;
        private readonly ILinkGenerator _linkGenerator;

        public PrintingPaymentSystem(string name, ILinkGenerator linkGenerator)
        {
            _name = name;
            _linkGenerator = linkGenerator;
        }

        public void Pay(IPaymentInfo paymentInfo)
        {
            Console.WriteLine($"  {_name} opens {_linkGenerator.GenerateLinkFor(paymentInfo)}");
        }
    }

    public static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for its dialogs and message loop.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            var caller = new Caller();
            // The uri provider asks caller for the environment, so with Staging every link starts
            // at the test-store address.
            var linkGenerator = new FvcFastSpringLinkGenerator("US", null, new DirectContextualCommerceUriProvider(caller));
            var offersFactory = new PackOffersFactory(caller);

            Console.WriteLine("1. The user is in the Enabled group of the week subscription test; web pack offers:");
            // The group is set before any offer is asked for; the order matters to anything that
            // reads the group while it builds offers.
            SplitTests.Add<WeekAdvancedSubscriptionSplitTest>(WeekAdvancedSubscriptionSplitTest.Groups.Enabled);
            foreach (var offer in offersFactory.GetWebPackOffers(caller))
            {
                // Each offer is paired with a fresh session Guid, so every printed link belongs to
                // its own payment session.
                Console.WriteLine($"  {offer.Type} {offer.Price} {offer.Currency.ToCurrencyCode()} (was {offer.CrossedOutOldPrice}): "
                    + linkGenerator.GenerateLinkFor(new PaymentInfo(Guid.NewGuid(), offer)));
            }

            Console.WriteLine("2. The user converts to MKV, which needs the Gold Pack:");
            var reactivateKeyService = new ReactivateKeyServiceFactory().WithAnalytics(caller).WithEnvironment(caller).Create();
            // caller fills each caller-side role here; the three printing payment systems share
            // step 1's link generator, and CreateInstance takes Mkv as the format that opened the
            // wizard.
            var wizard = new PopularFormatsSellingWizardFactory(caller, caller, caller, caller, caller, caller, caller, caller, caller,
                new PrintingPaymentSystem("PayPal", linkGenerator), new PrintingPaymentSystem("FastSpring", linkGenerator),
                new PrintingPaymentSystem("in-app FastSpring", linkGenerator), caller, reactivateKeyService, caller, offersFactory,
                new AdvancedSubscriptionOfferDesignProvider(), caller).CreateInstance(PopularFormatsPurchaseFormSource.Mkv);
            // The handler is subscribed before Start, so a completion raised while Start runs
            // still reaches it.
            wizard.Completed += source => Console.WriteLine("6. The wizard completed for " + source);
            // The cast on the next line assumes Start has shown a barrier view model through
            // caller; any other type throws InvalidCastException.
            wizard.Start();

            Console.WriteLine("3. The user accepts the notice:");
            ((IBarrierViewModel)caller.LastShown).Accept();
            // Accept is expected to leave an OfferViewModel as the last shown view.
            var offerViewModel = (OfferViewModel)caller.LastShown;
            Console.WriteLine($"  offer \"{offerViewModel.Texts.PurchaseHeader}\", layout {offerViewModel.Design}, features: {string.Join("; ", offerViewModel.Features)}");
            Console.WriteLine("  " + string.Join(", ", offerViewModel.Offers.Select(offer => $"{offer.Type} {offer.Price}")));

            Console.WriteLine($"4. The user pays with PayPal for the {offerViewModel.Offers[0].Type} offer, then types the key:");
            // Pays for the first listed offer; afterwards the last shown view must be the key
            // entry, or the cast below throws.
            offerViewModel.PayWithPayPal(offerViewModel.Offers[0]);
            var keyEntry = (EnterKeyViewModel)caller.LastShown;
            // Caller.CheckKey refuses any key but allows reactivation; the next line prints what
            // the key entry made of that answer.
            keyEntry.Key = "GOLD-1234-5678";
            Console.WriteLine($"  key entry says \"{keyEntry.ValidationText}\"; accept allowed: {keyEntry.CanAccept}, reactivation offered: {keyEntry.CanReactivate}");

            Console.WriteLine("5. The user asks to reactivate the key:");
            // The timer starts before Reactivate because a modal dialog shown during it blocks
            // this thread until closed; the timer ticks in that dialog's message loop.
            CloseDialogsWhenShown();
            keyEntry.Reactivate();
            keyEntry.Close();
        }

        /// <summary>
        /// Plays the user who reads the reactivation dialog and clicks OK.
        /// </summary>
        private static void CloseDialogsWhenShown()
        {
            // A Windows Forms timer ticks on this thread's message loop, so it fires only while
            // such a loop runs, for example a modal dialog's; checks are 500 ms apart.
            var timer = new Timer { Interval = 500 };
            timer.Tick += (sender, e) =>
            {
                // ToList copies the open forms first, because closing a form removes it from
                // OpenForms and would break enumeration of the live collection.
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    Console.WriteLine($"  dialog \"{form.Text}\" shown; the user clicks OK");
                    form.Close();
                }
            };
            timer.Start();
        }
    }
}
