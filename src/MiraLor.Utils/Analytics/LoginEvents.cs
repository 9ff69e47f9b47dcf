/*
 * Login event names. The first five equal their field names through nameof, while the two sign-in
 * banderol fields map to literals.
 */
namespace MiraLor.Utils.Analytics;

public static class LoginEvents
{
    public const string login_dialog_displayed = nameof(login_dialog_displayed);
    public const string login_success = nameof(login_success);
    public const string login_failed = nameof(login_failed);
    public const string mandatory_login_started = nameof(mandatory_login_started);
    public const string mandatory_login_finished = nameof(mandatory_login_finished);
    /// <summary>
    /// The value is "banderol_shown", not the field name; likewise SignInBanderolClicked is
    /// "banderol_clicked".
    /// </summary>
    public const string SignInBanderolShown = "banderol_shown";
    public const string SignInBanderolClicked = "banderol_clicked";
}
