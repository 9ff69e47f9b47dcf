/*
 * Builds one Request per event from a client id, user id and user properties fixed when the
 * Factory is built. FactoryBuilder skips user properties with null or empty values, and a repeated
 * name keeps the last value. Factory.Build copies that dictionary, so later builder calls don't
 * reach the Factory, and every request from one Factory shares the copy.
 */
using System.Collections.Generic;

namespace QuareFen.GA4Analytics.EventRequest;

public sealed class Factory
{
    private readonly string clientId;
    private readonly string userId;
    private readonly IReadOnlyDictionary<string, string> userProperties;

    private Factory(string clientId, string userId, IReadOnlyDictionary<string, string> userProperties)
    {
        this.clientId = clientId;
        this.userId = userId;
        this.userProperties = userProperties;
    }

    public Request Build(Event analyticsEvent)
    {
        return new Request(clientId, userId, userProperties, analyticsEvent);
    }

    public sealed class FactoryBuilder
    {
        private readonly Dictionary<string, string> userProperties = new Dictionary<string, string>();
        /// <summary>
        /// If SetClientId is never called, this stays null and is passed on as the client id.
        /// </summary>
        private string clientId;
        private string userId;

        public FactoryBuilder SetClientId(string clientId)
        {
            this.clientId = clientId;
            return this;
        }

        public FactoryBuilder SetUserId(string userId)
        {
            this.userId = userId;
            return this;
        }

        public FactoryBuilder AddUserProperty(string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                userProperties[name] = value;
            }

            return this;
        }

        public Factory Build()
        {
            return new Factory(clientId, userId, new Dictionary<string, string>(userProperties));
        }
    }
}
