/*
 * Sends a built Measurement Protocol request, and pauses or resumes engagement timing.
 */
using QuareFen.GA4Analytics.EventRequest;

namespace MiraLor.GA4Analytics;

public interface IAnalyticsService
{
    void SendEvent(Request request, TransportConfig transportConfig);

    void PauseTracking();

    void ResumeTracking();
}
