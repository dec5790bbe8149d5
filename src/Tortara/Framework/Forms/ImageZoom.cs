/*
 * Shows a given image in a fixed-border dialog that sizes itself to the image and blocks until the
 * user closes it. Display stores the image, sets the title, calls LoadImage to put the image in
 * the picture box and resize the form, then opens the dialog. Failures in Display and LoadImage
 * are rethrown as TortaraException, with this class and method pushed onto the call stack. The
 * close handler shows errors instead of rethrowing them.
 */
#region Using Statements
using System;
using System.Windows.Forms;
using System.Drawing;
using Tortara.Framework.ExceptionManagement;
#endregion

namespace Tortara.Framework.Forms
{
    public class ImageZoom : System.Windows.Forms.Form
    {
	#region Var Declarations
	private Tortara.Framework.Controls.NPictureBox pbCurrentImage;
	private Tortara.Framework.Controls.NButton btnClose;
	private string CLASS_NAME = "ImageZoom";
	private System.ComponentModel.Container components = null;
    
	private Image imgCurrentImage;
	private Bitmap MyBitmap;
	#endregion

	#region Constructor
	public ImageZoom()
	{
	    //
	    // Required for Windows Form Designer support
	    //
	    InitializeComponent();
	}
	#endregion

	#region Dispose
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
	    if ( disposing )
	    {
		if (components != null) 
		{
		    components.Dispose();
		}
	    }
	    base.Dispose( disposing );
	}
	#endregion

	#region Display Method
	public void Display(Image Image, string ImageTitle)
	{
	    const string METHOD_NAME = "Display";

	    #region Try/Catch
	    try
	    {
		imgCurrentImage = Image;
		// A null image fails here and surfaces as a TortaraException before any dialog appears.
		MyBitmap = new Bitmap(imgCurrentImage);
		this.Text = ImageTitle;
		// LoadImage must run before ShowDialog, because the form's size is set there and
		// ShowDialog does not return until the dialog closes.
		LoadImage();
		ShowDialog();
	    }
	    catch (TortaraException ex)
	    {
		// An existing TortaraException gets this frame added and is rethrown. Any other exception,
		// including SqlException, is wrapped in a new one.
		ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
		throw ex;
	    }
	    catch (Microsoft.Data.SqlClient.SqlException ex)
	    {
		throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
	    }
	    catch (Exception ex)
	    {
		throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
	    }
	    #endregion
	}
	#endregion

	#region Web Form Designer Generated Code
	private void InitializeComponent()
	{ 
	    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageZoom));
	    this.pbCurrentImage = new Tortara.Framework.Controls.NPictureBox();
	    this.btnClose = new Tortara.Framework.Controls.NButton();
	    ((System.ComponentModel.ISupportInitialize)(this.pbCurrentImage)).BeginInit();
	    this.SuspendLayout();
	    // 
	    // pbCurrentImage
	    // 
	    this.pbCurrentImage.Anchor = ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) 
		|  System.Windows.Forms.AnchorStyles.Left ) 
		|  System.Windows.Forms.AnchorStyles.Right );
	    this.pbCurrentImage.Location = new System.Drawing.Point(5, 12);
	    this.pbCurrentImage.Name = "pbCurrentImage";
	    this.pbCurrentImage.Size = new System.Drawing.Size(398, 300);
	    this.pbCurrentImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
	    this.pbCurrentImage.TabIndex = 0;
	    this.pbCurrentImage.TabStop = false;
	    // 
	    // btnClose
	    // 
	    this.btnClose.Anchor = ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right );
	    this.btnClose.AssociatedLabel = null;
	    this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CancelButton;
	    this.btnClose.Location = new System.Drawing.Point(330, 318);
	    this.btnClose.Name = "btnClose";
	    this.btnClose.Required = false;
	    this.btnClose.Size = new System.Drawing.Size(75, 23);
	    this.btnClose.TabIndex = 0;
	    this.btnClose.Text = "&Close";
	    this.btnClose.UseVisualStyleBackColor = true;
	    this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
	    // 
	    // ImageZoom
	    // 
	    this.BackColor = System.Drawing.Color.WhiteSmoke;
	    this.ClientSize = new System.Drawing.Size(407, 343);
	    this.Controls.Add(this.btnClose);
	    this.Controls.Add(this.pbCurrentImage);
	    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
	    this.Icon = ( (System.Drawing.Icon)( resources.GetObject("$this.Icon") ) );
	    this.MaximizeBox = false;
	    this.MinimizeBox = false;
	    this.Name = "ImageZoom";
	    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
	    ((System.ComponentModel.ISupportInitialize)(this.pbCurrentImage)).EndInit();
	    this.ResumeLayout(false);

	}
	#endregion

	#region Control Events
	#region LoadImage 
	private void LoadImage( )
	{ 
	    const string METHOD_NAME = "LoadImage";

	    #region Try/Catch
	    try
	    {
		this.Cursor = Cursors.WaitCursor;
		pbCurrentImage.Image = imgCurrentImage;
		// For a 400x300 image the form becomes 420x375. The anchors let the picture box grow with
		// the form and keep the close button at the bottom-right.
		this.Width = imgCurrentImage.Width + 20;
		this.Height = imgCurrentImage.Height + 75;
	    }
	    catch (TortaraException ex)
	    {
		ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
		throw ex;
	    }
	    catch (Microsoft.Data.SqlClient.SqlException ex)
	    {
		throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
	    }
	    catch (Exception ex)
	    {
		throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
	    }
	    finally
	    {
		// The cursor is reset even if loading throws.
		this.Cursor = Cursors.Default;
	    }
	    #endregion
	}
	#endregion 

	#region CloseButton_Clicked
	/// <summary>
	/// Errors are shown here rather than rethrown, since this event handler has no caller that
	/// catches them.
	/// </summary>
	private void btnClose_Click(object sender, EventArgs e)
	{
	    const string METHOD_NAME = "btnClose_Click";

	    #region Try/Catch
	    try
	    {
		Close();
	    }
	    catch (TortaraException ex)
	    {
		ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
		Common.Error.Show(ex);
	    }
	    catch (Microsoft.Data.SqlClient.SqlException ex)
	    {
		Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
	    }
	    catch (Exception ex)
	    {
		Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
	    }
	    #endregion
	}
	#endregion
	#endregion
    }
}
