/*
 * Builds the analytics stack the tests drive: an AnalyticsClient fed by host-service objects and
 * by an AnalyticsService pointed at the collector's Endpoint, with MSGA4AnalyticsImpl layered on
 * top. Tests call Analytics or Client, read back what the collector received through WaitForEvents
 * or WaitForParams, and check params with AssertParams. The public properties are the same objects
 * the client was given, so a test can change premium state, partner, channel or config between
 * sends and see the effect on the next event. Dispose closes the client and then the collector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MiraLor.GA4Analytics;
using MiraLor.Utils.Analytics;
using QuareFen.Constants.AppInfo;
using Stubs;
using Xunit;

namespace MiraLor.Utils.Analytics.Tests;

/// <summary>The analytics layer as the host app joins it, sending to its own GA4 collector stand-in.</summary>
internal sealed class AnalyticsChain : IDisposable
{
    public AnalyticsChain(bool isDebugView = false)
    {
        // TagManagerConfig is passed twice, once for its GA config and once as the A/B test group
        // source, and InstallDataRegistries both backs ReferrerProvider and goes in directly; the
        // "7" is the value that the common-params test expects as days_after_first_open.
        Client = new AnalyticsClient(Logger, TagManagerConfig, "Tests", new AnalyticsService(Logger, Collector.Endpoint),
            new ReferrerProvider(InstallDataRegistries), TagManagerConfig,
            new DimensionChannelNameProvider(PartnerProvider, MSConnectService), "7", new StableUpdateChannel(),
            InstallDataRegistries, PremiumState, MSConnectService, new MachineDeviceInfoLoader("store"),
            new DeviceIdProvider("device-1"), new DeploymentContext(), new CurrentRegionCountryCodeProvider(),
            new MsConnectAppInfo("app-1"), isDebugView);
        // Analytics sends through this same Client, so Client-level and Analytics-level calls all
        // land in one collector stream.
        Analytics = new MSGA4AnalyticsImpl(Client, Logger, false);
    }

    /// <summary>
    /// Property initializers run before the constructor body, so the collector, the logger and the
    /// host objects already exist when Client is built above.
    /// </summary>
    public Ga4Collector Collector { get; } = new Ga4Collector();

    public ConsoleLogger Logger { get; } = new ConsoleLogger();

    public TagManagerConfig TagManagerConfig { get; } = new TagManagerConfig("G-TEST", "secret-1", "group_a");

    public SignedOutMSConnectService MSConnectService { get; } = new SignedOutMSConnectService();

    public UnpaidPremiumState PremiumState { get; } = new UnpaidPremiumState();

    /// <summary>
    /// The referrer set here is what the referrer user property must show. ClientId starts null, so
    /// the client has to create an id and write it back here.
    /// </summary>
    public InMemoryInstallDataRegistries InstallDataRegistries { get; } = new InMemoryInstallDataRegistries
    {
        DownloadWebSite = "www.example.com",
        DownloadPagePath = "/download",
        Referrer = "newsletter"
    };

    public PartnerProvider PartnerProvider { get; } = new PartnerProvider();

    public AnalyticsClient Client { get; }

    public MSGA4AnalyticsImpl Analytics { get; }

    /// <summary>
    /// Blocks until the collector holds count events, or times out after 10 seconds. The list is
    /// cumulative over the chain's life, so index count - 1 is the newest event.
    /// </summary>
    public IReadOnlyList<Ga4Collector.ReceivedEvent> WaitForEvents(int count)
    {
        return Collector.WaitForEvents(count, TimeSpan.FromSeconds(10));
    }

    /// <summary>Waits for the events and gives each one's name and params, as the collector received them.</summary>
    public IReadOnlyList<(string Name, IReadOnlyDictionary<string, string> Params)> WaitForParams(int count)
    {
        // Param values are compared as their ToString text, so a number sent as 100 reads as
        // "100"; a null value stays null.
        return WaitForEvents(count)
            .Select(e => (e.Name, (IReadOnlyDictionary<string, string>)e.Params.ToDictionary(p => p.Key, p => p.Value?.ToString())))
            .ToList();
    }

    /// <summary>Asserts name and value pairs of the params; a null value asserts that the param was left out.</summary>
    public static void AssertParams(IReadOnlyDictionary<string, string> actual, params string[] namesAndValues)
    {
        // Entries are read in pairs, so namesAndValues must have an even length; an odd count
        // fails on index + 1.
        for (int index = 0; index < namesAndValues.Length; index += 2)
        {
            string name = namesAndValues[index];
            // Comparing (name, value) tuples puts the param name into any failure message.
            // GetValueOrDefault gives null for a missing key, which is how a null expected value
            // checks that the param is absent.
            Assert.Equal((name, namesAndValues[index + 1]), (name, actual.GetValueOrDefault(name)));
        }
    }

    public void Dispose()
    {
        Client.Dispose();
        Collector.Dispose();
    }
}
