// Stand-in for the Google Analytics 4 Measurement Protocol collector: an HttpListener on 127.0.0.1
// that takes /mp/collect and /debug/mp/collect POSTs, keeps and prints each event it receives and,
// on the debug path, answers with the validation messages that it finds in the body.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace Stubs;

public sealed class Ga4Collector : IDisposable
{
    private readonly HttpListener listener = new HttpListener();
    private readonly List<ReceivedEvent> events = new List<ReceivedEvent>();

    public Ga4Collector()
    {
        TcpListener portFinder = new TcpListener(IPAddress.Loopback, 0);
        portFinder.Start();
        int port = ((IPEndPoint)portFinder.LocalEndpoint).Port;
        portFinder.Stop();

        Endpoint = $"http://127.0.0.1:{port}";
        listener.Prefixes.Add(Endpoint + "/");
        listener.Start();
        _ = ListenAsync();
    }

    public string Endpoint { get; }

    /// <summary>Waits until the collector has received <paramref name="count"/> events, and returns all it has.</summary>
    public IReadOnlyList<ReceivedEvent> WaitForEvents(int count, TimeSpan timeout)
    {
        DateTime deadline = DateTime.UtcNow + timeout;
        lock (events)
        {
            while (events.Count < count)
            {
                TimeSpan left = deadline - DateTime.UtcNow;
                if (left <= TimeSpan.Zero || !Monitor.Wait(events, left))
                {
                    throw new TimeoutException($"The GA4 collector received {events.Count} of {count} events.");
                }
            }

            return events.ToArray();
        }
    }

    public void Dispose()
    {
        listener.Close();
    }

    private async Task ListenAsync()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = await listener.GetContextAsync();
            }
            catch (Exception e) when (e is HttpListenerException or ObjectDisposedException)
            {
                return;
            }

            Collect(context);
        }
    }

    private void Collect(HttpListenerContext context)
    {
        string path = context.Request.Url!.AbsolutePath;
        if (context.Request.HttpMethod != "POST" || (path != "/mp/collect" && path != "/debug/mp/collect"))
        {
            context.Response.StatusCode = 404;
            context.Response.Close();
            return;
        }

        using StreamReader reader = new StreamReader(context.Request.InputStream);
        JsonObject body = JsonNode.Parse(reader.ReadToEnd())!.AsObject();
        JsonArray validationMessages = new JsonArray();
        // Only a missing client_id and nameless events are reported here, always as
        // VALUE_REQUIRED. Google's validation server also checks names, reserved words and length
        // limits.
        if (string.IsNullOrEmpty((string?)body["client_id"]))
        {
            validationMessages.Add(ValidationMessage("client_id", "client_id is required."));
        }

        // Events posted to the debug path are kept and counted here too, whereas Google's
        // validation server does not record them in reports.
        foreach (JsonNode? eventNode in body["events"]?.AsArray() ?? new JsonArray())
        {
            string? name = (string?)eventNode?["name"];
            if (string.IsNullOrEmpty(name))
            {
                validationMessages.Add(ValidationMessage("events.name", "An event has no name."));
                continue;
            }

            ReceivedEvent received = new ReceivedEvent(path, context.Request.QueryString["measurement_id"],
                context.Request.QueryString["api_secret"], (string?)body["client_id"], (string?)body["user_id"],
                body["user_properties"]?.AsObject() ?? new JsonObject(), name, eventNode!["params"]?.AsObject() ?? new JsonObject());
            Console.WriteLine($"GA4 collector <- {name} {received.Params.ToJsonString()}");
            lock (events)
            {
                events.Add(received);
                Monitor.PulseAll(events);
            }
        }

        if (path == "/debug/mp/collect")
        {
            byte[] answer = Encoding.UTF8.GetBytes(new JsonObject { ["validationMessages"] = validationMessages }.ToJsonString());
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(answer);
        }
        else
        {
            context.Response.StatusCode = 204;
        }

        context.Response.Close();
    }

    private static JsonObject ValidationMessage(string fieldPath, string description)
    {
        return new JsonObject
        {
            ["fieldPath"] = fieldPath,
            ["description"] = description,
            ["validationCode"] = "VALUE_REQUIRED"
        };
    }

    public sealed record ReceivedEvent(string Path, string? MeasurementId, string? ApiSecret, string? ClientId,
        string? UserId, JsonObject UserProperties, string Name, JsonObject Params);
}
