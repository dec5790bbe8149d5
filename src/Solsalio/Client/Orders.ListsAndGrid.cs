/*
 * Loads and refreshes the order screen and its drug screen results grid. Display prepares the
 * arguments and runs the initial load, RefreshScreen reloads patient-dependent parts when its
 * flags ask for it, LoadListsAndCombos fills the drop-downs, and InitGrid builds the grid from a
 * 50-slot column layout. RefreshScreen copies the current patient into mlPatientId before calling
 * InitGrid, which sends that field to the results procedure as @patient_id. Remote queries run
 * through Task.Run and block on Result, so the UI thread waits for each one. Methods called by
 * other code wrap any exception in a TortaraException and rethrow it, while the event handlers
 * show the error instead.
 */
using System;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using System.Collections;
using System.Data;

using Xceed.Grid;
using DataRow = System.Data.DataRow;
using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Solsalio.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using System.Threading.Tasks;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
	public partial class Orders : MethCenteredSDIChildDoc, ISolsalioForm
	{
		/// <summary>
		/// Runs the initial load with pnlMain hidden and bLoading true for as long as Initialize
		/// runs. When LoadedForBatchSigning is set, the caller appends the MainForm as the last
		/// argument. It is stored and stripped so Initialize gets the ordinary argument list; for
		/// example (a, b, form) becomes (a, b). If Initialize throws, bLoading stays true, and the
		/// finally block still shows the panel again.
		/// </summary>
		public override void Display(params object[] arguments)
		{
			string METHOD = "Display";

			try
			{
				bLoading = true;
				this.pnlMain.Visible = false;

				if (LoadedForBatchSigning)
				{
					// The cast requires the last argument to be a MainForm. Any other type throws
					// InvalidCastException, and an empty array throws on the index; the general
					// branch below wraps either one.
					MainSDIForm = (MainForm)arguments[arguments.Length - 1];
					
					// Copies every element except the last, so a single-element array becomes an
					// empty one.
					object[] adjustedArguments = new object[arguments.Length - 1];

					for (int i = 0; i < arguments.Length - 1; i++)
						adjustedArguments[i] = arguments[i];

					arguments = adjustedArguments;
				}

				Initialize(arguments);
				bLoading = false;

				if (miOrderMode == MethEnumerators.OrderMode.PatientOrderMode) // only call it if we are doing a patient specific order.
					SwitchOrderType();

				if (LoadedForBatchSigning)
				{
					// Batch signing hides the button panel and the close button, so the screen
					// offers no save or close control of its own.
					this.pnlBtns.Visible = false;
					this.btnClose.Visible = false;

					// the reasons for refusal stay enabled, but read-only
					this.pnlReasons.Enabled = true;
					// A TextBox that is enabled but ReadOnly blocks edits while its text can still
					// be selected and scrolled. Setting Enabled to false would not allow that.
					this.txtReason.Enabled = true;
					this.txtReason.ReadOnly = true;
					this.txtRecommendations.Enabled = true;
					this.txtRecommendations.ReadOnly = true;
				}
			
			}
			catch(TortaraException err)
			{
				// Framework exceptions keep their original object and gain this frame on the call
				// stack. Anything else is wrapped once so the caller always receives a
				// TortaraException.
				err.CallStack.Push(CLASS_NAME, METHOD);
				throw err;
			}
			catch(SqlException err)
			{
				// SqlException has its own branch but is wrapped exactly like any other exception.
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD, err);
			}
			catch(Exception err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD, err);
			}
			finally
			{
				// Runs after both success and failure, so the panel hidden at the start is shown
				// again either way.
				this.pnlMain.Visible = true;
			}
		}

		/// <summary>
		/// Checks to see if the portion of the screen it is displaying needs to be refreshed.
		/// If it does, it calls the appropriate methods.  Once the data has been refreshed,
		/// the relevant flags are reset so the data is not reloaded unless necessary.
		/// </summary>
		public override void RefreshScreen()
		{
			// While the screen is locked nothing changes, not even the label below.
			if (this.IsLocked == false)
			{
				// With no current patient, the total dose label returns to its base caption
				// whatever the refresh flags say.
				if (MainSDIForm.CurrentPatientID == 0)
				{
					this.lblTotalDose.Text = "Patient's Current Dose Amount(s) - Includes Splits:";
				}

				// Either of these two flags starts the full reload. NeedsRefreshing alone does
				// not, although it is cleared here along with them.
				if (this.NeedsDoseInfoRefresh || this.NeedsPatientRefresh)
				{
					// Copied first because InitGrid and the other loaders below run after it and
					// InitGrid sends mlPatientId to the results query.
					mlPatientId = MainSDIForm.CurrentPatientID;

					checkInactive();
					clearFieldsPostSave();
					checkSplitDosePref();
					RetrieveDosingInfo();
					this.InitGrid();

					// The flags are cleared only after every loader has returned. An exception
					// from any loader leaves them set, so the next RefreshScreen attempts the
					// whole reload again.
					this.NeedsRefreshing = false;
					this.NeedsDoseInfoRefresh = false;
					this.NeedsPatientRefresh = false;
					// Printing is turned off after every reload, whatever its state was before.
					this.btnPrint.Enabled = false;
					// Unlike Display, which calls this only in PatientOrderMode, RefreshScreen
					// calls it in every order mode.
					this.SwitchOrderType();

					CheckSecurity();
				}
			}
		}

		/// <summary>
		/// Fills every drop-down on the screen. The code-table combos are bound through
		/// CodeTableExtensions. The order type list is also filtered by the user's field security
		/// for order methods. The doctor and custom type lists are filled by FillBoundCombo from
		/// the named procedure and table, and the titrate order types are kept in dsTitrateType.
		/// After binding, a blank doctor row is added at the top and a default doctor is chosen.
		/// Errors are wrapped and rethrown to the caller.
		/// </summary>
		private void LoadListsAndCombos()
		{
			string METHOD = "LoadListsAndCombos()";

			try
			{
				CodeTableExtensions.BindComboBox(this.ctCodeTables, new CodeTableItemCollection(), this.cboScheduleType, (int)MethEnumerators.CodeTableTypes.ctDosingScheduleTypes);
				CodeTableExtensions.BindComboBox(this.ctCodeTables, new CodeTableItemCollection(), this.cboPhaseType, (int)MethEnumerators.CodeTableTypes.ctPhaseTypes);

                CodeTableExtensions.BindComboBox(this.ctCodeTables, new CodeTableItemCollection(), this.cboTitrateUpDownType, (int)MethEnumerators.CodeTableTypes.ctTitrateUpDownOrders);
                
                CodeTableExtensions.BindComboBox(this.ctCodeTables, new CodeTableItemCollection(), this.cboNewDrugType, (int)MethEnumerators.CodeTableTypes.ctDrugTypes);
                CodeTableExtensions.BindComboBox(this.ctCodeTables, new CodeTableItemCollection(), this.cboNewDoseType, (int)MethEnumerators.CodeTableTypes.ctDoseTypes);

				// All seven weekday combos, one per day, are bound to the drug type code table.
				CodeTableExtensions.BindComboBox(this.ctCodeTables, new CodeTableItemCollection(), this.cboSunday, (int)MethEnumerators.CodeTableTypes.ctDrugTypes);
				CodeTableExtensions.BindComboBox(this.ctCodeTables, new CodeTableItemCollection(), this.cboMonday, (int)MethEnumerators.CodeTableTypes.ctDrugTypes);
				CodeTableExtensions.BindComboBox(this.ctCodeTables, new CodeTableItemCollection(), this.cboTuesday, (int)MethEnumerators.CodeTableTypes.ctDrugTypes);
				CodeTableExtensions.BindComboBox(this.ctCodeTables, new CodeTableItemCollection(), this.cboWednesday, (int)MethEnumerators.CodeTableTypes.ctDrugTypes);
				CodeTableExtensions.BindComboBox(this.ctCodeTables, new CodeTableItemCollection(), this.cboThursday, (int)MethEnumerators.CodeTableTypes.ctDrugTypes);
				CodeTableExtensions.BindComboBox(this.ctCodeTables, new CodeTableItemCollection(), this.cboFriday, (int)MethEnumerators.CodeTableTypes.ctDrugTypes);
				CodeTableExtensions.BindComboBox(this.ctCodeTables, new CodeTableItemCollection(), this.cboSaturday, (int)MethEnumerators.CodeTableTypes.ctDrugTypes);

				// Only the order types that the user's SecurityAccessCollection allows for the
				// OrdersMethods field object are offered, and active status is applied as well.
				CodeTableExtensions.BindComboBoxWithSecurityAndActiveStatus(this.ctCodeTables, new CodeTableItemCollection(), this.cboOrder,
					(int)MethEnumerators.CodeTableTypes.ctOrderTypes, ((App)MainSDIForm.appObject).SecurityAccessCollection,
					(short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.FieldSecurityObjectType.OrdersMethods);

				// we want the active doctors that have the clinic flag, but not the rfd only flag.

				if (this.miOrderMode == MethEnumerators.OrderMode.StandardOrder || this.miOrderMode == MethEnumerators.OrderMode.PatientOrderMode)
					Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(this.cboDoctor, MainSDIForm.Server, "rx_doctor_info_clinic_only_retrieve_p", "name", "doctor_id", false);
				else
				{
					// Outside standard and patient order modes, the current mlOrderId is passed as
					// a parameter. In those two modes the same procedure is called with no
					// parameters.
					object[] parametersDocName = {this.mlOrderId};
					Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(this.cboDoctor, MainSDIForm.Server, "rx_doctor_info_clinic_only_retrieve_p", "name", "doctor_id", false, parametersDocName);
				}

                // Custom order types are defined by the user in a data dictionary, and can be assigned to signed orders
				Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "order_custom_types_t", this.cboCustomOrderType);
				
				CodeTableExtensions.BindComboBox(this.ctCodeTables, new CodeTableItemCollection(), this.cboPreselectedOrders, (int)MethEnumerators.CodeTableTypes.ctPreselectedOrders);

				//load the titrate up/down order types data set to use to find extension order types
				dsTitrateType = Task.Run(() =>
				{
					// Task.Run runs the call on a pool thread, but .Result blocks until it
					// finishes. A failure arrives as an AggregateException, which the general
					// branch below catches.
					return RemoteDataAccessServiceWrapper.GetData("ord_retrieve_titrate_order_types_p", true);
				}).Result;

				// The doctor combo's DataSource is the DataTable filled above. A row with id 0 and
				// an empty name is inserted at position 0 to give the list a blank choice. This
				// relies on column 0 holding the id and column 1 the name.
				DataTable dt = (DataTable)this.cboDoctor.DataSource;
				DataRow dr;
				dr = dt.NewRow();
				dr.BeginEdit();
				dr[0] = 0;
				dr[1] = "";
				dr.EndEdit();
				dt.Rows.InsertAt(dr, 0);

				// A count of two or more means the blank row plus at least one doctor. With only
				// the blank row, nothing is preselected here.
				if (cboDoctor.Items.Count >= 2)
				{
					// The value returned is the column 0 id of the flagged row, so it is applied
					// through SelectedValue. A result of -1 means no row was flagged, and the
					// blank row at index 0 is chosen instead.
					int iSelectedDoctorIndex = this.GetDefaultDoctorIndex();

					if (cboDoctor.Items.Count > 1)
					{
						if (iSelectedDoctorIndex >= 0)
							this.cboDoctor.SelectedValue = iSelectedDoctorIndex;
						else
							this.cboDoctor.SelectedIndex = 0;
					}
				}
				
				// Leaves the order type combo with nothing selected once loading is done.
				cboOrder.SelectedIndex = -1;
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, METHOD);
				throw err;
			}
			catch(SqlException err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD, err);
			}
			catch(Exception err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD, err);
			}
		}

		/// <summary>
		/// Scans the doctor table in row order and returns the column 0 value of the first row
		/// whose column 2 equals the boolean true. It returns -1 when no row matches. The blank row
		/// inserted at the top has nothing set in column 2, so it never matches. The cast of column
		/// 0 to int throws if that column does not hold an int.
		/// </summary>
		private int GetDefaultDoctorIndex()
		{
			int iSelectedDoctorIndex = -1;

			//set the default doctor to the last doctor used for a drug screen for this patient
			DataTable dt = (DataTable)this.cboDoctor.DataSource;
			foreach (DataRow dr in dt.Rows)
			{
				if (dr[2].Equals(true))
				{
					iSelectedDoctorIndex = (int)dr[0];
					break;
				}
			}

			return iSelectedDoctorIndex;
		}

		#region dsGrid Methods
		/// <summary>
		/// Rebuilds the drug screen results grid for mlPatientId. It fetches the patient's results,
		/// limited by the NoOfDrugScreenResults preference, and the clinic's drug test types, then
		/// fills columnInfo slot by slot. Each slot sets a grid column's title, visibility and
		/// display position, and its place among the save parameters through columnSaveIndex and
		/// bindableDBParameter. The grid is then bound to the results table, the PDF and
		/// acceptability columns get image viewers, and column widths are recalculated.
		/// </summary>
		public void InitGrid()
		{
			string METHOD = "InitGrid";

			try
			{
                // Both viewer fields are assigned again further down, after the grid has its data
                // source.
                dsDocCellImageViewer = new Tortara.Framework.Common.Forms.Grid.ImageViewer(0, 0);
                dsAcceptCellImageViewer = new Tortara.Framework.Common.Forms.Grid.ImageViewer(0, 0);
               
				ArrayList arrayParameters = new ArrayList(); 
				// The layout has 50 slots: 0–4 are fixed, 5–34 are the 30 drug slots, 35–40 are
				// save fields, 41–42 are display-only, 43–48 are documents and acceptability, and
				// 49 is the date received.
				int noDrugs = 50;
				int noOfPref = 0;

				noOfPref = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("NoOfDrugScreenResults");
				arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@patient_id",
					System.Data.SqlDbType.Int, 4, ParameterDirection.Input, mlPatientId));
				arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@no_of_preferences",
					System.Data.SqlDbType.Int, 4, ParameterDirection.Input, noOfPref));

				// The results query and the drug type query run one after the other, each blocking
				// on Result. If either fails, the method ends before any column is configured.
				DataSet dsDetails = Task.Run(() =>
				{
					return RemoteDataAccessServiceWrapper.GetData("drug_screen_retrieve_p", false, arrayParameters);
				}).Result;

				DataSet drugTestTypesDS = Task.Run(() =>
				{
					return RemoteDataAccessServiceWrapper.GetData("drug_screen_retrieve_drug_types_p", false);
				}).Result;

				// A new array replaces the previous layout on every call, so no slot settings
				// carry over from an earlier patient.
				this.columnInfo = new ColumnInfo[noDrugs];

				// visIndex is the next display position and saveIndex the next save parameter
				// position; the fixed slots take save positions 1 to 5. adminIndex is the next
				// slot in columnInfo, and drugLabel is the number used in the drugN column names.
				int visIndex = 5;
				int saveIndex = 6;
				int adminIndex = 5;
				int drugLabel = 1;
                
                //insert the static rows first... (id is present in all queries, and doesn't count towards the distinct columns)
				this.columnInfo[0].columnDBName = "id";
				// The id slot is the only one marked as primary key and auto increment, and the
				// only one with a nonzero delete index. It is passed InputOutput so a value can
				// come back from the procedure.
				this.columnInfo[0].columnPrimaryKey = true;
				this.columnInfo[0].columnAutoIncrement = true;
				this.columnInfo[0].columnDisplayIndex = 0;
				this.columnInfo[0].columnDisplayWidth = 0;
				this.columnInfo[0].columnDisplayWidthPercent = 0;
				this.columnInfo[0].columnLabel = "ID";
				this.columnInfo[0].columnVisible = false;
				this.columnInfo[0].bindableControl = null;
				this.columnInfo[0].bindableProperty = "";
				this.columnInfo[0].bindableDBParameter = "@id";
				this.columnInfo[0].parameterDirection = ParameterDirection.InputOutput;
				this.columnInfo[0].parameterSize = 0;
				this.columnInfo[0].parameterType = SqlDbType.Int;
				this.columnInfo[0].columnSaveIndex = 1;
				this.columnInfo[0].columnDeleteIndex = 1;

				this.columnInfo[1].columnDBName = "patient_id";
				this.columnInfo[1].columnPrimaryKey = false;
				this.columnInfo[1].columnDisplayIndex = 0;
				this.columnInfo[1].columnDisplayWidth = 0;
				this.columnInfo[1].columnDisplayWidthPercent = 10;
				this.columnInfo[1].columnLabel = "Patient ID";
				this.columnInfo[1].columnVisible = false;
				this.columnInfo[1].bindableControl = null;
				this.columnInfo[1].bindableProperty = "";
				this.columnInfo[1].bindableDBParameter = "@patient_id";
				this.columnInfo[1].parameterDirection = ParameterDirection.Input;
				this.columnInfo[1].parameterSize = 0;
				this.columnInfo[1].parameterType = SqlDbType.Int;
				this.columnInfo[1].columnSaveIndex = 2;
				this.columnInfo[1].columnDeleteIndex = 0;

				this.columnInfo[2].columnDBName = "site_id";
				this.columnInfo[2].columnPrimaryKey = false;
				this.columnInfo[2].columnDisplayIndex = 0;
				this.columnInfo[2].columnDisplayWidth = 0;
				this.columnInfo[2].columnDisplayWidthPercent = 0;
				this.columnInfo[2].columnLabel = "Site ID";
				this.columnInfo[2].columnVisible = false;
				this.columnInfo[2].bindableControl = null;
				this.columnInfo[2].bindableProperty = "";
				this.columnInfo[2].bindableDBParameter = "@site_id";
				this.columnInfo[2].parameterDirection = ParameterDirection.Input;
				this.columnInfo[2].parameterSize = 0;
				this.columnInfo[2].parameterType = SqlDbType.Int;
				this.columnInfo[2].columnSaveIndex = 3;
				this.columnInfo[2].columnDeleteIndex = 0;

				this.columnInfo[3].columnDBName = "test_date";
				this.columnInfo[3].columnPrimaryKey = false;
				// Visible columns are ordered as follows: acceptability icon at 1, test date at 2,
				// observed at 3, PDF icon at 4, then the drug columns from 5.
				this.columnInfo[3].columnDisplayIndex = 2;
				this.columnInfo[3].columnDisplayWidth = 0;
				this.columnInfo[3].columnDisplayWidthPercent = 20;
				this.columnInfo[3].columnLabel = "Test Date";
				this.columnInfo[3].columnVisible = true;
				this.columnInfo[3].bindableControl = null;
				this.columnInfo[3].bindableProperty = "";
				this.columnInfo[3].bindableDBParameter = "@test_date";
				this.columnInfo[3].parameterDirection = ParameterDirection.Input;
				this.columnInfo[3].parameterSize = 0;
				this.columnInfo[3].parameterType = SqlDbType.DateTime;
				this.columnInfo[3].columnSaveIndex = 4;
				this.columnInfo[3].columnDeleteIndex = 0;

				this.columnInfo[4].columnDBName = "observed_ua";
				this.columnInfo[4].columnPrimaryKey = false;
				this.columnInfo[4].columnDisplayIndex = 3;
				this.columnInfo[4].columnDisplayWidth = 0;
				this.columnInfo[4].columnDisplayWidthPercent = 0;
				this.columnInfo[4].columnLabel = "Observed";
				this.columnInfo[4].columnVisible = true;
				this.columnInfo[4].bindableControl = null;
				this.columnInfo[4].bindableProperty = "null";
				this.columnInfo[4].bindableDBParameter = "@observed_ua";
				this.columnInfo[4].parameterDirection = ParameterDirection.InputOutput;
				this.columnInfo[4].parameterSize = 0;
				this.columnInfo[4].parameterType = SqlDbType.Bit;
				this.columnInfo[4].columnSaveIndex = 5;
				this.columnInfo[4].columnDeleteIndex = 0;

                //... next the dynamic drug name rows...
				foreach (DataRow dr in  drugTestTypesDS.Tables[0].Rows)
				{
					this.columnInfo[adminIndex].columnDBName = "drug" + drugLabel.ToString();
					this.columnInfo[adminIndex].columnPrimaryKey = false;
					this.columnInfo[adminIndex].columnDisplayIndex = visIndex;
					this.columnInfo[adminIndex].columnDisplayWidth = 0;
					this.columnInfo[adminIndex].columnDisplayWidthPercent = 0;
					// A DBNull short_description gives an empty column title, because DBNull
					// converts to an empty string.
					this.columnInfo[adminIndex].columnLabel = dr["short_description"].ToString();
					this.columnInfo[adminIndex].columnVisible = true;
					this.columnInfo[adminIndex].bindableControl = null;
					this.columnInfo[adminIndex].bindableProperty = "";
					this.columnInfo[adminIndex].bindableDBParameter = "@drug" + drugLabel.ToString();
					this.columnInfo[adminIndex].parameterDirection = ParameterDirection.InputOutput;
					this.columnInfo[adminIndex].parameterSize = 0;
					this.columnInfo[adminIndex].parameterType = SqlDbType.Bit;
					this.columnInfo[adminIndex].columnSaveIndex = saveIndex;
					this.columnInfo[adminIndex].columnDeleteIndex = 0;

					adminIndex++;
					visIndex++;
					saveIndex++;
					drugLabel++;
				}

                //... if the number of drug test types is less than 30, add hidden rows for the remaining drugs in the clinic...
				for (int i = drugLabel; i < 31; i++)
				{
					this.columnInfo[adminIndex].columnDBName = "drug" + drugLabel.ToString();
					this.columnInfo[adminIndex].columnPrimaryKey = false;
					// Hidden drug slots keep display index 0 and a generic DrugN title, but each
					// still gets a save position, so every parameter from @drug1 to @drug30 has a
					// slot.
					this.columnInfo[adminIndex].columnDisplayIndex = 0;
					this.columnInfo[adminIndex].columnDisplayWidth = 0;
					this.columnInfo[adminIndex].columnDisplayWidthPercent = 0;
					this.columnInfo[adminIndex].columnLabel = "Drug" + drugLabel.ToString();
					this.columnInfo[adminIndex].columnVisible = false;
					this.columnInfo[adminIndex].bindableControl = null;
					this.columnInfo[adminIndex].bindableProperty = "";
					this.columnInfo[adminIndex].bindableDBParameter = "@drug" + drugLabel.ToString();
					this.columnInfo[adminIndex].parameterDirection = ParameterDirection.InputOutput;
					this.columnInfo[adminIndex].parameterSize = 0;
					this.columnInfo[adminIndex].parameterType = SqlDbType.Bit;
					this.columnInfo[adminIndex].columnSaveIndex = saveIndex;
					this.columnInfo[adminIndex].columnDeleteIndex = 0;

					adminIndex++;
					saveIndex++;
					drugLabel++;
				}
                
                //... finally the remaining rows
				this.columnInfo[35].columnDBName = "drug_test_type_id";
				this.columnInfo[35].columnPrimaryKey = false;
				this.columnInfo[35].columnDisplayIndex = 0;
				this.columnInfo[35].columnDisplayWidth = 0;
				this.columnInfo[35].columnDisplayWidthPercent = 0;
				this.columnInfo[35].columnLabel = "DrugTestTypeID";
				this.columnInfo[35].columnVisible = false;
				this.columnInfo[35].bindableControl = null;
				this.columnInfo[35].bindableProperty = "";
				this.columnInfo[35].bindableDBParameter = "@drug_test_type_id";
				this.columnInfo[35].parameterDirection = ParameterDirection.Input;
				this.columnInfo[35].parameterSize = 0;
				this.columnInfo[35].parameterType = SqlDbType.Int;
				this.columnInfo[35].columnSaveIndex = saveIndex;
				this.columnInfo[35].columnDeleteIndex = 0;

				// visIndex advances even though this slot is hidden. With 12 drug types the last
				// drug column sits at 16, and Other below gets 18.
				visIndex++;
				saveIndex++;
                
				this.columnInfo[36].columnDBName = "other";
				this.columnInfo[36].columnPrimaryKey = false;
				this.columnInfo[36].columnDisplayIndex = visIndex;
				// Other is the only slot with a fixed display width, 50, and the only one with a
				// parameter size of 250.
				this.columnInfo[36].columnDisplayWidth = 50;
				this.columnInfo[36].columnDisplayWidthPercent = 0;
				this.columnInfo[36].columnLabel = "Other";
				this.columnInfo[36].columnVisible = true;
				this.columnInfo[36].bindableControl = null;
				this.columnInfo[36].bindableProperty = "";
				this.columnInfo[36].bindableDBParameter = "@other";
				this.columnInfo[36].parameterDirection = ParameterDirection.Input;
				this.columnInfo[36].parameterSize = 250;
				this.columnInfo[36].parameterType = SqlDbType.VarChar;
				this.columnInfo[36].columnSaveIndex = saveIndex;
				this.columnInfo[36].columnDeleteIndex = 0;

				saveIndex++;

				this.columnInfo[37].columnDBName = "event_id";
				this.columnInfo[37].columnPrimaryKey = false;
				this.columnInfo[37].columnDisplayIndex = 0;
				this.columnInfo[37].columnDisplayWidth = 0;
				this.columnInfo[37].columnDisplayWidthPercent = 0;
				this.columnInfo[37].columnLabel = "Event ID";
				this.columnInfo[37].columnVisible = false;
				this.columnInfo[37].bindableControl = null;
				this.columnInfo[37].bindableProperty = "";
				this.columnInfo[37].bindableDBParameter = "@event_id";
				this.columnInfo[37].parameterDirection = ParameterDirection.Input;
				this.columnInfo[37].parameterSize = 0;
				this.columnInfo[37].parameterType = SqlDbType.Int;
				this.columnInfo[37].columnSaveIndex = saveIndex;
				this.columnInfo[37].columnDeleteIndex = 0;

				saveIndex++;

				this.columnInfo[38].columnDBName = "modified_by";
				this.columnInfo[38].columnPrimaryKey = false;
				this.columnInfo[38].columnDisplayIndex = 0;
				this.columnInfo[38].columnDisplayWidth = 0;
				this.columnInfo[38].columnDisplayWidthPercent = 0;
				this.columnInfo[38].columnLabel = "Modified By";
				this.columnInfo[38].columnVisible = false;
				this.columnInfo[38].bindableControl = null;
				this.columnInfo[38].bindableProperty = "";
				this.columnInfo[38].bindableDBParameter = "@modified_by";
				this.columnInfo[38].parameterDirection = ParameterDirection.Input;
				this.columnInfo[38].parameterSize = 0;
				this.columnInfo[38].parameterType = SqlDbType.Int;
				this.columnInfo[38].columnSaveIndex = saveIndex;
				this.columnInfo[38].columnDeleteIndex = 0;

				saveIndex++;

				this.columnInfo[39].columnDBName = "modified_date";
				this.columnInfo[39].columnPrimaryKey = false;
				this.columnInfo[39].columnDisplayIndex = 0;
				this.columnInfo[39].columnDisplayWidth = 0;
				this.columnInfo[39].columnDisplayWidthPercent = 0;
				this.columnInfo[39].columnLabel = "modified_date";
				this.columnInfo[39].columnVisible = false;
				this.columnInfo[39].bindableControl = null;
				this.columnInfo[39].bindableProperty = "";
				this.columnInfo[39].bindableDBParameter = "@modified_date";
				this.columnInfo[39].parameterDirection = ParameterDirection.Input;
				this.columnInfo[39].parameterSize = 0;
				this.columnInfo[39].parameterType = SqlDbType.DateTime;
				this.columnInfo[39].columnSaveIndex = saveIndex;
				this.columnInfo[39].columnDeleteIndex = 0;

				saveIndex++;

				this.columnInfo[40].columnDBName = "drug_types_list";
				this.columnInfo[40].columnPrimaryKey = false;
				this.columnInfo[40].columnDisplayIndex = 0;
				this.columnInfo[40].columnDisplayWidth = 0;
				this.columnInfo[40].columnDisplayWidthPercent = 0;
				this.columnInfo[40].columnLabel = "drug_types_list";
				this.columnInfo[40].columnVisible = false;
				this.columnInfo[40].bindableControl = null;
				this.columnInfo[40].bindableProperty = "";
				this.columnInfo[40].bindableDBParameter = "@drug_types_list";
				this.columnInfo[40].parameterDirection = ParameterDirection.Input;
				this.columnInfo[40].parameterSize = 50;
				this.columnInfo[40].parameterType = SqlDbType.VarChar;
				this.columnInfo[40].columnSaveIndex = saveIndex;
				this.columnInfo[40].columnDeleteIndex = 0;

				saveIndex++;

				// Slots 43–49 set only a name, visibility and sometimes a display index. Their
				// other fields keep their default values.
				this.columnInfo[48].columnDBName = "acceptable_status_overridden_by_user";
				this.columnInfo[48].columnVisible = false;

				this.columnInfo[41].columnDBName = "drug_test_type_desc";
				this.columnInfo[41].columnPrimaryKey = false;
				this.columnInfo[41].columnDisplayIndex = 0;
				this.columnInfo[41].columnDisplayWidth = 0;
				this.columnInfo[41].columnDisplayWidthPercent = 0;
				this.columnInfo[41].columnLabel = "drug_test_type_desc";
				this.columnInfo[41].columnVisible = false;
				this.columnInfo[41].bindableControl = null;
				this.columnInfo[41].bindableProperty = "";
				this.columnInfo[41].bindableDBParameter = "";
				this.columnInfo[41].parameterDirection = ParameterDirection.Input;
				this.columnInfo[41].parameterSize = 50;
				this.columnInfo[41].parameterType = SqlDbType.VarChar;
				this.columnInfo[41].columnSaveIndex = 0;//Not used in stored procedures like other columns
				this.columnInfo[41].columnDeleteIndex = 0;

				this.columnInfo[42].columnDBName = "drug_screen_event_type_desc";
				this.columnInfo[42].columnPrimaryKey = false;
				this.columnInfo[42].columnDisplayIndex = 0;
				this.columnInfo[42].columnDisplayWidth = 0;
				this.columnInfo[42].columnDisplayWidthPercent = 0;
				this.columnInfo[42].columnLabel = "drug_screen_event_type_desc";
				this.columnInfo[42].columnVisible = false;
				this.columnInfo[42].bindableControl = null;
				this.columnInfo[42].bindableProperty = "";
				this.columnInfo[42].bindableDBParameter = "";
				this.columnInfo[42].parameterDirection = ParameterDirection.Input;
				this.columnInfo[42].parameterSize = 50;
				this.columnInfo[42].parameterType = SqlDbType.VarChar;
				this.columnInfo[42].columnSaveIndex = 0;//Not used in stored procedures like other columns
				this.columnInfo[42].columnDeleteIndex = 0;

				this.columnInfo[43].columnDBName = "has_document_linked";
				this.columnInfo[43].columnDisplayIndex = 4;
				this.columnInfo[43].columnLabel = "PDF";
				this.columnInfo[43].columnVisible = true;

				this.columnInfo[44].columnDBName = "document_id";
				this.columnInfo[44].columnVisible = false;

				this.columnInfo[45].columnDBName = "doc_name";
				this.columnInfo[45].columnVisible = false;

				this.columnInfo[46].columnDBName = "doc_description";
				this.columnInfo[46].columnVisible = false;

				this.columnInfo[47].columnDBName = "is_acceptable";
				this.columnInfo[47].columnDisplayIndex = 1;
				this.columnInfo[47].columnLabel = "";
				this.columnInfo[47].columnVisible = true;

				// date_received is loaded with the results but kept hidden.
				this.columnInfo[49].columnDBName = "date_received";
				this.columnInfo[49].columnVisible = false;

                //Initialize grdDetails
				grdDetails.BeginInit();

                //Set the grid's data source
				grdDetails.DataSource = dsDetails.Tables[0];

                //Create the CellImageViewers
                dsDocCellImageViewer = Solsalio.Common.Forms.Common.InitLinkedPdfCellViewer();
				// The viewers are attached by column name, so the results table must contain
				// has_document_linked and is_acceptable columns.
				grdDetails.Columns["has_document_linked"].CellViewer = dsDocCellImageViewer;

				// The ShowNonAcceptableResultOnDrugScreen preference is passed straight through as
				// the viewer's flag.
				if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ShowNonAcceptableResultOnDrugScreen"))
				{
                    dsAcceptCellImageViewer = Solsalio.Common.Forms.Common.InitAcceptableUnacceptableDSResultCellViewer(true);
				}
				else
				{
                    dsAcceptCellImageViewer = Solsalio.Common.Forms.Common.InitAcceptableUnacceptableDSResultCellViewer(false);
				}
				grdDetails.Columns["is_acceptable"].CellViewer = dsAcceptCellImageViewer;
				
				//Go through the column info and set the initial values		
				for (int i = 0; i < this.columnInfo.Length; i++)
				{
					// Columns are matched by position: slot i configures grid column i. The
					// results table must therefore have at least 50 columns, in the slot order
					// built above.
					grdDetails.Columns[i].Visible = this.columnInfo[i].columnVisible;
					grdDetails.Columns[i].Title = this.columnInfo[i].columnLabel;
					// Hidden slots all share display index 0; only the visible slots rely on
					// distinct positions.
					grdDetails.Columns[i].VisibleIndex = this.columnInfo[i].columnDisplayIndex;
				}

                //Only if colums were added to the grid...
				if (columnInfo != null)
				{
                    //...traverse them...
					for (int column = 0; column < this.columnInfo.Length; column++)
					{
                        //...and bind the ones that have a bindable control
						if (this.columnInfo[column].bindableControl != null)
						{
                            //Set the bindings, converting DBNull bit values to false
							if (this.columnInfo[column].parameterType == SqlDbType.Bit)
							{
								// Bit columns get an explicit Binding with a Format handler, so a
								// DBNull in the table reaches the control as false. Other column
								// types are bound directly by property name and column name.
								Binding bind = null;
								bind = new Binding(this.columnInfo[column].bindableProperty, dsDetails.Tables[0], this.columnInfo[column].columnDBName);
								bind.Format += new ConvertEventHandler(FormatHandler);
								((Control)this.columnInfo[column].bindableControl).DataBindings.Add(bind);
							}
							else
							{
                                ((Control)this.columnInfo[column].bindableControl).DataBindings.Add(this.columnInfo[column].bindableProperty, dsDetails.Tables[0], this.columnInfo[column].columnDBName);
							}
						}
					}
				}

				// Ends the initialization started by BeginInit, after the data source, viewers and
				// column settings have all been applied.
				grdDetails.EndInit();

			    //--resize grid
				Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(grdDetails, "Other");
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, METHOD);
				throw err;
			}
			catch(SqlException err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD, err);
			}
			catch(Exception err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD, err);
			}
		}

		/// <summary>
		/// If the value of the data is DBNull, then show it as false.
		/// </summary>
		private void FormatHandler(object sender, ConvertEventArgs e)
		{
			string METHOD = "FormatHandler";

			try
			{
				// Only DBNull is replaced. Any other value, null included, passes through
				// unchanged for the binding to format.
				if (e.Value == DBNull.Value)
				{
					e.Value = false;
				}
			}
            catch (TortaraException err)
            {
                // This runs inside data binding, so errors are shown to the user rather than
                // thrown back into the binding code.
                err.CallStack.Push(CLASS_NAME, METHOD);
                Error.Show(err);
            }
            catch (SqlException err)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD, err));
            }
		}
		#endregion

		/// <summary>
		/// Event handler for resize of form.
		/// </summary>
		private void Orders_Resize(object sender, EventArgs e)
		{
			string METHOD = "Orders_Resize";

			try
			{
				// Widths are computed from the current columnInfo, so they follow whatever layout
				// InitGrid built last. As an event handler, it shows errors instead of rethrowing
				// them.
				Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(this.columnInfo, this.grdDetails, 18);
			}
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD);
                Error.Show(err);
            }
            catch (SqlException err)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD, err));
            }
		}

		/// <summary>
		/// With no unsaved changes, or when the user lacks save permission on this screen, the form
		/// closes at once and pending edits are dropped. Otherwise the user is asked. Yes closes
		/// only if SaveOrder returns true, so a failed save leaves the screen open with its
		/// changes; No closes without saving.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			string METHOD = "btnClose_Click";

			try
			{
				if (this.isDirty)
				{
					if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, this.SecurityObjectID))
					{
						if (MessageBox.Show("You have pending changes to this order. Do you wish to save?",
							"Save Changes??",
							MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
							if (this.SaveOrder())
								Close();
						}
						else
						{
							Close();
						}
					}
					else
						Close();
				}
				else
				{
					Close();
				}
			}
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD);
                Error.Show(err);
            }
            catch (SqlException err)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD, err));
            }
		}

		/// <summary>
		/// A parent whose exact type is PopupDialog is closed as a whole. Any other parent,
		/// including subclasses of PopupDialog, goes through the Close(string) overload with the
		/// control's Tag, so Tag must be set on that path. Errors are wrapped and rethrown, and
		/// btnClose_Click then catches and shows them.
		/// </summary>
		private void Close()
		{
			string METHOD = "Close";

			try
			{
					if (this.ParentForm.GetType() == typeof(PopupDialog))
					{
						this.ParentForm.Close();
					}
					else
						Close(this.Tag.ToString());
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, METHOD);
				throw err;
			}
			catch(SqlException err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD, err);			}
			catch(Exception err)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD, err);
			}
		}
	}
}
