/*
 * Numbers the control types a parameter can be shown with, from 1 to 15.
 */
namespace Tortara.Framework.WebAPI.Shared.Parameters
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
    LongComboBox = 14,
		// Names the report-parameter dialogs use for the types above.
		DropDownList = ComboBox,
		TextBox = SimpleTextBox,
		SearchableTextBox = AllCapitalTextBox,
		HashedTextBox = MaskedTextBox,
		ListOfValues = 15,
    }
}
