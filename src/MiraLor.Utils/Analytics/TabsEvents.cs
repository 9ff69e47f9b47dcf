/*
 * Internal event name for switching between tabbed and windowed view modes.
 */
namespace MiraLor.Utils.Analytics;

internal static class TabsEvents
{
    public const string ViewModeSwitched = "view_mode_switched";
}
