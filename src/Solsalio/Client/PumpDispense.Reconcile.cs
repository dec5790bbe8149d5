using Janus.Windows.GridEX;
using Solsalio.Client.Pump;
using Solsalio.Common.Forms;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.Bulk;
using Tortara.Framework.WebAPI.Inventory.Shared;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xceed.Grid;
using static Solsalio.Common.MethEnumerators;

namespace Solsalio.Client
{
	public partial class PumpDispense : Form
	{

		#region Methods
		/// <summary>
		/// Handles the case when the amount the pump reported it dispensed does not match the amount requested.
		/// 
		/// The logic is as follows
		///	Subtracts the dispensed amount from the current bottle and asks the user to check if the bottle is empty
		///		If yes then 
		///			1. Flag the current bottle for a possible discrepancy
		///			2. Select or get another bottle from the user to continue reconciling
		///		If no then 
		///			1. Ask the user to clear the bubble 
		/// 
		/// </summary>
		private bool DoiMeasureZeroReconcile(bool genFault, bool eyeFault, bool amountByWeightFault, double requestedAmount, double dispensedAmount, string status, bool Continue)
		{

			string SRoutineName = "DoiMeasureZeroReconcile";

			try
			{

				if (amountByWeightFault)
				{
					double mgsRemaining = 0;

					((CellRow)grdDetails.DataRows[iCurrentRow]).Cells["Status"].Value = "FAULT";

					// The pump helper works out the mgs still owed from the requested and reported
					// amounts at the current mgs-per-ml. That figure is shown in the row and
					// passed on to bottle picking.
					mgsRemaining = oIPump.calcMgsStillNeededForPartialDose(requestedAmount, dispensedAmount, mdblMgsperMl);

					((CellRow)grdDetails.CurrentRow).Cells["MgsRemaining"].Value = mgsRemaining.ToString();

					MessageBox.Show(
						"The amount the pump reported it dispensed and the amount requested by the system do not match. " + Environment.NewLine +
						"This is typically caused by an empty bottle" + Environment.NewLine +
						"Please check the bottle currently in the pump, then hit OK...",
						"Warning - Pump Fault",
						MessageBoxButtons.OK
					);

					//Check if the current Bottle is empty then do these 
					DialogResult result = MessageBox.Show("When you checked the bottle, was the bottle empty?", "Bottle Empty?", MessageBoxButtons.YesNo);

					// The bottle is debited before the empty/not-empty branch runs, so the
					// reported amount is charged to this bottle in both cases.
					CurrentWorkingBottle.CurrentAmount -= dispensedAmount;
					TotalDispensedFromCurrentBottle += dispensedAmount;

					//alert the user that the current bottle is empty, ask for another bottle to
					//reconcile the remaining amount
					if (result == DialogResult.Yes)
					{
						//set the possibleDiscrepancy flag to true
						CurrentWorkingBottle.PossibleDiscrepancy = true;

						//Select the next bottle
						currentBottleIndex++;
						//if user already pre-selected bottles, moves to the next one after emptying the first
						if (currentBottleIndex < SourceBottleCollection.Count)
						{
							// Count above 2 means more than one extra bottle is queued behind the
							// first, which is why the order-of-use warning is added.
							if (SourceBottleCollection.Count > 2)
							{
								MessageBox.Show("The next bottle has been selected in the computer.  Please replace the empty bottle in the pump with the next bottle. Since you selected more than one additional bottle, please use them in the order they were selected." + Environment.NewLine + Environment.NewLine + "AFTER you have switched out the empty bottle and replaced it with the new bottle, select OK, at which point you can pump the remaining amount into the partial dose to complete that partial dose.", "", MessageBoxButtons.OK);

							}
							else
							{
								MessageBox.Show("The next bottle has been selected in the computer.  Please replace the empty bottle in the pump with the next bottle." + Environment.NewLine + Environment.NewLine + "AFTER you have switched out the empty bottle and replaced it with the new bottle, select OK, at which point you can pump the remaining amount into the partial dose to complete that partial dose.", "", MessageBoxButtons.OK);

							}

							// Switching bottles here does not reset
							// TotalDispensedFromCurrentBottle; it keeps the running total from the
							// emptied bottle.
							CurrentWorkingBottle = SourceBottleCollection[currentBottleIndex];
						}
						else if (AllowSelectBottle && SourceBottleCollection.Count <= (MaxBottlesAllowed + 1))
						{
							// Select another bottle
							if (PickBottle(mgsRemaining))
							{
								if (SourceBottleCollection.Count > 2)
								{
									MessageBox.Show("The next bottle has been selected in the computer.  Please replace the empty bottle in the pump with the next bottle. Since you selected more than one additional bottle, please use them in the order they were selected." + Environment.NewLine + Environment.NewLine + "AFTER you have switched out the empty bottle and replaced it with the new bottle, select OK,  at which point you can pump the remaining amount into the partial dose to complete that partial dose.", "", MessageBoxButtons.OK);

								}
								else
								{
									MessageBox.Show("The next bottle has been selected in the computer.  Please replace the empty bottle in the pump with the next bottle." + Environment.NewLine + Environment.NewLine + "AFTER you have switched out the empty bottle and replaced it with the new bottle, select OK,  at which point you can pump the remaining amount into the partial dose to complete that partial dose.", "", MessageBoxButtons.OK);

								}
								CurrentWorkingBottle = SourceBottleCollection[currentBottleIndex];
							}
							//if they didn't pick a bottle to continue reconciling, ask if they want to
							else if (MessageBox.Show("You did not select a bottle. In order to continue, you must select a bottle. Do you want to select a bottle? Selecting No, or not picking a bottle will cancel all doses.", "Bottle Required!", MessageBoxButtons.YesNo) == DialogResult.Yes)
							{
								if (PickBottle(mgsRemaining))
								{
									if (SourceBottleCollection.Count > 2)
									{
										MessageBox.Show("The next bottle has been selected in the computer.  Please replace the empty bottle in the pump with the next bottle. Since you selected more than one additional bottle, please use them in the order they were selected." + Environment.NewLine + Environment.NewLine + "AFTER you have switched out the empty bottle and replaced it with the new bottle, select OK,  at which point you can pump the remaining amount into the partial dose to complete that partial dose.", "", MessageBoxButtons.OK);

									}
									else
									{
										MessageBox.Show("The next bottle has been selected in the computer.  Please replace the empty bottle in the pump with the next bottle." + Environment.NewLine + Environment.NewLine + "AFTER you have switched out the empty bottle and replaced it with the new bottle, select OK,  at which point you can pump the remaining amount into the partial dose to complete that partial dose.", "", MessageBoxButtons.OK);

									}
									CurrentWorkingBottle = SourceBottleCollection[currentBottleIndex];
								}
								else
								{
									// Disabling the screen also sets Continue false, so the bubble
									// clear and "Pump Ready" message below are skipped.
									DisableScreen();
									Continue = false;
								}
							}
							else
							{
								DisableScreen();
								Continue = false;
							}
						}
						else
						{

							// With no queued bottle and no room or permission to pick one, the
							// dose cannot be finished, so the bubble-clear step below is skipped.
							Continue = false;
							MessageBox.Show(
								"The current bottle has emptied unexpectedly. You should close the screen, open a new bottle, pour the partial dose into the NEW bottle, then skip dose pumping for any doses already dispensed.",
								"",
								MessageBoxButtons.OK);
						}

						// clear the bubble in the line
						if (Continue)
						{
							oIPump.BubbleClear();
							MessageBox.Show(
								"You can now attempt to finish dispensing the current dose.",
								"Pump Ready",
								MessageBoxButtons.OK);

						}
					}
					//bottle is not empty so simply ask the user to clear the bubble that may be affecting the pump
					else
					{
						// The bubble-clear button is enabled so staff can clear again manually if
						// this automatic attempt is not enough.
						btnBubbleClear.Enabled = true;

						MessageBox.Show(
							"Since the bottle wasn't empty, the line may have developed an air bubble in the line. We will now attempt to clear the bubble." + Environment.NewLine + Environment.NewLine + "Please leave the original dose in place as the REMAINING mgs for this dose will be dispensed.",
							"",
							MessageBoxButtons.OK);

						oIPump.BubbleClear();

						MessageBox.Show(
							"The air bubble has been cleared. You can now attempt to finish dispensing the current dose.",
							"",
							MessageBoxButtons.OK);
					}
				}
				else
				{
					// Any fault other than amount-by-weight lands here and returns Continue
					// unchanged, without marking the row or touching stock.
					MessageBox.Show(
					"A General FAULT has occured with the pump. We recommend that you cancel all doses, close the screen and try again." + Environment.NewLine +
					"If this problem persists please contact Solsalio support." + Environment.NewLine + Environment.NewLine + "The Pump status returned: " + status,
					"Warning Pump Fault",
					MessageBoxButtons.OK);
				}
				// The caller learns through the return value whether dispensing may resume; it is
				// forced false only on the paths that give up.
				return Continue;
			}
			catch (TortaraException oEx)
			{
				// Framework exceptions pass through with this routine added to their call stack.
				// SQL and other exceptions are wrapped, so callers only ever see
				// TortaraException.
				oEx.CallStack.Push(CLASS_NAME, SRoutineName);
				throw oEx;
			}
			catch (Microsoft.Data.SqlClient.SqlException oSqlEx)
			{
				throw new TortaraException("", CLASS_NAME, SRoutineName, oSqlEx);
			}
			catch (Exception oEx)
			{
				throw new TortaraException("", CLASS_NAME, SRoutineName, oEx);
			}
		}

