/*
 * Shows each payer/rate group's default dosing rates in a grid and lets the user assign one of
 * them to the current patient, optionally overriding the per-dose and periodic rates. Display
 * loads in a fixed order: RetrieveData fills the two lists, InitForm applies security and resets
 * the controls and combos, InitGrid builds columns, BindGrid binds and preselects the patient's
 * payer, and SetOverrides fills the override section. After that, a change of grid row reruns
 * SetOverrides, and ticking an override runs SetScreenMode, which locks the grid. Save sends one
 * BillingBasicDosingChargeInfo built from the selected row and the override boxes, regenerates
 * charges, then reloads through RefreshScreen.
 */
using System;
using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Remote;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;

using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Opio.Shared;
using Tortara.Framework.WebAPI.EDI.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Accounting.Shared;
using Tortara.Framework.WebAPI.Billing.Shared;

using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Shared;

using System.Threading.Tasks;

using Solsalio.Integration;
using Tortara.Framework.Scanning;

using Microsoft.Data.SqlClient;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for BillingBasicChargeInfo.
	/// </summary>
	public class BillingBasicChargeInfo : MethCenteredSDIChildDoc, ISolsalioForm
	{
		#region Private Vars

		/// <summary>
		/// Class name placed in every TortaraException raised here, together with each method's
		/// MethodName string.
		/// </summary>
		private const string CLASS_NAME = "BillingBasicChargeInfo";
		/// <summary>
		/// Taken from the application object at the start of either Display overload.
		/// LoadListAndCombos reads it, so it must be set before InitForm runs.
		/// </summary>
		private Tortara.Framework.Common.CodeTable ctCodeTables;

		/// <summary>
		/// True only when the user holds both add and edit rights under permission 209.
		/// SetOverrides checks it before enabling either override checkbox; the group boxes do not
		/// depend on it.
		/// </summary>
		private bool hasOveridePermission;

		/// <summary>
		/// The patient's stored charge records, reloaded by RetrieveData. Element 0 stands for the
		/// whole setup: its PayerId and ValidationLevelId drive row preselection, override loading,
		/// the advanced-level warning and the previous payer sent on save.
		/// </summary>
		private List<BillingPatientChargeInfo> patientChargeInfos;
	
		/// <summary>
		/// One entry per payer/rate group with its default rates and service ids. It is the grid's
		/// data source through bindingSource, so RetrieveData must replace it before BindGrid runs.
		/// </summary>
		private List<BillingBasicDosingChargeInfo> basicChargeInfos;

		/// <summary>
		/// Set true at the end of Display and never set back to false in this class. RefreshScreen
		/// does nothing while it is false.
		/// </summary>
		private bool screenIsInitialized; 

		/// <summary>
		/// Rebuilt by each BindGrid. Its Current item, cast to BillingBasicDosingChargeInfo, is the
		/// payer row that SetOverrides displays and btnSave_Click saves.
		/// </summary>
		private BindingSource				bindingSource;
		#endregion

		#region Control Declarations

		private Xceed.Grid.GroupByRow groupByRow1;
		private NPanel pnlPayerRates;
		private NGroupBox grpPayer;
		/// <summary>
		/// The designer makes it read-only with single-row selection. Its SelectedRowsChanged event
		/// drives SetOverrides.
		/// </summary>
		private NGrid grdMain;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.GroupByRow groupByRow2;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private NPanel pnlOverrides;
		private NGroupBox gbOveridePeriodic;
		private NNicePanel pnlPeriodic;
		/// <summary>
		/// The designer limits it to 1 through 28. It is shown only for the monthly charge option.
		/// </summary>
		private NNumericUpDown nudMonthlyChargeDay;
		/// <summary>
		/// Shown only while the weekly charge option is selected; see
		/// cboChargeOption_SelectedIndexChanged.
		/// </summary>
		private NStandardCombo cboWeeklyChargeDOW;
		private NStandardCombo cboChargeOption;
		/// <summary>
		/// The four rate boxes reject negatives and use two decimal digits. Their Text is set as
		/// formatted currency and read back with localStrToDecimal.
		/// </summary>
		private NNumericTextBox ntxtPeriodicTrdPrtyRate;
		private NNumericTextBox ntxtPeriodicPatientRate;
		private NLabel lblTrdPrtyRate;
		private NLabel lblPeriodicPatRate;
		private NLabel lblPeriodicChargeDay;
		private NLabel lblPeriodicChargOpt;
		private NGroupBox gbOverridePerDose;
		private NNicePanel pnlPerDose;
		private NNumericTextBox ntxtPerDoseThrdPrtyPatRate;
		private NLabel lblPerDoseThrdPrtyRate;
		private NLabel lblPerDosePatRate;
		private NNumericTextBox ntxtPerDosePatRate;
		private NPanel pnlBottomButtons;
		/// <summary>
		/// On save, each override checkbox decides whether the typed values or the row's defaults
		/// are sent. While either one is ticked, the grid is locked.
		/// </summary>
		private NCheckBox cbPeriodic;
		private NCheckBox cbPerDose;
		private NButton btnClose;
		private NButton btnSave;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion
		/// <summary>
		/// Only builds the controls; nothing is loaded until a Display overload runs.
		/// </summary>
		public BillingBasicChargeInfo()
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
		}      

		/// <summary>
		/// Builds the grid's columns once per Display. RefreshScreen skips this step and only
		/// rebinds, so the columns made here last through later refreshes.
		/// </summary>
		private void InitGrid()
		{
			string MethodName = "InitGrid";

			try
			{
				// Columns are rebuilt from scratch. Their names must match the
				// BillingBasicDosingChargeInfo properties for the binding to fill them.
				this.grdMain.DataBindings.Clear();
				this.grdMain.DataRows.Clear();
				this.grdMain.Columns.Clear();

				this.grdMain.FixedHeaderRows.Clear();
				// Only the column header row is kept, and the designer's group-by row is dropped.
				this.grdMain.FixedHeaderRows.Add(columnManagerRow1);

				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("PayerId"));
				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("PayerName"));
				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("PerDosePatientRate"));
				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("PerDosePayerRate"));
				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("PerDoseBsNid"));
				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("PeriodicChargeOptionId"));
				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("PeriodicChargeOptionDesc"));
				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("PeriodicChargeDOWId"));
				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("PeriodicChargeDOM"));
				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("PeriodicChargeDayDesc"));
				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("PeriodicPatientRate"));
				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("PeriodicPayerRate"));
				this.grdMain.Columns.Add(new Xceed.Grid.DataBoundColumn("PeriodicBSNid"));

				// The header is fitted here and again in BindGrid once the titles are set, since a
				// title can need more height than a bare column name.
				this.columnManagerRow1.Height = this.columnManagerRow1.GetFittedHeight(Xceed.Grid.AutoHeightMode.Header);

			}
			catch (TortaraException netEx)
			{
				// A TortaraException from deeper code gets this class and method pushed onto its
				// call stack and is thrown on. Any other exception is wrapped in a new
				// TortaraException with an empty message, so callers only see that one type.
				netEx.CallStack.Push(CLASS_NAME, MethodName); throw netEx;
			}
			catch (SqlException sqlEx)
			{
				// SQL errors are caught separately from other errors, but both end up wrapped in
				// the same exception type.
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlEx);
			}
			catch (Exception exc)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exc);
			}
		}  

		/// <summary>
		/// Binds basicChargeInfos to the grid, sets which columns show and how, then preselects the
		/// patient's payer row. Display and RefreshScreen both call it after RetrieveData and call
		/// SetOverrides right after it, because the selection made here raises no event.
		/// </summary>
		private void BindGrid()
		{
			string MethodName = "BindGrid";

			try
			{

				// Holds back grid updates until EndInit, so the grid does not redraw for each
				// property change.
				this.grdMain.BeginInit();
				// A new source is made on every call, and the previous one is dropped along with
				// its position.
				this.bindingSource = new BindingSource();
				// Detach the selection handler while the source is rebound, or SetOverrides would
				// run against a half-bound grid. It is attached again at the end of this method.
				this.grdMain.SelectedRowsChanged-=new EventHandler(grdMain_SelectedRowsChanged);
				// The list is bound as it is, so Current later returns these same list items.
				bindingSource.DataSource = basicChargeInfos;

				this.grdMain.DataBindings.Clear();
				// Assigning the source makes the grid create one row per item, filling the columns
				// InitGrid named.
				this.grdMain.DataSource = bindingSource;

				this.grdMain.Refresh();

				// All columns are hidden first, then only the listed ones are shown. Ids stay in
				// the rows for lookups.
				foreach(Xceed.Grid.Column column in grdMain.Columns)
					column.Visible = false;

				// Hidden columns all take VisibleIndex 0. Only the shown ones carry a real order,
				// from PayerName at 1 to PeriodicPayerRate at 7.
				this.grdMain.Columns["PayerId"].VisibleIndex = 0;
				this.grdMain.Columns["PayerId"].Visible = false;

				this.grdMain.Columns["PayerName"].VisibleIndex = 1;
				this.grdMain.Columns["PayerName"].Visible = true;
				this.grdMain.Columns["PayerName"].Title = "Payer/Rate Group";
				this.grdMain.Columns["PayerName"].Width = 207;

				this.grdMain.Columns["PerDosePatientRate"].VisibleIndex = 2;
				this.grdMain.Columns["PerDosePatientRate"].Visible = true;
				this.grdMain.Columns["PerDosePatientRate"].Title = "Per Dose Patient Rate";
				this.grdMain.Columns["PerDosePatientRate"].Width = 85;
				// "c" shows the value as currency in the current culture, matching the "C" text
				// used in the override boxes.
				this.grdMain.Columns["PerDosePatientRate"].FormatSpecifier = "c";

				this.grdMain.Columns["PerDosePayerRate"].VisibleIndex = 3;
				this.grdMain.Columns["PerDosePayerRate"].Visible = true;
				this.grdMain.Columns["PerDosePayerRate"].Title = "Per Dose 3rd Party Rate";
				this.grdMain.Columns["PerDosePayerRate"].Width = 85;
				this.grdMain.Columns["PerDosePayerRate"].FormatSpecifier = "c";

				this.grdMain.Columns["PerDoseBsNid"].VisibleIndex = 0;
				this.grdMain.Columns["PerDoseBsNid"].Visible = false;

				this.grdMain.Columns["PeriodicChargeOptionId"].VisibleIndex = 0;
				this.grdMain.Columns["PeriodicChargeOptionId"].Visible = false;

				this.grdMain.Columns["PeriodicChargeOptionDesc"].VisibleIndex = 4;
				this.grdMain.Columns["PeriodicChargeOptionDesc"].Visible = true;
				this.grdMain.Columns["PeriodicChargeOptionDesc"].Title = "Periodic Charge Option";
				this.grdMain.Columns["PeriodicChargeOptionDesc"].Width = 100;

				this.grdMain.Columns["PeriodicChargeDOWId"].VisibleIndex = 0;
				this.grdMain.Columns["PeriodicChargeDOWId"].Visible = false;

				this.grdMain.Columns["PeriodicChargeDOM"].VisibleIndex = 0;
				this.grdMain.Columns["PeriodicChargeDOM"].Visible = false;

				this.grdMain.Columns["PeriodicChargeDayDesc"].VisibleIndex = 5;
				this.grdMain.Columns["PeriodicChargeDayDesc"].Visible = true;
				this.grdMain.Columns["PeriodicChargeDayDesc"].Title = "Periodic Charge Day";
				this.grdMain.Columns["PeriodicChargeDayDesc"].Width = 125;

				this.grdMain.Columns["PeriodicPatientRate"].VisibleIndex = 6;
				this.grdMain.Columns["PeriodicPatientRate"].Visible = true;
				this.grdMain.Columns["PeriodicPatientRate"].Title = "Periodic Patient Rate";
				this.grdMain.Columns["PeriodicPatientRate"].Width = 85;
				this.grdMain.Columns["PeriodicPatientRate"].FormatSpecifier = "c";

				this.grdMain.Columns["PeriodicPayerRate"].VisibleIndex = 7;
				this.grdMain.Columns["PeriodicPayerRate"].Visible = true;
				this.grdMain.Columns["PeriodicPayerRate"].Title = "Periodic 3rd Party Rate";
				this.grdMain.Columns["PeriodicPayerRate"].Width = 85;
				this.grdMain.Columns["PeriodicPayerRate"].FormatSpecifier = "c";

				this.grdMain.Columns["PeriodicBSNid"].VisibleIndex = 0;
				this.grdMain.Columns["PeriodicBSNid"].Visible = false;

				// Refitted now that the titles, some of them long, are set.
				this.columnManagerRow1.Height = this.columnManagerRow1.GetFittedHeight(Xceed.Grid.AutoHeightMode.Header);
				// Header text is aligned to the near side.
				this.columnManagerRow1.HorizontalAlignment=Xceed.Grid.HorizontalAlignment.Near;
	
				this.grdMain.EndInit();

				// If there is anything in the Datarows collection, select the row 
				// of the patient's current payer when it uses the basic validation level.
				if(grdMain.DataRows.Count > 0)
				{
					// The previous selection is cleared so a stale row cannot stay selected after
					// rebinding.
					this.grdMain.SelectedRows.Clear();

					// Only a patient whose stored payer uses the basic validation level (1) gets
					// that payer's row preselected. The first record is taken as the payer for all
					// of the patient's records.
					if(this.patientChargeInfos.Count > 0 && this.patientChargeInfos[0].ValidationLevelId == 1)
					{
						// Example: stored records with PayerId 7 and level 1 select the grid row
						// whose PayerId cell converts to 7. If no row matches, no row is selected.
						int	prevPayer = this.patientChargeInfos[0].PayerId;

						foreach(Xceed.Grid.DataRow gridRow in grdMain.DataRows)
						{
							// The cell holds a boxed value, so it is converted before comparing
							// with the stored payer id.
							if(Convert.ToInt32(gridRow.Cells["PayerId"].Value) == prevPayer)
							{
								// The handler is detached at this point, so selecting this row
								// does not run SetOverrides; the caller runs it next.
								this.grdMain.SelectedRows.Add(gridRow);
								this.grdMain.CurrentRow = gridRow;
								break;
							}
						}
					}
					else
					{
						// Clearing again leaves the grid with no selection when the patient has no
						// records or the stored payer uses another validation level.
						this.grdMain.SelectedRows.Clear();
					}
				}

				this.grdMain.Refresh();
				// Reattached only when every step above succeeds. If an exception is thrown
				// earlier, the handler stays detached until a later BindGrid completes.
				this.grdMain.SelectedRowsChanged+=new EventHandler(grdMain_SelectedRowsChanged);
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, MethodName); throw netEx;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlEx);
			}
			catch (Exception exc)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exc);
			}
		} 
    
		/// <summary>
		/// Uses the same load sequence as the string overload. Here errors are thrown to the caller
		/// instead of shown, and the override permission is set only through InitForm.
		/// </summary>
		public override void Display(params object[] arguments)
		{
			string MethodName = "Display()";
    
			try
			{
				// Must come before InitForm, whose combo loading reads the code tables.
				ctCodeTables = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).CodeTables;
    
				base.Show();
    
				// Controls are unlocked before loading; the later steps then decide what stays
				// enabled.
				Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.pnlMain, false);
    
				// The finally block also forces the panel visible.
				this.pnlMain.Visible = true;
    
				// The order matters. Data must exist before the grid binds, BindGrid creates the
				// bindingSource that SetOverrides reads, and screenIsInitialized is set last so
				// RefreshScreen does nothing during startup.
				RetrieveData();
    
				InitForm();
    
				InitGrid();

				BindGrid();

				SetOverrides();

				SetDetailsFromRow();

				// Warns once per load when the stored payer uses the advanced level (2). The
				// screen stays usable for picking a basic payer.
				this.ValidatePayerOK();
    
				this.screenIsInitialized = true;
    
				// With no patient loaded, the screen is read-only after all the enabling above.
				if( PatientID == 0 )
				{
					this.gbOveridePeriodic.Enabled = false;
					this.gbOverridePerDose.Enabled = false;
					this.grdMain.Enabled = false;
					this.grdMain.ForeColor = System.Drawing.SystemColors.GrayText;
					this.btnSave.Enabled = false;
				}

			}
			catch (TortaraException netEx)
			{
				// This overload passes errors up to the caller. The string overload shows them to
				// the user instead.
				netEx.CallStack.Push(CLASS_NAME, MethodName); throw netEx;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlEx);
			}
			catch (Exception exc)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exc);
			}
			finally
			{
				// Runs even when loading fails, so the panel is shown in whatever state the failed
				// step left it.
				this.pnlMain.Visible = true;
			}
		}

		/// <summary>
		/// The entry point that reports errors itself. It sets hasOveridePermission before loading,
		/// and InitForm then sets it again, true or false, through EnableButtonsWithSecurity.
		/// </summary>
		public override void Display(params string[] arguments)
		{
			string MethodName = "Display";
    
			try
			{
				ctCodeTables = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).CodeTables;

				// Permission 209 (add and edit) governs the override checkboxes. Permission 216
				// governs Save, in EnableButtonsWithSecurity.
				if ((((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(1, 209)) && (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(1, 209)))
				{
					// Only set to true here; the false case is left to EnableButtonsWithSecurity.
					hasOveridePermission = true;
				}
    
				base.Show();
    
				Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.pnlMain, false);
    
				this.pnlMain.Visible = true;
    
				RetrieveData();
    
				InitForm();
    
				InitGrid();

				BindGrid();

				SetOverrides();

				SetDetailsFromRow();

				this.ValidatePayerOK();
    
				this.screenIsInitialized = true;

				if( PatientID == 0 )
				{
					this.gbOveridePeriodic.Enabled = false;
					this.gbOverridePerDose.Enabled = false;
					this.grdMain.Enabled = false;
					this.grdMain.ForeColor = System.Drawing.SystemColors.GrayText;
					this.btnSave.Enabled = false;
				}

			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, MethodName);
				// The error is shown to the user and the method returns normally, so a failed load
				// leaves the screen open in its partial state.
				Tortara.Framework.Common.Error.Show(netEx);
			}
			catch (SqlException sqlEx)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlEx));
			}
			catch (Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, exc));
			}
		} 

		/// <summary>
		/// Marks the screen as patient-aware, applies security, resets the override section and
		/// fills the two combos. Only Display runs it; RefreshScreen leaves controls and combos as
		/// they are.
		/// </summary>
		private void InitForm()
		{
			string MethodName = "InitForm";

			try
			{
				// Restored in the finally block whether or not loading succeeds.
				this.Cursor = Cursors.WaitCursor;

				this.IsPatientAware = true;

				EnableButtonsWithSecurity();

				// InitControls turns Save off right after security may have turned it on.
				// SetOverrides later calls SetScreenMode, which applies security again.
				InitControls();

				// The combos are filled after InitControls resets their values. SetOverrides sets
				// their values again in every branch.
				LoadListAndCombos();

			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, MethodName); throw netEx;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlEx);
			}
			catch (Exception exc)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exc);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Loads the payer list and the patient's records. Each call runs on the thread pool, and
		/// Result blocks the UI thread until it ends. A failure arrives as an AggregateException,
		/// which the last catch wraps.
		/// </summary>
		private void RetrieveData()
		{
			string MethodName = "RetrieveData";

			try
			{ 
				//This method MUST pull this list at a global form level in order for the data binding to function properly at SelectedRowsChanged
				basicChargeInfos = Task.Run(() => BillingChargesWrapper.GetBasicChargeInfoRecords(MainSDIForm.Server)).Result;

				// patientChargeInfos is empty, not null, when the patient has no setup. Later code
				// relies on its Count.
				patientChargeInfos = Task.Run(() => BillingChargesWrapper.GetBasicPatientOverrides(MainSDIForm.Server, PatientID)).Result;
 
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, MethodName); throw netEx;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlEx);
			}
			catch (Exception exc)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exc);
			}
		}

		/// <summary>
		/// Fills the two periodic combos. It runs once per Display, so the option list is not
		/// reloaded on refresh.
		/// </summary>
		private void LoadListAndCombos()
		{
			string MethodName = "LoadListAndCombos";

			try
			{
				// The weekday combo is bound from the application code tables under key 9, with a
				// new empty item collection passed in.
				this.ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), this.cboWeeklyChargeDOW, 9);

				// The charge option ids 2 (weekly) and 3 (monthly) tested elsewhere come from this
				// view.
				Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server,"id", "description", "billing_periodic_charge_options_v", this.cboChargeOption, null);

			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, MethodName); throw netEx;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlEx);
			}
			catch (Exception exc)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exc);
			}
		}

		/// <summary>
		/// Sets Save and the override permission from the user's rights. SetScreenMode calls it
		/// too, each time the screen mode is decided, so Save comes back on after InitControls or a
		/// checkbox change.
		/// </summary>
		private void EnableButtonsWithSecurity()
		{
			string MethodName = "InitForm";

			try
			{
				this.Cursor = Cursors.WaitCursor;

				// Save needs both add and edit rights under permission 216.
				if ((((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(1, 216)) && (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(1, 216)))
				{
					this.btnSave.Enabled = true;
				}
				else
				{
					this.btnSave.Enabled = false;
				}

				if ((((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(1, 209)) && (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(1, 209)))
				{
					hasOveridePermission = true;
				}
				else
				{
					// Set both ways, so each call reflects the rights collection at that moment.
					hasOveridePermission  = false;
				}

			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, MethodName); throw netEx;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlEx);
			}
			catch (Exception exc)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exc);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Fills the override section for the payer row at bindingSource.Current. If that row is
		/// the patient's stored payer, the stored records decide the values and checkbox states;
		/// otherwise the row's defaults are shown with both overrides off. It runs from Display,
		/// RefreshScreen and every grid selection change, and it ends by calling SetScreenMode.
		/// </summary>
		private void SetOverrides()
		{
			string MethodName = "SetOverrides";

			try
			{
				// These flags record which sections a stored record filled. The override flags
				// mark a ticked section and the reset flags an unticked one. When both are still
				// false after the loop, no record of that kind came back.
				bool wasOverrideRate = false;
				bool wasOverrideCharge = false;
				bool wasPerDoseReset = false;
				bool wasPeriodicReset = false;
				// Standard currency format of the current culture with its default two decimals;
				// for example, 7 becomes "$7.00" under en-US.
				string formatStringCurrency = "C";

				// Patient-specific values are loaded only when the selected row is the patient's
				// stored payer. Any other row shows that payer's defaults from the grid, with both
				// override boxes cleared.
				if(this.basicChargeInfos.Count > 0
					&& this.patientChargeInfos.Count > 0
					&& ((BillingBasicDosingChargeInfo)this.bindingSource.Current).PayerId == this.patientChargeInfos[0].PayerId)
				{
					// Each record fills one section. If two records share a service id, the later
					// one wins.
					foreach(BillingPatientChargeInfo billingPatientChargeInfo in this.patientChargeInfos)
					{
						if(billingPatientChargeInfo.BillableServiceDtlId.Equals(10)) //Periodic Dosing Rate
						{
							if(billingPatientChargeInfo.IsOverride.Equals(true))
							{
								// When the index changes, this raises
								// cboChargeOption_SelectedIndexChanged, which shows the matching
								// day control.
								this.cboChargeOption.SelectedValue = billingPatientChargeInfo.ChargeOptionId;
								this.cboWeeklyChargeDOW.SelectedValue = billingPatientChargeInfo.DaysOfWeekId;

								// Only the monthly option (3) uses a day of month. Other options
								// reset the control to 1, its minimum. A stored day outside 1 to
								// 28 makes the Value setter throw, which is wrapped below.
								if( billingPatientChargeInfo.ChargeOptionId != 3 )
								{
									// Example: stored option 2 with MonthlyChargeDay 15 still
									// shows 1, since only option 3 reads the day.
									this.nudMonthlyChargeDay.Value = 1;
								}
								else
								{
									this.nudMonthlyChargeDay.Value = billingPatientChargeInfo.MonthlyChargeDay;
								}

								// "C" formats with the current culture, for example 12.5 becomes
								// "$12.50". localStrToDecimal parses the text back on save.
								this.ntxtPeriodicPatientRate.Text = billingPatientChargeInfo.PatientRate.ToString(formatStringCurrency);
								this.ntxtPeriodicTrdPrtyRate.Text = billingPatientChargeInfo.PayerRate.ToString(formatStringCurrency);
								// When the value changes, this raises cbPeriodic_CheckedChanged,
								// which runs SetScreenMode partway through this load. The
								// SetScreenMode call at the end settles the final state.
								this.cbPeriodic.Checked = true;
								// The checkbox is enabled only with override permission. The group
								// box follows the stored override flag either way, so a saved
								// override stays visible to users who lack that permission.
								if(hasOveridePermission)
								{
									this.cbPeriodic.Enabled = true;
								}
								this.gbOveridePeriodic.Enabled = true;
								wasOverrideCharge = true;
								wasPeriodicReset = false;
							}
							else
							{
								// A stored record without the override flag still fills the boxes,
								// so the user sees the values on file. The group box stays locked
								// until the checkbox is ticked.
								this.cboChargeOption.SelectedValue = billingPatientChargeInfo.ChargeOptionId;
								this.cboWeeklyChargeDOW.SelectedValue = billingPatientChargeInfo.DaysOfWeekId;

								if( billingPatientChargeInfo.ChargeOptionId != 3 )
								{
									this.nudMonthlyChargeDay.Value = 1;
								}
								else
								{
									this.nudMonthlyChargeDay.Value = billingPatientChargeInfo.MonthlyChargeDay;
								}

								this.ntxtPeriodicPatientRate.Text = billingPatientChargeInfo.PatientRate.ToString(formatStringCurrency);
								this.ntxtPeriodicTrdPrtyRate.Text = billingPatientChargeInfo.PayerRate.ToString(formatStringCurrency);
								this.cbPeriodic.Checked = false;
								if(hasOveridePermission)
								{
									this.cbPeriodic.Enabled = true;
								}
								this.gbOveridePeriodic.Enabled = false;
								wasOverrideCharge = false;
								// Marks the periodic section as filled, so the reset block below
								// leaves it alone.
								wasPeriodicReset = true;
							}
						}

						if(billingPatientChargeInfo.BillableServiceDtlId.Equals(3)) //Daily Dosing Rate
						{
							if(billingPatientChargeInfo.IsOverride.Equals(true))
							{
								// Per-dose records carry only the two rates; charge option and
								// charge day belong to the periodic section alone.
								this.ntxtPerDosePatRate.Text = billingPatientChargeInfo.PatientRate.ToString(formatStringCurrency);
								this.ntxtPerDoseThrdPrtyPatRate.Text = billingPatientChargeInfo.PayerRate.ToString(formatStringCurrency);
								this.cbPerDose.Checked = true;
								if(hasOveridePermission)
								{
									this.cbPerDose.Enabled = true;
								}
								this.gbOverridePerDose.Enabled = true;				
								wasOverrideRate = true;
								wasPerDoseReset = false;
							}
							else
							{
								this.ntxtPerDosePatRate.Text = billingPatientChargeInfo.PatientRate.ToString(formatStringCurrency);
								this.ntxtPerDoseThrdPrtyPatRate.Text = billingPatientChargeInfo.PayerRate.ToString(formatStringCurrency);
								this.cbPerDose.Checked = false;
								if(hasOveridePermission)
								{
									this.cbPerDose.Enabled = true;
								}
								this.gbOverridePerDose.Enabled = false;				
								wasOverrideRate = false;
								wasPerDoseReset = true;
							}
						}

					}

					// Neither a periodic nor a per-dose record of this type came back, so the
					// section is disabled and zeroed with the same defaults InitControls uses.
					if((wasPerDoseReset == false) && (wasOverrideRate == false))
					{
						// The checkbox is disabled as well, so a per-dose override cannot be
						// started for a stored payer setup that has no per-dose record.
						this.cbPerDose.Enabled = false;
						this.cbPerDose.Checked = false;
						this.gbOverridePerDose.Enabled = false;
						// Plain "$0.00" text parses back to 0 in localStrToDecimal.
						this.ntxtPerDosePatRate.Text = "$0.00";
						this.ntxtPerDoseThrdPrtyPatRate.Text = "$0.00";
					}						

					if((wasPeriodicReset == false) && (wasOverrideCharge == false))
					{
						this.cbPeriodic.Enabled = false;
						this.cbPeriodic.Checked = false;
						this.gbOveridePeriodic.Enabled = false;
						this.cboChargeOption.SelectedValue = 0;
						this.cboWeeklyChargeDOW.SelectedValue = 2;
						this.nudMonthlyChargeDay.Value = 1;
						this.ntxtPeriodicPatientRate.Text = "$0.00";
						this.ntxtPeriodicTrdPrtyRate.Text = "$0.00";
					}
				}
				else
				{
					if( grdMain.SelectedRows.Count > 0 )
					{
						this.ntxtPerDosePatRate.Text = ((BillingBasicDosingChargeInfo)this.bindingSource.Current).PerDosePatientRate.ToString(formatStringCurrency); 
						this.ntxtPerDoseThrdPrtyPatRate.Text = ((BillingBasicDosingChargeInfo)this.bindingSource.Current).PerDosePayerRate.ToString(formatStringCurrency);
						this.cboChargeOption.SelectedValue = ((BillingBasicDosingChargeInfo)this.bindingSource.Current).PeriodicChargeOptionId;
						this.cboWeeklyChargeDOW.SelectedValue = ((BillingBasicDosingChargeInfo)this.bindingSource.Current).PeriodicChargeDOWId;

						if( ((BillingBasicDosingChargeInfo)this.bindingSource.Current).PeriodicChargeOptionId != 3 )
						{
							this.nudMonthlyChargeDay.Value = 1;
						}
						else
						{
							this.nudMonthlyChargeDay.Value = ((BillingBasicDosingChargeInfo)this.bindingSource.Current).PeriodicChargeDOM;
						}

						this.ntxtPeriodicPatientRate.Text = ((BillingBasicDosingChargeInfo)this.bindingSource.Current).PeriodicPatientRate.ToString(formatStringCurrency); 
						this.ntxtPeriodicTrdPrtyRate.Text = ((BillingBasicDosingChargeInfo)this.bindingSource.Current).PeriodicPayerRate.ToString(formatStringCurrency);
					
						// An override box is offered only when the payer has a billable service of
						// that kind (non-zero id) and the user holds permission 209.
						if((((BillingBasicDosingChargeInfo)this.bindingSource.Current).PerDoseBsNid != 0) && hasOveridePermission )
						{
							// Example: a row with PerDoseBsNid 0 keeps the per-dose checkbox
							// disabled, even for a user who holds permission 209.
							this.cbPerDose.Enabled = true;
						}
						else
						{
							this.cbPerDose.Enabled = false;
						}

						if((((BillingBasicDosingChargeInfo)this.bindingSource.Current).PeriodicBSNid != 0) && hasOveridePermission)
						{
							this.cbPeriodic.Enabled = true;
						}
						else
						{
							this.cbPeriodic.Enabled = false;
						}

						// Both boxes start unticked for a payer other than the stored one, so
						// saving at once sends this row's defaults with no override.
						this.cbPerDose.Checked = false;
						this.cbPeriodic.Checked = false;
						this.gbOverridePerDose.Enabled = false;
						this.gbOveridePeriodic.Enabled = false;
					}
					else
					{
						// No row is selected, so every control returns to its empty state.
						this.InitControls();					
					}
				}
				// Must run last. It decides the grid and Save enablement from the checkbox states
				// set above.
				this.SetScreenMode();
			}       
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, MethodName); throw netEx;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlEx);
			}
			catch (Exception exc)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exc);
			}
		}

		/// <summary>
		/// Returns the override section to its empty state and switches Save off. It has no error
		/// handling of its own, so a failure reaches the calling method's catch blocks.
		/// </summary>
		private void InitControls()
		{
			this.cbPerDose.Checked = false;
			this.cbPerDose.Enabled = false;
			this.cbPeriodic.Checked = false;
			this.cbPeriodic.Enabled = false;
			this.gbOverridePerDose.Enabled = false;
			this.gbOveridePeriodic.Enabled = false;
			// Save stays off until SetScreenMode or EnableButtonsWithSecurity runs again.
			this.btnSave.Enabled = false;

			this.ntxtPerDosePatRate.Text = "$0.00";
			this.ntxtPerDoseThrdPrtyPatRate.Text = "$0.00";

			this.cboChargeOption.SelectedValue = 0;
			// These match the values in the reset block in SetOverrides; change both together.
			this.cboWeeklyChargeDOW.SelectedValue = 2;
			this.nudMonthlyChargeDay.Value = 1;

			this.ntxtPeriodicPatientRate.Text = "$0.00";
			this.ntxtPeriodicTrdPrtyRate.Text = "$0.00";
		}

		/// <summary>
		/// Reloads data for the main form's current patient and rebinds the grid, without
		/// rebuilding columns or reloading combos. Wrapped errors are thrown to the caller.
		/// </summary>
		public override void RefreshScreen()
		{
			string MethodName = "RefreshScreen";

			try
			{
				// Skipped while locked or before Display has finished.
				if(! IsLocked && this.screenIsInitialized)
				{
					// Follows the main form's current patient, so the screen refreshes for
					// whichever patient is now selected.
					PatientID = MainSDIForm.CurrentPatientID;

					//Call to base class method to refresh some base class vars
					base.RefreshScreen ();

					// Same order as Display: data first, then binding, which creates the
					// bindingSource that SetOverrides reads.
					RetrieveData();

					BindGrid();

					SetOverrides();

					// Cleared once the grid and overrides show the new data, before the
					// advanced-level warning.
					NeedsRefreshing = false;

					// The advanced-level warning appears again on every refresh, including the one
					// after a save.
					this.ValidatePayerOK();
				}
			}
			catch (TortaraException netEx) 
			{
				netEx.CallStack.Push(CLASS_NAME, MethodName); throw netEx;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlEx);
			}
			catch (Exception exc)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exc);
			}						
		}

		/// <summary>
		/// Asks whether a patient on an advanced-level payer should move to a basic payer, and
		/// returns the answer as a bool.
		/// </summary>
		private bool ValidatePayer()
		{
			string MethodName = "ValidatePayer";

			try
			{
				//Check the validation level of the patient's original payer. If advanced, ask the user whether to
				//associate the patient with a basic validation level payer.
				if(this.patientChargeInfos.Count > 0 
					&& this.patientChargeInfos[0].ValidationLevelId == 2)
				{
					// Returns true when the user agrees to move the patient to a basic payer, or
					// when the payer is not advanced (level 2).
					if(MessageBox.Show("The current Billing Episode of the retrieved patient is associated with a Payer set to use the 'Advanced' Validation Level." + 
						"This means you cannot use this screen to change the way this patient is charged for Dosing." +
						"To change the way this patient is charged for Dosing, you must enter data for this patient on the Billing Episodes and/or Billable Service Overrides screen(s)." +
						"Would you like to change this patient's Billing Episode so that it is associated with a 'Basic' Validation Level Payer?" +
						"", "Basic Dosing Charge Information",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return true;
				}
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, MethodName); throw netEx;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlEx);
			}
			catch (Exception exc)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exc);
			}
		}

		/// <summary>
		/// It only informs the user; loading carries on whatever button is clicked.
		/// </summary>
		private void ValidatePayerOK()
		{
			string MethodName = "ValidatePayer";

			try
			{
				//Check the validation level of the patient's original payer. If advanced, warn the user.
				if(this.patientChargeInfos.Count > 0 
					&& this.patientChargeInfos[0].ValidationLevelId == 2)
				{
					MessageBox.Show("The current patient is set to a Payer/Rate Group with the 'Advanced' Validation Level. " +
						"This screen can only be used to select and override Payer/Rate Groups with the 'Basic' Validation level. " +
						"You may continue to use this screen to associate this patient with a Payer/Rate Group with the " +
						"'Basic' Validation level. ", "Basic Dosing Charge Information - Advanced Warning",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, MethodName); throw netEx;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlEx);
			}
			catch (Exception exc)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exc);
			}
		}

		/// <summary>
		/// Decides from PatientID and the two checkboxes whether the grid, the override group boxes
		/// and Save are enabled. It is called at the end of SetOverrides and from each checkbox
		/// handler, so the checkbox states must be set first.
		/// </summary>
		private void SetScreenMode()
		{
			string MethodName = "SetScreenMode";

			try
			{
				// With no patient loaded everything is locked, as in the block at the end of
				// Display.
				if((PatientID == 0) || (grdMain.SelectedRows.Count < 0))
				{
					this.gbOveridePeriodic.Enabled = false;
					this.gbOverridePerDose.Enabled = false;
					this.grdMain.Enabled = false;
					this.grdMain.ForeColor = System.Drawing.SystemColors.GrayText;
					this.btnSave.Enabled = false;
				}
				else
				{
					// While either override is ticked, the grid is disabled. This keeps the payer
					// row from changing under the overrides being edited.
					if(this.cbPerDose.Checked || this.cbPeriodic.Checked)
					{
						// Each group box follows its own checkbox, while the grid lock depends on
						// either one being ticked.
						if(this.cbPerDose.Checked)
						{
							this.gbOverridePerDose.Enabled = true;
						}
						else
						{
							this.gbOverridePerDose.Enabled = false;
						}
						if(this.cbPeriodic.Checked)
						{
							this.gbOveridePeriodic.Enabled = true;
						}
						else
						{
							this.gbOveridePeriodic.Enabled = false;
						}

						// GrayText makes the locked grid look disabled.
						this.grdMain.Enabled = false;
						this.grdMain.ForeColor = System.Drawing.SystemColors.GrayText;

						// Save enablement is worked out again here because InitControls may have
						// switched it off.
						EnableButtonsWithSecurity();
					}
					else
					{
						// With no override ticked, the grid is free again and its text goes back
						// to the normal colour, so the user can pick another payer row.
						this.gbOveridePeriodic.Enabled = false;
						this.gbOverridePerDose.Enabled = false;
						this.grdMain.Enabled = true;
						this.grdMain.ForeColor = System.Drawing.SystemColors.WindowText;

						EnableButtonsWithSecurity();
					}
				}
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, MethodName); throw netEx;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlEx);
			}
			catch (Exception exc)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exc);
			}

		}

		private void SetDetailsFromRow()
		{
		}

		/// <summary>
		/// Shows the day control that matches the charge option. It also runs when code changes the
		/// selection, as in SetOverrides and InitControls.
		/// </summary>
		private void cboChargeOption_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string MethodName = "cboChargeOption_SelectedIndexChanged";

			try
			{
				// SelectedValue holds a boxed value, so Equals(2) matches only when the value is
				// an int.
				if(this.cboChargeOption.SelectedValue != null
					&& this.cboChargeOption.SelectedValue.Equals(2)) //Weekly
				{
					// Example: option 2 shows the weekday combo and hides the monthly day box.
					this.cboWeeklyChargeDOW.Visible = true;
					this.nudMonthlyChargeDay.Visible = false;
				}
				else if(this.cboChargeOption.SelectedValue != null
					&& this.cboChargeOption.SelectedValue.Equals(3)) //Monthly
				{
					// The monthly option shows the day-of-month box instead.
					this.cboWeeklyChargeDOW.Visible = false;
					this.nudMonthlyChargeDay.Visible = true;
				}
				else
				{
					// Any other option, or no selection, hides both day controls.
					this.cboWeeklyChargeDOW.Visible = false;
					this.nudMonthlyChargeDay.Visible = false;
				}

			}
			catch (TortaraException netEx)
			{
				// Errors are shown to the user rather than thrown, as in the other event handlers.
				netEx.CallStack.Push(CLASS_NAME, MethodName);
				Tortara.Framework.Common.Error.Show(netEx);
			}
			catch (SqlException sqlEx)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlEx));
			}
			catch (Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, exc));
			}

		}

		/// <summary>
		/// Runs on every tick or untick, whether by the user or by SetOverrides and InitControls.
		/// </summary>
		private void cbPeriodic_CheckedChanged(object sender, System.EventArgs e)
		{
			string MethodName = "cbPeriodic_CheckedChanged";

			try
			{
				// SetScreenMode then applies the grid lock and Save enablement for the new state.
				if(this.cbPeriodic.Checked)
				{
					this.gbOveridePeriodic.Enabled = true;
				}
				else
				{
					this.gbOveridePeriodic.Enabled = false;
				}

				SetScreenMode();
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, MethodName);
				Tortara.Framework.Common.Error.Show(netEx);
			}
			catch (SqlException sqlEx)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlEx));
			}
			catch (Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, exc));
			}
		}

		/// <summary>
		/// The per-dose counterpart of cbPeriodic_CheckedChanged, with the same flow.
		/// </summary>
		private void cbPerDose_CheckedChanged(object sender, System.EventArgs e)
		{
			string MethodName = "cbPerDose_CheckedChanged";

			try
			{
				if(this.cbPerDose.Checked)
				{
					this.gbOverridePerDose.Enabled = true;
				}
				else
				{
					this.gbOverridePerDose.Enabled = false;
				}

				SetScreenMode();
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, MethodName);
				Tortara.Framework.Common.Error.Show(netEx);
			}
			catch (SqlException sqlEx)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlEx));
			}
			catch (Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, exc));
			}
		}

		/// <summary>
		/// Closes the screen, asking first when a loaded patient has no charge records.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			string MethodName = "btnClose_Click";

			try
			{
				// Closing without any charge records for a real patient asks for confirmation
				// first. Answering No keeps the screen open.
				if (PatientID > 0 && this.patientChargeInfos.Count < 1)
				{
					// patientChargeInfos comes from the last load. A patient saved during this
					// visit has records after the refresh that follows Save, so no question is
					// asked.
					if (MessageBox.Show("This patient has not been set up to be charged for dosing services. " +
						"Exiting this screen will result in subsequent system notifications alerting other users that this patient is not being charged for dosing services. " +
						"Do you wish to continue? ",
						"Basic Dosing Charge Information", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) 
					{
						return;
					}
				}

				//Close form
				this.Close(Tag.ToString());

			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, MethodName);
				Tortara.Framework.Common.Error.Show(netEx);
			}
			catch (SqlException sqlEx)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlEx));
			}
			catch (Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, exc));
			}
		}

		/// <summary>
		/// Saves the selected payer and any overrides for the current patient, then regenerates the
		/// patient's charges and reloads the screen. Both server calls block the UI thread. If the
		/// save throws, regeneration is not attempted and the error is shown.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			string MethodName = "btnSave_Click";
			// Stays 0 when the patient had no previous setup. That 0 is passed as the previous
			// payer when charges are regenerated.
			int prevPayer = 0;
						
			try
			{
				//Ensure a row is selected in the grid
				if(this.grdMain.SelectedRows.Count == 0)
				{
					// Returns before anything is sent to the server.
					MessageBox.Show("You must first select a Payer/Rate Group. ", "Basic Dosing Charge Information Save",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				BillingBasicDosingChargeInfo basicSaveChargeInfo = new BillingBasicDosingChargeInfo();
				// The payer comes from bindingSource.Current, the item behind the selected row.
				basicSaveChargeInfo.PayerId = ((BillingBasicDosingChargeInfo)this.bindingSource.Current).PayerId;
				basicSaveChargeInfo.PayerName = "";

				basicSaveChargeInfo.PerDoseBsNid = ((BillingBasicDosingChargeInfo)this.bindingSource.Current).PerDoseBsNid;

				// An unticked override sends the payer's default rates with the override flag
				// false, rather than values typed into the disabled boxes.
				if(this.cbPerDose.Checked)
				{
					// Text such as "$12.50" parses to 12.50, and empty text becomes 0.
					basicSaveChargeInfo.PerDosePatientRate =  this.localStrToDecimal(this.ntxtPerDosePatRate.Text);

					basicSaveChargeInfo.PerDosePayerRate = this.localStrToDecimal(this.ntxtPerDoseThrdPrtyPatRate.Text);

					// The server receives an override flag with each section.
					basicSaveChargeInfo.PerDoseIsOverride = true;
				}
				else
				{
					basicSaveChargeInfo.PerDosePatientRate = ((BillingBasicDosingChargeInfo)this.bindingSource.Current).PerDosePatientRate;

					basicSaveChargeInfo.PerDosePayerRate = ((BillingBasicDosingChargeInfo)this.bindingSource.Current).PerDosePayerRate;

					basicSaveChargeInfo.PerDoseIsOverride = false;
				}

				if(this.cbPeriodic.Checked)
				{
					// Day of week and day of month are both sent whatever option is chosen. Only
					// the one matching the option is visible on screen.
					basicSaveChargeInfo.PeriodicChargeOptionId =  Convert.ToInt32(this.cboChargeOption.SelectedValue);

					// Convert.ToInt32 turns a null SelectedValue into 0.
					basicSaveChargeInfo.PeriodicChargeDOWId =  Convert.ToInt32(this.cboWeeklyChargeDOW.SelectedValue);

					// The up-down value is a decimal; its 1 to 28 range fits an int.
					basicSaveChargeInfo.PeriodicChargeDOM =  Convert.ToInt32(this.nudMonthlyChargeDay.Value);

					basicSaveChargeInfo.PeriodicPatientRate =  this.localStrToDecimal(this.ntxtPeriodicPatientRate.Text);

					basicSaveChargeInfo.PeriodicPayerRate =  this.localStrToDecimal(this.ntxtPeriodicTrdPrtyRate.Text);

					basicSaveChargeInfo.PeriodicIsOverride = true;				
				}
				else
				{
					basicSaveChargeInfo.PeriodicChargeOptionId = ((BillingBasicDosingChargeInfo)this.bindingSource.Current).PeriodicChargeOptionId;

					basicSaveChargeInfo.PeriodicChargeDOWId = ((BillingBasicDosingChargeInfo)this.bindingSource.Current).PeriodicChargeDOWId;

					basicSaveChargeInfo.PeriodicChargeDOM = ((BillingBasicDosingChargeInfo)this.bindingSource.Current).PeriodicChargeDOM;

					basicSaveChargeInfo.PeriodicPatientRate = ((BillingBasicDosingChargeInfo)this.bindingSource.Current).PeriodicPatientRate;

					basicSaveChargeInfo.PeriodicPayerRate = ((BillingBasicDosingChargeInfo)this.bindingSource.Current).PeriodicPayerRate;

					basicSaveChargeInfo.PeriodicIsOverride = false;
				}

				// Display-only fields are blanked. The periodic service id goes as 0, while the
				// per-dose id comes from the row.
				basicSaveChargeInfo.PeriodicChargeOptionDesc = "";	
				basicSaveChargeInfo.PeriodicChargeDayDesc = "";
				basicSaveChargeInfo.PeriodicBSNid = 0;

				// The save must finish before charges are regenerated, which is why each call is
				// waited on in turn.
				Task.Run(()=>BillingChargesWrapper.SavePatientBasicDosingChargeInfo(MainSDIForm.Server, PatientID, basicSaveChargeInfo, ((App)MainSDIForm.appObject).UserID)).Wait();

				// Example: records loaded for payer 7 give prevPayer 7. An empty list leaves it at
				// 0, even when the patient is now being saved to payer 9.
				if(this.patientChargeInfos != null && this.patientChargeInfos.Count > 0)
				{
					// Read from the records loaded before the save, so it holds the payer the
					// patient had until now.
					prevPayer = this.patientChargeInfos[0].PayerId;
				}

				// Removes and rebuilds the patient's charges from today, moving them from the
				// previous payer to the saved one.
				Task.Run(()=>BillingChargesWrapper.DeleteNGenAllCharges(MainSDIForm.Server, PatientID, prevPayer, basicSaveChargeInfo.PayerId,
					                                                    DateTime.Today, null, ((App)MainSDIForm.appObject).UserID)).Wait();

				// Reached only after both server calls have finished without error.
				MessageBox.Show("Dosing Charge Information has been Saved. ", "Basic Dosing Charge Information Save",
					                                                          MessageBoxButtons.OK, MessageBoxIcon.Information);

				// Reloads the saved setup so the grid and overrides show what is now stored.
				RefreshScreen();
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, MethodName);
				Tortara.Framework.Common.Error.Show(netEx);
			}
			catch (SqlException sqlEx)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlEx));
			}
			catch (Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, exc));
			}

		}

		/// <summary>
		/// Turns a formatted amount into a decimal using the current culture, for example
		/// "$1,234.50" becomes 1234.50. Spaces are removed first and empty text gives 0. A leading
		/// sign or other text makes Parse throw.
		/// </summary>
		private decimal localStrToDecimal(string Value)
		{
			// Value must not be null, because its Length is read first. Example: "1 234" loses its
			// space and parses as 1234.
			if(Value.Length == 0)
				return 0;
			else
				return Decimal.Parse(Value.Replace(" ", ""), System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands | System.Globalization.NumberStyles.AllowCurrencySymbol);
		}

		/// <summary>
		/// Raised by user selection. BindGrid detaches it while selecting rows itself.
		/// </summary>
		private void grdMain_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			string MethodName = "grdMain_SelectedRowsChanged";

			try
			{
				// Any change of row reloads the override section for that payer.
				SetOverrides();
			}
			catch (TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, MethodName);
				Tortara.Framework.Common.Error.Show(netEx);
			}
			catch (SqlException sqlEx)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlEx));
			}
			catch (Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, exc));
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only when disposing is true, that is, through
			// Dispose rather than a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base class releases its own resources after the designer components.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
			PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
			PureComponents.NicePanel.HeaderImage footerImage1 = new PureComponents.NicePanel.HeaderImage();
			PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
			PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
			PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
			PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle4 = new PureComponents.NicePanel.PanelHeaderStyle();
			PureComponents.NicePanel.ContainerImage containerImage2 = new PureComponents.NicePanel.ContainerImage();
			PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
			PureComponents.NicePanel.HeaderImage footerImage2 = new PureComponents.NicePanel.HeaderImage();
			PureComponents.NicePanel.PanelStyle panelStyle2 = new PureComponents.NicePanel.PanelStyle();
			PureComponents.NicePanel.ContainerStyle containerStyle2 = new PureComponents.NicePanel.ContainerStyle();
			PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
			PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle3 = new PureComponents.NicePanel.PanelHeaderStyle();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.pnlBottomButtons = new NPanel();
			this.btnClose = new NButton();
			this.btnSave = new NButton();
			this.pnlOverrides = new NPanel();
			this.cbPeriodic = new NCheckBox();
			this.cbPerDose = new NCheckBox();
			this.gbOveridePeriodic = new NGroupBox();
			this.pnlPeriodic = new NNicePanel();
			this.nudMonthlyChargeDay = new NNumericUpDown();
			this.cboWeeklyChargeDOW = new NStandardCombo();
			this.cboChargeOption = new NStandardCombo();
			this.ntxtPeriodicTrdPrtyRate = new NNumericTextBox();
			this.ntxtPeriodicPatientRate = new NNumericTextBox();
			this.lblTrdPrtyRate = new NLabel();
			this.lblPeriodicPatRate = new NLabel();
			this.lblPeriodicChargeDay = new NLabel();
			this.lblPeriodicChargOpt = new NLabel();
			this.gbOverridePerDose = new NGroupBox();
			this.pnlPerDose = new NNicePanel();
			this.ntxtPerDoseThrdPrtyPatRate = new NNumericTextBox();
			this.lblPerDoseThrdPrtyRate = new NLabel();
			this.lblPerDosePatRate = new NLabel();
			this.ntxtPerDosePatRate = new NNumericTextBox();
			this.pnlPayerRates = new NPanel();
			this.grpPayer = new NGroupBox();
			this.grdMain = new NGrid();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.groupByRow2 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.pnlMain.SuspendLayout();
			this.pnlBottomButtons.SuspendLayout();
			this.pnlOverrides.SuspendLayout();
			this.gbOveridePeriodic.SuspendLayout();
			this.pnlPeriodic.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudMonthlyChargeDay)).BeginInit();
			this.gbOverridePerDose.SuspendLayout();
			this.pnlPerDose.SuspendLayout();
			this.pnlPayerRates.SuspendLayout();
			this.grpPayer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlLeftSizable
			// 
			this.pnlLeftSizable.Size = new System.Drawing.Size(0, 465);
			// 
			// pnlRightSizable
			// 
			this.pnlRightSizable.Location = new System.Drawing.Point(786, 1);
			this.pnlRightSizable.Size = new System.Drawing.Size(0, 465);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlPayerRates);
			this.pnlMain.Controls.Add(this.pnlOverrides);
			this.pnlMain.Controls.Add(this.pnlBottomButtons);
			this.pnlMain.Location = new System.Drawing.Point(0, 1);
			this.pnlMain.Size = new System.Drawing.Size(786, 465);
			// 
			// pnlTopSizable
			// 
			this.pnlTopSizable.Size = new System.Drawing.Size(780, 1);
			// 
			// pnlBottomSizable
			// 
			this.pnlBottomSizable.Location = new System.Drawing.Point(0, 466);
			this.pnlBottomSizable.Size = new System.Drawing.Size(780, 1);
			// 
			// pnlBottomButtons
			// 
			this.pnlBottomButtons.AssociatedLabel = null;
			this.pnlBottomButtons.BackColor = System.Drawing.Color.Transparent;
			this.pnlBottomButtons.CanGrowHorizontally = false;
			this.pnlBottomButtons.CanGrowVertically = false;
			this.pnlBottomButtons.Controls.Add(this.btnClose);
			this.pnlBottomButtons.Controls.Add(this.btnSave);
			this.pnlBottomButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottomButtons.FixedHeight = 0;
			this.pnlBottomButtons.FixedWidth = 0;
			this.pnlBottomButtons.HeightFactor = 1;
			this.pnlBottomButtons.Location = new System.Drawing.Point(0, 423);
			this.pnlBottomButtons.Name = "pnlBottomButtons";
			this.pnlBottomButtons.Required = false;
			this.pnlBottomButtons.Size = new System.Drawing.Size(784, 40);
			this.pnlBottomButtons.TabIndex = 5;
			this.pnlBottomButtons.WidthFactor = 1;
			// 
			// btnClose
			// 
			this.btnClose.AssociatedLabel = null;
			this.btnClose.AssociatedMenuName = null;
			this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(696, 8);
			this.btnClose.Name = "btnClose";
			this.btnClose.Required = false;
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnSave
			// 
			this.btnSave.AssociatedLabel = null;
			this.btnSave.AssociatedMenuName = null;
			this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSave.Location = new System.Drawing.Point(617, 8);
			this.btnSave.Name = "btnSave";
			this.btnSave.Required = false;
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// pnlOverrides
			// 
			this.pnlOverrides.AssociatedLabel = null;
			this.pnlOverrides.BackColor = System.Drawing.Color.Transparent;
			this.pnlOverrides.CanGrowHorizontally = false;
			this.pnlOverrides.CanGrowVertically = false;
			this.pnlOverrides.Controls.Add(this.cbPeriodic);
			this.pnlOverrides.Controls.Add(this.cbPerDose);
			this.pnlOverrides.Controls.Add(this.gbOveridePeriodic);
			this.pnlOverrides.Controls.Add(this.gbOverridePerDose);
			this.pnlOverrides.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlOverrides.FixedHeight = 0;
			this.pnlOverrides.FixedWidth = 0;
			this.pnlOverrides.HeightFactor = 1;
			this.pnlOverrides.Location = new System.Drawing.Point(0, 311);
			this.pnlOverrides.Name = "pnlOverrides";
			this.pnlOverrides.Required = false;
			this.pnlOverrides.Size = new System.Drawing.Size(784, 112);
			this.pnlOverrides.TabIndex = 6;
			this.pnlOverrides.WidthFactor = 1;
			// 
			// cbPeriodic
			// 
			this.cbPeriodic.AssociatedLabel = null;
			this.cbPeriodic.AutoSize = true;
			this.cbPeriodic.BackColor = System.Drawing.Color.WhiteSmoke;
			this.cbPeriodic.IsDirty = false;
			this.cbPeriodic.Location = new System.Drawing.Point(294, 8);
			this.cbPeriodic.Name = "cbPeriodic";
			this.cbPeriodic.Required = false;
			this.cbPeriodic.Size = new System.Drawing.Size(220, 17);
			this.cbPeriodic.TabIndex = 2;
			this.cbPeriodic.Text = "Override Periodic Rate(s) for this Patient?";
			this.cbPeriodic.UseVisualStyleBackColor = false;
			this.cbPeriodic.CheckedChanged += new System.EventHandler(this.cbPeriodic_CheckedChanged);
			// 
			// cbPerDose
			// 
			this.cbPerDose.AssociatedLabel = null;
			this.cbPerDose.AutoSize = true;
			this.cbPerDose.BackColor = System.Drawing.Color.WhiteSmoke;
			this.cbPerDose.IsDirty = false;
			this.cbPerDose.Location = new System.Drawing.Point(14, 8);
			this.cbPerDose.Name = "cbPerDose";
			this.cbPerDose.Required = false;
			this.cbPerDose.Size = new System.Drawing.Size(226, 17);
			this.cbPerDose.TabIndex = 1;
			this.cbPerDose.Text = "Override Per Dose Rate(s) for this Patient?";
			this.cbPerDose.UseVisualStyleBackColor = false;
			this.cbPerDose.CheckedChanged += new System.EventHandler(this.cbPerDose_CheckedChanged);
			// 
			// gbOveridePeriodic
			// 
			this.gbOveridePeriodic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.gbOveridePeriodic.AssociatedLabel = null;
			this.gbOveridePeriodic.CanGrowHorizontally = false;
			this.gbOveridePeriodic.CanGrowVertically = false;
			this.gbOveridePeriodic.Controls.Add(this.pnlPeriodic);
			this.gbOveridePeriodic.FixedHeight = 0;
			this.gbOveridePeriodic.FixedWidth = 0;
			this.gbOveridePeriodic.HeightFactor = 1;
			this.gbOveridePeriodic.Location = new System.Drawing.Point(285, 9);
			this.gbOveridePeriodic.Name = "gbOveridePeriodic";
			this.gbOveridePeriodic.Required = false;
			this.gbOveridePeriodic.Size = new System.Drawing.Size(490, 100);
			this.gbOveridePeriodic.TabIndex = 3;
			this.gbOveridePeriodic.TabStop = false;
			this.gbOveridePeriodic.WidthFactor = 1;
			// 
			// pnlPeriodic
			// 
			this.pnlPeriodic.AssociatedLabel = null;
			this.pnlPeriodic.BackColor = System.Drawing.Color.Transparent;
			this.pnlPeriodic.CanGrowHorizontally = false;
			this.pnlPeriodic.CanGrowVertically = false;
			containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
			containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
			containerImage1.Image = null;
			containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Auto;
			containerImage1.Transparency = 50;
			this.pnlPeriodic.ContainerImage = containerImage1;
			this.pnlPeriodic.Controls.Add(this.nudMonthlyChargeDay);
			this.pnlPeriodic.Controls.Add(this.cboWeeklyChargeDOW);
			this.pnlPeriodic.Controls.Add(this.cboChargeOption);
			this.pnlPeriodic.Controls.Add(this.ntxtPeriodicTrdPrtyRate);
			this.pnlPeriodic.Controls.Add(this.ntxtPeriodicPatientRate);
			this.pnlPeriodic.Controls.Add(this.lblTrdPrtyRate);
			this.pnlPeriodic.Controls.Add(this.lblPeriodicPatRate);
			this.pnlPeriodic.Controls.Add(this.lblPeriodicChargeDay);
			this.pnlPeriodic.Controls.Add(this.lblPeriodicChargOpt);
			this.pnlPeriodic.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlPeriodic.FixedHeight = 0;
			this.pnlPeriodic.FixedWidth = 0;
			footerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
			footerImage1.Image = null;
			this.pnlPeriodic.FooterImage = footerImage1;
			this.pnlPeriodic.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
			this.pnlPeriodic.FooterVisible = false;
			this.pnlPeriodic.ForeColor = System.Drawing.Color.Black;
			headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.fill;
			headerImage1.Image = null;
			this.pnlPeriodic.HeaderImage = headerImage1;
			this.pnlPeriodic.HeaderText = "NPanelBase";
			this.pnlPeriodic.HeaderVisible = false;
			this.pnlPeriodic.HeightFactor = 1;
			this.pnlPeriodic.IsExpanded = true;
			this.pnlPeriodic.Location = new System.Drawing.Point(3, 27);
			this.pnlPeriodic.Name = "pnlPeriodic";
			this.pnlPeriodic.OriginalFooterVisible = false;
			this.pnlPeriodic.OriginalHeight = 0;
			this.pnlPeriodic.Required = false;
			this.pnlPeriodic.Size = new System.Drawing.Size(484, 70);
			containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
			containerStyle1.BaseColor = System.Drawing.Color.Transparent;
			containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
			containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
			containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
			containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(219)))));
			containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
			containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
			containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			containerStyle1.ForeColor = System.Drawing.Color.Black;
			containerStyle1.Shape = PureComponents.NicePanel.Shape.Rounded;
			panelStyle1.ContainerStyle = containerStyle1;
			panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
			panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
			panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
			panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Gradient;
			panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
			panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
			panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
			panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
			panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.HeaderSmall;
			panelStyle1.FooterStyle = panelHeaderStyle1;
			panelHeaderStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
			panelHeaderStyle4.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
			panelHeaderStyle4.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
			panelHeaderStyle4.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
			panelHeaderStyle4.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
			panelHeaderStyle4.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
			panelHeaderStyle4.FlashForeColor = System.Drawing.Color.White;
			panelHeaderStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			panelHeaderStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
			panelHeaderStyle4.Size = PureComponents.NicePanel.PanelHeaderSize.HeaderMedium;
			panelStyle1.HeaderStyle = panelHeaderStyle4;
			this.pnlPeriodic.Style = panelStyle1;
			this.pnlPeriodic.TabIndex = 1;
			this.pnlPeriodic.WidthFactor = 1;
			// 
			// nudMonthlyChargeDay
			// 
			this.nudMonthlyChargeDay.AssociatedLabel = null;
			this.nudMonthlyChargeDay.IsDirty = false;
			this.nudMonthlyChargeDay.Location = new System.Drawing.Point(108, 40);
			this.nudMonthlyChargeDay.Maximum = new decimal(new int[] {
            28,
            0,
            0,
            0});
			this.nudMonthlyChargeDay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudMonthlyChargeDay.Name = "nudMonthlyChargeDay";
			this.nudMonthlyChargeDay.Required = false;
			this.nudMonthlyChargeDay.Size = new System.Drawing.Size(100, 20);
			this.nudMonthlyChargeDay.TabIndex = 3;
			this.nudMonthlyChargeDay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// cboWeeklyChargeDOW
			// 
			this.cboWeeklyChargeDOW.AssociatedLabel = null;
			this.cboWeeklyChargeDOW.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboWeeklyChargeDOW.FormattingEnabled = true;
			this.cboWeeklyChargeDOW.IsDirty = false;
			this.cboWeeklyChargeDOW.Location = new System.Drawing.Point(107, 39);
			this.cboWeeklyChargeDOW.MaxDropDownItems = 3;
			this.cboWeeklyChargeDOW.Name = "cboWeeklyChargeDOW";
			this.cboWeeklyChargeDOW.Required = false;
			this.cboWeeklyChargeDOW.Size = new System.Drawing.Size(150, 21);
			this.cboWeeklyChargeDOW.TabIndex = 4;
			// 
			// cboChargeOption
			// 
			this.cboChargeOption.AssociatedLabel = null;
			this.cboChargeOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboChargeOption.FormattingEnabled = true;
			this.cboChargeOption.IsDirty = false;
			this.cboChargeOption.Location = new System.Drawing.Point(108, 10);
			this.cboChargeOption.Name = "cboChargeOption";
			this.cboChargeOption.Required = false;
			this.cboChargeOption.Size = new System.Drawing.Size(150, 21);
			this.cboChargeOption.TabIndex = 1;
			this.cboChargeOption.SelectedIndexChanged += new System.EventHandler(this.cboChargeOption_SelectedIndexChanged);
			// 
			// ntxtPeriodicTrdPrtyRate
			// 
			this.ntxtPeriodicTrdPrtyRate.AllowNegative = false;
			this.ntxtPeriodicTrdPrtyRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.ntxtPeriodicTrdPrtyRate.AssociatedLabel = null;
			this.ntxtPeriodicTrdPrtyRate.ForceDecimals = false;
			this.ntxtPeriodicTrdPrtyRate.HiddenText = "";
			this.ntxtPeriodicTrdPrtyRate.IsDirty = false;
			this.ntxtPeriodicTrdPrtyRate.Location = new System.Drawing.Point(373, 40);
			this.ntxtPeriodicTrdPrtyRate.MaxValue = 2147483647D;
			this.ntxtPeriodicTrdPrtyRate.MinValue = 0D;
			this.ntxtPeriodicTrdPrtyRate.Name = "ntxtPeriodicTrdPrtyRate";
			this.ntxtPeriodicTrdPrtyRate.NumberOfDecimalDigits = 2;
			this.ntxtPeriodicTrdPrtyRate.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Int;
			this.ntxtPeriodicTrdPrtyRate.Required = false;
			this.ntxtPeriodicTrdPrtyRate.ShowCutCopyPasteContextMenu = false;
			this.ntxtPeriodicTrdPrtyRate.Size = new System.Drawing.Size(84, 19);
			this.ntxtPeriodicTrdPrtyRate.TabIndex = 7;
			this.ntxtPeriodicTrdPrtyRate.UnderlineYOffset = 0;
			// 
			// ntxtPeriodicPatientRate
			// 
			this.ntxtPeriodicPatientRate.AllowNegative = false;
			this.ntxtPeriodicPatientRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.ntxtPeriodicPatientRate.AssociatedLabel = null;
			this.ntxtPeriodicPatientRate.ForceDecimals = false;
			this.ntxtPeriodicPatientRate.HiddenText = "";
			this.ntxtPeriodicPatientRate.IsDirty = false;
			this.ntxtPeriodicPatientRate.Location = new System.Drawing.Point(373, 13);
			this.ntxtPeriodicPatientRate.MaxValue = 2147483647D;
			this.ntxtPeriodicPatientRate.MinValue = 0D;
			this.ntxtPeriodicPatientRate.Name = "ntxtPeriodicPatientRate";
			this.ntxtPeriodicPatientRate.NumberOfDecimalDigits = 2;
			this.ntxtPeriodicPatientRate.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Int;
			this.ntxtPeriodicPatientRate.Required = false;
			this.ntxtPeriodicPatientRate.ShowCutCopyPasteContextMenu = false;
			this.ntxtPeriodicPatientRate.Size = new System.Drawing.Size(84, 19);
			this.ntxtPeriodicPatientRate.TabIndex = 5;
			this.ntxtPeriodicPatientRate.UnderlineYOffset = 0;
			// 
			// lblTrdPrtyRate
			// 
			this.lblTrdPrtyRate.AssociatedLabel = null;
			this.lblTrdPrtyRate.AutoSize = true;
			this.lblTrdPrtyRate.IsDataLabel = false;
			this.lblTrdPrtyRate.Location = new System.Drawing.Point(270, 43);
			this.lblTrdPrtyRate.Name = "lblTrdPrtyRate";
			this.lblTrdPrtyRate.Required = false;
			this.lblTrdPrtyRate.Size = new System.Drawing.Size(87, 13);
			this.lblTrdPrtyRate.TabIndex = 3;
			this.lblTrdPrtyRate.Text = "Third Party Rate:";
			// 
			// lblPeriodicPatRate
			// 
			this.lblPeriodicPatRate.AssociatedLabel = null;
			this.lblPeriodicPatRate.AutoSize = true;
			this.lblPeriodicPatRate.IsDataLabel = false;
			this.lblPeriodicPatRate.Location = new System.Drawing.Point(272, 16);
			this.lblPeriodicPatRate.Name = "lblPeriodicPatRate";
			this.lblPeriodicPatRate.Required = false;
			this.lblPeriodicPatRate.Size = new System.Drawing.Size(69, 13);
			this.lblPeriodicPatRate.TabIndex = 2;
			this.lblPeriodicPatRate.Text = "Patient Rate:";
			// 
			// lblPeriodicChargeDay
			// 
			this.lblPeriodicChargeDay.AssociatedLabel = null;
			this.lblPeriodicChargeDay.AutoSize = true;
			this.lblPeriodicChargeDay.IsDataLabel = false;
			this.lblPeriodicChargeDay.Location = new System.Drawing.Point(9, 40);
			this.lblPeriodicChargeDay.Name = "lblPeriodicChargeDay";
			this.lblPeriodicChargeDay.Required = false;
			this.lblPeriodicChargeDay.Size = new System.Drawing.Size(66, 13);
			this.lblPeriodicChargeDay.TabIndex = 1;
			this.lblPeriodicChargeDay.Text = "Charge Day:";
			// 
			// lblPeriodicChargOpt
			// 
			this.lblPeriodicChargOpt.AssociatedLabel = null;
			this.lblPeriodicChargOpt.AutoSize = true;
			this.lblPeriodicChargOpt.IsDataLabel = false;
			this.lblPeriodicChargOpt.Location = new System.Drawing.Point(9, 13);
			this.lblPeriodicChargOpt.Name = "lblPeriodicChargOpt";
			this.lblPeriodicChargOpt.Required = false;
			this.lblPeriodicChargOpt.Size = new System.Drawing.Size(78, 13);
			this.lblPeriodicChargOpt.TabIndex = 0;
			this.lblPeriodicChargOpt.Text = "Charge Option:";
			// 
			// gbOverridePerDose
			// 
			this.gbOverridePerDose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.gbOverridePerDose.AssociatedLabel = null;
			this.gbOverridePerDose.CanGrowHorizontally = false;
			this.gbOverridePerDose.CanGrowVertically = false;
			this.gbOverridePerDose.Controls.Add(this.pnlPerDose);
			this.gbOverridePerDose.FixedHeight = 0;
			this.gbOverridePerDose.FixedWidth = 0;
			this.gbOverridePerDose.HeightFactor = 1;
			this.gbOverridePerDose.Location = new System.Drawing.Point(6, 9);
			this.gbOverridePerDose.Name = "gbOverridePerDose";
			this.gbOverridePerDose.Required = false;
			this.gbOverridePerDose.Size = new System.Drawing.Size(270, 100);
			this.gbOverridePerDose.TabIndex = 2;
			this.gbOverridePerDose.TabStop = false;
			this.gbOverridePerDose.WidthFactor = 1;
			// 
			// pnlPerDose
			// 
			this.pnlPerDose.AssociatedLabel = null;
			this.pnlPerDose.BackColor = System.Drawing.Color.Transparent;
			this.pnlPerDose.CanGrowHorizontally = false;
			this.pnlPerDose.CanGrowVertically = false;
			containerImage2.Alignment = System.Drawing.ContentAlignment.BottomRight;
			containerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
			containerImage2.Image = null;
			containerImage2.Size = PureComponents.NicePanel.ContainerImageSize.Auto;
			containerImage2.Transparency = 50;
			this.pnlPerDose.ContainerImage = containerImage2;
			this.pnlPerDose.Controls.Add(this.ntxtPerDoseThrdPrtyPatRate);
			this.pnlPerDose.Controls.Add(this.lblPerDoseThrdPrtyRate);
			this.pnlPerDose.Controls.Add(this.lblPerDosePatRate);
			this.pnlPerDose.Controls.Add(this.ntxtPerDosePatRate);
			this.pnlPerDose.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlPerDose.FixedHeight = 0;
			this.pnlPerDose.FixedWidth = 0;
			footerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
			footerImage2.Image = null;
			this.pnlPerDose.FooterImage = footerImage2;
			this.pnlPerDose.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
			this.pnlPerDose.FooterVisible = false;
			this.pnlPerDose.ForeColor = System.Drawing.Color.Black;
			headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.fill;
			headerImage2.Image = null;
			this.pnlPerDose.HeaderImage = headerImage2;
			this.pnlPerDose.HeaderText = "NPanelBase";
			this.pnlPerDose.HeaderVisible = false;
			this.pnlPerDose.HeightFactor = 1;
			this.pnlPerDose.IsExpanded = true;
			this.pnlPerDose.Location = new System.Drawing.Point(3, 27);
			this.pnlPerDose.Name = "pnlPerDose";
			this.pnlPerDose.OriginalFooterVisible = false;
			this.pnlPerDose.OriginalHeight = 0;
			this.pnlPerDose.Required = false;
			this.pnlPerDose.Size = new System.Drawing.Size(264, 70);
			containerStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
			containerStyle2.BaseColor = System.Drawing.Color.Transparent;
			containerStyle2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
			containerStyle2.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
			containerStyle2.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
			containerStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(219)))));
			containerStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
			containerStyle2.FlashItemBackColor = System.Drawing.Color.Red;
			containerStyle2.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			containerStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			containerStyle2.ForeColor = System.Drawing.Color.Black;
			containerStyle2.Shape = PureComponents.NicePanel.Shape.Rounded;
			panelStyle2.ContainerStyle = containerStyle2;
			panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
			panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
			panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
			panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Gradient;
			panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
			panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
			panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
			panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
			panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.HeaderSmall;
			panelStyle2.FooterStyle = panelHeaderStyle2;
			panelHeaderStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
			panelHeaderStyle3.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
			panelHeaderStyle3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
			panelHeaderStyle3.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
			panelHeaderStyle3.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
			panelHeaderStyle3.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
			panelHeaderStyle3.FlashForeColor = System.Drawing.Color.White;
			panelHeaderStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			panelHeaderStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
			panelHeaderStyle3.Size = PureComponents.NicePanel.PanelHeaderSize.HeaderMedium;
			panelStyle2.HeaderStyle = panelHeaderStyle3;
			this.pnlPerDose.Style = panelStyle2;
			this.pnlPerDose.TabIndex = 0;
			this.pnlPerDose.WidthFactor = 1;
			// 
			// ntxtPerDoseThrdPrtyPatRate
			// 
			this.ntxtPerDoseThrdPrtyPatRate.AllowNegative = false;
			this.ntxtPerDoseThrdPrtyPatRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.ntxtPerDoseThrdPrtyPatRate.AssociatedLabel = null;
			this.ntxtPerDoseThrdPrtyPatRate.ForceDecimals = false;
			this.ntxtPerDoseThrdPrtyPatRate.HiddenText = "";
			this.ntxtPerDoseThrdPrtyPatRate.IsDirty = false;
			this.ntxtPerDoseThrdPrtyPatRate.Location = new System.Drawing.Point(138, 38);
			this.ntxtPerDoseThrdPrtyPatRate.MaxValue = 2147483647D;
			this.ntxtPerDoseThrdPrtyPatRate.MinValue = 0D;
			this.ntxtPerDoseThrdPrtyPatRate.Name = "ntxtPerDoseThrdPrtyPatRate";
			this.ntxtPerDoseThrdPrtyPatRate.NumberOfDecimalDigits = 2;
			this.ntxtPerDoseThrdPrtyPatRate.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Int;
			this.ntxtPerDoseThrdPrtyPatRate.Required = false;
			this.ntxtPerDoseThrdPrtyPatRate.ShowCutCopyPasteContextMenu = false;
			this.ntxtPerDoseThrdPrtyPatRate.Size = new System.Drawing.Size(64, 19);
			this.ntxtPerDoseThrdPrtyPatRate.TabIndex = 3;
			this.ntxtPerDoseThrdPrtyPatRate.UnderlineYOffset = 0;
			// 
			// lblPerDoseThrdPrtyRate
			// 
			this.lblPerDoseThrdPrtyRate.AssociatedLabel = null;
			this.lblPerDoseThrdPrtyRate.AutoSize = true;
			this.lblPerDoseThrdPrtyRate.IsDataLabel = false;
			this.lblPerDoseThrdPrtyRate.Location = new System.Drawing.Point(22, 40);
			this.lblPerDoseThrdPrtyRate.Name = "lblPerDoseThrdPrtyRate";
			this.lblPerDoseThrdPrtyRate.Required = false;
			this.lblPerDoseThrdPrtyRate.Size = new System.Drawing.Size(87, 13);
			this.lblPerDoseThrdPrtyRate.TabIndex = 3;
			this.lblPerDoseThrdPrtyRate.Text = "Third Party Rate:";
			// 
			// lblPerDosePatRate
			// 
			this.lblPerDosePatRate.AssociatedLabel = null;
			this.lblPerDosePatRate.AutoSize = true;
			this.lblPerDosePatRate.IsDataLabel = false;
			this.lblPerDosePatRate.Location = new System.Drawing.Point(22, 13);
			this.lblPerDosePatRate.Name = "lblPerDosePatRate";
			this.lblPerDosePatRate.Required = false;
			this.lblPerDosePatRate.Size = new System.Drawing.Size(69, 13);
			this.lblPerDosePatRate.TabIndex = 1;
			this.lblPerDosePatRate.Text = "Patient Rate:";
			// 
			// ntxtPerDosePatRate
			// 
			this.ntxtPerDosePatRate.AllowNegative = false;
			this.ntxtPerDosePatRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.ntxtPerDosePatRate.AssociatedLabel = null;
			this.ntxtPerDosePatRate.ForceDecimals = false;
			this.ntxtPerDosePatRate.HiddenText = "";
			this.ntxtPerDosePatRate.IsDirty = false;
			this.ntxtPerDosePatRate.Location = new System.Drawing.Point(138, 12);
			this.ntxtPerDosePatRate.MaxValue = 2147483647D;
			this.ntxtPerDosePatRate.MinValue = 0D;
			this.ntxtPerDosePatRate.Name = "ntxtPerDosePatRate";
			this.ntxtPerDosePatRate.NumberOfDecimalDigits = 2;
			this.ntxtPerDosePatRate.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Int;
			this.ntxtPerDosePatRate.Required = false;
			this.ntxtPerDosePatRate.ShowCutCopyPasteContextMenu = false;
			this.ntxtPerDosePatRate.Size = new System.Drawing.Size(64, 19);
			this.ntxtPerDosePatRate.TabIndex = 1;
			this.ntxtPerDosePatRate.UnderlineYOffset = 0;
			// 
			// pnlPayerRates
			// 
			this.pnlPayerRates.AssociatedLabel = null;
			this.pnlPayerRates.BackColor = System.Drawing.Color.Transparent;
			this.pnlPayerRates.CanGrowHorizontally = false;
			this.pnlPayerRates.CanGrowVertically = true;
			this.pnlPayerRates.Controls.Add(this.grpPayer);
			this.pnlPayerRates.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPayerRates.FixedHeight = 0;
			this.pnlPayerRates.FixedWidth = 0;
			this.pnlPayerRates.HeightFactor = 1;
			this.pnlPayerRates.Location = new System.Drawing.Point(0, 0);
			this.pnlPayerRates.Name = "pnlPayerRates";
			this.pnlPayerRates.Required = false;
			this.pnlPayerRates.Size = new System.Drawing.Size(784, 311);
			this.pnlPayerRates.TabIndex = 7;
			this.pnlPayerRates.WidthFactor = 1;
			// 
			// grpPayer
			// 
			this.grpPayer.AssociatedLabel = null;
			this.grpPayer.CanGrowHorizontally = false;
			this.grpPayer.CanGrowVertically = true;
			this.grpPayer.Controls.Add(this.grdMain);
			this.grpPayer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpPayer.FixedHeight = 0;
			this.grpPayer.FixedWidth = 0;
			this.grpPayer.HeightFactor = 1;
			this.grpPayer.Location = new System.Drawing.Point(0, 0);
			this.grpPayer.Name = "grpPayer";
			this.grpPayer.Required = false;
			this.grpPayer.Size = new System.Drawing.Size(784, 311);
			this.grpPayer.TabIndex = 0;
			this.grpPayer.TabStop = false;
			this.grpPayer.Text = "Default Payer/Rate Groups";
			this.grpPayer.WidthFactor = 1;
			// 
			// grdMain
			// 
			this.grdMain.AllowCellNavigation = false;
			this.grdMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdMain.DataRowTemplate = this.dataRowTemplate1;
			this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdMain.FixedColumnSplitter.Visible = false;
			this.grdMain.FixedHeaderRows.Add(this.groupByRow2);
			this.grdMain.FixedHeaderRows.Add(this.columnManagerRow1);
			this.grdMain.Location = new System.Drawing.Point(3, 16);
			this.grdMain.Name = "grdMain";
			this.grdMain.ReadOnly = true;
			this.grdMain.ReportStyle.HeaderRow.RowHeightExpansion = Xceed.Grid.Reporting.RowHeightExpansion.FitNearest;
			this.grdMain.RowSelectorPane.Visible = false;
			this.grdMain.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.grdMain.Size = new System.Drawing.Size(778, 292);
			this.grdMain.TabIndex = 0;
			this.grdMain.SelectedRowsChanged += new System.EventHandler(this.grdMain_SelectedRowsChanged);
			// 
			// BillingBasicChargeInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "BillingBasicChargeInfo";
			this.Size = new System.Drawing.Size(780, 467);
			this.pnlMain.ResumeLayout(false);
			this.pnlBottomButtons.ResumeLayout(false);
			this.pnlOverrides.ResumeLayout(false);
			this.pnlOverrides.PerformLayout();
			this.gbOveridePeriodic.ResumeLayout(false);
			this.pnlPeriodic.ResumeLayout(false);
			this.pnlPeriodic.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudMonthlyChargeDay)).EndInit();
			this.gbOverridePerDose.ResumeLayout(false);
			this.pnlPerDose.ResumeLayout(false);
			this.pnlPerDose.PerformLayout();
			this.pnlPayerRates.ResumeLayout(false);
			this.grpPayer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
