/*
 * Holds the GA4 measurement id and api secret that each request carries.
 */
namespace OfficeSuite.TagManager.GoogleAnalytics;

public class GoogleAnalyticsConfiguration
{
    public string MeasurementID { get; set; }

    public string ApiSecret { get; set; }
}
