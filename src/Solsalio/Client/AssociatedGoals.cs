/*
 * Shows a popup that lets the user check which treatment plan goals go with a patient's plan, and
 * optionally with an existing note. Display parses the ids into fields, binds the plan type combo
 * and opens the popup. The Load handler reads those fields through LoadGoals. LoadGoals fetches
 * any saved associations, sets the combo to the saved type, binds the goal list for that type and
 * re-checks the saved goals. Save and Cancel leave their results in sImportIds and sImportText,
 * which callers read through GoalText and GoalIndicesList. The mbLoading and mbPlanTypeChange
 * flags stop the combo handler and LoadGoals from undoing each other's work.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using System.Threading.Tasks;
using CommonMethods = Tortara.Framework.Common.CommonMethods;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for AssociatedGoals.
	/// </summary>
	public class AssociatedGoals : MethCenteredSDIChildDoc, ISolsalioForm
    {
		#region Enumerators for Data Columns
		/// <summary>
		/// The order mirrors the columns LoadGoals reads from tx_retrieve_associated_goals_p by
		/// position: index 0 is the goal id and index 1 is the plan type id.
		/// </summary>
		private enum colsForAssociatedGoals
		{
			enuGoalId,
			enuTxPlanTypeId
		}
		#endregion

		#region External Members
		System.ComponentModel.IContainer components;
		NCheckedListBox lstGoals;
		private NCheckBox chkImportGoal;
		private NButton btnSelectAll;
		private NButton btnCancel;
		private NPanel pnlBottom;
		private NPanel pnlTop;
		private NLabel lblType;
		private NStandardCombo cboType;
		private NButton btnSave;
		/// <summary>
		/// Pushed onto TortaraException call stacks together with each method's CLASS_METHOD, so
		/// errors can be traced to this class.
		/// </summary>
		private string CLASS_NAME = "AssociatedGoals";
		private PopupDialog popupForm;
		/// <summary>
		/// These four ids are set only in Display, parsed from strings, and read by the stored
		/// procedure calls.
		/// </summary>
		private long mlPatientId;
		private long mlPlanId;
		private long mlNoteId;
		private long mlTxPlanType;
		/// <summary>
		/// While true, cboType_SelectedIndexChanged does nothing, so combo changes made by code do
		/// not start another goal reload.
		/// </summary>
		private bool mbLoading;
		/// <summary>
		/// True only while a user's type change is reloading goals, so LoadGoals keeps the type the
		/// user picked instead of restoring the saved one.
		/// </summary>
		private bool mbPlanTypeChange;
		/// <summary>
		/// Shared by both stored procedure calls, and each clears it first. LoadGoals hands it to
		/// RetrieveGoals only after its own call has returned, because .Result blocks until then.
		/// </summary>
		private ArrayList arrayParameters = new ArrayList();
		/// <summary>
		/// These two fields hold the dialog's result: Save fills them and Cancel empties them.
		/// </summary>
		private string sImportText = "";
		private string sImportIds = "";
		#endregion

		public AssociatedGoals()
		{
			this.InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Save is created disabled and is enabled by Select All or a list selection. The goal list
		/// uses "," as the delimiter for SelectedIndicesList.
		/// </summary>
		private void InitializeComponent()
		{
			this.lstGoals = new Tortara.Framework.Controls.NCheckedListBox();
			this.chkImportGoal = new Tortara.Framework.Controls.NCheckBox();
			this.btnSelectAll = new Tortara.Framework.Controls.NButton();
			this.btnCancel = new Tortara.Framework.Controls.NButton();
			this.btnSave = new Tortara.Framework.Controls.NButton();
			this.pnlBottom = new Tortara.Framework.Controls.NPanel();
			this.pnlTop = new Tortara.Framework.Controls.NPanel();
			this.cboType = new Tortara.Framework.Controls.NStandardCombo();
			this.lblType = new Tortara.Framework.Controls.NLabel();
			this.pnlMain.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlLeftSizable
			// 
			this.pnlLeftSizable.Size = new System.Drawing.Size(0, 282);
			// 
			// pnlRightSizable
			// 
			this.pnlRightSizable.Location = new System.Drawing.Point(786, 1);
			this.pnlRightSizable.Size = new System.Drawing.Size(0, 282);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlTop);
			this.pnlMain.Controls.Add(this.pnlBottom);
			this.pnlMain.Location = new System.Drawing.Point(0, 1);
			this.pnlMain.Size = new System.Drawing.Size(786, 282);
			// 
			// pnlTopSizable
			// 
			this.pnlTopSizable.Size = new System.Drawing.Size(575, 1);
			// 
			// pnlBottomSizable
			// 
			this.pnlBottomSizable.Location = new System.Drawing.Point(0, 283);
			this.pnlBottomSizable.Size = new System.Drawing.Size(575, 1);
			// 
			// lstGoals
			// 
			this.lstGoals.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lstGoals.AssociatedLabel = null;
			this.lstGoals.CheckOnClick = true;
			this.lstGoals.Delimiter = ",";
			this.lstGoals.FormattingEnabled = true;
			this.lstGoals.IsDirty = false;
			this.lstGoals.Location = new System.Drawing.Point(9, 34);
			this.lstGoals.Name = "lstGoals";
			this.lstGoals.Required = false;
			this.lstGoals.SelectedIndicesList = "";
			this.lstGoals.Size = new System.Drawing.Size(554, 169);
			this.lstGoals.TabIndex = 1;
			this.lstGoals.SelectedIndexChanged += new System.EventHandler(this.lstGoals_SelectedIndexChanged);
			// 
			// chkImportGoal
			// 
			this.chkImportGoal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkImportGoal.AssociatedLabel = null;
			this.chkImportGoal.IsDirty = false;
			this.chkImportGoal.Location = new System.Drawing.Point(451, 225);
			this.chkImportGoal.Name = "chkImportGoal";
			this.chkImportGoal.Required = false;
			this.chkImportGoal.Size = new System.Drawing.Size(110, 20);
			this.chkImportGoal.TabIndex = 2;
			this.chkImportGoal.Text = "Import Goal Text";
			this.chkImportGoal.CheckedChanged += new System.EventHandler(this.chkImportGoal_CheckedChanged);
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.AssociatedLabel = null;
			this.btnSelectAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.enuStandard;
			this.btnSelectAll.Location = new System.Drawing.Point(6, 225);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Required = false;
			this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
			this.btnSelectAll.TabIndex = 3;
			this.btnSelectAll.Text = "&Select All";
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.AssociatedLabel = null;
			this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.enuCancel;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(488, 7);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Required = false;
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.AssociatedLabel = null;
			this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.enuStandard;
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.Enabled = false;
			this.btnSave.Location = new System.Drawing.Point(405, 7);
			this.btnSave.Name = "btnSave";
			this.btnSave.Required = false;
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 2;
			this.btnSave.Text = "&Save";
			this.btnSave.Click += new System.EventHandler(this.btnAssociate_Click);
			// 
			// pnlBottom
			// 
			this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
			this.pnlBottom.CanGrowHorizontally = false;
			this.pnlBottom.CanGrowVertically = false;
			this.pnlBottom.Controls.Add(this.btnCancel);
			this.pnlBottom.Controls.Add(this.btnSave);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.FixedHeight = 0;
			this.pnlBottom.FixedWidth = 0;
			this.pnlBottom.HeightFactor = 1;
			this.pnlBottom.Location = new System.Drawing.Point(0, 248);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(784, 32);
			this.pnlBottom.TabIndex = 5;
			this.pnlBottom.WidthFactor = 1;
			// 
			// pnlTop
			// 
			this.pnlTop.BackColor = System.Drawing.Color.Transparent;
			this.pnlTop.CanGrowHorizontally = false;
			this.pnlTop.CanGrowVertically = false;
			this.pnlTop.Controls.Add(this.cboType);
			this.pnlTop.Controls.Add(this.lblType);
			this.pnlTop.Controls.Add(this.lstGoals);
			this.pnlTop.Controls.Add(this.btnSelectAll);
			this.pnlTop.Controls.Add(this.chkImportGoal);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTop.FixedHeight = 0;
			this.pnlTop.FixedWidth = 0;
			this.pnlTop.HeightFactor = 1;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(784, 248);
			this.pnlTop.TabIndex = 6;
			this.pnlTop.WidthFactor = 1;
			// 
			// cboType
			// 
			this.cboType.AssociatedLabel = null;
			this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboType.FormattingEnabled = true;
			this.cboType.IsDirty = false;
			this.cboType.Location = new System.Drawing.Point(125, 7);
			this.cboType.Name = "cboType";
			this.cboType.Required = false;
			this.cboType.Size = new System.Drawing.Size(142, 21);
			this.cboType.TabIndex = 5;
			this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
			// 
			// lblType
			// 
			this.lblType.AssociatedLabel = null;
			this.lblType.Location = new System.Drawing.Point(6, 9);
			this.lblType.Name = "lblType";
			this.lblType.Required = false;
			this.lblType.Size = new System.Drawing.Size(114, 13);
			this.lblType.TabIndex = 4;
			this.lblType.Text = "Treatment Plan Type:";
			// 
			// AssociatedGoals
			// 
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Name = "AssociatedGoals";
			this.Size = new System.Drawing.Size(575, 284);
			this.Load += new System.EventHandler(this.AssociatedGoals_Load);
			this.pnlMain.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Convert.ToInt32 turns a null string into 0, so a null note id takes the no-note path in
		/// LoadGoals. Non-numeric text throws, and the error is rethrown wrapped as a
		/// TortaraException.
		/// </summary>
		public DialogResult Display(SdiForm parent, string plPatientId, string plNoteId, string plPlanId, string plTxPlanType)
        {
            string CLASS_METHOD = "Display";
            try
            {
                this.popupForm = new PopupDialog();
                this.MainSDIForm = (MainForm)parent;
                this.mlPatientId = Convert.ToInt32(plPatientId);
                this.mlNoteId = Convert.ToInt32(plNoteId);
                this.mlPlanId = Convert.ToInt32(plPlanId);
                this.mlTxPlanType = Convert.ToInt32(plTxPlanType);
                LoadListsAndCombos();
                // Example: a plTxPlanType of "3" selects type 3 and locks the combo, while "0"
                // selects the first entry and leaves the combo editable. mbLoading is false here,
                // so if either change raises SelectedIndexChanged, the handler reloads the goals.
                if (this.mlTxPlanType > 0)
                {
                    this.cboType.SelectedValue = Convert.ToInt32(this.mlTxPlanType.ToString());
                    this.cboType.Enabled = false;
                }
                else
                    this.cboType.SelectedIndex = 0;

                return this.popupForm.Display(this.GetType().ToString(), "Associate Goals", MainSDIForm, 0, this, false, 0, 0, new string[] { "" });
            }
            catch (TortaraException exc)
            {
                // Framework exceptions get this frame pushed and are rethrown. SqlException and
                // every other exception are wrapped with an empty message, so callers only ever
                // see TortaraException.
                exc.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw exc;
            }
            catch (SqlException exc)
            {
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, exc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, exc);
            }
        }
		/// <summary>
		/// Binds the goal list to the goals for the patient, the plan and the type currently
		/// selected. If nothing is selected, SelectedValue is null and the parse fails, and that
		/// failure is rethrown wrapped.
		/// </summary>
		private void RetrieveGoals()
        {
            string CLASS_METHOD = "RetrieveGoals";
            try
            {
                this.lstGoals.DataBindings.Clear();
                this.arrayParameters.Clear();
                this.arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, this.mlPatientId));
                this.arrayParameters.Add(CommonMethods.CreateParamObject("@tx_plan_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, this.mlPlanId));
                this.arrayParameters.Add(CommonMethods.CreateParamObject("@tx_plan_type_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, Int32.Parse(this.cboType.SelectedValue.ToString())));
                // .Result blocks the UI thread until the service returns. Any failure arrives as
                // an AggregateException and is wrapped by the general catch.
                DataSet ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("tx_retrieve_goals_for_association_p", false, this.arrayParameters)).Result;

                // WinForms does not allow Items to be changed while a DataSource is bound, so the
                // binding is dropped before the list is cleared. Rebinding also clears every check
                // mark, which is why LoadGoals re-checks saved goals afterwards.
                this.lstGoals.DataSource = null;
                this.lstGoals.Items.Clear();
                this.lstGoals.DataSource = ds.Tables[0];
                this.lstGoals.DisplayMember = "goal_desc";
                this.lstGoals.ValueMember = "goal_id";
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw exc;
            }
            catch (SqlException exc)
            {
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, exc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, exc);
            }
        }
		/// <summary>
		/// When there is no note (mlNoteId 0), this only binds the goals for the current type.
		/// Otherwise it also restores the saved selection.
		/// </summary>
		private void LoadGoals()
        {
            string CLASS_METHOD = "LoadGoals";
            try
            {
                if (this.mlNoteId == 0)
                    RetrieveGoals();
                else
                {
                    DataSet ds = new DataSet();
                    this.arrayParameters.Clear();
                    this.arrayParameters.Add(CommonMethods.CreateParamObject("@tx_plan_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, this.mlPlanId));
                    this.arrayParameters.Add(CommonMethods.CreateParamObject("@case_note_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, this.mlNoteId));
                    ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("tx_retrieve_associated_goals_p", false, this.arrayParameters)).Result;

                    // The saved type is applied only on the first load, not during a user's type
                    // change. mbLoading stops this assignment from re-entering LoadGoals through
                    // the combo handler.
                    if (ds.Tables[0].Rows.Count > 0 && !this.mbPlanTypeChange)
                    {
                        int nPlanType = Convert.ToInt32(ds.Tables[0].Rows[0][1]);
                        this.mbLoading = true;
                        this.cboType.SelectedValue = nPlanType;
                        this.mbLoading = false;
                    }
                    // Binding has to happen before the check loop, because rebinding wipes any
                    // check marks.
                    RetrieveGoals();
                    //mark all goals as checked where there is an associated saved goal
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        int nGoalId = Convert.ToInt32(ds.Tables[0].Rows[i][0]);

                        for (int x = 0; x < this.lstGoals.Items.Count; x++)
                        {
                            // The bound table is reached through the first item's DataView, and
                            // row x is matched to list position x. Example: saved ids {12, 15}
                            // against column 2 values [10, 12, 15] check items 1 and 2. The loop
                            // does not run on an empty list, so Items[0] is never read when the
                            // list is empty.
                            if (Convert.ToInt32(((DataRowView)this.lstGoals.Items[0]).DataView.Table.Rows[x][2]) == nGoalId)
                            {
                                lstGoals.SetItemCheckState(x, System.Windows.Forms.CheckState.Checked);
                            }

                        }
                    }
                }
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw exc;
            }
            catch (SqlException exc)
            {
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, exc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, exc);
            }
        }
		/// <summary>
		/// Saves the checked indices and, if import is ticked, rebuilds sImportText from scratch,
		/// overwriting whatever chkImportGoal_CheckedChanged built up. Example: with "A" and "B"
		/// checked, the text becomes NewLine+"A"+NewLine+"B".
		/// </summary>
		private void btnAssociate_Click(object sender, System.EventArgs e)
        {
            string CLASS_METHOD = "btnAssociate_Click";
            try
            {
                this.sImportIds = lstGoals.SelectedIndicesList;
                this.sImportText = "";
                if (chkImportGoal.Checked)
                {
                    for (int i = 0; i < this.lstGoals.CheckedItems.Count; i++)
                    {
                        this.sImportText += Environment.NewLine + this.lstGoals.GetItemText(this.lstGoals.CheckedItems[i]);
                    }
                }
                else
                    this.sImportText = "";
            }
            catch (TortaraException exc)
            {
                // Event handlers report failures through Error.Show instead of rethrowing them, as
                // Display and the load helpers do.
                exc.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(exc);
            }
            catch (SqlException exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, exc));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, exc));
            }
        }
		/// <summary>
		/// Empties both results, so a caller reading GoalText after Cancel gets an empty string.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
        {
            string CLASS_METHOD = "btnCancel_Click";
            try
            {
                this.sImportIds = "";
                this.sImportText = "";
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(exc);
            }
            catch (SqlException exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, exc));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, exc));
            }
        }

		/// <summary>
		/// Checks every listed goal, including any already checked.
		/// </summary>
		private void btnSelectAll_Click(object sender, System.EventArgs e)
        {
            string CLASS_METHOD = "btnSelectAll_Click";
            try
            {
                for (int i = 0; i < lstGoals.Items.Count; i++)
                {
                    lstGoals.SetItemCheckState(i, System.Windows.Forms.CheckState.Checked);
                }
                // Save starts disabled in the designer. It is enabled here and when the user picks
                // a goal in the list.
                btnSave.Enabled = true;
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(exc);
            }
            catch (SqlException exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, exc));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, exc));
            }
        }
		/// <summary>
		/// When ticked, this appends each checked goal's text plus "\n" to the current GoalText
		/// without clearing it first. When unticked, it empties the text.
		/// </summary>
		private void chkImportGoal_CheckedChanged(object sender, System.EventArgs e)
        {
            string CLASS_METHOD = "chkImportGoal_CheckedChanged";
            try
            {
                if (this.chkImportGoal.Checked)
                {
                    for (int i = 0; i < this.lstGoals.CheckedItems.Count; i++)
                    {
                        this.GoalText = this.GoalText + this.lstGoals.GetItemText(this.lstGoals.CheckedItems[i]) + "\n";
                    }
                }
                else
                    this.GoalText = "";
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(exc);
            }
            catch (SqlException exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, exc));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, exc));
            }
        }
		/// <summary>
		/// Fills cboType from code table 44 with mbLoading set, so index changes raised during
		/// binding do not run LoadGoals.
		/// </summary>
		private void LoadListsAndCombos()
        {
            string CLASS_METHOD = "LoadListsAndCombos";

            try
            {
                this.mbLoading = true;
                ((App)this.MainSDIForm.appObject).CodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboType, 44);
                this.mbLoading = false;
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw exc;
            }
            catch (SqlException exc)
            {
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, exc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, exc);
            }
        }
		/// <summary>
		/// Runs LoadGoals once the control loads. It depends on Display having already set the id
		/// fields and bound the combo.
		/// </summary>
		private void AssociatedGoals_Load(object sender, System.EventArgs e)
        {
            string CLASS_METHOD = "AssociatedGoals_Load";
            try
            {
                LoadGoals();
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(exc);
            }
            catch (SqlException exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, exc));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, exc));
            }
        }
		/// <summary>
		/// Skips reloading when there is no selection (-1) or while code is changing the combo.
		/// Saved goals that also belong to the new type are checked again.
		/// </summary>
		private void cboType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string CLASS_METHOD = "cboType_SelectedIndexChanged";
            try
            {
                if (this.cboType.SelectedIndex > -1 & !this.mbLoading)
                {
                    this.mbPlanTypeChange = true;
                    LoadGoals();
                    this.mbPlanTypeChange = false;
                }
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(exc);
            }
            catch (SqlException exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, exc));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, exc));
            }
        }
		/// <summary>
		/// Backed by sImportText. Save, Cancel and the import checkbox all write to it.
		/// </summary>
		public string GoalText
		{
			set { this.sImportText = value; }
			get { return this.sImportText; }
		}
		/// <summary>
		/// Reads the list's current check state directly rather than sImportIds, so it still shows
		/// the checks after Cancel.
		/// </summary>
		public string GoalIndicesList
		{
			get { return lstGoals.SelectedIndicesList;}
		}

		/// <summary>
		/// Any selection change enables Save, and nothing in this class disables it again.
		/// </summary>
		private void lstGoals_SelectedIndexChanged(object sender, EventArgs e)
		{
			btnSave.Enabled = true;
             
		}
	}
}
