/*
 * Checks a daily-pour request before unit inventory is prepared, opens bulk bottles through a
 * stored procedure, and keeps the pump, Zing and expiration-date controls in step with the
 * selected drug and dose. ValidateDailyPour reads the shared oSplitInventory for up to three dose
 * slots (primary, secondary, third). When a slot has no source bottle it calls OpenBottle, which
 * asks ValidateOpen first and then refreshes MainSDIForm.openBottleCollection and bcCollection.
 * Later lookups depend on that refresh. Shortfall checks record any extra split bottle in the
 * mbNeed*SplitBulkBottle and ml*SplitBottleId fields. RetrieveBottles reloads dispense settings
 * and calls PumpStatus whenever the drug or dose selection changes.
 */
using System;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using PureComponents.NiceGrid;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using static Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.InventoryDispense.InventoryDispenseServiceWrapper;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using System.Threading.Tasks;
using Solsalio.Common.Forms;
using Solsalio.Client.Pump;
using Xceed.Grid;
using Xceed.Grid.Editors;
using static Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.Bulk.BulkBottleInfoServiceWrapper;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
using App = Tortara.Framework.Common.Forms.App;
#pragma warning disable IDE1006
#pragma warning disable 162

namespace Solsalio.Client
{
	internal partial class PrepareDailyPour : MethCenteredSDIChildDoc, ISolsalioForm
	{
		/// <summary>
		/// Returns true only when every check passes; each failure shows its own message box and
		/// returns false at once, so checks later in the method never run. Order matters: missing
		/// bottles are opened first so the shortfall checks further down can find them in
		/// openBottleCollection and bcCollection.
		/// </summary>
		private bool ValidateDailyPour(Control pControl)
		{
			string
				METHOD_NAME = "ValidateDailyPour";
			double
				dCurrentAmount = 0;
			BulkBottleInfo
				oBulkBottleInfo = null;
			double
				dAmtNeeded = 0,
				dTotalAmount = 0;
			long
				lBottleId = 0;
			InventorySelectBottle
				oSelectBottle = new InventorySelectBottle();
			bool
				bRequiredFieldsNotComplete = false;

			try
			{				
				CommonMethods.RestoreLabels(pControl, System.Drawing.Color.Empty);

				//turn off the Required label initially
				lblRequired.Visible = false;

				//Roll through controls Required.Text properties and see if any needed fields are not filled
				bRequiredFieldsNotComplete = CommonMethods.ResetLabel(pControl, System.Drawing.Color.Firebrick);

				//If there are required fields not filled, make the label visible
				lblRequired.Visible = bRequiredFieldsNotComplete;

				// ResetLabel's result also drives lblRequired, so the label and this early exit
				// always agree.
				if(bRequiredFieldsNotComplete)
				{
					MessageBox.Show("One or more fields are required.  Please fill in the required fields and Add again.", "Validation Failed!");
					return false;
				}
				// A grid row must be selected even though the checks below read only
				// oSplitInventory and the text boxes.
				if(grdDailyPour.SelectedRows.Count==0)
				{
					MessageBox.Show("Please select a row from the grid to Prepare Units.", "No Grid Row Selected");
					return false;
				}
				//Make sure the associated bulk bottle of each dose type is open, otherwise... STOP!
				if (oSplitInventory.PrimaryDoseTypeId > 0 && oSplitInventory.PrimarySourceBulkBottleId <= 0 && oSplitInventory.PrimaryAmount > 0)
				{
					// Reached only when the primary slot has a dose type and a positive amount but
					// no source bottle; answering No, cancelling the picker or a failed open all
					// return false, leaving PrimarySourceBulkBottleId unset.
					if (MessageBox.Show("The Primary Dose Form/Strength does not have a bulk bottle opened. You cannot create unit inventory from"
						+ " this Drug Name/Dose Form/Strength combination without first opening a bulk bottle. Would you like"
						+ " to open a bulk bottle?", "Primary Dose Form/Strength", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						//Go and open a Bulk Bottle.  Make sure it is successfully opened before proceeding.
						oSelectBottle = new InventorySelectBottle();
						// The amount argument here is 0d, while the shortfall checks further down
						// pass the quantity still missing.
						DialogResult
							dr = oSelectBottle.Display(MainSDIForm, 1, long.Parse(cboDrugType.SelectedValue.ToString()), oSplitInventory.PrimaryDoseTypeId,
							"Inventory Select Bottle", false, true, 0d, System.Convert.ToInt32(cboSiteFilter.SelectedValue));
						// Reset so that a cancelled dialog leaves 0 and falls to the else branch
						// that returns false.
						lBottleId = 0;

						if (dr == DialogResult.OK)
							lBottleId = oSelectBottle.BottleId;

						if (lBottleId > 0)
						{
							// OpenBottle can decline (bottle already open) or fail on the stored
							// procedure without throwing; the source id below is only recorded when
							// the reloaded collection shows this bottle as open.
							OpenBottle(long.Parse(cboDrugType.SelectedValue.ToString()), oSplitInventory.PrimaryDoseTypeId, lBottleId, "");
							// Re-reads bcCollection, which OpenBottle reloads only on success; a
							// null result or a different bottle id means this bottle is not the
							// one open for the slot, so validation stops.
							oBulkBottleInfo = bcCollection.GetBulkBottleInfo(oSplitInventory.UnitTypeId, oSplitInventory.DrugTypeId, oSplitInventory.PrimaryDoseTypeId, System.Convert.ToInt32(cboSiteFilter.SelectedValue));
							if (oBulkBottleInfo == null || System.Convert.ToInt64(oBulkBottleInfo.Id) != lBottleId)
								return false;
							oSplitInventory.PrimarySourceBulkBottleId = lBottleId;
						}
						else
							return false;
					}
					else
					{
						return false;
					}
				}

				// Same flow as the primary slot, applied to the secondary dose type and its source
				// bottle id.
				if (oSplitInventory.SecondaryDoseTypeId > 0 && oSplitInventory.SecondarySourceBulkBottleId <= 0 && oSplitInventory.SecondaryAmount > 0)
				{
					if (MessageBox.Show("The Secondary Dose Form/Strength does not have a bulk bottle opened. You cannot create unit inventory from"
						+ " this Drug Name/Dose Form/Strength combination without first opening a bulk bottle. Would you like"
						+ " to open a bulk bottle?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						//Go and open a Bulk Bottle.  Make sure it is successfully opened before proceeding.
						oSelectBottle = new InventorySelectBottle();
						DialogResult
							dr = oSelectBottle.Display(MainSDIForm, 1, long.Parse(cboDrugType.SelectedValue.ToString()), oSplitInventory.SecondaryDoseTypeId,
							"Inventory Select Bottle", false, true, 0d, System.Convert.ToInt32(cboSiteFilter.SelectedValue));
						lBottleId = 0;

						if (dr == DialogResult.OK)
							lBottleId = oSelectBottle.BottleId;

						if (lBottleId > 0)
						{
							OpenBottle(long.Parse(cboDrugType.SelectedValue.ToString()), oSplitInventory.SecondaryDoseTypeId, lBottleId, "");
							oBulkBottleInfo = bcCollection.GetBulkBottleInfo(oSplitInventory.UnitTypeId, oSplitInventory.DrugTypeId, oSplitInventory.SecondaryDoseTypeId, System.Convert.ToInt32(cboSiteFilter.SelectedValue));
							if (oBulkBottleInfo == null || System.Convert.ToInt64(oBulkBottleInfo.Id) != lBottleId)
								return false;
							oSplitInventory.SecondarySourceBulkBottleId = lBottleId;
						}
						else
							return false;
					}
					else
					{
						return false;
					}
				}

				// Same flow again for the third dose type; all three slots are checked in turn, so
				// one request can open up to three bottles.
				if (oSplitInventory.ThirdDoseTypeId > 0 && oSplitInventory.ThirdSourceBulkBottleId <= 0 && oSplitInventory.ThirdAmount > 0)
				{
					if (MessageBox.Show("The Third Dose Form/Strength does not have a bulk bottle opened. You cannot create unit inventory from"
						+ " this Drug Name/Dose Form/Strength combination without first opening a bulk bottle. Would you like"
						+ " to open a bulk bottle?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						//Go and open a Bulk Bottle.  Make sure it is successfully opened before proceeding.
						oSelectBottle = new InventorySelectBottle();
						DialogResult
							dr = oSelectBottle.Display(MainSDIForm, 1, long.Parse(cboDrugType.SelectedValue.ToString()), oSplitInventory.ThirdDoseTypeId,
							"Inventory Select Bottle", false, true, 0d, System.Convert.ToInt32(cboSiteFilter.SelectedValue));
						lBottleId = 0;

						if (dr == DialogResult.OK)
							lBottleId = oSelectBottle.BottleId;

						if (lBottleId > 0)
						{
							OpenBottle(long.Parse(cboDrugType.SelectedValue.ToString()), oSplitInventory.ThirdDoseTypeId, lBottleId, "");
							oBulkBottleInfo = bcCollection.GetBulkBottleInfo(oSplitInventory.UnitTypeId, oSplitInventory.DrugTypeId, oSplitInventory.ThirdDoseTypeId, System.Convert.ToInt32(cboSiteFilter.SelectedValue));
							if (oBulkBottleInfo == null || System.Convert.ToInt64(oBulkBottleInfo.Id) != lBottleId)
								return false;
							oSplitInventory.ThirdSourceBulkBottleId = lBottleId;
						}
						else
							return false;
					}
					else
					{
						return false;
					}
				}
				// Double.Parse and Int32.Parse throw on empty or non-numeric text; that surfaces
				// as a TortaraException from the catch below rather than as a message box.
				if(System.Double.Parse(txtTotalamount.Text) <= 0)
				{
					MessageBox.Show("Please enter a valid Number of Units and/or Total Amount per Unit.", "Invalid Amount");
					return false;
				}
				// The unit count must be a whole number: text such as "2.5" fails Int32.Parse and
				// throws instead of showing this message.
				if(System.Int32.Parse(txtNoOfUnits.Text) <= 0)
				{
					MessageBox.Show("Please enter a valid Number of Units and/or Total Amount per Unit.", "Invalid Number of Units");
					return false;
				}
				// The breakdown control decides whether the per-unit total and the split amounts
				// disagree.
				if (ctrlSplitInventoryBreakdown.IsDiscrepant)
				{
					MessageBox.Show("There is a discrepency between the Total Amount per Unit being added and the Split Inventory calculations. Please correct the problem and try again.", "Split Discrepency");
					return false;
				}

				//Primary bulk bottleneck check
				if (oSplitInventory.PrimaryDoseTypeId > 0 && (oSplitInventory.PrimaryAmount > 0))
				{
					// Total drawn from the primary bottle: per-unit amount times unit count, e.g.
					// 2.5 × 10 = 25.
					dTotalAmount = oSplitInventory.PrimaryAmount * System.Int32.Parse(txtNoOfUnits.Text);

					// The bottle must be listed as open on this workstation; the stock level
					// itself comes from bcCollection just below.
					if (MainSDIForm.openBottleCollection.Contains(oSplitInventory.PrimaryBulkBottleKey))
					{
						oBulkBottleInfo = bcCollection.GetBulkBottleInfo(oSplitInventory.UnitTypeId, oSplitInventory.DrugTypeId, oSplitInventory.PrimaryDoseTypeId, System.Convert.ToInt32(cboSiteFilter.SelectedValue));

						if (oBulkBottleInfo != null)
						{
							dCurrentAmount = oBulkBottleInfo.CurrentAmount;

							// With 25 needed and 20 in the bottle, 5 is missing and the
							// split-bottle prompt appears; with 30 in the bottle the result is -5
							// and no prompt is shown.
							dAmtNeeded = dTotalAmount - dCurrentAmount;

							if (dAmtNeeded > 0)
							{
								if (MessageBox.Show("The currently open " + cboDrugType.Text + " " + oSplitInventory.PrimaryDoseTypeDesc + " Bulk Bottle does not have"
									+ " enough medication to dispense the full amount of Unit Inventory you are attempting"
									+ " to create. You need " + dAmtNeeded.ToString() + " mgs. more to create these inventory units."
									+ " Would you like to select a secondary Bulk Bottle to handle the remaining amount of inventory"
									+ " needed?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
								{
									InventorySelectBottle
										oBottleSelect = new InventorySelectBottle();

									// The picker is given the shortfall (dAmtNeeded) so it can
									// offer a bottle for the remainder.
									DialogResult
										dr = oBottleSelect.Display(MainSDIForm, 1, long.Parse(cboDrugType.SelectedValue.ToString()), oSplitInventory.PrimaryDoseTypeId,
										"Inventory Select Bottle", false, true, dAmtNeeded, System.Convert.ToInt32(cboSiteFilter.SelectedValue));

									lBottleId = 0;
									if (dr == DialogResult.OK)
										lBottleId = oBottleSelect.BottleId;

									if (lBottleId > 0)
									{
										// Records the extra bottle that will cover the shortfall;
										// it is not opened here.
										mbNeedPrimarySplitBulkBottle = true;
										mlPrimarySplitBottleId = lBottleId;
									}
									else
									{
										// Cancelling clears any split choice from an earlier
										// attempt before aborting.
										mbNeedPrimarySplitBulkBottle = false;
										mlPrimarySplitBottleId = 0;
										return false;
									}
								}
								else
								{
									return false;
								}
							}
						}
					}
					else
					{
						if (oSplitInventory.PrimaryAmount != 0)
						{
							MessageBox.Show("Bulk Bottle is not open. Please open the appropriate bottle and try again.", "Bulk Bottle Not Open");
							return false;
						}
					}
				}
				//Secondary bulk bottleneck check
				if (oSplitInventory.SecondaryDoseTypeId > 0 && (oSplitInventory.SecondaryAmount > 0))
				{
					// Secondary shortfall check: same calculation as the primary, using
					// SecondaryAmount and SecondaryBulkBottleKey.
					dTotalAmount = oSplitInventory.SecondaryAmount * System.Int32.Parse(txtNoOfUnits.Text);

					if (MainSDIForm.openBottleCollection.Contains(oSplitInventory.SecondaryBulkBottleKey))
					{
						oBulkBottleInfo = bcCollection.GetBulkBottleInfo(oSplitInventory.UnitTypeId, oSplitInventory.DrugTypeId, oSplitInventory.SecondaryDoseTypeId, System.Convert.ToInt32(cboSiteFilter.SelectedValue));

						if (oBulkBottleInfo != null)
						{
							dCurrentAmount = oBulkBottleInfo.CurrentAmount;

							dAmtNeeded = dTotalAmount - dCurrentAmount;

							if (dAmtNeeded > 0)
							{
								if (MessageBox.Show("The currently open " + cboDrugType.Text + " " + oSplitInventory.SecondaryDoseTypeDesc + " Bulk Bottle does not have"
									+ " enough medication to dispense the full amount of Unit Inventory you are attempting"
									+ " to create. You need " + dAmtNeeded.ToString() + " mgs. more to create these inventory units."
									+ " Would you like to select a secondary Bulk Bottle to handle the remaining amount of inventory"
									+ " needed?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
								{
									InventorySelectBottle
										oBottleSelect = new InventorySelectBottle();

									DialogResult
										dr = oBottleSelect.Display(MainSDIForm, 1, long.Parse(cboDrugType.SelectedValue.ToString()), oSplitInventory.SecondaryDoseTypeId,
										"Inventory Select Bottle", false, true, dAmtNeeded, System.Convert.ToInt32(cboSiteFilter.SelectedValue));

									lBottleId = 0;
									if (dr == DialogResult.OK)
										lBottleId = oBottleSelect.BottleId;

									if (lBottleId > 0)
									{
										mbNeedSecondarySplitBulkBottle = true;
										mlSecondarySplitBottleId = lBottleId;
									}
									else
									{
										mbNeedSecondarySplitBulkBottle = false;
										mlSecondarySplitBottleId = 0;
										return false;
									}
								}
								else
								{
									return false;
								}
							}
						}
					}
					else
					{
						// Reached when the secondary bottle key is missing from
						// openBottleCollection, for example when the earlier open step was not
						// needed because a source id was already set.
						MessageBox.Show("Bulk Bottle is not open. Please open the appropriate bottle and try again.", "Bulk Bottle Not Open");
						return false;
					}
				}
				//Third bulk bottleneck check
				if (oSplitInventory.ThirdDoseTypeId > 0 && (oSplitInventory.ThirdAmount > 0))
				{
					// Third shortfall check, same calculation using ThirdAmount.
					dTotalAmount = oSplitInventory.ThirdAmount * System.Int32.Parse(txtNoOfUnits.Text);

					if (MainSDIForm.openBottleCollection.Contains(oSplitInventory.ThirdBulkBottleKey))
					{
						oBulkBottleInfo = bcCollection.GetBulkBottleInfo(oSplitInventory.UnitTypeId, oSplitInventory.DrugTypeId, oSplitInventory.ThirdDoseTypeId, System.Convert.ToInt32(cboSiteFilter.SelectedValue));

						if (oBulkBottleInfo != null)
						{
							dCurrentAmount = oBulkBottleInfo.CurrentAmount;

							dAmtNeeded = dTotalAmount - dCurrentAmount;

							if (dAmtNeeded > 0)
							{
								if (MessageBox.Show("The currently open " + cboDrugType.Text + " " + oSplitInventory.ThirdDoseTypeDesc + " Bulk Bottle does not have"
									+ " enough medication to dispense the full amount of Unit Inventory you are attempting"
									+ " to create. You need " + dAmtNeeded.ToString() + " mgs. more to create these inventory units."
									+ " Would you like to select a secondary Bulk Bottle to handle the remaining amount of inventory"
									+ " needed?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
								{
									InventorySelectBottle
										oBottleSelect = new InventorySelectBottle();

									DialogResult
										dr = oBottleSelect.Display(MainSDIForm, 1, long.Parse(cboDrugType.SelectedValue.ToString()), oSplitInventory.ThirdDoseTypeId,
										"Inventory Select Bottle", false, true, dAmtNeeded, System.Convert.ToInt32(cboSiteFilter.SelectedValue));

									lBottleId = 0;
									if (dr == DialogResult.OK)
										lBottleId = oBottleSelect.BottleId;

									if (lBottleId > 0)
									{
										mbNeedThirdSplitBulkBottle = true;
										mlThirdSplitBottleId = lBottleId;
									}
									else
									{
										mbNeedThirdSplitBulkBottle = false;
										mlThirdSplitBottleId = 0;
										return false;
									}
								}
								else
								{
									return false;
								}
							}
						}
					}
					else
					{
						MessageBox.Show("Bulk Bottle is not open. Please open the appropriate bottle and try again.", "Bulk Bottle Not Open");
						return false;
					}
				}

				// The combo value is converted with Convert.ToInt16 and compared with
				// PrimaryDoseTypeId; a mismatch means the split breakdown now names another
				// primary dose type, so the user must confirm.
				if (oSplitInventory.PrimaryDoseTypeId != System.Convert.ToInt16(cboDoseType.SelectedValue.ToString()))
				{
					if (MessageBox.Show("When you overrode the calculated split inventory for this dose, you changed the primary dose type to"
						+ " something different.  If you save this inventory, it will be stored under the new primary dose type seen in the 'Split Inventory Breakdown'"
						+ " section (" + lblTopDoseType.Text + ").  Are you sure you want to continue with adding this unit inventory?", "",
						MessageBoxButtons.YesNo) == DialogResult.No)
					{
						return false;
					}
				}

				// Success here may have opened bottles and set split-bottle fields as side
				// effects.
				return true;
			}
			catch(TortaraException Except)
			{
				// Known framework exceptions keep their type and gain this frame on the call
				// stack; other exceptions are wrapped so callers only see TortaraException.
				Except.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw Except;
			}
			catch(SqlException Sql_Except)
			{
				TortaraException
					Except = new TortaraException("", this.CLASS_NAME, METHOD_NAME, Sql_Except);

				throw Except;
			}
			catch(Exception Ex)
			{
				TortaraException
					Except = new TortaraException("", this.CLASS_NAME, METHOD_NAME, Ex);

				throw Except;
			}
		}

		/// <summary>
		/// Opens a bulk bottle for the selected site in two steps: ValidateOpen, then the
		/// inv_open_bottle_p stored procedure. It returns without signalling failure; callers that
		/// need to know the result must re-check bcCollection.
		/// </summary>
		public void OpenBottle(long plDrugTypeId, long plDoseTypeId, long plBulkBottleId, string psCommentText)
		{
			string
				METHOD_NAME = "OpenBottle";

			try
			{
				// The site is read from the combo on the UI thread, before the work moves to a
				// thread-pool task.
				int
					iSite = System.Convert.ToInt32(cboSiteFilter.SelectedValue);

				// ValidateOpen shows its own message when it declines, so nothing else is reported
				// here.
				if(ValidateOpen(plDrugTypeId, plDoseTypeId))
				{
					// Task.Run(...).Result blocks the UI thread until the call finishes; a failure
					// inside arrives as an AggregateException, which the general catch wraps.
					NetSqlParameterCollection o = Task.Run(() => 
					{
						return RemoteDataAccessServiceWrapper.GetOutputParameterValues(
							"inv_open_bottle_p",
							iSite,
							Convert.ToInt32(plBulkBottleId.ToString()),
							MainSDIForm.appObject.UserID,
							MainSDIForm.appObject.MachineName,
							psCommentText,
							0,
							0);
					}).Result;

					// A negative value in the returned parameter at index 6 is treated as a failed
					// open; the caches below are not refreshed in that case.
					if (Convert.ToInt32(o[6].Value) < 0)
					{
						MessageBox.Show("Bottle Open Failed. Please close and open this form and try again.");
						return;
					}

					// The open-bottle list is cleared and then rebuilt so it reflects the newly
					// opened bottle.
					MainSDIForm.openBottleCollection.Clear();
					MainSDIForm.LoadOpenBottleCollection("");
					MainSDIForm.OnInventoryChanged(); // update drug inventory tree
					// Refreshing bcCollection last lets ValidateDailyPour and ValidateOpen find
					// the new bottle on their next lookup.
					bcCollection = Task.Run(() => GetBulkBottleCollection(MainSDIForm.appObject.MachineName, null)).Result;  //Update bulk bottle collection for calculations in save
				}
			}
			catch(TortaraException Except)
			{
				Except.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw Except;
			}
			catch(SqlException Sql_Except)
			{
				TortaraException
					Except = new TortaraException("", this.CLASS_NAME, METHOD_NAME, Sql_Except);

				throw Except;
			}
			catch(Exception Ex)
			{
				TortaraException
					Except = new TortaraException("", this.CLASS_NAME, METHOD_NAME, Ex);
				
				throw Except;
			}
		}

		/// <summary>
		/// Returns false, after describing the existing bottle, when bcCollection already holds a
		/// bottle for the selected bulk type, drug, dose and site. The unit type comes from
		/// cboBulkType, not from oSplitInventory.
		/// </summary>
		public bool ValidateOpen(long plDrugTypeId, long plDoseTypeId)
		{
			string
				METHOD_NAME = "ValidateOpen";

			try
			{
				BulkBottleInfo
					oBulkBottleInfo = null;

				//Verify the Inventory Type, Drug Type, and Dose Type have not already been opened

				oBulkBottleInfo = bcCollection.GetBulkBottleInfo(int.Parse(cboBulkType.SelectedValue.ToString()), int.Parse(plDrugTypeId.ToString()), int.Parse(plDoseTypeId.ToString()),
					Convert.ToInt32(this.cboSiteFilter.SelectedValue));

				// A non-null match means a bottle is already open for this combination.
				if (oBulkBottleInfo != null)
				{
					MessageBox.Show("This workstation already has a bottle opened for"
						+ " the Selected Inventory Type, Drug Name"
						+ " and Dose Form/Strength"
						+ ".\n\nOpen Bottle Information"
						+ "\n-----------------------------"
						+ "\nBulk Barcode #: " + oBulkBottleInfo.Id.ToString()
						+ "\nInventory Type: " + oBulkBottleInfo.UnitTypeDesc
						+ "\nDrug Name: " + oBulkBottleInfo.DrugTypeDesc 
						+ "\nDose Form/Strength: " + oBulkBottleInfo.DoseTypeDesc 
						+ "\n\nPlease close this bottle before"
						+ " attempting to open a new bottle."
						, "Inventory Type Already Opened");
					return false;
				}

				return true;
			}
			catch(TortaraException Except)
			{
				Except.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw Except;
			}
			catch(SqlException Sql_Except)
			{
				TortaraException
					Except = new TortaraException("", this.CLASS_NAME, METHOD_NAME, Sql_Except);

				throw Except;
			}
			catch(Exception Ex)
			{
				TortaraException
					Except = new TortaraException("", this.CLASS_NAME, METHOD_NAME, Ex);

				throw Except;
			}
		}

		/// <summary>
		/// Keeps the end date equal to the start date each time the start date changes; the user
		/// can still edit the end date afterwards.
		/// </summary>
		private void dteStartDate_ValueChanged(object sender, EventArgs e)
		{
			string
				METHOD_NAME = "dteStartDate_ValueChanged";

			try
			{
				dteEndDate.Value = dteStartDate.Value;
			}
			catch(TortaraException Ex)
			{
				// Being an event handler, it shows errors through Error.Show instead of rethrowing
				// them.
				Ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(Ex);
			}
			catch(SqlException Sql)
			{
				TortaraException
					Except = new TortaraException("", this.CLASS_NAME, METHOD_NAME, Sql);

				Error.Show(Except);
			}
			catch(Exception e1)
			{
				TortaraException
					Except = new TortaraException("", this.CLASS_NAME, METHOD_NAME, e1);

				Error.Show(Except);
			}
		}

		/// <summary>
		/// Sets the pump and Zing buttons, and the split breakdown control, from the selected drug
		/// and dose. A pump counts only when its drug and dose match the selection and both its
		/// general and workstation flags are on. If any combo's SelectedValue is null, the ToString
		/// call throws, and the exception reaches the caller wrapped in a TortaraException.
		/// </summary>
		private void PumpStatus()
		{
			string
				METHOD_NAME = "PumpStatus";

			try
			{
				// Example: pump 1 is set to the selected drug and dose but bUsePump is false, so
				// bFirstPump is false.
				bool bFirstPump = ((miDrugType1 == Convert.ToInt32(cboDrugType.SelectedValue.ToString()) && miDoseType1 == Convert.ToInt32(cboDoseType.SelectedValue.ToString())) && bUsePump && bWorkstationUsePump);

				bool bSecondPump = ((miDrugType2 == Convert.ToInt32(cboDrugType.SelectedValue.ToString()) && miDoseType2 == Convert.ToInt32(cboDoseType.SelectedValue.ToString())) && bUsePump2 && bWorkstationUsePump2);

				// The Zing branch applies only when Zing is configured and its drug and dose both
				// match the current selection.
				if (AppSettings.ZingIsConfigured && AppSettings.ZingDrugTypeID == Convert.ToInt32(cboDrugType.SelectedValue.ToString()) && AppSettings.ZingDoseTypeID == Convert.ToInt32(cboDoseType.SelectedValue.ToString()))
				{
					btnZingSelected.Enabled = true;
					btnZingBatch.Enabled = true;
					btnZingCancel.Enabled = false;
					// While Zing handles this drug and dose, the split breakdown is locked; the
					// other branch unlocks it.
					this.ctrlSplitInventoryBreakdown.Enabled = false;
					btnZingSelected.Visible = true;
					btnZingBatch.Visible = true;
					btnZingCancel.Visible = false;

					// Either pump enables Prepare by Pump in this branch.
					if (bFirstPump || bSecondPump)
					{
						btnPreparebyPump.Enabled = true;

						return;
					}
					else
					{
						btnPreparebyPump.Enabled = false;

						return;
					}
				}
				else
				{
					btnPreparebyPump.Enabled = false;
					btnZingSelected.Enabled = false;
					btnZingBatch.Enabled = false;
					btnZingCancel.Enabled = false;
					this.ctrlSplitInventoryBreakdown.Enabled = true;
					btnZingSelected.Visible = false;
					btnZingBatch.Visible = false;
					btnZingCancel.Visible = false;

					// Testing first and then second gives the same result as the Zing branch: the
					// button ends up enabled if either pump qualifies.
					if (bFirstPump)
					{
						btnPreparebyPump.Enabled = true;

						return;
					}
					else
					{
						btnPreparebyPump.Enabled = false;
					}

					if (bSecondPump)
					{
						btnPreparebyPump.Enabled = true;
					}
					else
					{
						btnPreparebyPump.Enabled = false;
					}

					return;
				}
			}
			catch(TortaraException Ex)
			{
				Ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw Ex;
			}
			catch(SqlException Sql)
			{
				TortaraException
					Except = new TortaraException("", this.CLASS_NAME, METHOD_NAME, Sql);

				throw Except;
			}
			catch(Exception e1)
			{
				TortaraException
					Except = new TortaraException("", this.CLASS_NAME, METHOD_NAME, e1);

				throw Except;
			}
		}
		/// <summary>
		/// Event-handler overload: reloads settings for the selection, then empties the grid,
		/// clears the unit dose choice and refreshes inventory levels, in that order.
		/// </summary>
		private void RetrieveBottles(Object sender, System.EventArgs e)
		{
			string
				METHOD_NAME = "RetrieveBottles";
			
			try
			{
				RetrieveBottles();
				// The grid rows belong to the previous selection, so they are cleared after the
				// reload.
				grdDailyPour.DataRows.Clear();
				cboUnitDoseType.SelectedIndex = -1;
				SetInventoryLevels();
			}
			catch(TortaraException Ex)
			{
				Ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw Ex;
			}
			catch(SqlException Sql)
			{
				TortaraException
					Except = new TortaraException("", this.CLASS_NAME, METHOD_NAME, Sql);

				throw Except;
			}
			catch(Exception e1)
			{
				TortaraException
					Except = new TortaraException("", this.CLASS_NAME, METHOD_NAME, e1);

				throw Except;
			}
		}

		/// <summary>
		/// Reloads dispense settings for the selected drug and dose and sets the expiration date
		/// from their shelf life. Does nothing while bLoading is true.
		/// </summary>
		private void RetrieveBottles()
		{
			string
				METHOD_NAME = "RetrieveBottles";
			
			try
			{
				// Skipped during form loading, when the combos may not hold their final values
				// yet.
				if(!bLoading)
				{
					//Set default of expiration date to dispense date
					dteExpirationDate.Value = MainSDIForm.CurrentDate;

					Clear();
					PumpStatus();

					// Both ids are read here on the UI thread so that the thread-pool task does
					// not touch the combos.
					int iDrugType = Convert.ToInt32(cboDrugType.SelectedValue.ToString());
					int iDoseType = Convert.ToInt32(cboDoseType.SelectedValue.ToString());
																	
					// Blocks until the dispense settings arrive; later steps read
					// oInventoryDispense.
					oInventoryDispense = Task.Run(() => GetInventoryDispense(iDrugType, iDoseType)).Result;

					AutoSelectDisplayInHouseUnits();

					DateTime
						dt = MainSDIForm.CurrentDate;

						int
						iDays = oInventoryDispense.iShelfLife;

					// Expiration is the dispense date plus the shelf life in days, e.g. a 30-day
					// shelf life gives a date 30 days after MainSDIForm.CurrentDate.
					dteExpirationDate.Value = dt.AddDays(iDays);
 				}
			}
			catch(TortaraException Ex)
			{
				Ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw Ex;
			}
			catch(SqlException Sql)
			{
				TortaraException
					Except = new TortaraException("", this.CLASS_NAME, METHOD_NAME, Sql);

				throw Except;
			}
			catch(Exception e1)
			{
				TortaraException
					Except = new TortaraException("", this.CLASS_NAME, METHOD_NAME, e1);

				throw Except;
			}
		}
	}
}
