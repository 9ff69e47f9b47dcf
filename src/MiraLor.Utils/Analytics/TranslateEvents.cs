/*
 * Translation event names for view, click and result, and for entering and leaving translate mode.
 * Each value equals its field name.
 */
namespace MiraLor.Utils.Analytics;

public static class TranslateEvents
{
    public const string translate_view = nameof(translate_view);
    public const string translate_clicked = nameof(translate_clicked);
    public const string translate_result = nameof(translate_result);
    public const string translate_mode_in = nameof(translate_mode_in);
    public const string translate_mode_out = nameof(translate_mode_out);
}
