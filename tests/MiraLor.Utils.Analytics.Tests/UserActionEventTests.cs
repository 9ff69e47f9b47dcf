/*
 * Drives the Track methods of MSGA4AnalyticsImpl, grouped by product area, and checks the event
 * names in send order and the params each event carries. Every test builds a fresh AnalyticsChain,
 * calls a run of Track methods, waits for the expected count and then spot-checks some events by
 * index. Some calls send two events, so the count waited for can be larger than the number of
 * calls. Numbers and bools read back as lowercase text, such as "100" and "true".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuareFen.Translation;
using QuareFen.Wpf.Themes;
using Xunit;

namespace MiraLor.Utils.Analytics.Tests;

public class UserActionEventTests
{
    /// <summary>
    /// Ten calls give twelve events. TrackPurchaseSuccess also sends start_trial_client, and
    /// TrackTrialWithoutCardStarted sends purchase_success followed by start_trial_client.
    /// </summary>
    [Fact]
    public void PurchaseFunnel_SendsEachStepWithOfferTypeSourceAndClickInterval()
    {
        using AnalyticsChain chain = new AnalyticsChain();
        MSGA4AnalyticsImpl analytics = chain.Analytics;
        // The flow data's TrackingId is repeated as tracking_id on the hint events.
        GA4UserFlowData userFlowData = new GA4UserFlowData(GA4HintTypes.Sidepanel, TriggeredBySource.ribbon, "flow_a", "home");

        // true gives offer_type start trial, so go_premium_source is Sidepanel.ribbon.start trial.
        analytics.TrackPremiumHintShown(userFlowData, true);
        // false makes this click direct purchase, and three seconds falls in the Between2and5sec
        // bucket for time_before_click.
        analytics.TrackPremiumHintClicked(userFlowData, false, TimeSpan.FromSeconds(3));
        analytics.TrackPremiumShownStep1(userFlowData, "plans", true);
        analytics.TrackPremiumShownStep2(userFlowData, "plans", true);
        analytics.TrackPremiumShownStep3(userFlowData, "plans", true);
        analytics.TrackPremiumShownStep4(userFlowData, "plans", true);
        // Twelve seconds lands in the Between10and20sec bucket.
        analytics.TrackPremiumClicked(userFlowData, "plans", true, TimeSpan.FromSeconds(12));
        // Both bools true make the follow-up start_trial_client. The string arguments map in order
        // to flow, discount_code, purchase_product, in_app_product_id, billing_period and
        // trial_period.
        analytics.TrackPurchaseSuccess("flow_a", "SALE", "premium", "inapp_1", "year", "7d", userFlowData, GA4OfferTypes.Trail, true, true);
        // Sends events[9], a purchase_success with offer_type trial without cc v2 and screen_name
        // plans, and then events[10], start_trial_client.
        analytics.TrackTrialWithoutCardStarted(userFlowData, GA4OfferTypes.TrialWithoutCard, "plans");
        analytics.TrackPurchaseOrderComplete("notification");
        IReadOnlyList<(string Name, IReadOnlyDictionary<string, string> Params)> events = chain.WaitForParams(12);

        Assert.Equal(new[] { "premium_hint_shown", "premium_hint_clicked", "premium_shown_step1", "premium_shown_step2",
            "premium_shown_step3", "premium_shown_step4", "premium_clicked", "purchase_success", "start_trial_client",
            "purchase_success", "start_trial_client", "purchase_order_complete" }, events.Select(e => e.Name));
        // tracking_id is the flow data's own TrackingId as text.
        AnalyticsChain.AssertParams(events[0].Params, "offer_type", "start trial", "go_premium_source", "Sidepanel.ribbon.start trial",
            "tracking_id", userFlowData.TrackingId.ToString());
        AnalyticsChain.AssertParams(events[1].Params, "go_premium_source", "Sidepanel.ribbon.direct purchase", "time_before_click", "Between2and5sec");
        AnalyticsChain.AssertParams(events[6].Params, "screen_name", "plans", "time_before_click", "Between10and20sec");
        AnalyticsChain.AssertParams(events[7].Params, "flow", "flow_a", "discount_code", "SALE", "purchase_product", "premium",
            "in_app_product_id", "inapp_1", "billing_period", "year", "trial_period", "7d");
        AnalyticsChain.AssertParams(events[9].Params, "offer_type", "trial without cc v2", "screen_name", "plans");
        // purchase_order_complete carries its only argument as trigerred_by.
        AnalyticsChain.AssertParams(events[11].Params, "trigerred_by", "notification");
    }

    /// <summary>
    /// Eleven calls give eleven events. Both TrackLoginFailed overloads send login_failed, and the
    /// one without an error code leaves error_code out.
    /// </summary>
    [Fact]
    public void AccountAndActivation_SendLoginActivationAndSignInBanderolEvents()
    {
        using AnalyticsChain chain = new AnalyticsChain();
        MSGA4AnalyticsImpl analytics = chain.Analytics;

        analytics.TrackLoginDialogDisplayed("menu");
        analytics.TrackLoginSuccess("google", "menu");
        // The arguments are error code, login type and trigger, so E1 becomes error_code.
        analytics.TrackLoginFailed("E1", "google", "menu");
        analytics.TrackLoginFailed("apple", "menu");
        analytics.TrackMandatoryLoginStarted("start");
        analytics.TrackMandatoryLoginFinished("start");
        analytics.TrackActivateWithKeyShown("about");
        analytics.TrackActivateWithKeySuccess("about");
        // Here the trigger comes first and the error code second, the reverse of TrackLoginFailed.
        analytics.TrackActivateWithKeyFail("about", "E2");
        // The banderol events are named banderol_shown and banderol_clicked, and the click carries
        // action sign_in_to_edit.
        analytics.TrackSignInBanderolShown();
        analytics.TrackSignInBanderolClicked();
        IReadOnlyList<(string Name, IReadOnlyDictionary<string, string> Params)> events = chain.WaitForParams(11);

        Assert.Equal(new[] { "login_dialog_displayed", "login_success", "login_failed", "login_failed", "mandatory_login_started",
            "mandatory_login_finished", "activate_with_key_shown", "activate_with_key_success", "activate_with_key_fail",
            "banderol_shown", "banderol_clicked" }, events.Select(e => e.Name));
        AnalyticsChain.AssertParams(events[2].Params, "trigerred_by", "menu", "login_type", "google", "error_code", "E1");
        AnalyticsChain.AssertParams(events[3].Params, "login_type", "apple", "error_code", null);
        AnalyticsChain.AssertParams(events[8].Params, "trigerred_by", "about", "error_code", "E2");
        AnalyticsChain.AssertParams(events[10].Params, "action", "sign_in_to_edit");
    }

    /// <summary>
    /// Language codes are lowercased, so EN and De go out as en and de. The short
    /// TrackTranslateResult overload leaves exceeded_words out.
    /// </summary>
    [Fact]
    public void Translation_SendsViewClickResultsAndModeInOut()
    {
        using AnalyticsChain chain = new AnalyticsChain();
        MSGA4AnalyticsImpl analytics = chain.Analytics;

        analytics.TrackTranslateViewShown();
        // 100, 2048 and true become word_count, file_size_bytes and over_limit.
        analytics.TrackTranslateClicked(100, 2048, true);
        // chargedCharacters 500 is sent as character_count, next to exceeded_words 3 and
        // exceeded_limit false.
        analytics.TrackTranslateResult(true, "none", 500, 3, false);
        analytics.TrackTranslateResult(false, "quota", 0);
        analytics.TranslateModeIn("EN", "De", true);
        // WindowClose becomes window_close, 3 goes to translated_pages, and Downloaded goes to
        // translation_downloaded as downloaded.
        analytics.TranslateModeOut(TranslateClose.WindowClose, 3, TranslateResult.Downloaded);
        IReadOnlyList<(string Name, IReadOnlyDictionary<string, string> Params)> events = chain.WaitForParams(6);

        Assert.Equal(new[] { "translate_view", "translate_clicked", "translate_result", "translate_result", "translate_mode_in",
            "translate_mode_out" }, events.Select(e => e.Name));
        AnalyticsChain.AssertParams(events[1].Params, "word_count", "100", "file_size_bytes", "2048", "over_limit", "true");
        AnalyticsChain.AssertParams(events[2].Params, "success", "true", "error_code", "none", "character_count", "500",
            "exceeded_words", "3", "exceeded_limit", "false");
        AnalyticsChain.AssertParams(events[3].Params, "success", "false", "error_code", "quota", "exceeded_words", null);
        AnalyticsChain.AssertParams(events[4].Params, "source_language", "en", "destination_language", "de", "reloaded", "true");
        AnalyticsChain.AssertParams(events[5].Params, "close", "window_close", "translated_pages", "3", "translation_downloaded", "downloaded");
    }

    /// <summary>
    /// Opening the view is named ai_assistant_open. A null error message on success leaves
    /// error_message out, while a failure sends the message.
    /// </summary>
    [Fact]
    public void AIAssistant_SendsViewClicksAndResults()
    {
        using AnalyticsChain chain = new AnalyticsChain();
        MSGA4AnalyticsImpl analytics = chain.Analytics;

        analytics.TrackAIAssistantViewShown();
        // Language, word count and token count go to language, word_count and token_count.
        analytics.TrackAIAssistantParaphraseClicked("en", 10, 20);
        analytics.TrackAIAssistantParaphraseResult(true, null, "en");
        analytics.TrackAIAssistantFixGrammarClicked("de", 5, 9);
        analytics.TrackAIAssistantFixGrammarResult(false, "timeout", "de");
        IReadOnlyList<(string Name, IReadOnlyDictionary<string, string> Params)> events = chain.WaitForParams(5);

        Assert.Equal(new[] { "ai_assistant_open", "ai_assistant_paraphrase", "ai_assistant_paraphrase_result",
            "ai_assistant_fix_grammar", "ai_assistant_fix_grammar_result" }, events.Select(e => e.Name));
        AnalyticsChain.AssertParams(events[1].Params, "language", "en", "word_count", "10", "token_count", "20");
        AnalyticsChain.AssertParams(events[2].Params, "success", "true", "error_message", null);
        AnalyticsChain.AssertParams(events[4].Params, "success", "false", "error_message", "timeout", "language", "de");
    }

    /// <summary>
    /// This TrackOpenFile overload takes separate bools for zero-byte and fill-forms, sent as true
    /// and false.
    /// </summary>
    [Fact]
    public void Files_SendOpenSavePrintFontsDefaultAppsAndWordLoad()
    {
        using AnalyticsChain chain = new AnalyticsChain();
        MSGA4AnalyticsImpl analytics = chain.Analytics;

        analytics.TrackOpenFile("file_menu", "pdf", "local", true, false);
        // Template name and language are sent as template_name and template_language.
        analytics.TrackOpenTemplateFile("home", "docx", "online", "invoice", "en");
        // The third and fourth arguments are the template id and the error code, so tpl_1 and E3.
        analytics.TrackSaveFile("ribbon", "pdf", "tpl_1", "E3");
        analytics.TrackSaveAsFile("ribbon", "tpl_2", "E4");
        // true yields print_settings custom.
        analytics.TrackPrintFile(true);
        analytics.TrackDocumentOpenedWithMissingFonts("docx");
        analytics.TrackMissingFont("docx", "Arial");
        // Each map entry becomes a param named default_app_ plus the extension, here
        // default_app_pdf with app.exe; the bool goes to cust_first_open.
        analytics.TrackDefaultAppExtension(new Dictionary<string, string> { { "pdf", "app.exe" } }, true);
        // The arguments feed value, first_page_shown_duration_ms, document_size_bytes, page_count
        // and paragraph_count in order: 120, 40, 2048, 3 and 17.
        analytics.TrackWordDocumentLoadCompleted(120, 40, 2048, 3, 17);
        IReadOnlyList<(string Name, IReadOnlyDictionary<string, string> Params)> events = chain.WaitForParams(9);

        Assert.Equal(new[] { "file_open", "file_open", "save", "save_as", "print", "file_with_missing_fonts", "missing_font",
            "default_apps", "word_document_load_completed" }, events.Select(e => e.Name));
        AnalyticsChain.AssertParams(events[0].Params, "file_type", "pdf", "opened_zero_byte_file", "true", "opened_file_with_fill_forms", "false");
        AnalyticsChain.AssertParams(events[1].Params, "template_name", "invoice", "template_language", "en");
        AnalyticsChain.AssertParams(events[2].Params, "error_code", "E3", "template_id", "tpl_1");
        AnalyticsChain.AssertParams(events[3].Params, "error_code", "E4", "template_id", "tpl_2");
        AnalyticsChain.AssertParams(events[4].Params, "print_settings", "custom");
        AnalyticsChain.AssertParams(events[6].Params, "file_ext", "docx", "font_name", "Arial");
        AnalyticsChain.AssertParams(events[7].Params, "default_app_pdf", "app.exe", "cust_first_open", "true");
        AnalyticsChain.AssertParams(events[8].Params, "value", "120", "first_page_shown_duration_ms", "40",
            "document_size_bytes", "2048", "page_count", "3", "paragraph_count", "17");
    }

    /// <summary>
    /// Sixteen calls give sixteen events. The split calls share splitId as tracking_id, and each
    /// flow data object supplies its own TrackingId.
    /// </summary>
    [Fact]
    public void DocumentTools_SendSplitSearchableScanLinkReadModeCompareAndFlattenWarning()
    {
        using AnalyticsChain chain = new AnalyticsChain();
        MSGA4AnalyticsImpl analytics = chain.Analytics;
        Guid splitId = Guid.NewGuid();
        TriggeredByUserFlowData ocrFlow = new TriggeredByUserFlowData("ribbon");
        TriggeredByUserFlowData scanFlow = new TriggeredByUserFlowData("home");
        AddLinkUserFlowData linkFlow = new AddLinkUserFlowData("context_menu");
        FlattenWarningUserFlowData flattenFlow = new FlattenWarningUserFlowData(chain.PremiumState);

        analytics.TrackSplitBegin("ribbon", splitId);
        analytics.TrackSplitLaunch(splitId, "ribbon", "pages", "1-3");
        analytics.TrackSplitLaunchChooseFolder(splitId, "ribbon", "pages", "1-3");
        analytics.TrackSplitFinish(splitId, "ribbon", "pages", "1-3", "done");
        analytics.TrackMakeSearchableBegin(ocrFlow);
        // Languages are joined by commas and pages 1 and 4 become a range, giving values
        // "languages: eng,deu ; pages: 1-4".
        analytics.TrackMakeSearchableLaunch(MakeSearchableEvents.make_searchable_launch, ocrFlow, new[] { "eng", "deu" }, "all", "1", "4");
        analytics.TrackMakeSearchableOcrComponentLaunch("component");
        analytics.TrackFindMakeSearchableLaunch("find");
        analytics.TrackScanBegin(scanFlow);
        // true sends option make_searchable, and the single language is sent as values.
        analytics.TrackScanLaunch(scanFlow, true, new[] { "eng" });
        // Add-link events go out as editlink_begin and editlink_launch.
        analytics.TrackAddLinkBegin(linkFlow);
        analytics.TrackAddLinkLaunch(linkFlow);
        analytics.TrackReadModeLaunched("title_bar");
        // The three bools map to formatting, case_changes and tables, sent as true, false and
        // true.
        analytics.TrackCompareDocuments(CompareAction.launch, true, false, true);
        // Flatten warning events reuse the popup_shown and popup_clicked names with fixed
        // trigerred_by FillAndSignForm, label SaveFormWarning and hint_type
        // AutomaticEngagementDialog. user_type is free because IsPremium was never set.
        analytics.TrackFlattenWarningShown(flattenFlow);
        analytics.TrackFlattenWarningClicked(flattenFlow, "save", "flatten");
        IReadOnlyList<(string Name, IReadOnlyDictionary<string, string> Params)> events = chain.WaitForParams(16);

        Assert.Equal(new[] { "split_begin", "split_launch", "split_launch_choose_folder", "split_finish", "make_searchable_begin",
            "make_searchable_launch", "make_searchable_ocr_component_launch", "find_make_searchable_launch", "scan_begin",
            "scan_launch", "editlink_begin", "editlink_launch", "read_mode_launch", "compare_documents", "popup_shown",
            "popup_clicked" }, events.Select(e => e.Name));
        AnalyticsChain.AssertParams(events[3].Params, "tracking_id", splitId.ToString(), "option", "pages", "value", "1-3", "action", "done");
        AnalyticsChain.AssertParams(events[5].Params, "tracking_id", ocrFlow.TrackingId.ToString(), "option", "all",
            "values", "languages: eng,deu ; pages: 1-4");
        AnalyticsChain.AssertParams(events[9].Params, "option", "make_searchable", "values", "eng");
        AnalyticsChain.AssertParams(events[11].Params, "trigerred_by", "context_menu", "tracking_id", linkFlow.TrackingId.ToString());
        AnalyticsChain.AssertParams(events[13].Params, "action", "launch", "formatting", "true", "case_changes", "false", "tables", "true");
        AnalyticsChain.AssertParams(events[15].Params, "trigerred_by", "FillAndSignForm", "label", "SaveFormWarning",
            "hint_type", "AutomaticEngagementDialog", "user_type", "free", "action", "save", "option", "flatten");
    }

    /// <summary>
    /// Twenty-two calls give one event each, covering popups, rating, research, surveys, ads, the
    /// home banner, cards, the runtime version, notifications, the shell menu, the add-in and
    /// feedback.
    /// </summary>
    [Fact]
    public void EngagementSurfaces_SendPopupsPromptsAdsCardsNotificationsAndFeedback()
    {
        using AnalyticsChain chain = new AnalyticsChain();
        MSGA4AnalyticsImpl analytics = chain.Analytics;
        // The popup flow data carries the trigger and screen name, and its TrackingId is echoed on
        // each popup event; user_type is free here.
        PopupShownUserFlowData popup = new PopupShownUserFlowData("home", "start", chain.PremiumState);
        Guid cardId = Guid.NewGuid();

        analytics.TrackPopupShown(popup);
        // accept and yearly go to click_action and option.
        analytics.TrackPopupClicked(popup, "accept", "yearly");
        analytics.TrackPopupAutoClose(popup);
        // Rate-us events send their argument as hint_type.
        analytics.TrackRateUsShown("stars");
        analytics.TrackRateUsClicked("stars", "rate");
        analytics.TrackUserResearchShown();
        analytics.TrackUserResearchClicked("join");
        analytics.TrackSurveyDuringUsageShown("save");
        analytics.TrackSurveyDuringUsageClicked("answer");
        // Ad events send the domain; TrackAddShown sends adbanner_shown and TrackAdClicked sends
        // adbanner_open_link.
        analytics.TrackAddShown("ads.example");
        analytics.TrackAdClicked("ads.example");
        analytics.TrackHomeBannerShown();
        analytics.TrackHomeBannerClicked("https://example.com/offer");
        // The card id is sent as tracking_id and the trigger as trigerred_by.
        analytics.TrackWebCardShown("home", cardId);
        analytics.TrackWebCardButtonClicked("home", cardId);
        analytics.TrackWebCardClosed("home", cardId);
        // The runtime version is sent as value on an event named send_version.
        analytics.TrackWebView2RuntimeVersion("120.0");
        analytics.TrackSwitchToWebView();
        analytics.TrackNotification("toast", "open", "downloads", "pdf");
        analytics.TrackShellContextMenuAction("explorer");
        analytics.TrackMicrosoftOfficeAddin("convert", "word");
        // The bools go to has_file, has_email and sent_successfully.
        analytics.TrackRecordFeedback("send", true, false, true);
        IReadOnlyList<(string Name, IReadOnlyDictionary<string, string> Params)> events = chain.WaitForParams(22);

        Assert.Equal(new[] { "popup_shown", "popup_clicked", "popup_auto_close", "rateus_shown", "rateus_clicked",
            "userresearch_shown", "userresearch_clicked", "surveyusage_shown", "surveyusage_clicked", "adbanner_shown",
            "adbanner_open_link", "home_banner_impression", "home_banner_click", "card_shown", "card_clicked", "card_closed",
            "send_version", "switch_to_web_view", "notification", "context_menu_action", "microsoft_office_addin",
            "record_feedback" }, events.Select(e => e.Name));
        AnalyticsChain.AssertParams(events[1].Params, "hint_type", "AutomaticEngagementDialog", "trigerred_by", "home",
            "screen_name", "start", "tracking_id", popup.TrackingId.ToString(), "user_type", "free", "click_action", "accept", "option", "yearly");
        AnalyticsChain.AssertParams(events[4].Params, "hint_type", "stars", "click_action", "rate");
        AnalyticsChain.AssertParams(events[10].Params, "domain", "ads.example");
        AnalyticsChain.AssertParams(events[12].Params, "destination_url", "https://example.com/offer");
        AnalyticsChain.AssertParams(events[14].Params, "tracking_id", cardId.ToString(), "trigerred_by", "home");
        AnalyticsChain.AssertParams(events[16].Params, "value", "120.0");
        AnalyticsChain.AssertParams(events[18].Params, "type", "toast", "action", "open", "file_location", "downloads", "file_type", "pdf");
        AnalyticsChain.AssertParams(events[20].Params, "action", "convert", "app", "word");
        AnalyticsChain.AssertParams(events[21].Params, "action", "send", "has_file", "true", "has_email", "false", "sent_successfully", "true");
    }

    /// <summary>
    /// Checks startup, window, update, migration, page view and theme events, thirteen calls with
    /// one event each.
    /// </summary>
    [Fact]
    public void AppLifecycle_SendsStartTimingsWindowModeUpdatesMigrationPageViewAndThemes()
    {
        using AnalyticsChain chain = new AnalyticsChain();
        MSGA4AnalyticsImpl analytics = chain.Analytics;

        // The int and both bools are sent as 1 or 0 in install_data_auto_generated,
        // msi_app_detected and msi_app_redirect, so this call gives 1, 1 and 0.
        analytics.TrackAppStart(1, true, false);
        // TrackFirstOpen sends cust_first_open, here with 0, 0 and 1.
        analytics.TrackFirstOpen(0, false, true);
        // The event is named after the argument, and value holds the milliseconds since process
        // start, checked to lie between 1 ms and one hour.
        analytics.TrackTimeSinceProcessStart("app_ready");
        analytics.TrackMainWindowOpened(true);
        analytics.TrackViewModeSwitched(false, ViewModeSwitchTrigger.TitleBar);
        // The bools go out as true and false, and the version and manual-switch reason go out as
        // given.
        analytics.TrackUpdateFound(true, false, "2.0.1", "none");
        analytics.TrackUpgradeTo64Architecture("accept");
        analytics.TrackMigrationCleanupOffer("m1", "start");
        analytics.TrackMigrationCleanupDecline("m1", "start");
        analytics.TrackMigrationCleanupStart("m1", "start");
        // The path is prefixed with a fixed app base to form page_location.
        analytics.TrackPageView("settings/general");
        // Theme values are lowercased, the preference goes to theme_user_preferance, and
        // ThemeChange becomes theme_change.
        analytics.TrackApplicationThemeApplied(ApplicationTheme.Dark, UserPreferenceThemeMode.System, ThemeChangeTrigger.ThemeChange);
        // The first theme is the document theme and the second is the application theme;
        // DocumentThemeChange becomes document_theme_change.
        analytics.TrackDocumentThemeApplied(ApplicationTheme.Light, ApplicationTheme.Dark, DocumentThemeChangeTrigger.DocumentThemeChange);
        IReadOnlyList<(string Name, IReadOnlyDictionary<string, string> Params)> events = chain.WaitForParams(13);

        Assert.Equal(new[] { "app_start", "cust_first_open", "app_ready", "MainWindowOpened", "view_mode_switched", "update_found",
            "upgrade_to_64", "migration_cleanup_offer", "migration_cleanup_decline", "migration_cleanup_start", "page_view",
            "theme_applied", "theme_document_applied" }, events.Select(e => e.Name));
        AnalyticsChain.AssertParams(events[0].Params, "install_data_auto_generated", "1", "msi_app_detected", "1", "msi_app_redirect", "0");
        AnalyticsChain.AssertParams(events[1].Params, "install_data_auto_generated", "0", "msi_app_detected", "0", "msi_app_redirect", "1");
        Assert.InRange(long.Parse(events[2].Params["value"]), 1, (long)TimeSpan.FromHours(1).TotalMilliseconds);
        AnalyticsChain.AssertParams(events[3].Params, "file_open_mode", "tabs");
        AnalyticsChain.AssertParams(events[4].Params, "previous_mode", "tabs", "new_mode", "windowed", "switch_trigger", "title_bar");
        AnalyticsChain.AssertParams(events[5].Params, "auto_update_enabled", "true", "delta_file_found", "false", "found_version", "2.0.1",
            "switch_to_manual", "none");
        AnalyticsChain.AssertParams(events[8].Params, "tracking_id", "m1", "screen_name", "start");
        AnalyticsChain.AssertParams(events[10].Params, "page_location", "https://app/settings/general");
        AnalyticsChain.AssertParams(events[11].Params, "theme", "dark", "theme_user_preferance", "system", "trigger", "theme_change");
        AnalyticsChain.AssertParams(events[12].Params, "theme_document", "light", "theme_application", "dark", "trigger", "document_theme_change");
    }
}
