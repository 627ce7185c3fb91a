using System.Collections.Generic;
using Monetization.Payments;
using Monetization.ResultHandlers;
using Monetization.ViewModels;
using Monetization.Services.TextProviders;
using Monetization.Services.TextProviders.PackFeatures;

namespace Monetization.Services
{
    /// <summary>
    /// Makes the offer and key-entry view models of one pack. No discount offer is made here:
    /// the discount factory and its flag are taken as the callers hand them in.
    /// </summary>
    public class PackViewModelsFactory
    {
        private readonly IPackFormsTextProvider _packFormsTextProvider;
        private readonly IPackFeaturesTextProvider _packFeaturesTextProvider;
        private readonly IOfferDesignProvider _offerDesignProvider;
        private readonly IEnumerable<IOffer> _offers;
        private readonly bool _canGetFreeKey;

        public PackViewModelsFactory(IKeyValidationTextProvider keyValidationTextProvider, IPackFormsTextProvider packFormsTextProvider,
            IPackFeaturesTextProvider packFeaturesTextProvider, IOfferDesignProvider offerDesignProvider,
            DiscountOfferViewModelFactory discountOfferViewModelFactory, IEnumerable<IOffer> offers, bool canGetFreeKey, bool hasDiscountOffer)
        {
            KeyValidationTextProvider = keyValidationTextProvider;
            _packFormsTextProvider = packFormsTextProvider;
            _packFeaturesTextProvider = packFeaturesTextProvider;
            _offerDesignProvider = offerDesignProvider;
            // Kept as given and handed to each offer view model. A lazy sequence is enumerated by
            // its readers, not here.
            _offers = offers;
            _canGetFreeKey = canGetFreeKey;
        }

        /// <summary>
        /// Public so PackSaleUiService takes the success dialog text from the same provider as the
        /// key entry.
        /// </summary>
        public IKeyValidationTextProvider KeyValidationTextProvider { get; }

        public OfferViewModel CreateOfferViewModel(IOfferResultHandler offerResultHandler)
        {
            // Features and design are read on each call, so every new offer view model gets the
            // providers' current values.
            return new OfferViewModel(offerResultHandler, _packFormsTextProvider, _packFeaturesTextProvider.Features, _offerDesignProvider.GetOfferDesign(), _offers);
        }

        public EnterKeyViewModel CreateEnterKeyViewModel(IEnterKeyResultHandler enterKeyResultHandler)
        {
            return new EnterKeyViewModel(enterKeyResultHandler, KeyValidationTextProvider, _canGetFreeKey);
        }
    }
}
