/*
 * Turns a page location into an absolute URI string under a fixed base.
 */
namespace MiraLor.Utils.Analytics;

using System;

public static class AnalyticsPageLocation
{
	public const string BaseUri = "https://app/";
	public static string Create(string location)
	{
		Uri combined = new Uri(new Uri(BaseUri), location);
		return combined.ToString();
	}
}
