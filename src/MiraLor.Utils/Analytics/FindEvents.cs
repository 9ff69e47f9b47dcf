/*
 * Event name for launching make-searchable from find. The value equals the field name.
 */
namespace MiraLor.Utils.Analytics;

public static class FindEvents
{
    public const string find_make_searchable_launch = nameof(find_make_searchable_launch);
}
