/*
 * Declares translation events: the view being shown, a click with size and limit, a result in a
 * long form with word-limit details and a short form without them, and entering and leaving
 * translate mode.
 */
namespace QuareFen.Translation;

public interface ITranslationAnalytics
{
    void TrackTranslateViewShown();

    void TrackTranslateClicked(int wordCount, long fileSizeBytes, bool overLimit);

    void TrackTranslateResult(bool success, string errorCode, int chargedCharacters, int exceededWords, bool exceededLimit);

    void TrackTranslateResult(bool success, string errorCode, int chargedCharacters);

    void TranslateModeIn(string sourceLang, string destLang, bool reloaded);

    void TranslateModeOut(TranslateClose translateClose, int translatedPages, TranslateResult result);
}
