/*
 * Checks key reactivation. ReactivateKeyService asks ReactivateKeyApi, which sends the key and a
 * machine id through an IWebClient, then shows a dialog and sends an event only on success or on a
 * refusal with a cool-down and an empty message. The web client fake returns whatever Answer
 * yields and records the last requested address, so a test can script the server's JSON body or
 * make the call throw. Other outcomes make TryReactivateKey return false with no dialog and no
 * event: a refusal with a message, a refusal with zero days, a null body, or a network exception.
 * Only a Production environment makes the API ask the live host.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Common.DravotoDialogs;
using Common.Interfaces;
using Common.Tools;
using Common.Tools.HashCalculators;
using Monetization.Services.ReactivateKey;
using Xunit;

namespace Monetization.Tests
{
    public class ReactivateKeyTests
    {
        /// <summary>
        /// Answer is called on every request, so a lambda that throws makes GetString throw.
        /// </summary>
        private class AnsweringWebClient : IWebClient
        {
            public Func<string> Answer { get; set; }
            public Uri RequestedUri { get; private set; }

            public string GetString(Uri uri)
            {
                RequestedUri = uri;
                return Answer();
            }
        }

        /// <summary>
        /// Logs each dialog as "icon: title: text", to be compared with the provider's texts.
        /// </summary>
        private class RecordingDialogShower : IDravotoDialogShower
        {
            public List<string> Dialogs { get; } = new List<string>();

            public void Show(string title, string text, DravotoDialogIcon icon)
            {
                Dialogs.Add(icon + ": " + title + ": " + text);
            }
        }

        private readonly AnsweringWebClient _webClient = new AnsweringWebClient();
        private readonly RecordingDialogShower _dialogShower = new RecordingDialogShower();
        private readonly RecordingAnalytics _analytics = new RecordingAnalytics();
        private readonly ReactivateKeyTextProvider _texts = new ReactivateKeyTextProvider();

        /// <summary>
        /// Each call builds a new API over the shared fake client; the environment decides which
        /// host that API requests.
        /// </summary>
        private ReactivateKeyService CreateService(ApplicationEnvironment environment = ApplicationEnvironment.Production)
        {
            return new ReactivateKeyService(_dialogShower, new ReactivateKeyApi(_webClient, new FixedEnvironment(environment)),
                new SoftwareHashCalculator(), _texts, _analytics);
        }

        private string[] Sent()
        {
            return _analytics.Events.Select(e => e.ToString()).ToArray();
        }

        [Fact]
        public void SuccessShowsTheSuccessDialogAndSendsTheKeyAndMachineId()
        {
            _webClient.Answer = () => "{\"IsSuccess\":true,\"DaysBeforeNextActivation\":0,\"Message\":\"\"}";

            Assert.True(CreateService().TryReactivateKey("KEY-1"));

            Assert.Equal(new[] { $"Success: {_texts.ReactivationSuccessTitleText}: {_texts.ReactivationSuccessText}" }, _dialogShower.Dialogs);
            // The event path ends in an empty segment because no argument follows the event name.
            Assert.Equal(new[] { "FVC/ReactivateKeySuccess/" }, Sent());
            // The machine id is the software hash, lower-cased and sent as the guid parameter.
            var machineId = new SoftwareHashCalculator().GetHash().ToString().ToLower();
            Assert.Equal($"/Reactivation/reactivate.php?key=KEY-1&guid={machineId}", _webClient.RequestedUri.PathAndQuery);
        }

        [Fact]
        public void RefusalWithACoolDownNamesTheDateOfTheNextTry()
        {
            _webClient.Answer = () => "{\"IsSuccess\":false,\"DaysBeforeNextActivation\":3,\"Message\":\"\"}";

            Assert.False(CreateService().TryReactivateKey("KEY-1"));

            // The next try date is today plus the server's days, as a short date in the UI
            // culture; with 3 days it is the date three days from today.
            var nextTry = DateTime.Today.AddDays(3).ToString("d", CultureInfo.CurrentUICulture);
            Assert.Equal(new[] { $"Error: {_texts.ReactivationFailedTitleText}: {string.Format(_texts.ReactivationFailedText, nextTry)}" }, _dialogShower.Dialogs);
            Assert.Contains(nextTry, _dialogShower.Dialogs[0]);
            Assert.Equal(new[] { "FVC/ReactivateKeyFailed/" }, Sent());
        }

        [Theory]
        [InlineData("{\"IsSuccess\":false,\"DaysBeforeNextActivation\":3,\"Message\":\"Key is blocked\"}", 3)]
        [InlineData("{\"IsSuccess\":false,\"DaysBeforeNextActivation\":0,\"Message\":\"\"}", 0)]
        [InlineData("null", -1)]
        public void OtherFailuresReturnFalseQuietly(string body, int days)
        {
            _webClient.Answer = () => body;

            // A "null" body gives DaysBeforeNextActivation of -1, the same value a failed request
            // gives.
            Assert.Equal(days, new ReactivateKeyApi(_webClient, new FixedEnvironment(ApplicationEnvironment.Production)).ReactivateKeyForMachine("KEY-1", "ID").DaysBeforeNextActivation);
            Assert.False(CreateService().TryReactivateKey("KEY-1"));
            Assert.Empty(_dialogShower.Dialogs);
            Assert.Empty(_analytics.Events);
        }

        [Fact]
        public void AWebClientThatThrowsGivesAFailedResponseWithItsMessage()
        {
            // The WebException thrown by the client is caught in the API and becomes a failed
            // response carrying its message.
            _webClient.Answer = () => throw new System.Net.WebException("unreachable");

            var response = new ReactivateKeyApi(_webClient, new FixedEnvironment(ApplicationEnvironment.Production)).ReactivateKeyForMachine("KEY-1", "ID");

            Assert.False(response.IsSuccess);
            Assert.Equal(-1, response.DaysBeforeNextActivation);
            Assert.Equal("unreachable", response.Message);
            Assert.False(CreateService().TryReactivateKey("KEY-1"));
            Assert.Empty(_dialogShower.Dialogs);
        }

        [Fact]
        public void OnlyAProductionBuildAsksTheLiveHost()
        {
            _webClient.Answer = () => "null";

            CreateService(ApplicationEnvironment.Production).TryReactivateKey("K");
            var liveHost = _webClient.RequestedUri.Host;
            // The second call overwrites RequestedUri, so the assert compares the hosts of the two
            // environments.
            CreateService(ApplicationEnvironment.Staging).TryReactivateKey("K");

            Assert.NotEqual(liveHost, _webClient.RequestedUri.Host);
            Assert.StartsWith("staging", _webClient.RequestedUri.Host);
        }

        [Fact]
        public void ShowEventOnlyForAKeyThatCanBeReactivated()
        {
            var service = CreateService();

            // Only the third result, not valid but reactivatable, sends the show event.
            service.HandleKeyValidationResult(new KeyValidationResult(false, false));
            service.HandleKeyValidationResult(new KeyValidationResult(true, false));
            service.HandleKeyValidationResult(new KeyValidationResult(false, true));

            Assert.Equal(new[] { "FVC/ReactivateKeyShow/" }, Sent());
        }
    }
}
