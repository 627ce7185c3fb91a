/*
 * Holds the purchase window texts for the remove branding pack, read once from the monetization
 * resources at construction. Only header and top text are pack specific. The description rows and
 * payment button texts are shared, and no split test affects any value.
 */
using Monetization.Resources;

namespace Monetization.Services.TextProviders.PackForms
{
	public class RemoveBrandingPackFormsTextProvider : IPackFormsTextProvider, IPaymentsButtonTextProvider
	{
		public string PurchaseHeader { get; }

		public string PurchaseBodyTopText { get; }

		public string PurchaseBodyDescriptionText { get; }

		public string PurchaseBodyAdditionalDescriptionText { get; }

		public string PayPalButtonText { get; }
		public string FastspringButtonText { get; }

		/// <summary>
		/// Values are fixed when the object is built and never reread.
		/// </summary>
		public RemoveBrandingPackFormsTextProvider()
		{
			PurchaseHeader = Resources.Monetization.FVCInstallDravotoVideoConverterRemoveBrandingPack;
			PurchaseBodyTopText = Resources.Monetization.FVCRemoveBrandingPack;
			PurchaseBodyDescriptionText = Resources.Monetization.ChooseSubscriptionPlanTextFirstRow;
			PurchaseBodyAdditionalDescriptionText = Resources.Monetization.ChooseSubscriptionPlanTextSecondRow;

			PayPalButtonText = Resources.Monetization.PayPalButtonText;
			FastspringButtonText = Resources.Monetization.FastspringButtonText;
		}
	}
}
