/*
 * Internal parameter keys for theme events. All but one equal their field names;
 * theme_user_preference maps to the literal "theme_user_preferance".
 */
namespace MiraLor.Utils.Analytics;

internal static class ThemeEventParameters
{
    public const string theme = nameof(theme);
    public const string theme_user_preference = "theme_user_preferance";
    public const string trigger = nameof(trigger);
    public const string theme_document = nameof(theme_document);
    public const string theme_application = nameof(theme_application);
}
