/*
 * Maps trial availability to an offer-type label: "start trial" or "direct purchase".
 */
namespace MiraLor.Controls.Dialogs.Trial;

public class GA4OfferTypeEvaluator
{
    public string Evaluate(bool isTrialAvailable)
    {
        return isTrialAvailable ? "start trial" : "direct purchase";
    }
}
