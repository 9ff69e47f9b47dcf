/*
 * Says why the document theme changed; the value goes out through ToEventParameterValue.
 */
namespace QuareFen.Wpf.Themes;

public enum DocumentThemeChangeTrigger
{
    AppStart,
    ApplicationThemeChange,
    DocumentThemeChange,
    SettingsChange
}
