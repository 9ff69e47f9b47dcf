/*
 * Reads install-time data: download site and page, and a referrer that may be absent. It also
 * reads and writes the stored client id.
 */
#nullable enable
namespace QuareFen.Configuration.Installer;

public interface IInstallDataRegistries
{
    string ReadDownloadWebSite();

    string ReadDownloadPagePath();

    bool TryReadReferrer(out string? referrer);

    string? ReadClientId();

    void WriteClientId(string clientId);
}
