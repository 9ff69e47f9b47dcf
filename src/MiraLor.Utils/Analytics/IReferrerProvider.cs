/*
 * Supplies a single read-only Referrer string.
 */
namespace MiraLor.Utils.Analytics;

public interface IReferrerProvider
{
    string Referrer { get; }
}
