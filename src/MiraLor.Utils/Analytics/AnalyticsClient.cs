/*
 * Queues analytics events and pause/resume commands on an unbounded channel, and sends them from
 * one background loop that starts on first use. TrackEvent, PauseTracking and ResumeTracking only
 * enqueue. ProcessQueueAsync waits for the MSConnect cache to load, then handles each batch. It
 * first refreshes the transport config and request factory when the config-changed flag is set,
 * then builds each event from common parameters plus the caller's parameters. Dispose completes
 * the channel, cancels the loop and waits up to one second for it to end.
 */
#nullable enable
using MiraLor.AutoUpdate;
using MiraLor.GA4Analytics;
using MiraLor.Partners;

using GoogleTransportNS = OfficeSuite.TagManager.GoogleAnalytics;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;

using EventRequestNS = QuareFen.GA4Analytics.EventRequest;
using MiraLor.ABTests;
using MiraLor.TagManager.Providers.GoogleAnalytics;

using QuareFen;
using QuareFen.Core.Contracts.DeviceIdentification;
using QuareFen.Core.Contracts.Interfaces;
using QuareFen.Constants.AppInfo;
using QuareFen.Configuration.Installer;
using QuareFen.GA4Analytics;
using QuareFen.MSConnect;
using QuareFen.MSConnect.Data;
using QuareFen.Monetization;
using QuareFen.Monetization.Premium;
using QuareFen.Windows;

namespace MiraLor.Utils.Analytics;

public sealed class AnalyticsClient : IAnalyticsTracker, IDisposable
{
    private readonly IReferrerProvider referrerProvider;
    private readonly ILogger logger;
    private readonly string moduleName;
    private readonly IGoogleAnalyticsConfig googleAnalyticsConfig;
    private readonly IAnalyticsService analyticsService;
    private readonly IABTestGroup? abTestGroupConfig;
    private readonly IDimensionChannelNameProvider? dimensionChannelNameProvider;
    private readonly string daysSinceFirstStartup;
    private readonly IPremiumState? premiumState;
    private readonly IMSConnectService msConnectService;
    private readonly IUpdateChannel? updateChannel;
    private readonly IInstallDataRegistries installDataRegistries;
    private readonly IDeviceIdProvider deviceIdProvider;
    private readonly IDeploymentContext deploymentContext;
    private readonly ICountryCodeProvider countryCodeProvider;
    private readonly string appId;
    private readonly bool isDebugView;
    private readonly Lazy<string> lazyLanguage;
    private readonly Lazy<string> lazyCountry;
    private readonly Lazy<DeviceInfo2> lazyDeviceInfo;
    private readonly Lazy<string> lazyDownloadWebSite;
    private readonly Lazy<string> lazyDownloadPagePath;
    /// <summary>
    /// Client id comes from InstallDataClientId on the first request-factory build and is reused
    /// after that.
    /// </summary>
    private Lazy<string> lazyClientId;
    private bool disposed;
    private string? abTestGroup;
    private EventRequestNS.Factory? requestFactory;
    private GoogleTransportNS.GoogleAnalyticsConfiguration? ga4Config;
    private TransportConfig? transportConfig;
    /// <summary>
    /// Unbounded, so TryWrite fails only after Dispose completes the writer; from then on new items
    /// are dropped without an error.
    /// </summary>
    private readonly Channel<QueuedEvent> eventsChannel = Channel.CreateUnbounded<QueuedEvent>();
    /// <summary>
    /// PauseTracking reads this so it sends the engagement event only on the change from active to
    /// paused.
    /// </summary>
    private volatile bool trackingActive = true;
    /// <summary>
    /// Starts at 1 so the first batch builds transportConfig and requestFactory before anything is
    /// sent; the Changed handler sets it back to 1.
    /// </summary>
    private int configDirty = 1;
    private readonly CancellationTokenSource shutdownCts = new();
    /// <summary>
    /// Guards processQueueTask and disposed together, so Dispose and EnsureStarted cannot both act
    /// on a half-started state.
    /// </summary>
    private readonly object startLock = new();
    private Task? processQueueTask;

