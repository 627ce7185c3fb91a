/*
 * Holds the purchase window texts for the web pack, read once at construction. The first
 * description row is a formatted advanced subscription text whose number follows the week advanced
 * subscription test. Users added to it and in the Enabled group get 80; all others get 90. The
 * remaining texts match the other pack providers.
 */
using Monetization.Resources;

using SplitTesting;
using SplitTesting.Tests;

namespace Monetization.Services.TextProviders.PackForms
{
	public class WebPackFormsTextProvider : IPackFormsTextProvider, IPaymentsButtonTextProvider
	{
		public string PurchaseHeader { get; }

		public string PurchaseBodyTopText { get; }

		public string PurchaseBodyDescriptionText { get; }

		public string PurchaseBodyAdditionalDescriptionText { get; }

		public string PayPalButtonText { get; }
		public string FastspringButtonText { get; }

		public WebPackFormsTextProvider()
		{
			PurchaseHeader = Resources.Monetization.FVCInstallDravotoVideoConverterWebPack;
			PurchaseBodyTopText = Resources.Monetization.FVCUnlimitedConversionForInternetVideos;
			// The group is read only when WasAdded is true, so users outside the test fall to the
			// else branch.
			if (SplitTests.WasAdded<WeekAdvancedSubscriptionSplitTest>()
				&& SplitTests.GetSplitTestGroupFor<WeekAdvancedSubscriptionSplitTest>() == WeekAdvancedSubscriptionSplitTest.Groups.Enabled)
			{
				// The number fills the format resource's placeholder; for example, an Enabled user
				// gets the text with 80.
				PurchaseBodyDescriptionText = string.Format(
					Resources.Monetization.FsAdvancedSubscriptionChoosePlanTextFirstRow,
					80);
			}
			else
			{
				PurchaseBodyDescriptionText = string.Format(
					Resources.Monetization.FsAdvancedSubscriptionChoosePlanTextFirstRow,
					90);
			}

			PurchaseBodyAdditionalDescriptionText = Resources.Monetization.ChooseSubscriptionPlanTextSecondRow;

			PayPalButtonText = Resources.Monetization.PayPalButtonText;
			FastspringButtonText = Resources.Monetization.FastspringButtonText;
		}
	}
}
