/*
 * Holds one string constant, context_menu_action, whose value equals its name.
 */
namespace MiraLor.Utils.Analytics;

internal class ShellContextMenuEvents
{
    public const string context_menu_action = "context_menu_action";
}
