/*
 * RadioButton control that adds the ITortaraControlBase properties and a PDFMappingName, each a
 * private field read and written with no checks. The constructor creates a non-blinking
 * ErrorProvider and holds it in a protected field for derived controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// RadioButton with the ITortaraControlBase state; Required, IsDirty and AssociatedLabel are
  /// only stored here.
  /// </summary>
  [ToolboxBitmap(typeof (RadioButton))]
  public class NRadioButton : RadioButton, ITortaraControlBase
  {
	  private bool _required;
    private bool _bDirty;
    private Label _associatedLabel;

    protected ErrorProvider errorProvider;
    
    #region PDF Position code
    /// <summary>
    /// Kept out of the property grid and designer-generated code; it starts as an empty string, not
    /// null.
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
    /// The base constructor runs first; NeverBlink makes any error icon show steadily instead of
    /// flashing.
    /// </summary>
    public NRadioButton():base()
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
    /// Checking or unchecking the button does not set this flag; only assignment changes it.
    /// </summary>
    public bool IsDirty
    {
      get 
      { 
        try
        {
          return this._bDirty;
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
          this._bDirty = value;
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

	}     // class
}     // namespace
