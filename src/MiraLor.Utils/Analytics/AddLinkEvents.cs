/*
 * Event names for the begin and launch steps of edit-link.
 */
namespace MiraLor.Utils.Analytics;

public static class AddLinkEvents
{
    public const string editlink_begin = nameof(editlink_begin);
    public const string editlink_launch = nameof(editlink_launch);
}
