/*
 * Builds a new gold pack selling wizard on each call, combining long-lived services received once
 * through the constructor with objects made per call. CreateInstance creates new text providers
 * and loads the gold pack offers from the subscription prices. It then builds a view model
 * factory, a UI service and a state machine in the Initial state, so no two wizards share UI
 * service or state machine. The payment, license, analytics and key services are the same
 * instances for every wizard created. The requested purchase form source is passed to the wizard
 * unchanged.
 */
using Analytics;
using Common.DravotoDialogs;
using Common.Models;
using Common.Services;
using Common.Tools;
using Common.Tools.License;
using JetBrains.Annotations;
using Monetization.Packs;
using Monetization.Payments;
using Monetization.Payments.PriceProvidersInterfaces;
using Monetization.Services;
using Monetization.Services.DesignProviders;
using Monetization.Services.ReactivateKey;
using Monetization.Services.TextProviders;
using Monetization.Services.TextProviders.PackFeatures;
using Monetization.Services.TextProviders.PackForms;

namespace Monetization.Wizards
{
    [UsedImplicitly]
    public class PopularFormatsSellingWizardFactory : IPopularFormatsSellingWizardFactory
    {
        private readonly IPack _goldPack;
        private readonly INavigator _navigator;
        /// <summary>
        /// This provider is used only to fetch the offer list on each CreateInstance call.
        /// </summary>
        private readonly ISubscriptionPricesProvider _subscriptionPricesProvider;
        private readonly IKeyValidationTextProvider _keyValidationTextProvider;
        private readonly ILicenseChecker _licenseChecker;
        /// <summary>
        /// _navigator and _dialogShower go only into the UI service, and _executor only into each
        /// new state machine; the wizard itself never receives them.
        /// </summary>
        private readonly INotifyDialogShower _dialogShower;
        private readonly IExecutor _executor;
        private readonly IKeyActivationStatisticsSender _keyActivationStatisticsSender;
        private readonly IAnalytics _analytics;
        private readonly IPaymentSystem _payPalPaymentSystem;
        private readonly IPaymentSystem _fastSpringPaymentSystem;
        private readonly IPaymentSystem _inAppFastSpringPaymentSystem;
        private readonly ICompatibilityChecker _inAppCompatibilityChecker;
        private readonly IReactivateKeyService _reactivateKeyService;
        private readonly IReferralSystemService _referralSystemService;
        private readonly IPackOffersFactory _packOffersFactory;
        private readonly IOfferDesignProvider _offerDesignProvider;
        private readonly IPaymentParametersBuilder _paymentParametersBuilder;

        /// <summary>
        /// Only stores the arguments; no offers or prices are fetched until CreateInstance.
        /// </summary>
        public PopularFormatsSellingWizardFactory([NotNull] IPack goldPack, [NotNull] INavigator navigator,
            [NotNull] ISubscriptionPricesProvider subscriptionPricesProvider,
            [NotNull] IKeyValidationTextProvider keyValidationTextProvider, 
            [NotNull] ILicenseChecker licenseChecker,
            [NotNull] INotifyDialogShower dialogShower,
            [NotNull] IExecutor executor,
            [NotNull] IKeyActivationStatisticsSender keyActivationStatisticsSender, 
            [NotNull] IAnalytics analytics, 
            [NotNull] IPaymentSystem payPalPaymentSystem,
            [NotNull] IPaymentSystem fastSpringPaymentSystem, 
            [NotNull] IPaymentSystem inAppFastSpringPaymentSystem, 
            [NotNull] ICompatibilityChecker inAppCompatibilityChecker,
            [NotNull] IReactivateKeyService reactivateKeyService, 
            [NotNull] IReferralSystemService referralSystemService, 
            [NotNull] IPackOffersFactory packOffersFactory, 
            [NotNull] IOfferDesignProvider offerDesignProvider, 
            [NotNull] IPaymentParametersBuilder paymentParametersBuilder)
        {
            _goldPack = goldPack;
            _navigator = navigator;
            _subscriptionPricesProvider = subscriptionPricesProvider;
            _keyValidationTextProvider = keyValidationTextProvider;
            _licenseChecker = licenseChecker;
            _dialogShower = dialogShower;
            _executor = executor;
            _keyActivationStatisticsSender = keyActivationStatisticsSender;
            _analytics = analytics;
            _payPalPaymentSystem = payPalPaymentSystem;
            _fastSpringPaymentSystem = fastSpringPaymentSystem;
            _inAppFastSpringPaymentSystem = inAppFastSpringPaymentSystem;
            _inAppCompatibilityChecker = inAppCompatibilityChecker;
            _reactivateKeyService = reactivateKeyService;
            _referralSystemService = referralSystemService;
            _packOffersFactory = packOffersFactory;
            _offerDesignProvider = offerDesignProvider;
            _paymentParametersBuilder = paymentParametersBuilder;
        }

        /// <summary>
        /// Offers are fetched again on every call, so a wizard created later gets whatever the
        /// offers factory returns at that moment.
        /// </summary>
        public IPopularFormatsSellingWizard CreateInstance(PopularFormatsPurchaseFormSource purchaseFormSource)
        {
            var textProvidersFactory = new GoldPackTextProvidersFactory();
            var packFormsTextProvider = textProvidersFactory.CreatePackFormsTextProvider();
            var packFeaturesTextProvider = textProvidersFactory.CreatePackFeaturesTextProvider();
            var offers = _packOffersFactory.GetGoldPackOffers(_subscriptionPricesProvider);

            // The same offers list feeds the view models, and the form and feature text providers
            // come from the gold pack text factory created above.
            var viewModelFactory = new PackViewModelsFactory(_keyValidationTextProvider, packFormsTextProvider, packFeaturesTextProvider, _offerDesignProvider, DiscountOfferViewModelFactory.GetStub(), offers, true, false);
            var packSaleUiService = new PackSaleUiService(viewModelFactory, _navigator, _dialogShower);
            // Constructing the wizard already subscribes it to this state machine and initializes
            // the UI service's view models, so the returned wizard is ready for Start.
            var wizard = new PopularFormatsOfferwallSellingWizard(_goldPack, _licenseChecker, new PopularFormatsStateMachine(_executor, PopularFormatsSellingState.Initial), packSaleUiService, _keyActivationStatisticsSender,
                _analytics, _payPalPaymentSystem, _fastSpringPaymentSystem, _inAppFastSpringPaymentSystem, _inAppCompatibilityChecker, _reactivateKeyService, _referralSystemService, purchaseFormSource, _paymentParametersBuilder);

            return wizard;
        }
    }
}