		/// <summary>
		/// Handles the case when the liquid eye sensor of the pump faults while dispensing.
		/// 
		/// The logic is as follows
		///	Clears the faults, reads the totalizer value of the pump to work out the mgs still needed,
		///	subtracts the amount actually dispensed from the current bottle and asks the user to check if the bottle is empty
		///		If yes then 
		///			1. Flag the current bottle for a possible discrepancy
		///			2. Select or get another bottle from the user to continue reconciling
		///			3. Re-prime the tubing
		///		If no then 
		///			1. Ask the user to clear the bubble 
		/// 
		/// </summary>
		private bool DoAccuvertZeroReconcile(bool genFault, bool eyeFault, bool amountByWeightFault, double requestedAmount, double dispensedAmount, string status, bool Continue)
		{

			string SRoutineName = "DoAccuvertZeroReconcile";

			try
			{

				if (eyeFault)
				{
					double mgsRemaining = 0;

					((CellRow)grdDetails.DataRows[iCurrentRow]).Cells["Status"].Value = "FAULT";

					// Faults are cleared before the totalizer is read; the read is done with the
					// pump out of its fault state.
					oIPump.ClearFaults();

					int totalizerValue = oIPump.GetCurrentTotalizerValue();

					// A non-positive totalizer sets Continue false, warns and returns before the
					// calculation and stock debit below.
					if (totalizerValue <= 0)
					{
						Continue = false;
						MessageBox.Show(
							"Pump returned an unknown or invalid value. You should close the screen, open a new bottle, pour the partial dose into the NEW bottle, then skip dose pumping for any doses already dispensed.",
							"Totalizer Value Error",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
						return Continue;
					}

					// The arguments are given in a different order from the weight-fault path:
					// here the totalizer reading comes first and the requested amount second.
					mgsRemaining = oIPump.calcMgsStillNeededForPartialDose(totalizerValue, requestedAmount, mdblMgsperMl);

					// Only the part that really left the bottle is debited. Example: 50 reported
					// with 12 still needed debits 38.
					double actualDispensed = dispensedAmount - mgsRemaining;

					((CellRow)grdDetails.CurrentRow).Cells["MgsRemaining"].Value = mgsRemaining.ToString();

					MessageBox.Show(
						"A Liquid Eye Fault has occured on the pump. This is usually caused by one of two reasons: " + Environment.NewLine + Environment.NewLine +
						"1. There is a bubble in the line that needs to be cleared." + Environment.NewLine +
						"2. The bottle is empty and needs to be changed." + Environment.NewLine + Environment.NewLine +
						"Please check the bottle currently in the pump, then hit OK...",
						"Warning - Pump Fault",
						MessageBoxButtons.OK
					);

					//Check if the current Bottle is empty
					DialogResult result = MessageBox.Show("When you checked the bottle, was the bottle empty?", "Bottle Empty?", MessageBoxButtons.YesNo);

					// As in the weight-fault path, the bottle is debited before the empty
					// question's answer is acted on.
					CurrentWorkingBottle.CurrentAmount -= actualDispensed;
					TotalDispensedFromCurrentBottle += actualDispensed;

					//alert the user that the current bottle is empty, ask for another bottle to
					//reconcile the remaining amount
					if (result == DialogResult.Yes)
					{
						//set the possibleDiscrepancy flag to true
						CurrentWorkingBottle.PossibleDiscrepancy = true;

						//Select the next bottle
						currentBottleIndex++;
						//if user already pre-selected bottles, moves to the next one after emptying the first
						if (currentBottleIndex < SourceBottleCollection.Count)
						{
							if (SourceBottleCollection.Count > 2)
							{
								MessageBox.Show("The next bottle has been selected in the computer.  Please replace the empty bottle in the pump with the next bottle. Since you selected more than one additional bottle, please use them in the order they were selected." + Environment.NewLine + Environment.NewLine + "AFTER you have switched out the empty bottle and replaced it with the new bottle, select OK, and we will re-prime the tubing, at which point you can pump the remaining amount into the partial dose to complete that partial dose.", "", MessageBoxButtons.OK);

							}
							else
							{
								MessageBox.Show("The next bottle has been selected in the computer.  Please replace the empty bottle in the pump with the next bottle." + Environment.NewLine + Environment.NewLine + "AFTER you have switched out the empty bottle and replaced it with the new bottle, select OK, and we will re-prime the tubing, at which point you can pump the remaining amount into the partial dose to complete that partial dose.", "", MessageBoxButtons.OK);

							}

							CurrentWorkingBottle = SourceBottleCollection[currentBottleIndex];
						}
						else if (AllowSelectBottle && SourceBottleCollection.Count <= (MaxBottlesAllowed + 1))
						{
							// Select another bottle
							if (PickBottle(mgsRemaining))
							{
								if (SourceBottleCollection.Count > 2)
								{
									MessageBox.Show("The next bottle has been selected in the computer.  Please replace the empty bottle in the pump with the next bottle. Since you selected more than one additional bottle, please use them in the order they were selected." + Environment.NewLine + Environment.NewLine + "AFTER you have switched out the empty bottle and replaced it with the new bottle, select OK, and we will re-prime the tubing, at which point you can pump the remaining amount into the partial dose to complete that partial dose.", "", MessageBoxButtons.OK);

								}
								else
								{
									MessageBox.Show("The next bottle has been selected in the computer.  Please replace the empty bottle in the pump with the next bottle." + Environment.NewLine + Environment.NewLine + "AFTER you have switched out the empty bottle and replaced it with the new bottle, select OK, and we will re-prime the tubing, at which point you can pump the remaining amount into the partial dose to complete that partial dose.", "", MessageBoxButtons.OK);

								}
								CurrentWorkingBottle = SourceBottleCollection[currentBottleIndex];
							}
							//if they didn't pick a bottle to continue reconciling, ask if they want to
							else if (MessageBox.Show("You did not select a bottle. In order to continue, you must select a bottle. Do you want to select a bottle? Selecting No, or not picking a bottle will cancel all doses.", "Bottle Required!", MessageBoxButtons.YesNo) == DialogResult.Yes)
							{
								if (PickBottle(mgsRemaining))
								{
									if (SourceBottleCollection.Count > 2)
									{
										MessageBox.Show("The next bottle has been selected in the computer.  Please replace the empty bottle in the pump with the next bottle. Since you selected more than one additional bottle, please use them in the order they were selected." + Environment.NewLine + Environment.NewLine + "AFTER you have switched out the empty bottle and replaced it with the new bottle, select OK, and we will re-prime the tubing, at which point you can pump the remaining amount into the partial dose to complete that partial dose.", "", MessageBoxButtons.OK);

									}
									else
									{
										MessageBox.Show("The next bottle has been selected in the computer.  Please replace the empty bottle in the pump with the next bottle." + Environment.NewLine + Environment.NewLine + "AFTER you have switched out the empty bottle and replaced it with the new bottle, select OK, and we will re-prime the tubing, at which point you can pump the remaining amount into the partial dose to complete that partial dose.", "", MessageBoxButtons.OK);

									}
									CurrentWorkingBottle = SourceBottleCollection[currentBottleIndex];
								}
								else
								{
									DisableScreen();
									Continue = false;
								}
							}
							else
							{
								DisableScreen();
								Continue = false;
							}
						}
						else
						{

							Continue = false;
							MessageBox.Show(
								"The current bottle has emptied unexpectedly. You should close the screen, open a new bottle, pour the partial dose into the NEW bottle, then skip dose pumping for any doses already dispensed.",
								"",
								MessageBoxButtons.OK);
						}

						// re-prime the line 
						if (Continue)
						{
							// After a bottle change, the same bubble-clear call is used to
							// re-prime the new tubing run.
							oIPump.BubbleClear();
							MessageBox.Show(
								"The tubing has been re-primed. You can now attempt to finish dispensing the current dose.",
								"Pump Re-primed",
								MessageBoxButtons.OK);

						}
					}
					//bottle is not empty so simply ask the user to clear the bubble that may be affecting the pump
					else
					{
						btnBubbleClear.Enabled = true;

						MessageBox.Show(
							"Since the bottle wasn't empty, the line may have developed an air bubble in the line. We will now attempt to clear the bubble." + Environment.NewLine + Environment.NewLine + "Please leave the original dose in place as the REMAINING mgs for this dose will be dispensed.",
							"",
							MessageBoxButtons.OK);

						oIPump.BubbleClear();

						MessageBox.Show(
							"The air bubble has been cleared. You can now attempt to finish dispensing the current dose.",
							"",
							MessageBoxButtons.OK);
					}
				}
				else
				{
					MessageBox.Show(
					"A General FAULT has occured with the pump. We recommend that you cancel all doses, close the screen and try again." + Environment.NewLine +
					"If this problem persists please contact Solsalio support." + Environment.NewLine + Environment.NewLine + "The Pump status returned: " + status,
					"Warning Pump Fault",
					MessageBoxButtons.OK);
				}
				return Continue;
			}
			catch (TortaraException oEx)
			{
				oEx.CallStack.Push(CLASS_NAME, SRoutineName);
				throw oEx;
			}
			catch (Microsoft.Data.SqlClient.SqlException oSqlEx)
			{
				throw new TortaraException("", CLASS_NAME, SRoutineName, oSqlEx);
			}
			catch (Exception oEx)
			{
				throw new TortaraException("", CLASS_NAME, SRoutineName, oEx);
			}
		}

		private void DisableScreen()
		{
			string SRoutineName = "DisableScreen";

			try
			{
				// Cancel is the only action left enabled, so the user can only leave the screen.
				btnPumpDose.Enabled = false;
				btnSkipDosePumping.Enabled = false;
				btnCancel.Enabled = true;
				btnBubbleClear.Enabled = false;
				btnClearFault.Enabled = false;
			}
			catch (TortaraException oEx)
			{
				oEx.CallStack.Push(CLASS_NAME, SRoutineName);
				throw oEx;
			}
			catch (Microsoft.Data.SqlClient.SqlException oSqlEx)
			{
				throw new TortaraException("", CLASS_NAME, SRoutineName, oSqlEx);
			}
			catch (Exception oEx)
			{
				throw new TortaraException("", CLASS_NAME, SRoutineName, oEx);
			}
		}

		private void DoAutoReconcile()
		{
			string SRoutineName = "DoAutoReconcile";
			try
			{
				foreach (BulkBottleInfo bottleInfo in SourceBottleCollection)
				{
					// Only bottles flagged as possibly miscounted are reconciled, and only in zero
					// transfer mode; every other bottle is left alone.
					if (bottleInfo.PossibleDiscrepancy && AppSettings.AccuvertZeroTransferMode)
					{
						// Only the wait matters here: the fetched bottle info is discarded, so the
						// reconcile below uses the in-memory CurrentAmount, not the server value.
						_ = Task.Run(() => BulkBottleInfoServiceWrapper.GetBottleInfo(bottleInfo.Id)).Result;

						InventoryActions action = InventoryActions.enuBottleShortage;

						// A positive leftover is booked as a transfer and zero or below as a pump
						// adjustment. The else-if re-test always holds, so the branch is
						// effectively a plain else.
						if (bottleInfo.CurrentAmount > 0)
						{
							action = InventoryActions.enuReturntoBulk;
						}
						else if (bottleInfo.CurrentAmount <= 0)
						{
							action = InventoryActions.enuBottleShortage;

							int currentIndex = SourceBottleCollection.IndexOf(bottleInfo);
							int nextIndex = currentIndex + 1;

							// For the last bottle in the list, nextIndex is clamped to itself, so
							// there is no following bottle to check and the index check below
							// cannot go out of range.
							if (nextIndex >= SourceBottleCollection.Count)
							{
								nextIndex = currentIndex;
							}

							if (currentIndex != nextIndex && !SourceBottleCollection[nextIndex].Used)
							{
								// When a bottle ran dry and a later bottle in the list is still
								// unused, its amount is pushed one further below zero before
								// reconciling. Example: CurrentAmount -2.5 becomes -3.5, so 3.5 is
								// sent. The last bottle in the list never gets this step because
								// nextIndex is pinned to currentIndex.
								bottleInfo.CurrentAmount -= 1;
							}
						}

						// The procedure receives the absolute value, so the sign only survives
						// through the chosen action. Example: CurrentAmount 4.2 is sent as 4.2
						// with BULK_TRANSFER, and -1.5 is sent as 1.5 with PUMP_ADJUSTMENT.
						double reconcileAmt = Math.Abs(bottleInfo.CurrentAmount);
						_ = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(
							"inv_reconcile_bulk_p",
							MainSDIForm.appObject.SiteID,
							bottleInfo.Id,
							reconcileAmt,
							MainSDIForm.appObject.UserID,
							(int) action,
							"Pump Dispense: Zero Transfer Mode Auto Bottle Reconcile",
							MainSDIForm.appObject.MachineName,
							0, 0)).Result;
					}

				}


			}
			catch (TortaraException oEx)
			{
				oEx.CallStack.Push(CLASS_NAME, SRoutineName);
				throw oEx;
			}
			catch (Microsoft.Data.SqlClient.SqlException oSqlEx)
			{
				throw new TortaraException("", CLASS_NAME, SRoutineName, oSqlEx);
			}
			catch (Exception oEx)
			{
				throw new TortaraException("", CLASS_NAME, SRoutineName, oEx);
			}
		}


