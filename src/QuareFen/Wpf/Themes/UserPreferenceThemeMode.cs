/*
 * Lists theme preference modes; System is sent as system.
 */
namespace QuareFen.Wpf.Themes;

public enum UserPreferenceThemeMode
{
    System
}
