/*
 * Gives the optional A/B test group, which is sent as ab_test_group on events.
 */
#nullable enable
namespace MiraLor.ABTests;

public interface IABTestGroup
{
    string? ABTestGroup { get; }
}
