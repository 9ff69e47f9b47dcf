/*
 * Event names for a popup being shown, clicked or closed automatically. Each value equals its
 * field name.
 */
namespace MiraLor.Utils.Analytics;

public static class PopupEvents
{
    public const string popup_shown = nameof(popup_shown);
    public const string popup_clicked = nameof(popup_clicked);
    public const string popup_auto_close = nameof(popup_auto_close);
}
