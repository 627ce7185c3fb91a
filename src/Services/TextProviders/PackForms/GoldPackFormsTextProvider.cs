using Monetization.Resources;

using SplitTesting;
using SplitTesting.Tests;

namespace Monetization.Services.TextProviders.PackForms
{
	/// <summary>
	/// All texts are fixed in the constructor, so a split-test group assigned after construction is
	/// not picked up.
	/// </summary>
	public class GoldPackFormsTextProvider : IPackFormsTextProvider, IPaymentsButtonTextProvider
	{
		public string PurchaseHeader { get; }

		public string PurchaseBodyTopText { get; }

		public string PurchaseBodyDescriptionText { get; }

		public string PurchaseBodyAdditionalDescriptionText { get; }

		public string PayPalButtonText { get; }
		public string FastspringButtonText { get; }

		public GoldPackFormsTextProvider()
		{
			PurchaseHeader = Resources.Monetization.FVCInstallDravotoVideoConverterGoldPack;
			PurchaseBodyTopText = Resources.Monetization.FVCGoldPack;
			// The Enabled group of the week subscription test gets 80 in the first placeholder.
			// Everyone else, including users never added to the test, gets 90.
			if (SplitTests.WasAdded<WeekAdvancedSubscriptionSplitTest>()
				&& SplitTests.GetSplitTestGroupFor<WeekAdvancedSubscriptionSplitTest>() == WeekAdvancedSubscriptionSplitTest.Groups.Enabled)
			{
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
