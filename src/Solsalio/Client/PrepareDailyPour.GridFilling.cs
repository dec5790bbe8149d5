/*
 * Loads, lists and summarises the daily pour doses for this form. A refresh reads two label
 * preferences, reloads open bottles and asks LabelPrinter to fill the preparations table for the
 * chosen dates, site and workstation. It then binds the grid to one of four stored procedures and
 * sets up a CurrencyManager whose position changes load the flags, formulary alerts and absence
 * warnings for the current patient. Other methods add up the grid rows into a totals label and
 * compare the edit boxes with the selected row to decide whether a dose is an override. Each
 * remote call runs in Task.Run and blocks on Result, so the UI thread waits for it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using Solsalio.Common.Forms;
using Solsalio.Integration.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Report;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Flags;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Scheduler;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation;
using Tortara.Framework.WebAPI.Shared;
using Xceed.Utils.Collections;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using Tortara.Framework.Forms;
using CommonMethods = Tortara.Framework.Common.CommonMethods;
using App = Tortara.Framework.Common.Forms.App;
using Preference = Tortara.Framework.WebAPI.Core.Shared.Preferences.Preference;
namespace Solsalio.Client
{
	internal partial class PrepareDailyPour : MethCenteredSDIChildDoc, ISolsalioForm
	{
		/// <summary>
		/// Handles the refresh button and reports any error to the user instead of rethrowing it.
		/// This is the full reload path, and it is the only one that reloads preferences, open
		/// bottles and inventory levels and uses the Zing workstation name.
		/// </summary>
		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			string strMethodName = "btnRefresh_Click";
			PreparationCollection labelInfoCollection = new PreparationCollection();
			bool blnIncludeInhouseDose = false;

			LabelPrinter printLabels = new LabelPrinter(MainSDIForm.Server);

			try
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				// The checkbox is read before Clear(), so the fill uses the value the user had
				// when they clicked.
				blnIncludeInhouseDose = this.chkIncludeInhouseDose.Checked;
				Clear();

				DataSet prefDataSet = new DataSet();

				// Result rethrows a failure inside the task as an AggregateException, so even a
				// TortaraException raised by the wrapper reaches the general System.Exception
				// catch below, not the TortaraException catch.
				prefDataSet = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("labels_retrieve_pref_value_p", false, 7)).Result;
				// Takes the first row of the first table. An empty result throws an index error,
				// and any text other than "True" or "False" (case ignored) makes Convert.ToBoolean
				// throw a FormatException, so the refresh stops before the grid is filled.
				mbDisplayTakeOnDate = System.Convert.ToBoolean(prefDataSet.Tables[0].Rows[0]["label_pref_value"].ToString());

				prefDataSet = null;

				// Same procedure as above, with argument 5 instead of 7, and this time the value
				// goes into mbDisplayDispenseDate.
				prefDataSet = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("labels_retrieve_pref_value_p", false, 5)).Result;
				mbDisplayDispenseDate = System.Convert.ToBoolean(prefDataSet.Tables[0].Rows[0]["label_pref_value"].ToString());

				// The open bottle collection is loaded with an empty string argument and kept in a
				// field for use elsewhere in the class.
				_openBottleCollection = MainSDIForm.LoadOpenBottleCollection("");

				// The Zing path is taken only when Zing is configured and both the drug type and
				// dose type combos equal the configured Zing IDs. SelectedValue.ToString() throws
				// if either combo has no selection.
				if (Solsalio.Common.Forms.AppSettings.ZingIsConfigured == true && Solsalio.Common.Forms.AppSettings.ZingDrugTypeID == System.Convert.ToInt32(this.cboDrugType.SelectedValue.ToString()) && Solsalio.Common.Forms.AppSettings.ZingDoseTypeID == System.Convert.ToInt32(this.cboDoseType.SelectedValue.ToString()))
				{
					// Both calls in a branch get the same workstation name and the same
					// "DAILY_POUR_DOSING" program area. Here that is the Zing workstation name;
					// the else branch uses the machine name.
					printLabels.FillPreparationsTable(dteStartDate.Value.ToString(), dteEndDate.Value.ToString(), false, MainSDIForm.appObject.UserID, System.Convert.ToInt32(this.cboSiteFilter.SelectedValue), Solsalio.Common.Forms.AppSettings.ZingWorkstationName, "DAILY_POUR_DOSING", true);
					FillPrepareDailyPourGrid(this.dteStartDate.Value, this.dteEndDate.Value, blnIncludeInhouseDose, MainSDIForm.appObject.UserID, Solsalio.Common.Forms.AppSettings.ZingWorkstationName, "DAILY_POUR_DOSING");

				}
				else
				{
					printLabels.FillPreparationsTable(dteStartDate.Value.ToString(), dteEndDate.Value.ToString(), false, MainSDIForm.appObject.UserID, System.Convert.ToInt32(this.cboSiteFilter.SelectedValue), MainSDIForm.appObject.MachineName, "DAILY_POUR_DOSING", true);

					FillPrepareDailyPourGrid(this.dteStartDate.Value, this.dteEndDate.Value, blnIncludeInhouseDose, MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName, "DAILY_POUR_DOSING");
				}

				// The handler is attached, and mbraiseEvent set, only once the grid has been
				// filled. Each refresh runs this += again.
				cboUnitDoseType.SelectedValueChanged += new EventHandler(this.cboUnitDoseType_SelectedValueChanged);
				mbraiseEvent = true;

				// Inventory levels are set after the grid is bound, so the new rows are in place
				// when it runs.
				this.SetInventoryLevels();
				

			}
			catch (TortaraException gErr)
			{
				// Adds this method to the exception's call stack before showing it, so the dialog
				// shows where the refresh failed.
				gErr.CallStack.Push(CLASS_NAME, strMethodName);
				Tortara.Framework.Common.Error.Show(gErr);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlErr)
			{
				// A SqlException is wrapped in a TortaraException that carries the class and
				// method name, and then displayed.
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, strMethodName, sqlErr));
			}
			catch (System.Exception gErr)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, strMethodName, gErr));

			}
			finally
			{
				// Restores the cursor whether the refresh succeeded or failed.
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}


		/// <summary>
		/// A lighter reload: there is no Clear(), no preference or open bottle reload and no Zing
		/// branch, and it always uses the machine name. Errors are wrapped and rethrown, so the
		/// caller must handle them.
		/// </summary>
		private void Refresh()
		{
			string strMethodName = "Refresh";
			PreparationCollection labelInfoCollection = new PreparationCollection();
			bool blnIncludeInhouseDose = false;
			LabelPrinter printLabels = new LabelPrinter(MainSDIForm.Server);

			try
			{
				blnIncludeInhouseDose = this.chkIncludeInhouseDose.Checked;
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				// The arguments match the non-Zing branch of btnRefresh_Click, so a Zing selection
				// refreshed through here prepares under the machine name.
				printLabels.FillPreparationsTable(dteStartDate.Value.ToString(), dteEndDate.Value.ToString(), false, MainSDIForm.appObject.UserID, System.Convert.ToInt32(this.cboSiteFilter.SelectedValue), MainSDIForm.appObject.MachineName, "DAILY_POUR_DOSING", true);

				FillPrepareDailyPourGrid(this.dteStartDate.Value, this.dteEndDate.Value, blnIncludeInhouseDose, MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName, "DAILY_POUR_DOSING");

				cboUnitDoseType.SelectedValueChanged += new EventHandler(this.cboUnitDoseType_SelectedValueChanged);
				mbraiseEvent = true;

				// The cursor is also reset in finally; this line covers only the success path.
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
			catch (TortaraException gErr)
			{
				gErr.CallStack.Push(CLASS_NAME, strMethodName);
				// Rethrows to the caller after recording this method on the exception's call
				// stack.
				throw gErr;
			}

			catch (Microsoft.Data.SqlClient.SqlException sqlErr)
			{
				throw new TortaraException("", CLASS_NAME, strMethodName, sqlErr);
			}
			catch (System.Exception gErr)
			{
				throw new TortaraException("", CLASS_NAME, strMethodName, gErr);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
			
		}
		/// <summary>
		/// Chooses one of four stored procedures and binds its first table to the grid, then loads
		/// flags for the selected patient. The drug, dose, phase, date and need-zero filters are
		/// read directly from the form's controls, and site, user, workstation and program area
		/// come first in every call.
		/// </summary>
		private void FillPrepareDailyPourGrid(DateTime pdteStartDate, DateTime pdteEndDate, bool pbIncludeInhouseDose, int piUserId, string psWorkstationID, string psProgramArea)
		{
			string strMethodName = "FillPrepareDailyPourGrid";
			DataSet dsGridView = new DataSet();
			PreparationCollection labelInfoCollection = new PreparationCollection();

			try
			{
				// Example: when the UnitTrackingLevel preference equals TRACK_UNITS_BY_RX, the
				// rx_level procedures run; any other value selects the patient_level procedures.
				if (MainSDIForm.appObject.Preferences.GetIntPreference("UnitTrackingLevel") == (int)Preference.PrintingMode.TRACK_UNITS_BY_RX)
				{
					// When in-house doses are included, the all_doses procedure runs; otherwise
					// the to_and_splits procedure runs.
					if (pbIncludeInhouseDose)
					{
						int drugType = System.Convert.ToInt32(cboDrugType.SelectedValue),
							doseType = System.Convert.ToInt32(cboDoseType.SelectedValue);

						// Phase and dates are passed as untyped objects straight from the
						// controls' SelectedValue and BindableValue.
						object phaseType = cboPhaseType.SelectedValue, startDate = dteStartDate.BindableValue, endDate = dteEndDate.BindableValue;
						bool includeNeedZero = chkIncludeNeedZero.Checked;
						int site = System.Convert.ToInt32(cboSiteFilter.SelectedValue);

						// The filter values are copied into locals first, so the lambda running on
						// the thread-pool thread does not read the controls itself.
						dsGridView = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("prepare_daily_pour_all_doses_rx_level_retrieve_p", false,
							site, piUserId, psWorkstationID, psProgramArea, drugType, doseType, phaseType, startDate, endDate, includeNeedZero)).Result;
					}
					else
					{
						int drugType = System.Convert.ToInt32(cboDrugType.SelectedValue),
							doseType = System.Convert.ToInt32(cboDoseType.SelectedValue);

						object phaseType = cboPhaseType.SelectedValue, startDate = dteStartDate.BindableValue, endDate = dteEndDate.BindableValue;
						bool includeNeedZero = chkIncludeNeedZero.Checked;
						int site = System.Convert.ToInt32(cboSiteFilter.SelectedValue);

						dsGridView = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("prepare_daily_pour_to_and_splits_rx_level_retrieve_p", false,
							site, piUserId, psWorkstationID, psProgramArea, drugType, doseType, phaseType, startDate, endDate, includeNeedZero)).Result;
					}
				}
				else
				{
					// The patient-level branch reads the same filters once and then picks a
					// procedure by the in-house flag.
					int drugType = System.Convert.ToInt32(cboDrugType.SelectedValue),
						doseType = System.Convert.ToInt32(cboDoseType.SelectedValue);

						object phaseType = cboPhaseType.SelectedValue, startDate = dteStartDate.BindableValue, endDate = dteEndDate.BindableValue;
						bool includeNeedZero = chkIncludeNeedZero.Checked;
					if (pbIncludeInhouseDose)
					{
						int siteID = System.Convert.ToInt32(cboSiteFilter.SelectedValue);

						dsGridView = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("prepare_daily_pour_all_doses_patient_level_retrieve_p", false, siteID, piUserId, psWorkstationID, psProgramArea, drugType, doseType, phaseType, startDate, endDate, includeNeedZero)).Result;
					}
					else
					{
						int siteID = System.Convert.ToInt32(cboSiteFilter.SelectedValue);

						dsGridView = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("prepare_daily_pour_to_and_splits_patient_level_retrieve_p", false, siteID, piUserId, psWorkstationID, psProgramArea, drugType, doseType, phaseType, startDate, endDate, includeNeedZero)).Result;
					}
				}

				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;


				// Adds a zing_status column to the returned table with a default of "Not Sent".
				System.Data.DataColumn colCol = new System.Data.DataColumn("zing_status", typeof(string));
				colCol.DefaultValue = "Not Sent";
				dsGridView.Tables[0].Columns.Add(colCol);

				// Moving the column to position 17 lines it up with columnInfo[17]. SetOrdinal
				// throws if the returned table has fewer than 17 columns of its own.
				colCol.SetOrdinal(17);

				// The Zing status column is shown only when ZingDosing is true.
				if (ZingDosing == true)
				{
					this.columnInfo[17].columnVisible = true;
				}
				else
				{
					this.columnInfo[17].columnVisible = false;
				}

				// BeginInit and EndInit group the rebinding and the column changes. The loop maps
				// columnInfo[i] to grid column i, so the grid must have at least columnInfo.Length
				// columns, in the same order as the entries.
				grdDailyPour.BeginInit();
				grdDailyPour.DataBindings.Clear();
				grdDailyPour.DataSource = dsGridView.Tables[0];
				for (int liCount = 0; liCount < columnInfo.Length; liCount++)
				{
					grdDailyPour.Columns[liCount].Visible = columnInfo[liCount].columnVisible;
					grdDailyPour.Columns[liCount].Title = columnInfo[liCount].columnLabel;
					grdDailyPour.Columns[liCount].VisibleIndex = columnInfo[liCount].columnDisplayIndex;
				}
				grdDailyPour.EndInit();

				Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(columnInfo, grdDailyPour);

				// The row index is applied to the sorted row list (GetSortedDataRows(true)), so it
				// refers to the order shown on screen.
				int iGridRowSelected = getGridRowIndex();

				Xceed.Grid.Collections.ReadOnlyDataRowList drCollection = grdDailyPour.GetSortedDataRows(true);

				// Binds to the CurrencyManager for the new data source. From now on, position
				// changes run cm_PositionChanged, which repeats the patient lookup below.
				cm = (System.Windows.Forms.CurrencyManager)this.BindingContext[grdDailyPour.DataSource, grdDailyPour.DataMember];

				// This subscription is added on every fill.
				cm.PositionChanged += new EventHandler(cm_PositionChanged);

					// The patient lookup runs only when rows exist and the currency position is in
					// range. With an empty grid, the old flags and alerts are not cleared here.
					if (grdDailyPour.DataRows.Count > 0)
					{
						grdDailyPour.SelectedRows.Clear();
						FlagsCollection.Clear();
						SchedEventItemInfoCollections.Clear();
						if (cm.Position >= 0 && grdDailyPour.DataRows.Count > 0 && cm.Position < grdDailyPour.DataRows.Count)
						{
							// The patient ID is read from the sorted row at iGridRowSelected,
							// while the range check above tests cm.Position.
							int iPatientId = System.Convert.ToInt32((((Xceed.Grid.CellRow)drCollection[iGridRowSelected]).Cells[(int)GridColumns.colPatientId].Value.ToString()));
							// The two flag type numbers are sent as one comma-separated string.
							this.FlagsCollection = Task.Run<FlagCollection>(() => FlagsServiceWrapper.GetFlags(iPatientId, false, ((int)CommonEnumerators.FlagTypes.enuDailyPour).ToString() + "," + ((int)CommonEnumerators.FlagTypes.enuPrepPreparation).ToString(), MainSDIForm.CurrentDate)).Result;
							this.SchedEventItemInfoCollections = Task.Run<SchedEventItemInfoCollection>(() => SchedEventItemInfoServiceWrapper.GetFlags(iPatientId, MainSDIForm.CurrentDate, (int)SchedEventItemInfo.ReturnType.FORMULARY_ALERT)).Result; ;

							List<Tortara.Framework.WebAPI.Core.Shared.SQLParameters> arrayParameters = new List<Tortara.Framework.WebAPI.Core.Shared.SQLParameters>();
							arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, (object)iPatientId));
							arrayParameters.Add(CommonMethods.CreateParamObject("@date", System.Data.SqlDbType.DateTime, 10, System.Data.ParameterDirection.Input, (object)MainSDIForm.CurrentDate));

							// The procedure returns the number of consecutive days the patient has
							// been absent up to the current date.
							object result = Task.Run<object>(() => RemoteDataAccessServiceWrapper.GetReturnValue("absent_patient_consecutive_days_p", arrayParameters)).Result;

							// Example: with ConsecutiveAbsentsForFlag set to 3 and
							// PatientAbsentFlagDosing on, a result of 2 adds nothing and a result
							// of 3 adds the "3 consecutive days" flag. The > 0 test keeps a result
							// of 0 from flagging even when the preference is 0.
							if (System.Convert.ToInt32(result) > 0 && System.Convert.ToInt32(result) >= MainSDIForm.appObject.Preferences.GetIntPreference("ConsecutiveAbsentsForFlag") && MainSDIForm.appObject.Preferences.GetBoolPreference("PatientAbsentFlagDosing"))
							{
								// A result of 1 can reach this line only when
								// ConsecutiveAbsentsForFlag is 1 or less.
								if (System.Convert.ToInt32(result) == 1)
								{
									this.AddTempFlag("Patient was absent from the clinic yesterday.", 2);
								}
								else if (System.Convert.ToInt32(result) > 1)
								{
									this.AddTempFlag("Patient has been absent from the clinic for " +
									System.Convert.ToInt32(result).ToString() + " consecutive days.  " +
									"You may want to review the dosage amount before dosing this patient.", 2);
								}
							}

						}
					}
				
				// The wait cursor stays on from after the query until this line, covering binding
				// and the flag lookups.
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
			catch (TortaraException gErr)
			{
				gErr.CallStack.Push(CLASS_NAME, strMethodName);
				throw gErr;
			}

			catch (Microsoft.Data.SqlClient.SqlException sqlErr)
			{
				throw new TortaraException("", CLASS_NAME, strMethodName, sqlErr);
			}
			catch (System.Exception gErr)
			{
				throw new TortaraException("", CLASS_NAME, strMethodName, gErr);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Adds up all grid data rows and writes one summary into lblTotals. Example: a row with 3
		/// units needed, 2 in inventory, 1 remaining and a unit amount of 25 adds 3 and 75, 2 and
		/// 50, and 1 and 25 to the three unit and amount pairs.
		/// </summary>
		private void UpdateTotals()
		{
			string strMethodName = "UpdateTotals";

			try
			{

				double ldAmountTotal = 0;
				int liRecCountTotal = 0;

				double ldAmountForRangeTotal = 0;
				int liRecCountForRangeTotal = 0;

				double ldAmountNeededForRangeTotal = 0;
				int liRecCountNeededForRangeTotal = 0;

				foreach (Xceed.Grid.DataRow dr in grdDailyPour.DataRows)
				{
					// Each amount is the unit count times the row's unit amount. A null cell
					// throws at ToString().
					ldAmountTotal += System.Convert.ToDouble(((Xceed.Grid.CellRow)dr).Cells[(int)GridColumns.colTotalUnitsNeeded].Value.ToString()) * System.Convert.ToDouble(((Xceed.Grid.CellRow)dr).Cells[(int)GridColumns.colUnitAmount].Value.ToString());
					// Unit counts use Convert.ToInt32 on the cell text, so text such as "2.5"
					// throws a FormatException and the method fails wrapped in a TortaraException.
					liRecCountTotal += System.Convert.ToInt32(((Xceed.Grid.CellRow)dr).Cells[(int)GridColumns.colTotalUnitsNeeded].Value.ToString());

					ldAmountForRangeTotal += System.Convert.ToDouble(((Xceed.Grid.CellRow)dr).Cells[(int)GridColumns.colUnitsInInventory].Value.ToString()) * System.Convert.ToDouble(((Xceed.Grid.CellRow)dr).Cells[(int)GridColumns.colUnitAmount].Value.ToString());
					liRecCountForRangeTotal += System.Convert.ToInt32(((Xceed.Grid.CellRow)dr).Cells[(int)GridColumns.colUnitsInInventory].Value.ToString());

					ldAmountNeededForRangeTotal += System.Convert.ToDouble(((Xceed.Grid.CellRow)dr).Cells[(int)GridColumns.colRemainingUnits].Value.ToString()) * System.Convert.ToDouble(((Xceed.Grid.CellRow)dr).Cells[(int)GridColumns.colUnitAmount].Value.ToString());
					liRecCountNeededForRangeTotal += System.Convert.ToInt32(((Xceed.Grid.CellRow)dr).Cells[(int)GridColumns.colRemainingUnits].Value.ToString());
				}

				lblTotals.Text = "Total Units: " + liRecCountTotal + ", Total Mgs: " + ldAmountTotal
						+ ",   On Hand Units For Range: "
						+ liRecCountForRangeTotal + ", On Hand Mgs For Range: "
						+ ldAmountForRangeTotal + ",   Needed Units: " + liRecCountNeededForRangeTotal + ", Needed Mgs: " + ldAmountNeededForRangeTotal;
				// Right-aligns the label by placing its left edge at the parent's width minus its
				// own width; the vertical position is unchanged.
				lblTotals.Location = new System.Drawing.Point((lblTotals.Parent.Size.Width - lblTotals.Width), lblTotals.Location.Y);

			}
			catch (TortaraException gErr)
			{
				gErr.CallStack.Push(CLASS_NAME, strMethodName);
				throw gErr;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlErr)
			{
				throw new TortaraException("", CLASS_NAME, strMethodName, sqlErr);
			}
			catch (System.Exception gErr)
			{
				throw new TortaraException("", CLASS_NAME, strMethodName, gErr);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Runs on each currency position change. It selects the matching grid row, reloads the
		/// patient's flags, formulary alerts and absence warning, and turns the show-flags button
		/// on or off. Errors are shown to the user, not rethrown.
		/// </summary>
		private void cm_PositionChanged(object sender, EventArgs e)
		{
			string strMethodName = "cm_PositionChanged()";
			this.btnZingBatch.Enabled = true; //Reset ZING button on each position change
			try
			{
				// The row selected here comes from DataRows by cm.Position, the unsorted row list.
				this.grdDailyPour.SelectedRows.Clear();
				if (cm.Position >= 0 && grdDailyPour.DataRows.Count > 0 && cm.Position < grdDailyPour.DataRows.Count)
				{
					this.grdDailyPour.SelectedRows.Add(this.grdDailyPour.DataRows[cm.Position]);
				}

				this.FlagsCollection.Clear();
				SchedEventItemInfoCollections.Clear();
				// Outside the range check, so when cm.Position is not a valid DataRows index this
				// throws. The catch blocks then show the error, after the collections above have
				// been cleared.
				int iPatientId = System.Convert.ToInt32((((Xceed.Grid.CellRow)this.grdDailyPour.DataRows[cm.Position]).Cells[(int)GridColumns.colPatientId].Value.ToString()));
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				this.FlagsCollection = Task.Run<FlagCollection>(() => FlagsServiceWrapper.GetFlags(iPatientId, false, ((int)CommonEnumerators.FlagTypes.enuDailyPour).ToString() + "," + ((int)CommonEnumerators.FlagTypes.enuPrepPreparation).ToString(), MainSDIForm.CurrentDate)).Result;
				this.SchedEventItemInfoCollections = Task.Run<SchedEventItemInfoCollection>(() => SchedEventItemInfoServiceWrapper.GetFlags(iPatientId, MainSDIForm.CurrentDate, (int)SchedEventItemInfo.ReturnType.FORMULARY_ALERT)).Result;

				List<Tortara.Framework.WebAPI.Core.Shared.SQLParameters> arrayParameters = new List<Tortara.Framework.WebAPI.Core.Shared.SQLParameters>();
				arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, (object)iPatientId));
				arrayParameters.Add(CommonMethods.CreateParamObject("@date", System.Data.SqlDbType.DateTime, 10, System.Data.ParameterDirection.Input, (object)MainSDIForm.CurrentDate));

				// The same absence lookup and thresholds as in FillPrepareDailyPourGrid, applied
				// to the newly positioned patient.
				object result = Task.Run<object>(() => RemoteDataAccessServiceWrapper.GetReturnValue("absent_patient_consecutive_days_p", arrayParameters)).Result;

				if (System.Convert.ToInt32(result) > 0 && System.Convert.ToInt32(result) >= MainSDIForm.appObject.Preferences.GetIntPreference("ConsecutiveAbsentsForFlag") && MainSDIForm.appObject.Preferences.GetBoolPreference("PatientAbsentFlagDosing"))
				{
					if (System.Convert.ToInt32(result) == 1)
					{
						this.AddTempFlag("Patient was absent from the clinic yesterday.", 2);
					}
					else if (System.Convert.ToInt32(result) > 1)
					{
						this.AddTempFlag("Patient has been absent from the clinic for " +
						System.Convert.ToInt32(result).ToString() + " consecutive days.  " +
						"You may want to review the dosage amount before dosing this patient.", 2);
					}
				}

				this.Cursor = System.Windows.Forms.Cursors.Default;

				// The show-flags button is enabled when either the flag collection or the alert
				// collection has at least one entry.
				if (FlagsCollection.Count > 0 || SchedEventItemInfoCollections.Count > 0)
				{
					btnShowFlags.Enabled = true;
				}
				else
				{
					btnShowFlags.Enabled = false;
				}

			}
			catch (TortaraException gErr)
			{
				gErr.CallStack.Push(CLASS_NAME, strMethodName);
				Tortara.Framework.Common.Error.Show(gErr);

			}
			catch (Microsoft.Data.SqlClient.SqlException gErr)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, strMethodName, gErr));

			}
			catch (System.Exception gErr)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, strMethodName, gErr));

			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Check to see if this dose is an original dose or if it needs to be flagged as an override
		/// </summary>
		private bool IsOverride()
		{
			string strMethodName = "IsOverride";
			int liNoOfUnitsCell, iGridRowSelected;

			double ldTotalAmountCell;
			int liUnitTypeCell;

			// Stays false unless one of the three edited values differs from the row.
			bool lbIsOverride = false;
			try
			{
				// The row is read from the sorted list at getGridRowIndex(), the same lookup the
				// grid fill uses.
				Xceed.Grid.Collections.ReadOnlyDataRowList drCollection = this.grdDailyPour.GetSortedDataRows(true);
				iGridRowSelected = getGridRowIndex();

				liNoOfUnitsCell = System.Convert.ToInt32(((Xceed.Grid.CellRow)drCollection[iGridRowSelected]).Cells[(int)GridColumns.colTotalUnitsNeeded].Value.ToString());
				ldTotalAmountCell = Double.Parse(((Xceed.Grid.CellRow)drCollection[iGridRowSelected]).Cells[(int)GridColumns.colUnitAmount].Value.ToString());
				// Example: a row with 3 units, a unit amount of 25 and dose type 4, compared with
				// the boxes "3" and "25" and combo value 4, is not an override; entering "4" units
				// makes it one.
				liUnitTypeCell = System.Convert.ToInt32(((Xceed.Grid.CellRow)drCollection[iGridRowSelected]).Cells[(int)GridColumns.colDoseTypeId].Value.ToString());


				//if the totalamount or units is not the same as the original
				//then its an override
				if (liNoOfUnitsCell != System.Convert.ToInt32(txtNoOfUnits.Text) || ldTotalAmountCell != Double.Parse(txtTotalamount.Text) || liUnitTypeCell != (int)cboUnitDoseType.SelectedValue)
				{
					// Non-numeric text in the boxes makes Convert or Double.Parse throw, and an
					// empty dose type combo fails the (int) unbox. Either error is rethrown as a
					// TortaraException. The amounts are compared as exact doubles.
					lbIsOverride = true;
				}


				return lbIsOverride;
			}
			catch (TortaraException gErr)
			{
				gErr.CallStack.Push(CLASS_NAME, strMethodName);
				throw gErr;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlErr)
			{
				throw new TortaraException("", CLASS_NAME, strMethodName, sqlErr);
			}
			catch (System.Exception gErr)
			{
				throw new TortaraException("", CLASS_NAME, strMethodName, gErr);
			}
		}

		/// <summary>
		/// Sets up the grid, sets both dates to the current date and shows only one of the two
		/// label buttons. Errors are wrapped and rethrown to the caller.
		/// </summary>
		private void InitForm()
		{
			string strMethodName = "InitForm";
			try
			{
				InitGrid();

				// With start and end both set to the current date, the first refresh covers one
				// day.
				dteEndDate.Value = MainSDIForm.CurrentDate;

				dteStartDate.Value = MainSDIForm.CurrentDate;

				// When SwitchToBagLabels is on, the Rx labels button is hidden; otherwise the bag
				// labels button is hidden.
				if (MainSDIForm.appObject.Preferences.GetBoolPreference("SwitchToBagLabels"))
				{
					this.btnRxLabels.Visible = false;
				}
				else
				{
					this.btnBagLabels.Visible = false;
				}
			}
			catch (TortaraException gErr)
			{
				gErr.CallStack.Push(CLASS_NAME, strMethodName);
				throw gErr;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlErr)
			{
				throw new TortaraException("", CLASS_NAME, strMethodName, sqlErr);
			}
			catch (System.Exception gErr)
			{
				throw new TortaraException("", CLASS_NAME, strMethodName, gErr);
			}
		}
	}
}
