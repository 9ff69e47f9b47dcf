/*
 * Reports which update channel the app follows; it is sent as updateChannel.
 */
namespace MiraLor.AutoUpdate;

public interface IUpdateChannel
{
    UpdateChannel GetUpdateChannel();
}
