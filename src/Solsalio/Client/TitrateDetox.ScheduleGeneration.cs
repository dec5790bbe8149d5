/*
 * Builds, resets and extends a titrate/detox dose-change schedule on this form.
 * ProcessTitrateGeneration reads up to four change-by, stop and starting-dose boxes and asks the
 * order's detail collection to generate rows from a start date. It trims past-dated rows through
 * removePastDates, shows the rows in the grid and may then call SelectOptionForm. SelectOptionForm
 * moves the start date past dteCurrentMaxDate and calls ClearFieldsForGenerateNewScheduleOption
 * before another series is generated. DeleteAll deletes a stored order through the order web API,
 * or resets an unsaved one. The fields titrateorder, iGenerationCount, iTotalDaysRunning and
 * dteCurrentMaxDate carry state between these calls, and every method wraps failures in a
 * TortaraException that names its class and method.
 */
using System;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Forms;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Tortara.Framework.Controls;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders;
using App = Tortara.Framework.Common.Forms.App;
using CommonMethods = Tortara.Framework.Common.CommonMethods;
namespace Solsalio.Client {
	public partial class TitrateDetox : MethCenteredSDIChildDoc, ISolsalioForm {

		#region Delete/Remove All Records
		/// <summary>
		/// The Delete method asks for confirmation and deletes a saved schedule through the web API, or clears an unsaved schedule, then resets the form
		/// </summary>
		private void DeleteAll() {

			const string METHOD_NAME = "DeleteAll()";

			try {
				// A positive lOrderID is treated as a stored order. Only this branch asks for
				// confirmation and calls the web API; otherwise the form is reset locally with no
				// prompt.
				if (titrateorder.lOrderID > 0) {
					if (MessageBox.Show("Are you sure you want to delete this complete schedule?  By selecting 'Yes', any Pending, Overdue, or Holding changes will be deleted.  Any 'Processed' records will NOT be deleted.  Press 'Yes' to delete this Titrate Schedule.", "Delete All?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
						return;
					}
					// The wait cursor is reset right after the API call. The finally block also
					// sets the form's Cursor to default, so it is restored even when an exception
					// escapes.
					Cursor.Current = Cursors.WaitCursor;

					// The running day total is zeroed before the delete is attempted, so it stays
					// zero even when the API reports a failure.
					iTotalDaysRunning = 0;

					// Delete the titrate detox schedule from the DB, use the titrateOrderID
					if (titrateorder.lOrderID != 0)
					{
						// Call web API to request that the titrate detox schedule be deleted
						int opStatus = Task.Run(() => OrderServiceWrapper.DeleteOrder(Convert.ToInt32(titrateorder.lOrderID), MainSDIForm.appObject.UserID)).Result;

						// Reset the cursor back to the default
						Cursor.Current = Cursors.Default;

						// If we successfully deleted the titrate detox schedule then clear the screen
						if (opStatus == 0)
						{
							MessageBox.Show("The Titrate/Detox Schedule has been deleted.", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Information);
							// Zeroing lOrderID makes the form treat the schedule as unsaved, so a
							// later DeleteAll goes down the local-reset branch instead of calling
							// the API again.
							titrateorder.lOrderID = 0;
							btnHoldRestart.Text = "Hold";
							this.btnGenerate.Enabled = true;

							// ClearControls runs while bIsLoading is raised, and the flag is
							// lowered before LoadPatientData refills the patient details.
							bIsLoading = true;
							ClearControls();
							bIsLoading = false;
							LoadPatientData();

						}
						else
						{
							// On a non-zero opStatus the order ID, grid and controls are left as
							// they were, so the user can retry the delete.
							MessageBox.Show("There was an error attempting to delete the Titrate/Detox Schedule. Please try again and contact customer support if you continue to receive this message.", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
					else
					{
						// There was no record in the database so we only have to clear the screen
						MessageBox.Show("The Titrate/Detox Schedule has been deleted.", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Information);
						titrateorder.lOrderID = 0;
						this.btnGenerate.Enabled = true;

						ClearControls();
					}
				} else {
					// Unsaved schedule: the generated rows exist only in memory, so the form just
					// re-enables the group that matches the fixed or custom radio button and
					// resets counters and inputs.
					ClearControls();

					//Populate the fields appropriately
					if (radFixedSchedule.Checked) {
						grpFixedSchedule.Enabled = true;
						btnGenerate.Enabled = true;
					} else {
						grpCustomSchedule.Enabled = true;
						btnAdd.Enabled = true;
					}

					iTotalDaysRunning = 0;

					bIsLoading = true;
					// Replacing the collection discards every generated row.
					// ProcessTitrateGeneration then clears the grid only when the collection is
					// non-empty or the form is in template mode.
					titrateorder.titrateDetoxDtlOrderCollection = new TitrateDetoxDtlOrderCollection();
					cboTitrateUpDownType.Enabled = true;
					cboTitrateUpDownType.SelectedIndex = -1;
					cboTitrateDetoxTemplate.Enabled = true;
					// In template mode the template combo keeps its selection; every other mode
					// clears it to no selection.
					if (iTitrateDetoxValue != (int)TitrateDetoxStatus.enuTitrateDetoxTemplate) {
						cboTitrateDetoxTemplate.SelectedIndex = -1;
					}

					bIsLoading = false;

					ClearGrid();
					// With iGenerationCount back at 0, the next template-mode generation starts on
					// the picker date itself, because the txtApplyChanges shift applies only from
					// the second generation on.
					iGenerationCount = 0;

					// dteCurrentMaxDate is refilled with the latest generated change date after
					// the next successful generation, and SelectOptionForm reads it.
					dteCurrentMaxDate = "";
					loadInitialValues();

					//Reset Textboxes
					txtFChangeBy1.Text = "";
					txtFChangeBy2.Text = "";
					txtFChangeBy3.Text = "";
					txtFChangeBy4.Text = "";
					txtStop1.Text = "";
					txtStop2.Text = "";
					txtStop3.Text = "";
					txtStop4.Text = "";
					txtApplyChanges.Text = "";
					txtCDoseBy1.Text = "";
					txtCDoseBy2.Text = "";
					txtCDoseBy3.Text = "";
					txtCDoseBy4.Text = "";

					dteChangeDoseBy.IsNullDate = true;

					// Starting doses are blanked only in template mode; other modes keep them for
					// the next generation.
					if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate) {
						txtStartingDose1.Text = "";
						txtStartingDose2.Text = "";
						txtStartingDose3.Text = "";
						txtStartingDose4.Text = "";
					}
				}
				NoScheduleButtons();

				// Template mode: the form is cleared again and the template combo is fixed to
				// value 0 and locked. The template's dose type is then read from the template
				// table.
				if (TitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate) {
					ClearControls();
					bIsLoading = true;
					cboTitrateDetoxTemplate.SelectedValue = 0;
					cboTitrateDetoxTemplate.Enabled = false;
					bIsLoading = false;

					TitrateUpDownSelectedIndexChange();

					DataView dvTemplate = new DataView(dsTemplates.Tables[0]);

					// If SelectedValue gives an empty string, the view stays unfiltered and
					// dose_type_id comes from the table's first row. If the view has no rows,
					// dvTemplate[0] throws and the error is wrapped below.
					if (cboTitrateDetoxTemplate.SelectedValue.ToString().Length > 0) {
						dvTemplate.RowFilter = "id = " + Convert.ToInt32(cboTitrateDetoxTemplate.SelectedValue).ToString();
					}

					// Resetting the template status to add makes a later ProcessTitrateGeneration
					// show the option form again in template mode.
					iTitrateDetoxTemplateStatus = (int)TitrateDetoxTemplateStatus.enuAdd;
					iTemplateDoseTypeID = Convert.ToInt32(dvTemplate[0]["dose_type_id"]);
					cboTitrateUpDownType.Enabled = true;

					dteFixedScheduleStart.BindableValue = MainSDIForm.CurrentDate;
				}

				// The patient-schedule modes re-enable the template, up/down, doctor and reason
				// controls for a fresh schedule.
				if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetox || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuFinancialDetox || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuReverseFinancialDetox) {
					TitrateUpDownSelectedIndexChange();
					cboTitrateDetoxTemplate.Enabled = true;
					cboTitrateUpDownType.Enabled = true;
					cboDoctor.Enabled = true;
					grpReasonNotes.Enabled = true;
					txtReason.Enabled = true;
				}

				btnClose.Text = "Close";
				iCloseState = (int)CloseButtonState.enuClose;
			}
			catch (TortaraException ex) {
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			finally {
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		} 
		#endregion

		#region Process Titrate Schedule Generation
		/// <summary>
		/// Validates the inputs, generates rows into titrateorder, drops rows dated before today
		/// and rebuilds the grid. It then updates the days-remaining label and the generation
		/// count. bAllowAdditionalGeneration decides whether the follow-up option handling runs
		/// after a successful generation.
		/// </summary>
		private void ProcessTitrateGeneration(bool bAllowAdditionalGeneration) {
			const string METHOD_NAME = "ProcessTitrateGeneration()";

			try {
				int iChangeDirection;
				int iScheduleType;

				double dblFChange1 = 0;
				double dblFChange2 = 0;
				double dblFChange3 = 0;
				double dblFChange4 = 0;
				double dblStop1 = 0;
				double dblStop2 = 0;
				double dblStop3 = 0;
				double dblStop4 = 0;
				double dblDoseStartingPoint1 = 0;
				double dblDoseStartingPoint2 = 0;
				double dblDoseStartingPoint3 = 0;
				double dblDoseStartingPoint4 = 0;

				int iDoseType = 0;

				// The dose type comes from the order's dose info in the patient modes and from the
				// template in template mode; any other mode passes 0.
				if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetox || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuFinancialDetox || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuReverseFinancialDetox) {
					iDoseType = titrateorder.doseInfo.iDoseType;
				} else if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate) {
					iDoseType = iTemplateDoseTypeID;
					// An unset template type defaults to auto-generate before anything is
					// generated.
					if (iTitrateDetoxTemplateTypes == 0) {
						iTitrateDetoxTemplateTypes = (int)TitrateDetoxTemplateTypes.enuAutoGenerate;
					}

					// A starting amount is read from its box only while the stored amount is still
					// zero, so a value set earlier survives later generations. Non-numeric text
					// throws here, before validation runs.
					if (txtStartingDose1.Text.Length > 0 && dblStartingDoseAmount1 == 0) {
						dblStartingDoseAmount1 = Convert.ToDouble(txtStartingDose1.Text);
					}
					if (txtStartingDose2.Text.Length > 0 && dblStartingDoseAmount2 == 0) {
						dblStartingDoseAmount2 = Convert.ToDouble(txtStartingDose2.Text);
					}
					if (txtStartingDose3.Text.Length > 0 && dblStartingDoseAmount3 == 0) {
						dblStartingDoseAmount3 = Convert.ToDouble(txtStartingDose3.Text);
					}
					if (txtStartingDose4.Text.Length > 0 && dblStartingDoseAmount4 == 0) {
						dblStartingDoseAmount4 = Convert.ToDouble(txtStartingDose4.Text);
					}
				}

				if (radFixedSchedule.Checked) {
					iScheduleType = (int)ScheduleTypes.enuFixedSchedule;
				} else {
					iScheduleType = (int)ScheduleTypes.enuCustomSchedule;
				}


				// When validation fails, nothing is generated or cleared here.
				if (this.ValidateDetoxSchedule(iScheduleType)) {
					CalcTitrateDaysRemaining();

					// The direction code passed to the generator is 1 when the fixed-amount radio
					// is checked and 2 otherwise.
					if (radFixedAmount.Checked) {
						iChangeDirection = 1;
					} else {
						iChangeDirection = 2;
					}

					// A blank box leaves its value at 0, and that 0 is passed to the generator for
					// the slot.
					if (txtFChangeBy1.Text.Length > 0) {
						dblFChange1 = Convert.ToDouble(txtFChangeBy1.Text);
					}
					if (txtFChangeBy2.Text.Length > 0) {
						dblFChange2 = Convert.ToDouble(txtFChangeBy2.Text);
					}
					if (txtFChangeBy3.Text.Length > 0) {
						dblFChange3 = Convert.ToDouble(txtFChangeBy3.Text);
					}
					if (txtFChangeBy4.Text.Length > 0) {
						dblFChange4 = Convert.ToDouble(txtFChangeBy4.Text);
					}
					if (txtStop1.Text.Length > 0) {
						dblStop1 = Convert.ToDouble(txtStop1.Text);
					}
					if (txtStop2.Text.Length > 0) {
						dblStop2 = Convert.ToDouble(txtStop2.Text);
					}
					if (txtStop3.Text.Length > 0) {
						dblStop3 = Convert.ToDouble(txtStop3.Text);
					}
					if (txtStop4.Text.Length > 0) {
						dblStop4 = Convert.ToDouble(txtStop4.Text);
					}
					if (txtStartingDose1.Text.Length > 0) {
						dblDoseStartingPoint1 = Convert.ToDouble(txtStartingDose1.Text);
					}
					if (txtStartingDose2.Text.Length > 0) {
						dblDoseStartingPoint2 = Convert.ToDouble(txtStartingDose2.Text);
					}
					if (txtStartingDose3.Text.Length > 0) {
						dblDoseStartingPoint3 = Convert.ToDouble(txtStartingDose3.Text);
					}
					if (txtStartingDose4.Text.Length > 0) {
						dblDoseStartingPoint4 = Convert.ToDouble(txtStartingDose4.Text);
					}

					// The loop further down re-adds every row of the returned collection, and the
					// existing rows are passed into the generator. Without this clear, earlier
					// rows would show twice in the grid.
					if (TitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate || titrateorder.titrateDetoxDtlOrderCollection.Count > 0) {
						ClearGrid();
					}

					// In template mode after the first generation, the start moves forward by the
					// interval. For example, a picker date of the 1st with txtApplyChanges 7 and
					// iGenerationCount 1 generates from the 8th.
					DateTime dtePassedDate = Convert.ToDateTime(dteFixedScheduleStart.BindableValue.ToString());
					if (TitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate && iGenerationCount >= 1) {
						dtePassedDate = dtePassedDate.AddDays(Convert.ToInt32(txtApplyChanges.Text));						
					}

					// Convert.ToInt32 throws on empty text. It relies on ValidateDetoxSchedule
					// having required txtApplyChanges; the exception would be wrapped in a
					// TortaraException.
					titrateorder.titrateDetoxDtlOrderCollection = titrateorder.titrateDetoxDtlOrderCollection.GenerateTitrateSchedule(iChangeDirection, dtePassedDate.ToString(), Convert.ToInt32(txtApplyChanges.Text), dblFChange1, dblStop1, dblFChange2, dblStop2, dblFChange3, dblStop3, dblFChange4, dblStop4, iTitrateDetoxType, dblDoseStartingPoint1, dblDoseStartingPoint2, dblDoseStartingPoint3, dblDoseStartingPoint4, iDoseType, MainSDIForm.doseTypeCollection, titrateorder.titrateDetoxDtlOrderCollection);

					//When there is backdated start date, we will remove all past dates from the schedule
					titrateorder = removePastDates();

					//This needs to be here to display the GRID CHANGES. 
					if (titrateorder.titrateDetoxDtlOrderCollection.Count > 0) {

						// The grid is refilled from the whole trimmed collection, not only the
						// newly generated rows.
						foreach (TitrateDetoxOrderDtl oOrder in titrateorder.titrateDetoxDtlOrderCollection) {
							AddNewGridRecord(oOrder);
						}

						// The running date starts at the current date and is replaced whenever
						// IsDateInFuture reports a row's change date as later. The result is the
						// latest of today and all row dates.
						string strCurrentDate = MainSDIForm.CurrentDate.ToString();
						if (titrateorder.titrateDetoxDtlOrderCollection.Count > 0) {
							foreach (TitrateDetoxOrderDtl oOrder in titrateorder.titrateDetoxDtlOrderCollection) {
								string strGenDate = oOrder.dteChangeDate.ToShortDateString();
								if (CommonMethods.IsDateInFuture(strGenDate, strCurrentDate, true, MainSDIForm.Server)) {
									strCurrentDate = strGenDate;
								}
							}

							// SelectOptionForm uses dteCurrentMaxDate to place the next series.
							// The label shows the DateDiff day count from today to that date, or
							// "0" when the date is not in the future.
							dteCurrentMaxDate = strCurrentDate;
							if (CommonMethods.IsDateInFuture(strCurrentDate, "", true, MainSDIForm.Server)) {
								lblDaysRemaining.Text = Convert.ToString(CommonMethods.DateDiff(MainSDIForm.CurrentDate, Convert.ToDateTime(strCurrentDate), "d"));
							} else {
								lblDaysRemaining.Text = "0";
							}
						}

						// The count rises only when rows survive trimming; template mode uses it
						// to decide whether to shift the start date.
						iGenerationCount++;

						// Current down values
						double dblCurrentDoseTotal = 0;
						// For up/down type values 5, 11 and 12, each slot adds its stop value if
						// one is entered, else its starting dose. For example, stop1 "10" plus a
						// blank stop2 with starting dose 5 gives 15.
						if (Convert.ToInt32(cboTitrateUpDownType.SelectedValue) == 5 || Convert.ToInt32(cboTitrateUpDownType.SelectedValue) == 11 || Convert.ToInt32(cboTitrateUpDownType.SelectedValue) == 12) {
							dblCurrentDoseTotal = 0;
							if (txtStop1.Text.Length > 0) {
								dblCurrentDoseTotal += Convert.ToDouble(txtStop1.Text);
							} else if (txtStartingDose1.Text.Length > 0) {
								dblCurrentDoseTotal += Convert.ToDouble(txtStartingDose1.Text);
							}
							if (txtStop2.Text.Length > 0) {
								dblCurrentDoseTotal += Convert.ToDouble(txtStop2.Text);
							} else if (txtStartingDose2.Text.Length > 0) {
								dblCurrentDoseTotal += Convert.ToDouble(txtStartingDose2.Text);
							}
							if (txtStop3.Text.Length > 0) {
								dblCurrentDoseTotal += Convert.ToDouble(txtStop3.Text);
							} else if (txtStartingDose3.Text.Length > 0) {
								dblCurrentDoseTotal += Convert.ToDouble(txtStartingDose3.Text);
							}
							if (txtStop4.Text.Length > 0) {
								dblCurrentDoseTotal += Convert.ToDouble(txtStop4.Text);
							} else if (txtStartingDose4.Text.Length > 0) {
								dblCurrentDoseTotal += Convert.ToDouble(txtStartingDose4.Text);
							}

							// A zero total ends the method early: controls are locked, and the
							// save button and option form are skipped. On the first generation the
							// template type is also set to auto-generate.
							if (dblCurrentDoseTotal == 0) {
								if (iGenerationCount == 1) {
									iTitrateDetoxTemplateTypes = (int)TitrateDetoxTemplateTypes.enuAutoGenerate;
								}

								LockControls(false);
								chkShowPast.Enabled = false;
								return;
							}
						}

						btnSaveSchedule.Enabled = true;

						// Template mode shows the option form only while adding. Outside template
						// mode, a selected template (value above 0) passes false, which only locks
						// controls; otherwise the form is shown.
						if (bAllowAdditionalGeneration) {
							if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate) {
								if (iTitrateDetoxTemplateStatus == (int)TitrateDetoxTemplateStatus.enuAdd) {
									SelectOptionForm(strCurrentDate, true);
								} else {
									LockControls(false);
								}
							} else if (Convert.ToInt32(cboTitrateDetoxTemplate.SelectedValue) > 0) {
								SelectOptionForm(strCurrentDate, false);
							} else {
								SelectOptionForm(strCurrentDate, true);
							}
						}

						chkShowPast.Enabled = false;
						cboDoctor.Enabled = true;
						grpReasonNotes.Enabled = true;
						txtReason.Enabled = true;
					} else {
						// When trimming removes every row, only this message appears. The grid
						// stays as it was after any clear above, and the generation count and save
						// button are unchanged.
						MessageBox.Show("The Backdated start date you entered would cause there to be no records for this schedule. Cannot save schedule", "Cannot save schedule");
					}
				}
			} catch (TortaraException ex) {
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			} catch (SqlException ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			} catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		#endregion

		#region Remove Past Date from Unsaved Titrate Schedule
		/// <summary>
		/// Remove any past dates from the titrate schedule
		/// </summary>
		private TitrateDetoxOrder removePastDates() {
			const string METHOD_NAME = "removePastDates";

			try
			{
				// Removes, in place, the rows dated before today from titrateorder's collection
				// and returns that same order.
				TitrateDetoxOrder tdOrder = new TitrateDetoxOrder();
				tdOrder.titrateDetoxDtlOrderCollection = new TitrateDetoxDtlOrderCollection();
				// Walking from the last index down means a removal never shifts an entry that has
				// not been visited yet; i runs from Count to 1, so i - 1 is always a valid index.
				for (int i = titrateorder.titrateDetoxDtlOrderCollection.Count; i > 0; i--)
				{
					// With no dose info or no last dose, no row is removed and the order comes
					// back unchanged.
					if (titrateorder.doseInfo != null && titrateorder.doseInfo.oLastDose != null) {
						TitrateDetoxOrderDtl dtlOrder;

						if (i >= 1) {
							dtlOrder = titrateorder.titrateDetoxDtlOrderCollection[i - 1];
						} else {
							dtlOrder = titrateorder.titrateDetoxDtlOrderCollection[i];
						}

						// Dates are compared at day precision against the local clock. If the last
						// dose was today, rows dated today are removed as well. For example, on
						// the 10th, a row on the 10th is dropped after a dose on the 10th but kept
						// after a dose on the 9th.
						if (titrateorder.doseInfo.oLastDose.dteDoseDate != "") {
							if (Convert.ToDateTime(titrateorder.doseInfo.oLastDose.dteDoseDate).ToShortDateString() == DateTime.Now.ToShortDateString()) {
								if (Convert.ToDateTime(dtlOrder.dteChangeDate.ToShortDateString()) <= Convert.ToDateTime(DateTime.Now.ToShortDateString())) {
									titrateorder.titrateDetoxDtlOrderCollection.Remove(dtlOrder);
								}
							} else {
								//remove all dates that are in the past
								if (Convert.ToDateTime(dtlOrder.dteChangeDate.ToShortDateString()) < Convert.ToDateTime(DateTime.Now.ToShortDateString())) {
									titrateorder.titrateDetoxDtlOrderCollection.Remove(dtlOrder);
								}
							}
						} else {
							// An empty last-dose date falls back to removing only rows dated
							// strictly before today.
							if (Convert.ToDateTime(dtlOrder.dteChangeDate.ToShortDateString()) < Convert.ToDateTime(DateTime.Now.ToShortDateString())) {
								titrateorder.titrateDetoxDtlOrderCollection.Remove(dtlOrder);
							}
						}
					}
				}

				// The same instance is returned, and the caller assigns it back to titrateorder.
				return titrateorder;
			}
			catch (TortaraException ex) {
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		} 
		#endregion

		#region Select Generation Options
		/// <summary>
		/// This method displays the option of generating another series of doses
		/// </summary>
		/// <param name="dteMaxDate">The maximum date</param>
		/// <param name="bDisplayForm">Display the form?</param>
		private void SelectOptionForm(string dteMaxDate, bool bDisplayForm) {
			const string METHOD_NAME = "SelectOptionForm()";

			try {
				// OptionSelection is the 1-based position of the button picked. The detox mode
				// offers three choices, including custom events; other modes offer only generate
				// or finish.
				SelectOption soForm = new SelectOption();

				if (bDisplayForm) {
					if (this.TitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetox) {
						if (soForm.Display("What would you like to do?", "The Titrate/Detox Schedule has been generated. Would you like to generate another series of events, add custom schedule event(s), or are you finished?", "Generate New Schedule", "Add Custom Event(s)", "Finished", 1) == DialogResult.OK) {
							switch (soForm.OptionSelection) {
								case 1:	//Generate New Schedule
									cboTitrateUpDownType.Enabled = false;
									// The days of the finished series are added to the running
									// total before the start date moves.
									iTotalDaysRunning += Convert.ToInt32(lblDaysRemaining.Text);

									// The next series starts the interval after the last change.
									// For example, a max date of the 20th with 7 in
									// txtApplyChanges gives the 27th. This must run before
									// ClearFieldsForGenerateNewScheduleOption blanks that box.
									dteFixedScheduleStart.BindableValue = Convert.ToDateTime(dteCurrentMaxDate).AddDays(Convert.ToInt32(txtApplyChanges.Text));
									dteCurrentMaxDate = dteFixedScheduleStart.BindableValue.ToString();
									CurrentDoseDisplayChange();
									CalcTitrateDaysRemaining();
									iTitrateDetoxTemplateTypes = (int)TitrateDetoxTemplateTypes.enuScheduled;

									ClearFieldsForGenerateNewScheduleOption();
									break;

								case 2:	//Add Custom Schedule event(s)
									// The up/down type is set to value 9 and locked, and saving
									// stays disabled while custom events are added.
									cboTitrateUpDownType.SelectedValue = 9;
									cboTitrateUpDownType.Enabled = false;
									CurrentDoseDisplayChange();
									iTitrateDetoxTemplateTypes = (int)TitrateDetoxTemplateTypes.enuScheduled;
									EnableDeleteButton();
									btnSaveSchedule.Enabled = false;

									break;

								case 3:	//Finished
									LockControls(false);
									// Finishing sets the template type to scheduled only if it is
									// still unset, so an auto-generate value chosen earlier is
									// kept.
									if (iTitrateDetoxTemplateTypes == 0) {
										iTitrateDetoxTemplateTypes = (int)TitrateDetoxTemplateTypes.enuScheduled;
									}

									break;
							}

							_goToSave = false;
							//Set the focus back to the up/down textbox (if there is a focus on another control
							txtCDoseBy1.Focus();
						} else {
							// Any result other than OK sets _goToSave, moves focus to the save
							// button and locks the controls.
							_goToSave = true;
							btnSaveSchedule.Focus(); LockControls(false);
						}
					} else {
						if (soForm.Display("What would you like to do?", "The Titrate/Detox Schedule has been generated. Would you like to generate another series of events, or are you finished?", "Generate New Schedule", "Finished", 1) == DialogResult.OK)
						{
							switch (soForm.OptionSelection)
							{
							case 1: //Generate New Schedule
								cboTitrateUpDownType.Enabled = false;
								iTotalDaysRunning += Convert.ToInt32(lblDaysRemaining.Text);

								// In template mode no interval is added here, because
								// ProcessTitrateGeneration already adds txtApplyChanges to the
								// start after the first generation. Adding it here too would shift
								// the series twice.
								if (TitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
								{
									dteFixedScheduleStart.BindableValue = Convert.ToDateTime(dteCurrentMaxDate);
								} 
								else
								{
	 								dteFixedScheduleStart.BindableValue = Convert.ToDateTime(dteCurrentMaxDate).AddDays(Convert.ToInt32(txtApplyChanges.Text));
								}
								dteCurrentMaxDate = dteFixedScheduleStart.BindableValue.ToString();
								CurrentDoseDisplayChange();
								CalcTitrateDaysRemaining();
								iTitrateDetoxTemplateTypes = (int)TitrateDetoxTemplateTypes.enuScheduled;

								ClearFieldsForGenerateNewScheduleOption();
								break;

							case 2: //Finished
								LockControls(false);
								if (iTitrateDetoxTemplateTypes == 0)
								{
									iTitrateDetoxTemplateTypes = (int)TitrateDetoxTemplateTypes.enuScheduled;
								}

								break;
							}

							_goToSave = false;
							//Set the focus back to the up/down textbox (if there is a focus on another control
							txtCDoseBy1.Focus();
						}
						else
						{
							_goToSave = true;
							btnSaveSchedule.Focus(); LockControls(false);
						}
					}
				} else {
					// Without the dialog the inputs are just locked, which leaves the generated
					// rows for saving.
					LockControls(false);
				}

				// Focus on the first change-by box is requested after any Focus call made above.
				txtFChangeBy1.Focus();

				soForm.Dispose();
			}
			catch (TortaraException ex) {
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		#endregion

		#region Clear Fields for Generate New Schedule
		/// <summary>
		/// This method clears approperiate fields if the user has chosen the Generate New Schedule option
		/// </summary>
		private void ClearFieldsForGenerateNewScheduleOption() {
			const string METHOD_NAME = "ClearFieldsForGenerateNewScheduleOption";

			try {
				txtFChangeBy1.Text = "";
				txtFChangeBy2.Text = "";
				txtFChangeBy3.Text = "";
				txtFChangeBy4.Text = "";

				txtStop1.Text = "";
				txtStop2.Text = "";
				txtStop3.Text = "";
				txtStop4.Text = "";

				// The starting-dose boxes are not cleared here, so the next series keeps whatever
				// starting values the form currently shows.
				txtApplyChanges.Text = "";

				// Saving stays off until the next generation succeeds and ProcessTitrateGeneration
				// enables the button again.
				btnSaveSchedule.Enabled = false;
			}
			catch (TortaraException ex) {
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		} 
		#endregion
	}
}
