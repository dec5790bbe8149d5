using System.Windows.Forms;

namespace Solsalio.Client
{
    /// <summary>
    /// Helpers for the screens' Xceed grids.
    /// </summary>
    public static class XceedGridContainer
    {
        /// <summary>
        /// Gives a grid cell's combo editor the look of a plain Windows combo: a fixed list (no
        /// typed values) drawn in the system style.
        /// </summary>
        public static void SetWinComboBoxStyle(ComboBox comboBox)
        {
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.FlatStyle = FlatStyle.System;
        }
    }
}
