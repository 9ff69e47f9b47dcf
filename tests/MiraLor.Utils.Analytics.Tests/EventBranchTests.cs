/*
 * Checks the branches inside single events. These cover how the offer type and the purchase
 * follow-up event depend on the trial flags, which optional params drop out when not given, and
 * how window modes, user types and close reasons map to text. They also check that unknown enum
 * values map to "unknown" or throw. Each test builds its own AnalyticsChain and reads the events
 * back in send order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MiraLor.Utils.Analytics.Themes;
using QuareFen.Translation;
using QuareFen.Wpf.Themes;
using Xunit;

namespace MiraLor.Utils.Analytics.Tests;

public class EventBranchTests
{
    /// <summary>
    /// In TrackPremiumShownStep2 and TrackPremiumClicked the bool picks the offer type: false gives
    /// "direct purchase" and true gives "start trial". go_premium_source joins hint type, trigger
    /// source and offer type with dots.
    /// </summary>
    [Fact]
    public void OfferTypeFollowsTrialAvailability_AndThePurchaseEventFollowsSubscriptionAndTrial()
    {
        using AnalyticsChain chain = new AnalyticsChain();
        // ComparisonTable and account appear as "Comparison table" and "account" in
        // go_premium_source.
        GA4UserFlowData userFlowData = new GA4UserFlowData(GA4HintTypes.ComparisonTable, TriggeredBySource.account);

        chain.Analytics.TrackPremiumShownStep2(userFlowData, "plans", false);
        chain.Analytics.TrackPremiumClicked(userFlowData, true);
        // Each TrackPurchaseSuccess sends purchase_success and then a follow-up chosen by the last
        // two bools. With the first bool false, as here, the follow-up is
        // one_time_purchase_client. True then false gives subscribe_no_trial_client, and both true
        // give start_trial_client.
        chain.Analytics.TrackPurchaseSuccess("flow", "", "lifetime", "inapp_1", "", "", userFlowData, GA4OfferTypes.DirectPurchase, false, true);
        chain.Analytics.TrackPurchaseSuccess("flow", "", "premium", "inapp_2", "month", "", userFlowData, GA4OfferTypes.DirectPurchase, true, false);
        // Four calls produce six events, because each purchase sends a pair.
        IReadOnlyList<(string Name, IReadOnlyDictionary<string, string> Params)> events = chain.WaitForParams(6);

        Assert.Equal(new[] { "premium_shown_step2", "premium_clicked", "purchase_success", "one_time_purchase_client",
            "purchase_success", "subscribe_no_trial_client" }, events.Select(e => e.Name));
        AnalyticsChain.AssertParams(events[0].Params, "offer_type", "direct purchase", "go_premium_source", "Comparison table.account.direct purchase");
        AnalyticsChain.AssertParams(events[1].Params, "offer_type", "start trial", "go_premium_source", "Comparison table.account.start trial");
        // events[3] is the one_time_purchase_client follow-up. It repeats purchase_product and
        // builds go_premium_source from the GA4OfferTypes value passed in, not from a trial flag.
        AnalyticsChain.AssertParams(events[3].Params, "purchase_product", "lifetime", "go_premium_source", "Comparison table.account.direct purchase");
    }

    /// <summary>
    /// Null or empty optional arguments, and arguments that are not passed, leave their params out
    /// of the event entirely; no empty values are sent for them.
    /// </summary>
    [Fact]
    public void OptionalParams_AreLeftOutWhenNotGiven()
    {
        using AnalyticsChain chain = new AnalyticsChain();
        MSGA4AnalyticsImpl analytics = chain.Analytics;
        TriggeredByUserFlowData userFlowData = new TriggeredByUserFlowData("ribbon");

        // With the last argument null, neither opened_zero_byte_file nor
        // opened_file_with_fill_forms is sent.
        analytics.TrackOpenFile("file_menu", "pdf", "local", null);
        // The empty template id and error code are dropped, not sent as empty strings.
        analytics.TrackSaveFile("ribbon", "pdf", "", "");
        analytics.TrackSaveAsFile("ribbon", null);
        // Only the action and the named error message are given, so formatting, case_changes and
        // tables are left out.
        analytics.TrackCompareDocuments(CompareAction.error, errorMessage: "boom");
        // With only the action given, has_file, has_email and sent_successfully are all left out.
        analytics.TrackRecordFeedback("open");
        analytics.TrackWordDocumentLoadCompleted(120, 40, null, null, null);
        // false still sends option, as an empty string, unlike the dropped params; with true it
        // would be make_searchable. The null language list drops values.
        analytics.TrackScanLaunch(userFlowData, false, null);
        // The empty page bounds drop the pages part, so values is just "languages: eng". The enum
        // member's name becomes the event name.
        analytics.TrackMakeSearchableLaunch(MakeSearchableEvents.make_editable_launch, userFlowData, new[] { "eng" }, "all", "", "");
        IReadOnlyList<(string Name, IReadOnlyDictionary<string, string> Params)> events = chain.WaitForParams(8);

        AnalyticsChain.AssertParams(events[0].Params, "opened_zero_byte_file", null, "opened_file_with_fill_forms", null);
        AnalyticsChain.AssertParams(events[1].Params, "error_code", null, "template_id", null);
        AnalyticsChain.AssertParams(events[2].Params, "error_code", null, "template_id", null);
        AnalyticsChain.AssertParams(events[3].Params, "action", "error", "formatting", null, "case_changes", null, "tables", null,
            "error_message", "boom");
        AnalyticsChain.AssertParams(events[4].Params, "action", "open", "has_file", null, "has_email", null, "sent_successfully", null);
        AnalyticsChain.AssertParams(events[5].Params, "document_size_bytes", null, "page_count", null, "paragraph_count", null);
        AnalyticsChain.AssertParams(events[6].Params, "option", "", "values", null);
        Assert.Equal("make_editable_launch", events[7].Name);
        AnalyticsChain.AssertParams(events[7].Params, "values", "languages: eng");
    }

    /// <summary>
    /// TrackMainWindowOpened maps true to "tabs", false to "windowed" and null to no file_open_mode
    /// at all. TrackViewModeSwitched derives previous_mode as the opposite of new_mode.
    /// </summary>
    [Fact]
    public void WindowModeTexts_FollowTheGivenModeAndTrigger()
    {
        using AnalyticsChain chain = new AnalyticsChain();

        chain.Analytics.TrackMainWindowOpened(false);
        chain.Analytics.TrackMainWindowOpened(null);
        // toTabs true gives new_mode tabs and therefore previous_mode windowed; SettingsMenu is
        // sent as settings_menu.
        chain.Analytics.TrackViewModeSwitched(true, ViewModeSwitchTrigger.SettingsMenu);
        IReadOnlyList<(string Name, IReadOnlyDictionary<string, string> Params)> events = chain.WaitForParams(3);

        AnalyticsChain.AssertParams(events[0].Params, "file_open_mode", "windowed");
        AnalyticsChain.AssertParams(events[1].Params, "file_open_mode", null);
        AnalyticsChain.AssertParams(events[2].Params, "previous_mode", "windowed", "new_mode", "tabs", "switch_trigger", "settings_menu");
    }

    /// <summary>
    /// Both flow data objects hold the IPremiumState. With IsPremium set before the sends, both
    /// events report user_type premium, while the untouched state gives free.
    /// </summary>
    [Fact]
    public void PopupAndFlattenWarningUserType_IsPremiumForAPremiumUser()
    {
        using AnalyticsChain chain = new AnalyticsChain();
        chain.PremiumState.IsPremium = true;

        chain.Analytics.TrackPopupAutoClose(new PopupShownUserFlowData("home", "start", chain.PremiumState));
        chain.Analytics.TrackFlattenWarningShown(new FlattenWarningUserFlowData(chain.PremiumState));
        IReadOnlyList<(string Name, IReadOnlyDictionary<string, string> Params)> events = chain.WaitForParams(2);

        AnalyticsChain.AssertParams(events[0].Params, "user_type", "premium");
        AnalyticsChain.AssertParams(events[1].Params, "user_type", "premium");
    }

    /// <summary>
    /// TranslateCloseToString is public and static, so it can be checked without a send. A close
    /// value outside the declared members, here 99, makes TranslateModeOut throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    [Fact]
    public void TranslateCloseTexts_AndAnUnknownCloseThrows()
    {
        using AnalyticsChain chain = new AnalyticsChain();

        Assert.Equal("back_to_original_document", MSGA4AnalyticsImpl.TranslateCloseToString(TranslateClose.BackToOriginalDocument));
        Assert.Throws<ArgumentOutOfRangeException>(() => chain.Analytics.TranslateModeOut((TranslateClose)99, 1, TranslateResult.Downloaded));
    }

    /// <summary>
    /// ToEventParameterValue works on both trigger enums, so no chain is needed. Any value it does
    /// not map, here a cast 99, yields "unknown".
    /// </summary>
    [Fact]
    public void ThemeTriggerTexts_IncludeUnknownForAnyOtherTrigger()
    {
        // ThemeChange is not listed here; the lifecycle test shows it sent as theme_change.
        ThemeChangeTrigger[] themeTriggers = { ThemeChangeTrigger.AppStart, ThemeChangeTrigger.SettingsChange,
            ThemeChangeTrigger.SystemSettingsChange, (ThemeChangeTrigger)99 };
        DocumentThemeChangeTrigger[] documentThemeTriggers = { DocumentThemeChangeTrigger.AppStart,
            DocumentThemeChangeTrigger.ApplicationThemeChange, DocumentThemeChangeTrigger.SettingsChange, (DocumentThemeChangeTrigger)99 };

        // SettingsChange maps differently in the two enums: application_settings for the app
        // theme, settings for the document theme.
        Assert.Equal(new[] { "app_start", "application_settings", "system_settings", "unknown" },
            themeTriggers.Select(trigger => trigger.ToEventParameterValue()));
        Assert.Equal(new[] { "app_start", "application_theme_change", "settings", "unknown" },
            documentThemeTriggers.Select(trigger => trigger.ToEventParameterValue()));
    }
}
