/*
 * Internal event name for recording feedback, the literal "record_feedback".
 */
namespace MiraLor.Utils.Analytics;

internal static class RecordFeedbackEvents
{
    public const string RecordFeedback = "record_feedback";
}
