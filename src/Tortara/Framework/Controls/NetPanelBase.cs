using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// Base for the plain (WinForms) panels: it stores the resize settings of IResizeBase, like
  /// NPanelBase does for the NicePanel panels, and marks the labels of the required fields it
  /// holds (ResetLabel / RestoreLabels).
  /// </summary>
  public class NetPanelBase : Panel, IResizeBase
  {
    /// <summary>
    /// Both factors default to 1, while the fixed sizes default to 0.
    /// </summary>
    private double _widthFactor = 1;
    private double _heightFactor = 1;
    private double _fixedWidth;
    private double _fixedHeight;
    private bool _canGrowVertically;
    private bool _canGrowHorizontally;
    private string _id;
    private string _uniqueID;

    #region IResizeBase
    public double WidthFactor
    {
      get { return this._widthFactor; }
      set { this._widthFactor = value; }
    }

    public double HeightFactor
    {
      get { return this._heightFactor; }
      set { this._heightFactor = value; }
    }

    public double FixedWidth
    {
      get { return this._fixedWidth; }
      set { this._fixedWidth = value; }
    }

    public double FixedHeight
    {
      get { return this._fixedHeight; }
      set { this._fixedHeight = value; }
    }

    public bool CanGrowVertically
    {
      get { return this._canGrowVertically; }
      set { this._canGrowVertically = value; }
    }

    public bool CanGrowHorizontally
    {
      get { return this._canGrowHorizontally; }
      set { this._canGrowHorizontally = value; }
    }
    #endregion IResizeBase

    /// <summary>
    /// The panel's third colour set, as the designer sets it.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public PanelColorSet Teritary { get; } = new PanelColorSet();

    /// <summary>
    /// The colour the designer gives the panel's border.
    /// </summary>
    public Color BorderColor { get; set; }

    public string ID
    {
      get { return this._id; }
      set { this._id = value; }
    }

    [Browsable(false)]
    public string UniqueID
    {
      get { return this._uniqueID; }
      set { this._uniqueID = value; }
    }

    #region Required fields
    /// <summary>
    /// Colours the label of each required field in the panel (at any depth) that is still
    /// empty, and returns true when there is one. A text box is empty when its text is "" and it
    /// is visible, a combo when nothing is selected, a list box when no item is selected, a
    /// checked list when no item is checked, a group box when none of its radio buttons is
    /// checked (the box's own text is coloured), a date picker when it holds no date, and any
    /// other field when its text is empty and it is visible.
    /// </summary>
    public bool ResetLabel(Color color)
    {
      return ResetLabel(this, color);
    }

    /// <summary>
    /// Gives the labels of all required fields in the panel the colour back (Color.Empty: the
    /// inherited one).
    /// </summary>
    public void RestoreLabels(Color color)
    {
      RestoreLabels(this, color);
    }

    private static bool ResetLabel(Control parent, Color color)
    {
      bool requiredFieldIsNull = false;

      foreach (Control control in parent.Controls)
      {
        ITortaraControlBase field = control as ITortaraControlBase;

        if (field != null && field.Required && !(control is NLabel) && !(control is NButton) && IsEmpty(control))
        {
          requiredFieldIsNull = true;

          if (control is NGroupBox)
          {
            control.ForeColor = color;
          }
          else if (field.AssociatedLabel != null)
          {
            field.AssociatedLabel.ForeColor = color;
          }
        }

        // Fields inside nested panels, group boxes and tab pages count as well.
        requiredFieldIsNull = ResetLabel(control, color) || requiredFieldIsNull;
      }

      return requiredFieldIsNull;
    }

    private static void RestoreLabels(Control parent, Color color)
    {
      foreach (Control control in parent.Controls)
      {
        ITortaraControlBase field = control as ITortaraControlBase;

        if (field != null && field.Required)
        {
          if (control is NGroupBox)
          {
            control.ForeColor = color;
          }
          else if (field.AssociatedLabel != null)
          {
            field.AssociatedLabel.ForeColor = color;
          }
        }

        RestoreLabels(control, color);
      }
    }

    private static bool IsEmpty(Control control)
    {
      if (control is ComboBox)
      {
        return ((ComboBox)control).SelectedIndex < 0;
      }
      if (control is CheckedListBox)
      {
        return ((CheckedListBox)control).CheckedItems.Count == 0;
      }
      if (control is ListBox)
      {
        return ((ListBox)control).SelectedItems.Count == 0;
      }
      if (control is NGroupBox)
      {
        foreach (Control subControl in control.Controls)
        {
          if (subControl is RadioButton && ((RadioButton)subControl).Checked)
          {
            return false;
          }
        }
        return true;
      }
      if (control is NXceedDatePicker)
      {
        return ((NXceedDatePicker)control).TextBoxArea.RawText == "";
      }
      return control.Text.Length == 0 && control.Visible;
    }
    #endregion Required fields
  }
}     // Tortara.Framework.Controls
