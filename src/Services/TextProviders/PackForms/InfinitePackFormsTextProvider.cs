/*
 * Holds the purchase window texts for the infinite pack, read once from the monetization resources
 * when the object is built. Header and top text are pack specific. The two description rows and
 * the two payment button texts use the same resources as the mega pack and remove branding
 * providers.
 */
using Monetization.Resources;

namespace Monetization.Services.TextProviders.PackForms
{
	public class InfinitePackFormsTextProvider : IPackFormsTextProvider, IPaymentsButtonTextProvider
	{
		public string PurchaseHeader { get; }

		public string PurchaseBodyTopText { get; }

		public string PurchaseBodyDescriptionText { get; }

		public string PurchaseBodyAdditionalDescriptionText { get; }

		public string PayPalButtonText { get; }
		public string FastspringButtonText { get; }

		/// <summary>
		/// Values are copied at construction; a later change in what the resources return is not
		/// seen by this instance.
		/// </summary>
		public InfinitePackFormsTextProvider()
		{
			PurchaseHeader = Resources.Monetization.FACInfinitePackPurchaseHeader;
			PurchaseBodyTopText = Resources.Monetization.FACInfinitePackPurchaseBodyTop;
			PurchaseBodyDescriptionText = Resources.Monetization.ChooseSubscriptionPlanTextFirstRow;
			PurchaseBodyAdditionalDescriptionText = Resources.Monetization.ChooseSubscriptionPlanTextSecondRow;

			PayPalButtonText = Resources.Monetization.PayPalButtonText;
			FastspringButtonText = Resources.Monetization.FastspringButtonText;
		}
	}
}