    public AnalyticsClient(
        ILogger logger,
        IGoogleAnalyticsConfig googleAnalyticsConfig,
        string moduleName,
        IAnalyticsService analyticsService,
        IReferrerProvider referrerProvider,
        IABTestGroup abTestGroup,
        IDimensionChannelNameProvider dimensionChannel,
        string daysSinceFirstStartup,
        IUpdateChannel updateChannel,
        IInstallDataRegistries installDataRegistries,
        IPremiumState premiumState,
        IMSConnectService msConnectService,
        IDeviceInfoLoader deviceInfoLoader,
        IDeviceIdProvider deviceIdProvider,
        IDeploymentContext deploymentContext,
        ICountryCodeProvider countryCodeProvider,
        MsConnectAppInfo appInfo,
        bool isDebugView)
    {
        this.logger = logger;
        this.moduleName = moduleName;
        this.googleAnalyticsConfig = googleAnalyticsConfig;
        this.referrerProvider = referrerProvider;
        this.abTestGroupConfig = abTestGroup;
        this.dimensionChannelNameProvider = dimensionChannel;
        this.daysSinceFirstStartup = daysSinceFirstStartup;
        this.updateChannel = updateChannel;
        this.installDataRegistries = installDataRegistries;
        this.premiumState = premiumState;
        this.msConnectService = msConnectService;
        this.deviceIdProvider = deviceIdProvider;
        this.deploymentContext = deploymentContext;
        this.countryCodeProvider = countryCodeProvider;
        appId = appInfo.AppId;
        this.isDebugView = isDebugView;

        // The Lazy values are not thread-safe; they are read only inside BuildEvent and
        // BuildRequestFactory, which run one at a time on the queue loop.
        lazyLanguage = new Lazy<string>(InitLanguage, false);
        lazyCountry = new(InitCountry, false);
        lazyDeviceInfo = new(() => deviceInfoLoader.Load(), false);
        lazyDownloadWebSite = new(() => installDataRegistries.ReadDownloadWebSite(), false);
        lazyDownloadPagePath = new(() => installDataRegistries.ReadDownloadPagePath(), false);
        lazyClientId = new(InitClientId, false);

        // Unsubscribed in Dispose, after the loop has stopped or the wait has timed out.
        this.googleAnalyticsConfig.Changed += GoogleAnalyticsConfig_Changed;

        this.analyticsService = analyticsService;
    }

    internal string Module => moduleName;

    private string MeasurementID => ga4Config?.MeasurementID ?? string.Empty;

    private string ApiSecret => ga4Config?.ApiSecret ?? string.Empty;

    private DeviceInfo2 DeviceInfo => lazyDeviceInfo.Value;

    private bool HasCheckedForFeatures => msConnectService?.LastCheckForFeatures is not null;

    /// <summary>
    /// Returns null until MSConnect has checked features, so license_level is then left out of
    /// events. Trial takes priority over premium: if InTrial is true, the result is "premium_trial"
    /// even when IsPremium is also true.
    /// </summary>
    private string? LicenseLevel
    {
        get
        {
            if (!HasCheckedForFeatures)
            {
                return null;
            }

            if (premiumState?.InTrial ?? false)
            {
                return "premium_trial";
            }
            else
            {
                return (premiumState?.IsPremium ?? false) ? "premium" : "free";
            }
        }
    }
    
    public void TrackEvent(string name)
    {
        TrackEvent(name, null);
    }

    public void TrackEvent(string name, Dictionary<string, object>? parameters)
    {
        EnsureStarted();
        // The timestamp is taken at call time, so time spent in the queue does not shift it. It
        // has millisecond precision scaled to microseconds, e.g. 1700000000123 ms becomes
        // 1700000000123000.
        long unixTimestampMicros = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() * 1000;
        EnqueueTrackingEvent(name, parameters, unixTimestampMicros);
    }
    
    /// <summary>
    /// Double-checked start: the first check avoids taking the lock once the loop exists. That
    /// means calls made after Dispose return here without throwing, and their writes fail silently.
    /// </summary>
    private void EnsureStarted()
    {
        if (processQueueTask is { })
            return;

        lock (startLock)
        {
            ObjectDisposedException.ThrowIf(disposed, this);
            if (processQueueTask is { })
                return;
            // The async method runs synchronously on the caller's thread until its first await,
            // which covers setting the AsyncLocal flag and the start log.
            processQueueTask = ProcessQueueAsync();
        }
    }

    public void ResumeTracking()
    {
        // The resume command goes through the queue, so it reaches analyticsService only after the
        // events queued before it.
        trackingActive = true;
        EnsureStarted();
        EnqueueResume();
    }
    
    public void PauseTracking()
    {
        if (trackingActive)
        {
            trackingActive = false;
            // Enqueued before the pause command, so this engagement event is sent before
            // analyticsService pauses. A repeated pause skips it but still queues another pause
            // command.
            TrackEvent("cust_user_engagement");
        }
        
        EnsureStarted();
        EnqueuePause();
    }

    public void Dispose()
    {
        Task? localProcessQueueTask;

        lock (startLock)
        {
            if (disposed)
                return;
            // Set under the lock so EnsureStarted cannot start a new loop after disposal.
            disposed = true;
            localProcessQueueTask = processQueueTask;
        }

        eventsChannel.Writer.TryComplete();
        shutdownCts.Cancel();

        if (localProcessQueueTask is { })
        {
            try
            {
                // Waits at most one second; a timeout or a fault from the loop is logged, not
                // thrown.
                localProcessQueueTask.WaitAsync(TimeSpan.FromSeconds(1)).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                logger.LogError(e);
            }
        }

        googleAnalyticsConfig.Changed -= GoogleAnalyticsConfig_Changed;
        shutdownCts.Dispose();
    }

