/*
 * Internal enum with a single member, the compare_documents event identifier.
 */
namespace MiraLor.Utils.Analytics;

internal enum CompareEvents
{
    compare_documents
}
