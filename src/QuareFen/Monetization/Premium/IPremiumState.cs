/*
 * Reports premium, trial and purchase state, which feed license_level and user_type.
 */
#nullable enable
namespace QuareFen.Monetization.Premium;

public interface IPremiumState
{
    bool IsPremium { get; }

    bool InTrial { get; }

    Purchase? Purchase { get; }
}
