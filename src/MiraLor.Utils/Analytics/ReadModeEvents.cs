/*
 * The single event name for launching read mode.
 */
namespace MiraLor.Utils.Analytics;

public static class ReadModeEvents
{
    public const string read_mode_launch = nameof(read_mode_launch);
}