    private async Task ProcessQueueAsync()
    {
        // Marks only this async flow, for AssertInsideProcessQueue.
        insideProcessQueue.Value = true;
        logger.LogInfo("GA4Analytics: ProcessQueueAsync started.");

        try
        {
            // Wait for the MSConnect prefs cache to be loaded before the first event flush.
            await msConnectService.CacheLoaded.WaitAsync(shutdownCts.Token).ConfigureAwait(false);

            ChannelReader<QueuedEvent> eventsReader = eventsChannel.Reader;

            // Returns false once the writer is completed and the queue is empty; cancellation
            // throws and is caught below.
            while (await eventsReader.WaitToReadAsync(shutdownCts.Token).ConfigureAwait(false))
            {
                // Exchange reads and clears the flag in one step, so a Changed event that arrives
                // during the refresh sets it again and triggers another refresh on the next batch.
                if (Interlocked.Exchange(ref configDirty, 0) is not 0)
                {
                    try
                    {
                        RefreshDataProviders();
                    }
                    catch (Exception e)
                    {
                        // If the refresh fails before requestFactory is first built, it stays
                        // null; each send then fails in the per-event catch, and nothing retries
                        // until the next Changed event.
                        logger.LogError("GA4Analytics: Failed to refresh config.", e);
                    }
                }

                // Drains everything available now. The try/catch is per item, so one failing event
                // does not stop the rest of the batch.
                while (eventsReader.TryRead(out QueuedEvent queuedEvent))
                {
                    try
                    {
                        // Pause and resume share the queue with events, which keeps their order
                        // relative to the events.
                        if (queuedEvent.IsPause)
                        {
                            analyticsService.PauseTracking();
                            continue;
                        }

                        if (queuedEvent.IsResume)
                        {
                            analyticsService.ResumeTracking();
                            continue;
                        }

                        Event ev = BuildEvent(queuedEvent.Name, queuedEvent.Parameters, queuedEvent.TimestampMicros);
                        analyticsService.SendEvent(requestFactory!.Build(ev), transportConfig!);
                    }
                    catch (Exception e)
                    {
                        logger.LogError($"GA4Analytics: Failed to send event '{queuedEvent.Name}'.", e);
                    }
                }
            }
        }
        catch (OperationCanceledException)
        {
            // Intentionally ignored
        }

        logger.LogInfo("GA4Analytics: ProcessQueueAsync ended.");
    }

    /// <summary>
    /// Common parameters are set first and the caller's parameters last. The values are recomputed
    /// for every event, except the cached download values and device info.
    /// </summary>
    private Event BuildEvent(string name, Dictionary<string, object>? parameters, long timestampMicros)
    {
        Event.Builder builder = new(name);
        _ = builder
            .SetParameter("module", Module)
            .SetParameter("device_id", deviceIdProvider.GetDeviceId())
            .SetParameter("days_after_first_open", daysSinceFirstStartup)
            .SetParameter("ab_test_group", abTestGroup ?? string.Empty)
            .SetParameter("channel", dimensionChannelNameProvider?.Get())
            .SetParameter("logged_in", msConnectService?.User?.IsLogged ?? false ? "yes" : "no")
            .SetParameter("app_version", ApplicationVersion.GetCurrentApplicationVersion().ToString())
            .SetParameter("application_id", appId)
            .SetParameter("updateChannel", updateChannel?.GetUpdateChannel().ToString())
            .SetParameter("deployment_type", deploymentContext.DeploymentType.ToString())
            .SetParameter("download_web_site", lazyDownloadWebSite.Value)
            .SetParameter("download_page_path", lazyDownloadPagePath.Value)
            .SetParameter("installation_source", DeviceInfo.InstallationSource);

        string? licenseLevel = LicenseLevel;
        if (licenseLevel is not null)
        {
            _ = builder.SetParameter("license_level", licenseLevel);
        }

        if (isDebugView)
        {
            _ = builder.SetParameter("debug_mode", 1);
        }

        if (parameters is null)
        {
            return builder.Build(timestampMicros);
        }

        foreach (KeyValuePair<string, object> pair in parameters)
        {
            _ = builder.SetParameter(pair.Key, pair.Value);
        }

        return builder.Build(timestampMicros);
    }

