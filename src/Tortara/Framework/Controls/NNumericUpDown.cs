/*
 * NumericUpDown control that adds the ITortaraControlBase properties and a PDFMappingName string,
 * each backed by a private field with no checks. The constructor creates a non-blinking
 * ErrorProvider and exposes it to subclasses through a protected field.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace Tortara.Framework.Controls
{
  /// <summary>
  /// NumericUpDown with the ITortaraControlBase state; Required, IsDirty and AssociatedLabel are
  /// only stored here.
  /// </summary>
  [ToolboxBitmap(typeof(NumericUpDown))]
  public class NNumericUpDown : NumericUpDown, ITortaraControlBase
  {
    #region Tortara custom control private members
    private bool _required;
    private bool bDirty;
    private Label _associatedLabel;
    protected ErrorProvider errorProvider;
    #endregion Tortara custom control private members
  
    #region PDF Position code
    /// <summary>
    /// Hidden from the property grid and left out of designer-generated code, so a mapping name can
    /// only be set at run time; it starts as an empty string.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string PDFMappingName
    {
      get
      {
        try
        {
          return this._pdfMappingName;
        }
        catch (Exception)
        {
          return null;
        }
      }
      set
      {
        try
        {
          this._pdfMappingName = value;
        }
        catch (Exception)
        {

        }
      }
    }

    private string _pdfMappingName = "";
    #endregion PDF Position code
    
    /// <summary>
    /// The base constructor runs first. The ErrorProvider is created with NeverBlink, so an error
    /// icon shows steadily instead of flashing.
    /// </summary>
    public NNumericUpDown():base()
		{
      try
      {
        errorProvider = new ErrorProvider();
        errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
      }
      catch (Exception)
      {

      }
    }

    #region interface ITortaraControlBase implementation
    /// <summary>
    /// A plain flag: this class does not set it when Value changes, so only explicit assignment
    /// changes it.
    /// </summary>
    public bool IsDirty
    {
      get
      {
        try
        {
          return this.bDirty;
        }
        catch (Exception)
        {
          return false;
        }
      }
      set
      {
        try
        {
          this.bDirty = value;
        }
        catch (Exception)
        {

        }
      }
    }

    public bool Required
    {
      get
      {
        try
        {
          return this._required;
        }
        catch (Exception)
        {
          return false;
        }
      }
      set
      {
        try
        {
          this._required = value;
        }
        catch (Exception)
        {

        }
      }
    }

    public Label AssociatedLabel
    {
      get
      {
        try
        {
          return this._associatedLabel;
        }
        catch (Exception)
        {
          return null;
        }
      }
      set
      {
        try
        {
          this._associatedLabel = value;
        }
        catch (Exception)
        {

        }
      }
    }
    #endregion interface ITortaraControlBase implementation
  }
}
