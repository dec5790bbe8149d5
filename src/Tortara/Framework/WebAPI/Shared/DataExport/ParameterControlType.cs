/*
 * Input control kinds for export parameters, numbered 1 to 14, covering combo and list boxes, text
 * box variants, dates, checkboxes and numeric inputs.
 */
namespace Tortara.Framework.WebAPI.Shared.DataExport
{
    public enum ParameterControlType
    {
        ComboBox = 1,
        Date = 2,
        SimpleTextBox = 3,
        CheckBox = 4,
        CheckedListBox = 5,
        ListBox = 6,
        NumericTextBox = 7,
        MaskedTextBox = 8,
        NumericUpDown = 9,
        MultiLineTextBox = 10,
        ShortComboBox = 11,
        AllCapitalTextBox = 12,
        ShortSimpleTextBox = 13,
        LongComboBox = 14
    }
}
