/*
 * Holds a trigger string and a Guid created once per instance. The make-searchable and scan
 * tracking methods accept it.
 */
using System;

namespace MiraLor.Utils.Analytics;

public class TriggeredByUserFlowData
{
    public Guid TrackingId { get; } = Guid.NewGuid();

    public TriggeredByUserFlowData(string triggeredBy)
    {
        TriggeredBy = triggeredBy;
    }

    public string TriggeredBy { get; }
}
