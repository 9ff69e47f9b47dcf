/*
 * Checks how events leave the client: the GA4 request path, measurement id, api secret and client
 * id, and the common params and user properties on each event. It also covers reading config and
 * license state at send time, debug view, failure logging, pausing and resuming the engagement
 * clock, and the behaviour after Dispose. Tests change chain state between sends and read the
 * collector's cumulative list, so WaitForParams(n)[n - 1] is the n-th event sent.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using QuareFen;
using QuareFen.Configuration.Installer;
using Stubs;
using Xunit;

namespace MiraLor.Utils.Analytics.Tests;

public class SendingTests
{
    /// <summary>
    /// The first send checks the transport fields and common params. A Set on TagManagerConfig
    /// between sends must then take effect on the second event without rebuilding the client.
    /// </summary>
    [Fact]
    public void Event_CarriesCommonParamsClientIdAndUserProperties_AndAConfigChangeIsReadBeforeTheNextSend()
    {
        using AnalyticsChain chain = new AnalyticsChain();

        chain.Analytics.TrackUserResearchShown();
        Ga4Collector.ReceivedEvent first = chain.WaitForEvents(1)[0];

        // The path, measurement id and api secret match the config values G-TEST and secret-1.
        Assert.Equal(("/mp/collect", "G-TEST", "secret-1"), (first.Path, first.MeasurementId, first.ApiSecret));
        // The client id is two digit groups joined by a dot, and the client writes it to the
        // install data on first use.
        Assert.Matches(@"^\d+\.\d+$", first.ClientId);
        Assert.Equal(chain.InstallDataRegistries.ClientId, first.ClientId);
        // Nobody is signed in, so no user id is sent.
        Assert.Null(first.UserId);
        // User properties are nested as name to an object with a value field, so the test reads
        // ["country"]["value"].
        Assert.Equal(RegionInfo.CurrentRegion.TwoLetterISORegionName, first.UserProperties["country"]["value"].ToString());
        Assert.Equal(Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit", first.UserProperties["os_system_type"]["value"].ToString());
        // days_after_first_open is the "7" the chain passes. logged_in is no because the
        // signed-out user has IsLogged false. license_level stays out because LastCheckForFeatures
        // is null, and debug_mode stays out because debug view is off.
        AnalyticsChain.AssertParams(chain.WaitForParams(1)[0].Params,
            "module", "Tests", "device_id", "device-1", "days_after_first_open", "7", "ab_test_group", "group_a",
            "logged_in", "no", "app_version", ApplicationVersion.GetCurrentApplicationVersion().ToString(),
            "application_id", "app-1", "updateChannel", "Stable", "deployment_type", "Exe",
            "download_web_site", "www.example.com", "download_page_path", "/download", "installation_source", "store",
            "license_level", null, "debug_mode", null);

        // Set replaces the config and raises Changed; the next event already carries G-NEW,
        // secret-2 and group_b.
        chain.TagManagerConfig.Set("G-NEW", "secret-2", "group_b");
        chain.Analytics.TrackUserResearchShown();
        Ga4Collector.ReceivedEvent second = chain.WaitForEvents(2)[1];

        Assert.Equal(("G-NEW", "secret-2", "group_b"), (second.MeasurementId, second.ApiSecret, second.Params["ab_test_group"].ToString()));
    }

    /// <summary>
    /// GetOrCreate returns a stored id unchanged. When none is stored it makes a new one, and if
    /// writing it back fails it still returns the new id and logs the failure.
    /// </summary>
    [Fact]
    public void InstallDataClientId_ReusesTheStoredId_AndReturnsANewOneWhoseStoreFails()
    {
        ConsoleLogger logger = new ConsoleLogger();

        Assert.Equal("123.456", InstallDataClientId.GetOrCreate(new InMemoryInstallDataRegistries { ClientId = "123.456" }, logger));
        // ReadOnlyInstallDataRegistries has no stored id and throws on write, so both halves of
        // the failure path run.
        Assert.Matches(@"^\d+\.\d+$", InstallDataClientId.GetOrCreate(new ReadOnlyInstallDataRegistries(), logger));
        Assert.Contains(logger.Lines, line => line.Contains("Failed to store client id"));
    }

    /// <summary>
    /// Each round changes one thing before a send. No license_level is sent until
    /// LastCheckForFeatures is set. After that, IsPremium false gives free, true gives premium, and
    /// InTrial true on top gives premium_trial.
    /// </summary>
    [Fact]
    public void LicenseLevel_IsSentOnlyOnceFeaturesWereChecked_FromTrialThenPremiumState()
    {
        using AnalyticsChain chain = new AnalyticsChain();
        Action[] steps =
        {
            () => { },
            () => chain.MSConnectService.LastCheckForFeatures = DateTime.Now,
            () => chain.PremiumState.IsPremium = true,
            () => chain.PremiumState.InTrial = true
        };
        // licenseLevels[i] is the expected value after steps 0 through i have run, because state
        // carries over between rounds.
        string[] licenseLevels = { null, "free", "premium", "premium_trial" };

        for (int index = 0; index < steps.Length; index++)
        {
            steps[index]();
            chain.Analytics.TrackUserResearchShown();
            // WaitForParams(index + 1)[index] is the event just sent, since the collector list
            // grows by one each round.
            AnalyticsChain.AssertParams(chain.WaitForParams(index + 1)[index].Params, "license_level", licenseLevels[index]);
        }
    }

    /// <summary>
    /// channel is absent when neither source is set and is the partner name when only the partner
    /// is set. Once the MSConnect channel is set it wins, even though the partner name is still set
    /// in that last round.
    /// </summary>
    [Fact]
    public void ChannelAndReferrer_ComeFromMSConnectChannelElsePartner_AndTheInstallData()
    {
        using AnalyticsChain chain = new AnalyticsChain();
        Action[] steps =
        {
            () => { },
            () => chain.PartnerProvider.PartnerName = "partner_a",
            () => chain.MSConnectService.ChannelProduct.Channel = "channel_b"
        };
        string[] channels = { null, "partner_a", "channel_b" };

        for (int index = 0; index < steps.Length; index++)
        {
            steps[index]();
            chain.Analytics.TrackUserResearchShown();
            AnalyticsChain.AssertParams(chain.WaitForParams(index + 1)[index].Params, "channel", channels[index]);
        }

        // The referrer user property comes from the install data's Referrer, newsletter.
        Assert.Equal("newsletter", chain.WaitForEvents(1)[0].UserProperties["referrer"]["value"].ToString());
    }

    /// <summary>
    /// With isDebugView true the request goes to the debug path and carries debug_mode 1. The
    /// validation answer, with an empty validationMessages array, is then written to the log.
    /// </summary>
    [Fact]
    public void DebugView_SendsToTheDebugPathWithDebugMode_AndLogsTheValidationAnswer()
    {
        using AnalyticsChain chain = new AnalyticsChain(isDebugView: true);

        chain.Analytics.TrackUserResearchShown();

        Assert.Equal("/debug/mp/collect", chain.WaitForEvents(1)[0].Path);
        AnalyticsChain.AssertParams(chain.WaitForParams(1)[0].Params, "debug_mode", "1");
        // The log line appears only after the send completes, so the test polls for up to 10
        // seconds rather than checking once.
        Assert.True(SpinWait.SpinUntil(() => chain.Logger.Lines.Any(line => line.Contains("\"validationMessages\":[]")), TimeSpan.FromSeconds(10)));
    }

    /// <summary>
    /// A NaN param value is not a valid JSON number, so that send fails and is logged, while the
    /// following event still arrives. Once the collector is disposed, a send fails too and is
    /// logged with its event name.
    /// </summary>
    [Fact]
    public void FailedSend_IsLoggedWithTheEventName_AndTheNextEventStillGoes()
    {
        using AnalyticsChain chain = new AnalyticsChain();

        chain.Client.TrackEvent("unwritable", new Dictionary<string, object> { { "value", double.NaN } });
        chain.Client.TrackEvent("next");
        // next is the first event the collector holds, so the unwritable event never reached it.
        Assert.Equal("next", chain.WaitForEvents(1)[0].Name);

        chain.Collector.Dispose();
        chain.Client.TrackEvent("unreachable");

        Assert.True(SpinWait.SpinUntil(() => chain.Logger.Lines.Any(line => line.Contains("Failed to send event 'unreachable'")), TimeSpan.FromSeconds(10)));
        Assert.Contains(chain.Logger.Lines, line => line.Contains("Failed to send event 'unwritable'"));
    }

    /// <summary>
    /// Two PauseTracking calls produce a single cust_user_engagement event. The 500 ms spent paused
    /// is not counted, so while_paused reports 0 to 250 ms, and the 400 ms after ResumeTracking
    /// puts after_resume at 250 ms or more.
    /// </summary>
    [Fact]
    public void Pause_SendsUserEngagementOnceAndStopsTheEngagementClock_ResumeRestartsIt()
    {
        using AnalyticsChain chain = new AnalyticsChain();
        chain.Client.TrackEvent("before_pause");
        chain.WaitForEvents(1);

        chain.Client.PauseTracking();
        chain.Client.PauseTracking();
        Thread.Sleep(500);
        chain.Client.TrackEvent("while_paused");
        // Three events by now: before_pause, the one engagement event from the pauses, and
        // while_paused.
        chain.WaitForEvents(3);
        chain.Client.ResumeTracking();
        Thread.Sleep(400);
        chain.Client.TrackEvent("after_resume");
        IReadOnlyList<(string Name, IReadOnlyDictionary<string, string> Params)> events = chain.WaitForParams(4);

        Assert.Equal(new[] { "before_pause", "cust_user_engagement", "while_paused", "after_resume" }, events.Select(e => e.Name));
        Assert.InRange(long.Parse(events[2].Params["engagement_time_msec"]), 0, 250);
        Assert.InRange(long.Parse(events[3].Params["engagement_time_msec"]), 250, 10_000);
    }

    /// <summary>
    /// A client that has already sent an event takes TrackEvent after Dispose without sending it. A
    /// client disposed before sending anything throws ObjectDisposedException instead.
    /// </summary>
    [Fact]
    public void Dispose_TakesNoMoreEvents()
    {
        using AnalyticsChain chain = new AnalyticsChain();
        chain.Client.TrackEvent("before");
        chain.WaitForEvents(1);

        chain.Client.Dispose();
        chain.Client.TrackEvent("after");

        // Only the first event arrives, so waiting for two times out after 300 ms.
        Assert.Throws<TimeoutException>(() => chain.Collector.WaitForEvents(2, TimeSpan.FromMilliseconds(300)));
        using AnalyticsChain unstarted = new AnalyticsChain();
        unstarted.Client.Dispose();
        Assert.Throws<ObjectDisposedException>(() => unstarted.Client.TrackEvent("after"));
    }

    /// <summary>
    /// Install data whose store rejects writes, used to drive GetOrCreate down its failure path.
    /// </summary>
    private sealed class ReadOnlyInstallDataRegistries : IInstallDataRegistries
    {
        public string ReadDownloadWebSite() => string.Empty;

        public string ReadDownloadPagePath() => string.Empty;

        public bool TryReadReferrer(out string referrer)
        {
            referrer = null;
            return false;
        }

        /// <summary>
        /// Nothing is stored, so GetOrCreate has to make a new id.
        /// </summary>
        public string ReadClientId() => null;

        /// <summary>
        /// The exception here is what makes GetOrCreate log "Failed to store client id".
        /// </summary>
        public void WriteClientId(string clientId) => throw new UnauthorizedAccessException("The install data is read-only.");
    }
}
