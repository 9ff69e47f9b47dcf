/*
 * Event names for the AI assistant's open, paraphrase and grammar-fix actions. Each result event
 * has its own name, and nameof makes every value equal its field name.
 */
namespace MiraLor.Utils.Analytics;

public static class AIAssistantEvents
{
    public const string ai_assistant_open = nameof(ai_assistant_open);
    public const string ai_assistant_paraphrase = nameof(ai_assistant_paraphrase);
    public const string ai_assistant_paraphrase_result = nameof(ai_assistant_paraphrase_result);
    public const string ai_assistant_fix_grammar = nameof(ai_assistant_fix_grammar);
    public const string ai_assistant_fix_grammar_result = nameof(ai_assistant_fix_grammar_result);
}
