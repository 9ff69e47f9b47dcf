/*
 * Holds an immutable event name, parameters and microsecond timestamp. The constructor is private,
 * so events are made only through Builder. Builder drops null values, and a repeated name keeps
 * the last value. Build copies the dictionary, so later SetParameter calls don't change events
 * already built.
 */
using System.Collections.Generic;

namespace QuareFen.GA4Analytics;

public sealed class Event
{
    private Event(string name, IReadOnlyDictionary<string, object> parameters, long timestampMicros)
    {
        Name = name;
        Parameters = parameters;
        TimestampMicros = timestampMicros;
    }

    public string Name { get; }

    public IReadOnlyDictionary<string, object> Parameters { get; }

    public long TimestampMicros { get; }

    public sealed class Builder
    {
        private readonly string name;
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public Builder(string name)
        {
            this.name = name;
        }

        public Builder SetParameter(string parameterName, object value)
        {
            if (value is not null)
            {
                parameters[parameterName] = value;
            }

            return this;
        }

        public Event Build(long timestampMicros)
        {
            return new Event(name, new Dictionary<string, object>(parameters), timestampMicros);
        }
    }
}
