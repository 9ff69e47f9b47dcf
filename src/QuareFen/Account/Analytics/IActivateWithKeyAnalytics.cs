/*
 * Declares events for the activate-with-key screen: shown, success, and failure with an error
 * code.
 */
namespace QuareFen.Account.Analytics;

public interface IActivateWithKeyAnalytics
{
    void TrackActivateWithKeyShown(string triggeredBy);

    void TrackActivateWithKeySuccess(string triggeredBy);

    void TrackActivateWithKeyFail(string triggeredBy, string errorCode);
}
