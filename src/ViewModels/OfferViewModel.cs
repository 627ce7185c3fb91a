using System.Collections.Generic;
using System.Linq;
using Monetization.Model;
using Monetization.Payments;
using Monetization.ResultHandlers;
using Monetization.Services.TextProviders;

namespace Monetization.ViewModels
{
    /// <summary>
    /// The pack's offers with their texts, features and layout. Each user action goes to the
    /// offer result handler.
    /// </summary>
    public class OfferViewModel
    {
        private readonly IOfferResultHandler _offerResultHandler;

        /// <summary>
        /// Texts, features and design are kept as given; only the offers are copied.
        /// </summary>
        public OfferViewModel(IOfferResultHandler offerResultHandler, IPackFormsTextProvider texts, IReadOnlyList<string> features, OfferDesign design, IEnumerable<IOffer> offers)
        {
            _offerResultHandler = offerResultHandler;
            Texts = texts;
            Features = features;
            Design = design;
            // The sequence is enumerated once here, so a lazy query runs only once and later
            // changes to the source do not show.
            Offers = offers.ToList();
        }

        public IPackFormsTextProvider Texts { get; }
        public IReadOnlyList<string> Features { get; }
        public OfferDesign Design { get; }
        public IReadOnlyList<IOffer> Offers { get; }

        /// <summary>
        /// No checks are made; each action goes straight to the handler, even for an offer not in
        /// Offers.
        /// </summary>
        public void PayWithPayPal(IOffer offer)
        {
            _offerResultHandler.HandlePayWithPayPal(offer);
        }

        public void PayWithFastSpring(IOffer offer)
        {
            _offerResultHandler.HandlePayWithFastSpring(offer);
        }

        public void AlreadyHaveKey()
        {
            _offerResultHandler.HandleAlreadyHaveKey();
        }

        public void Close()
        {
            _offerResultHandler.HandleClose();
        }
    }
}
