/*
 * Defines one analytics contract for product events. IGA4Analytics takes in several feature
 * analytics interfaces and adds one Track method per event, covering purchase funnel screens,
 * popups, file open and save, OCR, scan, split, fonts, themes, compare and feedback. Related calls
 * are tied together by user flow objects such as TriggeredByUserFlowData or AddLinkUserFlowData.
 * Each of these creates its TrackingId once per instance, so calls handed the same object carry
 * the same identifier. Split tracking instead passes an explicit Guid to each of its begin, launch
 * and finish methods.
 */
using System.Collections.Generic;
using QuareFen.Account.Analytics;
using QuareFen.Translation;
using QuareFen.Wpf.Themes;

namespace MiraLor.Utils.Analytics;

/// <summary>
/// Inheriting the translation, AI assistant, account, activate-with-key, web card, tabs and
/// first-open interfaces means any implementing class must also cover all of their members. An
/// IGA4Analytics reference can then be passed wherever one of those narrower interfaces is needed.
/// </summary>
public interface IGA4Analytics: ITranslationAnalytics, OfficeSuite.AIAssistant.IAIAssistantAnalytics, IAccountAnalytics, IActivateWithKeyAnalytics, IWebCardAnalytics, ITabsAnalytics, IFirstOpenAnalytics
{
    #region Purchase

    /// <summary>
    /// GA4OfferTypes holds offer type strings such as "start trial" and "direct purchase", which
    /// fit offerType here and in the other offer-aware overloads.
    /// </summary>
    void TrackPurchaseSuccess(string flow, string discountCode, string product, string inApp, string billingPeriod, string trialPeriod, GA4UserFlowData userFlowData, string offerType, bool isSubscription, bool hasTrial);

    void TrackTrialWithoutCardStarted(GA4UserFlowData userFlowData, string offerType, string screenName);

    /// <summary>
    /// The four TrackPremiumHintShown overloads differ only in extra context: a trial flag, an
    /// offer type, or an offer type plus a screen name. Callers pick the overload that matches what
    /// they know.
    /// </summary>
    void TrackPremiumHintShown(GA4UserFlowData userFlowData, bool isTrialAvailable);

    void TrackPremiumHintShown(GA4UserFlowData userFlowData);

    void TrackPremiumHintShown(GA4UserFlowData userFlowData, string offerType);

    void TrackPremiumHintShown(GA4UserFlowData userFlowData, string offerType, string screenName);

    /// <summary>
    /// timeBeforeClick is passed in as a TimeSpan, so the caller measures the delay itself. An
    /// interface holds no timer state.
    /// </summary>
    void TrackPremiumHintClicked(GA4UserFlowData userFlowData, System.TimeSpan timeBeforeClick);

    void TrackPremiumHintClicked(GA4UserFlowData userFlowData, bool isTrialAvailable, System.TimeSpan timeBeforeClick);

    /// <summary>
    /// Step1 through Step4 each take a screen name and a trial flag. Only Step1 also has an
    /// overload that takes an offer type instead.
    /// </summary>
    void TrackPremiumShownStep1(GA4UserFlowData userFlowData, string screenName, bool isTrialAvailable);
    void TrackPremiumShownStep1(GA4UserFlowData userFlowData, string screenName, string offerType);

    void TrackPremiumShownStep2(GA4UserFlowData userFlowData, string screenName, bool isTrialAvailable);

    void TrackPremiumShownStep3(GA4UserFlowData userFlowData, string screenName, bool isTrialAvailable);

    void TrackPremiumShownStep4(GA4UserFlowData userFlowData, string screenName, bool isTrialAvailable);

    /// <summary>
    /// The three TrackPremiumClicked overloads take: a screen, trial flag and delay; only the trial
    /// flag; or a screen, offer type and delay.
    /// </summary>
    void TrackPremiumClicked(GA4UserFlowData userFlowData, string screenName, bool isTrialAvailable, System.TimeSpan timeBeforeClick);

    void TrackPremiumClicked(GA4UserFlowData userFlowData, bool isTrialAvailable);

    void TrackPremiumClicked(GA4UserFlowData userFlowData, string screenName, string offerType, System.TimeSpan timeBeforeClick);

    #endregion Purchase

    #region Initialization and updates

    void TrackUpdateFound(bool autoUpdateEnabled, bool patchFound, string foundVersion, string fallbackReason);

    #endregion

    void TrackPurchaseOrderComplete(string triggeredBy);

    void TrackPopupShown(PopupShownUserFlowData popupShownUserFlowData);

    /// <summary>
    /// options defaults to an empty string, not null, so callers that omit it pass "".
    /// </summary>
    void TrackPopupClicked(PopupShownUserFlowData popupShownUserFlowData, string clickAction, string options = "");

    void TrackPopupAutoClose(PopupShownUserFlowData popupShownUserFlowData);

    void TrackUpgradeTo64Architecture(string action);

    /// <summary>
    /// isZeroByteFile is nullable, so null is a third value besides true and false. The longer
    /// overload adds hasRestriction with the same three states.
    /// </summary>
    void TrackOpenFile(string triggeredBy, string fileType, string fileLocation, bool? isZeroByteFile);

    void TrackOpenFile(string triggeredBy, string fileType, string fileLocation, bool? isZeroByteFile, bool? hasRestriction);

    void TrackOpenTemplateFile(string triggeredBy, string fileType, string fileLocation, string templateName, string templateLanguage);

