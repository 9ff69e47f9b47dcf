/*
 * Defines a contract for supplying one string through a parameterless Get call.
 */
namespace MiraLor.Utils.Analytics;

public interface IDimensionChannelNameProvider
{
    string Get();
}
