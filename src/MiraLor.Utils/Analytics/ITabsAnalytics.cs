/*
 * Declares the analytics hook for switching between tabs and windowed view.
 */
namespace MiraLor.Utils.Analytics;

public interface ITabsAnalytics
{
    void TrackViewModeSwitched(bool toTabs, ViewModeSwitchTrigger trigger);
}
