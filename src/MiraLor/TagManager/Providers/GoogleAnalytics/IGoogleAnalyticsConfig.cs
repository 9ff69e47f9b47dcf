/*
 * Gives the GA4 measurement settings, with a Changed event for when they are replaced.
 */
using System;
using OfficeSuite.TagManager.GoogleAnalytics;

namespace MiraLor.TagManager.Providers.GoogleAnalytics;

public interface IGoogleAnalyticsConfig
{
    event EventHandler Changed;

    GoogleAnalyticsConfiguration GetAnalyticsConfig();
}
