/*
 * Holds a text value before and after an edit.
 */
namespace AlroLor.TextFields.EditableTextBlock
{
    public class EditableTextBlockValues
    {
        public string? OldValue { get; set; }
        public string? NewValue { get; set; }
    }
}
