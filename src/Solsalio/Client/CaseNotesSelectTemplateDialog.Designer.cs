using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using System;
using System.Linq;
using PureComponents.NicePanel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Tortara.Framework.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling;
using System.Threading.Tasks;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
	public class CaseNotesSelectTemplateDialog : Form
	{
		#region Constants

		public const string CLASS_NAME = "CaseNotesSelectTemplateDialog";

		#endregion

		#region Fields

		private System.ComponentModel.IContainer components = null;
		private NNicePanel nNicePanel1;
		private NStandardCombo cboTemplate;
		private NLabel nLabel1;
		private NButton btnCancel;
		private NButton btnOK;

		#endregion
		#region Properties

		public MainForm MainSDIForm { get; set; }
		public AdvancedCaseNoteTemplate SelectedTemplate { get; set; }

		#endregion

		#region events

		#region constructors / destructor

		public CaseNotesSelectTemplateDialog(MainForm mainForm)
		{
			//
			// Required for Windows Form Designer support
			//
			this.StartPosition = FormStartPosition.CenterParent;
			MainSDIForm = mainForm;
			InitializeComponent();
			InitForm();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region event handlers

		private void InitForm()
        {
			string eventMethodName = nameof(InitForm);
			try
			{
				AdvancedCaseNoteTemplateCollection data = Task.Run(() => CaseNotesServiceWrapper.GetAdvancedCaseNoteTemplateCollection(MainSDIForm.Server)).Result;
				List<int> secList = null;
				secList = ((App)MainSDIForm.appObject).SecurityAccessCollection.Where(s => s.SecurityTypeId == 5 && s.UserOrGroupId == ((App)MainSDIForm.appObject).UserID && s.GroupLevelTypeId == Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.GroupLevelType.enuUser &&( s.Access == Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.Permission.enuUser || s.Access == Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.Permission.enuGroup)).Select(l => l.ObjectId).ToList();
				List<AdvancedCaseNoteTemplate> dataView = data.Where(t => secList.Contains(t.TemplateTypeID) && t.Active == true).ToList();
				cboTemplate.DisplayMember = "Description";
				cboTemplate.ValueMember = "TemplateTypeID";
				cboTemplate.DataSource = dataView;
			}
			catch (TortaraException exception)
			{
				exception.CallStack.Push(CLASS_NAME, eventMethodName);
				throw exception;
			}
			catch (Microsoft.Data.SqlClient.SqlException exception)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, eventMethodName, exception);
			}
			catch (Exception exception)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, eventMethodName, exception);
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			string eventMethodName = "btnOK_Click";
			try
			{
				if (cboTemplate.SelectedIndex > -1) {
					SelectedTemplate = (AdvancedCaseNoteTemplate)cboTemplate.SelectedItem;
					this.DialogResult = DialogResult.OK;
				}
                else
                {
					MessageBox.Show($"You must select a template", "Select Template");
				}
			}
			catch (TortaraException exception)
			{
				exception.CallStack.Push(CLASS_NAME, eventMethodName);
				Tortara.Framework.Common.Error.Show(exception);
			}
			catch (Microsoft.Data.SqlClient.SqlException exception)
			{
				Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, eventMethodName, exception));
			}
			catch (Exception exception)
			{
				Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, eventMethodName, exception));
			}
		}


		private void btnCancel_Click(object sender, EventArgs e)
		{
			string eventMethodName = "btnCancel_Click";
			try
			{
				this.DialogResult = DialogResult.Cancel;
			}
			catch (TortaraException exception)
			{
				exception.CallStack.Push(CLASS_NAME, eventMethodName);
				Tortara.Framework.Common.Error.Show(exception);
			}
			catch (Microsoft.Data.SqlClient.SqlException exception)
			{
				Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, eventMethodName, exception));
			}
			catch (Exception exception)
			{
				Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, eventMethodName, exception));
			}
		}

		#endregion
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
			PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
			PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
			PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
			PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
			PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
			PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
			this.nNicePanel1 = new Tortara.Framework.Controls.NNicePanel();
			this.cboTemplate = new Tortara.Framework.Controls.NStandardCombo();
			this.nLabel1 = new Tortara.Framework.Controls.NLabel();
			this.btnCancel = new Tortara.Framework.Controls.NButton();
			this.btnOK = new Tortara.Framework.Controls.NButton();
			this.nNicePanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// nNicePanel1
			// 
			this.nNicePanel1.AssociatedLabel = null;
			this.nNicePanel1.BackColor = System.Drawing.Color.Transparent;
			this.nNicePanel1.CanGrowHorizontally = false;
			this.nNicePanel1.CanGrowVertically = false;
			containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
			containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
			containerImage1.Image = null;
			containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Normal;
			containerImage1.Transparency = 50;
			this.nNicePanel1.ContainerImage = containerImage1;
			this.nNicePanel1.Controls.Add(this.cboTemplate);
			this.nNicePanel1.Controls.Add(this.nLabel1);
			this.nNicePanel1.Controls.Add(this.btnCancel);
			this.nNicePanel1.Controls.Add(this.btnOK);
			this.nNicePanel1.FixedHeight = 0D;
			this.nNicePanel1.FixedWidth = 0D;
			headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
			headerImage1.Image = null;
			this.nNicePanel1.FooterImage = headerImage1;
			this.nNicePanel1.FooterText = "";
			this.nNicePanel1.FooterVisible = false;
			this.nNicePanel1.ForeColor = System.Drawing.Color.Black;
			headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Blank;
			headerImage2.Image = null;
			this.nNicePanel1.HeaderImage = headerImage2;
			this.nNicePanel1.HeaderText = "";
			this.nNicePanel1.HeaderVisible = false;
			this.nNicePanel1.HeightFactor = 1D;
			this.nNicePanel1.IsExpanded = true;
			this.nNicePanel1.Location = new System.Drawing.Point(9, 12);
			this.nNicePanel1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.nNicePanel1.Name = "nNicePanel1";
			this.nNicePanel1.OriginalFooterVisible = false;
			this.nNicePanel1.OriginalHeight = 0;
			this.nNicePanel1.Required = false;
			this.nNicePanel1.Size = new System.Drawing.Size(460, 89);
			containerStyle1.BackColor = System.Drawing.Color.FromArgb(123, 162, 231);
			containerStyle1.BaseColor = System.Drawing.Color.Transparent;
			containerStyle1.BorderColor = System.Drawing.Color.FromArgb(1, 45, 150);
			containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
			containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
			containerStyle1.FadeColor = System.Drawing.Color.FromArgb(99, 117, 214);
			containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Gradient;
			containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
			containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
			containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			containerStyle1.ForeColor = System.Drawing.Color.Black;
			containerStyle1.Shape = PureComponents.NicePanel.Shape.Rectangle;
			panelStyle1.ContainerStyle = containerStyle1;
			panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(9, 42, 127);
			panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
			panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(102, 145, 215);
			panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Shaded;
			panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
			panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
			panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
			panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(169, 198, 237);
			panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
			panelStyle1.FooterStyle = panelHeaderStyle1;
			panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(102, 145, 215);
			panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
			panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(9, 42, 127);
			panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Gradient;
			panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
			panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
			panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
			panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(215, 230, 251);
			panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Large;
			panelStyle1.HeaderStyle = panelHeaderStyle2;
			this.nNicePanel1.Style = panelStyle1;
			this.nNicePanel1.TabIndex = 0;
			this.nNicePanel1.WidthFactor = 1D;
			// 
			// cboTemplate
			// 
			this.cboTemplate.AssociatedLabel = null;
			this.cboTemplate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTemplate.FormattingEnabled = true;
			this.cboTemplate.IsDirty = false;
			this.cboTemplate.Location = new System.Drawing.Point(104, 22);
			this.cboTemplate.Name = "cboTemplate";
			this.cboTemplate.Required = false;
			this.cboTemplate.Size = new System.Drawing.Size(353, 21);
			this.cboTemplate.TabIndex = 0;
			// 
			// nLabel1
			// 
			this.nLabel1.AssociatedLabel = null;
			this.nLabel1.AutoSize = true;
			this.nLabel1.IsDataLabel = false;
			this.nLabel1.Location = new System.Drawing.Point(11, 25);
			this.nLabel1.Name = "nLabel1";
			this.nLabel1.Required = false;
			this.nLabel1.Size = new System.Drawing.Size(87, 13);
			this.nLabel1.TabIndex = 2;
			this.nLabel1.Text = "Select Template:";
			// 
			// btnCancel
			// 
			this.btnCancel.AssociatedLabel = null;
			this.btnCancel.AssociatedMenuName = null;
			this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(382, 49);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Required = false;
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.AssociatedLabel = null;
			this.btnOK.AssociatedMenuName = null;
			this.btnOK.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(301, 49);
			this.btnOK.Name = "btnOK";
			this.btnOK.Required = false;
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			//
			// CaseNotesSelectTemplateDialog
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(478, 113);
			this.Controls.Add(this.nNicePanel1);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = CLASS_NAME;
			this.Text = "Select Note Template";
			this.nNicePanel1.ResumeLayout(false);
			this.nNicePanel1.PerformLayout();
			this.ResumeLayout(false);

		}
        #endregion

    }
}
