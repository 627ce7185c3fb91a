using System.Collections.Generic;

namespace Monetization.Services.TextProviders.PackFeatures
{
    /// <summary>
    /// The gold pack's feature lines, in the order the offer shows them.
    /// </summary>
    public class GoldPackFeaturesTextProvider : IPackFeaturesTextProvider
    {
        public IReadOnlyList<string> Features { get; } = new[]
        {
            Resources.Monetization.GoldPackFeaturePopularFormats,
            Resources.Monetization.GoldPackFeatureUnlimitedConversion,
            Resources.Monetization.GoldPackFeatureNoBranding,
        };
    }
}
