/*
 * Event names for a file that has missing fonts and for each missing font.
 */
namespace MiraLor.Utils.Analytics;

public static class MissingFontsEvents
{
    public const string file_with_missing_fonts = nameof(file_with_missing_fonts);
    public const string missing_font = nameof(missing_font);
}
