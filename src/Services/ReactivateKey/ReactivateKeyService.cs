/*
 * Runs key reactivation for the current machine and tells the user how it went. TryReactivateKey
 * hashes the machine into a guid and passes it with the key to the reactivation API. On success it
 * logs an event and shows a success dialog. On failure it shows a dialog with the next allowed
 * date only when the server gave no message and a positive wait in days; other failures return
 * false silently. HandleKeyValidationResult only logs that reactivation was offered.
 */
using System;
using System.Globalization;

using Analytics;
using Analytics.Events.FVC;

using Common.DravotoDialogs;
using Common.Tools;
using Common.Tools.HashCalculators;

namespace Monetization.Services.ReactivateKey
{
	public class ReactivateKeyService : IReactivateKeyService
	{
		private readonly IDravotoDialogShower _dravotoDialogShower;
		private readonly IReactivateKeyApi _reactivateKeyApi;
		private readonly IHashCalculator _hashCalculator;
		private readonly IReactivateKeyTextProvider _reactivateKeyTextProvider;
		private readonly IAnalytics _analytics;

		public ReactivateKeyService(
			IDravotoDialogShower dravotoDialogShower,
			IReactivateKeyApi reactivateKeyApi,
			IHashCalculator hashCalculator,
			IReactivateKeyTextProvider reactivateKeyTextProvider,
			IAnalytics analytics)
		{
			_dravotoDialogShower = dravotoDialogShower;
			_reactivateKeyApi = reactivateKeyApi;
			_hashCalculator = hashCalculator;
			_reactivateKeyTextProvider = reactivateKeyTextProvider;
			_analytics = analytics;
		}

		public void HandleKeyValidationResult(KeyValidationResult keyValidationResult)
		{
			if (keyValidationResult.CanReactivate)
			{
				_analytics.HandleEvent(new ReactivateKeyShowEvent());
			}
		}

		public bool TryReactivateKey(string key)
		{
			// The machine hash serves as the guid sent to the server; the API lowers its case.
			var guid = _hashCalculator.GetHash().ToString();
			var response = _reactivateKeyApi.ReactivateKeyForMachine(key, guid);

			if (response.IsSuccess)
			{
				_analytics.HandleEvent(new ReactivateKeySuccessEvent());
				_dravotoDialogShower.Show(
					_reactivateKeyTextProvider.ReactivationSuccessTitleText,
					_reactivateKeyTextProvider.ReactivationSuccessText,
					DravotoDialogIcon.Success);
				return true;
			}
			else
			{
				// A message from the API, including exception text, or a wait of zero or less
				// means no dialog and no failure event.
				if (string.IsNullOrEmpty(response.Message) && response.DaysBeforeNextActivation > 0)
				{
					_analytics.HandleEvent(new ReactivateKeyFailedEvent());
					// Example: DaysBeforeNextActivation of 3 gives today plus 3 days, shown as a
					// short date in the UI culture.
					var dateOfNextReactivationAttempt = DateTime.Today.AddDays(response.DaysBeforeNextActivation);
					// The failed text is a format string whose placeholder receives that date.
					var reactivationMessage = string.Format(
						_reactivateKeyTextProvider.ReactivationFailedText,
						dateOfNextReactivationAttempt.Date.ToString("d", CultureInfo.CurrentUICulture));

					_dravotoDialogShower.Show(
						_reactivateKeyTextProvider.ReactivationFailedTitleText,
						reactivationMessage,
						DravotoDialogIcon.Error);

					return false;
				}
				else
				{
					// Returns false for failures that carry a message, such as an exception caught
					// by the API, without showing anything.
					return false;
				}
			}
		}
	}
}
