/*
 * Event names for offering, declining and starting migration cleanup. Each matches a
 * TrackMigrationCleanup method in IGA4Analytics.
 */
namespace MiraLor.Utils.Analytics;

public static class MsiMigrationEvents
{
    public const string migration_cleanup_offer = nameof(migration_cleanup_offer);
    public const string migration_cleanup_decline = nameof(migration_cleanup_decline);
    public const string migration_cleanup_start = nameof(migration_cleanup_start);
}
