/*
 * Event names for the rate-us prompt being shown and clicked.
 */
namespace MiraLor.Utils.Analytics;

public static class RateUsEvents
{
    public const string rateus_shown = nameof(rateus_shown);
    public const string rateus_clicked = nameof(rateus_clicked);
}
