/*
 * A Windows Forms child document that prepares daily pour doses. It moves measured amounts from
 * bulk bottles into new units by calling the stored procedure inv_transfer_bulk_to_new_unit_p
 * through RemoteDataAccessServiceWrapper. Display must run first: it reads permissions and pump
 * settings, creates oSplitInventory and loads the combos, open bottles and bulk bottle collection
 * that the prepare methods later read. PrepareUnits makes one unit per SingleDose.
 * PreparedailyPour makes one transfer, using a source string that BuildSourceInfoString builds
 * from oSplitInventory and the split bottle IDs. Both methods store the IDs the procedure returns
 * in sAddedIDList.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Core.Shared;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.Bulk;

using Janus.Windows.Schedule;
using Xceed.Grid;
using Xceed.Editors.Description;
using Tortara.Framework.WebAPI.Opio.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Solsalio.Common.Forms;
using SplitInventory = Tortara.Framework.WebAPI.Inventory.Shared.SplitInventory;
using SingleDose = Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose;
using SingleDoseCollection = Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDoseCollection;

namespace Solsalio.Client
{
    // Class : PrepareDailyPour
    // Description : Implements the form to prepare Daily pour / pump prepared Daily Pour.
    internal partial class PrepareDailyPour : MethCenteredSDIChildDoc, ISolsalioForm
	{
		private Tortara.Framework.Controls.NPanel pnlTop;
		private Tortara.Framework.Controls.NStandardCombo cboDoseType;
		private Tortara.Framework.Controls.NLabel lblTopDoseType;
		private Tortara.Framework.Controls.NStandardCombo cboDrugType;
		private Tortara.Framework.Controls.NLabel lblTopDrugType;
		private Tortara.Framework.Controls.NStandardCombo cboBulkType;
		private Tortara.Framework.Controls.NLabel lblBulkType;
		private Tortara.Framework.Controls.NPanel pnlBottom;
		private Tortara.Framework.Controls.NButton btnClose;
		private Tortara.Framework.Controls.NPanel pnlSelection;
		private Tortara.Framework.Controls.NCheckBox chkIncludeInhouseDose;
		private Tortara.Framework.Controls.NLabel lblStartDate;
		private Tortara.Framework.Controls.NGroupBox grpDateSelection;
		private Tortara.Framework.Controls.NJanusCalendar dteStartDate;
		private Tortara.Framework.Controls.NJanusCalendar dteEndDate;
		private Tortara.Framework.Controls.NLabel lblEndDate;
		private Tortara.Framework.Controls.NNicePanel pnlDetails;
		private Tortara.Framework.Controls.NLabel lblUnitDoseType;
		private Tortara.Framework.Controls.NJanusCalendar dteExpirationDate;
		private Tortara.Framework.Controls.NLabel lblTotalAddedValue;
		private Tortara.Framework.Controls.NNumericTextBox txtTotalamount;
		private Tortara.Framework.Controls.NLabel lblTotalAmount;
		private Tortara.Framework.Controls.NNumericTextBox txtNoOfUnits;
		private Tortara.Framework.Controls.NLabel lblNoOfUnits;
		private Tortara.Framework.Controls.NLabel lblExpirationDate;
		private Tortara.Framework.Controls.NLabel lblAssignPatient;
		private Tortara.Framework.Controls.NLabel lblTotalAdded;
		private Tortara.Framework.Controls.NButton btnPrintDoseLabels;
		private Tortara.Framework.Controls.NButton btnPreparebyHand;
		private Tortara.Framework.Controls.NButton btnPreparebyPump;
		private Solsalio.Controls.SplitInventoryBreakdownCtrl ctrlSplitInventoryBreakdown;
		private Tortara.Framework.Controls.NSimpleTextBox txtPatientId;
		private Tortara.Framework.Controls.NButton btnRefresh;
		private Tortara.Framework.Controls.NButton btnRxLabels;
		private Tortara.Framework.Controls.NStandardCombo cboUnitDoseType;
		private Tortara.Framework.Controls.NButton btnShowFlags;
		private Tortara.Framework.Controls.NPanel pnlTotals;
		private bool bLoading;
		private CurrencyManager cm;
		private SplitInventory oSplitInventory;
		private BulkBottleInfoCollection bcCollection;
		/// <summary>
		/// Only the third flag has an explicit initializer, but all three bool fields start as
		/// false either way.
		/// </summary>
		private bool mbNeedPrimarySplitBulkBottle, mbNeedSecondarySplitBulkBottle, mbNeedThirdSplitBulkBottle = false;
		/// <summary>
		/// Split bottle IDs placed into the source string by BuildSourceInfoString;
		/// PreparedailyPour sets all three back to 0 after a successful transfer.
		/// </summary>
		private long mlPrimarySplitBottleId, mlSecondarySplitBottleId, mlThirdSplitBottleId;
		private bool mbDisplayTakeOnDate;
		private bool mbDisplayDispenseDate;
		private bool mbraiseEvent;
		private ColumnInfo[] columnInfo;
		private int gridColumnCount;
		/// <summary>
		/// True only when Zing is configured and both the selected drug type and the selected dose
		/// type equal the configured Zing IDs.
		/// </summary>
		private bool ZingDosing
		{
			get { return AppSettings.ZingIsConfigured && CurrentDrugAndDoseMatchZing(); }
		}

		private bool CurrentDrugAndDoseMatchZing()
		{
			// Convert.ToInt16 throws for non-numeric or out-of-range selected values, and those
			// cases count as no match. A null selection converts to 0 and is then compared like
			// any other value.
			try
			{
				return AppSettings.ZingDrugTypeID == Convert.ToInt16(cboDrugType.SelectedValue) && AppSettings.ZingDoseTypeID == Convert.ToInt16(cboDoseType.SelectedValue);
			}
			catch (Exception)
			{
				return false;
			}
		}

		// Declarations
		private bool _sort = true;

        /// <summary>
        /// Recorded together with each method's name in the TortaraException call stacks built by
        /// the catch blocks below.
        /// </summary>
        private string CLASS_NAME = "PrepareDailyPour";
		/// <summary>
		/// Semicolon-separated IDs from output parameter 15 of the transfer procedure, for example
		/// "101;102" after two successful doses in PrepareUnits.
		/// </summary>
		private string sAddedIDList = "";
        private SchedEventItemInfoCollection SchedEventItemInfoCollections = new SchedEventItemInfoCollection();
		private int miDoseType1;
		private int miDrugType1;
		private int miDoseType2;
		private int miDrugType2;
		private bool bUsePump = true;
		private bool bUsePump2 = true;
		private bool bWorkstationUsePump = true;
		private bool bWorkstationUsePump2 = true;
		/// <summary>
		/// Starts true and is replaced in Display by the save permission check; when it is false,
		/// both prepare buttons are disabled.
		/// </summary>
		private bool mbHasPreparePermission = true;
		private Tortara.Framework.Controls.NPanel pnlGrid;
		private Tortara.Framework.Controls.NGrid grdDailyPour;
		private DataRow dataRowTemplate2;
		private GroupByRow groupByRow1;
		private ColumnManagerRow columnManagerRow2;
		private SingleDoseCollection moSingleDoseCollection;
		private CodeTable ctCodeTables;
		private Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense oInventoryDispense;
		private Tortara.Framework.WebAPI.Shared.FlagCollection FlagsCollection;
		private Tortara.Framework.Controls.NLabel lblmgs1;
		private Tortara.Framework.Controls.NLabel nLabel1;
        private Tortara.Framework.Controls.NLabel lblRequired;
		private bool mbAutoMoveToNextRow;
		private System.ComponentModel.IContainer components;

        public PrepareDailyPour()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private Tortara.Framework.Controls.NLabel lblPhaseType;
		private Tortara.Framework.Controls.NStandardCombo cboPhaseType;
		private Tortara.Framework.Controls.NCheckBox chkIncludeNeedZero;
		private Tortara.Framework.Controls.NLabel lblTotals;
		private Tortara.Framework.Controls.NButton btnBagLabels;
		private Tortara.Framework.Controls.NStandardCombo cboSiteFilter;
		private Tortara.Framework.Controls.NLabel nLabel2;
		private Tortara.Framework.Controls.NLabel lblDoseTypeAmt3;
		private System.Windows.Forms.ProgressBar pbDoseType1;
		private System.Windows.Forms.ProgressBar pbDoseType2;
		private Tortara.Framework.Controls.NLabel lblDoseTypeAmt2;
		private System.Windows.Forms.ProgressBar pbDoseType3;
		private Tortara.Framework.Controls.NLabel lblDoseTypeDesc1;
		private Tortara.Framework.Controls.NLabel lblDoseTypeAmt1;
		private Tortara.Framework.Controls.NLabel lblDoseTypeDesc2;
		private Tortara.Framework.Controls.NLabel lblDoseTypeDesc3;

		private Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense inventoryDispense;
		private Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense MaininventoryDispense;
        private NGroupBox nGroupBox1;
        private NButton btnZingSelected;
        private NButton btnZingCancel;
        private NButton btnZingBatch;
        private BatchPumpDispense BatchPumpDispenseForm;
		private OpenBottleCollection _openBottleCollection;

        /// <summary>
        /// Sets the in-house dose checkbox from the current InventoryDispense. It checks the box
        /// only when iInhouseDispenseUnitType equals 2, and leaves the box as it is while
        /// oInventoryDispense is null, which is the case until Display creates it.
        /// </summary>
        private void AutoSelectDisplayInHouseUnits()
		{
			string CURRENT_METHOD_NAME = "AutoSelectDisplayInHouseUnits";
			try
			{
				if (oInventoryDispense != null)
				{
					if (oInventoryDispense.iInhouseDispenseUnitType == 2)
						chkIncludeInhouseDose.Checked = true;
					else
						chkIncludeInhouseDose.Checked = false;
				}
			}
			catch (TortaraException errException)
			{
				// A TortaraException gets this class and method added to its call stack and is
				// thrown again. Every other exception is wrapped in a new TortaraException
				// carrying the same two names, and the other methods here follow the same pattern.
				errException.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
				throw errException;
			}
			catch (Microsoft.Data.SqlClient.SqlException errException)
			{
				throw new TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, errException);
			}
			catch (System.Exception errException)
			{
				throw new TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, errException);
			}
		}

		/// <summary>
		/// Runs one transfer for each dose, each for a single unit of that dose's amount, drug
		/// type, dose type, patient and dose date, all drawing on the same psSourceInfo. An empty
		/// collection returns true and leaves sAddedIDList empty.
		/// </summary>
		public bool PrepareUnits(SingleDoseCollection poSingleDoseCollection, string psSourceInfo)
		{
			string CURRENT_METHOD_NAME = "PrepareUnits(SingleDoseCollection poSingleDoseCollection)";
			try
			{
				bool result = true;
				this.Cursor = Cursors.WaitCursor;
				// Cleared first, so the list holds only IDs from this call.
				sAddedIDList = "";

				foreach (SingleDose singleDose in poSingleDoseCollection)
				{
					// The expiration date and site come from the form's controls, so every dose in
					// the collection shares them.
					object expirationDate = dteExpirationDate.BindableValue;
					int siteID = Convert.ToInt32(cboSiteFilter.SelectedValue);

					// Task.Run(...).Result blocks until the remote call finishes. A failure
					// surfaces as an AggregateException, which the System.Exception handler wraps.
					var ssResult = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(
						"inv_transfer_bulk_to_new_unit_p",
						siteID,
						2,
						singleDose.DrugTypeId,
						singleDose.PrimaryDoseTypeId,
						psSourceInfo,
						1,
						singleDose.DoseAmount,
						singleDose.PatientID,
						expirationDate,
						singleDose.DoseDate,
						MainSDIForm.appObject.UserID,
						MainSDIForm.appObject.MachineName,
						"",
						0,
						0,
						""
						)).Result;

					// Output parameter 14 is the status. A negative status marks the result as
					// failed, but the loop goes on with the remaining doses, and the failed dose
					// adds no ID.
					if (int.Parse(ssResult[14].Value.ToString()) < 0)
					{
						result = false;
					}
					else
					{
						// The first ID is stored without a separator. Later IDs are appended after
						// ";", so returned IDs 101 then 102 give "101;102".
						if (sAddedIDList.CompareTo("") == 0)
						{
							sAddedIDList = ssResult[15].Value.ToString();
						}
						else
						{
							sAddedIDList = sAddedIDList + ";" + ssResult[15].Value.ToString();
						}

						// An earlier failure is carried forward, so the return value is false
						// when any dose in the collection failed.
					}
				}
				return result;
			}
			catch (TortaraException errException)
			{
				errException.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
				throw errException;
			}
			catch (Microsoft.Data.SqlClient.SqlException errException)
			{
				throw new TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, errException);
			}
			catch (System.Exception errException)
			{
				throw new TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, errException);
			}
		}

		/// <summary>
		/// Performs a single transfer for piNoofUnits units of pdblAmount from the bottles
		/// described by oSplitInventory. On success it replaces sAddedIDList with the returned IDs.
		/// </summary>
		public void PreparedailyPour(int piNoofUnits,
										double pdblAmount,
										string psComments,
										DateTime pdteExpirationDate,
										int piPatientId,
										DateTime pdteDispenseDate)
		{
			string CURRENT_METHOD_NAME = "PreparedailyPour";
			try
			{
				// The source string includes the current split bottle IDs, which are cleared only
				// after the transfer succeeds.
				string sSourceInfo = BuildSourceInfoString(oSplitInventory, mlPrimarySplitBottleId, mlSecondarySplitBottleId, mlThirdSplitBottleId);
				int siteID = Convert.ToInt32(cboSiteFilter.SelectedValue);

				// Uses the same procedure and argument order as PrepareUnits, with the drug and
				// dose types taken from oSplitInventory instead of from a SingleDose.
				var ssResult = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(
						"inv_transfer_bulk_to_new_unit_p",
						siteID,
						2,
						oSplitInventory.DrugTypeId,
						oSplitInventory.PrimaryDoseTypeId,
						sSourceInfo,
						piNoofUnits,
						pdblAmount,
						piPatientId,
						pdteExpirationDate,
						pdteDispenseDate,
						MainSDIForm.appObject.UserID,
						MainSDIForm.appObject.MachineName,
						"",
						0,
						0,
						""
						)).Result;

				// A negative status in output parameter 14 raises an error, and otherwise the
				// returned ID list replaces any earlier one.
				int iStatus = int.Parse(ssResult[14].Value.ToString());
				// The plain Exception thrown here is caught by the System.Exception handler below
				// and reaches the caller as a TortaraException.
				if (iStatus < 0)
					throw new Exception("inv_transfer_bulk_to_new_unit_p returned status " + iStatus.ToString());
				sAddedIDList = ssResult[15].Value.ToString();

				// Reached only after a non-negative status. A failed transfer leaves the split
				// bottle IDs in place, so another attempt builds the same source string.
				mlPrimarySplitBottleId = 0;
				mlSecondarySplitBottleId = 0;
				mlThirdSplitBottleId = 0;
            }
			catch (TortaraException errException)
			{
				errException.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
				throw errException;
			}
			catch (Microsoft.Data.SqlClient.SqlException errException)
			{
				throw new TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, errException);
			}
			catch (System.Exception errException)
			{
				throw new TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, errException);
			}
		}

		/// <summary>
		/// Builds up to three "bottle-amount" entries joined by ";". An entry takes the form
		/// "bottle,split-amount" when a split bottle ID is above 0. Example: primary bottle 12 with
		/// amount 30 and no split, then secondary bottle 15 with amount 20 and split 7, gives
		/// "12-30;15,7-20".
		/// </summary>
		private string BuildSourceInfoString(SplitInventory poSplitInventory, long plPrimarySplitBottleId, long plSecondarySplitBottleId, long plThirdSplitBottleId)
		{
			string CURRENT_METHOD_NAME = "BuildSourceInfoString";
			try
			{
				// The result stays empty when no source has both a positive amount and a positive
				// bottle ID.
				string sSourceBulkBottleInfo = "";
				// Primary source bulk bottle
				if ((poSplitInventory.PrimaryAmount > 0) && (poSplitInventory.PrimarySourceBulkBottleId > 0))
				{
					// The conditions read poSplitInventory, while the IDs and amounts are read
					// from the oSplitInventory field. The only call here passes that field, so
					// both refer to the same object.
					if (plPrimarySplitBottleId > 0)
						sSourceBulkBottleInfo = oSplitInventory.PrimarySourceBulkBottleId.ToString() + "," + plPrimarySplitBottleId.ToString() + "-" + oSplitInventory.PrimaryAmount.ToString();
					else
						sSourceBulkBottleInfo = oSplitInventory.PrimarySourceBulkBottleId.ToString() + "-" + oSplitInventory.PrimaryAmount.ToString();
				}
				// Secondary source bulk bottle
				if ((poSplitInventory.SecondaryAmount > 0) && (poSplitInventory.SecondarySourceBulkBottleId > 0))
				{
					// A separator is added only when an earlier entry exists, so the string never
					// starts with ";".
					if (sSourceBulkBottleInfo.Length > 0)
						sSourceBulkBottleInfo += ";";

					if (plSecondarySplitBottleId > 0)
						sSourceBulkBottleInfo += oSplitInventory.SecondarySourceBulkBottleId.ToString() + "," + plSecondarySplitBottleId.ToString() + "-" + oSplitInventory.SecondaryAmount.ToString();
					else
						sSourceBulkBottleInfo += oSplitInventory.SecondarySourceBulkBottleId.ToString() + "-" + oSplitInventory.SecondaryAmount.ToString();
				}
				// Third source bulk bottle
				if ((poSplitInventory.ThirdAmount > 0) && (poSplitInventory.ThirdSourceBulkBottleId > 0))
				{
					if (sSourceBulkBottleInfo.Length > 0)
						sSourceBulkBottleInfo += ";";

					if (plThirdSplitBottleId > 0)
						sSourceBulkBottleInfo += oSplitInventory.ThirdSourceBulkBottleId.ToString() + "," + plThirdSplitBottleId.ToString() + "-" + oSplitInventory.ThirdAmount.ToString();
					else
						sSourceBulkBottleInfo += oSplitInventory.ThirdSourceBulkBottleId.ToString() + "-" + oSplitInventory.ThirdAmount.ToString();
				}
				// Entries always appear in primary, secondary, third order, and any source that is
				// skipped leaves no empty slot.
				return sSourceBulkBottleInfo;
			}
			catch (TortaraException errException)
			{
				errException.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
				throw errException;
			}
			catch (Microsoft.Data.SqlClient.SqlException errException)
			{
				throw new TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, errException);
			}
			catch (System.Exception errException)
			{
				throw new TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, errException);
			}
		}

		/// <summary>
		/// Prepares the form before it is shown. The main panel stays hidden while settings, lists,
		/// bottles and collections load, and InitForm runs last, just before Show.
		/// </summary>
		public override void Display(params string[] arguments)
		{
			string CURRENT_METHOD_NAME = "Display()";
			try
			{
				pnlMain.Visible = false;
				MainSDIForm = (MainForm)this.SdiParent;
				ctCodeTables = MainSDIForm.appObject.CodeTables;
                // The save permission decides whether pump settings are read at all; without it,
                // both prepare buttons are disabled.
                mbHasPreparePermission = MainSDIForm.appObject.SecurityAccessCollection.HasSavePermission(1, 108);
				mbAutoMoveToNextRow = MainSDIForm.appObject.Preferences.GetBoolPreference("AutoMoveToNextRowOnPDP");
				if (mbHasPreparePermission)
				{
					bUsePump = AppSettings.UsePump1;
					bUsePump2 = AppSettings.UsePump2;

					// Each workstation flag is read from the same AppSettings value as its
					// matching pump flag, so every pair agrees.
					bWorkstationUsePump2 = Convert.ToBoolean(AppSettings.UsePump2);
					bWorkstationUsePump = Convert.ToBoolean(AppSettings.UsePump1);

					// With neither pump in use, the pump button is hidden.
					if (bUsePump == false && bUsePump2 == false)
					{
						btnPreparebyPump.Visible = false;
					}
					else
					{
						// Both pump branches load the same pump 1 and pump 2 dose and drug types
						// and show the pump button.
						if (bUsePump == true && bWorkstationUsePump == true)
						{
							miDoseType1 = AppSettings.Pump1DoseTypeId; miDrugType1 = AppSettings.Pump1DrugTypeId; miDoseType2 = AppSettings.Pump2DoseTypeId; miDrugType2 = AppSettings.Pump2DrugTypeId;
							btnPreparebyPump.Visible = true;
						}
						else if (bUsePump2 == true && bWorkstationUsePump2 == true)
						{
							miDoseType1 = AppSettings.Pump1DoseTypeId; miDrugType1 = AppSettings.Pump1DrugTypeId; miDoseType2 = AppSettings.Pump2DoseTypeId; miDrugType2 = AppSettings.Pump2DrugTypeId;
							btnPreparebyPump.Visible = true;
						}
						else
						{
							btnPreparebyPump.Enabled = false;
						}
					}
				}
				else
				{
					btnPreparebyHand.Enabled = btnPreparebyPump.Enabled = false;
				}
				oInventoryDispense = new Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense();

				// Loaded before the lists and combos, so the open bottles are ready when
				// LoadListsAndCombos runs.
				_openBottleCollection = MainSDIForm.LoadOpenBottleCollection("");

				LoadListsAndCombos();

				// The site ID is read from cboSiteFilter after LoadListsAndCombos runs, so that
				// call's selection decides the site used for the split inventory.
				oSplitInventory = new SplitInventory(Convert.ToInt32(cboSiteFilter.SelectedValue));
				RetrieveBottles();

				FlagsCollection = new Tortara.Framework.WebAPI.Shared.FlagCollection();
				// Gets the bulk bottles for this machine's name, blocking until the service
				// returns.
				bcCollection = Task.Run(() => BulkBottleInfoServiceWrapper.GetBulkBottleCollection(MainSDIForm.appObject.MachineName)).Result;

				IsInventoryAware = true;
				IsDoseInfoAware = true;
				InitForm();
				this.Show();
			}
			catch (TortaraException errException)
			{
				errException.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
				throw errException;
			}
			catch (Microsoft.Data.SqlClient.SqlException errException)
			{
				throw new TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, errException);
			}
			catch (System.Exception errException)
			{
				throw new TortaraException("", CLASS_NAME, CURRENT_METHOD_NAME, errException);
			}
			finally
			{
				// The main panel is shown again even when loading fails, so an exception does not
				// leave the form blank.
				pnlMain.Visible = true;
			}
		}
	}
}
