/*
 * Asks the activation server to reactivate a key for this machine and turns the JSON reply into a
 * ReactivateResponse. The host comes from app settings when set. Otherwise production gets one
 * host and any other environment the staging one. No failure escapes: a null reply or any
 * exception becomes a failed response.
 */
using System;
using System.Configuration;

using Common.Interfaces;
using Common.Tools;

using Monetization.Model;

using Newtonsoft.Json;

namespace Monetization.Services.ReactivateKey
{
	public class ReactivateKeyApi : IReactivateKeyApi
	{
		private readonly IWebClient _client;
		private readonly IEnvironmentProvider _environmentProvider;

		/// <summary>
		/// Evaluated on each request, checking the setting first, then non-production, then
		/// production.
		/// </summary>
		private string ReactivationHostName
		{
			get
			{
				// The ReactivationHostName appSettings key, when set, points every environment at
				// another host, such as a stand-in on this machine.
				var configuredHostName = ConfigurationManager.AppSettings["ReactivationHostName"];
				if (!string.IsNullOrEmpty(configuredHostName))
				{
					return configuredHostName;
				}

				if (_environmentProvider.GetEnvironment() != ApplicationEnvironment.Production)
				{
					return "https://staging-activation.example";
				}

				return "https://activation.example";
			}
		}

		public ReactivateKeyApi(IWebClient client, IEnvironmentProvider environmentProvider)
		{
			_client = client;
			_environmentProvider = environmentProvider;
		}

		public ReactivateResponse ReactivateKeyForMachine(string key, string guid)
		{
			try
			{
				// The guid is lowered before it goes into the query; the key goes in as given.
				var url = new Uri(string.Format(
					"{0}/Reactivation/reactivate.php?key={1}&guid={2}",
					ReactivationHostName,
					key,
					guid.ToLower()));

				// GetString runs inside the try, so network errors as well as bad JSON end in the
				// catch below.
				var response = JsonConvert.DeserializeObject<ReactivateResponse>(_client.GetString(url));
				// A null deserialization result becomes a failure with DaysBeforeNextActivation of
				// -1, which the service's check for a positive wait rejects.
				if (response == null)
				{
					response = new ReactivateResponse();
					response.IsSuccess = false;
					response.DaysBeforeNextActivation = -1;
					response.Message = "Error in url responce!";
				}
				return response;
			}
			catch (Exception e)
			{
				// The exception text becomes the message, so the service sees a non-empty message
				// and shows no dialog.
				return new ReactivateResponse()
				{
					IsSuccess = false,
					DaysBeforeNextActivation = -1,
					Message = e.Message,
				};
			}
		}
	}
}
