/*
 * Checks that each split-test analytics sender sends nothing until the user is added to the test
 * that gates it, or, for the charity sender, until its business feature is applicable. Once
 * allowed, each sender formats events as a path plus pipe-joined arguments that end in group
 * names. It also checks that design providers switch layout when their test's Enabled group is
 * added. Each test begins with no split tests added, through the SplitTestsReset base constructor,
 * and reads events back as strings from one RecordingAnalytics through Sent. SplitTests.Add calls
 * made mid-test change what later calls on the same sender produce, so the order of adds and sends
 * in each test matters.
 */
using System.Linq;
using Common.Features;
using Monetization.Model;
using Monetization.Payments;
using Monetization.Services.AnalyticsSenders;
using Monetization.Services.DesignProviders;
using SplitTesting;
using SplitTesting.Tests;
using Xunit;

namespace Monetization.Tests
{
    public class AnalyticsAndDesignTests : SplitTestsReset
    {
        /// <summary>
        /// Business feature whose applicability the test toggles; it starts false, so the charity
        /// sender begins gated.
        /// </summary>
        private class Feature : IBusinessFeature
        {
            public bool Applicable { get; set; }
            public bool IsApplicable() => Applicable;
        }

        /// <summary>
        /// xUnit builds a new instance of the test class for each test, so recorded events never
        /// carry over from one test to the next.
        /// </summary>
        private readonly RecordingAnalytics _analytics = new RecordingAnalytics();
        /// <summary>
        /// One six-month GoldPack offer used for every pay event; its pack and its six_months label
        /// appear in the expected strings, while its price and currency never do.
        /// </summary>
        private readonly IOffer _offer = new Offer(5m, Products.GoldPack, PackType.GoldPack, OfferType.SixMonths, Currency.Usd);

        /// <summary>
        /// Returns the string form of each recorded event, in send order, to match the expected
        /// arrays.
        /// </summary>
        private string[] Sent()
        {
            return _analytics.Events.Select(e => e.ToString()).ToArray();
        }

        [Fact]
        public void AdvancedSubscriptionSenderTagsEventsWithTheWeekGroupOnlyForAddedUsers()
        {
            var sender = new AdvancedSubscriptionAnalyticsSender(_analytics);
            // With the user in no week group, both of these sends are dropped.
            sender.SendShowOfferEvent("Gold");
            sender.SendPaySelectedEvent(_offer, "paypal");
            Assert.Empty(_analytics.Events);

            // From here on, every event carries the group name as its last argument.
            SplitTests.Add<WeekAdvancedSubscriptionSplitTest>(WeekAdvancedSubscriptionSplitTest.Groups.Enabled);
            // The extra "menu" argument does not appear in the expected event, so this sender
            // ignores it.
            sender.SendShowOfferEvent("Gold", "menu");
            sender.SendShowDiscountOfferEvent("Gold");
            sender.SendPaySelectedEvent(_offer, "paypal");
            sender.SendPaySelectedDiscountEvent(_offer, "fastspring");

            // Pay events put the pack name first, and only the non-discount pay event adds the
            // offer type label.
            Assert.Equal(new[]
            {
                "WeekAdvancedSubscription/ShowOffer/Gold|Enabled",
                "WeekAdvancedSubscription/ShowDiscountOffer/Gold|Enabled",
                "WeekAdvancedSubscription/PaySelected/GoldPack|paypal|six_months|Enabled",
                "WeekAdvancedSubscription/PaySelectedDiscount/GoldPack|fastspring|Enabled",
            }, Sent());
        }

        [Fact]
        public void CharitySenderIsGatedByTheFeatureNotByTheTest()
        {
            var feature = new Feature();
            var sender = new CharityPopupAnalyticsSender(_analytics, feature);
            // Being in the Enabled group is not enough on its own: the feature is still not
            // applicable, so nothing is sent.
            SplitTests.Add<CharityPopupOnRemoveBrandingSplitTest>(CharityPopupOnRemoveBrandingSplitTest.Groups.Enabled);
            sender.SendShowOfferEvent("Gold");
            Assert.Empty(_analytics.Events);

            // Adding the same test again with Disabled replaces the group, as the Disabled tag on
            // all four expected events shows.
            SplitTests.Add<CharityPopupOnRemoveBrandingSplitTest>(CharityPopupOnRemoveBrandingSplitTest.Groups.Disabled);
            feature.Applicable = true;
            sender.SendShowOfferEvent("Gold");
            sender.SendPaySelectedEvent(_offer, "paypal");
            sender.SendShowDiscountOfferEvent("Gold");
            sender.SendPaySelectedDiscountEvent(_offer, "paypal");

            // Unlike the week sender, the charity events omit the pack name, and only PaySelected
            // carries the six_months label.
            Assert.Equal(new[]
            {
                "CharityPopupOnRemoveBranding/ShowOffer/Disabled",
                "CharityPopupOnRemoveBranding/PaySelected/paypal|six_months|Disabled",
                "CharityPopupOnRemoveBranding/ShowDiscountOffer/Disabled",
                "CharityPopupOnRemoveBranding/PaySelectedDiscount/paypal|Disabled",
            }, Sent());
        }

