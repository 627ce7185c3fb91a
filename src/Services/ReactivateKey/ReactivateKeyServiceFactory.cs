/*
 * Builds a ReactivateKeyService with concrete dialog, web client, hash calculator and text
 * provider objects. Analytics and environment come from the fluent With methods, which must be
 * called before Create. A value that was not set stays null and is passed on as is.
 */
using Analytics;

using Common;
using Common.DravotoDialogs;
using Common.Tools;
using Common.Tools.HashCalculators;

namespace Monetization.Services.ReactivateKey
{
	public class ReactivateKeyServiceFactory
	{
		private IAnalytics _analytics;
		private IEnvironmentProvider _environmentProvider;

		public ReactivateKeyServiceFactory WithAnalytics(IAnalytics analytics)
		{
			_analytics = analytics;
			return this;
		}

		public ReactivateKeyServiceFactory WithEnvironment(IEnvironmentProvider environmentProvider)
		{
			_environmentProvider = environmentProvider;
			return this;
		}

		/// <summary>
		/// Each call builds a new service with fresh dependencies; only analytics and environment
		/// are shared between calls.
		/// </summary>
		public IReactivateKeyService Create()
		{
			return new ReactivateKeyService(
				new DravotoDialogShower(),
				new ReactivateKeyApi(new WebClient(), _environmentProvider),
				new SoftwareHashCalculator(),
				new ReactivateKeyTextProvider(),
				_analytics);
		}
	}
}
