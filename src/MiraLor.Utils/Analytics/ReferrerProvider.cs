/*
 * Reads the install referrer once from the install-data registries at construction and returns
 * that value unchanged afterwards.
 */
#nullable enable
using QuareFen.Configuration.Installer;

namespace MiraLor.Utils.Analytics;

public sealed class ReferrerProvider : IReferrerProvider
{
    private readonly string? referrer;

    public ReferrerProvider(IInstallDataRegistries installDataRegistries)
    {
        // The success result is ignored; the referrer is whatever out value the read leaves,
        // possibly null.
        installDataRegistries.TryReadReferrer(out string? referrer);
        this.referrer = referrer;
    } 

    public string? Referrer => referrer;
}
