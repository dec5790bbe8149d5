/*
 * Abstract base for panels built on NicePanel that carries the sizing settings of IResizeBase:
 * width and height factors, fixed sizes and grow flags, each stored as given with no checks. The
 * constructor runs the designer method, which names the panel and gives it a default size of 245
 * by 179 before any derived constructor runs. Dispose releases the components container when there
 * is one, then always passes on to the base.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Tortara.Framework.Controls
{
  using System;
  using System.ComponentModel;

  public abstract class NPanelBase : PureComponents.NicePanel.NicePanel, IResizeBase
  {
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Factors start at 1, fixed sizes at 0 and both grow flags at false. This class only stores
    /// the values; it does not resize the panel itself.
    /// </summary>
    private double _widthFactor = 1;
    private double _heightFactor = 1;
    private double _fixedWidth;
    private double _fixedHeight;
    private bool _canGrowVertically;
    private bool _canGrowHorizontally;

    /// <summary>
    /// The panel's third colour set, as the designer sets it.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public PanelColorSet Teritary { get; } = new PanelColorSet();

    public double WidthFactor
    {
      get 
      {
        try
        {
          return this._widthFactor;
        }
        catch (Exception)
        {
          return 0;
        }
      }
      set 
      { 
        try
        {
          this._widthFactor = value;
        }
        catch (Exception)
        {

        }
      }
    }

    public double HeightFactor
    {
      get 
      {
        try
        {
          return this._heightFactor;
        }
        catch (Exception)
        {
          return 0;
        }
      }
      set 
      { 
        try
        {
          this._heightFactor = value;
        }
        catch (Exception)
        {

        }
      }
    }

    public double FixedWidth
    {
        get
        {
          try
          {
            return this._fixedWidth;
          }
          catch (Exception)
          {
            return 0;
          }
        }
        set
        {
          try
          {
            this._fixedWidth = value;
          }
          catch (Exception)
          {

          }
        }
    }

    public double FixedHeight
    {
        get
        {
          try
          {
            return this._fixedHeight;
          }
          catch (Exception)
          {
            return 0;
          }
        }
        set
        {
          try
          {
            this._fixedHeight = value;
          }
          catch (Exception)
          {

          }
        }
    }

    public bool CanGrowVertically
    {
      get
      {
        try
        {
          return this._canGrowVertically;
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
          this._canGrowVertically = value;
        }
        catch (Exception)
        {

        }
      }
    }

    public bool CanGrowHorizontally
    {
      get
      {
        try
        {
          return this._canGrowHorizontally;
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
          this._canGrowHorizontally = value;
        }
        catch (Exception)
        {

        }
      }
    }

    /// <summary>
    /// Derived panels such as NNicePanel inherit the name and the 245 by 179 size unless their own
    /// set-up replaces them.
    /// </summary>
    public NPanelBase()
    {
      try
      {
        // This call is required by the Windows Form Designer.
        InitializeComponent();
      }
      catch (Exception)
      {

      }
    }

    #region Private methods

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      try
      {
        // The container is released only on a managed dispose; on the finalizer path only the base
        // is called.
        if( disposing && components != null )
        {
          components.Dispose();
        }
        // Runs in both cases so the NicePanel base releases its own resources.
        base.Dispose( disposing );
      }
      catch (Exception)
      {

      }
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      try
      {
        // 
        // NPanelBase
        // 
        this.Name = "NPanelBase";
        this.Size = new System.Drawing.Size(245, 179);

      }
      catch (Exception)
      {

      }
    }
    #endregion Component Designer generated code

    #endregion Private methods
  }
}
