/*
 * Lists where a view mode switch started; the value is sent in snake case as switch_trigger.
 */
namespace MiraLor.Utils.Analytics;

public enum ViewModeSwitchTrigger
{
    SettingsMenu,
    TitleBar
}
