/*
 * Supplies the reactivation button, success and failure texts from the common resource class.
 * ReactivateKeyService uses the failure text as a format string, with one placeholder for the next
 * allowed date.
 */
using Common;

namespace Monetization.Services.ReactivateKey
{
	/// <summary>
	/// Each getter reads DravotoCommon again on every access.
	/// </summary>
	public class ReactivateKeyTextProvider : IReactivateKeyTextProvider
	{
		public string ReactivationButtonText => DravotoCommon.ReactivateButton;

		public string ReactivationSuccessTitleText => DravotoCommon.ReactivateSuccessTitle;
		public string ReactivationSuccessText => DravotoCommon.ReactivateSuccessText;

		public string ReactivationFailedTitleText => DravotoCommon.ReactivateFailedTitle;
		public string ReactivationFailedText => DravotoCommon.ReactivateFailedText;
	}
}
