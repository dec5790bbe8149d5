using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solsalio.Client.Pump;
using Solsalio.Common;
using Solsalio.Integration;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Solsalio.Common.Forms;
using App = Tortara.Framework.Common.Forms.App;
using CommonMethods = Tortara.Framework.Common.CommonMethods;

namespace Solsalio.Client
{
	public partial class PumpDispense : Form
	{
		private void FillCurrentDoseBreakdownGrid()
		{
			string METHOD_NAME = "FillCurrentDoseBreakdownGrid()";


			Pump.PumpInfo oPump = null;
			int iDrugTypeId = 0;
			int iPrimaryDoseTypeId = 0;

			try
			{
				grdDetails.DataRows.Clear();

				foreach (SingleDose doSD in (List<SingleDose>)oSingleDoses)
				{
					// Skipped doses and doses whose InventoryUnitTypeId is not 1 never reach the
					// grid. A dose type with an empty PumpName is left out as well.
					if (!doSD.SkipDose && doSD.InventoryUnitTypeId == 1)
					{
						//check if the custom class instance needs to be created
						if (iDrugTypeId != doSD.DrugTypeId || iPrimaryDoseTypeId != doSD.PrimaryDoseTypeId)
						{
							oPump = new Pump.PumpInfo(MainSDIForm.Server);
							oPump.RetrieveById(doSD.DrugTypeId, doSD.PrimaryDoseTypeId, ((App)MainSDIForm.appObject).Preferences);

							iPrimaryDoseTypeId = doSD.PrimaryDoseTypeId;
							iDrugTypeId = doSD.DrugTypeId;
						}

						//Check if this dose type is supposed to dispense via a pump vs. manual
						if (oPump.PumpName.Length > 0)
						{
							//add it to the grid
							oCodeTable.GetCodeDescFromID(doSD.InventoryUnitTypeId, 64);
							oSingleDoseCollection.AddNew(doSD);
						}
					}
				}
			}
			catch (TortaraException excep)
			{
				excep.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw excep;
			}
			catch (SqlException excep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, excep);
			}
			catch (Exception excep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, excep);
			}
		}

		private void AbortDose()
		{
			string METHOD_NAME = "AbortDose()";


			try
			{
				// mbAbortedDose is set only after Abort returns. If Abort throws, the flag and the
				// label stay unchanged.
				oIPump.Abort();
				mbAbortedDose = true;
				SetPumpStatusLabel();
			}
			catch (TortaraException excep)
			{
				excep.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw excep;
			}
			catch (SqlException excep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, excep);
			}
			catch (Exception excep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, excep);
			}
		}

		//Checks to see if the pump dispensing is complete
		private bool IsFinished()
		{
			string METHOD_NAME = "IsFinished()";
			int x;
			bool blnIsFinished = true;

			try
			{
				if (grdDetails.DataRows.Count == 0)
				{
					return blnIsFinished;
				}

				for (x = 0; x < grdDetails.DataRows.Count; x++)
				{
					// A row counts as done once Status holds any text, including "Aborted" or a
					// "FAULT" string. An empty grid is reported as finished.
					if (Convert.ToString(grdDetails.DataRows[x].Cells["Status"].Value).Length == 0)
					{
						blnIsFinished = false;
						break;
					}
				}

				return blnIsFinished;
			}
			catch (TortaraException excep)
			{
				excep.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw excep;
			}
			catch (SqlException excep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, excep);
			}
			catch (Exception excep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, excep);
			}
		}

		//Update the pump dispense log to record how many doses were dispensed
		private void UpdatePumpDispenseLog(int psFinish)
		{
			string METHOD_NAME = "UpdatePumpDispenseLog()";
			int iRetVal;
			string sDoseString = "";
			int PatientID = 0;
			int site_id = 0;
			//local site dbid

			try
			{
				for (int iRows = 0; iRows < grdDetails.DataRows.Count; iRows++)
				{
					string sPatientId = Convert.ToString(grdDetails.DataRows[iRows].Cells["PatientID"].Value);


					string sDispenseDate = CommonMethods.GetSystemDate(MainSDIForm.Server).ToString();

					string sTakeOnDate = Convert.ToString(grdDetails.DataRows[iRows].Cells["TakeOnDate"].Value);

					string sDoseNumber = Convert.ToString(grdDetails.DataRows[iRows].Cells["DoseNumber"].Value);

					string sDoseAmount = grdDetails.DataRows[iRows].Cells["DoseAmount"].Value.ToString();

					string sStatus = Convert.ToString(grdDetails.DataRows[iRows].Cells["Status"].Value);
					site_id = ((App)MainSDIForm.appObject).SiteID;

					// PatientID and site_id are overwritten on every pass, so the log call sends
					// the values from the last grid row. If there are no rows, both stay 0 and
					// sDoseString stays empty.
					int.TryParse(sPatientId, out PatientID);

					// Rows the pump never touched are logged as "No Action" rather than as an
					// empty field.
					if (sStatus.Length == 0)
					{
						sStatus = "No Action";
					}

					// Each row adds one "date+takeOn+doseNo+amount+status;" record, so two rows
					// give "d1+t1+n1+a1+Dispensed;d2+t2+n2+a2+No Action;". A '+' or ';' inside a
					// value would shift the fields.
					sDoseString = sDoseString + sDispenseDate + "+" + sTakeOnDate + "+" + sDoseNumber + "+" + sDoseAmount + "+" + sStatus + ";";
				}

				string gridCount = grdDetails.DataRows.Count.ToString();

				// Task.Run(...).Result blocks the UI thread until the service replies. A failure
				// inside the task surfaces as an AggregateException, which the generic catch
				// wraps.
				NetSqlParameterCollection returnedParameters =
					Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues
						("insert_pump_dispense_log_p",
						PatientID,
						site_id,
						oPumpInfo.PumpDrugTypeId,
						oPumpInfo.PumpDoseTypeId,
						sDoseString,
						gridCount,
						oPumpInfo.PumpName,
						oPumpInfo.PumpTypeId,
						((App)MainSDIForm.appObject).UserID,
						((App)MainSDIForm.appObject).MachineName,
						psFinish,
						0)).
					Result;

				iRetVal = Convert.ToInt32(returnedParameters["@error_code"].Value);

				// A nonzero @error_code only shows a message. The form still goes on to close, so
				// a failed log write does not stop the unload.
				if (iRetVal != 0)
				{
					MessageBox.Show("Update Pump Dispense Log Failed", "Application Error");
				}
			}
			catch (TortaraException excep)
			{
				excep.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw excep;
			}
			catch (SqlException excep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, excep);
			}
			catch (Exception excep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, excep);
			}
		}

		//Unload the form, save the log and close com port
		////Save the signature before closing, write the signature to
		////the log.

		private void PumpDispenseUnload()
		{
			string METHOD_NAME = "PumpDispenseUnload";
			

			try
			{
				if (bUseSigPad)
				{
					// With the signature pad on, nothing is logged or closed unless
					// ProcessSignature returns Yes. The user then stays on the form.
					if (ProcessSignature() == DialogResult.Yes)
					{
						if (ButtonPressed == DialogResult.Cancel)
						{
							//Make sure they wish to cancel
							if (MessageBox.Show("Canceling the 'Dispense Dose(s)' screen will result in NO INVENTORY taken out of your Bulk Inventory.  This can result in inaccurate inventory numbers if this is not handled correctly.  Are you sure you want to cancel the 'Dispense Dose(s)' screen?", "Cancel Pump Dispense Window?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
							{
								// A finish flag of 0 marks a cancelled session and 1 a finished
								// one. The tablet is cleared and the port closed only after the
								// log write succeeds, because an exception skips the rest.
								UpdatePumpDispenseLog(0);
								sigPadManagement.ClearTablet(SigPlusNET);
								commControl.Close();
								FormClose = true;
							}
						}
						else
						{
							UpdatePumpDispenseLog(1);
							sigPadManagement.ClearTablet(SigPlusNET);
							commControl.Close();
							FormClose = true;
						}
					}
				}
				else
				{
					if (ButtonPressed == DialogResult.Cancel)
					{
						//Make sure they wish to cancel
						if (MessageBox.Show("Canceling the 'Dispense Dose(s)' screen will result in NO INVENTORY taken out of your Bulk Inventory.  This can result in inaccurate inventory numbers if this is not handled correctly.  Are you sure you want to cancel the 'Dispense Dose(s)' screen?", "Cancel Pump Dispense Window?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							UpdatePumpDispenseLog(0);
							commControl.Close();
							FormClose = true;
						}
					}
					else
					{
						UpdatePumpDispenseLog(1);
						commControl.Close();
						FormClose = true;
					}
				}
			}
			catch (TortaraException excep)
			{
				excep.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw excep;
			}
			catch (SqlException excep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, excep);
			}
			catch (Exception excep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, excep);
			}
		}

		private void PumpDose()
		{
			string METHOD_NAME = "PumpDose";
			

			double dblDoseRequested;
			long lRate;
			long fDelay = 0;

			try
			{
				bool bContinue = true;

				//disable the pump dose button while the pump is pumping
				//and the clear bubbles button
				btnPumpDose.Enabled = false;
				btnBubbleClear.Enabled = false;

				long.TryParse(AppSettings.PumpRate, out lRate);

				// A missing, unparsable or non-positive PumpRate falls back to 112. That keeps the
				// delay division below from dividing by zero.
				if (lRate <= 0)
				{
					lRate = 112;
				}

				//initialize to false so if the abort button has toggled it to true
				//it will be reset to false
				mbAbortedDose = false;

				iCurrentRow = cm.Position;

				//exit sub if at the end of the grid
				if (iCurrentRow >= grdDetails.DataRows.Count)
				{
					return;
				}

				double.TryParse(grdDetails.DataRows[grdDetails.CurrentRow].Cells["MgsRemaining"].Value.ToString(), out dblDoseRequested);

				lblPumpStatus.Text = "Pump Busy -- Please Wait";
				lblPumpStatus.ForeColor = Color.Firebrick;

				//Calculate the volume based on the current procedure
				double dblVolumeDispensed = oIPump.CalculateVolume(dblDoseRequested, mdblMgsperMl);

				oIPump.Dispense(dblVolumeDispensed, mdblMgsperMl);

				CurrentWorkingBottle.Used = true; //We 'used' this bottle

				string strPumpingDose = "";

				// 6000L / lRate is integer division before the volume factor is applied, so the
				// default rate of 112 gives 53, not 53.57. A 10.0 volume then yields 53 * 10.6 =
				// 561.8, which the cast truncates to 561.
				fDelay = (long)(6000L / lRate * (dblVolumeDispensed * 1.06d));

				strPumpingDose = "Pumping Dose: " + lblPumpDose.Text + " please wait...";
				statusForm = new StatusForm();
				statusForm.FormClosed += new FormClosedEventHandler(statusForm_FormClosed);

				//Imeasure has no status messages, it's just a timing thing, so we do that
				//now and then continue processing.  The accuvert is a different matter
				//but because iMeasure has no feed back we cannot do a switch statement
				//without doing a similar delay then as the follow on.  I still think the
				//sleep method sucks but if there is a better method than calling a form
				//for the duration I am not aware of it.
				if (oPumpInfo.PumpTypeId != 8)
				{ //Status window for imeasure breaks stuff.
					statusForm.Display(strPumpingDose, fDelay);
				}
				else
				{
					statusForm.DisplayUntillClosed(strPumpingDose);
				}
				
				// statusForm is disposed after it closes. A new instance is created for each dose.
				statusForm.Dispose();

				Application.DoEvents(); //Give it a chance to keep running

				if (oIPump.PumpType == MethEnumerators.PumpTypes.metImeasure)
				{
					oIPump.ClearInputBuffer();
				}
				else
				{
					fDelay = (long)(6000L / lRate * (dblDoseRequested * 1.06d));
					
					oIPump.ClearInputBuffer();
				}



				//Check the dispensed status for pumps other than the iMeasure.
				if (oPumpInfo.PumpTypeId != 8)
					bContinue = DoPostPump(dblDoseRequested, dblVolumeDispensed, bContinue);

				return;
			}
			catch (TortaraException excep)
			{
				excep.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw excep;
			}
			catch (SqlException excep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, excep);
			}
			catch (Exception excep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, excep);
			}
		}

		private void OpioPumpDose(string originProgramArea)
		{
			string METHOD_NAME = "OpioPumpDose";

			try
			{
				if (!AppSettings.ZingIsConfigured)
				{
					MessageBox.Show("There is a misconfigured workstation setting related to Zing. The system is unable to pump doses until this is corrected.", "Missing Zing Workstation Setting", MessageBoxButtons.OK);
					return;
				}

				// Only these three program areas can be sent to a Zing device. Any other value is
				// refused before anything is disabled or sent.
				if (originProgramArea != "Dosing" && originProgramArea != "DAILY_POUR_DOSING" && originProgramArea != "DAILY_POUR_OVERRIDE")
				{
					MessageBox.Show("Zing devices do not support " + originProgramArea + ".", "Unsupported Program Area Warning", MessageBoxButtons.OK);
					return;
				}

				// Every dose in the collection must match the one drug and dose type configured
				// for this workstation's Zing device.
				if (oSingleDoseCollection.Where(sd => sd.PrimaryDoseTypeId != AppSettings.ZingDoseTypeID || sd.DrugTypeId != AppSettings.ZingDrugTypeID).Any())
				{
					MessageBox.Show("Some of the doses attempting to be pumped are a different dose type or drug type than the current Zing device. Zing only supports one dose type and one drug type at a time.", "Unsupported Dose or Drug Type Attempt", MessageBoxButtons.OK);
					return;
				}

				//disable the pump dose button while the pump is pumping
				//and the clear bubbles button
				btnPumpDose.Enabled = false;
				btnBubbleClear.Enabled = false;

				//initialize to false so if the abort button has toggled it to true
				//it will be reset to false
				mbAbortedDose = false;

				iCurrentRow = cm.Position;

				//exit sub if at the end of the grid
				if (iCurrentRow >= grdDetails.DataRows.Count)
				{
					return;
				}

				lblPumpStatus.Text = "Connecting to pump. Please wait...";
				lblPumpStatus.ForeColor = Color.Firebrick;

				//Get the Nursing Station  Machine Name and User ID
				string machineName = ((App)_mainForm.appObject).MachineName;
				int userId = ((App)_mainForm.appObject).UserID;

				//Get the ZING_DEVICE_ID 
				int zingId = AppSettings.ZingDeviceID;

				//The options being sent don't include in-house labels, so the preference decides whether they are printed
				if (!_includeInHouseLabels.HasValue)
				{
					_includeInHouseLabels = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("PrintDispenseDateLabel");
				}
				bool includeInHouseLabels = _includeInHouseLabels.Value;

				opioMappedSingleDoseCollection =
						Task.Run(() => OpioPumpServiceWrapper.SendDoseCollection
						(oSingleDoseCollection,
						originProgramArea,
						userId,
						machineName,
						includeInHouseLabels,
						zingId)).
					Result;

				// An empty TransactionHeaderId means the send failed. In that case
				// opioDosingStarted stays false and the bottle is not marked used.
				if (opioMappedSingleDoseCollection.TransactionHeaderId == Guid.Empty)
				{
					lblPumpStatus.Text = "Error. Doses unable to be sent.";
					lblPumpStatus.ForeColor = Color.Firebrick;
				}
				else
				{
					opioDosingStarted = true;

					if(opioMappedSingleDoseCollection.SingleDoses.Count > 1)
					{
						lblPumpStatus.Text = string.Format("Sending {0} doses to pump. Please wait...",opioMappedSingleDoseCollection.SingleDoses.Count);
						lblPumpStatus.ForeColor = Color.Firebrick;
					}
					else
					{
						lblPumpStatus.Text = string.Format("Sending {0} dose to pump. Please wait...", opioMappedSingleDoseCollection.SingleDoses.Count);
						lblPumpStatus.ForeColor = Color.Firebrick;
					}

					CurrentWorkingBottle.Used = true; //We 'used' this bottle
				}

				return;
			}
			catch (TortaraException excep)
			{
				excep.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw excep;
			}
			catch (SqlException excep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, excep);
			}
			catch (Exception excep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, excep);
			}
		}

		private bool DoPostPump(double dispensedAmount, double requestedAmount, bool Continue)
		{
			string METHOD_NAME = "DoPostPump";

			
			try
			{
				string strPumpResults = "";
				bool bEyeFault = false;
				bool bGenFault = false;
				bool bReqAmtFault = false;

				// Only type 5 reports eye and general faults, and only type 8 reports an amount
				// discrepancy. Other pump types always take the no-fault path.
				if (oPumpInfo.PumpTypeId == 5)
				{
					strPumpResults = oIPump.GetStatus();

					if (strPumpResults.Contains("LIQUID EYE FAULT"))
					{
						bEyeFault = true;
					}
					else if (!strPumpResults.Contains("READY"))
					{
						bGenFault = true;
					}
				}

				if (oPumpInfo.PumpTypeId == 8) //If it is the weight measure
				{
					strPumpResults = oIPump.GetStatus();

					if (strPumpResults.Contains("Requested Amount Discrepancy"))
					{
						bReqAmtFault = true;
					}
				}

				// The Status cell is set before fault handling. On a fault, the branches below
				// overwrite it with a FAULT text unless zero-transfer mode handles it.
				if (mbAbortedDose)
				{
					grdDetails.DataRows[iCurrentRow].Cells["Status"].Value = "Aborted";
				}
				else
				{
					grdDetails.DataRows[iCurrentRow].Cells["Status"].Value = "Dispensed";
				}

				// The bottle amount is reduced and the dose's remaining amount is zeroed only when
				// no fault was read. A faulted dose can be pumped again in full.
				if (!bGenFault && !bEyeFault && !bReqAmtFault)
				{
					CurrentWorkingBottle.CurrentAmount = CurrentWorkingBottle.CurrentAmount - dispensedAmount;
					TotalDispensedFromCurrentBottle = TotalDispensedFromCurrentBottle + dispensedAmount;

					grdDetails.DataRows[grdDetails.CurrentRow].Cells["MgsRemaining"].Value = "0"; //Set the dose's MGS to 0;

					// The bottle amount may go negative. It is not clamped; reaching zero or below
					// only flags a possible discrepancy.
					if (CurrentWorkingBottle.CurrentAmount <= 0)
					{
						CurrentWorkingBottle.PossibleDiscrepancy = true;
					}
					SetPumpStatusLabel();
				}
				else
				{
					if (AppSettings.AccuvertZeroTransferMode)
					{
						Continue = DoZeroReconcile(bGenFault, bEyeFault, bReqAmtFault, requestedAmount, dispensedAmount, strPumpResults, Continue);
					}
					else
					{
						//iMeasure seems to give bad information so, we cant use the status found below, it causes more problems than it is
						//worth.  we'll come up with a better way to estabilsh a pump status maybe later but for now this will just keep
						//going the way we have been doing it.  If we get a reported fault we should probably abort the dose and have them
						//replace a bottle.  If there is bubbles in the line they can bubble clear and then re-pump the dose.
						if (bEyeFault)
						{
							grdDetails.DataRows[iCurrentRow].Cells["Status"].Value = "FAULT";
							oIPump.ClearFaults();
							MessageBox.Show("A Liquid Eye Fault has occured. This could mean that there is a bubble in the line OR the bottle is empty." + Environment.NewLine + "Please check the source bottle, and replace with a new bottle if needed." + Environment.NewLine + Environment.NewLine + "If a dose was partially dispensed please set it aside, and add it into the next bottle you open." + Environment.NewLine + Environment.NewLine + "Once you have checked and/or replaced the bottle please press ok and we will re-prime the tubing and allow you to re-pump the previous dose.  NOTE: This will be a FULL Dose.", "Bottle Warning", MessageBoxButtons.OK);

						}
						else if (bGenFault)
						{
							grdDetails.DataRows[iCurrentRow].Cells["Status"].Value = "FAULT - " + strPumpResults;
							oIPump.ClearFaults();
							MessageBox.Show("A general fault has occured with the pump. This could indicate that the door is open or another problem has occured." + Environment.NewLine + Environment.NewLine + "Please check the pump, power off and back on if necessary." + Environment.NewLine + "If the problem Persists please contact Solsalio support." + Environment.NewLine + Environment.NewLine + "If a dose was partially dispensed please set it aside, and add it into the next bottle you open." + Environment.NewLine + Environment.NewLine + "When you select ok we will attempt to re-prime the tubing and allow you to re-pump the previous dose.  NOTE: This will be a FULL Dose.", "General Fault", MessageBoxButtons.OK);

						}
						else if (bReqAmtFault)
						{
							grdDetails.DataRows[iCurrentRow].Cells["Status"].Value = "FAULT - " + strPumpResults;
							oIPump.ClearFaults();
							MessageBox.Show("The Amount Requested does not match the amount the pump reported that it dispensed." + Environment.NewLine + Environment.NewLine + "Please check the bottle and replace it if necessary." + Environment.NewLine + Environment.NewLine + "If a dose was partially dispensed please set it aside, and add it into the next bottle you open." + Environment.NewLine + Environment.NewLine + "When you select ok we will attempt to re-prime the tubing and allow you to re-pump the previous dose.  NOTE: This will be a FULL Dose.", "General Fault", MessageBoxButtons.OK);

						}
						// After any fault the tubing is re-primed, so the next press of Pump Dose
						// dispenses a full dose again.
						oIPump.BubbleClear();
					}
				}

				//Check to see if finished dispensing, if so then enable the
				//finished button, otherwise
				//enable the dispense, skip and cancel button
				//Try to put the cursor at the beginning of the next dose
				//Let the nurse decide when they want to close out this screen
				//thus allowing them to train before their dosing

				if (IsFinished())
				{
					btnFinished.Enabled = true;
					btnPumpDose.Enabled = false;
					btnSkipDosePumping.Enabled = false;
					btnFinished.Focus();
					btnCancel.Enabled = true;
					btnClearFault.Enabled = true;
					btnBubbleClear.Enabled = true;
				}
				else
				{
					btnPumpDose.Enabled = true;
					btnSkipDosePumping.Enabled = true;
					btnCancel.Enabled = true;
					btnPumpDose.Focus();
					btnClearFault.Enabled = true;
					btnBubbleClear.Enabled = true;
				}

				//then we dont have anymore left
				if (grdDetails.DataRows.IndexOf(grdDetails.CurrentRow) == grdDetails.DataRows.Count - 1 && !bGenFault && !bEyeFault)
				{
					btnPumpDose.Enabled = false;
					btnSkipDosePumping.Enabled = false;
				}
				else
				{
					btnPumpDose.Enabled = true;
					btnSkipDosePumping.Enabled = true;
					btnFinished.Enabled = false;
				}

				// A dose with an amount still remaining keeps Finished disabled regardless of the
				// checks above.
				if (Convert.ToDouble(grdDetails.DataRows[grdDetails.CurrentRow].Cells["MgsRemaining"].Value) > 0)
				{
					btnFinished.Enabled = false;
				}


				if (!bGenFault && !bEyeFault && !bReqAmtFault)
				{
					// The next dose is loaded only after a clean dispense. On the last row, the
					// same row is reloaded.
					if (iCurrentRow == grdDetails.DataRows.Count - 1)
					{
						GetDoseDetail(iCurrentRow);
					}
					else
					{
						GetDoseDetail(iCurrentRow + 1);
					}
				}

				btnPumpDose.Focus(); //Put the cursor on the pump dose button

				return Continue;
			}
			catch (TortaraException excep)
			{
				excep.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw excep;
			}
			catch (SqlException excep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, excep);
			}
			catch (Exception excep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, excep);
			}
		}

		private bool OpioDoPostPump(bool Continue, double dispensedAmount)
		{
			string METHOD_NAME = "DoPostPump";


			try
			{
				// This runs off the UI thread, so all grid and button work is marshalled through
				// Invoke. Invoke blocks until the UI thread has run it.
				this.Invoke(new Action(() =>
				{ 
					grdDetails.DataRows[iCurrentRow].Cells["Status"].Value = "Dispensed";
					CurrentWorkingBottle.CurrentAmount = CurrentWorkingBottle.CurrentAmount - dispensedAmount;
					TotalDispensedFromCurrentBottle = TotalDispensedFromCurrentBottle + dispensedAmount;

					grdDetails.DataRows[grdDetails.CurrentRow].Cells["MgsRemaining"].Value = "0"; //Set the dose's MGS to 0;

					if (CurrentWorkingBottle.CurrentAmount <= 0)
					{
						CurrentWorkingBottle.PossibleDiscrepancy = true;
					}

					// Finished is enabled only once every row has a status and the device has
					// reported that the whole batch is complete.
					if (IsFinished() && opioDosingCompleted)
					{
						btnFinished.Enabled = true;
						btnPumpDose.Enabled = false;
						btnFinished.Focus();
						btnCancel.Enabled = true;
					}
					else
					{
						btnCancel.Enabled = true;
					}

					if (Convert.ToDouble(grdDetails.DataRows[grdDetails.CurrentRow].Cells["MgsRemaining"].Value) > 0)
					{
						btnFinished.Enabled = false;
					}

					if (iCurrentRow == grdDetails.DataRows.Count - 1)
					{
						GetDoseDetail(iCurrentRow);
					}
					else
					{
						GetDoseDetail(iCurrentRow + 1);
					}
				}));

				return Continue;
			}
			catch (TortaraException excep)
			{
				excep.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw excep;
			}
			catch (SqlException excep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, excep);
			}
			catch (Exception excep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, excep);
			}
		}

		private bool DoZeroReconcile(bool genFault, bool eyeFault, bool amountByWeightFault, double requestedAmount, double dispensedAmount, string status, bool Continue)
		{
			string METHOD_NAME = "DoZeroReconcile";


			try
			{
				// Only types 8 and 5 support zero-transfer reconciliation. Any other type throws,
				// and the exception is stamped with this method's call stack.
				if (oPumpInfo.PumpTypeId == 8)
				{
					Continue = DoiMeasureZeroReconcile(genFault, eyeFault, amountByWeightFault, requestedAmount, dispensedAmount, status, Continue);
				}
				else if (oPumpInfo.PumpTypeId == 5)
				{
					Continue = DoAccuvertZeroReconcile(genFault, eyeFault, amountByWeightFault, requestedAmount, dispensedAmount, status, Continue);
				}
				else
				{
					throw new TortaraException("Zero transfer mode is not supported for this pump type");
				}

				return Continue;
			}
			catch (TortaraException excep)
			{
				excep.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw excep;
			}
			catch (SqlException excep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, excep);
			}
			catch (Exception excep)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, excep);
			}
		}
	}
}
