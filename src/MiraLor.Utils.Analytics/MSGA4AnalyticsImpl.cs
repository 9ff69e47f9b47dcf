/*
 * Turns calls from many parts of the application into named analytics events, each with a
 * dictionary of string keys and values that goes to one IAnalyticsTracker. The events cover
 * purchase and premium-offer funnels, login and key activation, translation, file, OCR, split, AI
 * assistant, theme, popup and startup activity. Most public methods build their dictionary inline
 * and send it. A few private helpers build parameter sets or send events that several public
 * methods share: GetPremiumStepParameters, GetPurchaseEventParameters, AddIfSet,
 * TrackOpenFileCore, the two AI assistant helpers and TrackTimeSinceProcessStart. The only state
 * is three readonly fields set in the constructor, and no method depends on another having been
 * called first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuareFen;
using MiraLor.Controls.Dialogs.Trial;
using MiraLor.Utils.Analytics;
using MiraLor.Utils.Analytics.Themes;
using QuareFen.Diagnostics;
using QuareFen.Translation;
using QuareFen.Wpf.Themes;
using OfficeSuite.AIAssistant;
using System.Diagnostics;
using QuareFen.Account.Analytics;
using QuareFen.Core.Contracts.Interfaces;

namespace MiraLor.Utils.Analytics;

/// <summary>
/// One class implements all eight analytics interfaces, so a single instance can be handed to every
/// consumer. Every TrackEvent call goes through analyticsTracker with ?., so a null tracker makes
/// those calls no-ops. Dictionaries and other values built into locals before that call are still
/// evaluated, so they can still throw.
/// </summary>
public class MSGA4AnalyticsImpl : IGA4Analytics, ITranslationAnalytics, IAIAssistantAnalytics, IAccountAnalytics,
    IActivateWithKeyAnalytics, IWebCardAnalytics, ITabsAnalytics, IFirstOpenAnalytics
{
    /// <summary>
    /// May be null. Each send uses ?., and with a null tracker C# skips evaluating the call's
    /// arguments, so dictionaries written inline in the call are never built.
    /// </summary>
    private readonly IAnalyticsTracker analyticsTracker = null;
    /// <summary>
    /// Read only inside TrackTimeSinceProcessStart when logTimeMeasurement is true. The constructor
    /// does not check it, so it must be non-null whenever that flag is set.
    /// </summary>
    private readonly ILogger logger;
    /// <summary>
    /// When true, every time-since-start event is also written to the logger and to an attached
    /// debugger, whether or not a tracker is present.
    /// </summary>
    private readonly bool logTimeMeasurement;

    /// <summary>
    /// Stores the three dependencies without validation. A null tracker is tolerated by design of
    /// the ?. calls, but a null logger is only safe when logTimeMeasurement is false.
    /// </summary>
    public MSGA4AnalyticsImpl(
        IAnalyticsTracker analyticsTracker,
        ILogger logger,
        bool logTimeMeasurement)
    {
        this.analyticsTracker = analyticsTracker;
        this.logger = logger;
        this.logTimeMeasurement = logTimeMeasurement;
    }

    /// <summary>
    /// Sends two events with the same parameter set: always "purchase_success", then one event that
    /// classifies the purchase. A non-subscription is "one_time_purchase_client" even if hasTrial
    /// is true. A subscription with trial is "start_trial_client", and without trial it is
    /// "subscribe_no_trial_client".
    /// </summary>
    public void TrackPurchaseSuccess(string flow, string discountCode, string product, string inApp, string billingPeriod,
        string trialPeriod, GA4UserFlowData userFlowData, string offerType, bool isSubscription, bool hasTrial)
    {
        // Built before the null-conditional send, so userFlowData must be non-null even when no
        // tracker is configured.
        Dictionary<string, object> parameters = GetPurchaseEventParameters(flow, discountCode, product, inApp,
            billingPeriod, trialPeriod, userFlowData, offerType);
        // The same dictionary instance is passed to both TrackEvent calls in this method.
        analyticsTracker?.TrackEvent("purchase_success", parameters);

        string purchaseEventName;

        // Example: isSubscription=false, hasTrial=true gives "one_time_purchase_client".
        // isSubscription=true, hasTrial=false gives "subscribe_no_trial_client".
        if (!isSubscription)
        {
            purchaseEventName = "one_time_purchase_client";
        }
        else
        {
            if (hasTrial)
            {
                purchaseEventName = "start_trial_client";
            }
            else
            {
                purchaseEventName = "subscribe_no_trial_client";
            }
        }

        // The second event carries exactly the same keys as "purchase_success", so a consumer can
        // join the two on tracking_id.
        analyticsTracker?.TrackEvent(purchaseEventName, parameters);
    }

    /// <summary>
    /// Emits the same event pair that TrackPurchaseSuccess sends for a subscription with trial, but
    /// without discount, product, billing or trial-period keys. The flow value comes from
    /// userFlowData.Flow, not from a separate argument.
    /// </summary>
    public void TrackTrialWithoutCardStarted(GA4UserFlowData userFlowData, string offerType,
        string screenName)
    {
        // The dictionary is built before the send, so userFlowData must be non-null even with no
        // tracker. go_premium_source joins three values with dots: HintType "hint", TriggeredBy
        // "menu" and offerType "offer" give "hint.menu.offer". A null part becomes empty, for
        // example ".menu.offer".
        Dictionary<string, object> parameters = new Dictionary<string, object>
        {
            { "flow", userFlowData.Flow },
            { "hint_type", userFlowData.HintType },
            { "trigerred_by", userFlowData.TriggeredBy },
            { "offer_type", offerType },
            { "screen_name", screenName },
            { "go_premium_source", $"{userFlowData.HintType}.{userFlowData.TriggeredBy}.{offerType}" },
            { "tracking_id", userFlowData.TrackingId.ToString() }
        };

        // Both events share one dictionary instance, so they have identical parameters.
        analyticsTracker?.TrackEvent("purchase_success", parameters);
        analyticsTracker?.TrackEvent("start_trial_client", parameters);
    }

    /// <summary>
    /// This overload omits offer_type and go_premium_source. Use the bool or string overloads below
    /// when an offer type is known.
    /// </summary>
    public void TrackPremiumHintShown(GA4UserFlowData userFlowData)
    {
        analyticsTracker?.TrackEvent("premium_hint_shown",
            new Dictionary<string, object>
            {
                { "hint_type", userFlowData.HintType },
                { "trigerred_by", userFlowData.TriggeredBy },
                { "tracking_id", userFlowData.TrackingId.ToString() }
            });
    }

    /// <summary>
    /// time_before_click holds whatever ToAnalyticsInterval produces for the TimeSpan. Like the
    /// plain hint-shown overload, this one sends no offer type.
    /// </summary>
    public void TrackPremiumHintClicked(GA4UserFlowData userFlowData, TimeSpan timeBeforeClick)
    {
        analyticsTracker?.TrackEvent("premium_hint_clicked",
            new Dictionary<string, object>
            {
                { "hint_type", userFlowData.HintType },
                { "trigerred_by", userFlowData.TriggeredBy },
                { "time_before_click", timeBeforeClick.ToAnalyticsInterval() },
                { "tracking_id", userFlowData.TrackingId.ToString() }
            });
    }

    /// <summary>
    /// Resolves the offer type from trial availability and delegates to the string overload, so
    /// both paths send the same key set.
    /// </summary>
    public void TrackPremiumHintShown(GA4UserFlowData userFlowData, bool isTrialAvailable)
    {
        // A new evaluator is created on each call. The same two-line pattern repeats in every
        // bool-based premium method here.
        GA4OfferTypeEvaluator evaluator = new GA4OfferTypeEvaluator();
        string offerType = evaluator.Evaluate(isTrialAvailable);

        TrackPremiumHintShown(userFlowData, offerType);
    }

    /// <summary>
    /// Same as the two-argument overload plus offer_type and the dotted go_premium_source, in which
    /// offerType is the last segment.
    /// </summary>
    public void TrackPremiumHintShown(GA4UserFlowData userFlowData, string offerType)
    {
        analyticsTracker?.TrackEvent("premium_hint_shown",
            new Dictionary<string, object>
            {
                { "hint_type", userFlowData.HintType },
                { "trigerred_by", userFlowData.TriggeredBy },
                { "offer_type", offerType },
                { "go_premium_source", $"{userFlowData.HintType}.{userFlowData.TriggeredBy}.{offerType}" },
                { "tracking_id", userFlowData.TrackingId.ToString() }
            });
    }

    /// <summary>
    /// Identical to the previous overload with screen_name added. A null screenName is still sent
    /// as a key whose value is null.
    /// </summary>
    public void TrackPremiumHintShown(GA4UserFlowData userFlowData, string offerType, string screenName)
    {
        analyticsTracker?.TrackEvent("premium_hint_shown",
            new Dictionary<string, object>
            {
                { "hint_type", userFlowData.HintType },
                { "trigerred_by", userFlowData.TriggeredBy },
                { "offer_type", offerType },
                { "go_premium_source", $"{userFlowData.HintType}.{userFlowData.TriggeredBy}.{offerType}" },
                { "tracking_id", userFlowData.TrackingId.ToString() },
                { "screen_name", screenName }
            });
    }

    /// <summary>
    /// Combines the offer-type fields of the bool hint overload with the click delay. The
    /// parameters are built inline, so nothing is evaluated when the tracker is null.
    /// </summary>
    public void TrackPremiumHintClicked(GA4UserFlowData userFlowData, bool isTrialAvailable, TimeSpan timeBeforeClick)
    {
        GA4OfferTypeEvaluator evaluator = new GA4OfferTypeEvaluator();
        string offerType = evaluator.Evaluate(isTrialAvailable);

        analyticsTracker?.TrackEvent("premium_hint_clicked",
                new Dictionary<string, object>
                {
                    { "hint_type", userFlowData.HintType },
                    { "trigerred_by", userFlowData.TriggeredBy },
                    { "offer_type", offerType },
                    { "go_premium_source", $"{userFlowData.HintType}.{userFlowData.TriggeredBy}.{offerType}" },
                    { "time_before_click", timeBeforeClick.ToAnalyticsInterval() },
                    { "tracking_id", userFlowData.TrackingId.ToString() }
                });
    }

    /// <summary>
    /// Steps 1 to 4 share GetPremiumStepParameters and differ only in the event name, so they all
    /// carry the same six keys.
    /// </summary>
    public void TrackPremiumShownStep1(GA4UserFlowData userFlowData, string screenName, bool isTrialAvailable)
    {
        Dictionary<string, object> analyticsParameters = GetPremiumStepParameters(userFlowData, screenName, isTrialAvailable);
        analyticsTracker?.TrackEvent("premium_shown_step1", analyticsParameters);
    }

    /// <summary>
    /// Builds inline the same six keys that GetPremiumStepParameters returns, but takes offerType
    /// from the caller instead of evaluating it from trial availability.
    /// </summary>
    public void TrackPremiumShownStep1(GA4UserFlowData userFlowData, string screenName, string offerType )
    {
        analyticsTracker?.TrackEvent("premium_shown_step1",
                        new Dictionary<string, object>
                        {
                            { "hint_type", userFlowData.HintType },
                            { "screen_name", screenName },
                            { "trigerred_by", userFlowData.TriggeredBy },
                            { "offer_type", offerType },
                            { "go_premium_source", $"{userFlowData.HintType}.{userFlowData.TriggeredBy}.{offerType}" },
                            { "tracking_id", userFlowData.TrackingId.ToString() }
                        });
    }

    /// <summary>
    /// Because the parameters are built before the send, userFlowData must be non-null even when no
    /// tracker exists, and the same holds for steps 3 and 4.
    /// </summary>
    public void TrackPremiumShownStep2(GA4UserFlowData userFlowData, string screenName, bool isTrialAvailable)
    {
        Dictionary<string, object> analyticsParameters = GetPremiumStepParameters(userFlowData, screenName, isTrialAvailable);
        analyticsTracker?.TrackEvent("premium_shown_step2", analyticsParameters);
    }

    public void TrackPremiumShownStep3(GA4UserFlowData userFlowData, string screenName, bool isTrialAvailable)
    {
        Dictionary<string, object> analyticsParameters = GetPremiumStepParameters(userFlowData, screenName, isTrialAvailable);
        analyticsTracker?.TrackEvent("premium_shown_step3", analyticsParameters);
    }

    public void TrackPremiumShownStep4(GA4UserFlowData userFlowData, string screenName, bool isTrialAvailable)
    {
        Dictionary<string, object> analyticsParameters = GetPremiumStepParameters(userFlowData, screenName, isTrialAvailable);
        analyticsTracker?.TrackEvent("premium_shown_step4", analyticsParameters);
    }

    /// <summary>
    /// Sends the step keys plus time_before_click, with the offer type evaluated from trial
    /// availability.
    /// </summary>
    public void TrackPremiumClicked(GA4UserFlowData userFlowData, string screenName, bool isTrialAvailable,
        TimeSpan timeBeforeClick)
    {
        GA4OfferTypeEvaluator evaluator = new GA4OfferTypeEvaluator();
        string offerType = evaluator.Evaluate(isTrialAvailable);

        analyticsTracker?.TrackEvent("premium_clicked",
                new Dictionary<string, object>
                {
                    { "hint_type", userFlowData.HintType },
                    { "screen_name", screenName },
                    { "trigerred_by", userFlowData.TriggeredBy },
                    { "offer_type", offerType },
                    { "go_premium_source", $"{userFlowData.HintType}.{userFlowData.TriggeredBy}.{offerType}" },
                    { "time_before_click", timeBeforeClick.ToAnalyticsInterval() },
                    { "tracking_id", userFlowData.TrackingId.ToString() }
                });
    }

    /// <summary>
    /// Same keys and values as the bool overload above, except that the caller supplies offerType
    /// directly.
    /// </summary>
    public void TrackPremiumClicked(GA4UserFlowData userFlowData, string screenName, string offerType,
       TimeSpan timeBeforeClick)
    {
        analyticsTracker?.TrackEvent("premium_clicked",
                new Dictionary<string, object>
                {
                    { "hint_type", userFlowData.HintType },
                    { "screen_name", screenName },
                    { "trigerred_by", userFlowData.TriggeredBy },
                    { "offer_type", offerType },
                    { "go_premium_source", $"{userFlowData.HintType}.{userFlowData.TriggeredBy}.{offerType}" },
                    { "time_before_click", timeBeforeClick.ToAnalyticsInterval() },
                    { "tracking_id", userFlowData.TrackingId.ToString() }
                });
    }

    /// <summary>
    /// This overload has neither screen_name nor time_before_click, so "premium_clicked" events can
    /// arrive with either five or seven keys.
    /// </summary>
    public void TrackPremiumClicked(GA4UserFlowData userFlowData, bool isTrialAvailable)
    {
        GA4OfferTypeEvaluator evaluator = new GA4OfferTypeEvaluator();
        string offerType = evaluator.Evaluate(isTrialAvailable);

        analyticsTracker?.TrackEvent("premium_clicked",
                new Dictionary<string, object>
                {
                    { "hint_type", userFlowData.HintType },
                    { "trigerred_by", userFlowData.TriggeredBy },
                    { "offer_type", offerType },
                    { "go_premium_source", $"{userFlowData.HintType}.{userFlowData.TriggeredBy}.{offerType}" },
                    { "tracking_id", userFlowData.TrackingId.ToString() }
                });
    }

    /// <summary>
    /// Shared by the four TrackPremiumShownStep methods. It returns a new dictionary on each call,
    /// so callers never share an instance.
    /// </summary>
    private Dictionary<string, object> GetPremiumStepParameters(GA4UserFlowData userFlowData, string screenName,
        bool isTrialAvailable)
    {
        GA4OfferTypeEvaluator evaluator = new GA4OfferTypeEvaluator();
        string offerType = evaluator.Evaluate(isTrialAvailable);

        // The collection initializer calls Add for each entry, so the keys must stay distinct or
        // construction throws ArgumentException.
        Dictionary<string, object> analyticsParameters = new Dictionary<string, object>
        {
            { "hint_type", userFlowData.HintType },
            { "screen_name", screenName },
            { "trigerred_by", userFlowData.TriggeredBy },
            { "offer_type", offerType },
            { "go_premium_source", $"{userFlowData.HintType}.{userFlowData.TriggeredBy}.{offerType}" },
            { "tracking_id", userFlowData.TrackingId.ToString() }
        };
        return analyticsParameters;
    }

    /// <summary>
    /// Gathers the purchase description and the user-flow fields into one flat dictionary for both
    /// events of TrackPurchaseSuccess. Null strings are kept as keys with null values and are not
    /// filtered out.
    /// </summary>
    private Dictionary<string, object> GetPurchaseEventParameters(string flow, string discountCode, string product,
        string inApp, string billingPeriod, string trialPeriod, GA4UserFlowData userFlowData, string offerType)
    {
        // go_premium_source is derived here the same way as in the premium methods, so purchase
        // events can be matched to the hint or step events that led to them.
        Dictionary<string, object> parameters = new Dictionary<string, object>()
        {
            { "flow", flow },
            { "go_premium_source", $"{userFlowData.HintType}.{userFlowData.TriggeredBy}.{offerType}" },
            { "discount_code", discountCode },
            { "purchase_product", product },
            { "in_app_product_id", inApp },
            { "billing_period", billingPeriod },
            { "trial_period", trialPeriod },
            { "hint_type", userFlowData.HintType },
            { "trigerred_by", userFlowData.TriggeredBy },
            { "offer_type", offerType },
            { "tracking_id", userFlowData.TrackingId.ToString() }
        };
        return parameters;
    }

    /// <summary>
    /// Key activation is reported as three separate events (shown, success, fail), each tagged only
    /// with its trigger and without a tracking id.
    /// </summary>
    public void TrackActivateWithKeyShown(string triggeredBy)
    {
        analyticsTracker?.TrackEvent("activate_with_key_shown",
            new Dictionary<string, object>
            {
                { "trigerred_by", triggeredBy }
            });
    }

    public void TrackActivateWithKeySuccess(string triggeredBy)
    {
        analyticsTracker?.TrackEvent("activate_with_key_success",
            new Dictionary<string, object>
            {
                { "trigerred_by", triggeredBy }
            });
    }

    /// <summary>
    /// Booleans are sent as the strings "true" or "false", because bool.ToString gives "True" or
    /// "False" and ToLower lowers it. patchFound is reported under "delta_file_found" and
    /// fallbackReason under "switch_to_manual".
    /// </summary>
    public void TrackUpdateFound(bool autoUpdateEnabled, bool patchFound, string foundVersion, string fallbackReason)
    {
        analyticsTracker?.TrackEvent("update_found",
            new Dictionary<string, object>
            {
                { "auto_update_enabled", autoUpdateEnabled.ToString().ToLower() },
                { "delta_file_found", patchFound.ToString().ToLower() },
                { "found_version", foundVersion },
                { "switch_to_manual", fallbackReason }
            });
    }

    public void TrackLoginDialogDisplayed(string triggeredBy)
    {
        analyticsTracker?.TrackEvent("login_dialog_displayed",
            new Dictionary<string, object>
            {
                { "trigerred_by", triggeredBy }
            });
    }

    public void TrackLoginSuccess(string loginType, string triggeredBy)
    {
        analyticsTracker?.TrackEvent("login_success",
            new Dictionary<string, object>
            {
                { "trigerred_by", triggeredBy },
                { "login_type", loginType }
            });
    }

    /// <summary>
    /// Sends the same event name as the two-argument overload below, adding error_code when the
    /// caller has one.
    /// </summary>
    public void TrackLoginFailed(string errorCode, string loginType, string triggeredBy)
    {
        analyticsTracker?.TrackEvent("login_failed",
            new Dictionary<string, object>
            {
                { "trigerred_by", triggeredBy },
                { "login_type", loginType },
                { "error_code", errorCode }
            });
    }
    /// <summary>
    /// Omits error_code completely instead of sending it with a null value.
    /// </summary>
    public void TrackLoginFailed(string loginType, string triggeredBy)
    {
        analyticsTracker?.TrackEvent("login_failed",
            new Dictionary<string, object>
            {
                { "trigerred_by", triggeredBy },
                { "login_type", loginType },
            });
    }

    public void TrackActivateWithKeyFail(string triggeredBy, string errorCode)
    {
        analyticsTracker?.TrackEvent("activate_with_key_fail",
            new Dictionary<string, object>
            {
                { "trigerred_by", triggeredBy },
                { "error_code", errorCode }
            });
    }

    public void TrackMandatoryLoginStarted(string triggeredBy)
    {
        analyticsTracker?.TrackEvent("mandatory_login_started",
            new Dictionary<string, object>
            {
                { "trigerred_by", triggeredBy }
            });
    }

    public void TrackMandatoryLoginFinished(string triggeredBy)
    {
        analyticsTracker?.TrackEvent("mandatory_login_finished",
            new Dictionary<string, object>
            {
                { "trigerred_by", triggeredBy }
            });
    }

    public void TrackPurchaseOrderComplete(string triggeredBy)
    {
        analyticsTracker?.TrackEvent("purchase_order_complete",
            new Dictionary<string, object>
            {
                { "trigerred_by", triggeredBy }
            });
    }

    /// <summary>
    /// Popup events all carry the five flow keys read from PopupShownUserFlowData. tracking_id is
    /// converted to a string here.
    /// </summary>
    public void TrackPopupShown(PopupShownUserFlowData popupShownUserFlowData)
    {
        analyticsTracker?.TrackEvent("popup_shown",
            new Dictionary<string, object>
            {
                { "hint_type", popupShownUserFlowData.HintType },
                { "trigerred_by", popupShownUserFlowData.TriggeredBy },
                { "screen_name", popupShownUserFlowData.ScreenName},
                { "tracking_id", popupShownUserFlowData.TrackingId.ToString() },
                { "user_type", popupShownUserFlowData.UserType}
            });
    }

    /// <summary>
    /// option defaults to an empty string, so the "option" key is always present and is empty when
    /// the caller gives no option.
    /// </summary>
    public void TrackPopupClicked(PopupShownUserFlowData popupShownUserFlowData, string clickAction, string option = "")
    {
        analyticsTracker?.TrackEvent("popup_clicked",
            new Dictionary<string, object>
            {
                { "hint_type", popupShownUserFlowData.HintType },
                { "trigerred_by", popupShownUserFlowData.TriggeredBy },
                { "screen_name", popupShownUserFlowData.ScreenName},
                { "tracking_id", popupShownUserFlowData.TrackingId.ToString() },
                { "user_type", popupShownUserFlowData.UserType},
                { "click_action", clickAction},
                { "option", option }
            });
    }

    /// <summary>
    /// Same five keys as popup_shown. The event name alone marks that the popup closed without a
    /// click.
    /// </summary>
    public void TrackPopupAutoClose(PopupShownUserFlowData popupShownUserFlowData)
    {
        analyticsTracker?.TrackEvent("popup_auto_close",
            new Dictionary<string, object>
            {
                { "hint_type", popupShownUserFlowData.HintType },
                { "trigerred_by", popupShownUserFlowData.TriggeredBy },
                { "screen_name", popupShownUserFlowData.ScreenName},
                { "tracking_id", popupShownUserFlowData.TrackingId.ToString() },
                { "user_type", popupShownUserFlowData.UserType}
            });
    }

    /// <summary>
    /// Calls the TrackEvent overload that takes only an event name, so no parameter dictionary is
    /// sent.
    /// </summary>
    public void TrackTranslateViewShown()
    {
        analyticsTracker?.TrackEvent("translate_view");
    }

    /// <summary>
    /// word_count and file_size_bytes are sent as numbers, while over_limit is sent as the string
    /// "true" or "false".
    /// </summary>
    public void TrackTranslateClicked(int wordCount, long fileSizeBytes, bool overLimit)
    {
        analyticsTracker?.TrackEvent("translate_clicked",
            new Dictionary<string, object>
            {
                { "word_count", wordCount },
                { "file_size_bytes", fileSizeBytes },
                { "over_limit", overLimit.ToString().ToLower() }
            });
    }

    /// <summary>
    /// chargedCharacters is reported under the key "character_count". exceeded_limit follows the
    /// same lower-case string convention as success.
    /// </summary>
    public void TrackTranslateResult(bool success, string errorCode, int chargedCharacters, int exceededWords, bool exceededLimit)
    {
        analyticsTracker?.TrackEvent("translate_result",
            new Dictionary<string, object>
            {
                { "success", success.ToString().ToLower() },
                { "error_code", errorCode },
                { "character_count", chargedCharacters },
                { "exceeded_words", exceededWords },
                { "exceeded_limit", exceededLimit.ToString().ToLower() }
            });
    }

    /// <summary>
    /// The shorter overload sends the same event name without exceeded_words and exceeded_limit.
    /// </summary>
    public void TrackTranslateResult(bool success, string errorCode, int chargedCharacters)
    {
        analyticsTracker?.TrackEvent("translate_result",
            new Dictionary<string, object>
            {
                { "success", success.ToString().ToLower() },
                { "error_code", errorCode },
                { "character_count", chargedCharacters}
            });
    }

    /// <summary>
    /// sourceLang and destLang are lower-cased, so a null language throws NullReferenceException
    /// when a tracker is present. With no tracker the arguments are never evaluated.
    /// </summary>
    public void TranslateModeIn(string sourceLang, string destLang, bool reloaded)
    {
        analyticsTracker?.TrackEvent("translate_mode_in",
            new Dictionary<string, object>
            {
                { "source_language", sourceLang.ToLower() },
                { "destination_language", destLang.ToLower() },
                { "reloaded", reloaded.ToString().ToLower() }
            });
    }

    /// <summary>
    /// Maps each close reason to its fixed analytics string. Any other value, such as an undefined
    /// integer cast to TranslateClose, throws ArgumentOutOfRangeException.
    /// </summary>
    public static string TranslateCloseToString(TranslateClose translateClose)
    {
        // A switch expression is used so that an unlisted value fails loudly instead of sending an
        // empty string.
        return translateClose switch
        {
            TranslateClose.BackToOriginalDocument => "back_to_original_document",
            TranslateClose.WindowClose => "window_close",
            _ => throw new ArgumentOutOfRangeException(nameof(translateClose), translateClose, null)
        };
    }

    /// <summary>
    /// The conversion runs inside the send's arguments, so an unknown close reason only throws when
    /// a tracker is present.
    /// </summary>
    public void TranslateModeOut(TranslateClose translateClose, int translatedPages, TranslateResult result)
    {
        // translated_pages is sent as a digit string, for example 12 becomes "12", and ToLower
        // does not change digits. translation_downloaded is the TranslateResult member name in
        // lower case.
        analyticsTracker?.TrackEvent("translate_mode_out",
            new Dictionary<string, object>
            {
                { "close", TranslateCloseToString(translateClose) },
                { "translated_pages", translatedPages.ToString().ToLower() },
                { "translation_downloaded", result.ToString().ToLower() }
            });
    }

    /// <summary>
    /// Only "action" is always present. Each optional flag is added only when it has a value, and
    /// error_message is added when it is non-null, so an empty string is still sent.
    /// </summary>
    public void TrackCompareDocuments(CompareAction action, bool? formatting = null, bool? caseChanges = null,
        bool? tables = null, string errorMessage = null)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>()
        {
            { "action", action.ToString() }
        };

        // The enum overload of AddIfSet uses the member name as the key, so
        // CompareParams.case_changes becomes "case_changes".
        AddIfSet(parameters, CompareParams.formatting, formatting);
        AddIfSet(parameters, CompareParams.case_changes, caseChanges);
        AddIfSet(parameters, CompareParams.tables, tables);

        // Unlike the flags, this check is for null only, so an empty message still adds the key.
        if (errorMessage != null)
        {
            parameters.Add(CompareParams.error_message.ToString(), errorMessage);
        }

        analyticsTracker?.TrackEvent(CompareEvents.compare_documents.ToString(), parameters);
    }

    /// <summary>
    /// Follows the same optional-flag pattern as TrackCompareDocuments but uses string keys
    /// directly. action is sent unchanged even if null.
    /// </summary>
    public void TrackRecordFeedback(string action, bool? hasFile = null, bool? hasEmail = null,
        bool? sentSuccessfully = null)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>()
        {
            { "action", action }
        };

        AddIfSet(parameters, "has_file", hasFile);
        AddIfSet(parameters, "has_email", hasEmail);
        AddIfSet(parameters, "sent_successfully", sentSuccessfully);

        analyticsTracker?.TrackEvent("record_feedback", parameters);
    }

    /// <summary>
    /// Converts the enum member name to a string key and defers to the string overload, so both key
    /// styles share one rule for omitting and formatting values.
    /// </summary>
    private static void AddIfSet(Dictionary<string, object> parameters, CompareParams key, bool? value)
    {
        AddIfSet(parameters, key.ToString(), value);
    }

    /// <summary>
    /// A null value adds nothing. true is stored as "true" and false as "false". Add throws if the
    /// key already exists, so each key must be passed at most once per dictionary.
    /// </summary>
    private static void AddIfSet(Dictionary<string, object> parameters, string key, bool? value)
    {
        if (value.HasValue)
        {
            parameters.Add(key, value.Value.ToString().ToLower());
        }
    }

    /// <summary>
    /// Passing null for hasRestriction leaves out "opened_file_with_fill_forms", so this overload
    /// never sends that key.
    /// </summary>
    public void TrackOpenFile(string triggeredBy, string fileType, string fileLocation, bool? isZeroByteFile)
    {
        TrackOpenFileCore(triggeredBy, fileType, fileLocation, isZeroByteFile, null);
    }

    /// <summary>
    /// Both overloads funnel into TrackOpenFileCore, which keeps one place for the "file_open" key
    /// layout.
    /// </summary>
    public void TrackOpenFile(string triggeredBy, string fileType, string fileLocation, bool? isZeroByteFile, bool? hasRestriction)
    {
        TrackOpenFileCore(triggeredBy, fileType, fileLocation, isZeroByteFile, hasRestriction);
    }

    /// <summary>
    /// The base three keys are always sent. Each nullable flag is added only when set, and it is
    /// stored as a boolean object, not as the lower-case strings that AddIfSet uses.
    /// </summary>
    private void TrackOpenFileCore(string triggeredBy, string fileType, string fileLocation, 
                                   bool? isZeroByteFile, bool? hasRestriction)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>
        {
            { "trigerred_by", triggeredBy },
            { "file_type", fileType },
            { "file_location", fileLocation },
        };
        // The indexer is used instead of Add, so setting a key that is already present would
        // overwrite it instead of throwing.
        if (hasRestriction != null)
        {
            parameters["opened_file_with_fill_forms"] = (bool)hasRestriction;
        }
        if (isZeroByteFile != null)
        {
            parameters["opened_zero_byte_file"] = (bool)isZeroByteFile;
        }

        analyticsTracker?.TrackEvent("file_open", parameters);
    }

    /// <summary>
    /// Shares the "file_open" event name with TrackOpenFile but adds template name and language and
    /// never sends the zero-byte or restriction flags.
    /// </summary>
    public void TrackOpenTemplateFile(string triggeredBy, string fileType, string fileLocation, string templateName,
        string templateLanguage)
    {
        analyticsTracker?.TrackEvent("file_open",
            new Dictionary<string, object>
            {
                { "trigerred_by", triggeredBy },
                { "file_type", fileType },
                { "file_location", fileLocation },
                { "template_name", templateName },
                { "template_language", templateLanguage }
            });
    }

    /// <summary>
    /// error and templateId are added only when they are neither null nor empty, so an empty string
    /// means that key is left out.
    /// </summary>
    public void TrackSaveFile(string triggeredBy, string fileType, string templateId = null, string error = null)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>
        {
            { "trigerred_by", triggeredBy },
            { "file_type", fileType },
        };

        // The error is reported under "error_code", the same key the login and activation failures
        // use.
        if (!string.IsNullOrEmpty(error))
        {
            parameters["error_code"] = error;
        }

        if (!string.IsNullOrEmpty(templateId))
        {
            parameters["template_id"] = templateId;
        }
        analyticsTracker?.TrackEvent("save", parameters);
    }

    /// <summary>
    /// templateId is a required parameter but may still be null or empty, in which case it is left
    /// out. Unlike TrackSaveFile, this event has no file_type.
    /// </summary>
    public void TrackSaveAsFile(string triggeredBy, string templateId, string error = null)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>
        {
            { "trigerred_by", triggeredBy }
        };
        if (!string.IsNullOrEmpty(error))
        {
            parameters["error_code"] = error;
        }
        if (!string.IsNullOrEmpty(templateId))
        {
            parameters["template_id"] = templateId;
        }
        analyticsTracker?.TrackEvent("save_as", parameters);
    }

    /// <summary>
    /// Sends "custom" when settings changed and "default" otherwise. No other value is possible.
    /// </summary>
    public void TrackPrintFile(bool printSettingsChanged)
    {
        string printSettingsString = printSettingsChanged ? "custom" : "default";
        analyticsTracker?.TrackEvent("print",
            new Dictionary<string, object>
            {
                { "print_settings", printSettingsString },
            });
    }

    public void TrackUpgradeTo64Architecture(string action)
    {
        analyticsTracker?.TrackEvent("upgrade_to_64",
            new Dictionary<string, object>
            {
                {"action", action }
            });
    }

    /// <summary>
    /// The Guid is stored as a Guid object, not converted to a string as in the premium events. The
    /// same split tracking id links begin, launch, folder choice and finish.
    /// </summary>
    public void TrackSplitBegin(string triggeredBy, Guid trackingId)
    {
        analyticsTracker?.TrackEvent("split_begin",
            new Dictionary<string, object>
            {
                { "trigerred_by", triggeredBy},
                { "tracking_id", trackingId }
            });
    }

    public void TrackSplitLaunch(Guid trackingId, string triggeredBy, string option, string optionValue)
    {
        analyticsTracker?.TrackEvent("split_launch",
            new Dictionary<string, object>
            {
                { "tracking_id", trackingId },
                { "trigerred_by", triggeredBy },
                { "option", option },
                { "value", optionValue }
            });
    }

    public void TrackSplitLaunchChooseFolder(Guid trackingId, string triggeredBy, string option, string optionValue)
    {
        analyticsTracker?.TrackEvent("split_launch_choose_folder",
            new Dictionary<string, object>
            {
                { "tracking_id", trackingId },
                { "trigerred_by", triggeredBy},
                { "option", option },
                { "value", optionValue }
            });
    }

    public void TrackSplitFinish(Guid trackingId, string triggeredBy, string option, string optionValue, string action)
    {
        analyticsTracker?.TrackEvent("split_finish",
            new Dictionary<string, object>
            {
                { "tracking_id", trackingId },
                { "action", action },
                { "trigerred_by", triggeredBy },
                { "option", option },
                { "value", optionValue }
            });
    }

    /// <summary>
    /// TrackingId is passed as it is, without ToString, unlike the GA4UserFlowData-based events.
    /// </summary>
    public void TrackMakeSearchableBegin(TriggeredByUserFlowData userFlowData)
    {
        analyticsTracker?.TrackEvent("make_searchable_begin",
            new Dictionary<string, object>
            {
                { "trigerred_by", userFlowData.TriggeredBy },
                { "tracking_id", userFlowData.TrackingId }
            });
    }

    /// <summary>
    /// The event name comes from the caller through ocrEvent, so one method serves several OCR
    /// launch events. Languages and the page range are packed into one "values" string.
    /// </summary>
    public void TrackMakeSearchableLaunch(string ocrEvent, TriggeredByUserFlowData userFlowData, IEnumerable<string> languages, string options, string startPage,
        string endPage)
    {
        // Runs before the null-conditional send, so a null languages sequence throws
        // ArgumentNullException from string.Join even with no tracker. An empty sequence gives
        // "languages: ".
        string valueStr = "languages: " + string.Join(",", languages);

        // Only startPage is checked. Example: languages eng and deu with pages "1" to "5" give
        // "languages: eng,deu ; pages: 1-5". An empty endPage gives "pages: 1-".
        if (!string.IsNullOrEmpty(startPage))
        {
            valueStr += " ; pages: " + startPage + "-" + endPage;
        }

        analyticsTracker?.TrackEvent(ocrEvent,
            new Dictionary<string, object>
            {
                { "trigerred_by", userFlowData.TriggeredBy },
                { "tracking_id", userFlowData.TrackingId },
                { "option", options },
                { "values",  valueStr }
            });
    }

    public void TrackMakeSearchableOcrComponentLaunch(string options)
    {
        analyticsTracker?.TrackEvent("make_searchable_ocr_component_launch",
            new Dictionary<string, object>
            {
                { "option", options },
            });
    }

    public void TrackFindMakeSearchableLaunch(string options)
    {
        analyticsTracker?.TrackEvent("find_make_searchable_launch",
            new Dictionary<string, object>
            {
                { "option", options },
            });
    }

    public void TrackScanBegin(TriggeredByUserFlowData userFlowData)
    {
        analyticsTracker?.TrackEvent("scan_begin",
            new Dictionary<string, object>
            {
                { "trigerred_by", userFlowData.TriggeredBy },
                { "tracking_id", userFlowData.TrackingId }
            });
    }

    /// <summary>
    /// option is always present, either "make_searchable" or an empty string. values is added only
    /// for a non-null language list.
    /// </summary>
    public void TrackScanLaunch(TriggeredByUserFlowData userFlowData, bool makeSearchable, IEnumerable<string> languages)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>
        {
            { "trigerred_by", userFlowData.TriggeredBy },
            { "tracking_id", userFlowData.TrackingId },
            { "option", makeSearchable ? "make_searchable" : string.Empty }
        };

        // Unlike TrackMakeSearchableLaunch, a null language list is allowed here and simply leaves
        // out "values".
        if (languages != null)
        {
            parameters["values"] = string.Join(",", languages);
        }

        analyticsTracker?.TrackEvent("scan_launch", parameters);
    }

    public void TrackDocumentOpenedWithMissingFonts(string fileExtension)
    {
        analyticsTracker?.TrackEvent("file_with_missing_fonts",
            new Dictionary<string, object>
            {
                { "file_ext", fileExtension },
            });
    }

    public void TrackMissingFont(string fileExtension, string fontName)
    {
        analyticsTracker?.TrackEvent("missing_font",
            new Dictionary<string, object>
            {
                { "file_ext", fileExtension },
                { "font_name", fontName }
            });
    }

    public void TrackRateUsShown(string hintType)
    {
        analyticsTracker?.TrackEvent("rateus_shown",
            new Dictionary<string, object>
            {
                { "hint_type", hintType }
            });
    }

    public void TrackRateUsClicked(string hintType, string clickAction)
    {
        analyticsTracker?.TrackEvent("rateus_clicked",
            new Dictionary<string, object>
            {
                { "hint_type", hintType },
                { "click_action", clickAction }
            });
    }

    public void TrackUserResearchShown()
    {
        analyticsTracker?.TrackEvent("userresearch_shown");
    }

    public void TrackUserResearchClicked(string clickAction)
    {
        analyticsTracker?.TrackEvent("userresearch_clicked",
            new Dictionary<string, object>
            {
                { "click_action", clickAction }
            });
    }

    public void TrackWebView2RuntimeVersion(string version)
    {
        analyticsTracker?.TrackEvent("send_version",
            new Dictionary<string, object>
            {
                { "value", version }
            });
    }

    public void TrackWebCardButtonClicked(string triggeredBy, Guid trackingId)
    {
        analyticsTracker?.TrackEvent("card_clicked",
            new Dictionary<string, object>
            {
                { "tracking_id", trackingId },
                { "trigerred_by", triggeredBy }
            });
    }

    public void TrackWebCardShown(string triggeredBy, Guid trackingId)
    {
        analyticsTracker?.TrackEvent("card_shown",
            new Dictionary<string, object>
            {
                { "tracking_id", trackingId },
                { "trigerred_by", triggeredBy }
            });
    }

    public void TrackWebCardClosed(string triggeredBy, Guid trackingId)
    {
        analyticsTracker?.TrackEvent("card_closed",
            new Dictionary<string, object>
            {
                { "tracking_id", trackingId },
                { "trigerred_by", triggeredBy }
            });
    }

    public void TrackAIAssistantViewShown()
    {
        analyticsTracker?.TrackEvent("ai_assistant_open");
    }

    /// <summary>
    /// The paraphrase and grammar methods are thin wrappers that choose an event name and delegate
    /// to the two private AI assistant helpers.
    /// </summary>
    public void TrackAIAssistantParaphraseClicked(string language, int wordCount, int tokenCount)
    {
        TrackAiAssistantClick("ai_assistant_paraphrase", language, wordCount, tokenCount);
    }

    public void TrackAIAssistantParaphraseResult(bool success, string errorMessage, string language)
    {
        TrackAiAssistantResult("ai_assistant_paraphrase_result", success, errorMessage, language);
    }

    public void TrackAIAssistantFixGrammarClicked(string language, int wordCount, int tokenCount)
    {
        TrackAiAssistantClick("ai_assistant_fix_grammar", language, wordCount, tokenCount);
    }

    public void TrackAIAssistantFixGrammarResult(bool success, string errorMessage, string language)
    {
        TrackAiAssistantResult("ai_assistant_fix_grammar_result", success, errorMessage, language);
    }

    /// <summary>
    /// word_count and token_count are sent as integers. language is sent unchanged, including null.
    /// </summary>
    private void TrackAiAssistantClick(string aiEvent, string language, int wordCount, int tokenCount)
    {
        analyticsTracker?.TrackEvent(aiEvent,
            new Dictionary<string, object>
            {
                { "language", language},
                { "word_count", wordCount},
                { "token_count", tokenCount}
            });
    }

    /// <summary>
    /// success is stored as a raw boolean object, not as the lower-case string used by the
    /// translate events. error_message is kept even when null.
    /// </summary>
    private void TrackAiAssistantResult(string aiEvent, bool success, string errorMessage, string language)
    {
        analyticsTracker?.TrackEvent(aiEvent,
            new Dictionary<string, object>()
            {
                { "success", success},
                { "error_message", errorMessage},
                { "language" , language}
            });
    }

    /// <summary>
    /// A fresh empty dictionary is passed so that the private overload can add "value" without
    /// touching a caller's dictionary.
    /// </summary>
    public void TrackTimeSinceProcessStart(string action)
    {
        TrackTimeSinceProcessStart(action, new Dictionary<string, object>());
    }

    /// <summary>
    /// file_open_mode is added only when the tab preference is known. The event name is the fixed
    /// action "MainWindowOpened", and the dictionary also gets the elapsed milliseconds as "value".
    /// </summary>
    public void TrackMainWindowOpened(bool? openInTabs)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        if (openInTabs.HasValue)
        {
            parameters.Add("file_open_mode", TabsModes.From(openInTabs.Value));
        }

        TrackTimeSinceProcessStart("MainWindowOpened", parameters);
    }

    /// <summary>
    /// previous_mode is always the opposite of new_mode, because it is derived by negating toTabs.
    /// With toTabs=true, previous is From(false) and new is From(true). The target-typed new takes
    /// its type from TrackEvent's parameter.
    /// </summary>
    public void TrackViewModeSwitched(bool toTabs, ViewModeSwitchTrigger trigger)
    {
        analyticsTracker?.TrackEvent("view_mode_switched",
            new ()
            {
                { "previous_mode", TabsModes.From(!toTabs) },
                { "new_mode", TabsModes.From(toTabs) },
                { "switch_trigger", TabsSwitchTriggers.From(trigger) },
            });
    }

    /// <summary>
    /// Adds the rounded elapsed milliseconds as "value" and sends the event under the action name.
    /// It then optionally logs the same figure. Add throws if the caller's dictionary already has a
    /// "value" key.
    /// </summary>
    private void TrackTimeSinceProcessStart(string action, Dictionary<string, object> parameters)
    {
        TimeSpan timeSinceStart = ProcessStartupInfo.TimeSinceProcessStart;
        // Rounds half away from zero before the cast to long, so 1234.5 ms gives 1235 and 1234.4
        // ms gives 1234.
        long value = (long) Math.Round(timeSinceStart.TotalMilliseconds, MidpointRounding.AwayFromZero);
        parameters.Add("value", value);

        analyticsTracker?.TrackEvent(action, parameters);

        // Logging does not depend on the tracker, so measurements are still logged when analytics
        // sending is disabled. Example line: "MainWindowOpened - ~ 1235 milliseconds (1234.56
        // milliseconds)".
        if (logTimeMeasurement)
        {
            string logStr = $"{action} - ~ {value} milliseconds ({timeSinceStart.TotalMilliseconds} milliseconds)";
            logger.LogInfo($"Time measurement: {logStr}");
            // Debugger.Log only reaches an attached debugger. The message is framed with a banner
            // and a trailing newline so it stands out in the output window.
            Debugger.Log(1, "Measure FileMenu",
                $"============= {logStr}.{Environment.NewLine}");
        }
    }
    
    /// <summary>
    /// The load duration goes under "value", and the first-page time is always sent. Size, page and
    /// paragraph counts are added only when known, so a known count of 0 is still sent.
    /// </summary>
    public void TrackWordDocumentLoadCompleted(long documentLoadDurationMs, long firstPageShownDurationMs,
        long? documentSizeBytes, int? pageCount, int? paragraphCount)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>
        {
            { "value", documentLoadDurationMs },
            { "first_page_shown_duration_ms", firstPageShownDurationMs }
        };
        if (documentSizeBytes.HasValue)
        {
            parameters["document_size_bytes"] = documentSizeBytes.Value;
        }
        if (pageCount.HasValue)
        {
            parameters["page_count"] = pageCount.Value;
        }
        if (paragraphCount.HasValue)
        {
            parameters["paragraph_count"] = paragraphCount.Value;
        }
        analyticsTracker?.TrackEvent("word_document_load_completed", parameters);
    }

    public void TrackReadModeLaunched(string triggeredBy)
    {
        analyticsTracker?.TrackEvent("read_mode_launch",
            new Dictionary<string, object>
            {
                { "trigerred_by", triggeredBy },
            });
    }

    public void TrackAddLinkBegin(AddLinkUserFlowData userFlowData)
    {
        analyticsTracker?.TrackEvent("editlink_begin",
            new Dictionary<string, object>
            {
                { "trigerred_by", userFlowData.TriggeredBy },
                { "tracking_id", userFlowData.TrackingId}
            });
    }

    public void TrackAddLinkLaunch(AddLinkUserFlowData userFlowData)
    {
        analyticsTracker?.TrackEvent("editlink_launch",
            new Dictionary<string, object>
            {
                { "trigerred_by", userFlowData.TriggeredBy },
                { "tracking_id", userFlowData.TrackingId }
            });
    }

    /// <summary>
    /// Reuses the generic "popup_shown" and "popup_clicked" event names but with its own key set
    /// that includes label. tracking_id is passed without ToString.
    /// </summary>
    public void TrackFlattenWarningShown(FlattenWarningUserFlowData userFlowData)
    {
        analyticsTracker?.TrackEvent("popup_shown",
            new Dictionary<string, object>
            {
                { "trigerred_by", userFlowData.TriggeredBy },
                { "tracking_id", userFlowData.TrackingId},
                { "label", userFlowData.Label },
                { "user_type", userFlowData.UserType },
                { "hint_type", userFlowData.HintType }
            });
    }

    /// <summary>
    /// The chosen action is sent under "action", not under the "click_action" key that
    /// TrackPopupClicked uses for the same event name.
    /// </summary>
    public void TrackFlattenWarningClicked(FlattenWarningUserFlowData userFlowData, string action, string option)
    {
        analyticsTracker?.TrackEvent("popup_clicked",
            new Dictionary<string, object>
            {
                { "trigerred_by", userFlowData.TriggeredBy },
                { "tracking_id", userFlowData.TrackingId},
                { "label", userFlowData.Label },
                { "user_type", userFlowData.UserType },
                { "hint_type", userFlowData.HintType },
                { "action", action },
                { "option", option }
            });
    }

    public void TrackSurveyDuringUsageShown(string triggeredBy)
    {
        analyticsTracker?.TrackEvent("surveyusage_shown",
            new Dictionary<string, object>
            {
                { "trigerred_by", triggeredBy }
            });
    }

    public void TrackSurveyDuringUsageClicked(string action)
    {
        analyticsTracker?.TrackEvent("surveyusage_clicked",
            new Dictionary<string, object>
            {
                { "action", action }
            });
    }

    public void TrackAdClicked(string domain)
    {
        analyticsTracker?.TrackEvent("adbanner_open_link",
            new Dictionary<string, object>
            {
                {"domain", domain }
            });
    }

    public void TrackAddShown(string domain)
    {
        analyticsTracker?.TrackEvent("adbanner_shown",
            new Dictionary<string, object>
            {
                {"domain", domain }
            });
    }

    /// <summary>
    /// isInstallDataAutoGenerated arrives as an int and is passed through unchanged, while the two
    /// bools are converted to 1 or 0 so that all three flags are numeric.
    /// </summary>
    public void TrackAppStart(int isInstallDataAutoGenerated, bool isMsiAppDetected, bool isMsiRedirect)
    {
        int intIsMsiAppDetected = ConvertBoolToInt(isMsiAppDetected);
        int intIsMsiRedirect = ConvertBoolToInt(isMsiRedirect);

        analyticsTracker?.TrackEvent("app_start",
            new Dictionary<string, object>
            {
                {"install_data_auto_generated", isInstallDataAutoGenerated },
                {"msi_app_detected", intIsMsiAppDetected },
                {"msi_app_redirect", intIsMsiRedirect },
            });
    }

    /// <summary>
    /// Sends the same three parameters as TrackAppStart under the event name "cust_first_open".
    /// </summary>
    public void TrackFirstOpen(int isInstallDataAutoGenerated, bool isMsiAppDetected, bool isMsiRedirect)
    {
        int intIsMsiAppDetected = ConvertBoolToInt(isMsiAppDetected);
        int intIsMsiRedirect = ConvertBoolToInt(isMsiRedirect);

        analyticsTracker?.TrackEvent("cust_first_open",
            new Dictionary<string, object>
            {
                {"install_data_auto_generated", isInstallDataAutoGenerated },
                {"msi_app_detected", intIsMsiAppDetected },
                {"msi_app_redirect", intIsMsiRedirect },
            });
    }

    /// <summary>
    /// Passes an empty dictionary rather than calling the name-only TrackEvent overload.
    /// </summary>
    public void TrackHomeBannerShown()
    {
        analyticsTracker?.TrackEvent("home_banner_impression", new Dictionary<string, object>
            {
            });
    }

    public void TrackHomeBannerClicked(string url)
    {
        analyticsTracker?.TrackEvent("home_banner_click", new Dictionary<string, object>
        {
            {"destination_url", url}
        });
    }

    /// <summary>
    /// The action value is fixed, so the shown and clicked banderol events differ only in event
    /// name.
    /// </summary>
    public void TrackSignInBanderolShown()
    {
        analyticsTracker?.TrackEvent("banderol_shown", new Dictionary<string, object>
        {
            {"action", "sign_in_to_edit"}
        });
    }

    public void TrackSignInBanderolClicked()
    {
        analyticsTracker?.TrackEvent("banderol_clicked", new Dictionary<string, object>
        {
            {"action", "sign_in_to_edit"}
        });
    }

    /// <summary>
    /// trackingId is a string here, unlike the Guid tracking ids of the split and web card events.
    /// The offer, start and decline events share the same two keys.
    /// </summary>
    public void TrackMigrationCleanupOffer(string trackingId, string screenName)
    {
        analyticsTracker?.TrackEvent("migration_cleanup_offer", new Dictionary<string, object>
        {
            {"tracking_id", trackingId},
            {"screen_name", screenName}
        });
    }

    public void TrackMigrationCleanupStart(string trackingId, string screenName)
    {
        analyticsTracker?.TrackEvent("migration_cleanup_start", new Dictionary<string, object>
        {
            {"tracking_id", trackingId },
            {"screen_name", screenName }
        });
    }

    public void TrackMigrationCleanupDecline(string trackingId, string screenName)
    {
        analyticsTracker?.TrackEvent("migration_cleanup_decline", new Dictionary<string, object>
        {
            {"tracking_id", trackingId },
            {"screen_name", screenName }
        });
    }

    /// <summary>
    /// Maps true to 1 and false to 0 for the numeric flags of the startup events.
    /// </summary>
    private int ConvertBoolToInt(bool boolean) => boolean ? 1 : 0;

    /// <summary>
    /// The raw location is passed through AnalyticsPageLocation.Create before it is sent as
    /// page_location.
    /// </summary>
    public void TrackPageView(string location)
    {
        string pageLocation = AnalyticsPageLocation.Create(location);

        analyticsTracker?.TrackEvent("page_view",
            new Dictionary<string, object>
            {
                { "page_location", pageLocation },
            });
    }

    /// <summary>
    /// Theme and preference enums are sent as lower-case member names using the invariant culture,
    /// while the trigger uses its own ToEventParameterValue conversion.
    /// </summary>
    public void TrackApplicationThemeApplied(ApplicationTheme theme, UserPreferenceThemeMode userPreferenceThemeMode, ThemeChangeTrigger trigger)
    {
        analyticsTracker?.TrackEvent("theme_applied",
            new Dictionary<string, object>
            {
                { "theme", theme.ToString().ToLowerInvariant() },
                { "theme_user_preferance", userPreferenceThemeMode.ToString().ToLowerInvariant() },
                { "trigger", trigger.ToEventParameterValue() },
            });
    }

    public void TrackDocumentThemeApplied(ApplicationTheme themeDocument, ApplicationTheme themeApplication, DocumentThemeChangeTrigger trigger)
    {
        analyticsTracker?.TrackEvent("theme_document_applied",
            new Dictionary<string, object>
            {
                { "theme_document", themeDocument.ToString().ToLowerInvariant() },
                { "theme_application", themeApplication.ToString().ToLowerInvariant() },
                { "trigger", trigger.ToEventParameterValue() },
            });
    }

    /// <summary>
    /// Each map entry becomes one key formed by prefixing its extension name, for example "pdf"
    /// becomes "default_app_pdf". The dictionary is built before the send, so a null map throws
    /// even with no tracker.
    /// </summary>
    public void TrackDefaultAppExtension(IReadOnlyDictionary<string, string> extensionNameDefaultExeMap,
        bool isFirstOpen)
    {
        Dictionary<string, object> analyticsParameters =
            extensionNameDefaultExeMap.ToDictionary(x => "default_app_" + x.Key,
                x => (object)x.Value);


        // No map-derived key can collide with this one, because all of them carry the
        // "default_app_" prefix. An empty map sends only this flag, stored as a boolean object.
        analyticsParameters["cust_first_open"] = isFirstOpen;

        analyticsTracker?.TrackEvent("default_apps", analyticsParameters);
    }

    public void TrackSwitchToWebView()
    {
        analyticsTracker?.TrackEvent("switch_to_web_view");
    }

    public void TrackShellContextMenuAction(string trigerredBy)
    {
        analyticsTracker?.TrackEvent("context_menu_action",
            new Dictionary<string, object>
            {
                {"trigerred_by", trigerredBy }
            });
    }

    public void TrackMicrosoftOfficeAddin(string action, string app)
    {
        analyticsTracker?.TrackEvent("microsoft_office_addin",
            new Dictionary<string, object>
            {
                { "action", action},
                { "app", app}
            });
    }

    /// <summary>
    /// folder is reported under "file_location" so that it lines up with the file-open events, and
    /// fileType goes under "file_type".
    /// </summary>
    public void TrackNotification(string type, string action, string folder, string fileType)
    {
        analyticsTracker?.TrackEvent("notification",
            new Dictionary<string, object>
            {
                { "type",type },
                {"action", action },
                {"file_location", folder },
                {"file_type", fileType }
            });
    }
}
