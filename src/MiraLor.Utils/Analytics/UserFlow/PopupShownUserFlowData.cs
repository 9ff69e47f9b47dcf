using System;
using QuareFen.Monetization.Premium;

namespace MiraLor.Utils.Analytics;

public class PopupShownUserFlowData
{
    private readonly IPremiumState premiumState;

    /// <summary>
    /// Creates a new instance of the <see cref="PopupShownUserFlowData"/> class.
    /// </summary>
    /// <param name="triggeredBy">The view that the popup/banderol is part of.</param>
    /// <param name="screenName">The view that triggered showing the popup/banderol.</param>
    /// <param name="premiumState">The current premium state of the user.</param>
    public PopupShownUserFlowData(string triggeredBy, string screenName, IPremiumState premiumState)
        : this(Guid.NewGuid(), triggeredBy, screenName, "AutomaticEngagementDialog", premiumState)
    {
    }


    public PopupShownUserFlowData(Guid trackingId, string triggeredBy, string screenName, string hintType, IPremiumState premiumState)
    {
        TrackingId = trackingId;
        TriggeredBy = triggeredBy;
        ScreenName = screenName;
        HintType = hintType;
        this.premiumState = premiumState;
    }

    /// <summary>Gets the hint type.</summary>
    public string HintType { get; }

    /// <summary>Gets the view that the popup/banderol is part of.</summary>
    public string TriggeredBy { get; }

    /// <summary>
    /// Gets the view that triggered showing the popup/banderol.
    /// </summary>
    public string ScreenName { get; }

    public string UserType => premiumState.IsPremium ? "premium" : "free";

    public Guid TrackingId { get; }
}
