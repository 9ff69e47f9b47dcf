/*
 * Immutable values for one split flow: tracking Guid, trigger, chosen option and option value.
 * Unlike the other flow data classes, the caller supplies the Guid.
 */
using System;

namespace MiraLor.Utils.Analytics;

public class SplitDocumentUserFlowData
{
    public SplitDocumentUserFlowData(Guid trackingId, string triggeredBy, string option, string optionValue)
    {
        TrackingId = trackingId;
        TriggeredBy = triggeredBy;
        Option = option;
        OptionValue = optionValue;
    }

    public Guid TrackingId { get; }

    public string TriggeredBy { get; }

    public string Option { get; }

    public string OptionValue { get; }
}
