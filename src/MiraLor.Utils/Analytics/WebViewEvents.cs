namespace MiraLor.Utils.Analytics;

/// <summary>
/// Internal event name for switching to the web view, matching TrackSwitchToWebView.
/// </summary>
internal static class WebViewEvents
{
    public const string switch_to_web_view = nameof(switch_to_web_view);
}
