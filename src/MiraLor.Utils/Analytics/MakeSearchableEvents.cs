/*
 * Event names for the make-searchable flow, including make_editable_launch and the OCR component
 * launch. Each value equals its field name.
 */
namespace MiraLor.Utils.Analytics;

public static class MakeSearchableEvents
{
    public const string make_searchable_begin = nameof(make_searchable_begin);
    public const string make_searchable_launch = nameof(make_searchable_launch);
    public const string make_editable_launch = nameof(make_editable_launch);
    public const string make_searchable_ocr_component_launch = nameof(make_searchable_ocr_component_launch);
}