    /// <summary>
    /// User properties are fixed when the factory is built. Changes to the account, purchase or
    /// referrer show up only after the next config refresh rebuilds it.
    /// </summary>
    private EventRequestNS.Factory BuildRequestFactory()
    {
        return new EventRequestNS.Factory.FactoryBuilder()
            .SetClientId(lazyClientId.Value)
            .SetUserId(msConnectService.User.Account)
            .AddUserProperty("country", lazyCountry.Value)
            .AddUserProperty("language", lazyLanguage.Value)
            .AddUserProperty("referrer", referrerProvider.Referrer)
            .AddUserProperty("storage_tier", premiumState?.Purchase?.StorageTier.ToString())
            .AddUserProperty("storage_size", premiumState?.Purchase?.StorageSize.ToString())
            .AddUserProperty("os", DeviceInfo.OS)
            .AddUserProperty("os_version", DeviceInfo.WindowsVersion)
            .AddUserProperty("os_system_type", DeviceInfo.Is64BitOS ? "64-bit" : "32-bit")
            .AddUserProperty("manufacturer", DeviceInfo.Manufacturer)
            .AddUserProperty("model", DeviceInfo.Model)
            .AddUserProperty("device_form", DeviceInfo.Form)
            .AddUserProperty("screen_resolution", $"{DeviceInfo.ScreenWidth}x{DeviceInfo.ScreenHeight}")
            .Build();
    }

    /// <summary>
    /// Conditional("DEBUG") removes both the method and its calls from non-debug builds.
    /// </summary>
    [Conditional("DEBUG")]
    private static void AssertInsideProcessQueue()
    {
        Debug.Assert(insideProcessQueue.Value);
    }

    /// <summary>
    /// Each source is read in its own try, so one failure falls back to null without blocking the
    /// other. A null ga4Config gives an empty measurement id and secret through the properties.
    /// </summary>
    private void RefreshDataProviders()
    {
        try
        {
            abTestGroup = abTestGroupConfig?.ABTestGroup;
        }
        catch(Exception e)
        {
            abTestGroup = null;
            logger.LogError("GA4Analytics: Failed to read ABTestGroup.", e);
        }

        try
        {
            ga4Config = googleAnalyticsConfig?.GetAnalyticsConfig();
        }
        catch(Exception e)
        {
            ga4Config = null;
            logger.LogError("GA4Analytics: Failed to read analytics config.", e);
        }

        transportConfig = new TransportConfig(MeasurementID, ApiSecret, isDebugView);
        requestFactory = BuildRequestFactory();
    }

    /// <summary>
    /// The TryWrite result is ignored; it is false only after Dispose.
    /// </summary>
    private void EnqueueTrackingEvent(string name, Dictionary<string, object>? parameters, long timestampMicros)
        => eventsChannel.Writer.TryWrite(QueuedEvent.ForTrackingEvent(name, parameters, timestampMicros));

    private void EnqueuePause() => eventsChannel.Writer.TryWrite(QueuedEvent.ForPause());
    private void EnqueueResume() => eventsChannel.Writer.TryWrite(QueuedEvent.ForResume());

    /// <summary>
    /// Only sets the flag; the refresh itself happens on the loop at its next batch, so this
    /// handler's thread touches no other state.
    /// </summary>
    private void GoogleAnalyticsConfig_Changed(object? _, EventArgs __)
    {
        Interlocked.Exchange(ref configDirty, 1);
    }

    /// <summary>
    /// Blocks the loop until the country provider's result is available.
    /// </summary>
    private string? InitCountry() => countryCodeProvider.Provide().Result;

    private string InitClientId()
    {
        return InstallDataClientId.GetOrCreate(installDataRegistries, logger);
    }

    /// <summary>
    /// Lowercases the UI culture name, e.g. "en-US" becomes "en-us".
    /// </summary>
    private string? InitLanguage() => CultureInfo.CurrentUICulture.Name.ToLower();

    /// <summary>
    /// One struct covers three kinds of item: pause and resume items leave Name null and
    /// TimestampMicros at zero.
    /// </summary>
    private readonly record struct QueuedEvent
    {
        public string Name { get; init; }
        public Dictionary<string, object>? Parameters { get; init; }
        public long TimestampMicros { get; init; }
        public bool IsPause { get; init; }
        public bool IsResume { get; init; }

        public static QueuedEvent ForTrackingEvent(string name, Dictionary<string, object>? parameters, long timestampMicros)
            => new() { Name = name, Parameters = parameters, TimestampMicros = timestampMicros };

        public static QueuedEvent ForPause() => new() { IsPause = true };
        public static QueuedEvent ForResume() => new() { IsResume = true };
    }

    /// <summary>
    /// AsyncLocal is true only in the flow that ProcessQueueAsync set; it reads false everywhere
    /// else.
    /// </summary>
    private static readonly AsyncLocal<bool> insideProcessQueue = new AsyncLocal<bool>();
}
