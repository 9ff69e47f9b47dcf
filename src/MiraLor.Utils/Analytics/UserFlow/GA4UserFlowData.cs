using System;

namespace MiraLor.Utils.Analytics;

public class GA4UserFlowData
{
    public GA4UserFlowData(string hintType, string triggeredBy, string flow, string screenName)
    {
        HintType = hintType;
        TriggeredBy = triggeredBy;
        Flow = flow;
        ScreenName = screenName;
        // Every instance, including GetEmpty, gets a new random id; the public setter can
        // overwrite it later.
        TrackingId = Guid.NewGuid();
    }

    public GA4UserFlowData(string hintType, string triggeredBy, string flow)
    :this(hintType, triggeredBy, flow, string.Empty)
    {
    }

    public GA4UserFlowData(string hintType, string triggeredBy)
        : this(hintType, triggeredBy, string.Empty, string.Empty)
    {
    }

    /// <summary>
    /// Enum values are stored by member name, e.g. TriggeredBySource.not_set becomes "not_set".
    /// </summary>
    public GA4UserFlowData(string hintType, TriggeredBySource triggeredBy, string flow, string screenName)
        : this(hintType, triggeredBy.ToString(), flow, screenName)
    {
    }

    public GA4UserFlowData(string hintType, TriggeredBySource triggeredBy)
        : this(hintType, triggeredBy.ToString(), string.Empty, string.Empty)
    {
    }

    public GA4UserFlowData(TriggeredBySource triggeredBy)
        : this("no hint", triggeredBy.ToString(), string.Empty, string.Empty)
    {
    }

    /// <summary>
    /// The hint is empty here, unlike the "no hint" text of the TriggeredBySource-only overload.
    /// </summary>
    public GA4UserFlowData(TriggeredBySource triggeredBy, string flow)
        : this(string.Empty, triggeredBy.ToString(), flow, string.Empty)
    {

    }

    /// <summary>
    /// Gets the hint type.
    /// </summary>
    public string HintType { get; protected set; }

    /// <summary>
    /// Gets the triggered by.
    /// </summary>
    public string TriggeredBy { get; }

    /// <summary>
    /// Gets the flow.
    /// </summary>
    public string Flow { get; protected set; }

    /// <summary>
    /// Gets the tracking ID.
    /// </summary>
    public Guid TrackingId { get; set; }

    /// <summary>
    /// Gets the screen name.
    /// </summary>
    public string ScreenName { get; protected set; }

    /// <summary> 
    /// Returns true if hint type is neither empty nor "no hint".
    /// </summary>
    public bool IsHintSet()
    {
        return !string.IsNullOrWhiteSpace(HintType) && HintType != GA4HintTypes.NoHint;
    }

    /// <summary> 
    /// Returns true if flow is not empty.
    /// </summary>
    public bool IsFlowSet()
    {
        return !string.IsNullOrWhiteSpace(Flow);
    }

    /// <summary>   
    /// Adds hint type if it wasn't set. Returns <see langword="true"/> if hint type was added.
    /// </summary>
    /// <param name="hintType">The hint type.</param>
    public bool TryAddHintType(string hintType)
    {
        // A blank hint or GA4HintTypes.NoHint counts as unset, so a placeholder hint can still be
        // replaced; passing the current value returns false.
        if (!IsHintSet() && HintType != hintType)
        {
            HintType = hintType;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Adds flow if it wasn't set. Returns <see langword="true"/> if flow was added.
    /// </summary>
    /// <param name="flow">The flow.</param>
    public bool TryAddFlow(string flow)
    {
        if (!IsFlowSet() && Flow != flow)
        {
            Flow = flow;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Adds the screen name if it wasn't set.
    /// </summary>
    /// <param name="screenName">Name of the screen.</param>
    public bool TryAddScreenName(string screenName)
    {
        // Unlike hint and flow, only null or empty counts as unset here, so a whitespace-only
        // screen name is never replaced.
        if (string.IsNullOrEmpty(ScreenName) && ScreenName != screenName)
        {
            ScreenName = screenName;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Gets an empty user flow data.
    /// </summary>
    public static GA4UserFlowData GetEmpty()
    {
        // Blank hint, flow and screen name, so every TryAdd method can still fill them in;
        // TriggeredBy stays "not_set".
        return new GA4UserFlowData(string.Empty, TriggeredBySource.not_set.ToString(), string.Empty);
    }
}
