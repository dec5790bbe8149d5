/*
 * Shows a small fixed dialog where a user writes a case note for one patient, using a template
 * chosen by a stored user preference. When the form is built, the template is fetched from the
 * server and one tab is made for each template section, holding that section's starting text. The
 * Next button steps through the tabs and becomes Save on the last one. Saving builds an
 * AdvancedCaseNote from the non-blank tabs, refuses to save while any required section is blank,
 * sends the note to the server and then requests signatures. Close asks whether to save when any
 * tab holds text, and key presses go to the user's hotkey handler for the focused control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling;

namespace Solsalio.Client
{
	/// <summary>
	/// The template, the tabs built from it and the note built on save are all kept in fields, so
	/// the separate button handlers can reach the same state.
	/// </summary>
	public class QuickNote : System.Windows.Forms.Form
	{
		//----------
		// constants
		//----------
		private const string CLASS_NAME = "QuickNote";
        /// <summary>
        /// Parent form; its appObject becomes _app, and its current patient display values supply
        /// the hotkey text.
        /// </summary>
        private MainForm MainSDIForm;

        //------------------
		// member variables
		//------------------
		private int						_patient_id = 0;
        /// <summary>
        /// Passed unchanged to every service and signing call.
        /// </summary>
        private string _server = "";
		private App						_app = null;
		/// <summary>
		/// Set once by retreiveTemplate; SaveData looks up each tab's section by tab position, so
		/// its detail order must match the tab order.
		/// </summary>
		private AdvancedCaseNoteTemplate _template = null;
		/// <summary>
		/// Replaced with a new note at the start of every save attempt, so a refused save leaves
		/// nothing behind for the next attempt.
		/// </summary>
		private AdvancedCaseNote		_cn = null;
		/// <summary>
		/// Read from the user's preferences in InitForm; it selects the template and is stored as
		/// the note's NoteTypeID.
		/// </summary>
		private int						templateTypeID = 0;

		
		private Tortara.Framework.Controls.NButton		btnClose;
		private Tortara.Framework.Controls.NButton		btnNext;
		private Tortara.Framework.Controls.NLabel		lblNoteType;
		private Tortara.Framework.Controls.NLabel		lblNoteTypeVal;
		private Tortara.Framework.Controls.NTabControl	tabNotes;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Controls are built first so InitForm can fill the tab control, and MainSDIForm is set
		/// before _app because _app is read from it. InitForm shows its own errors, so the
		/// constructor returns even when the template could not be loaded.
		/// </summary>
		public QuickNote(int patientID, string server, MainForm mainSdiForm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            this.MainSDIForm = mainSdiForm;
            _patient_id = patientID;
			_app = MainSDIForm.appObject;
            _server = server;
            InitForm();
		}

        /// <summary>
        /// Needs templateTypeID to be set first, which InitForm does before calling it.
        /// </summary>
        private void retreiveTemplate()
		{
			const string thisMethodName = "retreiveTemplate";

			try
			{
                // Runs the service call on a thread-pool task and waits on Result, so the UI
                // thread is blocked until the server answers. A failure inside the task arrives as
                // an AggregateException and is handled by the general Exception catch, not the
                // TortaraException one.
                _template = System.Threading.Tasks.Task.Run(() =>
                {
                    return CaseNotesServiceWrapper.GetAdvancedCaseNoteTemplate(this._server, templateTypeID);
                }).Result;

				// A null template fails here and is wrapped like any other error.
				this.lblNoteTypeVal.Text = _template.Description;
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException tortaraEx)
			{
				// Adds this method to the exception's call stack and rethrows, so the handler that
				// finally shows the error can report the path. Every method here follows the same
				// pattern.
				tortaraEx.CallStack.Push(CLASS_NAME, thisMethodName);
				throw tortaraEx;
			}
			catch (SqlException objError)
			{
				throw new TortaraException("", CLASS_NAME, thisMethodName, objError);
			}
			catch (Exception objError)
			{
				throw new TortaraException("", CLASS_NAME, thisMethodName, objError);
			}
		}

		/// <summary>
		/// The load steps run in dependency order: preference, then template, then tabs, then
		/// focus. Errors are shown here rather than reaching the constructor, which leaves the form
		/// open with whatever tabs were already made.
		/// </summary>
		private void InitForm()
		{
			const string thisMethodName = "InitForm";
			try
			{
                this.templateTypeID = this._app.Preferences.GetIntPreference(268);
				retreiveTemplate();
				// Makes one tab per template section, in template order. The focus call below
				// assumes at least one tab exists; with none, it throws and the error is shown by
				// the catches below.
				createDetailsFromTemplate();
				((CaseNoteTabItem)this.tabNotes.TabPages[0]).txtNote1.Focus();
				// With a single section there is nothing to step to, so Next starts as Save.
				// btnNext_Click would save on the first click anyway, because index 0 is already
				// the last tab.
				if (this._template.TemplateNoteDetailCollection.Count == 1)
				{
					this.btnNext.Text = "&Save";
				}
			}
			catch(TortaraException tortaraEx)
			{
				tortaraEx.CallStack.Push(CLASS_NAME, thisMethodName);
				Error.Show(tortaraEx);
			}
			catch (SqlException objError)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, objError));
			}
			catch (Exception objError)
			{
                Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, objError));
			}
		}

		/// <summary>
		/// Each tab's editor fills its tab and starts with the section's template text. The tab's
		/// required checkbox is hidden, and SaveData reads the required flags from the template
		/// instead.
		/// </summary>
		private void createDetailsFromTemplate()
		{
			const string thisMethodName = "createDetailsFromTemplate";
			try
			{
				foreach(CaseNoteTemplateDetailItem item in this._template.TemplateNoteDetailCollection)
				{
					CaseNoteTabItem tabItem = new CaseNoteTabItem(item.Name);
					tabItem.txtNote1.Dock = DockStyle.Fill;
					tabItem.txtNote1.Text = item.TemplateText;
					
					tabItem.chkRequired.Visible = false;

					this.tabNotes.TabPages.Add(tabItem);
				}
			}
			catch(TortaraException tortaraEx)
			{
				tortaraEx.CallStack.Push(CLASS_NAME, thisMethodName);
				throw tortaraEx;
			}
			catch (SqlException objError)
			{
				throw new TortaraException("", CLASS_NAME, thisMethodName, objError);
			}
			catch (Exception objError)
			{
				throw new TortaraException("", CLASS_NAME, thisMethodName, objError);
			}
		}
		
		/// <summary>
		/// Returns false without contacting the server when a required section is blank, and true
		/// once the note is stored. Other errors are wrapped and thrown to the button handler that
		/// called it.
		/// </summary>
		private bool SaveData()
		{
			//-----------
			// Local vars
			//-----------
			const string thisMethodName = "SaveData";
			try
			{
				bool saveSuccess = true;
				string requiredErrorMessage = "";
				// sequence is the 1-based tab position, and sequence - 1 indexes the matching
				// template section. This holds only while the tabs and the template details keep
				// the same order and count.
				int sequence = 1;
				this._cn = new AdvancedCaseNote();
				this._cn.Attended = true;
				this._cn.BillableUnits = _template.BillableUnits;
				this._cn.StartTime = "";
				this._cn.EndTime = "";
				this._cn.ChangeCtr = 0;
				this._cn.CountAsSession = false;
				this._cn.ModifiedBy = this._app.UserID;
				this._cn.NoteDate = DateTime.Now;
				this._cn.CaseNoteTypeDescription = this._template.Description;
				foreach(CaseNoteTabItem tab in this.tabNotes.TabPages)
				{
					CaseNoteDetailItem detail = new CaseNoteDetailItem();
					detail.NoteText = tab.txtNote1.Text;
					detail.ParentHeaderID = 0;
					detail.Sequence = sequence;
					// Blank or whitespace-only sections are left out of the note, so Sequence
					// values can have gaps. With three tabs and only the first and third filled,
					// the details sent carry Sequence 1 and 3.
					if (detail.NoteText.Trim().Length == 0)
					{
						if (_template.TemplateNoteDetailCollection[sequence - 1].Required)
						{
							// For blank required sections A and C this builds ", A, C"; the
							// leading comma is stripped below.
							requiredErrorMessage += ", " + _template.TemplateNoteDetailCollection[sequence - 1].Name.ToString();
						}
					}
					else
					{
						_cn.NoteDetailCollection.Add(detail);
					}
					sequence++;
				}
				this._cn.NoteTypeID = this.templateTypeID;
				this._cn.PatientID	= this._patient_id;
				this._cn.UserID		= this._app.UserID;
				if (requiredErrorMessage.Trim().Length > 0)
				{
					// TrimStart removes only the comma, so ", A, C" becomes " A, C" before it is
					// shown.
					requiredErrorMessage = requiredErrorMessage.TrimStart(new char[]{','});
					MessageBox.Show("The following note sections are required: " + requiredErrorMessage, "Required Text"
						, MessageBoxButtons.OK);
					saveSuccess = false;
				}
				else
				{
                    // SiteID is set only on the path that actually saves.
                    this._cn.SiteID = this._app.SiteID;
                    var response = System.Threading.Tasks.Task.Run(() =>
                    {
                        return CaseNotesServiceWrapper.SaveAdvancedCaseNote(this._server, this._cn);
                    }).Result;
                    // Signature requests use the ids returned by the save, so this must follow it.
                    // If the save throws, no requests are created.
                    // The note is already stored here, so a signature failure is shown but still
                    // counts as a saved note and the form can close.
                    try
                    {
                        DigitalSigning.GenerateSignatures(this._server, 1, response.NoteTypeID, response.NoteHeaderID);
                    }
                    catch (Exception signError)
                    {
                        Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, signError));
                    }
                    saveSuccess = true;
                }
				return saveSuccess;
			}
			catch(TortaraException tortaraEx)
			{
				tortaraEx.CallStack.Push(CLASS_NAME, thisMethodName);
				throw tortaraEx;
			}
			catch (SqlException objError)
			{
				throw new TortaraException("", CLASS_NAME, thisMethodName, objError);
			}
			catch (Exception objError)
			{
				throw new TortaraException("", CLASS_NAME, thisMethodName, objError);
			}

		}

		/// <summary>
		/// Each click moves forward one tab and relabels the button on reaching the last tab. On
		/// the last tab, it saves and closes only when SaveData returns true, so a refused save
		/// keeps the form open for editing. With three tabs, the first click moves 0 to 1, the
		/// second moves 1 to 2 and changes the caption to Save, and the third click saves.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			const string thisMethodName = "btnNext_Click";
			try
			{
				if (this.tabNotes.SelectedIndex < this.tabNotes.TabCount - 1)
				{
					this.tabNotes.SelectedIndex++;
					if (this.tabNotes.SelectedIndex == this.tabNotes.TabCount - 1)
					{
						this.btnNext.Text = "&Save";
					}
				}
				else
				{
					if (SaveData())
					{
						this.Close();
					}
				}
			}
			catch(TortaraException tortaraEx)
			{
				tortaraEx.CallStack.Push(CLASS_NAME, thisMethodName);
				Error.Show(tortaraEx);
			}
			catch (SqlException objError)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, objError));
			}
			catch (Exception objError)
			{
                Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, objError));
			}
		}

		/// <summary>
		/// The tab texts are joined only to see whether anything non-blank exists. Because tabs
		/// start with template text, the prompt also appears when a template has starting text and
		/// the user typed nothing.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			const string thisMethodName = "btnClose_Click";
			try
			{
				string requiredErrorMessage = "";
				int sequence = 1;
				foreach(CaseNoteTabItem tab in this.tabNotes.TabPages)
				{
					CaseNoteDetailItem detail = new CaseNoteDetailItem();
					detail.NoteText = tab.txtNote1.Text;
					detail.ParentHeaderID = 0;
					detail.Sequence = sequence;
					requiredErrorMessage += detail.NoteText.ToString();
					sequence++;
				}
				if (requiredErrorMessage.Trim().Length > 0)
				{
					requiredErrorMessage = requiredErrorMessage.TrimStart(new char[]{','});
					DialogResult resultVal = DialogResult.None;
					// Yes saves and closes only if the save succeeds, No closes without saving,
					// and Cancel leaves the form open.
					resultVal = MessageBox.Show("Do you wish to save this note?","Save Note?",MessageBoxButtons.YesNoCancel);
					if (resultVal == DialogResult.Yes)
					{
						if (SaveData())
						{
							this.Close();
						}
					}
					else if (resultVal == DialogResult.No)
					{
						this.Close();
					}
				}
				else
				{
					// When every tab is blank, the form closes without asking.
					this.Close();
				}
			}
			catch(TortaraException tortaraEx)
			{
				tortaraEx.CallStack.Push(CLASS_NAME, thisMethodName);
				Error.Show(tortaraEx);
			}
			catch (SqlException objError)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, objError));
			}
			catch (Exception objError)
			{
                Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, objError));
			}
		}
		#region CheckUserScreenHotkeys
		/// <summary>
		/// Checks for Hotkeys from a listing set up in Hotkey definition
		/// </summary>
		/// <param name="e">The KeyEventArgs object of the pressed key.</param>
		private void CheckUserScreenHotkeys(KeyEventArgs e)
		{
			const string thisMethodName = "CheckUserScreenHotkeys";
			try
			{
				// Does nothing when the user has no hotkeys or no control has focus.
				if (_app.UserHotKeys != null)
				{
					Control objCtrl = this.ActiveControl;
					if (objCtrl != null)
					{
						// Passes the second dash-separated piece of the patient display name:
						// "A-B" gives "B", "A-B-C" gives "B", and a name with no dash gives an
						// empty string.
						string[] fullname = MainSDIForm.CurrentPatientDisplayName.Split('-' );
                        HotKeys.SetText(objCtrl, e, 
							MainSDIForm.appObject.UserHotKeys, 
							MainSDIForm.CurrentDisplayID,
							fullname.Length < 2? "" : fullname[1]);
					}
				}
			}
			catch(TortaraException tortaraEx)
			{
				tortaraEx.CallStack.Push(CLASS_NAME, thisMethodName);
				throw tortaraEx;
			}
			catch (SqlException objError)
			{
				throw new TortaraException("", CLASS_NAME, thisMethodName, objError);
			}
			catch (Exception objError)
			{
				throw new TortaraException("", CLASS_NAME, thisMethodName, objError);
			}
		}
		#endregion

		private void QuickNote_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}

		/// <summary>
		/// Errors from the hotkey handler are shown here rather than passed on.
		/// </summary>
		private void QuickNote_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			const string thisMethodName = "QuickNote_KeyDown";
			try
			{
				CheckUserScreenHotkeys(e);
			}
			catch(TortaraException tortaraEx)
			{
				tortaraEx.CallStack.Push(CLASS_NAME, thisMethodName);
				Error.Show(tortaraEx);
			}
			catch (SqlException objError)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, objError));
			}
			catch (Exception objError)
			{
                Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, objError));
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Sets the tab order to Close, tab control, Next (0, 1, 2) and turns on KeyPreview, which
		/// lets QuickNote_KeyDown see keys before the focused editor does.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.btnNext = new Tortara.Framework.Controls.NButton();
            this.lblNoteType = new Tortara.Framework.Controls.NLabel();
            this.lblNoteTypeVal = new Tortara.Framework.Controls.NLabel();
            this.tabNotes = new Tortara.Framework.Controls.NTabControl();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Unknown;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(392, 203);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(53, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnNext
            // 
            this.btnNext.AssociatedLabel = null;
            this.btnNext.AssociatedMenuName = null;
            this.btnNext.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Unknown;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNext.Location = new System.Drawing.Point(333, 203);
            this.btnNext.Name = "btnNext";
            this.btnNext.Required = false;
            this.btnNext.Size = new System.Drawing.Size(53, 23);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "&Next-->";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // lblNoteType
            // 
            this.lblNoteType.AssociatedLabel = null;
            this.lblNoteType.AutoSize = true;
            this.lblNoteType.IsDataLabel = false;
            this.lblNoteType.Location = new System.Drawing.Point(13, 2);
            this.lblNoteType.Name = "lblNoteType";
            this.lblNoteType.Required = false;
            this.lblNoteType.Size = new System.Drawing.Size(60, 13);
            this.lblNoteType.TabIndex = 3;
            this.lblNoteType.Text = "Note Type:";
            // 
            // lblNoteTypeVal
            // 
            this.lblNoteTypeVal.AssociatedLabel = null;
            this.lblNoteTypeVal.AutoSize = true;
            this.lblNoteTypeVal.ForeColor = System.Drawing.Color.Blue;
            this.lblNoteTypeVal.IsDataLabel = false;
            this.lblNoteTypeVal.Location = new System.Drawing.Point(79, 2);
            this.lblNoteTypeVal.Name = "lblNoteTypeVal";
            this.lblNoteTypeVal.Required = false;
            this.lblNoteTypeVal.Size = new System.Drawing.Size(0, 13);
            this.lblNoteTypeVal.TabIndex = 4;
            // 
            // tabNotes
            // 
            this.tabNotes.Location = new System.Drawing.Point(12, 22);
            this.tabNotes.Name = "tabNotes";
            this.tabNotes.SelectedIndex = 0;
            this.tabNotes.Size = new System.Drawing.Size(433, 179);
            this.tabNotes.TabIndex = 1;
            // 
            // QuickNote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(457, 228);
            this.Controls.Add(this.lblNoteTypeVal);
            this.Controls.Add(this.lblNoteType);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.tabNotes);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "QuickNote";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Quick Note";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QuickNote_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.QuickNote_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
