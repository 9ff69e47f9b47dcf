/*
 * Parameter keys for missing font events, matching TrackMissingFont's fileExtension and fontName.
 */
namespace MiraLor.Utils.Analytics;

public static class MissingFontsParams
{
    public const string file_ext = nameof(file_ext);
    public const string font_name = nameof(font_name);
}
