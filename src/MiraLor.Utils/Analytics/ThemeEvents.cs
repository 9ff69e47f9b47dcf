/*
 * Internal event names for applying the application theme and the document theme.
 */
namespace MiraLor.Utils.Analytics;

internal static class ThemeEvents
{
    public const string theme_applied = "theme_applied";
    public const string theme_document_applied = "theme_document_applied";
}
