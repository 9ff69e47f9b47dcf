/*
 * Event names for the activate-with-key flow: shown, success and fail. Each value equals its field
 * name.
 */
namespace MiraLor.Utils.Analytics;

public static class ActivateWithKeyEvents
{
    public const string activate_with_key_shown = nameof(activate_with_key_shown);
    public const string activate_with_key_success = nameof(activate_with_key_success);
    public const string activate_with_key_fail = nameof(activate_with_key_fail);
}
