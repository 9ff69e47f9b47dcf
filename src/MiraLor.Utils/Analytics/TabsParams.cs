/*
 * Internal keys for view mode switch events: previous mode, new mode, switch trigger and file open
 * mode.
 */
namespace MiraLor.Utils.Analytics;

internal static class TabsParams
{
    public const string PreviousMode = "previous_mode";
    public const string NewMode = "new_mode";
    public const string SwitchTrigger = "switch_trigger";
    public const string FileOpenMode = "file_open_mode";
}
