/*
 * Holds one string constant, default_apps, whose value equals its name.
 */
namespace MiraLor.Utils.Analytics;

internal class DefaultAppExtensionEvents
{
    public const string default_apps = "default_apps";
}
