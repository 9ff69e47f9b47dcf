/*
 * Event names for the in-use survey being shown and clicked.
 */
namespace MiraLor.Utils.Analytics;

public static class SurveyDuringUsageEvents
{
    public const string surveyusage_shown = nameof(surveyusage_shown);
    public const string surveyusage_clicked = nameof(surveyusage_clicked);
}
