/*
 * Returns the stored client id if it is not null or empty. Otherwise it builds one as a random
 * number from 1000000000 to 9999999999, a dot and the current Unix time in seconds, then stores
 * and returns it. If the write fails, the error is logged and the new id is still returned, so a
 * later call creates a different one.
 */
#nullable enable
using System;
using QuareFen.Core.Contracts.Interfaces;

namespace QuareFen.Configuration.Installer;

public static class InstallDataClientId
{
    public static string GetOrCreate(IInstallDataRegistries installDataRegistries, ILogger logger)
    {
        string? storedClientId = installDataRegistries.ReadClientId();
        if (!string.IsNullOrEmpty(storedClientId))
        {
            return storedClientId;
        }

        string clientId = $"{Random.Shared.NextInt64(1_000_000_000, 10_000_000_000)}.{DateTimeOffset.UtcNow.ToUnixTimeSeconds()}";
        logger.LogInfo($"GA4Analytics: Created client id {clientId}.");

        try
        {
            installDataRegistries.WriteClientId(clientId);
        }
        catch (Exception e)
        {
            logger.LogError("GA4Analytics: Failed to store client id.", e);
        }

        return clientId;
    }
}
