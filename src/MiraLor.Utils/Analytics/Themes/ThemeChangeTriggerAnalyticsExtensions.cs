/*
 * Maps application theme change triggers to parameter values. SettingsChange becomes
 * "application_settings", SystemSettingsChange becomes "system_settings", and anything else
 * becomes "unknown".
 */
using QuareFen.Wpf.Themes;

namespace MiraLor.Utils.Analytics.Themes;

internal static class ThemeChangeTriggerAnalyticsExtensions
{
    public static string ToEventParameterValue(this ThemeChangeTrigger trigger)
    {
        // Unlisted members fall through to "unknown" rather than throwing.
        return trigger switch
        {
            ThemeChangeTrigger.AppStart => "app_start",
            ThemeChangeTrigger.ThemeChange => "theme_change",
            ThemeChangeTrigger.SettingsChange => "application_settings",
            ThemeChangeTrigger.SystemSettingsChange => "system_settings",
            _ => "unknown"
        };
    }
}