        [Fact]
        public void GiraffeSenderReportsNoneForUsersOutsideTheWeekTest()
        {
            var sender = new GiraffeTimerAnalyticsSender(_analytics);
            // The discount show event needs the Giraffe test itself; with no tests added it is
            // dropped.
            sender.SendShowDiscountOfferEvent("Gold");
            Assert.Empty(_analytics.Events);

            // In the Giraffe Enabled group, events carry that group and then the week test's
            // group, or None while the user is in no week group.
            SplitTests.Add<GiraffeTimerSplitTest>(GiraffeTimerSplitTest.Groups.Enabled);
            sender.SendShowDiscountOfferEvent("Gold");
            // Adding the week test between the two sends changes the second event's tag from None
            // to Disabled.
            SplitTests.Add<WeekAdvancedSubscriptionSplitTest>(WeekAdvancedSubscriptionSplitTest.Groups.Disabled);
            sender.SendPaySelectedDiscountEvent(_offer, "paypal");

            Assert.Equal(new[]
            {
                "GiraffeTimer/ShowDiscountOffer/Gold|Enabled|None",
                "GiraffeTimer/PaySelectedDiscount/GoldPack|paypal|Enabled|Disabled",
            }, Sent());
        }

        [Fact]
        public void MegaPackAndOfferwallSendersKeepTheirArgumentOrder()
        {
            // Each sender is gated by its own test, so nothing is sent before either test is
            // added.
            var megaPack = new MegaPackButtonTimerAnalyticsSender(_analytics);
            var offerwall = new PopularFormatsOfferwallAnalyticsSender(_analytics);
            megaPack.SendShowOfferEvent("Mega", "main_window");
            offerwall.SendShowOfferEvent("Gold");
            Assert.Empty(_analytics.Events);

            SplitTests.Add<MegaPackButtonTimerSplitTest>(MegaPackButtonTimerSplitTest.Groups.Enabled);
            SplitTests.Add<NewPopularFormatsOfferwallSplitTest>(NewPopularFormatsOfferwallSplitTest.Groups.Disabled);
            // The mega pack sender drops the product name and keeps the source; its PaySelected
            // orders offer type, payment system, source and group.
            megaPack.SendShowOfferEvent("Mega", "main_window");
            megaPack.SendPaySelectedEvent(_offer, "paypal", "help_menu");
            // The offerwall sender in the Disabled group sends WithoutOfferwall paths and ignores
            // both the product and the "Avi" argument. It also puts the group before the offer
            // type and payment system.
            offerwall.SendShowOfferEvent("Gold", "Avi");
            offerwall.SendPaySelectedEvent(_offer, "fastspring");

            Assert.Equal(new[]
            {
                "MegaPackButtonTimer/ShowOffer/main_window|Enabled",
                "MegaPackButtonTimer/PaySelected/six_months|paypal|help_menu|Enabled",
                "PopularFormatsOfferwall/ShowOfferWithoutOfferwall/Disabled",
                "PopularFormatsOfferwall/PaySelectedWithoutOfferwall/Disabled|six_months|fastspring",
            }, Sent());
        }

        [Fact]
        public void DesignProvidersPickTheLayoutOfTheEnabledGroup()
        {
            // With no tests added, the advanced subscription provider still returns
            // AdvancedSubscription rather than Default, while the other two providers return their
            // defaults.
            Assert.Equal(OfferDesign.AdvancedSubscription, new AdvancedSubscriptionOfferDesignProvider().GetOfferDesign());
            Assert.Equal(OfferDesign.Default, new MegaPackOfferDesignProvider().GetOfferDesign());
            Assert.Equal(DiscountOfferDesign.Default, new GiraffeOfferDesignProvider().GetDiscountOfferDesign());

            // Each provider reads only its own test, so adding all three tests switches all three
            // designs.
            SplitTests.Add<WeekAdvancedSubscriptionSplitTest>(WeekAdvancedSubscriptionSplitTest.Groups.Enabled);
            SplitTests.Add<NewMegaPackOfferSplitTest>(NewMegaPackOfferSplitTest.Groups.Enabled);
            SplitTests.Add<GiraffeTimerSplitTest>(GiraffeTimerSplitTest.Groups.Enabled);

            Assert.Equal(OfferDesign.WeekAdvancedSubscription, new AdvancedSubscriptionOfferDesignProvider().GetOfferDesign());
            Assert.Equal(OfferDesign.NewMegaPack, new MegaPackOfferDesignProvider().GetOfferDesign());
            Assert.Equal(DiscountOfferDesign.WithTimer, new GiraffeOfferDesignProvider().GetDiscountOfferDesign());
        }
    }
}
