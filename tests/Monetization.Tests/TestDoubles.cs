/*
 * Provides shared test doubles: a base class that empties the SplitTests registry before each
 * test, an analytics recorder, a fixed environment, layered price providers and a payment builder.
 * SplitTestsReset reaches SplitTests' private static AddedTests dictionary by reflection and
 * clears it. Because that registry is shared, tests in this assembly run one at a time. Each price
 * class inherits the one before it and adds provider interfaces, so a test controls which casts a
 * factory can make by choosing the class.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Analytics;
using Common.Tools;
using Monetization.Payments;
using Monetization.Payments.PriceProvidersInterfaces;
using SplitTesting;
using Xunit;

// SplitTests is static state shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Monetization.Tests
{
    /// <summary>
    /// Each test starts with the user in no split test.
    /// </summary>
    public abstract class SplitTestsReset
    {
        protected SplitTestsReset()
        {
            // If the field is renamed or its type stops being an IDictionary, GetField returns
            // null or the cast fails, and every derived test fails in its constructor.
            var addedTests = (System.Collections.IDictionary)typeof(SplitTests)
                .GetField("AddedTests", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            addedTests.Clear();
        }
    }

    public class RecordingAnalytics : IAnalytics
    {
        public List<AnalyticsEvent> Events { get; } = new List<AnalyticsEvent>();

        public void HandleEvent(AnalyticsEvent analyticsEvent)
        {
            Events.Add(analyticsEvent);
        }
    }

    public class FixedEnvironment : IEnvironmentProvider
    {
        private readonly ApplicationEnvironment _environment;

        public FixedEnvironment(ApplicationEnvironment environment)
        {
            _environment = environment;
        }

        public ApplicationEnvironment GetEnvironment()
        {
            return _environment;
        }
    }

    /// <summary>
    /// Base prices 1, 2, 3; crossed-out 11, 12, 13; initial 21, 22.
    /// </summary>
    public class BasePrices : ISubscriptionPricesProvider, IOfferCurrencyProvider
    {
        /// <summary>
        /// Settable so a test can change the currency after a factory has read it.
        /// </summary>
        public Currency Currency { get; set; } = Currency.Eur;
        public Currency GetCurrency() => Currency;
        public decimal GetShortPeriodPrice() => 1m;
        public decimal GetLongPeriodPrice() => 2m;
        public decimal GetUnlimitedPeriodPrice() => 3m;
    }

    public class CrossedOutPrices : BasePrices, ICrossedOutSubscriptionPricesProvider
    {
        public decimal GetCrossedOutShortPeriodPrice() => 11m;
        public decimal GetCrossedOutLongPeriodPrice() => 12m;
        public decimal GetCrossedOutUnlimitedPeriodPrice() => 13m;
    }

    public class AllPrices : CrossedOutPrices, IAdvancedSubscriptionPricesProvider, IUnlimitedPriceProvider
    {
        public decimal GetInitialShortPeriodPrice() => 21m;
        public decimal GetInitialLongPeriodPrice() => 22m;
        public decimal GetUnlimitedPrice() => 30m;
    }

    public static class TestPayments
    {
        /// <summary>
        /// Each payment gets a new random session id and is labelled GoldPack Unlimited whatever
        /// the product, so only product, price and currency vary; the price defaults to 9.99 and
        /// the currency to USD.
        /// </summary>
        public static IPaymentInfo For(Products product, decimal price = 9.99m, Currency currency = Currency.Usd)
        {
            return new PaymentInfo(Guid.NewGuid(), new Offer(price, product, PackType.GoldPack, OfferType.Unlimited, currency));
        }
    }
}
