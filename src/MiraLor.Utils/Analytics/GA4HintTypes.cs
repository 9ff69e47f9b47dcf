/*
 * Fixed hint type labels in mixed case, such as "winback dialog" or "Comparison table". Unlike the
 * nameof-based event classes, each value is a literal that can differ from its field name.
 */
namespace MiraLor.Utils.Analytics;

public static class GA4HintTypes
{
    public const string WinbackBanderol = "winback banderol";
    public const string WinbackDialog = "winback dialog";
    public const string WinbackNotification = "winback notification";
    public const string WinbackPromoNotification = "winback promo notification";
    public const string ComparisonTable = "Comparison table";
    public const string WelcomeScreen = "Welcome screen";
    /// <summary>
    /// WelcomeScreen2023 is a separate value from WelcomeScreen, so the two stay distinct.
    /// </summary>
    public const string WelcomeScreen2023 = "Welcome screen 2023";
    public const string NoHint = "no hint";
    public const string Sidepanel = "Sidepanel";
    public const string Auto = "auto";
    public const string ButtonClick = "buttonclick";
    /// <summary>
    /// The value is "Notification complete order", which does not follow the field name. When
    /// tracing a hint type, search by the string value.
    /// </summary>
    public const string PurchaseNotification = "Notification complete order";
    public const string CustomPromoNotification = "Custom promotion notification";
    public const string MultiplePlans = "Multiple plans";
    public const string ComparisonTablePerModule = "Comparison table per module";
    public const string WinbackPromoDialog = "winback promo dialog";
    public const string WinbackPromoBanderol = "winback promo banderol";
    public const string AutoTrialActiveDialog = "auto trial active dialog";
    public const string AutoTrialEndedDialog = "auto trial ended dialog";
    public const string OneOffUpsell = "one off upsell";
}
