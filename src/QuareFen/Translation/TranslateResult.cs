/*
 * Says whether the translation was downloaded; the value is sent lowercased as
 * translation_downloaded.
 */
namespace QuareFen.Translation;

public enum TranslateResult
{
    NotDownloaded,
    Downloaded
}
