/*
 * Home banner event names. Each value is a literal that differs from its field name.
 */
namespace MiraLor.Utils.Analytics;

public static class HomeBannerEvents
{
    public const string homebanner_shown = "home_banner_impression";
    public const string homebanner_clicked = "home_banner_click";
}
