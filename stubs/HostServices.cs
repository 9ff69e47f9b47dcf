// Stand-ins for the host application's services that AnalyticsClient is handed: the app's logger,
// the Tag Manager remote config, the MSConnect sign-in service, the billing state, the Windows
// install data, the device and deployment information, the country, the update channel and the
// partner. Plain in-process replacements, so that the library can run outside the desktop app.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using MiraLor.ABTests;
using MiraLor.AutoUpdate;
using MiraLor.Partners;
using MiraLor.TagManager.Providers.GoogleAnalytics;
using OfficeSuite.TagManager.GoogleAnalytics;
using QuareFen.Configuration.Installer;
using QuareFen.Core.Contracts.DeviceIdentification;
using QuareFen.Core.Contracts.Interfaces;
using QuareFen.Monetization;
using QuareFen.Monetization.Premium;
using QuareFen.MSConnect;
using QuareFen.MSConnect.Data;
using QuareFen.Windows;

namespace Stubs;

/// <summary>The app's logger: writes each line to the console and keeps it.</summary>
public sealed class ConsoleLogger : ILogger
{
    private readonly List<string> lines = new List<string>();

    public IReadOnlyList<string> Lines
    {
        get
        {
            lock (lines)
            {
                return lines.ToArray();
            }
        }
    }

    public void LogInfo(string message) => Write($"INFO  {message}");

    public void LogError(Exception exception) => Write($"ERROR {exception.Message}");

    public void LogError(string message, Exception exception) => Write($"ERROR {message} {exception.Message}");

    private void Write(string line)
    {
        lock (lines)
        {
            lines.Add(line);
        }

        Console.WriteLine(line);
    }
}

/// <summary>The Tag Manager remote config: GA4 measurement id, api secret and AB test group.</summary>
public sealed class TagManagerConfig : IGoogleAnalyticsConfig, IABTestGroup
{
    private GoogleAnalyticsConfiguration configuration = new GoogleAnalyticsConfiguration();

    public TagManagerConfig(string measurementId, string apiSecret, string? abTestGroup)
    {
        Set(measurementId, apiSecret, abTestGroup);
    }

    public event EventHandler? Changed;

    public string? ABTestGroup { get; private set; }

    public GoogleAnalyticsConfiguration GetAnalyticsConfig() => configuration;

    public void Set(string measurementId, string apiSecret, string? abTestGroup)
    {
        configuration = new GoogleAnalyticsConfiguration { MeasurementID = measurementId, ApiSecret = apiSecret };
        ABTestGroup = abTestGroup;
        Changed?.Invoke(this, EventArgs.Empty);
    }
}

/// <summary>The MSConnect sign-in service: its cache is loaded and nobody is signed in.</summary>
public sealed class SignedOutMSConnectService : IMSConnectService
{
    public Task CacheLoaded => Task.CompletedTask;

    public User User { get; } = new User();

    public DateTime? LastCheckForFeatures { get; set; }

    public ChannelProduct ChannelProduct { get; } = new ChannelProduct();
}

/// <summary>The billing state: free and unpaid; only a test's own call sets premium or trial.</summary>
public sealed class UnpaidPremiumState : IPremiumState
{
    public bool IsPremium { get; set; }

    public bool InTrial { get; set; }

    public Purchase? Purchase => null;
}

/// <summary>The Windows install data registries, kept in memory.</summary>
public sealed class InMemoryInstallDataRegistries : IInstallDataRegistries
{
    public string DownloadWebSite { get; set; } = string.Empty;

    public string DownloadPagePath { get; set; } = string.Empty;

    public string? Referrer { get; set; }

    public string? ClientId { get; set; }

    public string ReadDownloadWebSite() => DownloadWebSite;

    public string ReadDownloadPagePath() => DownloadPagePath;

    public bool TryReadReferrer(out string? referrer)
    {
        referrer = Referrer;
        return referrer is not null;
    }

    public string? ReadClientId() => ClientId;

    public void WriteClientId(string clientId) => ClientId = clientId;
}

/// <summary>The Windows device information, read from this machine's runtime.</summary>
public sealed class MachineDeviceInfoLoader : IDeviceInfoLoader
{
    private readonly string installationSource;

    public MachineDeviceInfoLoader(string installationSource)
    {
        this.installationSource = installationSource;
    }

    public DeviceInfo2 Load() => new DeviceInfo2
    {
        InstallationSource = installationSource,
        OS = RuntimeInformation.OSDescription,
        WindowsVersion = Environment.OSVersion.Version.ToString(),
        Is64BitOS = Environment.Is64BitOperatingSystem,
        Model = Environment.MachineName
    };
}

/// <summary>The device id provider: the id that the host gives it.</summary>
public sealed class DeviceIdProvider : IDeviceIdProvider
{
    private readonly string deviceId;

    public DeviceIdProvider(string deviceId)
    {
        this.deviceId = deviceId;
    }

    public string GetDeviceId() => deviceId;
}

/// <summary>The deployment context of an installed app.</summary>
public sealed class DeploymentContext : IDeploymentContext
{
    public DeploymentType DeploymentType => DeploymentType.Exe;
}

/// <summary>The country code provider: this machine's current region.</summary>
public sealed class CurrentRegionCountryCodeProvider : ICountryCodeProvider
{
    public Task<string?> Provide() => Task.FromResult<string?>(RegionInfo.CurrentRegion.TwoLetterISORegionName);
}

/// <summary>The auto-update settings: the stable channel.</summary>
public sealed class StableUpdateChannel : IUpdateChannel
{
    public UpdateChannel GetUpdateChannel() => UpdateChannel.Stable;
}

/// <summary>The partner build information: a partner name, or none.</summary>
public sealed class PartnerProvider : IPartnerProvider
{
    public string? PartnerName { get; set; }

    public bool TryProvide(out string? partnerName)
    {
        partnerName = PartnerName;
        return partnerName is not null;
    }
}
