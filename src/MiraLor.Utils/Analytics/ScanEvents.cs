/*
 * Event names for the begin and launch steps of scanning.
 */
namespace MiraLor.Utils.Analytics;

public static class ScanEvents
{
    public const string scan_begin = nameof(scan_begin);
    public const string scan_launch = nameof(scan_launch);
}
