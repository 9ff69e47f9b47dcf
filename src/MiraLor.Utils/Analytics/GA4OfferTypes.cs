/*
 * Offer type strings for purchase tracking. Field names and values differ; for example,
 * TrialWithoutCard is "trial without cc v2".
 */
namespace MiraLor.Utils.Analytics;

public static class GA4OfferTypes
{
    public const string Trail = "start trial";
    public const string DirectPurchase = "direct purchase";
    public const string AddOn = "add-on";
    public const string TrialWithoutCard = "trial without cc v2";
}
