/*
 * Internal compare parameter keys, one for each optional argument of TrackCompareDocuments.
 */
namespace MiraLor.Utils.Analytics;

internal enum CompareParams
{
    formatting,
    case_changes,
    tables,
    error_message
}
