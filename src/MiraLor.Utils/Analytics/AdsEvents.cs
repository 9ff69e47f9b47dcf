/*
 * Internal event names for ad banner impressions and link opens.
 */
namespace MiraLor.Utils.Analytics;

internal static class AdsEvents
{
    public const string adbanner_open_link = nameof(adbanner_open_link);
    public const string adbanner_shown = nameof(adbanner_shown);
}
