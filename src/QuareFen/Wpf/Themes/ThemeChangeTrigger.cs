namespace QuareFen.Wpf.Themes;

/// <summary>
/// Says why the app theme changed; SettingsChange is sent as application_settings.
/// </summary>
public enum ThemeChangeTrigger
{
    AppStart,
    ThemeChange,
    SettingsChange,
    SystemSettingsChange
}
