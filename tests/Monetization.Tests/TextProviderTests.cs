/*
 * Checks that pack text providers load non-empty texts from resources and that the first
 * description row changes with the week split test. The gold provider is created before the user
 * joins the week group and the web provider after, so they show the texts outside and inside the
 * Enabled group.
 */
using Monetization.Services.ReactivateKey;
using Monetization.Services.TextProviders;
using Monetization.Services.TextProviders.PackForms;
using SplitTesting;
using SplitTesting.Tests;
using Xunit;

namespace Monetization.Tests
{
    public class TextProviderTests : SplitTestsReset
    {
        [Fact]
        public void ProvidersReadRealTextsFromTheResources()
        {
            var forms = new InfinitePackFormsTextProvider();
            var features = new GoldPackTextProvidersFactory().CreatePackFeaturesTextProvider();

            Assert.All(new[] { forms.PurchaseHeader, forms.PurchaseBodyTopText, forms.PurchaseBodyDescriptionText, forms.PurchaseBodyAdditionalDescriptionText, forms.PayPalButtonText, forms.FastspringButtonText },
                text => Assert.False(string.IsNullOrWhiteSpace(text)));
            Assert.NotEqual(forms.PayPalButtonText, forms.FastspringButtonText);
            Assert.Equal(3, features.Features.Count);
            // The failure text keeps a {0} slot, which the reactivation service fills with the
            // next-try date.
            Assert.Contains("{0}", new ReactivateKeyTextProvider().ReactivationFailedText);
        }

        [Fact]
        public void FirstRowSaysNinetyPercentUnlessTheWeekGroupIsEnabled()
        {
            var formsOutsideTheTest = new GoldPackTextProvidersFactory().CreatePackFormsTextProvider();
            SplitTests.Add<WeekAdvancedSubscriptionSplitTest>(WeekAdvancedSubscriptionSplitTest.Groups.Enabled);
            var formsInTheWeekGroup = new WebPackFormsTextProvider();

            Assert.Contains("90%", formsOutsideTheTest.PurchaseBodyDescriptionText);
            Assert.Contains("80%", formsInTheWeekGroup.PurchaseBodyDescriptionText);
            // The week-group text has its placeholder filled rather than left as {0}.
            Assert.DoesNotContain("{0}", formsInTheWeekGroup.PurchaseBodyDescriptionText);
        }
    }
}
