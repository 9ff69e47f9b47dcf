/*
 * Trigger labels. From returns "title_bar" only for TitleBar, so every other enum value is
 * reported as "settings_menu".
 */
namespace MiraLor.Utils.Analytics;

internal static class TabsSwitchTriggers
{
    public const string SettingsMenu = "settings_menu";
    public const string TitleBar = "title_bar";

    public static string From(ViewModeSwitchTrigger trigger) =>
        trigger == ViewModeSwitchTrigger.TitleBar ? TitleBar : SettingsMenu;
}
