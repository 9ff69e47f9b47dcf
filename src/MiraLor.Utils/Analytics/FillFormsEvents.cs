/*
 * Event name for a file opened with fill forms. The value equals the field name.
 */
namespace MiraLor.Utils.Analytics;

public static class FillFormsEvents
{
    public const string opened_file_with_fill_forms = nameof(opened_file_with_fill_forms);
}
