/*
 * Internal keys for TrackRecordFeedback's optional hasFile, hasEmail and sentSuccessfully
 * arguments.
 */
namespace MiraLor.Utils.Analytics;

internal static class RecordFeedbackParams
{
    public const string HasFile = "has_file";
    public const string HasEmail = "has_email";
    public const string SentSuccessfully = "sent_successfully";
}
