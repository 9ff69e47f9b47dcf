/*
 * Declares events for a web card being shown, clicked and closed, each tied to a tracking id, plus
 * the web view runtime version.
 */
using System;

namespace MiraLor.Utils.Analytics;

public interface IWebCardAnalytics
{
    void TrackWebCardShown(string triggeredBy, Guid trackingId);

    void TrackWebCardButtonClicked(string triggeredBy, Guid trackingId);

    void TrackWebCardClosed(string triggeredBy, Guid trackingId);

    void TrackWebView2RuntimeVersion(string version);
}
