/*
 * Steps through the rows of a case-note dataset one at a time in a modal dialog, letting the user
 * edit each row's note text and, depending on flags, fill in one web form per row hosted in a
 * WebView2. Display copies the caller's data, optionally sets absent rows aside, binds a
 * CurrencyManager and the note text box to the display table, and picks a layout through
 * SetLayout, which may start AddSmartNotes loading the web controls. Previous and Next move the
 * manager's position, and each move runs RefreshCurrencyManager to redo the title, show the
 * matching web control and set the button states. Web pages report saves through
 * WebMessageReceived, which flags the sender's entry in webControls, and Finish checks those flags
 * before closing with OK. The caller then reads CaseNotes to get the edited rows merged back with
 * the set-aside ones.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Windows.Forms;

using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Solsalio.Common;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Newtonsoft.Json;
using System.Linq;

namespace Solsalio.Client
{
    /// <summary>
    /// Display must be called first: cm, both datasets and MainSDIForm are only assigned there, so
    /// the handlers and CaseNotes depend on it having run.
    /// </summary>
    public class IndividualNote : Form
	{
		/// <summary>
		/// Backing field of MainSDIForm. Its Server is used for patient id and name lookups, and
		/// its appObject supplies the preference and user id placed in web form URLs.
		/// </summary>
		private MainForm _mainForm;
        private PopupDialog popupForm;
        private NPanel pnlFill;
        private NLabel lblIndividualNote;
        private NSimpleTextBox txtIndividualNote;
        private NButton btnPrevious;
        private NButton btnNext;
        private NButton btnCancel;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Starts as a schema-only clone of the caller's dataset and receives the absent rows that
        /// Display removes from the display copy. CaseNotes later merges the edited display rows
        /// into it.
        /// </summary>
        private System.Data.DataSet mdsCaseNotes;
        private NButton btnFinish;
        private Panel pnlButtons;
        private Panel pnlIndividualNote;
        private Panel pnlSmartNote;
        private Label lblSmartNote;

        /// <summary>
        /// Ordinals must match the column order of Tables[0], because rows are read by position.
        /// </summary>
        private enum CaseNoteRecord
		{
			colCasenotesDate = 0,				// 0
			colEnteredBy = 1,					// 1
			colCaseNoteTypeID = 2,				// 2
			colPatientID = 3,					// 3
			colNotes = 4,						// 4
			colBillableUnits = 5,				// 5
			colAttended = 6,					// 6
			colGroupNoteID = 7,					// 7
			colCaseNoteTypeDesc = 8,			// 8
			colChangeCtr = 9,					// 9
			colGroupDefinitionId = 10,          // 10
			colId = 11,							// 11
			colUserName = 12					// 12
		};

		/// <summary>
		/// Paired with each method's name to tag exceptions, either by pushing onto an existing
		/// TortaraException call stack or by wrapping other exceptions.
		/// </summary>
		String CLASS_NAME = "IndividualNote";
		/// <summary>
		/// Bound to the first table of mdsDisplayCaseNotes. Its Position is both the index of the
		/// current display row and the index of that row's entry in webControls.
		/// </summary>
		System.Windows.Forms.CurrencyManager cm;
        /// <summary>
        /// Copied from Display's arguments. showAbsent decides whether absent rows are set aside,
        /// showSmartNote and showDetails choose the layout, and showDetails also makes a note
        /// required before moving to another row.
        /// </summary>
        bool showAbsent, showDetails, showSmartNote;
        /// <summary>
        /// Full copy of the caller's data, minus absent rows when showAbsent is false. The note
        /// text box and cm both point at its first table, so edits land here.
        /// </summary>
        System.Data.DataSet mdsDisplayCaseNotes;
        /// <summary>
        /// Key is the WebView2, Value is a bool that is true once that form reported a save.
        /// </summary>
        List<System.Collections.DictionaryEntry> webControls = new List<System.Collections.DictionaryEntry>();
        /// <summary>
        /// Holds each WebView2 that has completed a navigation, added once per control. It is
        /// cleared when Finish succeeds.
        /// </summary>
        System.Collections.ArrayList navigatedControls = new System.Collections.ArrayList();

        /// <summary>
        /// StartPosition is set here, so the dialog opens centered over its parent when ShowDialog
        /// runs.
        /// </summary>
        public IndividualNote()
		{
			StartPosition = FormStartPosition.CenterParent;
			InitializeComponent();
		}
						
		/// <summary>
		/// Releases the designer's component container. The WebView2 controls are children of
		/// pnlSmartNote, so they go with the form's own control tree.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.pnlFill = new Tortara.Framework.Controls.NPanel();
            this.pnlSmartNote = new System.Windows.Forms.Panel();
            this.lblSmartNote = new System.Windows.Forms.Label();
            this.pnlIndividualNote = new System.Windows.Forms.Panel();
            this.txtIndividualNote = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblIndividualNote = new Tortara.Framework.Controls.NLabel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnFinish = new Tortara.Framework.Controls.NButton();
            this.btnNext = new Tortara.Framework.Controls.NButton();
            this.btnPrevious = new Tortara.Framework.Controls.NButton();
            this.pnlFill.SuspendLayout();
            this.pnlSmartNote.SuspendLayout();
            this.pnlIndividualNote.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFill
            // 
            this.pnlFill.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlFill.BackColor = System.Drawing.Color.Transparent;
            this.pnlFill.CanGrowHorizontally = false;
            this.pnlFill.CanGrowVertically = false;
            this.pnlFill.Controls.Add(this.pnlSmartNote);
            this.pnlFill.Controls.Add(this.pnlIndividualNote);
            this.pnlFill.Controls.Add(this.pnlButtons);
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.FixedHeight = 0D;
            this.pnlFill.FixedWidth = 0D;
            this.pnlFill.HeightFactor = 1D;
            this.pnlFill.Location = new System.Drawing.Point(0, 0);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Size = new System.Drawing.Size(707, 460);
            this.pnlFill.TabIndex = 0;
            this.pnlFill.WidthFactor = 1D;
            // 
            // pnlSmartNote
            // 
            this.pnlSmartNote.Controls.Add(this.lblSmartNote);
            this.pnlSmartNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSmartNote.Location = new System.Drawing.Point(0, 0);
            this.pnlSmartNote.Name = "pnlSmartNote";
            this.pnlSmartNote.Size = new System.Drawing.Size(707, 267);
            this.pnlSmartNote.TabIndex = 9;
            // 
            // lblSmartNote
            // 
            this.lblSmartNote.AutoSize = true;
            this.lblSmartNote.Location = new System.Drawing.Point(2, 3);
            this.lblSmartNote.Name = "lblSmartNote";
            this.lblSmartNote.Size = new System.Drawing.Size(108, 13);
            this.lblSmartNote.TabIndex = 0;
            this.lblSmartNote.Text = "Individual SmartNote:";
            // 
            // pnlIndividualNote
            // 
            this.pnlIndividualNote.Controls.Add(this.txtIndividualNote);
            this.pnlIndividualNote.Controls.Add(this.lblIndividualNote);
            this.pnlIndividualNote.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlIndividualNote.Location = new System.Drawing.Point(0, 267);
            this.pnlIndividualNote.Name = "pnlIndividualNote";
            this.pnlIndividualNote.Size = new System.Drawing.Size(707, 158);
            this.pnlIndividualNote.TabIndex = 8;
            // 
            // txtIndividualNote
            // 
            this.txtIndividualNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIndividualNote.AssociatedLabel = null;
            this.txtIndividualNote.HiddenText = "";
            this.txtIndividualNote.IsDirty = false;
            this.txtIndividualNote.Location = new System.Drawing.Point(91, 3);
            this.txtIndividualNote.Multiline = true;
            this.txtIndividualNote.Name = "txtIndividualNote";
            this.txtIndividualNote.Required = false;
            this.txtIndividualNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtIndividualNote.ShowCutCopyPasteContextMenu = false;
            this.txtIndividualNote.Size = new System.Drawing.Size(612, 152);
            this.txtIndividualNote.TabIndex = 1;
            this.txtIndividualNote.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Normal_Mixed;
            this.txtIndividualNote.UnderlineYOffset = 0;
            // 
            // lblIndividualNote
            // 
            this.lblIndividualNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblIndividualNote.AssociatedLabel = null;
            this.lblIndividualNote.AutoSize = true;
            this.lblIndividualNote.IsDataLabel = false;
            this.lblIndividualNote.Location = new System.Drawing.Point(2, 6);
            this.lblIndividualNote.Name = "lblIndividualNote";
            this.lblIndividualNote.Required = false;
            this.lblIndividualNote.Size = new System.Drawing.Size(81, 13);
            this.lblIndividualNote.TabIndex = 0;
            this.lblIndividualNote.Text = "Individual Note:";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnFinish);
            this.pnlButtons.Controls.Add(this.btnNext);
            this.pnlButtons.Controls.Add(this.btnPrevious);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 425);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(707, 35);
            this.pnlButtons.TabIndex = 7;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(629, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            // 
            // btnFinish
            // 
            this.btnFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFinish.AssociatedLabel = null;
            this.btnFinish.AssociatedMenuName = null;
            this.btnFinish.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Update;
            this.btnFinish.Enabled = false;
            this.btnFinish.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFinish.Location = new System.Drawing.Point(548, 7);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Required = false;
            this.btnFinish.Size = new System.Drawing.Size(75, 23);
            this.btnFinish.TabIndex = 5;
            this.btnFinish.Text = "&Finish";
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNext.AssociatedLabel = null;
            this.btnNext.AssociatedMenuName = null;
            this.btnNext.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNext.Location = new System.Drawing.Point(118, 7);
            this.btnNext.Name = "btnNext";
            this.btnNext.Required = false;
            this.btnNext.Size = new System.Drawing.Size(109, 23);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "&Next Patient >";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrevious.AssociatedLabel = null;
            this.btnPrevious.AssociatedMenuName = null;
            this.btnPrevious.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPrevious.Location = new System.Drawing.Point(3, 7);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Required = false;
            this.btnPrevious.Size = new System.Drawing.Size(109, 23);
            this.btnPrevious.TabIndex = 2;
            this.btnPrevious.Text = "< &Previous Patient";
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // IndividualNote
            // 
            this.ClientSize = new System.Drawing.Size(707, 460);
            this.Controls.Add(this.pnlFill);
            this.Name = "IndividualNote";
            this.pnlFill.ResumeLayout(false);
            this.pnlSmartNote.ResumeLayout(false);
            this.pnlSmartNote.PerformLayout();
            this.pnlIndividualNote.ResumeLayout(false);
            this.pnlIndividualNote.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Only assigned in Display from the cast parent. Until then it is null and every lookup
		/// through it would fail.
		/// </summary>
		protected MainForm MainSDIForm
		{
			get
			{
				return _mainForm;
			}
			set
			{
				_mainForm = value;
			}
		}

		/// <summary>
		/// Blocks until the dialog closes and returns its result: OK from Finish, Cancel from the
		/// Cancel button's DialogResult. The first table of dsCaseNotes needs an attended column, a
		/// notes column and the patient id at position 3. After filtering, it also needs at least
		/// one row. Any failure, including a null dsCaseNotes, surfaces as a TortaraException.
		/// </summary>
		public DialogResult Display(SdiForm parent, System.Data.DataSet dsCaseNotes, bool displayAbsent, bool displayDetail, bool displaySmartNote)
		{
			string methodName = "Display";
			try
			{
                // Finish stays disabled until RefreshCurrencyManager finds the position on the
                // last row.
                btnFinish.Enabled = false;
                String title = "";
				popupForm = new PopupDialog();
				// parent must be a MainForm. Any other SdiForm fails this cast and is wrapped
				// below.
				MainSDIForm = (MainForm)parent;
                showAbsent = displayAbsent;
                showDetails = displayDetail;
                showSmartNote = displaySmartNote;

                //create a dummy dataset that will be bound to the CM.  This will allow us to exclude
                //absent note from appearing if necessary.
                mdsCaseNotes = new System.Data.DataSet();
                mdsDisplayCaseNotes = new System.Data.DataSet();

                // Clone copies the schema only and Copy copies schema and data, so the caller's
                // dataset is never changed by this dialog.
                mdsCaseNotes = dsCaseNotes.Clone();
                mdsDisplayCaseNotes = dsCaseNotes.Copy();
                
                // Absent rows (attended == 0) move from the display copy into mdsCaseNotes, so the
                // currency manager only ever walks attended rows. For example, 5 rows with rows 1
                // and 3 absent leave 3 rows on screen and 2 set aside.
                if(!showAbsent)
                {
                    for(int ctr = 0; ctr < mdsDisplayCaseNotes.Tables[0].Rows.Count; ctr++)
                    {
                        // Convert.ToInt32 throws on a DBNull attended value, and that exception is
                        // wrapped by the catch blocks below.
                        if (Convert.ToInt32(mdsDisplayCaseNotes.Tables[0].Rows[ctr]["attended"]) == 0)
                        {
                            // ItemArray copies the values into a new row of the schema-only table,
                            // because a DataRow can belong to only one table.
                            mdsCaseNotes.Tables[0].Rows.Add(mdsDisplayCaseNotes.Tables[0].Rows[ctr].ItemArray);
                            mdsDisplayCaseNotes.Tables[0].Rows.RemoveAt(ctr);
                            // RemoveAt shifts the following rows up one place, so the counter
                            // steps back to recheck the same index. Without this, the row after
                            // each removed one would be skipped.
                            ctr--;
                        }
                    }
                }

                // BindingContext hands back the same manager for the same table. The text box
                // binding added below on that table therefore shares this position.
                this.cm = (CurrencyManager)BindingContext[mdsDisplayCaseNotes.Tables[0]];
                // Attaching the handler does not fire it for the starting position, so Display
                // calls RefreshCurrencyManager itself further down to set up the first row.
                cm.PositionChanged += new EventHandler(cm_PositionChanged);

                // set up the databindings using the cm
                txtIndividualNote.DataBindings.Clear();                
                // The text box shows the current row's notes value. Edits are written back to the
                // row when the position changes or EndCurrentEdit runs.
                txtIndividualNote.DataBindings.Add("Text", mdsDisplayCaseNotes.Tables[0], "notes");                

                // Column 3 is colPatientID. With an empty table cm.Position is -1 and this indexer
                // throws, which is wrapped below.
                long pat_id = long.Parse(mdsDisplayCaseNotes.Tables[0].Rows[cm.Position][3].ToString());
                // These two server lookups are repeated in RefreshCurrencyManager on every
                // position change.
                String clientID = Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, pat_id);
                String patientName = Solsalio.Common.Common.GetNameFromActualId(MainSDIForm.Server, pat_id);

                // For a numeric attended value, any nonzero value converts to true, so 1 gives
                // "(Present)" and 0 gives "(Absent)".
                if (Convert.ToBoolean(mdsDisplayCaseNotes.Tables[0].Rows[cm.Position][(int)CaseNoteRecord.colAttended]))
                {
                    title = String.Format("Individual Note - {0} - {1} - (Present)",
                        clientID, patientName);
                }
                else
                {
                    title = String.Format("Individual Note - {0} - {1} - (Absent)",
                        clientID, patientName);
                }

                // The first row is position 0. RefreshCurrencyManager below sets the final
                // Previous, Next and Finish states.
                btnPrevious.Enabled = false;
                this.Text = title;
                // SetLayout may start AddSmartNotes, whose first await returns here before all web
                // controls exist.
                SetLayout();

                // With smart notes on, only the controls added so far are in webControls at this
                // point. Later ones are added hidden and appear only after a position change.
                RefreshCurrencyManager();
				// This call does not return until Finish or Cancel closes the dialog.
				return this.ShowDialog(this.Parent);
			}
			catch (TortaraException ex)
			{
				// Every catch block in this class follows this pattern. A TortaraException gets
				// this method pushed onto its call stack, and any other exception is wrapped with
				// the class and method names. Methods called from other code rethrow, while UI
				// event handlers show the error instead.
				ex.CallStack.Push(CLASS_NAME, methodName);
				throw ex;
			}
			catch (SqlException exc)
			{
				throw new TortaraException("", CLASS_NAME, methodName, exc);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, methodName, ex);
			}
		}

        /// <summary>
        /// Chooses one of three layouts. showSmartNote with showDetails keeps the designer layout,
        /// showSmartNote alone hides the note panel, and every case without showSmartNote,
        /// including showDetails alone, shows only the note panel.
        /// </summary>
        private void SetLayout()
        {
            string methodName = "SetLayout";
            try
            {
                // Both modes use the larger 786x550 form, and only these two modes load web forms.
                if (showSmartNote && showDetails)
                {
                    //Show Both
                    this.Size = new System.Drawing.Size(786, 550);
                    // Here the designer layout is kept: the smart-note panel fills the form above
                    // the 158-pixel note panel docked at the bottom.
                    AddSmartNotes();
                }
                else if (showSmartNote)
                {
                    //Show Only Smart Notes
                    pnlIndividualNote.Controls.Clear();
                    // The note panel is shrunk, hidden and undocked so the smart-note panel fills
                    // the whole form.
                    pnlIndividualNote.Width = 0;
                    pnlIndividualNote.Height = 0;
                    pnlIndividualNote.Visible = false;
                    pnlIndividualNote.Anchor = AnchorStyles.Bottom;
                    pnlIndividualNote.Dock = DockStyle.None;
                    pnlSmartNote.Dock = DockStyle.Fill;
                    this.Size = new System.Drawing.Size(786, 550);
                    AddSmartNotes();
                }
                else
                {
                    //Show Only Individual Note
                    pnlSmartNote.Controls.Clear();
                    pnlSmartNote.Width = 0;
                    pnlSmartNote.Height = 0;
                    pnlSmartNote.Visible = false;
                    pnlSmartNote.Anchor = AnchorStyles.Top;
                    // Docked to the top with zero height, the smart-note panel takes no space. The
                    // note panel then fills the form.
                    pnlSmartNote.Dock = DockStyle.Top;
                    // Re-anchored to the top because the designer anchors the label and box to the
                    // bottom of a bottom-docked panel.
                    lblIndividualNote.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    txtIndividualNote.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    pnlIndividualNote.Dock = DockStyle.Fill;
                    // The note-only layout uses a smaller 500x300 form, since only the label and
                    // text box remain.
                    this.Size = new System.Drawing.Size(500, 300);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException exc)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exc);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// SetLayout calls this without awaiting it. The first EnsureCoreWebView2Async hands
        /// control back to Display, so the dialog opens with one control in place and the rest are
        /// added while it is showing. That is why each new control starts hidden. Exceptions raised
        /// after that first await do not reach SetLayout's catch.
        /// </summary>
        private async void AddSmartNotes()
        {
            string methodName = "AddSmartNotes";
            try
            {
                // Supplies the 15-character alphanumeric guid appended to each form URL.
                Tortara.Framework.Common.RandomGenerator rand_gen = new Tortara.Framework.Common.RandomGenerator();

                int ctr;
                for(ctr = 0; ctr < mdsDisplayCaseNotes.Tables[0].Rows.Count; ctr++)
                {
                    System.Data.DataRow row = mdsDisplayCaseNotes.Tables[0].Rows[ctr];
                    if (showAbsent || Convert.ToInt32(row["attended"]) == 1)
                    {
                        // Each entry starts with Value false, meaning that row's form has not
                        // reported a save yet.
                        webControls.Add(new System.Collections.DictionaryEntry(new WebView2(), false));
                        // webControls is indexed by the row counter, so exactly one control must
                        // be added per display row. List index, row index and cm.Position then
                        // stay equal, and RefreshCurrencyManager and btnFinish_Click rely on that.
                        pnlSmartNote.Controls.Add((WebView2)webControls[ctr].Key);
                        ((WebView2)webControls[ctr].Key).Width = pnlSmartNote.Width - 6;
                        ((WebView2)webControls[ctr].Key).Height = pnlSmartNote.Height - lblSmartNote.Height - 9;
                        ((WebView2)webControls[ctr].Key).Location = new System.Drawing.Point(3, lblSmartNote.Height + 6);
                        ((WebView2)webControls[ctr].Key).Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        ((WebView2)webControls[ctr].Key).Visible = false;

                        // The preference is trimmed of trailing slashes, so exactly one slash
                        // comes before "assessment". The rest of the query comes from the row's
                        // assess_instance_id, assess_id and patient_id, the app user id, a fresh
                        // guid and a URL-encoded auth token.
                        String url = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetPreference("AssessmentsURl").TrimEnd('/')
                            + "/assessment?instance=" + row["assess_instance_id"].ToString()
                            + "&assessment=" + row["assess_id"].ToString()
                            + "&entityid=" + row["patient_id"].ToString()
                            + "&entitytype=3"
                            + "&userID=" + ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID
                            + "&actionType=2" + "&guid=" + rand_gen.NextAlphanumeric(15)
                            + "&token=" + MasterAuthTokenSingleton.Instance.GetUrlEncodedAuthToken()
                            + "&viewMode=false";

                        // WebMessageReceived is attached before Source starts navigation, so a
                        // save message from the page cannot arrive unhandled.
                        await ((WebView2)webControls[ctr].Key).EnsureCoreWebView2Async();

                        ((WebView2)webControls[ctr].Key).WebMessageReceived += IndividualNote_WebMessageReceived;

                        ((WebView2)webControls[ctr].Key).Source = new Uri(url);

                        ((WebView2)webControls[ctr].Key).NavigationCompleted += IndividualNote_NavigationCompleted;
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException exc)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exc);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }


        /// <summary>
        /// Runs on each message a hosted page posts. A message that cannot be read as a JSON string
        /// ends in the catch blocks, which show the error rather than rethrowing, since this
        /// handler is called from a WebView2 event.
        /// </summary>
        private void IndividualNote_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            string methodName = "IndividualNote_WebMessageReceived";
            try
            {
                string strMessage = JsonConvert.DeserializeObject<string>(e.WebMessageAsJson);
                // Only a message that is the exact JSON string "save_success" marks a form saved.
                // Any other message leaves the flag as it is.
                if (strMessage == "save_success")
                {
                    // The control that posted is matched by reference. -1 means sender is not in
                    // the list.
                    int index = webControls.FindIndex(en => en.Key == sender);
                    if (index >= 0)
                    {
                        // DictionaryEntry is a struct and the list indexer returns a copy, so the
                        // entry is replaced whole to set its Value. Value only ever goes from
                        // false to true.
                        webControls[index] = new System.Collections.DictionaryEntry(webControls[index].Key, true);
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlException));
            }
            catch (Exception otherException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, otherException));
            }
        }

        /// <summary>
        /// Fires after every navigation of any control, so the Contains test keeps each control in
        /// navigatedControls only once.
        /// </summary>
        private void IndividualNote_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            string methodName = "webBrowser_Navigated";
            try
            {
                // Each control appears once in webControls, so the loop stops at the first match.
                foreach (System.Collections.DictionaryEntry thisWebControl in webControls)
                {
                    if (thisWebControl.Key == sender && !navigatedControls.Contains(sender))
                    {
                        navigatedControls.Add(sender);
                        break;
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlException));
            }
            catch (Exception otherException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, otherException));
            }
        }

        /// <summary>
        /// Checks the current note before advancing one row. A failed check returns without
        /// changing the position, so the user stays on the same patient.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            string methodName = "btnPrevious_Click";
            try
            {
                // A note is required only when showDetails is set. An empty note on an absent row
                // can be replaced by the default text after confirmation. An empty note on a
                // present row blocks moving on.
                if(txtIndividualNote.Text.Length == 0 && showDetails)
                {
                    // The check reads the attended value of the row being left, not the one being
                    // moved to.
                    if(!Convert.ToBoolean(mdsDisplayCaseNotes.Tables[0].Rows[cm.Position][(int)CaseNoteRecord.colAttended]))
                    {
                        if(MessageBox.Show("A note is required. Absentee Note will default to and show up in Reports as 'Patient was Absent.' Please confirm to accept this Note.","Confirm Default Note Replacement",MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // The default text goes into the text box and reaches the row through
                            // the binding when the position change below ends the edit.
                            txtIndividualNote.Text = "Patient was Absent.";
                        }else
                        {
                            return;
                        }
                    }else
                    {
                        MessageBox.Show("A note is required. Please type in a Note", "Note Required");
                        return;
                    }
                }
                // CurrencyManager clamps Position to the row range. Changing it ends the current
                // edit, which writes the textbox text into the row being left.
                cm.Position++;

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlException));
            }
            catch (Exception otherException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, otherException));
            }
        }

        /// <summary>
        /// Fires for every position change, including the jump made by btnFinish_Click.
        /// RefreshCurrencyManager rethrows its errors, so this handler shows them instead.
        /// </summary>
        private void cm_PositionChanged(object sender, EventArgs e)
        {
            string methodName = "cm_PositionChanged()";
            try
            {
                RefreshCurrencyManager();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlException));
            }
            catch (Exception otherException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, otherException));
            }
        }

        /// <summary>
        /// Rebuilds everything that depends on the current row: note text, title, which web control
        /// is visible, and the Previous, Next and Finish states.
        /// </summary>
        private void RefreshCurrencyManager()
        {
            string methodName = "RefreshCurrencyManager";
            try
            {
                // cm is null until Display binds it, and Position is -1 when the table has no
                // rows.
                if (cm != null && cm.Position >= 0)
                {
                    //Get the current note
                    txtIndividualNote.Text = mdsDisplayCaseNotes.Tables[0].Rows[cm.Position][(int)CaseNoteRecord.colNotes].ToString();
                    // Column 3 is colPatientID. long.Parse throws if that value is empty or not
                    // numeric.
                    long pat_id = long.Parse(mdsDisplayCaseNotes.Tables[0].Rows[cm.Position][3].ToString());
                    String clientID = Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, pat_id);
                    String patientName = Solsalio.Common.Common.GetNameFromActualId(MainSDIForm.Server, pat_id);

                    if (Convert.ToBoolean(mdsDisplayCaseNotes.Tables[0].Rows[cm.Position][(int)CaseNoteRecord.colAttended]))
                    {
                        this.Text = String.Format("Individual Note - {0} - {1} - (Present)",
                            clientID, patientName);
                    }
                    else
                    {
                        this.Text = String.Format("Individual Note - {0} - {1} - (Absent)",
                            clientID, patientName);
                    }

                    //Show the appropriate smartnote
                    for (int ctr = 0; ctr < webControls.Count; ctr++)
                    {
                        // Only the form for the current row is shown. Controls still being added
                        // arrive hidden.
                        if (ctr != cm.Position)
                        {
                            ((WebView2)webControls[ctr].Key).Visible = false;
                        }
                        else
                        {
                            ((WebView2)webControls[ctr].Key).Visible = true;
                        }
                    }

                    //Navigate the Next/Previous Buttons
                    btnPrevious.Enabled = btnNext.Enabled = true;
                    // Example with 3 rows: at position 0, Previous is off, Next is on and Finish
                    // is off. At 1, Previous and Next are both on. At 2, Previous is on, Next is
                    // off and Finish is on.
                    if (cm.Position == 0)
                    {
                        btnPrevious.Enabled = false;
                        btnNext.Enabled = true;
                    }

                    // With a single row both checks match and this one runs last: Previous stays
                    // enabled, and Next is disabled.
                    if (cm.Position == mdsDisplayCaseNotes.Tables[0].Rows.Count - 1)
                    {
                        btnPrevious.Enabled = true;
                        btnNext.Enabled = false;
                    }

                    // Finish is enabled only when Next is disabled, which in practice means at the
                    // last row.
                    if (!btnNext.Enabled)
                    {
                        // This is the only place that enables Finish.
                        btnFinish.Enabled = true;
                    }
                    else
                    {
                        btnFinish.Enabled = false;
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException exc)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exc);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Mirrors btnNext_Click: the same note check on the row being left, then a move back one
        /// row. Previous is disabled at position 0.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            string methodName = "btnPrevious_Click";
            try
            {
                if (txtIndividualNote.Text.Length == 0 && showDetails)
                {
                    if(!Convert.ToBoolean(mdsDisplayCaseNotes.Tables[0].Rows[cm.Position][(int)CaseNoteRecord.colAttended]))
                    {
                        if(MessageBox.Show("A note is required. Absentee Note will default to and show up in Reports as 'Patient was Absent.' Please confirm to accept this Note.","Confirm Default Note Replacement",MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            txtIndividualNote.Text = "Patient was Absent.";
                        }else
                        {
                            return;
                        }
                    }else
                    {
                        MessageBox.Show("A note is required. Please type in a Note", "Note Required");
                        return;
                    }
                }
                cm.Position--;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlException));
            }
            catch (Exception otherException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, otherException));
            }
        }

        /// <summary>
        /// Closes with OK only when every web form that must be saved has reported a save.
        /// Otherwise it moves to the first one that has not, and the dialog stays open.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            string methodName = "btnFinish_Click";
            try
            {
                // Without smart notes, webControls stays empty, so only the pending text edit
                // matters.
                if (!showSmartNote)
                {
                    // No position change follows editing the last patient, so the pending text is
                    // committed here explicitly.
                    cm.EndCurrentEdit();
                    this.DialogResult = DialogResult.OK;
                    Close();
                    return;
                }

                for (int ctr = 0; ctr < webControls.Count; ctr++)
                {
                    // Only controls whose current Source contains "assessment/" must be saved.
                    // Others do not block finishing. Moving cm.Position to the first unsaved one
                    // makes its form the visible one.
                    if(((WebView2)webControls[ctr].Key).Source.ToString().Contains("assessment/"))
                    {
                        // The first URL contains "assessment?" rather than "assessment/", so a
                        // control that has only loaded that URL does not match here. Only a page
                        // that has navigated to a path containing "assessment/" must have reported
                        // a save.
                        if (!Convert.ToBoolean(webControls[ctr].Value))
                        {
                            // Setting Position fires PositionChanged, which makes the unsaved form
                            // the visible one before the message appears.
                            cm.Position = ctr;
                            MessageBox.Show("All SmartNotes must be saved before finishing.  Please save all smart notes then try again");
                            return;
                        }
                    }
                }
                // navigatedControls is cleared only on a successful finish. An early return above
                // leaves it as it was.
                navigatedControls.Clear();
                cm.EndCurrentEdit();
                this.DialogResult = DialogResult.OK;
                Close();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException sqlException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlException));
            }
            catch (Exception otherException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, otherException));
            }
        }

        /// <summary>
        /// Read after Display returns. Before Display, mdsCaseNotes is null and this getter throws.
        /// </summary>
        public System.Data.DataSet CaseNotes
        {
            get
            {
                // The edited display rows are merged back into the set-aside absent rows with
                // preserveChanges true. Each read merges again. Whether repeated reads duplicate
                // rows depends on the table having a primary key.
                mdsCaseNotes.Merge(mdsDisplayCaseNotes, true);
                // The returned dataset is this dialog's own copy, not the one passed to Display.
                return mdsCaseNotes;
            }
        }
    }
}
