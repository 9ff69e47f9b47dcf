/*
 * Holds the measurement id and API secret for the query string, and whether to post to the debug
 * validation path.
 */
namespace MiraLor.GA4Analytics;

public sealed record TransportConfig(string MeasurementId, string ApiSecret, bool Debug);
