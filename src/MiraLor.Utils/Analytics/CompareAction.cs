/*
 * Actions passed to TrackCompareDocuments: begin, launch, cancel or error.
 */
namespace MiraLor.Utils.Analytics;

public enum CompareAction
{
    begin,
    launch,
    cancel,
    error
}
