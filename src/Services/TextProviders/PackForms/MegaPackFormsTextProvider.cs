/*
 * Holds the purchase window texts for the mega pack, read once from the monetization resources at
 * construction. Only the header and top text are specific to this pack. The description rows and
 * the PayPal and Fastspring button texts are shared with the other pack providers.
 */
using Monetization.Resources;

namespace Monetization.Services.TextProviders.PackForms
{
	public class MegaPackFormsTextProvider : IPackFormsTextProvider, IPaymentsButtonTextProvider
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
		public MegaPackFormsTextProvider()
		{
			PurchaseHeader = Resources.Monetization.FVCMegaPackPurchaseHeader;
			PurchaseBodyTopText = Resources.Monetization.FVCMegaPackPurchaseBodyTop;
			PurchaseBodyDescriptionText = Resources.Monetization.ChooseSubscriptionPlanTextFirstRow;
			PurchaseBodyAdditionalDescriptionText = Resources.Monetization.ChooseSubscriptionPlanTextSecondRow;

			PayPalButtonText = Resources.Monetization.PayPalButtonText;
			FastspringButtonText = Resources.Monetization.FastspringButtonText;
		}
	}
}
