/*
 * Maintains group definitions on one screen: a master grid of groups, each with a nested grid of
 * its patients, above a details panel bound to the selected group. Display prepares the host and
 * the combos, adds the detail grid template and calls Reset. Reset retrieves both tables, links
 * them by the "GroupName" relation, binds the controls and takes the CurrencyManager cm, whose
 * position handler keeps the selection and start time in step. The currentMode field drives
 * SetButtonState, and SetSecurity then narrows the buttons by permission. Saves and deletes call
 * remote stored procedures through the shared arrayParameters list, then merge or reload the
 * DataSet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.Data.SqlClient;
using Solsalio.Common;
using Xceed.Grid;
using PureComponents.NicePanel;

using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.Report;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.ExceptionManagement;

using DataRow = Xceed.Grid.DataRow;
using HorizontalAlignment = Xceed.Grid.HorizontalAlignment;

namespace Solsalio.Client
{
	
	/// <summary>
	/// pnlMain, MainSDIForm, SdiParent, SecurityObjectID and Close(string) come from the base
	/// class. Display, in the ISolsalioForm region, is where loading starts; the constructor only
	/// builds the controls.
	/// </summary>
	public class GroupDefinition: MethCenteredSDIChildDoc, ISolsalioForm
	{
        #region Constants
        /// <summary>
        /// The three edit states of the screen. SetButtonState only tells noneMode apart from the
        /// other two, while SaveData and btnCancel_Click also tell newMode from editMode.
        /// </summary>
        protected enum modes
		{
			/// <summary>
			/// Browsing: the grid is usable and Cancel reads "&amp;Close", so clicking it closes
			/// the screen.
			/// </summary>
			noneMode,
			/// <summary>
			/// Set by NewRow before cm.AddNew. SaveData inserts the Added group row, and cancelling
			/// removes it through deleteRowOnCancel.
			/// </summary>
			newMode,
			/// <summary>
			/// Set by EditRow. SaveData sends Modified rows as updates, and cancelling calls
			/// cm.CancelCurrentEdit.
			/// </summary>
			editMode
		}

        /// <summary>
        /// Cast to int to index grdDetails.Columns in InitGrid, so each member's position is a
        /// column position: id is 0 and active is 16.
        /// </summary>
        protected enum colMaster
        {
            id,
            description,
            changectr,
            caseNoteTypeDesc,
            caseNoteTyepId,
            /// <summary>
            /// Position 5, the same column that Reset gives a default value of 1 through
            /// Columns[5].
            /// </summary>
            editableNoteType,
            siteID,
            siteName,
            locationID,
            location,
            startTime,
            duration,
            otherInfoID,
            otherInfo,
            counselorID,
            counselor,
            /// <summary>
            /// Position 16, the same column that Reset gives a default value of 1 through
            /// Columns[16].
            /// </summary>
            active
        }

        /// <summary>
        /// Positions of the columns in each row's nested patient grid: id 0, description 1,
        /// patientid 2, displayid 3 and patientname 4. InitGrid, Reset and BindGrid hide the first
        /// three and title the last two, and btnPatients_Click writes new cells by these positions.
        /// </summary>
        protected enum colDetail
        {
            id,
            description,
            /// <summary>
            /// Filled from the selection item's Key in btnPatients_Click and hidden in the grid.
            /// </summary>
            patientid,
            /// <summary>
            /// Shown under the title "Patient ID" and filled from the selection item's DisplayId.
            /// </summary>
            displayid,
            patientname
        }
        #endregion Constants

        /// <summary>
        /// Paired with each method's METHOD_NAME, either when a frame is pushed onto a
        /// TortaraException call stack or when a new TortaraException is built.
        /// </summary>
        string CLASS_NAME = "GroupDefinition";
        #region ** Instance Members **

		int _patientID;
		/// <summary>
		/// Set in InitForm: ConfigChange when the screen is hosted in a PopupDialog, Normal
		/// otherwise. btnCancel_Click reads it to decide whether to close the screen or the popup.
		/// </summary>
		displayModes displayMode;
		/// <summary>
		/// Set only in InitForm's popup branch, so it stays null in Normal mode, where
		/// btnCancel_Click does not touch it.
		/// </summary>
		PopupDialog popupForm;

        /// <summary>
        /// Starts empty and is replaced on every Reset by the retrieved data. Table 0 holds one row
        /// per group, and table 1 holds the patient rows, linked to their group by their first
        /// column.
        /// </summary>
        DataSet dsGroupDefinition = new DataSet();
        /// <summary>
        /// Result of the last ValidateDetails call; true while at least one required control is
        /// empty.
        /// </summary>
        protected bool requiredFieldIsNull;
        /// <summary>
        /// Created once in Display and added as the master grid's detail template. Reset and
        /// BindGrid point it at the "GroupName" relation.
        /// </summary>
        protected DetailGrid detailGrid;
		/// <summary>
		/// Starts as noneMode, the first enum value, and changes with New, Edit, Save, Cancel and
		/// Delete.
		/// </summary>
		protected modes currentMode;
		protected System.Data.DataRow currentRow;
        /// <summary>
        /// Refreshed from cm.Current by cm_PositionChanged, by DeleteRow, and by deleteRowOnCancel
        /// before it deletes a row.
        /// </summary>
        protected DataRowView currentRowView;
		/// <summary>
		/// CurrencyManager of table 0. It is replaced on every Reset or BindGrid, because each
		/// retrieve creates a new table. It is null until the first Reset, which is why
		/// currentRowPosition checks it.
		/// </summary>
		protected CurrencyManager cm;
		protected ColumnInfo[] columnInfo;
		protected int gridColumnCount;
        protected NCheckBox chkShowGroupByRow;
        protected NCheckBox chkViewDeleted;
        protected System.Windows.Forms.TextBox txtBasePatientID;
        protected System.Windows.Forms.TextBox txtBaseUserID;
        protected System.Windows.Forms.TextBox txtBaseSiteID;
        protected System.Windows.Forms.TextBox txtBaseCompanyID;
        
        #endregion

        /// <summary>
        /// Created fresh by Reset and refilled from the listed patients each time btnPatients_Click
        /// runs.
        /// </summary>
        private PatientSelections colPatientSelections;
        /// <summary>
        /// Created in InitForm and installed by Reset and BindGrid as the only header row of the
        /// detail grid.
        /// </summary>
        ColumnManagerRow columnManagerRow;
        private NPanel pnlNewEditDelete;
        private NButton btnDelete;
        private NButton btnEdit;
        private NButton btnNew;
        private NButton btnPrint;
        protected NNicePanel pnlDetails;
        private NButton btnPatients;
        private NLabel lblPatientList;
        private NLabel lblName;
        private NListBox lstPatients;
        private NSimpleTextBox txtName;
        private NPanel pnlEnterCancel;
        private NLabel lblRequired;
        private NButton btnCancel;
        private NButton btnSave;
        protected NPanel pnlGrid;
        protected NPanel pnlTop;
        /// <summary>
        /// The master grid. It is read-only, allows one selected row, and each of its rows carries
        /// a nested detail grid for patients.
        /// </summary>
        private NGrid grdDetails;
        private ColumnManagerRow columnManagerRow1;
        private DataRow dataRowTemplate1;
		#region VARIABLES
		private System.ComponentModel.IContainer components = null;
		#endregion
		/// <summary>
		/// Only builds the controls; no data is loaded until Display runs.
		/// </summary>
		public GroupDefinition()
		{
			//Required for Windows Form Designer support
			InitializeComponent();
		}
		#region VARIABLES DEFINITIONS BEGINS
		private DataSet _reportDefinition;
		private object[] reportDataSetParams;
		#endregion

		private DataSet reportDefinition;
		protected DataSet reportDataSet;
        private NStandardCombo cboCaseNoteType;
        private NLabel lblCaseNoteType;
        private NCheckBox chkEditable;
        private NTimeControl timeStart;
        private NStandardCombo cboLocation;
        private NStandardCombo cboSite;
        private NLabel lblLocation;
        private NLabel lblSite;
        private NLabel lblStartTime;
        private NLabel lblDuration;
        private NLabel lblMinutes;
        private NStandardCombo cboCounselor;
        private NLabel lblCounselor;
        private NLabel lblOtherInformation;
        private NStandardCombo cboOtherInformation;
        private System.Windows.Forms.CheckBox chkActive;
        private NLabel lblActive;
        private NLabel lblMaxPatients;
        private NNumericTextBox txtMaxPatients;
        private NLabel lblMaxPatientCountExceeded;
        /// <summary>
        /// One list shared by the save and delete calls. Each block clears it before adding the
        /// parameters for its own procedure, so a call never receives another call's parameters.
        /// </summary>
        private List<SQLParameters> arrayParameters = new List<SQLParameters>();

        //Indicates the ID of the associated report.
        private int reportID = 710;
        DataSet _dsReportSignatureParams;

        #region ** Instance Members Properties (Master) **
        #endregion

        #region ** Instance Members Properties (Detail) **
        #endregion
		#region ** Instance Members Methods (Master) **
		/// <summary>
		/// Switches the buttons between browsing and editing. Edit and Delete need both a selected
		/// grid row and a valid cm position; because &amp;&amp; stops at the first false test, cm
		/// is read only when a row is selected. SetSecurity runs after this in SaveRow, DeleteRow,
		/// btnCancel_Click and Reset, and can disable these buttons again.
		/// </summary>
		protected void SetButtonState()
		{
			string METHOD_NAME = "SetButtonState";
			try
			{
				if (currentMode == modes.noneMode )
				{
					btnNew.Enabled = true;
					btnPrint.Enabled = true;
					btnEdit.Enabled = ( grdDetails.SelectedRows.Count > 0 && (cm.Position >= 0) );
					btnDelete.Enabled = ( grdDetails.SelectedRows.Count > 0 && (cm.Position >= 0) );
					// The ampersand makes C the access key. btnCancel_Click treats a click in
					// noneMode as a request to close.
					btnCancel.Text = "&Close";
					btnSave.Visible = false; 
					grdDetails.Enabled = true;
				}
				else 
				{
					// While a row is being added or edited, every grid action is off and the grid
					// itself is disabled, so the position cannot move away from the row in the
					// panel.
					btnNew.Enabled = false;
					btnEdit.Enabled = false;
					btnDelete.Enabled = false;
					btnPrint.Enabled = false;
					btnCancel.Text = "&Cancel";
					btnSave.Visible = true;
					grdDetails.Enabled = false; 
				}
			}
			catch (TortaraException ne)
			{
				// A TortaraException from a deeper call gets this class and method pushed onto its
				// call stack and is rethrown, so the final report lists each frame it passed
				// through.
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException e)
			{
				// SqlException and any other exception are wrapped the same way, with an empty
				// message and this class and method as the origin.
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}
		/// <summary>
		/// Returns cm.Position, or -1 when no CurrencyManager exists yet. Callers treat -1 as
		/// having no row to return to.
		/// </summary>
		protected int currentRowPosition
		{
		 get {try
				{ if (cm != null) 
						return cm.Position;
					else 
						return -1;
				}
				catch (Exception exc)
				{
					// A failure here is shown in a message box and reported as -1 instead of being
					// thrown.
					MessageBox.Show(exc.Message, exc.Source);
					return -1;
				}
			}
		}
		/// <summary>
		/// Finds where the screen is hosted and sets MainSDIForm, which LoadListAndCombos, Reset,
		/// SaveData and SetSecurity all read, so it must run first in Display.
		/// </summary>
		protected void InitForm()
		{
			string METHOD_NAME = "InitForm()";
			try
			{
                reportID = 710;
                // An exact type comparison: only a parent whose runtime type is PopupDialog itself
                // takes the popup branch.
                if (this.ParentForm.GetType() == typeof(PopupDialog))
                {
                    popupForm= (PopupDialog)ParentForm;
                    // In a popup, the main form is reached through the popup's SdiParent rather
                    // than this screen's own.
                    MainSDIForm = (MainForm)popupForm.SdiParent;
                    displayMode = displayModes.ConfigChange;
                }
                else
                {
                    MainSDIForm = (MainForm)SdiParent;
                    displayMode = displayModes.Normal;
                }
				// Pressing Enter on the main form clicks Save.
				MainSDIForm.AcceptButton =btnSave;
				// The details panel starts locked. NewRow and EditRow unlock it, and Save or
				// Cancel lock it again.
				Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);
				currentMode = modes.noneMode;
				SetButtonState();

				// Allocates twelve slots.
				columnInfo = new ColumnInfo[12];
												
				// This header row is later given to the detail grid in Reset and BindGrid.
				columnManagerRow  = new ColumnManagerRow();

			}
			catch (TortaraException ne) 
			{
				ne.CallStack.Push (CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}
        /// <summary>
        /// Called by DeleteRow after the current group row has been marked Deleted and its edit
        /// ended. tempID is the group id that DeleteRow read before the delete.
        /// </summary>
        protected void DeleteData(int tempID)
        {
            string METHOD_NAME = "DeleteData";
            try
            {
                // Row errors are cleared first so that GetChanges and the later service calls work
                // with rows that carry no error state from an earlier failed attempt.
                foreach (System.Data.DataRow dr in dsGroupDefinition.Tables[0].GetErrors())
                {
                    dr.ClearErrors();
                }

                // Nothing is sent unless the DataSet holds at least one Deleted row; a deletion
                // that was never marked locally is a no-op.
                if (dsGroupDefinition.GetChanges(DataRowState.Deleted) != null)
                {
                    DataSet dsPatients = new DataSet();
                    // Patient rows removed locally are taken from table 1 before the group row is
                    // handled, so the membership deletes are sent first and the group name delete
                    // runs afterwards.
                    DataTable tableChg = dsGroupDefinition.Tables[1].GetChanges(DataRowState.Deleted);
                    // Emptied before the notes check; each delete block below clears it again
                    // before adding its own parameters.
                    arrayParameters.Clear(); ;
                    // The group is deleted only when the associated-notes lookup for its id
                    // returns no rows; otherwise nothing is sent to the server and the user is
                    // told why, but the row stays marked Deleted in the local DataSet until Reset
                    // reloads it.
                    if (Task.Run(() => RemoteDataAccessServiceWrapper.GetData("rpt_case_notes_associated_retrieve_p", false, tempID)).Result.Tables[0].Rows.Count == 0)
                    {
                        if (tableChg != null)
                        {
                            // These rows exist because the relation added in Reset also creates a
                            // foreign key constraint whose default delete rule is Cascade.
                            // Deleting the group row therefore marked its patient rows Deleted as
                            // well.
                            dsPatients.Tables.Add(tableChg);
                            arrayParameters.Clear(); ;
                            // Both parameters are mapped to the "id" and "patient_id" columns of
                            // the rows sent.
                            arrayParameters.Add(CommonMethods.CreateParamObject("@id",SqlDbType.Int, 4, "id", ParameterDirection.Input));
                            arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id",SqlDbType.Int, 4, "patient_id", ParameterDirection.Input));

                            // .Result blocks until the service call finishes. A failure inside the
                            // task arrives as an AggregateException, so it is wrapped by the
                            // general Exception catch below, not the SqlException one.
                            DataSet tempDS = Task.Run(() => RemoteDataAccessServiceWrapper.DeleteData("group_definition_delete_patient_p", dsPatients, arrayParameters)).Result;
                        }
                        //The group name is deleted separately.
                        DataSet dsGroupName = new DataSet();
                        // Only group rows marked Deleted in table 0 are sent.
                        DataTable tableName = dsGroupDefinition.Tables[0].GetChanges(DataRowState.Deleted);
                        if (tableName != null)
                        {
                            dsGroupName.Tables.Add(tableName);
                            arrayParameters.Clear();
                            arrayParameters.Add(CommonMethods.CreateParamObject("@id",SqlDbType.Int, 4, "id", ParameterDirection.Input));
                            // This overload takes a fixed value after the direction instead of a
                            // source column, so every row sent carries the application user's id.
                            arrayParameters.Add(CommonMethods.CreateParamObject("@user_id",SqlDbType.Int, 4, ParameterDirection.Input, MainSDIForm.appObject.UserID)); 
                            DataSet tempDS = Task.Run(() => RemoteDataAccessServiceWrapper.DeleteData("group_definition_delete_group_name_p", dsGroupName, arrayParameters)).Result;

                        }
                    }
                    else
                        System.Windows.Forms.MessageBox.Show("There are one or more Case Notes/Group Notes associated with this group.  You may not delete a group with associated notes.",
                       "Associated Notes!", MessageBoxButtons.OK);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
		/// <summary>
		/// Overload used when a newly added row is cancelled; unlike DeleteData(int), it does not
		/// check for associated notes before sending the deletes.
		/// </summary>
		protected void DeleteData()
		{
            string METHOD_NAME = "DeleteData";
            try
			{
				// Row errors on table 0 are cleared first, as in DeleteData(int).
				foreach (System.Data.DataRow dr in dsGroupDefinition.Tables[0].GetErrors())
				{
					dr.ClearErrors();
				}

                // A cancelled new row that never reached the table leaves no Deleted rows, and
                // then nothing is sent.
                if (dsGroupDefinition.GetChanges(DataRowState.Deleted) != null)
				{
                    DataSet dsPatients = new DataSet();
                    // Patient rows marked Deleted in table 1 are sent before the group row, in the
                    // same order as DeleteData(int).
                    DataTable tableChg = dsGroupDefinition.Tables[1].GetChanges(DataRowState.Deleted);
                    if (tableChg != null)
                    {
                        dsPatients.Tables.Add(tableChg);
                        arrayParameters.Clear(); ;
                        arrayParameters.Add(CommonMethods.CreateParamObject("@id", SqlDbType.Int, 4, "id", ParameterDirection.Input));
                        arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id", SqlDbType.Int, 4, "patient_id", ParameterDirection.Input));
                        DataSet tempDS = Task.Run(() => RemoteDataAccessServiceWrapper.DeleteData("group_definition_delete_patient_p", dsPatients, arrayParameters)).Result;
                    }
                    //The group name is deleted separately.
                    DataSet dsGroupName = new DataSet();
                    DataTable tableName = dsGroupDefinition.Tables[0].GetChanges(DataRowState.Deleted);
                    if (tableName != null)
                    {
                        dsGroupName.Tables.Add(tableName);
                        arrayParameters.Clear();
                        arrayParameters.Add(CommonMethods.CreateParamObject("@id", SqlDbType.Int, 4, "id", ParameterDirection.Input));
                        arrayParameters.Add(CommonMethods.CreateParamObject("@user_id", SqlDbType.Int, 4, ParameterDirection.Input, MainSDIForm.appObject.UserID));
                        DataSet tempDS = Task.Run(() => RemoteDataAccessServiceWrapper.DeleteData("group_definition_delete_group_name_p", dsGroupName, arrayParameters)).Result;

                    }
				}
			}
			catch (TortaraException ne) 
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}
		protected bool SaveRow()
		{
			string METHOD_NAME = "SaveRow";
            // The position is taken before anything is saved, because SaveData can merge into or
            // reload the DataSet and move cm.
            int currPosition = currentRowPosition;
			bool retVal = false;
			try
			{
				Cursor = Cursors.WaitCursor;
				// Label colors left by an earlier failed validation are cleared before validating
				// again.
				Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pnlDetails, Color.Empty);
                lblRequired.Visible = false;
				if (this.ValidateDetails())
				{
                    // Commits the bound control values into the row. A row created by AddNew is
                    // not part of the table until this runs, so without it GetChanges in SaveData
                    // would not see the new group.
                    cm.EndCurrentEdit();

					// Save to database!
                    SaveData(currentMode);

					// Lock the details pnl and set the button state!
					Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);

					// Enable the grid!
					grdDetails.Enabled = true;

					// Returns to browsing before the buttons are refreshed, so SetButtonState
					// below shows New, Edit and Delete again.
					currentMode = modes.noneMode;
					if (currPosition > -1) 
					{
						// Example: saving the third row (position 2) returns the selection to
						// position 2, even after Reset has rebuilt the table.
						cm.Position = currPosition;
					}
					SetButtonState();
					// SetSecurity runs after SetButtonState, so permissions can disable buttons
					// that SetButtonState enabled.
					SetSecurity();
                    retVal = true;
				}
				else
				{
					// The mode is left unchanged on failure, so the user stays in the panel to
					// correct the values and save again.
					MessageBox.Show("Required fields missing or max patient count exceeded.  Please fill in the required fields and/or adjust the max patient count or reduce the number of patients in the group.", "Validation Failed!");
                    retVal = false;
				}
			}
			catch (TortaraException ne) 
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			finally
			{
				// The wait cursor is reset whether the save succeeds, fails validation or throws.
				Cursor = Cursors.Default;
			}
			return retVal;
		}
		/// <summary>
		/// Sends the pending changes for the given mode; noneMode sends nothing. In newMode, the
		/// added group row is inserted, the returned id is copied into the added patient rows
		/// before they are inserted, and the returned rows replace the local ones. In editMode,
		/// modified rows are updated, then patient deletes and inserts are sent, and Reset reloads
		/// the data if either was sent.
		/// </summary>
		protected void SaveData(modes saveMode)
		{
			string METHOD_NAME = "SaveData(modes)";
			try
			{
                DataSet changes = new DataSet();
				DataSet returnValue = null;
                DataSet returnValuePat = null;
                long pID = 0;

                if (saveMode == modes.newMode)
                {
                    arrayParameters.Clear();

                    // @id and @change_ctr are InputOutput, so the procedure can pass back the
                    // group id and change counter. The other parameters read their values from the
                    // row through their source column names.
                    arrayParameters.Add(CommonMethods.CreateParamObject("@id", SqlDbType.Int, 4, "id", ParameterDirection.InputOutput));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@description", SqlDbType.VarChar, 50, "description", ParameterDirection.Input));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@change_ctr", SqlDbType.Int, 4, "change_ctr", ParameterDirection.InputOutput));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@user_id", SqlDbType.Int, 4, ParameterDirection.Input, MainSDIForm.appObject.UserID));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@case_note_type_id", SqlDbType.Int, 0, "case_note_type_id", ParameterDirection.Input));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@editable_note_type", SqlDbType.Bit, 1,"editable_note_type", ParameterDirection.Input));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@site_id",SqlDbType.Int, 0,  "site_id", ParameterDirection.Input));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@location_id", SqlDbType.Int, 0,"location_id", ParameterDirection.Input));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@start_time", SqlDbType.DateTime, 0,"start_time", ParameterDirection.Input));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@duration", SqlDbType.Int, 0, "duration", ParameterDirection.Input));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@other_info_id", SqlDbType.Int, 0,"other_info_id", ParameterDirection.Input));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@counselor_id",SqlDbType.Int, 0, "counselor_id", ParameterDirection.Input));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@active",SqlDbType.Bit, 0, "active", ParameterDirection.Input));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@max_patients_allowed",SqlDbType.Int, 0, "max_patients_allowed", ParameterDirection.Input));

                    // Only rows in Added state are sent, which in newMode is the row AddNew
                    // created. When there is none, GetChanges returns null and nothing is sent.
                    DataTable tableChg = dsGroupDefinition.Tables[0].GetChanges(DataRowState.Added);
                    if (tableChg != null)
                    {
                        changes.Tables.Add(tableChg);

                        // The returned DataSet is kept both for the id read below and for the
                        // merge that follows.
                        returnValue = Task.Run(() => RemoteDataAccessServiceWrapper.InsertData("group_definition_save_group_name_p", changes, arrayParameters)).Result;

                        // The first cell of the first returned row is taken as the id the server
                        // assigned to the new group; an empty result table would throw here and
                        // abort the patient save.
                        pID = System.Convert.ToInt32(returnValue.Tables[0].Rows[0][0]);


                        //persist the subpatient table: group definition patient subform
                        if (lstPatients.Items.Count > 0 && dsGroupDefinition.Tables[1].GetChanges() != null)
                        {
                            // Patient rows are sent only when the list box shows at least one
                            // patient and table 1 has pending changes.
                            arrayParameters.Clear();
                            arrayParameters.Add(CommonMethods.CreateParamObject("@id", SqlDbType.Int, 4, "id", ParameterDirection.Input));
                            arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id", SqlDbType.Int, 4, "patient_id", ParameterDirection.Input));
                            // Each inserted membership also carries the user id as a fixed value.
                            arrayParameters.Add(CommonMethods.CreateParamObject("@user_id", SqlDbType.Int, 4, ParameterDirection.Input, MainSDIForm.appObject.UserID));

                            // Only Added patient rows are sent. These are the rows
                            // btnPatients_Click created with the group's temporary id.
                            tableChg = dsGroupDefinition.Tables[1].GetChanges(DataRowState.Added);
                            DataSet chgPatients = new DataSet(); 
                            chgPatients.Tables.Add(tableChg);
                            if (chgPatients != null)
                            {
                                // Each added patient row still carries the negative temporary id
                                // from the local AutoIncrement column, so it is overwritten with
                                // the server id before the patients are inserted.
                                for (int i = 0; i < chgPatients.Tables[0].Rows.Count; i++)
                                {
                                    // Column 0 is the id column that links a patient row to its
                                    // group. For example, rows holding -1 get 57 when the insert
                                    // returned 57 for the new group.
                                    chgPatients.Tables[0].Rows[i][0] = pID;
                                }

                                // Patients are inserted only after the group insert has returned
                                // its id, since every row needs that id.
                                returnValuePat = Task.Run(() => RemoteDataAccessServiceWrapper.InsertData("group_definition_save_patients_p", chgPatients, arrayParameters)).Result;

                                // Pending changes are rejected and the server results merged in,
                                // so the temporary negative-id rows are replaced by the rows the
                                // server returned instead of lying beside them.
                                dsGroupDefinition.RejectChanges();
                                // RejectChanges removes the Added rows with temporary ids.
                                // AcceptChanges then commits what remains, so no pending changes
                                // are left before the returned rows are merged.
                                dsGroupDefinition.AcceptChanges();
                                dsGroupDefinition.Merge(returnValue);
                                dsGroupDefinition.Merge(returnValuePat);
                                // The merge rebuilds the grid rows, so the column titles and
                                // hidden columns are set again.
                                InitGrid();
                                // Returns early because the group and its patients have both been
                                // merged; the code below handles a new group saved without patient
                                // changes.
                                return;
                            }
                        }

                        // Only table 0 is reset here, as no patient rows were sent in this branch.
                        dsGroupDefinition.Tables[0].RejectChanges();
                        dsGroupDefinition.Tables[0].AcceptChanges();
                        // The returned group row, holding the server id, takes the place of the
                        // temporary row that RejectChanges dropped.
                        dsGroupDefinition.Merge(returnValue);
                        InitGrid();
                    }
                }
                else if (saveMode == modes.editMode)
                {
                    // Same parameter set as the insert; here @id identifies the row being updated.
                    arrayParameters.Clear();

                    arrayParameters.Add(CommonMethods.CreateParamObject("@id", SqlDbType.Int, 4, "id", ParameterDirection.InputOutput));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@description", SqlDbType.VarChar, 50, "description", ParameterDirection.Input));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@change_ctr", SqlDbType.Int, 4, "change_ctr", ParameterDirection.InputOutput));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@user_id", SqlDbType.Int, 4, ParameterDirection.Input, MainSDIForm.appObject.UserID));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@case_note_type_id", SqlDbType.Int, 0, "case_note_type_id", ParameterDirection.Input));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@editable_note_type",SqlDbType.Bit, 1, "editable_note_type", ParameterDirection.Input));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@site_id",SqlDbType.Int, 0, "site_id", ParameterDirection.Input));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@location_id",SqlDbType.Int, 0, "location_id", ParameterDirection.Input));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@start_time", SqlDbType.DateTime, 0,"start_time", ParameterDirection.Input));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@duration", SqlDbType.Int, 0,"duration", ParameterDirection.Input));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@other_info_id",  SqlDbType.Int, 0,"other_info_id", ParameterDirection.Input));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@counselor_id",  SqlDbType.Int, 0,"counselor_id", ParameterDirection.Input));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@active",  SqlDbType.Bit, 0, "active", ParameterDirection.Input));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@max_patients_allowed", SqlDbType.Int, 0, "max_patients_allowed", ParameterDirection.Input));

                    // Modified rows in either table are collected; the same group save procedure
                    // receives them.
                    changes = dsGroupDefinition.GetChanges(DataRowState.Modified);
                    if (changes != null)
					{
                        // UpdateData receives every Modified row together with the group
                        // parameters.
                        returnValue = Task.Run(() => RemoteDataAccessServiceWrapper.UpdateData("group_definition_save_group_name_p", changes, arrayParameters)).Result;

                        // Only table 0 is accepted, so the Added and Deleted patient rows in table
                        // 1 stay pending for the two calls below.
                        dsGroupDefinition.Tables[0].AcceptChanges();
                        // Merge matches rows on the id primary key set in Reset, so returned group
                        // rows update the existing rows in place instead of being added beside
                        // them.
                        dsGroupDefinition.Tables[0].Merge(returnValue.Tables[0]);
                        InitGrid();

                        // InitGrid already does this through the colDetail indices; this loop uses
                        // the same positions written as plain numbers, so both must change if the
                        // detail column order changes.
                        for (int i = 0; i < grdDetails.DataRows.Count; i++)
                        {
                            grdDetails.DataRows[i].DetailGrids[0].Columns[0].Visible = false;
                            grdDetails.DataRows[i].DetailGrids[0].Columns[1].Visible = false;
                            grdDetails.DataRows[i].DetailGrids[0].Columns[2].Visible = false;
                            grdDetails.DataRows[i].DetailGrids[0].Columns[3].Title = "Patient ID";
                            grdDetails.DataRows[i].DetailGrids[0].Columns[4].Title = "Patient Name";
                        }
                    }
                    // Set when any patient change is sent. When only group fields changed, Reset
                    // is skipped, because the merge above already brought those in.
                    bool needReset = false;
                    // Deleted and added patient rows are sent as separate calls, deletes before
                    // inserts, so a patient removed and added again in one edit ends up present.
                    changes = dsGroupDefinition.GetChanges(DataRowState.Deleted);
                    if (changes != null)
                    {
                        
                        arrayParameters.Clear();
                        arrayParameters.Add(CommonMethods.CreateParamObject("@id", SqlDbType.Int, 4, "id", ParameterDirection.Input));
                        arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id", SqlDbType.Int, 4, "patient_id", ParameterDirection.Input));

                        // Deleted rows go to the patient delete procedure, identified by their id
                        // and patient_id.
                        returnValue = Task.Run(() => RemoteDataAccessServiceWrapper.DeleteData("group_definition_delete_patient_p", changes, arrayParameters)).Result;
                        needReset = true;
                    }

                    changes = dsGroupDefinition.GetChanges(DataRowState.Added);
                    if (changes != null)
                    {
                       
                        arrayParameters.Clear();
                        arrayParameters.Add(CommonMethods.CreateParamObject("@id", SqlDbType.Int, 4, "id", ParameterDirection.Input));
                        arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id", SqlDbType.Int, 4, "patient_id", ParameterDirection.Input));
                        arrayParameters.Add(CommonMethods.CreateParamObject("@user_id", SqlDbType.Int, 4, ParameterDirection.Input, MainSDIForm.appObject.UserID));

                        // In an edit, added patient rows already carry the real group id taken
                        // from the current row, so no id replacement is needed as in the insert
                        // branch.
                        returnValue = Task.Run(() => RemoteDataAccessServiceWrapper.InsertData("group_definition_save_patients_p", changes, arrayParameters)).Result;
                        needReset = true;
                    }

                    // Reset reloads everything from the server; it runs only when patient
                    // membership changed, because the local patient rows are not otherwise
                    // reconciled with the server.
                    if (needReset)
                    {
                        // Reset replaces dsGroupDefinition and cm; SaveRow then restores its saved
                        // position on the new cm.
                        Reset();
                    }
                }
            }
			catch (TortaraException ne) 
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			finally
			{
				// Runs even when a call fails, so permissions are reapplied after any save
				// attempt.
				SetSecurity();
			}
		}
       
        /// <summary>
        /// Returns true only when no required field is empty and the patient count is within the
        /// limit; both warning labels are updated on every call.
        /// </summary>
        protected bool ValidateDetails()
        {
            string METHOD_NAME = "ValidateDetails()";
            bool retval;
            try
            {
                // The warning label is hidden and label colors are restored before the checks, so
                // only current problems end up marked.
                lblRequired.Visible = false;
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pnlDetails, Color.Empty);
                // ResetLabel's result sets requiredFieldIsNull. In InitializeComponent, txtName
                // and cboSite are the controls with Required set to true.
                requiredFieldIsNull = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(pnlDetails, Color.Firebrick);

                // Show "All fields are required message".
                retval = !requiredFieldIsNull && !PatientCountExceedsMax();
                // Each label shows only its own problem, so both labels can be visible at once.
                lblRequired.Visible = requiredFieldIsNull;
                // PatientCountExceedsMax runs again here. It reads the same text and the same
                // list, so it gives the same answer as in retval.
                lblMaxPatientCountExceeded.Visible = PatientCountExceedsMax();

                return retval;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
        /// <summary>
        /// An empty or non-numeric limit means no limit. With a limit of 8 and 9 listed patients
        /// this returns true; with 8 patients it returns false.
        /// </summary>
        private bool PatientCountExceedsMax()
        {
            string METHOD_NAME = "PatientCountExceedsMax";
            try
            {
                if (string.IsNullOrWhiteSpace(txtMaxPatients.Text))
                {
                    return false;
                }
                int maxPatient;
                // txtMaxPatients is set up as an integer box with MinValue 0 and MaxValue 99.
                if (int.TryParse(txtMaxPatients.Text, out maxPatient))
                {
                    // A limit of 0 counts as exceeded as soon as one patient is listed.
                    return GetPatientCount() > maxPatient;
                }
                else return false;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
        /// <summary>
        /// Counts the items in lstPatients. Through the "GroupName" binding these are the patient
        /// rows of the current group, not all rows of table 1.
        /// </summary>
        private int GetPatientCount()
        {
            string METHOD_NAME = "GetPatientCount";
            try
            {
                return lstPatients.Items.Count;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
        /// <summary>
        /// Maps a DBNull value to false so a bound check box has a boolean to show.
        /// </summary>
        private void FormatHandler(System.Object sender, ConvertEventArgs e)
        {
            // Set the Value parameter to False when it has a DBNull value.
            if (e.Value == DBNull.Value)
            {
                e.Value = false;
            }
        }
        /// <summary>
        /// Column settings are addressed by the colMaster positions, so the enum order must match
        /// the column order returned by group_definition_retrieve_p.
        /// </summary>
        public void InitGrid()
		{
			string METHOD_NAME = "InitGrid()";
			try
			{
                // BeginInit here is paired with the EndInit in finally, so the grid is always
                // taken out of its init state even when a column index throws.
                grdDetails.BeginInit();

                // reportID is set back to 710 on every grid setup, the same value InitForm
                // assigns.
                reportID = 710;

                // Hidden columns all get VisibleIndex 0. The shown columns get 1 to 8 in display
                // order: Group Name, Site, Location, Start Time, Other Information, Counselor and
                // Active, while the hidden Duration keeps index 5.
                grdDetails.Columns[(int)colMaster.id].Visible = false;
                grdDetails.Columns[(int)colMaster.id].Title = "Group ID";
                grdDetails.Columns[(int)colMaster.id].VisibleIndex = 0;
                grdDetails.Columns[(int)colMaster.id].HorizontalAlignment = HorizontalAlignment.Left;

                grdDetails.Columns[(int)colMaster.description].Visible = true;
                grdDetails.Columns[(int)colMaster.description].Title = "Group Name";
                grdDetails.Columns[(int)colMaster.description].VisibleIndex = 1;
                grdDetails.Columns[(int)colMaster.description].HorizontalAlignment = HorizontalAlignment.Left;
                grdDetails.Columns[(int)colMaster.description].Width = 200;

                grdDetails.Columns[(int)colMaster.changectr].Visible = false;
                grdDetails.Columns[(int)colMaster.changectr].Title = "Change Counter";
                grdDetails.Columns[(int)colMaster.changectr].VisibleIndex = 0;
                grdDetails.Columns[(int)colMaster.changectr].HorizontalAlignment = HorizontalAlignment.Left;

                grdDetails.Columns[(int)colMaster.caseNoteTypeDesc].Visible = false;
                grdDetails.Columns[(int)colMaster.caseNoteTypeDesc].Title = "Case Note Type";
                grdDetails.Columns[(int)colMaster.caseNoteTypeDesc].VisibleIndex = 0;
                grdDetails.Columns[(int)colMaster.caseNoteTypeDesc].HorizontalAlignment = HorizontalAlignment.Left;

                grdDetails.Columns[(int)colMaster.caseNoteTyepId].Visible = false;
                grdDetails.Columns[(int)colMaster.caseNoteTyepId].Title = "Case Note Type ID";
                grdDetails.Columns[(int)colMaster.caseNoteTyepId].VisibleIndex = 0;
                grdDetails.Columns[(int)colMaster.caseNoteTyepId].HorizontalAlignment = HorizontalAlignment.Left;

                grdDetails.Columns[(int)colMaster.editableNoteType].Visible = false;
                grdDetails.Columns[(int)colMaster.editableNoteType].Title = "Editable Note Type";
                grdDetails.Columns[(int)colMaster.editableNoteType].VisibleIndex = 0;
                grdDetails.Columns[(int)colMaster.editableNoteType].HorizontalAlignment = HorizontalAlignment.Left;

                grdDetails.Columns[(int)colMaster.siteID].Visible = false;
                grdDetails.Columns[(int)colMaster.siteID].Title = "Site ID";
                grdDetails.Columns[(int)colMaster.siteID].VisibleIndex = 0;
                grdDetails.Columns[(int)colMaster.siteID].HorizontalAlignment = HorizontalAlignment.Left;

                grdDetails.Columns[(int)colMaster.siteName].Visible = true;
                grdDetails.Columns[(int)colMaster.siteName].Title = "Site";
                grdDetails.Columns[(int)colMaster.siteName].VisibleIndex = 2;
                grdDetails.Columns[(int)colMaster.siteName].HorizontalAlignment = HorizontalAlignment.Left;
                grdDetails.Columns[(int)colMaster.siteName].Width = 100;

                grdDetails.Columns[(int)colMaster.locationID].Visible = false;
                grdDetails.Columns[(int)colMaster.locationID].Title = "Location ID";
                grdDetails.Columns[(int)colMaster.locationID].VisibleIndex = 0;
                grdDetails.Columns[(int)colMaster.locationID].HorizontalAlignment = HorizontalAlignment.Left;

                grdDetails.Columns[(int)colMaster.location].Visible = true;
                grdDetails.Columns[(int)colMaster.location].Title = "Location";
                grdDetails.Columns[(int)colMaster.location].VisibleIndex = 3;
                grdDetails.Columns[(int)colMaster.location].HorizontalAlignment = HorizontalAlignment.Left;
                grdDetails.Columns[(int)colMaster.location].Width = 100;

                grdDetails.Columns[(int)colMaster.startTime].Visible = true;
                grdDetails.Columns[(int)colMaster.startTime].Title = "Start Time";
                grdDetails.Columns[(int)colMaster.startTime].VisibleIndex = 4;
                grdDetails.Columns[(int)colMaster.startTime].HorizontalAlignment = HorizontalAlignment.Left;
                grdDetails.Columns[(int)colMaster.startTime].Width = 58;
                // "t" shows only the short time, since a group keeps a start time of day and no
                // date.
                grdDetails.Columns[(int)colMaster.startTime].FormatSpecifier = "t";

                // Duration gets a title and a width but stays hidden.
                grdDetails.Columns[(int)colMaster.duration].Visible = false;
                grdDetails.Columns[(int)colMaster.duration].Title = "Duration";
                grdDetails.Columns[(int)colMaster.duration].VisibleIndex = 5;
                grdDetails.Columns[(int)colMaster.duration].HorizontalAlignment = HorizontalAlignment.Left;
                grdDetails.Columns[(int)colMaster.duration].Width = 50;

                grdDetails.Columns[(int)colMaster.otherInfoID].Visible = false;
                grdDetails.Columns[(int)colMaster.otherInfoID].Title = "Other Information ID";
                grdDetails.Columns[(int)colMaster.otherInfoID].VisibleIndex = 0;
                grdDetails.Columns[(int)colMaster.otherInfoID].HorizontalAlignment = HorizontalAlignment.Left;

                grdDetails.Columns[(int)colMaster.otherInfo].Visible = true;
                grdDetails.Columns[(int)colMaster.otherInfo].Title = "Other Information";
                grdDetails.Columns[(int)colMaster.otherInfo].VisibleIndex = 6;
                grdDetails.Columns[(int)colMaster.otherInfo].HorizontalAlignment = HorizontalAlignment.Left;
                grdDetails.Columns[(int)colMaster.otherInfo].Width = 110;

                grdDetails.Columns[(int)colMaster.counselorID].Visible = false;
                grdDetails.Columns[(int)colMaster.counselorID].Title = "Counselor ID";
                grdDetails.Columns[(int)colMaster.counselorID].VisibleIndex = 0;
                grdDetails.Columns[(int)colMaster.counselorID].HorizontalAlignment = HorizontalAlignment.Left;

                grdDetails.Columns[(int)colMaster.counselor].Visible = true;
                grdDetails.Columns[(int)colMaster.counselor].Title = "Counselor";
                grdDetails.Columns[(int)colMaster.counselor].VisibleIndex = 7;
                grdDetails.Columns[(int)colMaster.counselor].HorizontalAlignment = HorizontalAlignment.Left;
                grdDetails.Columns[(int)colMaster.counselor].Width = 123;

                grdDetails.Columns[(int)colMaster.active].Visible = true;
                grdDetails.Columns[(int)colMaster.active].Title = "Active";
                grdDetails.Columns[(int)colMaster.active].VisibleIndex = 8;
                grdDetails.Columns[(int)colMaster.active].HorizontalAlignment = HorizontalAlignment.Center;
                grdDetails.Columns[(int)colMaster.active].Width = 40;

                // Each master row owns its own detail grid, so the settings are applied row by
                // row. Rows created later by a merge or reload need this loop again, which is why
                // SaveData and Reset repeat it.
                for (int i=0; i < grdDetails.DataRows.Count;i++)
                {
                    grdDetails.DataRows[i].DetailGrids[0].Columns[(int)colDetail.id].Visible = false;
                    grdDetails.DataRows[i].DetailGrids[0].Columns[(int)colDetail.description].Visible = false;
                    grdDetails.DataRows[i].DetailGrids[0].Columns[(int)colDetail.patientid].Visible = false;
                    grdDetails.DataRows[i].DetailGrids[0].Columns[(int)colDetail.displayid].Title = "Patient ID";
                    grdDetails.DataRows[i].DetailGrids[0].Columns[(int)colDetail.patientname].Title = "Patient Name";                    
                }
            }
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			finally
			{
				grdDetails.EndInit();	
			}
		}
		protected void DeleteRow()
		{
			string METHOD_NAME = "DeleteRow()";
			string msg;
			string msgCaptio;
            int currPosition = -1;
            int tempID = 0;
			try
			{
				// Relies on a selected row being present; btnDelete_Click checks
				// SelectedRows.Count before calling.
				currPosition = grdDetails.DataRows.IndexOf((DataRow)grdDetails.SelectedRows[0]);
				// IndexOf gives -1 when the selected row is not among the data rows, which leads
				// to the message below.
				if (currPosition >= 0)
				{
					// Only the prompt wording depends on the button text; either way, a Yes answer
					// leads to the same delete below.
					if (btnDelete.Text == "&Delete")
					{
						msg = "Are you sure you want to Delete this record?";
						msgCaptio = "Delete this Record?";
					}
					else
					{
						msg = "Are you sure you want to Restore this record?";
						msgCaptio = "Restore this Record?";
					}
					if (MessageBox.Show(msg, msgCaptio, MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						currentMode = modes.noneMode;
						// The saved position becomes cm.Position, the row the delete acts on, so
						// the selection can return near it after Reset.
						currPosition = cm.Position;
						// currentRowView is refreshed from the current position, so it refers to
						// the row of the DataSet now bound.
						if ((cm != null) && (cm.Position >= 0)) 
						{
							currentRowView = (DataRowView)cm.Current;
						}
                        // The id is read before Delete, because a deleted DataRowView no longer
                        // gives its current values.
                        tempID = System.Convert.ToInt32(currentRowView["id"]);
						// Marks the row Deleted. The Cascade rule of the "GroupName" relation
						// marks its patient rows Deleted too, so DeleteData finds both.
						currentRowView.Delete();
						// Ends the edit so the Deleted state is settled before DeleteData calls
						// GetChanges.
						cm.EndCurrentEdit();
                        DeleteData(tempID);

						// Reset reloads from the server, so a group whose delete was refused
						// reappears instead of staying hidden as a Deleted row.
						Reset();
						// Example: deleting position 2 of five rows leaves four after Reset. Since
						// 2 is less than 4, the row that followed the deleted one is selected.
						if (currPosition < cm.Count)
						{
							cm.Position = currPosition;
						}
						else if (cm.Count > 0)
						{
							// When the deleted row was last, the position is set past the end; the
							// CurrencyManager bounds it to the last row.
							cm.Position = cm.Count;
						}
						if ((cm != null) && (cm.Position >= 0)) 
						{
							currentRowView = (DataRowView)cm.Current;
						}
					}
				}
				else
				{
					MessageBox.Show("Please select the rows from the grid and try again.", "No Rows Selected");
				}
			}
			catch (TortaraException ne) 
			{
				// On any failure pending local changes are rolled back and the position restored,
				// so the grid matches the data that was loaded.
				dsGroupDefinition.RejectChanges();
				cm.Position = currPosition;
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException e)
			{
				dsGroupDefinition.RejectChanges();
				cm.Position = currPosition;
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch (Exception e)
			{
				dsGroupDefinition.RejectChanges();
				cm.Position = currPosition;
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			finally
			{
				// The buttons are refreshed whether the delete succeeded, was declined or failed.
				SetButtonState();
				SetSecurity();
			}
		}
		protected void ClearDetails()
		{
			string METHOD_NAME = "ClearDetails";
			try
			{
                // Only the name and the max patient count are blanked. The other controls show
                // what the new row holds, including the default of 1 that Reset gives
                // editable_note_type and active.
                txtName.Text = "";
                // Setting Text to null leaves the box empty, which PatientCountExceedsMax reads as
                // no limit.
                txtMaxPatients.Text = null;
            }
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}
		protected void NewRow()
		{
			string METHOD_NAME = "NewRow()";
			try
			{
				// The mode is set first, so SetButtonState switches to the Save and Cancel state.
				currentMode = modes.newMode;
				grdDetails.Enabled = true;
				SetButtonState();
				// The panel is unlocked before AddNew, so the blanked controls can be typed into
				// at once.
				Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, false);
				pnlDetails.Focus();
				// AddNew creates the row that the detail controls bind to; ClearDetails runs after
				// it so the blanked fields belong to the new row.
				cm.AddNew();
                ClearDetails();
            }
			catch (TortaraException ne)
			{
				// On failure, the screen returns to browsing with the panel locked, and
				// SetButtonState in finally restores the browsing buttons.
				currentMode = modes.noneMode;
				grdDetails.Enabled = true;
				Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException e)
			{
				currentMode = modes.noneMode;
				grdDetails.Enabled = true;
				Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch (Exception e)
			{
				currentMode = modes.noneMode;
				grdDetails.Enabled = true;
				Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			finally
			{
				// Runs in both outcomes and reflects whichever mode the method ends in.
				SetButtonState();
			}
		}
		protected void EditRow()
		{
			string METHOD_NAME = "EditRow()";
			try
			{
				// No row is created. The bound controls edit the current row in place, and
				// btnCancel_Click undoes the changes with cm.CancelCurrentEdit.
				currentMode = modes.editMode;
                SetButtonState();
				grdDetails.Enabled = false;
				Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, false);
                pnlDetails.Focus();

			}
			catch (TortaraException ne)
			{
				// A failure leaves the screen browsing with the details locked.
				currentMode = modes.noneMode;
				SetButtonState();
				grdDetails.Enabled = true;
				Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException e)
			{
				currentMode = modes.noneMode;
				SetButtonState();
				grdDetails.Enabled = true;
				Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch (Exception e)
			{
				currentMode = modes.noneMode;
				SetButtonState();
				grdDetails.Enabled = true;
				Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}

		protected void CaptureGridEvents()
		{
			string METHOD_NAME = "CaptureGridEvents()";
			try
			{
				// Handlers go on the rows that exist now and on the template's cells. Reset and
				// BindGrid call this after each rebinding.
				foreach(DataRow row in grdDetails.DataRows)
				{
					// Double-click on a row or cell opens the same edit path as the Edit button.
					row.DoubleClick += new EventHandler(btnEdit_Click);
				}
				foreach(DataCell cell in grdDetails.DataRowTemplate.Cells)
				{
					cell.DoubleClick += new EventHandler (btnEdit_Click);
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}
		/// <summary>
		/// Keeps the selected grid row and the time control in step with cm's position. It is
		/// attached to each new cm in Reset and BindGrid.
		/// </summary>
		protected void cm_PositionChanged(object sender, EventArgs e)
		{
			string METHOD_NAME = "cm_PositionChanged()";
			try
			{
				// Clear the selection from the grid!
				grdDetails.SelectedRows.Clear();
				// Keeps the grid selection in step with the binding position; an out-of-range
				// position leaves nothing selected.
				if (currentRowPosition >= 0 && grdDetails.DataRows.Count > 0 && currentRowPosition < grdDetails.DataRows.Count) 
				{
					grdDetails.SelectedRows.Add((DataRow)grdDetails.DataRows[currentRowPosition]);
				}

                if ((cm != null) && (cm.Position >= 0))
                {
                    currentRowView = (DataRowView)cm.Current;
                    // The start time is pushed into the time control by hand because the control
                    // has no data binding; a null value clears it.
                    if (currentRowView["start_time"] != null && currentRowView["start_time"] != DBNull.Value)
                    {
                        timeStart.BindableValue = Convert.ToDateTime(currentRowView["start_time"]);
                        timeStart.Value = Convert.ToDateTime(currentRowView["start_time"]);
                    }
                    else
                    {
                        timeStart.BindableValue = null;
                    }
                }
            }
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				// As an event handler it has no caller to pass errors to, so it shows them with
				// Error.Show instead of rethrowing.
				Error.Show(ne);
			}
			catch (SqlException ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}
		protected void btnNew_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnNew_Click";
			try 
			{
				// The Click handlers only forward to the matching method and show errors; the mode
				// changes happen in NewRow, EditRow, SaveRow and DeleteRow.
				NewRow();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch (SqlException ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}
		/// <summary>
		/// Also serves as the double-click handler that CaptureGridEvents attaches to grid rows and
		/// template cells.
		/// </summary>
		protected void btnEdit_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnEdit_Click()";
			try 
			{
				// Edit proceeds only when the selected row is one of the grid's data rows;
				// otherwise IndexOf returns -1.
				if (grdDetails.DataRows.IndexOf((DataRow)grdDetails.SelectedRows[0]) >= 0) 
				{
					EditRow();
				}
				else
				{
					MessageBox.Show("Please select a row from the Main grid and try again. ", "No rows selected");
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch (SqlException ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}
		protected void btnSave_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnSave_Click()";
			try 
			{
				// The boolean result is not needed here, since SaveRow itself reports a failed
				// validation with a message box.
				SaveRow();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch (SqlException ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}
		protected void btnCancel_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnCancel_Click()";
			try
			{
				// Captured before cancelling, since deleteRowOnCancel reloads the data.
				int currPosition = currentRowPosition;
				// In an edit or new mode the button cancels; in none mode it closes the screen,
				// either the host form or the popup it was opened in.
				if (currentMode != modes.noneMode)
				{
					// A new row is removed through deleteRowOnCancel, as it was already added to
					// the DataSet by AddNew; an edited row only needs its edit cancelled.
					if (currentMode != modes.newMode)
					{
						// Reverts the changes the bound controls made to the current row.
						cm.CancelCurrentEdit();
					}
					else
					{
						deleteRowOnCancel();
					}

                    // Patient changes made with Change Patients are dropped here, since they are
                    // held in table 1 and not in the current edit.
                    if (dsGroupDefinition.Tables[1].GetChanges() != null)
                    {
                        dsGroupDefinition.Tables[1].RejectChanges();
                    }
					if (currPosition > -1) 
					{
						// Returns the selection to the row that was current before cancelling,
						// when there was one.
						cm.Position = currPosition;
					}
					Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pnlDetails, Color.Empty);
                    lblRequired.Visible = false;
					SetSecurity();
				}
				else 
				{
					if (displayMode == displayModes.Normal) 
					{
                        // Tag is used as the key when the screen closes in normal mode; a null Tag
                        // would throw here.
                        this.Close(Tag.ToString());	
                    }
					else
					{
						// In ConfigChange mode, the popup hosting the screen is closed instead.
						popupForm.Close();
					}
						
				}

			}
			catch (TortaraException ne) 
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch (SqlException ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			finally
			{
				// The finally block leaves the panel locked and the grid enabled on every path,
				// including a failed cancel.
				Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);
				// After a new row is cancelled, deleteRowOnCancel has already set noneMode and
				// Reset has refreshed the buttons. This branch therefore runs for a cancelled
				// edit.
				if (currentMode != modes.noneMode)
				{
					currentMode = modes.noneMode;
					SetButtonState();
					SetSecurity();
				}
				else 
				{
					currentMode = modes.noneMode;
				}
				grdDetails.Enabled = true;
			}
		}
		/// <summary>
		/// Removes the row AddNew created when a new group is cancelled, then reloads. Deleting a
		/// row that is still Added removes it from its table instead of marking it Deleted, and an
		/// AddNew row that was never committed is simply cancelled. So DeleteData usually finds
		/// nothing to send.
		/// </summary>
		protected void deleteRowOnCancel()
		{
			string METHOD_NAME = "deleteRowOnCancel";
			try
			{
                int currPosition = 0;
				// The mode is cleared here, before the row is removed; btnCancel_Click's finally
				// depends on this to skip its own refresh.
				currentMode = modes.noneMode;
                currPosition = currentRowPosition;
                // currentRowView is taken from cm only when it has not been set yet; otherwise the
                // value left by the last position change is used.
                if ((currentRowView == null) && (cm != null) && (cm.Position >= 0)) 
				{
					currentRowView = (DataRowView)cm.Current;
				}
                // The id is read before Delete, because a deleted row no longer gives its current
                // values.
                int tempID = System.Convert.ToInt32(currentRowView["id"]);
                currentRowView.Delete();
				cm.EndCurrentEdit();
				DeleteData();
                
				// Reset reloads from the server, so the position is checked below against the new
				// row count.
				Reset();
				if (currPosition < cm.Count)
				{
					cm.Position = currPosition;
				}
				else if (cm.Count > 0)
				{
					// Same bounding as in DeleteRow when the removed row was the last one.
					cm.Position = cm.Count;
				}
				if ((cm != null) && (cm.Position >= 0)) 
				{
					currentRowView = (DataRowView)cm.Current;
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}
		protected void btnDelete_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnDelete_Click()";
			try 
			{
				// Without a selected row, or with an empty grid, nothing happens and no message is
				// shown.
				if (grdDetails.SelectedRows.Count > 0 && grdDetails.DataRows.Count > 0)
				{
					DeleteRow();
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch (SqlException ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}
        private void PrintGroupDefinition()
        {
            string METHOD_NAME = "PrintGroupDefinition";
            try
            {
                // Does nothing when the grid has no current row; otherwise the "id" cell of the
                // current row selects the group.
                if (grdDetails.CurrentRow != null)
                {
                    int iGroupID = System.Convert.ToInt32(((DataRow)grdDetails.CurrentRow).Cells["id"].Value);

                    PrintGroupDefinition(iGroupID);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
        /// <summary>
        /// Builds the report parameters for one group and prints them through PrintReportSelector.
        /// </summary>
        private void PrintGroupDefinition(int groupID)
        {
            string METHOD_NAME = "PrintGroupDefinition";
            try
            {
                Cursor = Cursors.WaitCursor;              
                // The global parameters for this report and the user's site come first, and the
                // group parameters are appended after them.
                var parameters = ReportRenderingHelperMethods.GetGlobalReportParameters(MainSDIForm.Server, MainSDIForm.appObject.SiteID, reportID);

                // The group id goes first and the user's active sites second; the four trailing
                // DBNull values fill the other report slots. Each position is Count + 1 at the
                // time it is added.
                parameters.Add(new ReportParameterInfo($"dynamicParam{1}", groupID, parameters.Count + 1));
                // Example: if the global list holds three parameters, dynamicParam1 gets position
                // 4, dynamicParam2 position 5 and dynamicParam6 position 9.
                parameters.Add(new ReportParameterInfo($"dynamicParam{2}", MainSDIForm.appObject.SiteList.UserActiveSites, parameters.Count + 1));
                parameters.Add(new ReportParameterInfo($"dynamicParam{3}", DBNull.Value, parameters.Count + 1));
                parameters.Add(new ReportParameterInfo($"dynamicParam{4}", DBNull.Value, parameters.Count + 1));
                parameters.Add(new ReportParameterInfo($"dynamicParam{5}", DBNull.Value, parameters.Count + 1));
                parameters.Add(new ReportParameterInfo($"dynamicParam{6}", DBNull.Value, parameters.Count + 1));

                // The using block disposes the selector once Print returns. The preference is
                // passed as a boolean that the selector receives.
                using (PrintReportSelector prs = new PrintReportSelector(SdiParent, SdiParent.appObject.Preferences.GetBoolPreference("UsePDFPrintForReports"), reportID, 3 , parameters))
                {                                        
                    prs.Print();
                }             
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
		private void btnPrint_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnPrint_Click";
			try
			{
                // Prints only when a report id is set and the grid has a current row; the group id
                // comes from that row's "id" cell.
                if (reportID != 0 && grdDetails.CurrentRow != null)
                {
                    PrintGroupDefinition(System.Convert.ToInt32(((DataRow)grdDetails.CurrentRow).Cells["id"].Value));
                }	
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch (SqlException sqe)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqe));
			}
			catch (Exception ex) 
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}
		protected void retrieveReportData()
		{
			string METHOD_NAME = "retrieveReportData()";
			try
			{
				// Runs only with a report id and a parameter array. The procedure name comes from
				// the "proc_name" column of the first row of _reportDefinition's first table.
				if (reportID != 0 && reportDataSetParams != null)
				{
					reportDataSet = new DataSet();
					reportDataSet = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(_reportDefinition.Tables[0].Rows[0]["proc_name"].ToString(), false, reportDataSetParams)).Result;
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
        }
        #endregion
        #region Designer Stuff
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit dispose, not from a finalizer, while the
			// base class is disposed in both cases.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupDefinition));
            pnlNewEditDelete = new NPanel();
            btnDelete = new NButton();
            btnEdit = new NButton();
            btnNew = new NButton();
            btnPrint = new NButton();
            pnlDetails = new NNicePanel();
            txtMaxPatients = new NNumericTextBox();
            lblMaxPatients = new NLabel();
            chkActive = new System.Windows.Forms.CheckBox();
            lblActive = new NLabel();
            cboCounselor = new NStandardCombo();
            lblCounselor = new NLabel();
            lblMinutes = new NLabel();
            lblOtherInformation = new NLabel();
            cboOtherInformation = new NStandardCombo();
            lblLocation = new NLabel();
            lblSite = new NLabel();
            lblDuration = new NLabel();
            lblStartTime = new NLabel();
            cboLocation = new NStandardCombo();
            cboSite = new NStandardCombo();
            timeStart = new NTimeControl();
            chkEditable = new NCheckBox();
            cboCaseNoteType = new NStandardCombo();
            lblCaseNoteType = new NLabel();
            btnPatients = new NButton();
            lblPatientList = new NLabel();
            lblName = new NLabel();
            lstPatients = new NListBox();
            txtName = new NSimpleTextBox();
            pnlEnterCancel = new NPanel();
            lblMaxPatientCountExceeded = new NLabel();
            lblRequired = new NLabel();
            btnCancel = new NButton();
            btnSave = new NButton();
            pnlGrid = new NPanel();
            grdDetails = new NGrid();
            dataRowTemplate1 = new DataRow();
            columnManagerRow1 = new ColumnManagerRow();
            pnlTop = new NPanel();
            pnlMain.SuspendLayout();
            pnlNewEditDelete.SuspendLayout();
            pnlDetails.SuspendLayout();
            pnlEnterCancel.SuspendLayout();
            pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdDetails).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataRowTemplate1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)columnManagerRow1).BeginInit();
            SuspendLayout();
            // 
            // pnlLeftSizable
            // 
            this.pnlLeftSizable.Size = new System.Drawing.Size(1, 479);
            // 
            // pnlRightSizable
            // 
            this.pnlRightSizable.Size = new System.Drawing.Size(1, 479);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlNewEditDelete);
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.pnlEnterCancel);
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.pnlMain.Size = new System.Drawing.Size(786, 479);
            this.pnlMain.TabIndex = 0;
            // 
            // pnlBottomSizable
            // 
            this.pnlBottomSizable.Location = new System.Drawing.Point(0, 480);
            // 
            // pnlNewEditDelete
            // 
            pnlNewEditDelete.AssociatedLabel = null;
            pnlNewEditDelete.BackColor = System.Drawing.Color.Transparent;
            pnlNewEditDelete.CanGrowHorizontally = false;
            pnlNewEditDelete.CanGrowVertically = false;
            pnlNewEditDelete.Controls.Add(btnDelete);
            pnlNewEditDelete.Controls.Add(btnEdit);
            pnlNewEditDelete.Controls.Add(btnNew);
            pnlNewEditDelete.Controls.Add(btnPrint);
            pnlNewEditDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlNewEditDelete.FixedHeight = 0D;
            pnlNewEditDelete.FixedWidth = 0D;
            pnlNewEditDelete.HeightFactor = 1D;
            pnlNewEditDelete.Location = new System.Drawing.Point(8, 191);
            pnlNewEditDelete.Name = "pnlNewEditDelete";
            pnlNewEditDelete.Required = false;
            pnlNewEditDelete.Size = new System.Drawing.Size(768, 36);
            pnlNewEditDelete.TabIndex = 13;
            pnlNewEditDelete.WidthFactor = 1D;
            // 
            // btnDelete
            // 
            btnDelete.AssociatedLabel = null;
            btnDelete.AssociatedMenuName = null;
            btnDelete.ButtonFunction = NButton.ButtonType.General;
            btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnDelete.Location = new System.Drawing.Point(168, 3);
            btnDelete.Name = "btnDelete";
            btnDelete.Required = false;
            btnDelete.Size = new System.Drawing.Size(75, 23);
            btnDelete.TabIndex = 2;
            btnDelete.Text = "&Delete";
            btnDelete.Click += btnDelete_Click;
            // 
            // btnEdit
            // 
            btnEdit.AssociatedLabel = null;
            btnEdit.AssociatedMenuName = null;
            btnEdit.ButtonFunction = NButton.ButtonType.General;
            btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnEdit.Location = new System.Drawing.Point(84, 3);
            btnEdit.Name = "btnEdit";
            btnEdit.Required = false;
            btnEdit.Size = new System.Drawing.Size(75, 23);
            btnEdit.TabIndex = 1;
            btnEdit.Text = "&Edit";
            btnEdit.Click += btnEdit_Click;
            // 
            // btnNew
            // 
            btnNew.AssociatedLabel = null;
            btnNew.AssociatedMenuName = null;
            btnNew.ButtonFunction = NButton.ButtonType.General;
            btnNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnNew.Location = new System.Drawing.Point(0, 3);
            btnNew.Name = "btnNew";
            btnNew.Required = false;
            btnNew.Size = new System.Drawing.Size(75, 23);
            btnNew.TabIndex = 0;
            btnNew.Text = "&New";
            btnNew.Click += btnNew_Click;
            // 
            // btnPrint
            // 
            btnPrint.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnPrint.AssociatedLabel = null;
            btnPrint.AssociatedMenuName = null;
            btnPrint.ButtonFunction = NButton.ButtonType.General;
            btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnPrint.Location = new System.Drawing.Point(692, 3);
            btnPrint.Name = "btnPrint";
            btnPrint.Required = false;
            btnPrint.Size = new System.Drawing.Size(75, 23);
            btnPrint.TabIndex = 3;
            btnPrint.Text = "&Print";
            btnPrint.Click += btnPrint_Click;
            // 
            // pnlDetails
            // 
            pnlDetails.AssociatedLabel = null;
            pnlDetails.BackColor = System.Drawing.Color.AliceBlue;
            pnlDetails.CanGrowHorizontally = false;
            pnlDetails.CanGrowVertically = false;
            containerImage1.Alignment = ContentAlignment.BottomRight;
            containerImage1.ClipArt = ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = ContainerImageSize.Normal;
            containerImage1.Transparency = 50;
            pnlDetails.ContainerImage = containerImage1;
            pnlDetails.Controls.Add(txtMaxPatients);
            pnlDetails.Controls.Add(chkActive);
            pnlDetails.Controls.Add(lblActive);
            pnlDetails.Controls.Add(cboCounselor);
            pnlDetails.Controls.Add(lblCounselor);
            pnlDetails.Controls.Add(lblMinutes);
            pnlDetails.Controls.Add(lblOtherInformation);
            pnlDetails.Controls.Add(cboOtherInformation);
            pnlDetails.Controls.Add(lblLocation);
            pnlDetails.Controls.Add(lblSite);
            pnlDetails.Controls.Add(lblDuration);
            pnlDetails.Controls.Add(lblStartTime);
            pnlDetails.Controls.Add(cboLocation);
            pnlDetails.Controls.Add(cboSite);
            pnlDetails.Controls.Add(timeStart);
            pnlDetails.Controls.Add(chkEditable);
            pnlDetails.Controls.Add(cboCaseNoteType);
            pnlDetails.Controls.Add(lblCaseNoteType);
            pnlDetails.Controls.Add(btnPatients);
            pnlDetails.Controls.Add(lblPatientList);
            pnlDetails.Controls.Add(lblName);
            pnlDetails.Controls.Add(lstPatients);
            pnlDetails.Controls.Add(txtName);
            pnlDetails.Controls.Add(lblMaxPatients);
            pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlDetails.FixedHeight = 0D;
            pnlDetails.FixedWidth = 0D;
            headerImage1.ClipArt = ImageClipArt.None;
            headerImage1.Image = null;
            pnlDetails.FooterImage = headerImage1;
            pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            pnlDetails.FooterVisible = false;
            pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = (ImageClipArt)31;
            headerImage2.Image = null;
            pnlDetails.HeaderImage = headerImage2;
            pnlDetails.HeaderText = "";
            pnlDetails.HeaderVisible = false;
            pnlDetails.HeightFactor = 0.33D;
            pnlDetails.IsExpanded = true;
            pnlDetails.Location = new System.Drawing.Point(8, 227);
            pnlDetails.Name = "pnlDetails";
            pnlDetails.OriginalFooterVisible = false;
            pnlDetails.OriginalHeight = 0;
            pnlDetails.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            pnlDetails.Required = false;
            pnlDetails.Size = new System.Drawing.Size(768, 211);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.AliceBlue;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.GradientRaised;
            containerStyle1.CaptionAlign = CaptionAlign.Center;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = FillStyle.ReverseCenter;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = Shape.Rounded;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = FillStyle.Center;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle1.Size = PanelHeaderSize.None;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle2.FillStyle = FillStyle.Solid;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = PanelHeaderSize.Large;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            pnlDetails.Style = panelStyle1;
            pnlDetails.TabIndex = 12;
            pnlDetails.WidthFactor = 1D;
            // 
            // txtMaxPatients
            // 
            txtMaxPatients.AllowNegative = false;
            txtMaxPatients.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtMaxPatients.AssociatedLabel = lblMaxPatients;
            txtMaxPatients.ForceDecimals = false;
            txtMaxPatients.HiddenText = "";
            txtMaxPatients.IsDirty = false;
            txtMaxPatients.Location = new System.Drawing.Point(657, 56);
            txtMaxPatients.MaxLength = 50;
            txtMaxPatients.MaxValue = 99D;
            txtMaxPatients.MinValue = 0D;
            txtMaxPatients.Name = "txtMaxPatients";
            txtMaxPatients.NumberOfDecimalDigits = 2;
            txtMaxPatients.NumericTextBoxType = NNumericTextBox.NumType.Integer;
            txtMaxPatients.Required = false;
            txtMaxPatients.ShowCutCopyPasteContextMenu = false;
            txtMaxPatients.Size = new System.Drawing.Size(26, 21);
            txtMaxPatients.TabIndex = 9;
            txtMaxPatients.UnderlineYOffset = 0;
            // 
            // lblMaxPatients
            // 
            lblMaxPatients.AssociatedLabel = null;
            lblMaxPatients.BackColor = System.Drawing.Color.Transparent;
            lblMaxPatients.IsDataLabel = false;
            lblMaxPatients.Location = new System.Drawing.Point(527, 59);
            lblMaxPatients.Name = "lblMaxPatients";
            lblMaxPatients.Required = false;
            lblMaxPatients.Size = new System.Drawing.Size(131, 19);
            lblMaxPatients.TabIndex = 14;
            lblMaxPatients.Text = "Max Patients in Group:";
            // 
            // chkActive
            // 
            chkActive.AutoSize = true;
            chkActive.BackColor = System.Drawing.Color.Transparent;
            chkActive.Location = new System.Drawing.Point(735, 34);
            chkActive.Name = "chkActive";
            chkActive.Size = new System.Drawing.Size(15, 14);
            chkActive.TabIndex = 8;
            chkActive.UseVisualStyleBackColor = false;
            // 
            // lblActive
            // 
            lblActive.AssociatedLabel = null;
            lblActive.AutoSize = true;
            lblActive.BackColor = System.Drawing.Color.Transparent;
            lblActive.IsDataLabel = false;
            lblActive.Location = new System.Drawing.Point(678, 34);
            lblActive.Name = "lblActive";
            lblActive.Required = false;
            lblActive.Size = new System.Drawing.Size(40, 13);
            lblActive.TabIndex = 12;
            lblActive.Text = "Active:";
            // 
            // cboCounselor
            // 
            cboCounselor.AssociatedLabel = lblCounselor;
            cboCounselor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboCounselor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboCounselor.FormattingEnabled = true;
            cboCounselor.IsDirty = false;
            cboCounselor.Location = new System.Drawing.Point(584, 7);
            cboCounselor.Name = "cboCounselor";
            cboCounselor.Required = false;
            cboCounselor.Size = new System.Drawing.Size(166, 21);
            cboCounselor.TabIndex = 2;
            // 
            // lblCounselor
            // 
            lblCounselor.AssociatedLabel = null;
            lblCounselor.AutoSize = true;
            lblCounselor.BackColor = System.Drawing.Color.Transparent;
            lblCounselor.IsDataLabel = false;
            lblCounselor.Location = new System.Drawing.Point(527, 10);
            lblCounselor.Name = "lblCounselor";
            lblCounselor.Required = false;
            lblCounselor.Size = new System.Drawing.Size(57, 13);
            lblCounselor.TabIndex = 2;
            lblCounselor.Text = "Counselor:";
            // 
            // lblMinutes
            // 
            lblMinutes.AssociatedLabel = null;
            lblMinutes.AutoSize = true;
            lblMinutes.BackColor = System.Drawing.Color.Transparent;
            lblMinutes.IsDataLabel = false;
            lblMinutes.Location = new System.Drawing.Point(581, 35);
            lblMinutes.Name = "lblMinutes";
            lblMinutes.Required = false;
            lblMinutes.Size = new System.Drawing.Size(43, 13);
            lblMinutes.TabIndex = 5;
            lblMinutes.Text = "minutes";
            // 
            // lblOtherInformation
            // 
            lblOtherInformation.AssociatedLabel = null;
            lblOtherInformation.AutoSize = true;
            lblOtherInformation.BackColor = System.Drawing.Color.Transparent;
            lblOtherInformation.IsDataLabel = false;
            lblOtherInformation.Location = new System.Drawing.Point(263, 59);
            lblOtherInformation.Name = "lblOtherInformation";
            lblOtherInformation.Required = false;
            lblOtherInformation.Size = new System.Drawing.Size(91, 13);
            lblOtherInformation.TabIndex = 7;
            lblOtherInformation.Text = "Other Information:";
            // 
            // cboOtherInformation
            // 
            cboOtherInformation.AssociatedLabel = lblOtherInformation;
            cboOtherInformation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboOtherInformation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboOtherInformation.FormattingEnabled = true;
            cboOtherInformation.IsDirty = false;
            cboOtherInformation.Location = new System.Drawing.Point(360, 56);
            cboOtherInformation.Name = "cboOtherInformation";
            cboOtherInformation.Required = false;
            cboOtherInformation.Size = new System.Drawing.Size(161, 21);
            cboOtherInformation.TabIndex = 7;
            // 
            // lblLocation
            // 
            lblLocation.AssociatedLabel = null;
            lblLocation.AutoSize = true;
            lblLocation.BackColor = System.Drawing.Color.Transparent;
            lblLocation.IsDataLabel = false;
            lblLocation.Location = new System.Drawing.Point(11, 59);
            lblLocation.Name = "lblLocation";
            lblLocation.Required = false;
            lblLocation.Size = new System.Drawing.Size(51, 13);
            lblLocation.TabIndex = 6;
            lblLocation.Text = "Location:";
            // 
            // lblSite
            // 
            lblSite.AssociatedLabel = null;
            lblSite.AutoSize = true;
            lblSite.BackColor = System.Drawing.Color.Transparent;
            lblSite.IsDataLabel = false;
            lblSite.Location = new System.Drawing.Point(11, 35);
            lblSite.Name = "lblSite";
            lblSite.Required = false;
            lblSite.Size = new System.Drawing.Size(28, 13);
            lblSite.TabIndex = 3;
            lblSite.Text = "Site:";
            // 
            // lblDuration
            // 
            lblDuration.AssociatedLabel = null;
            lblDuration.AutoSize = true;
            lblDuration.BackColor = System.Drawing.Color.Transparent;
            lblDuration.IsDataLabel = false;
            lblDuration.Location = new System.Drawing.Point(527, 35);
            lblDuration.Name = "lblDuration";
            lblDuration.Required = false;
            lblDuration.Size = new System.Drawing.Size(50, 13);
            lblDuration.TabIndex = 5;
            lblDuration.Text = "Duration:";
            // 
            // lblStartTime
            // 
            lblStartTime.AssociatedLabel = null;
            lblStartTime.AutoSize = true;
            lblStartTime.BackColor = System.Drawing.Color.Transparent;
            lblStartTime.IsDataLabel = false;
            lblStartTime.Location = new System.Drawing.Point(263, 35);
            lblStartTime.Name = "lblStartTime";
            lblStartTime.Required = false;
            lblStartTime.Size = new System.Drawing.Size(58, 13);
            lblStartTime.TabIndex = 4;
            lblStartTime.Text = "Start Time:";
            // 
            // cboLocation
            // 
            cboLocation.AssociatedLabel = lblLocation;
            cboLocation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboLocation.FormattingEnabled = true;
            cboLocation.IsDirty = false;
            cboLocation.Location = new System.Drawing.Point(96, 56);
            cboLocation.Name = "cboLocation";
            cboLocation.Required = false;
            cboLocation.Size = new System.Drawing.Size(161, 21);
            cboLocation.TabIndex = 6;
            // 
            // cboSite
            // 
            cboSite.AssociatedLabel = lblSite;
            cboSite.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboSite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboSite.FormattingEnabled = true;
            cboSite.IsDirty = false;
            cboSite.Location = new System.Drawing.Point(96, 32);
            cboSite.Name = "cboSite";
            cboSite.Required = true;
            cboSite.Size = new System.Drawing.Size(161, 21);
            cboSite.TabIndex = 3;
            // 
            // timeStart
            // 
            timeStart.AssociatedLabel = lblStartTime;
            timeStart.BindableValue = ((object)(resources.GetObject("timeStart.BindableValue")));
            timeStart.CustomFormat = "hh\':\'mm tt";
            timeStart.DateFormat = Janus.Windows.CalendarCombo.DateFormat.ShortTime;
            // 
            // 
            // 
            timeStart.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            timeStart.DropDownCalendar.Name = "";
            timeStart.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            timeStart.DropDownCalendar.TabIndex = 0;
            timeStart.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            timeStart.IsDirty = false;
            timeStart.IsNullDate = true;
            timeStart.Location = new System.Drawing.Point(360, 32);
            timeStart.Name = "timeStart";
            timeStart.Nullable = true;
            timeStart.Required = false;
            timeStart.ShowDropDown = false;
            timeStart.Size = new System.Drawing.Size(161, 20);
            timeStart.TabIndex = 4;
            timeStart.Time = "";
            timeStart.BindableValueChanged += timeStart_BindableValueChanged;
            // 
            // chkEditable
            // 
            chkEditable.AssociatedLabel = null;
            chkEditable.BackColor = System.Drawing.Color.Transparent;
            chkEditable.IsDirty = false;
            chkEditable.Location = new System.Drawing.Point(96, 186);
            chkEditable.Name = "chkEditable";
            chkEditable.Required = false;
            chkEditable.Size = new System.Drawing.Size(198, 17);
            chkEditable.TabIndex = 11;
            chkEditable.Text = "Users can edit Case Note Type";
            chkEditable.UseVisualStyleBackColor = false;
            // 
            // cboCaseNoteType
            // 
            cboCaseNoteType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cboCaseNoteType.AssociatedLabel = lblCaseNoteType;
            cboCaseNoteType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboCaseNoteType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboCaseNoteType.IsDirty = false;
            cboCaseNoteType.Location = new System.Drawing.Point(360, 7);
            cboCaseNoteType.MaxLength = 50;
            cboCaseNoteType.Name = "cboCaseNoteType";
            cboCaseNoteType.Required = false;
            cboCaseNoteType.Size = new System.Drawing.Size(161, 21);
            cboCaseNoteType.TabIndex = 1;
            // 
            // lblCaseNoteType
            // 
            lblCaseNoteType.AssociatedLabel = null;
            lblCaseNoteType.BackColor = System.Drawing.Color.Transparent;
            lblCaseNoteType.IsDataLabel = false;
            lblCaseNoteType.Location = new System.Drawing.Point(263, 10);
            lblCaseNoteType.Name = "lblCaseNoteType";
            lblCaseNoteType.Required = false;
            lblCaseNoteType.Size = new System.Drawing.Size(91, 17);
            lblCaseNoteType.TabIndex = 1;
            lblCaseNoteType.Text = "Case Note Type:";
            // 
            // btnPatients
            // 
            btnPatients.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnPatients.AssociatedLabel = null;
            btnPatients.AssociatedMenuName = null;
            btnPatients.ButtonFunction = NButton.ButtonType.Add;
            btnPatients.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnPatients.Location = new System.Drawing.Point(652, 182);
            btnPatients.Name = "btnPatients";
            btnPatients.Required = false;
            btnPatients.Size = new System.Drawing.Size(98, 23);
            btnPatients.TabIndex = 12;
            btnPatients.Text = "Change &Patients";
            btnPatients.Click += btnPatients_Click;
            // 
            // lblPatientList
            // 
            lblPatientList.AssociatedLabel = null;
            lblPatientList.BackColor = System.Drawing.Color.Transparent;
            lblPatientList.IsDataLabel = false;
            lblPatientList.Location = new System.Drawing.Point(11, 81);
            lblPatientList.Name = "lblPatientList";
            lblPatientList.Required = false;
            lblPatientList.Size = new System.Drawing.Size(81, 12);
            lblPatientList.TabIndex = 8;
            lblPatientList.Text = "List of Patients:";
            // 
            // lblName
            // 
            lblName.AssociatedLabel = null;
            lblName.BackColor = System.Drawing.Color.Transparent;
            lblName.IsDataLabel = false;
            lblName.Location = new System.Drawing.Point(11, 10);
            lblName.Name = "lblName";
            lblName.Required = false;
            lblName.Size = new System.Drawing.Size(79, 17);
            lblName.TabIndex = 2;
            lblName.Text = "Group Name:";
            // 
            // lstPatients
            // 
            lstPatients.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstPatients.AssociatedLabel = null;
            lstPatients.Delimiter = ",";
            lstPatients.FormattingEnabled = true;
            lstPatients.IsDirty = false;
            lstPatients.Location = new System.Drawing.Point(96, 81);
            lstPatients.MultiColumn = true;
            lstPatients.Name = "lstPatients";
            lstPatients.Required = false;
            lstPatients.SelectedIndicesList = "";
            lstPatients.SelectionMode = System.Windows.Forms.SelectionMode.None;
            lstPatients.Size = new System.Drawing.Size(654, 95);
            lstPatients.TabIndex = 10;
            // 
            // txtName
            // 
            txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtName.AssociatedLabel = lblName;
            txtName.HiddenText = "";
            txtName.IsDirty = false;
            txtName.Location = new System.Drawing.Point(96, 7);
            txtName.MaxLength = 50;
            txtName.Name = "txtName";
            txtName.Required = true;
            txtName.ShowCutCopyPasteContextMenu = false;
            txtName.Size = new System.Drawing.Size(161, 21);
            txtName.TabIndex = 0;
            txtName.TextBoxType = NSimpleTextBox.Type.AlphaNumeric;
            txtName.UnderlineYOffset = 0;
            // 
            // pnlEnterCancel
            // 
            pnlEnterCancel.AssociatedLabel = null;
            pnlEnterCancel.BackColor = System.Drawing.Color.Transparent;
            pnlEnterCancel.CanGrowHorizontally = false;
            pnlEnterCancel.CanGrowVertically = false;
            pnlEnterCancel.Controls.Add(lblMaxPatientCountExceeded);
            pnlEnterCancel.Controls.Add(lblRequired);
            pnlEnterCancel.Controls.Add(btnCancel);
            pnlEnterCancel.Controls.Add(btnSave);
            pnlEnterCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlEnterCancel.FixedHeight = 0D;
            pnlEnterCancel.FixedWidth = 0D;
            pnlEnterCancel.HeightFactor = 1D;
            pnlEnterCancel.Location = new System.Drawing.Point(8, 438);
            pnlEnterCancel.Name = "pnlEnterCancel";
            pnlEnterCancel.Required = false;
            pnlEnterCancel.Size = new System.Drawing.Size(768, 39);
            pnlEnterCancel.TabIndex = 13;
            pnlEnterCancel.WidthFactor = 1D;
            // 
            // lblMaxPatientCountExceeded
            // 
            lblMaxPatientCountExceeded.AssociatedLabel = null;
            lblMaxPatientCountExceeded.ForeColor = System.Drawing.Color.Firebrick;
            lblMaxPatientCountExceeded.IsDataLabel = false;
            lblMaxPatientCountExceeded.Location = new System.Drawing.Point(350, 12);
            lblMaxPatientCountExceeded.Name = "lblMaxPatientCountExceeded";
            lblMaxPatientCountExceeded.Required = false;
            lblMaxPatientCountExceeded.Size = new System.Drawing.Size(252, 19);
            lblMaxPatientCountExceeded.TabIndex = 3;
            lblMaxPatientCountExceeded.Text = "* Max Patient Count Exceeded";
            lblMaxPatientCountExceeded.Visible = false;
            // 
            // lblRequired
            // 
            lblRequired.AssociatedLabel = null;
            lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            lblRequired.IsDataLabel = false;
            lblRequired.Location = new System.Drawing.Point(7, 8);
            lblRequired.Name = "lblRequired";
            lblRequired.Required = false;
            lblRequired.Size = new System.Drawing.Size(69, 14);
            lblRequired.TabIndex = 2;
            lblRequired.Text = "* Required";
            lblRequired.Visible = false;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.AssociatedLabel = null;
            btnCancel.AssociatedMenuName = null;
            btnCancel.ButtonFunction = NButton.ButtonType.Add;
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnCancel.Location = new System.Drawing.Point(693, 8);
            btnCancel.Name = "btnCancel";
            btnCancel.Required = false;
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "&Cancel";
            btnCancel.Click += btnCancel_Click;
            // 
            // btnSave
            // 
            btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSave.AssociatedLabel = null;
            btnSave.AssociatedMenuName = null;
            btnSave.ButtonFunction = NButton.ButtonType.Add;
            btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnSave.Location = new System.Drawing.Point(608, 8);
            btnSave.Name = "btnSave";
            btnSave.Required = false;
            btnSave.Size = new System.Drawing.Size(75, 23);
            btnSave.TabIndex = 0;
            btnSave.Text = "&Save";
            btnSave.Click += btnSave_Click;
            // 
            // pnlGrid
            // 
            pnlGrid.AssociatedLabel = null;
            pnlGrid.BackColor = System.Drawing.Color.Transparent;
            pnlGrid.CanGrowHorizontally = false;
            pnlGrid.CanGrowVertically = false;
            pnlGrid.Controls.Add(grdDetails);
            pnlGrid.Controls.Add(pnlTop);
            pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlGrid.FixedHeight = 0D;
            pnlGrid.FixedWidth = 0D;
            pnlGrid.HeightFactor = 1D;
            pnlGrid.Location = new System.Drawing.Point(8, 8);
            pnlGrid.Name = "pnlGrid";
            pnlGrid.Required = false;
            pnlGrid.Size = new System.Drawing.Size(768, 469);
            pnlGrid.TabIndex = 10;
            pnlGrid.WidthFactor = 1D;
            // 
            // grdDetails
            // 
            grdDetails.AllowCellNavigation = false;
            grdDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            grdDetails.DataRowTemplate = dataRowTemplate1;
            grdDetails.FixedColumnSplitter.Visible = false;
            grdDetails.FixedHeaderRows.Add(columnManagerRow1);
            grdDetails.Location = new System.Drawing.Point(0, 0);
            grdDetails.Name = "grdDetails";
            grdDetails.ReadOnly = true;
            grdDetails.RowSelectorPane.Visible = false;
            grdDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
            grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
            grdDetails.Size = new System.Drawing.Size(768, 174);
            grdDetails.TabIndex = 5;
            grdDetails.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // pnlTop
            // 
            pnlTop.AssociatedLabel = null;
            pnlTop.BackColor = System.Drawing.Color.Transparent;
            pnlTop.CanGrowHorizontally = false;
            pnlTop.CanGrowVertically = false;
            pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            pnlTop.FixedHeight = 0D;
            pnlTop.FixedWidth = 0D;
            pnlTop.HeightFactor = 1D;
            pnlTop.Location = new System.Drawing.Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Required = false;
            pnlTop.Size = new System.Drawing.Size(768, 6);
            pnlTop.TabIndex = 4;
            pnlTop.WidthFactor = 1D;
            // 
            // GroupDefinition
            // 
            Name = "GroupDefinition";
            Size = new System.Drawing.Size(788, 481);
            pnlMain.ResumeLayout(false);
            pnlNewEditDelete.ResumeLayout(false);
            pnlDetails.ResumeLayout(false);
            pnlDetails.PerformLayout();
            pnlEnterCancel.ResumeLayout(false);
            pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grdDetails).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataRowTemplate1).EndInit();
            ((System.ComponentModel.ISupportInitialize)columnManagerRow1).EndInit();
            ResumeLayout(false);
        }

        #endregion
        #endregion

        protected void Reset()
		{
			string METHOD_NAME = "Reset";
			try
			{
                // A new selection collection for the reloaded data; btnPatients_Click clears and
                // refills it.
                colPatientSelections = new PatientSelections();
                Int32 id = 0;

                // A local ArrayList is used, which hides the arrayParameters field; the retrieve
                // does not touch the list the save and delete calls share.
                ArrayList arrayParameters = new ArrayList();
                // An id of 0 is passed to the retrieve procedure together with the user's active
                // sites, which filter the groups returned.
                arrayParameters.Add(CommonMethods.CreateParamObject("@id", SqlDbType.Int, 4, ParameterDirection.Input, id));
                arrayParameters.Add(CommonMethods.CreateParamObject("@sites", SqlDbType.VarChar, 10000, ParameterDirection.Input,
                    Solsalio.Common.Common.GetDelimetedCurrentSites(MainSDIForm.appObject.SiteList.UserActiveSites)));

                // The result must hold at least two tables, the groups and the patient rows, which
                // are used below as tables 0 and 1.
                dsGroupDefinition = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("group_definition_retrieve_p", false, arrayParameters)).Result;

                // Nested relation from group id to the patient rows; the detail grid and the list
                // box both reach patients through the "GroupName" relation name.
                dsGroupDefinition.Relations.Add("GroupName", dsGroupDefinition.Tables[0].Columns[0],
                   dsGroupDefinition.Tables[1].Columns[0]).Nested = true;

				DataColumn[] column = new DataColumn[1];
				column[0] = dsGroupDefinition.Tables[0].Columns[0];
				// The primary key on id lets Merge in SaveData match returned rows to existing
				// ones.
				dsGroupDefinition.Tables[0].PrimaryKey = column;
				// New rows get ids -1, -2 and so on, which cannot clash with server ids; SaveData
				// replaces them with the id the server returns.
				dsGroupDefinition.Tables[0].Columns[0].AutoIncrement = true; //"id"
				dsGroupDefinition.Tables[0].Columns[0].AutoIncrementSeed = (-1);
				dsGroupDefinition.Tables[0].Columns[0].AutoIncrementStep = (-1);
                // Set default values!
                dsGroupDefinition.Tables[0].Columns[5].DefaultValue = 1; //"editable_note_type"
                // A new row therefore starts with both the Active and the editable check boxes
                // checked.
                dsGroupDefinition.Tables[0].Columns[16].DefaultValue = 1; //"active"

				// Old bindings are cleared before new ones are added, because each control would
				// otherwise still point at the DataSet that was replaced.
				grdDetails.DataBindings.Clear();
                lstPatients.DataBindings.Clear();
                txtName.DataBindings.Clear();
                cboCaseNoteType.DataBindings.Clear();
                chkEditable.DataBindings.Clear();
                cboSite.DataBindings.Clear();
                cboLocation.DataBindings.Clear();
                cboOtherInformation.DataBindings.Clear();
                cboCounselor.DataBindings.Clear();
                chkActive.DataBindings.Clear();
                txtMaxPatients.DataBindings.Clear();

                // Only the name is bound to a text box. The start time has no binding and is
                // copied by hand below and in cm_PositionChanged.
                txtName.DataBindings.Add("Text", dsGroupDefinition.Tables[0], "description"); //"description"
                // The start time is taken from the first row, which is the row shown right after
                // the reload; an empty table leaves the control cleared.
                if (dsGroupDefinition != null && dsGroupDefinition.Tables.Count > 0 && dsGroupDefinition.Tables[0].Rows.Count > 0
                    && dsGroupDefinition.Tables[0].Rows[0]["start_time"] != null && dsGroupDefinition.Tables[0].Rows[0]["start_time"] != DBNull.Value)
                {
                    timeStart.BindableValue = Convert.ToDateTime(dsGroupDefinition.Tables[0].Rows[0]["start_time"]);
                    timeStart.Value = Convert.ToDateTime(dsGroupDefinition.Tables[0].Rows[0]["start_time"]);
                }
                else
                {
                    timeStart.BindableValue = null;
                }
                // Each lookup combo binds SelectedValue to an id column and Text to a name column;
                // the case note type combo binds only its value.
                cboSite.DataBindings.Add("SelectedValue", dsGroupDefinition.Tables[0], "site_id");
                cboSite.DataBindings.Add("Text", dsGroupDefinition.Tables[0], "site_name");
                cboLocation.DataBindings.Add("SelectedValue", dsGroupDefinition.Tables[0], "location_id");
                cboLocation.DataBindings.Add("Text", dsGroupDefinition.Tables[0], "location_name");
                cboOtherInformation.DataBindings.Add("SelectedValue", dsGroupDefinition.Tables[0], "other_info_id");
                cboOtherInformation.DataBindings.Add("Text", dsGroupDefinition.Tables[0], "other_info_name");
                cboCounselor.DataBindings.Add("SelectedValue", dsGroupDefinition.Tables[0], "counselor_id");
                cboCounselor.DataBindings.Add("Text", dsGroupDefinition.Tables[0], "counselor");
                cboCaseNoteType.DataBindings.Add("SelectedValue", dsGroupDefinition.Tables[0], "case_note_type_id");
                chkEditable.DataBindings.Add("Checked", dsGroupDefinition.Tables[0], "editable_note_type");
                chkActive.DataBindings.Add("Checked", dsGroupDefinition.Tables[0], "active");
                txtMaxPatients.DataBindings.Add("Text", dsGroupDefinition.Tables[0], "max_patients_allowed");
				// With a null DataSource and the relation name as DataMember, the detail grid
				// follows the master row's related patient rows instead of a table of its own.
				detailGrid.DataSource = null;
				detailGrid.DataMember = "GroupName";

				grdDetails.AllowCellNavigation = false;
				detailGrid.AllowCellNavigation = false;

                
				// The header row from InitForm is the only one, so repeated reloads do not stack
				// extra header rows.
				detailGrid.HeaderRows.Clear();
				detailGrid.HeaderRows.Add(columnManagerRow);

                // Binding to Tables[0] with "GroupName." members makes the list show the patients
                // of the current group only.
                lstPatients.DisplayMember = "GroupName.patient_name";
                lstPatients.ValueMember = "GroupName.patient_id";
                // The display and value members are set before the data source, so the list uses
                // them when it binds.
                lstPatients.DataSource = dsGroupDefinition.Tables[0];

                // Patient grids start collapsed under each group.
                detailGrid.Collapsed = true;
				grdDetails.DataSource = dsGroupDefinition.Tables[0];

				CaptureGridEvents();
				// Closes the BeginInit made in Display; InitGrid and BindGrid pair their own
				// calls.
				grdDetails.EndInit();

                // The new grid rows need the detail column settings again.
                for (int i = 0; i < grdDetails.DataRows.Count; i++)
                {
                    grdDetails.DataRows[i].DetailGrids[0].Columns[(int)colDetail.displayid].Title = "Patient ID";
                    grdDetails.DataRows[i].DetailGrids[0].Columns[(int)colDetail.patientname].Title = "Patient Name";
                    grdDetails.DataRows[i].DetailGrids[0].Columns[(int)colDetail.id].Visible = false;
                    grdDetails.DataRows[i].DetailGrids[0].Columns[(int)colDetail.description].Visible = false;
                    grdDetails.DataRows[i].DetailGrids[0].Columns[(int)colDetail.patientid].Visible = false;
                }

				// A new CurrencyManager is taken for each new table; the handler is attached to it
				// again because the old manager belonged to the table that was replaced.
				cm = (CurrencyManager)BindingContext[dsGroupDefinition.Tables[0]];
				cm.PositionChanged += new EventHandler(cm_PositionChanged);
                // The buttons reflect the reloaded data and the current mode, and then the
                // permissions.
                SetButtonState();
				SetSecurity();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}
		/// <summary>
		/// Repeats Reset's grid steps on the existing dsGroupDefinition, without retrieving data or
		/// rebinding the detail controls.
		/// </summary>
		protected void BindGrid()
		{
			string METHOD_NAME = "BindGrid";
			try
			{

				grdDetails.DataBindings.Clear();
				detailGrid.DataSource = null;
				detailGrid.DataMember = "GroupName";

				grdDetails.AllowCellNavigation = false;
				detailGrid.AllowCellNavigation = false;

				detailGrid.HeaderRows.Clear();
				detailGrid.HeaderRows.Add(columnManagerRow);

                detailGrid.Collapsed = true;
				grdDetails.DataSource = dsGroupDefinition.Tables[0];

                CaptureGridEvents();
				grdDetails.EndInit();

                for (int i = 0; i < grdDetails.DataRows.Count; i++)
                {
                    grdDetails.DataRows[i].DetailGrids[0].Columns[(int)colDetail.displayid].Title = "Patient ID";
                    grdDetails.DataRows[i].DetailGrids[0].Columns[(int)colDetail.patientname].Title = "Patient Name";
                    grdDetails.DataRows[i].DetailGrids[0].Columns[(int)colDetail.id].Visible = false;
                    grdDetails.DataRows[i].DetailGrids[0].Columns[(int)colDetail.description].Visible = false;
                    grdDetails.DataRows[i].DetailGrids[0].Columns[(int)colDetail.patientid].Visible = false;
                }

                // As in Reset, the handler is attached to the manager returned for table 0.
                cm = (CurrencyManager)BindingContext[dsGroupDefinition.Tables[0]];
				cm.PositionChanged += new EventHandler(cm_PositionChanged);
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}

		}
		#region ISolsalioForm Members
		/// <summary>
		/// Order matters: InitForm sets MainSDIForm, which the combo loading and Reset use, and the
		/// detail grid template must exist before Reset binds "GroupName".
		/// </summary>
		public override void Display (params string[] arguments)
		{
			string METHOD_NAME = "Display";
			try
			{
                // The main panel stays hidden while loading and is made visible in finally, even
                // when loading fails.
                pnlMain.Visible = false;
				InitForm();

                LoadListAndCombos();

                // The detail template is added between BeginInit and EndInit, so the grid applies
                // it in one step.
                grdDetails.BeginInit();

				detailGrid = new DetailGrid();

				grdDetails.DetailGridTemplates.Add(detailGrid);

				grdDetails.EndInit();

				// Reset binds the data first, and InitGrid then shapes the columns, which exist
				// only once the grid has a data source.
				Reset();
				InitGrid();
				SetSecurity();
				Show();

			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			finally
			{
				pnlMain.Visible = true;
			}
		}
        void LoadListAndCombos()
        {
            string METHOD_NAME = "LoadListAndCombos";
            try
            {
                // Sites come from the user's active sites, shown by Name and stored by ID,
                // matching the site_id and site_name columns bound in Reset.
                cboSite.DisplayMember = "Name";
                cboSite.ValueMember = "ID";
                cboSite.DataSource = MainSDIForm.appObject.SiteList.UserActiveSites;

                // The handler is attached before the combo is filled, so filling it already
                // updates the duration label.
                cboCaseNoteType.SelectedValueChanged += new EventHandler(cboCaseNoteType_SelectedValueChanged);
                // Case note types are loaded with description as text and id as value. The handler
                // reads billable, billable_units, minutes_per_unit and duration from the same
                // table.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(cboCaseNoteType, MainSDIForm.Server, "case_note_type_combo_retrieve_p", "description", "id", false);
                // Counselors are active users whose security_groups list includes 2.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "full_name", "common_user_profile_v", cboCounselor,
                    "((2 IN (select * from SplitStringListToInt(security_groups,','))) AND (active_user = 1))", false, true);
                // Location and Other Information are filled from the application's code tables,
                // each chosen by its own code table number.
                Tortara.Framework.Common.Forms.CodeTableExtensions.BindComboBox(MainSDIForm.appObject.CodeTables, new CodeTableItemCollection(), cboLocation,
                    136, true, false);
                Tortara.Framework.Common.Forms.CodeTableExtensions.BindComboBox(MainSDIForm.appObject.CodeTables, new CodeTableItemCollection(), cboOtherInformation,
                    137, true, false);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Shows how long the chosen note type lasts. A billable type with its own minutes shows
        /// its duration; without them, billable units times the preference size gives minutes, e.g.
        /// 1.5 units at 15 shows "22.5 minutes"; with no size set it shows the units.
        /// </summary>
        protected virtual void cboCaseNoteType_SelectedValueChanged(object sender, System.EventArgs e) 
        {
            string METHOD_NAME = "cboCaseNoteType_SelectedValueChanged";
            try
            {
                // Before the combo is filled there is no data source, and the label is left alone.
                if (cboCaseNoteType.DataSource != null)
                {
                    // A primary key on "id" is set once so Rows.Find can look up the chosen type.
                    if (((DataTable)cboCaseNoteType.DataSource).PrimaryKey.Length < 1)
                    {
                        System.Data.DataColumn[] dtColumn = new DataColumn[1];
                        dtColumn[0] = ((System.Data.DataTable)cboCaseNoteType.DataSource).Columns["id"];
                        ((System.Data.DataTable)cboCaseNoteType.DataSource).PrimaryKey = dtColumn;
                    }
                    // An empty selection leaves the label as it was.
                    if (!(cboCaseNoteType.Text.Equals("")))
                    {

                        // The "billable" and "minutes_per_unit" casts assume non-null values;
                        // DBNull here throws and is reported through Error.Show.
                        bool billable = (bool)((DataTable)cboCaseNoteType.DataSource).Rows.Find(cboCaseNoteType.SelectedValue)["billable"];
                        decimal billableUnits = System.Convert.ToDecimal(((DataTable)cboCaseNoteType.DataSource).Rows.Find(cboCaseNoteType.SelectedValue)["billable_units"]);
                        // A value of 0 here selects the "billable units" wording below instead of
                        // a minute count.
                        int minutesPerUnit = MainSDIForm.appObject.Preferences.GetIntPreference("DefaultBillableUnitSize");
                        int minutes = (int)((DataTable)cboCaseNoteType.DataSource).Rows.Find(cboCaseNoteType.SelectedValue)["minutes_per_unit"];
                        int duration = System.Convert.ToInt32(((DataTable)cboCaseNoteType.DataSource).Rows.Find(cboCaseNoteType.SelectedValue)["duration"]);
                        if (billable)
                        {
                            // A billable type with its own minutes per unit shows its stored
                            // duration, such as "45 minutes", as long as it has billable units;
                            // with 0 units it shows "N/A".
                            if (minutes != 0)
                            {
                                if (billableUnits != 0)
                                {
                                    lblMinutes.Text = duration.ToString() + " minutes";
                                }
                                else
                                {
                                    lblMinutes.Text = "N/A";
                                }
                            }
                            else
                            {
                                if (billableUnits != 0)
                                {
                                    if (minutesPerUnit != 0)
                                    {
                                        lblMinutes.Text = Convert.ToString((System.Convert.ToDecimal(billableUnits)) * minutesPerUnit) + " minutes";
                                    }
                                    else
                                    {
                                        // Example: 2 units with a preference of 0 shows "2
                                        // billable units".
                                        lblMinutes.Text = System.Convert.ToString(System.Convert.ToDecimal(billableUnits)) + " billable units";
                                    }
                                }
                                else
                                {
                                    lblMinutes.Text = "N/A";
                                }
                            }

                        }
                        else
                        {
                            lblMinutes.Text = "Not a billable type";
                        }

                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        private void btnPatients_Click(object sender, EventArgs e) 
        {
            string METHOD_NAME = "btnSelectPatients_Click";
            try
            {
                PatientSelection selectPatients = new PatientSelection();

                ((List<SelectionFormItem>)colPatientSelections).Clear();
                // The current group's id, which may be a negative temporary id for an unsaved
                // group; SaveData replaces it on insert.
                long id = System.Convert.ToInt32(((DataRowView)cm.Current)[0]);
                // Each list item is a DataRowView of a patient row of the current group, and its
                // Row is turned into a selection item.
                for (int i = 0; i < lstPatients.Items.Count; i++)
                {
                    System.Data.DataRow dr =((DataRowView)(lstPatients.Items[i])).Row;
                    ((List<SelectionFormItem>)colPatientSelections).Add(colPatientSelections.CreatePatient(dr));
                }

                // A copy is taken before the dialog opens and both collections go to the dialog;
                // the detail rows rebuilt below come from this copy.
                SelectionFormCollection oldPatientSelections = (SelectionFormCollection)colPatientSelections.Clone();

                // Nothing changes unless the dialog returns OK.
                if (selectPatients.Display("Patient Selection", MainSDIForm, colPatientSelections, oldPatientSelections) == DialogResult.OK)
                {
                    // Without a current grid row, the selection is not applied.
                    if (grdDetails.CurrentRow != null)
                    {
                        Xceed.Grid.DataRow myRow = (Xceed.Grid.DataRow)grdDetails.CurrentRow;

                        if (currentMode == modes.newMode)
                        {
                            // A new row is committed first so that it has a grid row to hold the
                            // patient detail rows.
                            cm.EndCurrentEdit();
                        }
                            //Clear old ones
                            for (int i = myRow.DetailGrids[0].DataRows.Count - 1; i >= 0; i--)
                            {
                                // Removing from the last row down keeps the remaining indexes
                                // valid while the collection shrinks.
                                myRow.DetailGrids[0].DataRows[i].Remove();
                            }

                        //Add or inserts
                        for (int i = 0; i < oldPatientSelections.Count; i++)
                        {

                               SelectionFormItem selectItem = oldPatientSelections[i];
                                // Each new detail row gets the current group's id plus the chosen
                                // patient's key, display id and name, and EndEdit commits it
                                // before the next one is added.
                                Xceed.Grid.DataRow newChild = myRow.DetailGrids[0].DataRows.AddNew();
                                ((CellRow)newChild).Cells[(int)colDetail.id].Value = id;
                                ((CellRow)newChild).Cells[(int)colDetail.patientid].Value = selectItem.Key.ToString();
                                ((CellRow)newChild).Cells[(int)colDetail.displayid].Value = selectItem.DisplayId.ToString();
                                ((CellRow)newChild).Cells[(int)colDetail.patientname].Value = selectItem.Description.ToString();
                                ((CellRow)newChild).EndEdit();

                        }
                    }
                }
                // The dialog is disposed once the selection has been handled.
                selectPatients.Dispose();
            }
            catch(TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch(SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch(Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        /// <summary>
        /// Each button follows one permission check against SecurityObjectID. New, Print and Save
        /// are enabled from permission alone, so while browsing, Save can be enabled even though
        /// SetButtonState keeps it hidden. Edit and Delete also need a selected row.
        /// </summary>
        private void SetSecurity()
        {
            string METHOD_NAME = "SetSecurity()";
            try
            {
                if (MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission(1, SecurityObjectID))
                {

                    btnNew.Enabled = true;
                }
                else
                {
                    btnNew.Enabled = false;
                }

                if (MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission(1, SecurityObjectID))
                {

                    // Delete and edit also need a selected row with a valid position, as in
                    // SetButtonState.
                    btnDelete.Enabled = (grdDetails.SelectedRows.Count > 0 && (cm.Position >= 0));
                }
                else
                {
                    btnDelete.Enabled = false;
                }

                if (MainSDIForm.appObject.SecurityAccessCollection.HasPrintPermission(1, SecurityObjectID))
                {

                    btnPrint.Enabled = true;
                }
                else
                {
                    btnPrint.Enabled = false;
                }

                if (MainSDIForm.appObject.SecurityAccessCollection.HasSavePermission(1, SecurityObjectID))
                {

                    btnSave.Enabled = true;
                }
                else
                {
                    btnSave.Enabled = false;
                }


                if (MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(1, SecurityObjectID))
                {

                    btnEdit.Enabled = (grdDetails.SelectedRows.Count > 0 && (cm.Position >= 0));
                }
                else
                {
                    btnEdit.Enabled = false;
                }


            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
        /// <summary>
        /// Writes the time back to the current row by hand; a null value is never written, so
        /// clearing the control leaves the stored time unchanged.
        /// </summary>
        private void timeStart_BindableValueChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "timeStart_BindableValueChanged";
            try
            {
                // Reset sets the time control before it assigns cm, so on the first load cm is
                // still null here and nothing is written.
                if (timeStart.BindableValue != null && cm != null && cm.Current != null)
                {
                    ((DataRowView)cm.Current).Row["start_time"] = timeStart.BindableValue;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion
	}
}
