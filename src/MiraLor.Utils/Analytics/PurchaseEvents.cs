/*
 * Purchase funnel event names, each equal to its field name. They cover the hint shown and
 * clicked, the numbered premium screens, the premium click, the order completion and the purchase
 * outcomes.
 */
namespace MiraLor.Utils.Analytics;

public static class PurchaseEvents
{
    public const string purchase_success = nameof(purchase_success);
    public const string premium_hint_shown = nameof(premium_hint_shown);
    public const string premium_hint_clicked = nameof(premium_hint_clicked);
    /// <summary>
    /// Step1 to step4 match TrackPremiumShownStep1 through TrackPremiumShownStep4 in IGA4Analytics.
    /// </summary>
    public const string premium_shown_step1 = nameof(premium_shown_step1);
    public const string premium_shown_step2 = nameof(premium_shown_step2);
    public const string premium_shown_step3 = nameof(premium_shown_step3);
    public const string premium_shown_step4 = nameof(premium_shown_step4);
    public const string premium_clicked = nameof(premium_clicked);
    /// <summary>
    /// Three client-side purchase kinds: trial start, subscription without a trial, and one-time
    /// purchase.
    /// </summary>
    public const string start_trial_client = nameof(start_trial_client);
    public const string subscribe_no_trial_client = nameof(subscribe_no_trial_client);
    public const string one_time_purchase_client = nameof(one_time_purchase_client);
    public const string purchase_order_complete = nameof(purchase_order_complete);
}
