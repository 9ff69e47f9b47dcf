/*
 * Split flow event names for begin, launch, launch after choosing a folder, and finish. Each value
 * equals its field name.
 */
namespace MiraLor.Utils.Analytics;

public static class SplitEvents
{
    public const string split_begin = nameof(split_begin);
    public const string split_launch = nameof(split_launch);
    public const string split_launch_choose_folder = nameof(split_launch_choose_folder);
    public const string split_finish = nameof(split_finish);
}
