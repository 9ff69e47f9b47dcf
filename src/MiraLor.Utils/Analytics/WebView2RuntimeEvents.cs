/*
 * Event names for sending the WebView2 runtime version and for its card being shown, clicked or
 * closed.
 */
namespace MiraLor.Utils.Analytics;

public static class WebView2RuntimeEvents
{
    public const string send_version = nameof(send_version);
    public const string card_shown = nameof(card_shown);
    public const string card_clicked = nameof(card_clicked);
    public const string card_closed = nameof(card_closed);
}
