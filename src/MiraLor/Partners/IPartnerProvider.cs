/*
 * Tries to give a partner name, which may be null; the name feeds the channel param.
 */
#nullable enable
namespace MiraLor.Partners;

public interface IPartnerProvider
{
    bool TryProvide(out string? partnerName);
}
