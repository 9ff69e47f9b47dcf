/*
 * Parameter keys for translation events, each equal to its field name; for example,
 * destination_language yields "destination_language".
 */
namespace MiraLor.Utils.Analytics;

public static class TranslateParams
{
    /// <summary>
    /// word_count and success have the same string values as the AIAssistantParams fields of the
    /// same names, so the two sets of events share those keys.
    /// </summary>
    public const string word_count = nameof(word_count);
    public const string file_size_bytes = nameof(file_size_bytes);
    public const string over_limit = nameof(over_limit);
    public const string success = nameof(success);
    public const string error_code = nameof(error_code);
    public const string character_count = nameof(character_count);
    public const string exceeded_words = nameof(exceeded_words);
    public const string exceeded_limit = nameof(exceeded_limit);
    public const string source_language = nameof(source_language);
    public const string destination_language = nameof(destination_language);
    public const string reloaded = nameof(reloaded);
    public const string close = nameof(close);
    public const string translated_pages = nameof(translated_pages);
    public const string translation_downloaded = nameof(translation_downloaded);
}
