/*
 * Declares login events: dialog shown, success, failure with or without an error code, and the
 * start and finish of mandatory login, each with what triggered it.
 */
namespace QuareFen.Account.Analytics;

public interface IAccountAnalytics
{
    void TrackLoginDialogDisplayed(string triggeredBy);

    void TrackLoginSuccess(string loginType, string triggeredBy);

    void TrackLoginFailed(string errorCode, string loginType, string triggeredBy);

    void TrackLoginFailed(string loginType, string triggeredBy);

    void TrackMandatoryLoginStarted(string triggeredBy);

    void TrackMandatoryLoginFinished(string triggeredBy);
}
