/*
 * Says how translate mode was left; the value is sent in snake case as close.
 */
namespace QuareFen.Translation;

public enum TranslateClose
{
    BackToOriginalDocument,
    WindowClose
}
