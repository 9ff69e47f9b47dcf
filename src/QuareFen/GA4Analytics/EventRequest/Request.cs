/*
 * Turns a client id, optional user id, user properties and one Event into the Measurement Protocol
 * JSON body. It is created by Factory.Build through the internal constructor. AnalyticsService
 * calls ToJson, adds engagement_time_msec to the event's params and posts the result.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace QuareFen.GA4Analytics.EventRequest;

/// <summary>
/// One GA4 Measurement Protocol request that carries one event.
/// </summary>
public sealed class Request
{
    private readonly string clientId;
    private readonly string userId;
    private readonly IReadOnlyDictionary<string, string> userProperties;
    private readonly Event analyticsEvent;

    internal Request(string clientId, string userId, IReadOnlyDictionary<string, string> userProperties, Event analyticsEvent)
    {
        this.clientId = clientId;
        this.userId = userId;
        this.userProperties = userProperties;
        this.analyticsEvent = analyticsEvent;
    }

    /// <summary>
    /// Gets the Measurement Protocol JSON body of this request.
    /// </summary>
    public JsonObject ToJson()
    {
        JsonObject body = new JsonObject { ["client_id"] = clientId };
        // A null or empty user id leaves user_id out of the body entirely.
        if (!string.IsNullOrEmpty(userId))
        {
            body["user_id"] = userId;
        }

        body["timestamp_micros"] = analyticsEvent.TimestampMicros;

        // With no user properties the key is left out. Each value is wrapped as an object, so
        // ("plan", "free") becomes "plan": {"value": "free"}.
        if (userProperties.Count > 0)
        {
            JsonObject properties = new JsonObject();
            foreach (KeyValuePair<string, string> property in userProperties)
            {
                properties[property.Key] = new JsonObject { ["value"] = property.Value };
            }

            body["user_properties"] = properties;
        }

        JsonObject parameters = new JsonObject();
        foreach (KeyValuePair<string, object> parameter in analyticsEvent.Parameters)
        {
            // Values are serialized by their runtime type, so a boxed int 3 becomes the number 3
            // and "pdf" a JSON string. Event.Builder drops nulls, so GetType here always has a
            // value to call on.
            parameters[parameter.Key] = JsonSerializer.SerializeToNode(parameter.Value, parameter.Value.GetType());
        }

        // The events array always holds exactly one element, the wrapped event.
        body["events"] = new JsonArray(new JsonObject { ["name"] = analyticsEvent.Name, ["params"] = parameters });
        return body;
    }
}
