/*
 * Panel control on NPanelBase that turns on optimized double buffering when it is built and gives
 * ITortaraControlBase constant answers; the Required and AssociatedLabel setters discard whatever
 * they are given. ID and UniqueID are plain stored strings with no checks.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// NicePanel-based panel; the ITortaraControlBase members are fixed, so it is never required and
  /// never has a label.
  /// </summary>
  public class NNicePanel : NPanelBase, ITortaraControlBase
  {
    private System.ComponentModel.Container components=null;

    public NNicePanel()
    {
      try
      {
        this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
      }
      catch (Exception)
      {

      }
    }

    private void InitializeComponent()
    {
      try
      {
        components = new System.ComponentModel.Container();
      }
      catch (Exception)
      {

      }
    }

    public bool Required
    {
      get 
      { 
        return false;
      }      
      set
      {        
      }
    }

    public Label AssociatedLabel
    {
      get 
      { 
        return null;
      }      
      set
      {        
      }
    }

    private string _id;
    private string _uniqueID;

    public string ID
    {
      get { return this._id; }
      set { this._id = value; }
    }

    /// <summary>
    /// Kept out of the designer's property grid, while ID stays visible there.
    /// </summary>
    [Browsable(false)]
    public string UniqueID
    {
      get { return this._uniqueID; }
      set { this._uniqueID = value; }
    }
  }
}
