using System.Collections.Generic;

namespace Monetization.Services.TextProviders.PackFeatures
{
    public interface IPackFeaturesTextProvider
    {
        /// <summary>
        /// Feature lines for the offer, in order. The demo joins them with semicolons.
        /// </summary>
        IReadOnlyList<string> Features { get; }
    }
}
