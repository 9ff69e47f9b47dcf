/*
 * Parameter keys for AI assistant events. nameof makes each value match its field name exactly, so
 * word_count yields "word_count".
 */
namespace MiraLor.Utils.Analytics;

public static class AIAssistantParams
{
    public const string language = nameof(language);
    public const string word_count = nameof(word_count);
    public const string token_count = nameof(token_count);
    public const string success = nameof(success);
    public const string error_message = nameof(error_message);
}
