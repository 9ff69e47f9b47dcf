// Plays the desktop app: starts the GA4 collector stand-in, hands the analytics layer the host's
// stand-in services, tracks a few things a user does and prints what the collector received.
using System;
using System.Collections.Generic;
using MiraLor.GA4Analytics;
using MiraLor.Utils.Analytics;
using QuareFen.Constants.AppInfo;
using Stubs;

namespace AnalyticsExample;

public static class Program
{
    public static void Main()
    {
        using Ga4Collector collector = new Ga4Collector();
        ConsoleLogger logger = new ConsoleLogger();
        TagManagerConfig tagManagerConfig = new TagManagerConfig("G-EXAMPLE", "example-secret", "group_b");
        SignedOutMSConnectService msConnectService = new SignedOutMSConnectService();
        UnpaidPremiumState premiumState = new UnpaidPremiumState();
        InMemoryInstallDataRegistries installDataRegistries = new InMemoryInstallDataRegistries
        {
            DownloadWebSite = "www.example.com",
            DownloadPagePath = "/download",
            Referrer = "newsletter"
        };
        PartnerProvider partnerProvider = new PartnerProvider { PartnerName = "example_partner" };

        // AnalyticsService gets collector.Endpoint instead of its default Google endpoint, so
        // every request it sends goes to the local listener started above.
        AnalyticsClient analyticsClient = new AnalyticsClient(logger, tagManagerConfig, "Example",
            new AnalyticsService(logger, collector.Endpoint), new ReferrerProvider(installDataRegistries),
            tagManagerConfig, new DimensionChannelNameProvider(partnerProvider, msConnectService), "3",
            new StableUpdateChannel(), installDataRegistries, premiumState, msConnectService,
            new MachineDeviceInfoLoader("web"), new DeviceIdProvider("example-device"), new DeploymentContext(),
            new CurrentRegionCountryCodeProvider(), new MsConnectAppInfo("example-app"), false);
        MSGA4AnalyticsImpl analytics = new MSGA4AnalyticsImpl(analyticsClient, logger, true);

        analytics.TrackAppStart(0, false, false);
        analytics.TrackPremiumHintShown(new GA4UserFlowData(GA4HintTypes.Sidepanel, TriggeredBySource.ribbon), true);
        analytics.TrackOpenFile("file_menu", "pdf", "local", false);
        analytics.TranslateModeIn("EN", "DE", false);
        analyticsClient.PauseTracking();
        analyticsClient.ResumeTracking();
        analytics.TrackPageView("home");

        // The listener adds events on its own thread, so this waits for six of them before
        // reading. It throws TimeoutException with the count received if they don't all arrive
        // within ten seconds.
        IReadOnlyList<Ga4Collector.ReceivedEvent> received = collector.WaitForEvents(6, TimeSpan.FromSeconds(10));
        // received[0] is the first event the collector stored. Its UserProperties is that
        // request's user_properties object, or an empty object when the request had none.
        Console.WriteLine($"Client id {received[0].ClientId}, user properties {received[0].UserProperties.ToJsonString()}");
        // The client is disposed here, before the using declaration closes the collector at the
        // end of Main.
        analyticsClient.Dispose();
    }
}
