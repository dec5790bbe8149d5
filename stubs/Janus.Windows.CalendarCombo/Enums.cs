// Stand-in for the Janus CalendarCombo library (no registry serves it), written from the project's
// callers: the enum values below are the ones the project's code and designer files name.
namespace Janus.Windows.CalendarCombo
{
    /// <summary>How the combo is edited; the project sets it from its designer files.</summary>
    public enum EditStyle
    {
        DropDown,
        Standard,
        DropDownCalendar,
        Free,
        DropDownList,
        Dropdown,
        IntegerUpDown,
        Normal,
        WithSpinButton,
        EditBox,
        NoSpinner,
        ShowDropDown,
        Static,
        TextBox,
        TextBoxAndCheckBox,
        CalendarOnly,
        ImmediateEdit,
        Mask,
        MaskEdit,
        TextBoxDropDownButton,
        TextBoxWithButton,
        TextBoxWithIncrementDecrementArrows,
        AlwaysDropDown,
        AlwaysEditable,
        Editbox,
        NoDropDown,
        OnlyCalendar,
        ShowLineOnMouseOver,
        ShowTextBox,
        TextBoxEx,
    }

    /// <summary>How the value is shown as text (see CalendarCombo.FormatValue).</summary>
    public enum DateFormat
    {
        MMDDYY,
        Long,
        Time,
        ShortTime,
        LongTime,
        Custom,
    }
}

namespace Janus.Windows.UI.CalendarCombo
{
    // The project only imports this namespace (src/Solsalio/Client/DosePatientRx.ControlState.cs); it holds no type the code uses.
    internal static class NamespaceImportedByCallers
    {
    }
}
