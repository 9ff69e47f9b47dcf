/*
 * Snake-case parameter keys for document load performance. They match the optional arguments of
 * TrackWordDocumentLoadCompleted.
 */
namespace MiraLor.Utils.Analytics;

public static class PerformanceEventParameters
{
    public const string FirstPageShownDurationMs = "first_page_shown_duration_ms";
    public const string DocumentSizeBytes = "document_size_bytes";
    public const string PageCount = "page_count";
    public const string ParagraphCount = "paragraph_count";
}
