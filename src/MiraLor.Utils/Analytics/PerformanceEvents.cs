/*
 * Performance event names as snake-case literals: library initialization start and completion, and
 * Word document load completion.
 */
namespace MiraLor.Utils.Analytics;

public static class PerformanceEvents
{
    public const string LibraryInitializationStarted = "library_initialization_started";
    public const string LibraryInitializationCompleted = "library_initialization_completed";
    public const string WordDocumentLoadCompleted = "word_document_load_completed";
}