    /// <summary>
    /// error defaults to null. TrackSaveAsFile has the same optional error but no fileType
    /// argument.
    /// </summary>
    void TrackSaveFile(string triggeredBy, string fileType, string templateId, string error = null);

    void TrackSaveAsFile(string triggeredBy, string templateId, string error = null);

    void TrackPrintFile(bool printSettingsChanged);

    void TrackMakeSearchableBegin(TriggeredByUserFlowData userFlowData);

    /// <summary>
    /// languages is an IEnumerable, so an implementation may enumerate it more than once. Pass a
    /// materialized collection, not a lazy query with side effects. startPage and endPage are
    /// strings, not numbers.
    /// </summary>
    void TrackMakeSearchableLaunch(string ocrEvent, TriggeredByUserFlowData userFlowData, IEnumerable<string> languages, string options, string startPage, string endPage);

    void TrackMakeSearchableOcrComponentLaunch(string options);

    void TrackFindMakeSearchableLaunch(string options);

    void TrackScanBegin(TriggeredByUserFlowData userFlowData);

    void TrackScanLaunch(TriggeredByUserFlowData userFlowData, bool makeSearchable, IEnumerable<string> languages);

    /// <summary>
    /// Parameter order differs across the split methods. TrackSplitBegin takes triggeredBy before
    /// trackingId, while launch, choose-folder and finish take trackingId first. Pass the same Guid
    /// to all of them.
    /// </summary>
    void TrackSplitBegin(string triggeredBy, System.Guid trackingId);

    void TrackSplitLaunch(System.Guid trackingId, string triggeredBy, string option, string optionValue);

    void TrackSplitLaunchChooseFolder(System.Guid trackingId, string triggeredBy, string option, string optionValue);

    void TrackSplitFinish(System.Guid trackingId, string triggeredBy, string option, string optionValue, string action);

    void TrackDocumentOpenedWithMissingFonts(string fileExtension);

    void TrackMissingFont(string fileExtension, string fontName);

    void TrackRateUsShown(string hintType);

    void TrackRateUsClicked(string hintType, string clickAction);

    void TrackUserResearchShown();

    void TrackUserResearchClicked(string clickAction);

    void TrackTimeSinceProcessStart(string action);

    void TrackMainWindowOpened(bool? openInTabs);

    /// <summary>
    /// Size, page count and paragraph count are nullable so that unknown values can be left out.
    /// PerformanceEventParameters holds the matching snake-case keys.
    /// </summary>
    void TrackWordDocumentLoadCompleted(long documentLoadDurationMs, long firstPageShownDurationMs, long? documentSizeBytes, int? pageCount, int? paragraphCount);

    void TrackReadModeLaunched(string triggeredBy);

    void TrackAddLinkBegin(AddLinkUserFlowData userFlowData);

    void TrackAddLinkLaunch(AddLinkUserFlowData userFlowData);

    void TrackFlattenWarningShown(FlattenWarningUserFlowData userFlowData);

    void TrackFlattenWarningClicked(FlattenWarningUserFlowData userFlowData, string action, string option);

    void TrackSurveyDuringUsageShown(string triggeredBy);

    void TrackSurveyDuringUsageClicked(string action);

    void TrackAdClicked(string domain);

    void TrackAddShown(string domain);

    void TrackAppStart(int isInstallDataAutoGenerated, bool isMsiAppDetected, bool isMsiRedirect);

    void TrackHomeBannerShown();

    void TrackHomeBannerClicked(string url);

    void TrackSignInBanderolShown();

    void TrackSignInBanderolClicked();

    void TrackMigrationCleanupOffer(string trackingId, string screenName);

    void TrackMigrationCleanupDecline(string trackingId, string screenName);

    void TrackMigrationCleanupStart(string trackingId, string screenName);

    void TrackPageView(string location);

    void TrackDefaultAppExtension(IReadOnlyDictionary<string, string> extensionNameDefaultExeMap, bool isFirstOpen);

    /// <summary>
    /// ThemeChangeTriggerAnalyticsExtensions.ToEventParameterValue turns source into strings such
    /// as "app_start". ThemeEventParameters holds the keys for theme events.
    /// </summary>
    void TrackApplicationThemeApplied(ApplicationTheme theme, UserPreferenceThemeMode userPreferenceThemeMode, ThemeChangeTrigger source);

    /// <summary>
    /// DocumentThemeChangeTriggerAnaliticsExtensions.ToEventParameterValue turns source into
    /// strings such as "document_theme_change".
    /// </summary>
    void TrackDocumentThemeApplied(
        ApplicationTheme themeDocument,
        ApplicationTheme themeApplication,
        DocumentThemeChangeTrigger source);

    /// <summary>
    /// Every argument after action defaults to null. A call can therefore pass only the action, or
    /// add the option flags or an errorMessage. CompareParams lists the matching keys.
    /// </summary>
    void TrackCompareDocuments(CompareAction action, bool? formatting = null, bool? caseChanges = null,
        bool? tables = null, string errorMessage = null);

    /// <summary>
    /// The three flags default to null and match the keys in RecordFeedbackParams.
    /// </summary>
    void TrackRecordFeedback(string action, bool? hasFile = null, bool? hasEmail = null,
        bool? sentSuccessfully = null);

    void TrackSwitchToWebView();

    void TrackShellContextMenuAction(string triggeredBy);

    void TrackMicrosoftOfficeAddin(string action, string app);

    void TrackNotification(string type, string action, string folder, string fileType);

}
