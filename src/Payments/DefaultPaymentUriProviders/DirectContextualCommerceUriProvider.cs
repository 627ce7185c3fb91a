/*
 * Picks the store address for contextual-commerce links from the environment the caller reports.
 * The environment is read on each call rather than held.
 */
using System;
using Common.Tools;

namespace Monetization.Payments.DefaultPaymentUriProviders
{
    /// <summary>
    /// The live store in Production, the test store in every other environment.
    /// </summary>
    public class DirectContextualCommerceUriProvider : IUriProvider
    {
        private readonly IEnvironmentProvider _environmentProvider;

        public DirectContextualCommerceUriProvider(IEnvironmentProvider environmentProvider)
        {
            _environmentProvider = environmentProvider;
        }

        public Uri GetUri()
        {
            // Development and Staging both go here; Caller's Staging, for example, gets the
            // test-store address.
            if (_environmentProvider.GetEnvironment() != ApplicationEnvironment.Production)
            {
                return new Uri("https://dravoto.test.store.example/popup-dravoto/");
            }

            return new Uri("https://dravoto.store.example/popup-dravoto/");
        }
    }
}
