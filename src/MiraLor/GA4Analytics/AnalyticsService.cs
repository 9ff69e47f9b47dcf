/*
 * Posts each request's JSON body to the endpoint's /mp/collect path, or /debug/mp/collect in debug
 * mode, with measurement id and API secret escaped into the query string. Before sending, it gives
 * every event engagement_time_msec from a stopwatch. The stopwatch starts with the service, stops
 * on PauseTracking, resumes on ResumeTracking and is zeroed by each send.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using QuareFen.Core.Contracts.Interfaces;
using QuareFen.GA4Analytics.EventRequest;

namespace MiraLor.GA4Analytics;

/// <summary>
/// Sends GA4 events through the Measurement Protocol.
/// </summary>
public sealed class AnalyticsService : IAnalyticsService
{
    public const string DefaultEndpoint = "https://www.google-analytics.com";

    private readonly ILogger logger;
    private readonly string endpoint;
    private readonly HttpClient httpClient = new HttpClient();
    private readonly Stopwatch engagementClock = Stopwatch.StartNew();

    public AnalyticsService(ILogger logger, string endpoint = DefaultEndpoint)
    {
        this.logger = logger;
        this.endpoint = endpoint.TrimEnd('/');
    }

    public void SendEvent(Request request, TransportConfig transportConfig)
    {
        JsonObject body = request.ToJson();
        // This is read once per request, so all events in one body carry the same value.
        long engagementTimeMsec = TakeEngagementTime();
        foreach (JsonNode eventNode in body["events"].AsArray())
        {
            eventNode["params"]["engagement_time_msec"] = engagementTimeMsec;
        }

        string path = transportConfig.Debug ? "/debug/mp/collect" : "/mp/collect";
        string url = $"{endpoint}{path}?measurement_id={Uri.EscapeDataString(transportConfig.MeasurementId)}"
            + $"&api_secret={Uri.EscapeDataString(transportConfig.ApiSecret)}";

        using HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, url)
        {
            Content = new StringContent(body.ToJsonString(), Encoding.UTF8, "application/json")
        };
        using HttpResponseMessage response = httpClient.Send(message);
        // The answer is logged before EnsureSuccessStatusCode, so it appears even for an error
        // status.
        if (transportConfig.Debug)
        {
            using StreamReader reader = new StreamReader(response.Content.ReadAsStream());
            logger.LogInfo($"GA4Analytics: Validation answer: {reader.ReadToEnd()}");
        }

        response.EnsureSuccessStatusCode();
    }

    public void PauseTracking()
    {
        engagementClock.Stop();
    }

    public void ResumeTracking()
    {
        engagementClock.Start();
    }

    /// <summary>
    /// Returns the elapsed time and zeroes the clock but keeps its running state. A running clock
    /// at 1500 ms returns 1500 and runs on from 0. A paused one at 800 returns 800 and stays at 0
    /// until ResumeTracking.
    /// </summary>
    private long TakeEngagementTime()
    {
        long engagementTimeMsec = engagementClock.ElapsedMilliseconds;
        if (engagementClock.IsRunning)
        {
            engagementClock.Restart();
        }
        else
        {
            engagementClock.Reset();
        }

        return engagementTimeMsec;
    }
}
