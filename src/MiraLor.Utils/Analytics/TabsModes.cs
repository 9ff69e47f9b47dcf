/*
 * Mode labels. From maps true to "tabs" and false to "windowed".
 */
namespace MiraLor.Utils.Analytics;

internal static class TabsModes
{
    public const string Tabs = "tabs";
    public const string Windowed = "windowed";

    public static string From(bool inTabs) => inTabs ? Tabs : Windowed;
}
