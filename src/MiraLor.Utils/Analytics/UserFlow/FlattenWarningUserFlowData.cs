/*
 * Fixed labels for the fill-and-sign save warning, plus a Guid created once per instance. Only
 * UserType varies, and it is worked out each time it is read.
 */
using System;
using QuareFen.Monetization.Premium;

namespace MiraLor.Utils.Analytics;

public class FlattenWarningUserFlowData
{
    private readonly IPremiumState premiumState;

    public Guid TrackingId { get; } = Guid.NewGuid();

    public FlattenWarningUserFlowData(IPremiumState premiumState)
    {
        this.premiumState = premiumState;
    }

    public string TriggeredBy => "FillAndSignForm";

    public string HintType => "AutomaticEngagementDialog";

    public string Label => "SaveFormWarning";

    /// <summary>
    /// IsPremium is read on every access, so a premium change after construction shows up here.
    /// premiumState must be non-null, or reading this throws.
    /// </summary>
    public string UserType => premiumState.IsPremium ? "premium" : "free";
}
