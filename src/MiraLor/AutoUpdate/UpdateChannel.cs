/*
 * Lists update channels; the only member, Stable, is sent by its name.
 */
namespace MiraLor.AutoUpdate;

public enum UpdateChannel
{
    Stable
}
