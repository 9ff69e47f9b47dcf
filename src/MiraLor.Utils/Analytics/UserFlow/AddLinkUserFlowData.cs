/*
 * Carries an add-link trigger and a Guid created once per instance. Begin and launch calls given
 * the same object share that TrackingId.
 */
using System;

namespace MiraLor.Utils.Analytics;

public class AddLinkUserFlowData
{
    public Guid TrackingId { get; } = Guid.NewGuid();

    public AddLinkUserFlowData(string triggeredBy)
    {
        TriggeredBy = triggeredBy;
    }

    public string TriggeredBy { get; }
}
