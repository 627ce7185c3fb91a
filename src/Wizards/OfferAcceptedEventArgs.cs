using System;
using Monetization.Payments;

namespace Monetization.Wizards
{
    /// <summary>
    /// Carries the offer whose payment button was clicked, for the URL opening events.
    /// </summary>
    public class OfferAcceptedEventArgs : EventArgs
    {
        public OfferAcceptedEventArgs(IOffer offer)
        {
            Offer = offer;
        }

        public IOffer Offer { get; }
    }
}
