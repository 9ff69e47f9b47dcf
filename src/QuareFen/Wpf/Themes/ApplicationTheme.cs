/*
 * Light or dark theme, sent lowercased in theme events.
 */
namespace QuareFen.Wpf.Themes;

public enum ApplicationTheme
{
    Light,
    Dark
}
