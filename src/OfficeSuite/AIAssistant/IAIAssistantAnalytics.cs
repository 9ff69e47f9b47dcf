/*
 * Declares AI assistant events: the view being shown, paraphrase and grammar-fix clicks with word
 * and token counts, and the results of both with success, error message and language.
 */
namespace OfficeSuite.AIAssistant;

public interface IAIAssistantAnalytics
{
    void TrackAIAssistantViewShown();

    void TrackAIAssistantParaphraseClicked(string language, int wordCount, int tokenCount);

    void TrackAIAssistantParaphraseResult(bool success, string errorMessage, string language);

    void TrackAIAssistantFixGrammarClicked(string language, int wordCount, int tokenCount);

    void TrackAIAssistantFixGrammarResult(bool success, string errorMessage, string language);
}
