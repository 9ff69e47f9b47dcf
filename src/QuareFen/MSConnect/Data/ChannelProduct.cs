/*
 * Holds the channel name, which wins over a partner name for the channel param.
 */
#nullable enable
namespace QuareFen.MSConnect.Data;

public class ChannelProduct
{
    public string? Channel { get; set; }
}
