/*
 * The value an AutoEditableNumericComboBox hands its Command: the chosen number and whether
 * "Auto" was chosen.
 */
namespace AlroLor.Common
{
    public class ComboBoxSelectionResultParameter
    {
        public ComboBoxSelectionResultParameter(int value, bool isAuto)
        {
            Value = value;
            IsAuto = isAuto;
        }

        public int Value { get; }
        public bool IsAuto { get; }
    }
}