		/// <summary>
		/// This function attempts to select another bottle from the inventory 
		/// to continue pumping the remaining mgs needed to complete the current dose being dispensed. 
		/// If the pump has a discrepancy we would have to select a new bottle and continue 
		/// from what was left of the initial bottle.
		/// </summary>
		private bool PickBottle(double DblRemainingNeeded)
		{
			// The parameter is not used; the shortfall is always re-totalled from every grid row's
			// MgsRemaining, so it covers all doses still owed, not just the current one.
			double remainingNeeded = TotalRemainingMgs();

			// Each added bottle's CurrentAmount is subtracted until the shortfall reaches zero or
			// below. Example: 30 owed, then a 20 bottle, then a 15 bottle leaves -5 and ends the
			// loop. If the total is already zero or less, nothing is asked and true is returned.
			while (remainingNeeded > 0)
			{
				if (MessageBox.Show("The currently selected " + CurrentWorkingBottle.DrugTypeDesc + " " + CurrentWorkingBottle.DoseTypeDesc + " Bulk Bottle does not have enough medication to dispense the full amount of Inventory you are attempting to give this patient.  You need " + remainingNeeded.ToString() + " mgs. more to dose this patient.  Would you like to select another Bulk bottle to handle the remaining amount of inventory needed? ", "Not Enough Inventory", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
				{
					InventorySelectBottle oInventorySelectBottle = new InventorySelectBottle();
					oInventorySelectBottle.Display(MainSDIForm, CurrentWorkingBottle.UnitTypeId, CurrentWorkingBottle.DrugTypeId, CurrentWorkingBottle.DoseTypeId, "Select Bulk Bottle To Open", false, true, 0, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID); //have user select the bottle

					long lBottleID = oInventorySelectBottle.BottleId;

					// A non-positive id is treated as the user backing out of the selection
					// dialog, and the whole pick fails.
					if (lBottleID > 0)
					{
						// A bottle already in the collection is refused and the loop asks again,
						// so the same stock is never counted twice.
						if (SourceBottleCollection.Contains((int)lBottleID))
						{
							MessageBox.Show("You have already selected this bottle for this dosing transaction. You must select a different bottle for the remaining dose amount needed.", "Bottle already selected", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						else
						{
							var bulkBottleInfo = new BulkBottleInfo();

							bulkBottleInfo = Task.Run(() => BulkBottleInfoServiceWrapper.GetBottleInfo(lBottleID)).Result;
							SourceBottleCollection.Add(bulkBottleInfo);

							// A bottle with zero or negative stock is still added but does not
							// lower the shortfall, so the user is asked again.
							remainingNeeded -= bulkBottleInfo.CurrentAmount;
						}
					}
					else
					{
						return false;
					}
				}
				else
				{
					// Answering No at any point returns false, even if bottles were already added
					// during this call; those bottles stay in the collection.
					return false;
				}
			}

			return true;
		}

		private double TotalRemainingMgs()
		{
			string SRoutineName = "TotalRemainingMgs";

			try
			{
				double dblTotalRemainingMgs = 0;

				foreach (CellRow row in grdDetails.DataRows)
				{
					dblTotalRemainingMgs = dblTotalRemainingMgs + Convert.ToDouble(row.Cells["MgsRemaining"].Value);
				}

				return dblTotalRemainingMgs;
			}
			catch (TortaraException oEx)
			{
				oEx.CallStack.Push(CLASS_NAME, SRoutineName);
				throw oEx;
			}
			catch (Microsoft.Data.SqlClient.SqlException oSqlEx)
			{
				throw new TortaraException("", CLASS_NAME, SRoutineName, oSqlEx);
			}
			catch (Exception oEx)
			{
				throw new TortaraException("", CLASS_NAME, SRoutineName, oEx);
			}
		}

		#endregion

	}
}
