/*
 * Maps each document theme change trigger to a snake-case parameter value. SettingsChange becomes
 * "settings", and any value not listed yields "unknown".
 */
using QuareFen.Wpf.Themes;

namespace MiraLor.Utils.Analytics.Themes;

internal static class DocumentThemeChangeTriggerAnaliticsExtensions
{
    public static string ToEventParameterValue(this DocumentThemeChangeTrigger trigger)
    {
        // The discard arm makes the switch total, so an enum member added later reports "unknown"
        // instead of throwing.
        return trigger switch
        {
            DocumentThemeChangeTrigger.AppStart => "app_start",
            DocumentThemeChangeTrigger.ApplicationThemeChange => "application_theme_change",
            DocumentThemeChangeTrigger.DocumentThemeChange => "document_theme_change",
            DocumentThemeChangeTrigger.SettingsChange => "settings",
            _ => "unknown"
        };
    }
}
