/*
 * The single event name "notification".
 */
namespace MiraLor.Utils.Analytics;

public static class NotificationEvents
{
    public const string notification = nameof(notification);
}
