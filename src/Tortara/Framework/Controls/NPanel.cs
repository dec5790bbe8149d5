/*
 * Panel that switches on double buffering and transparent back-colour support, then makes itself
 * transparent and borderless when it is built. BeginInit and EndInit suspend and resume layout, so
 * the layout held back during set-up runs once at the end.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
	/// <summary>
	/// Transparent, borderless panel; the ITortaraControlBase members are fixed, so it is never
	/// required and has no label.
	/// </summary>
	[ToolboxBitmap(typeof (Panel))]
	public class NPanel : NetPanelBase, ITortaraControlBase, System.ComponentModel.ISupportInitialize
	{
    #region embedded controls
    private System.ComponentModel.Container components = null;
    #endregion embedded controls

    #region Constructor
    public NPanel()
    {
      try
      {
        // Order matters: Control rejects a transparent BackColor with an ArgumentException unless
        // SupportsTransparentBackColor is set first, so the styles must come before
        // customInitialization.
        SetDefaultControlStyles();
        this.customInitialization();
      }
      catch (Exception)
      {

      }
    }

    private void SetDefaultControlStyles()
    {
      try
      {
        this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
      }
      catch (Exception)
      {

      }
    }

    private void customInitialization()
    {
      try
      {
        this.SuspendLayout();
        this.BackColor = Color.Transparent;
        this.BorderStyle = BorderStyle.None;
        // Passing false resumes layout without forcing an immediate layout pass.
        this.ResumeLayout(false);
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
    #endregion Constructor

    #region ISupportInitialize
    // designers wrap the panel's set-up in BeginInit/EndInit; its layout waits until then
    public void BeginInit()
    {
      this.SuspendLayout();
    }

    public void EndInit()
    {
      // Must be paired with BeginInit: SuspendLayout calls nest, and layout resumes only when
      // every suspend has been matched.
      this.ResumeLayout();
    }
    #endregion ISupportInitialize

    #region interface ITortaraControlBase

    #region interface ITortaraControlBase implementation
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
    #endregion interface ITortaraControlBase implementation
    #endregion interface ITortaraControlBase

	}     // class
}     // namespace
