/*
 * Chooses the channel name sent as an analytics dimension. It uses the MSConnect channel-product
 * channel when that is non-empty, otherwise the partner provider's name, and otherwise null.
 */
using MiraLor.Partners;

using QuareFen.MSConnect;


namespace MiraLor.Utils.Analytics;

public class DimensionChannelNameProvider : IDimensionChannelNameProvider
{
    private readonly IPartnerProvider partnerProvider;
    private readonly IMSConnectService msConnectService;

    public DimensionChannelNameProvider(IPartnerProvider partnerProvider, IMSConnectService msConnectService)
    {
        this.partnerProvider = partnerProvider;
        this.msConnectService = msConnectService;
    }

    /// <summary>
    /// Virtual, so subclasses can replace how the channel is chosen.
    /// </summary>
    public virtual string? Get()
    {
        string? channel = null;
        string msConnectChannelProductChannel = msConnectService.ChannelProduct.Channel;
        if (!string.IsNullOrEmpty(msConnectChannelProductChannel))
        {
            channel = msConnectChannelProductChannel;
        }
        else
        {
            // When TryProvide returns false, channel stays null and the channel parameter is set
            // to null.
            if (partnerProvider.TryProvide(out string? partnerName))
            {
                channel = partnerName;
            }
        }

        return channel;
    }
}
