/*
 * Builds the dosing screen's special-notification list for the current patient and applies or
 * updates the order held in STOOrder. SetSpecialDoseMessages clears the list box, then appends
 * lines in a fixed order from form flags, preferences, the loaded dose object and service lookups.
 * Along the way it calls OrderProcessedToday, CheckForSupervisedDose and CheckLastBACMessage.
 * ProcessSTOOrder copies an approved immediate order's takeout counts and return date into the
 * form, locks the dose-entry controls and sets bProcessedSTOOrder. CompleteSTOOrder posts a status
 * change for that order. Service calls run through Task.Run and are waited on synchronously under
 * a wait cursor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Solsalio.Common;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using CommonMethods = Tortara.Framework.Common.CommonMethods;

namespace Solsalio.Client
{
	public partial class DosePatientRx : MethCenteredSDIChildDoc, ISolsalioForm
	{
		#region Methods
		#region Private Methods

		#region Private Function SetSpecialDoseMessages()
		/// <summary>
		/// Rebuilds the special-notification list for the current patient from flags, preferences,
		/// the loaded dose and service lookups. The list is cleared first, so each call replaces
		/// the messages rather than adding to them. Exceptions are rethrown as TortaraException.
		/// </summary>
		private void SetSpecialDoseMessages()
		{
			string METHOD_NAME = "SetSpecialDoseMessages()";

			try
			{
				// While the form is loading nothing runs, so the list is not even cleared and
				// keeps its previous lines.
				if (!bIsLoading)
				{
					// Holds the whole-day span from the current date to the return date; it is
					// only set in the drug-type branch below.
					int iDays = 0;
					this.lbSpecialNotifications.Items.Clear();

					// populate special notifications
					if (bGuestDoseTakeoutsAdjustedSpecialMessage)
					{
						this.lbSpecialNotifications.Items.Add("Takeouts adjusted due to guest dose schedule.");
					}
					
                    // check for force store dosing message adding
                    if (sInventoryUnitSpecialNotification.Length > 0)
                    {
                      this.lbSpecialNotifications.Items.Add(sInventoryUnitSpecialNotification);
                    }

                    if (bCDBChange)
					{
						this.lbSpecialNotifications.Items.Add("WARNING - Dose Change - Current Dose Breakdown");
					}
					// Only one of the two order notices is shown: the prescription wording wins
					// when UsePrescriptionBasedDosing is on. OrderProcessedToday can be evaluated
					// twice here, and each call may reach the order service.
					if ((OrderProcessedToday() || dose.hasApprovedOrderToday) && ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UsePrescriptionBasedDosing"))
					{
						this.lbSpecialNotifications.Items.Add("NOTICE – Prescription change today");
					}
					else if (OrderProcessedToday() || dose.hasApprovedOrderToday)
					{
						this.lbSpecialNotifications.Items.Add("NOTICE - Order was processed TODAY.");
					}
					// The drug screen line needs both the DSCompletedFlag preference and a
					// required count above zero. For example, 2 completed of 4 required gives
					// "Monthly Drug Screens: 2 of 4 Completed".
					if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("DSCompletedFlag"))
					{
						if (dose.idrug_screen_required > 0)
						{
							this.lbSpecialNotifications.Items.Add("Monthly Drug Screens: " + dose.idrug_screen_completed.ToString() + " of " + dose.idrug_screen_required.ToString() + " Completed");
						}
					}
                    
					// A titrate order is considered only when it has a positive ID and a status
					// other than 6. Order types not listed below add nothing.
					if (dose.titrateOrder != null && dose.titrateOrder.lOrderID > 0 && dose.titrateOrder.eOrderStatusID != 6)
					{
						switch (dose.titrateOrder.eOrderTypeID)
						{
							case (short)OrderTypes.enuVoluntaryDetox:
							case (short)OrderTypes.enuAdministrativeDetox:
							case (short)OrderTypes.enuFinancialDetox:
								// sNextProcessingDate is a string parsed by Convert.ToDateTime;
								// text that does not parse throws, and the catch below wraps it.
								this.lbSpecialNotifications.Items.Add("Patient Detoxing.  Next Drop Date: " + System.Convert.ToDateTime(dose.titrateOrder.sNextProcessingDate).ToShortDateString());
								break;

							case (short) OrderTypes.enuTitrateUp:
								this.lbSpecialNotifications.Items.Add("Patient Titrating.  Next Increase Date: " + System.Convert.ToDateTime(dose.titrateOrder.sNextProcessingDate).ToShortDateString());
								break;

							case (short)OrderTypes.enuCustomOrder:
								// Custom orders are announced only when prescription-based dosing
								// is off.
								if (!((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UsePrescriptionBasedDosing"))
								{
									this.lbSpecialNotifications.Items.Add("Custom Titrate/Detox.  Next Change: " + System.Convert.ToDateTime(dose.titrateOrder.sNextProcessingDate).ToShortDateString());
								}
								break;
						}
					}
					// This check runs only for drug types whose allow_takeouts is false. The
					// collection is indexed by the selected drug type value converted to Int16.
					if (!(MainSDIForm.drugTypeCollection[System.Convert.ToInt16(this.cboDrugType.SelectedValue)].allow_takeouts))
					{
						this.Cursor = Cursors.WaitCursor;
						var drugType = Convert.ToInt16(cboDrugType.SelectedValue);
						// The service result is divided by 24 with integer division, so 48 becomes
						// 2 and 36 becomes 1.
						var frequency = System.Threading.Tasks.Task<int>.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Dosing.DoseServiceWrapper.GetFrequencyByDrugType(drugType)).Result / 24;
						iDays = Convert.ToInt16(CommonMethods.DateDiff(MainSDIForm.CurrentDate, Convert.ToDateTime(this.dteReturnDate.BindableValue), "d"));
						// If the frequency is 1 and the return date is 3 days away, the two differ
						// and the list gets "72-hour Dose Needed. Adjust Dose Accordingly."
						if (frequency != iDays)
						{
							this.lbSpecialNotifications.Items.Add((iDays * 24).ToString() + "-hour Dose Needed. Adjust Dose Accordingly.");
						}
						this.Cursor = Cursors.Default;
					}
					// last dosing comment
					if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ShowLastDosingComment") && dose.lastDose.sComment != null && dose.lastDose.sComment != "")
					{
						// The dose date is joined using its default string form.
						this.lbSpecialNotifications.Items.Add("Last comment(" + dose.lastDose.dteDoseDate + "): " + dose.lastDose.sComment);
					}

					// Dosing Messages 1 - 3
					if (dose.doseInfo.sDosingMsg1.Length > 0)
					{
						this.lbSpecialNotifications.Items.Add(dose.doseInfo.sDosingMsg1);
					}
					if (dose.doseInfo.sDosingMsg2.Length > 0)
					{
						this.lbSpecialNotifications.Items.Add(dose.doseInfo.sDosingMsg2);
					}
					if (dose.doseInfo.sDosingMsg3.Length > 0)
					{
						this.lbSpecialNotifications.Items.Add(dose.doseInfo.sDosingMsg3);
					}
					// Runs between the dosing messages and the drug screen rows, so anything it
					// adds appears in that position.
					CheckForSupervisedDose();

					// The preference value only gates the query; the stored procedure receives
					// only the patient ID, and the first column of every returned row is added.
					if (((App)MainSDIForm.appObject).Preferences.GetIntPreference("ShowLastXPosDrugScreens")>0)
					{
						var result = System.Threading.Tasks.Task<DataSet>.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("special_dosing_messages_get_last_drug_screens_p", false, new object[] { MainSDIForm.CurrentPatientID })).Result;
						if (result.Tables[0].Rows.Count > 0)
						{
							foreach (DataRow row in result.Tables[0].Rows)
							{
								this.lbSpecialNotifications.Items.Add(row[0]);
							}
						}
					}

					// Called last, so a BAC line always ends the list.
					CheckLastBACMessage();
				}
			}
			catch (TortaraException caughtExcep)
			{
				// Known framework exceptions get this method added to their call stack and are
				// rethrown. SQL and other exceptions are wrapped in a new TortaraException.
				caughtExcep.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw caughtExcep;
			}
			catch (SqlException oSQLCaughtExcep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, oSQLCaughtExcep);
			}
			catch (Exception oCaughtExcep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, oCaughtExcep);
			}
			finally
			{
				// Restores the cursor even when an exception leaves the drug-type branch before
				// its own reset.
				this.Cursor = Cursors.Default;
			}
		}
		#endregion Private Function SetSpecialDoseMessages()

		private void CheckLastBACMessage()
		{
			var METHOD_NAME = "CheckLastBACMessage";
			try
			{
				// The lookup passes MainSDIForm.Server, the current client ID and false. Nothing
				// is added when the preference is off or no results come back.
				if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ShowLastBACSpecialDosing"))
				{
					var results = System.Threading.Tasks.Task<List<Tortara.Framework.WebAPI.Shared.DrugScreen.BloodAlcoholHistory.BloodAlcoholTestResult>>.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.BloodAlcoholTestServiceWrapper.GetBloodAlcoholTestResults(MainSDIForm.Server, ((App)MainSDIForm.appObject).currentClientID, false)).Result;
					if (results.Count > 0)
					{
						// Picks the result with the latest TestDate. OrderByDescending is stable,
						// so among equal dates the first in service order wins.
						var result = results.OrderByDescending(r => r.TestDate).Take(1).First(); 
						var message = string.Format("Last BAC Result -- {0} -- {1}", result.TestDate.ToShortDateString(), result.ResultValue.ToString());
						this.lbSpecialNotifications.Items.Add(message);
					}
				}
            }
			catch (TortaraException caughtExcep)
			{
                // This method has no finally block and never changes the cursor.
                caughtExcep.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw caughtExcep;
            }
			catch (SqlException oSQLCaughtExcep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, oSQLCaughtExcep);
			}
			catch (Exception oCaughtExcep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, oCaughtExcep);
			}
		}

		#region private Function OrderProcessedToday()
		/// <summary>
		/// Uses two paths. If the takeout days exceed MaximumTakeoutsAllowed (for example 7 against
		/// a maximum of 6), it asks the service for pending specials orders dated from today to
		/// five years ahead. Otherwise it scans the dose's future orders already loaded in memory.
		/// </summary>
		private bool OrderProcessedToday()
		{
			string METHOD_NAME = "OrderProcessedToday()";

			try
			{
				int iOrders = 0;
				if (this.nudTODays.Value > ((App)MainSDIForm.appObject).Preferences.GetIntPreference("MaximumTakeoutsAllowed"))
				{
					this.Cursor = Cursors.WaitCursor;
					var orders = System.Threading.Tasks.Task<OrderCollection>.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderCollectionServiceWrapper.GetOrderCollectionByRange(MainSDIForm.CurrentPatientID, MainSDIForm.CurrentDate, MainSDIForm.CurrentDate.AddYears(5), (short)OrderTypes.enuSpecials, (short)OrderStatuses.enuPending)).Result;
					if (orders.Count > 0)
					{
						return true;
					}
					return false;
				}
				else
				{
					// An empty future order collection gives false without a scan.
					if (this.dose.futureOrderCollection.Count > 0)
					{
						foreach (Order oOrder in this.dose.futureOrderCollection)
						{
							// The match is an exact string comparison with CurrentDate.ToString(),
							// so the stored date text must use that same format. The order must
							// also be pending.
							if (oOrder.sNextProcessingDate == MainSDIForm.CurrentDate.ToString() && (oOrder.eOrderStatusID == (short)OrderStatuses.enuPending))
							{
								iOrders = 1;
								break;
							}
						}
						if (iOrders > 0)
						{
							return true;
						}
						return false;
					}
					else
					{
						return false;
					}
				}
			}
			catch (TortaraException caughtExcep)
			{
				caughtExcep.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw caughtExcep;
			}
			catch (SqlException oSQLCaughtExcep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, oSQLCaughtExcep);
			}
			catch (Exception oCaughtExcep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, oCaughtExcep);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
		#endregion private Function OrderProcessedToday()

		#region Private Function ProcessSTOOrder()
		private void ProcessSTOOrder()
		{
			String METHOD_NAME = "ProcessSTOOrder()";

			try
			{
				double dblTotalTakeouts = 0;

				// Returns at once when lOrderID is zero, leaving the form untouched.
				if (STOOrder.lOrderID == 0)
					return;

				// Only approved orders with the Immediate action are applied; any other order
				// leaves the form unchanged.
				if (STOOrder.Action == OrderActions.Immediate && STOOrder.bApproved == true)
				{
					this.Cursor = Cursors.WaitCursor;
					dblTotalTakeouts = this.STOOrder.oOrderSpecialTakeoutsDtl.iTotalTakeouts;
					this.Cursor = Cursors.Default;
					// Rejects a total of zero, and then a total below the special count; for
					// example, a total of 3 with 5 special takeouts is refused.
					if (dblTotalTakeouts == 0)
					{
						MessageBox.Show("The Special Takeouts order cannot be processed because the total number of takeouts = 0.  This can be caused by:\n\n 1. Incorrect order setup.\n2. Drug type does not support takeouts.\nPlease check the order and drug type and try again.", "Special Takeouts Order", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					else if (dblTotalTakeouts < this.STOOrder.oOrderSpecialTakeoutsDtl.iSpecialTakeouts)
					{
						MessageBox.Show("The Special Takeouts order cannot be processed because the total number of takeouts is less than the number of special takeouts.  This is usually caused by incorrect order setup.\n\nPlease check the order and try again.", "Special Takeout Order", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}

					// The value goes through Int16 into the NumericUpDown; a value outside its
					// Minimum and Maximum throws and is wrapped below.
					this.nudTODays.Value = Convert.ToInt16(dblTotalTakeouts);

					// A positive takeout count is shown in red, anything else in royal blue.
					if (this.nudTODays.Value > 0)
					{
						this.nudTODays.ForeColor = System.Drawing.Color.Red;
					}
					else
					{
						this.nudTODays.ForeColor = System.Drawing.Color.RoyalBlue;
					}

					if (this.STOOrder.oOrderSpecialTakeoutsDtl != null)
					{
						this.lblSpecialTO.Text = this.STOOrder.oOrderSpecialTakeoutsDtl.iSpecialTakeouts.ToString();
						// Copies the special count and scheduled return date, then disables the
						// return date, drug type, dose type, four dose boxes and takeout days so
						// the order's values cannot be edited.
						this.dteReturnDate.BindableValue = this.STOOrder.oOrderSpecialTakeoutsDtl.dteScheduledReturnDate;
						this.dteReturnDate.Enabled = false;
						this.cboDrugType.Enabled = false;
						this.cboDoseType.Enabled = false;
						this.txtDose1.Enabled = false;
						this.txtDose2.Enabled = false;
						this.txtDose3.Enabled = false;
						this.txtDose4.Enabled = false;
						this.nudTODays.Enabled = false;

						//mark flag so later methods know to stop processing
						bProcessedSTOOrder = true;
					}
				}
			}
			catch (TortaraException caughtExcep)
			{
				caughtExcep.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw caughtExcep;
			}
			catch (SqlException oSQLCaughtExcep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, oSQLCaughtExcep);
			}
			catch (Exception oCaughtExcep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, oCaughtExcep);
			}
		}
		#endregion Private Function ProcessSTOOrder()

		#region Private Function CompleteSTOOrder()
		private void CompleteSTOOrder()
		{
			String METHOD_NAME = "CompleteSTOOrder()";

			try
			{
				// Only an order with a positive ID is updated; otherwise nothing is sent.
				if (this.STOOrder.lOrderID > 0)
				{
					this.Cursor = Cursors.WaitCursor;

					// Sends the order ID, the pending status and the current user ID. The returned
					// int is not examined.
					var result = System.Threading.Tasks.Task<int>.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.UpdateStatus(Convert.ToInt32(STOOrder.lOrderID), (int)OrderStatuses.enuPending, ((App)MainSDIForm.appObject).UserID)).Result;
					this.Cursor = Cursors.WaitCursor;
				}
			}
			catch (TortaraException caughtExcep)
			{
				caughtExcep.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw caughtExcep;
			}
			catch (SqlException oSQLCaughtExcep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, oSQLCaughtExcep);
			}
			catch (Exception oCaughtExcep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, oCaughtExcep);
			}
			finally
			{
				// The finally block restores the default cursor whether or not the call succeeded.
				this.Cursor = Cursors.Default;
			}
		}
		#endregion Private Function CompleteSTOOrder()

		#endregion Private Methods

		#endregion Methods

	}
}
