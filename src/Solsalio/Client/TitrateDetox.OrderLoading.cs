using System;
using System.Windows.Forms;

namespace Solsalio.Client
{
	partial class TitrateDetox 
	{
		/// <summary>
		/// Load the patient data
		/// </summary>
		private void LoadPatientData()
		{
			// This label and CLASS_NAME are pushed onto the exception call stack, so the catch
			// blocks below report where the failure happened.
			string METHOD_NAME = "BindControls()";
			try
			{
				//first clear all the patient specific field values
				//from the form
				ClearControls();

				//time to retrieve the patient's order
				titrateorder = RetrieveOrderData(false);

				//check to see if patient has a dosing information set.
				//if so, then we can enable all the controls for this form
				if (titrateorder.doseInfo != null)
				{  	
					//before anything else happens, load all the list and combo data
					//for the form
					LoadListsAndCombos();

					//reverse financial doesn't need any of these values passed to them.
					if(this.TitrateDetoxValue == (int)TitrateDetoxStatus.enuReverseFinancialDetox)
					{
						// Value 4 skips loadInitialValues, so on this path the starting-dose boxes
						// are not filled and the zero-dose check below never runs.
						LoadReverseFinancialDetox();
					}
					else //it isn't reverse financial detox.. so needs some values loaded
					{
						//then load up the text boxes with the data
						loadInitialValues();

						//check patient's current dose is 0..\.. if so, then tell them to raise it somehow...
						if ((titrateorder.doseInfo.dblDose1 + titrateorder.doseInfo.dblDose2 
							+ titrateorder.doseInfo.dblDose3 + titrateorder.doseInfo.dblDose4) <= 0)
						{
							//clear filled in data
							this.ClearControls();
							//lock down all controls since we can't do anything with patient who has 0 mg dose
							this.LockControls(true);
							// The message comes after ClearControls and LockControls, so the user
							// sees an emptied, locked screen while it is open.
							MessageBox.Show("This patient is currently on 0 mgs. To use the Titrate/Detox screen, you must increase their dose amount to greater than 0 mgs.",
								"Unable to use Titrate/Detox",
								MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}


					//only want to leave the edit button enable if there are items listed in grid
					if (this.grdTDSchedule.DataRows.Count > 0)
					{
						//show the edit button, enabled only with edit permission
						this.btnEditDetail.Visible = true;

						// The edit button is only visible when the grid has rows, and it is
						// enabled only if the user has edit permission on this form's security
						// object.
						btnEditDetail.Enabled = MainSDIForm.appObject.
							SecurityAccessCollection.HasEditPermission(Tortara.Framework.Common.Forms.SecurityModules.Client, this.SecurityObjectID);				
					}
                    else btnEditDetail.Visible = false;


				}
				else
				{
					//tell user that this patient doesn't have a dosing information and
					//disable all controls until they complete a new dosing information set..
					//to do this, first display a message...
					//if they say "NO" (i.e. they don't want to set dosing information)
					//then continue with contructor
					if (MessageBox.Show("Dosing Information must be completed prior to dosing this patient.  Please complete the Dose Information screen. Would you like to do so now?",
						"Incomplete Dosing Profile",
						MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.No)
					{
						// Only the form's top-level controls are disabled here; in WinForms a
						// disabled container also disables its children.
						foreach (Control crt in this.Controls)
						{
							crt.Enabled = false;
						}
					}
					//otherwise, if they press "YES", we fire off a dosing information form
					else
					{
						// This dialog is modal, so RefreshScreen below runs only after the Dosing
						// Information screen closes.
						MainSDIForm.ShowDialogDoc("Solsalio.Client.DosingInformation", 
							"Dosing Information", 
							21,
							false, 0, 0, "");
						
						//refresh controls when we come back
						RefreshScreen();

					}
				}

				

				//finally, set states for the screen
				PreferenceSetting();
			} 
			catch (Tortara.Framework.ExceptionManagement.TortaraException appException) {appException.CallStack.Push(CLASS_NAME, METHOD_NAME); throw appException;} 
			catch (Microsoft.Data.SqlClient.SqlException sqlEx) {throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);} 
			catch (System.Exception e) {throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);}
		}
        /// <summary>
        /// Stores the result in the titrateorder field and also returns it. Past detail records are
        /// requested when either chkShowPast is checked or bincludePast is true; otherwise only
        /// current ones are requested.
        /// </summary>
        private Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.TitrateDetoxOrder RetrieveOrderData(bool bincludePast)
        {
            string METHOD_NAME = "RetrieveOrderData()";
            try
            {
                this.Cursor = Cursors.WaitCursor;
                
                this.Cursor = Cursors.Default;

                //if we want to show past data, get the titrate order and any detail records
                if (this.chkShowPast.Checked == true)
                {
                    // Task.Run puts the service call on a pool thread and .Result blocks the UI
                    // thread until it finishes. Any failure comes back wrapped in an
                    // AggregateException, which the System.Exception catch below handles.
                    titrateorder = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.TitrateDetoxOrderServiceWrapper.TitrateRetrieve(MainSDIForm.CurrentPatientID, true, true)).Result;
                }
                else if (bincludePast == true)
                {
                    titrateorder = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.TitrateDetoxOrderServiceWrapper.TitrateRetrieve(MainSDIForm.CurrentPatientID, true, true)).Result;
                }
                else //want the current Titrate order and any Titrate detail records at or after today's date
                {
                    titrateorder = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.TitrateDetoxOrderServiceWrapper.TitrateRetrieve(MainSDIForm.CurrentPatientID, false, true)).Result;
                }

                return titrateorder;

            } 
            catch (Tortara.Framework.ExceptionManagement.TortaraException appException) {appException.CallStack.Push(CLASS_NAME, METHOD_NAME); throw appException;} 
            catch (Microsoft.Data.SqlClient.SqlException sqlEx) {throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);} 
            catch (System.Exception e) {throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);}
            finally
            {
                // The cursor is reset here as well, so it goes back to default even when the
                // retrieve throws.
                this.Cursor = Cursors.Default;
            }
        }
		/// <summary>
		/// Loads up the controls with initial data
		/// when a patient has protocol data but no current schedule start.
		/// </summary>
		private void loadInitialValues()
		{
			// This needs titrateorder.doseInfo to be non-null; LoadPatientData checks that before
			// calling it.
			string METHOD_NAME = "loadInitialValues()";
			
			try
			{
				//set the date controls to have null checks
				this.dteChangeDoseBy.IsNullDate = true;
				this.dteFixedScheduleStart.IsNullDate = true;

				//load the initial dose values into their respected controls
				if (titrateorder.doseInfo.dblDose1 > 0)
					this.txtStartingDose1.Text = titrateorder.doseInfo.dblDose1.ToString();
				else this.txtStartingDose1.Text = "";

				// A dose of zero or less shows as an empty box, and AddCustomScheduleItem later
				// reads an empty starting dose as -1.
				if (titrateorder.doseInfo.dblDose2 > 0)
					this.txtStartingDose2.Text = titrateorder.doseInfo.dblDose2.ToString();
				else this.txtStartingDose2.Text = "";

				if (titrateorder.doseInfo.dblDose3 > 0)
					this.txtStartingDose3.Text = titrateorder.doseInfo.dblDose3.ToString();
				else this.txtStartingDose3.Text = "";

				if (titrateorder.doseInfo.dblDose4 > 0)
					this.txtStartingDose4.Text = titrateorder.doseInfo.dblDose4.ToString();
				else this.txtStartingDose4.Text = "";
				
				//check to see if we have any data to populate form
				//with, otherwise it should come filled with defaults
				if (titrateorder.iPatientID != 0)
				{
					//load the up the Control Panel's) based on what type of record it is."
					this.chkShowPast.Enabled = true;

					//set type to be whatever record title is
					this.cboTitrateUpDownType.SelectedValue = titrateorder.eOrderTypeID;

					//disable all buttons but Hold (if button is even Active then)
					GeneratedScheduleButtons();

					//need to enable delete buttons, etc.. because generated orders always have some..
						switch(titrateorder.eOrderTypeID)
					{
					    // These four fixed-schedule order types share one branch because the cases
					    // fall through to it.
					    case (int)Tortara.Framework.WebAPI.Pharmacy.Shared.DataTypes.OrderType.FixedSchedule:     //3
                        case (int)Tortara.Framework.WebAPI.Pharmacy.Shared.DataTypes.OrderType.FixedScheduleTemplate:    //5
                        case (int)Tortara.Framework.WebAPI.Pharmacy.Shared.DataTypes.OrderType.FixedScheduleContingency: //11
                        case (int)Tortara.Framework.WebAPI.Pharmacy.Shared.DataTypes.OrderType.FixedScheduleContingencyTemplate: //12
							//set it fixed schedule type 
							this.radFixedSchedule.Checked = true;
							//allow start dates again..
							this.dteFixedScheduleStart.IsNullDate = false;

							//set the defaults if we have a reverse financial detox...
							if (this.iTitrateDetoxValue == (int)TitrateDetoxStatus.enuReverseFinancialDetox && titrateorder.lOrderID == 0)
								this.dteFixedScheduleStart.BindableValue = MainSDIForm.CurrentDate;
							else this.dteFixedScheduleStart.BindableValue = titrateorder.sNextProcessingDate;

							//loads up the data
							if (titrateorder.dblFixedChangeBy1.ToString().Length > 0 && titrateorder.dblFixedChangeBy1 > 0)
							{			
								// The change-by and stop boxes are filled only when the change
								// amount is above zero; otherwise they keep whatever ClearControls
								// left in them.
								this.txtFChangeBy1.Text = titrateorder.dblFixedChangeBy1.ToString();
								this.txtStop1.Text = titrateorder.dblFixedStop1.ToString();
							}
							if (titrateorder.dblFixedChangeBy2.ToString().Length > 0 && titrateorder.dblFixedChangeBy2 > 0)
							{
								this.txtFChangeBy2.Text = titrateorder.dblFixedChangeBy2.ToString();
								this.txtStop2.Text = titrateorder.dblFixedStop2.ToString();
							}
							if (titrateorder.dblFixedChangeBy3.ToString().Length > 0 && titrateorder.dblFixedChangeBy3 > 0)
							{
								this.txtFChangeBy3.Text = titrateorder.dblFixedChangeBy3.ToString();
								this.txtStop3.Text = titrateorder.dblFixedStop3.ToString();
							}
							if (titrateorder.dblFixedChangeBy4.ToString().Length > 0 && titrateorder.dblFixedChangeBy4 > 0)
							{
								this.txtFChangeBy4.Text = titrateorder.dblFixedChangeBy4.ToString();
								this.txtStop4.Text = titrateorder.dblFixedStop4.ToString();
							}

							// bFixedAmount picks the amount radio button; anything other than true
							// selects percentage.
							if (titrateorder.bFixedAmount == true)
								this.radFixedAmount.Checked = true;
							else this.radFixedPercentage.Checked = true;

							//applychanges
							this.txtApplyChanges.Text = titrateorder.iApplyChanges.ToString();
							break;
						// For Manual orders only the Hold/Restart button is disabled, and days
						// remaining is not calculated further down.
						case (int)Tortara.Framework.WebAPI.Pharmacy.Shared.DataTypes.OrderType.Manual: //9
							//disable restart button
							this.btnHoldRestart.Enabled = false;
							break;
					}

					//first grab the next processing date for change
					string nextChangeDate = "";

					//loop through and add all the titrate detail records to the grid
					foreach (Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.TitrateDetoxOrderDtl record in titrateorder.titrateDetoxDtlOrderCollection)
					{
						// The loop keeps overwriting nextChangeDate, so it ends up holding the
						// date of the last record in collection order, or "" when there are no
						// records.
						AddNewGridRecord(record);

						//figure out a change date.. will set this at the end.
						//store away a date..
						nextChangeDate = record.dteChangeDate.ToShortDateString();
					}

					//figure out the number of days remaining
					//if we are on a Manual for Each Change, its always going to be 0  so make sure its not set to that.
					if (titrateorder.eOrderTypeID != (int)Tortara.Framework.WebAPI.Pharmacy.Shared.DataTypes.OrderType.Manual)
					{
						// Days remaining is measured from the fixed-schedule start to the last
						// change date. For example, a start on 3/1 and a last change on 3/11 gives
						// 10 with the "d" unit. If the last date is not in the future, the label
						// is left blank.
						if (Tortara.Framework.Common.CommonMethods.IsDateInFuture(nextChangeDate, "", true, MainSDIForm.Server))
						{
							//determine the number of days remaining by calculating diff (using next chagne date b/c it may be later in this schedule)
							this.lblDaysRemaining.Text = System.Convert.ToString(Tortara.Framework.Common.CommonMethods.DateDiff(
								System.Convert.ToDateTime(this.dteFixedScheduleStart.BindableValue), 
								System.Convert.ToDateTime(nextChangeDate),
								"d"));
						}
						else this.lblDaysRemaining.Text = "";
					}
					

					//disable the controls...
					this.cboTitrateUpDownType.Enabled = false;
					// Once an order exists, the type, template, schedule groups, reason and doctor
					// are shown read-only.
					this.cboTitrateDetoxTemplate.Enabled = false;
					this.grpFixedSchedule.Enabled = false;
					this.grpCustomSchedule.Enabled = false;

                    // Delete All depends only on delete permission, not on whether the grid has
                    // rows.
                    if (MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission(Tortara.Framework.Common.Forms.SecurityModules.Client, this.SecurityObjectID))
						btnDeleteAll.Enabled = true;
					else btnDeleteAll.Enabled = false;

					//disable these... no longer editable..
					this.txtReason.Text = titrateorder.sReason;
					// These are filled before being disabled, so they still show the saved order's
					// values.
					this.cboDoctor.SelectedValue = titrateorder.DoctorID;

					this.txtReason.Enabled = false;
					this.cboDoctor.Enabled = false;


					//upon retrieval of an order, determine if it Needs Hold or Restart...
					if (titrateorder.eOrderStatusID == (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderStatuses.enuHolding)
					this.btnHoldRestart.Text = "Restart";

				}
				else //no data to universe is empty!
				{
					//if we have a reverse financial deto.. need to automatically set a process date for it...
					if (this.iTitrateDetoxValue == (int)TitrateDetoxStatus.enuFinancialDetox || this.iTitrateDetoxValue == (int)TitrateDetoxStatus.enuReverseFinancialDetox)
					{
						//set the defaults, if its a new element being viewed that is
						if (titrateorder.lOrderID == 0)
							this.dteFixedScheduleStart.BindableValue = MainSDIForm.CurrentDate;
					}

					// This runs only when iPatientID is 0, meaning no order was returned for the
					// patient.
					NoScheduleButtons();
				}
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException appException)
			{
				appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw appException;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException(		
					string.Empty,
					CLASS_NAME,
					METHOD_NAME,
					sqlEx);
			}
			catch(System.Exception e)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException(		
					string.Empty,
					CLASS_NAME,
					METHOD_NAME,
					e);
			}
		
	}
		/// <summary>
		/// Enables or disables buttons controls based on existance of current Titrate/Detox schedule.
		/// This routine designed to be called when screen first presented, since its ultimate application
		/// will be depenendent on whether an existing schedule exists.
		/// </summary>
		private void GeneratedScheduleButtons()
		{
			string METHOD_NAME = "GeneratedScheduleButtons()";
			
			try
			{
				//determine whether we need a Restart or Hold button based off
				//of its status..
				if (titrateorder.eOrderStatusID == (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderStatuses.enuHolding)
					this.btnHoldRestart.Text = "Restart";
				else this.btnHoldRestart.Text = "Hold";

				//enable these important buttons
				this.btnHoldRestart.Enabled = true;
				// For an existing schedule, Hold/Restart and Delete All are shown, while
				// single-row Delete and Save are hidden.
				this.btnHoldRestart.Visible = true;
				this.btnDelete.Visible = false;
				this.btnDelete.Enabled = false;
				this.btnDeleteAll.Visible = true;
				this.btnSaveSchedule.Visible = false; //don't want this displayed now either..i
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException appException)
			{
				appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw appException;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException(		
					string.Empty,
					CLASS_NAME,
					METHOD_NAME,
					sqlEx);
			}
			catch(System.Exception e)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException(		
					string.Empty,
					CLASS_NAME,
					METHOD_NAME,
					e);
			}
		}


		/// <summary>
		/// Enables and disables buttons when NO schedule has been generated.  Ultimately decides
		/// whether "Verify Schedule" button should be enabled with the NO-LEAVE rule.
		/// </summary>
		private void NoScheduleButtons()
		{
			string METHOD_NAME = "NoScheduleButtons()";
			
			try
			{
				//enable the show new button if things are loaded...
				this.btnSaveSchedule.Visible = true;

				//disable the Show Past option here too..
				this.chkShowPast.Enabled = false;
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException appException)
			{
				appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw appException;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException(		
					string.Empty,
					CLASS_NAME,
					METHOD_NAME,
					sqlEx);
			}
			catch(System.Exception e)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException(		
					string.Empty,
					CLASS_NAME,
					METHOD_NAME,
					e);
			}

		}

		/// <summary>
		/// Adds a new row to the grid based on the TitrateDetoxSchedule that is passed to it.
		/// </summary>
		/// <param name="titrateDetoxOrderDtl"></param>
		private void AddNewGridRecord(Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.TitrateDetoxOrderDtl titrateDetoxOrderDtl)
		{
			string METHOD_NAME = "AddNewGridRecord()";
			try
			{
				
				// Column layout: 0 is status, 1 is change date, 2 to 5 are doses 1 to 4, and 6 is
				// the detail ID. DeleteItem relies on cell 1 holding the change date.
				Xceed.Grid.DataRow newrow = this.grdTDSchedule.DataRows.AddNew();
				newrow.Cells[(int)gridColumns.colDtlId].Value = titrateDetoxOrderDtl.iDetailID.ToString();
				newrow.Cells[(int)gridColumns.colStatus].Value = titrateDetoxOrderDtl.sStatus;
				newrow.Cells[(int)gridColumns.colChangeOn].Value = titrateDetoxOrderDtl.dteChangeDate;
				newrow.Cells[(int)gridColumns.colDose1].Value = titrateDetoxOrderDtl.dblDose1.ToString();
				newrow.Cells[(int)gridColumns.colDose2].Value = titrateDetoxOrderDtl.dblDose2.ToString();
				newrow.Cells[(int)gridColumns.colDose3].Value = titrateDetoxOrderDtl.dblDose3.ToString();
				newrow.Cells[(int)gridColumns.colDose4].Value = titrateDetoxOrderDtl.dblDose4.ToString();

				//loop through cells in grid and add a doubleclick
				foreach (Xceed.Grid.Cell usercell in newrow.Cells)
					usercell.DoubleClick += new EventHandler(this.grdTDSchedule_DoubleClick);

				//save any changes
				newrow.EndEdit();
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException appException)
			{
				appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw appException;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException(		
					string.Empty,
					CLASS_NAME,
					METHOD_NAME,
					sqlEx);
			}
			catch(System.Exception e)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException(		
					string.Empty,
					CLASS_NAME,
					METHOD_NAME,
					e);
			}
		}

		/// <summary>
		/// Adds a detail record to the titrate/detox schedule.
		/// </summary>
		/// <returns></returns>
		private void AddCustomScheduleItem()
		{
			// Each dose is used as follows. A typed custom dose is used and flagged as changed. If
			// the custom box is empty, the starting dose is used and flagged as unchanged. If both
			// are empty, -1 is sent. For example, an empty custom dose 2 with a starting dose 2 of
			// "40" gives dbl2 = 40 and dose2 = false.
			string METHOD_NAME = "AddCustomScheduleItem()";
			try
			{
				//used for doses.. if no value, must default to -1 doses...or the Management Object will
				//try to default to the patient's dosing amount...
				double dbl1, dbl2, dbl3, dbl4;

				//need some representations..to store whether a dose was changed..
				bool dose1 = false, dose2 = false, dose3 = false, dose4 = false;

				//verfiy schedule first before we add anython
				if (ValidateCustomSchedule())
				{
					//add the custom schedule item to the order object
					//first figure out the numeric doses...
					if (txtCDoseBy1.Text.Length > 0)
					{
						dbl1 = System.Convert.ToDouble(txtCDoseBy1.Text);
						//we can assume that the dose 1 had data, since dosecombobox1 had something
						//in it.
						dose1 = true;
					}
					else
					{
						//use the starting dose, or -1's.. which will force management method to use
						//patient's starting dose
						if (txtStartingDose1.Text.Length > 0)
							dbl1 = System.Convert.ToDouble(txtStartingDose1.Text);
						else dbl1 = -1;

						dose1 = false;
					}

					//repeat the same thing for doses 2
					if (txtCDoseBy2.Text.Length > 0)
					{
						dbl2 = System.Convert.ToDouble(txtCDoseBy2.Text);
						//we can assume that the dose 1 had data, since dosecombobox1 had something
						//in it.
						dose2 = true;
					}
					else
					{
						//use the starting dose, or -1's.. which will force management method to use
						//patient's starting dose
						if (txtStartingDose2.Text.Length > 0)
							dbl2 = System.Convert.ToDouble(txtStartingDose2.Text);
						else dbl2 = -1;

						dose2 = false;
					}

					//repeat the same thing for dose 3
					if (txtCDoseBy3.Text.Length > 0)
					{
						dbl3 = System.Convert.ToDouble(txtCDoseBy3.Text);
						//we can assume that the dose 1 had data, since dosecombobox1 had something
						//in it.
						dose3 = true;
					}
					else
					{
						//use the starting dose, or -1's.. which will force management method to use
						//patient's starting dose
						if (txtStartingDose3.Text.Length > 0)
							dbl3 = System.Convert.ToDouble(txtStartingDose3.Text);
						else dbl3 = -1;

						dose3 = false;
					}

					//repeat the same thing for dose 4
					if (txtCDoseBy4.Text.Length > 0)
					{
						dbl4 = System.Convert.ToDouble(txtCDoseBy4.Text);
						//we can assume that the dose 1 had data, since dosecombobox1 had something
						//in it.
						dose4 = true;
					}
					else
					{
						//use the starting dose, or -1's.. which will force management method to use
						//patient's starting dose
						if (txtStartingDose4.Text.Length > 0)
							dbl4 = System.Convert.ToDouble(txtStartingDose4.Text);
						else dbl4 = -1;

						dose4 = false;
					}
					
					// The change date is passed as the string form of the date control's value.
					// CheckTitrateType returns 0 when the selected type cannot be classified.
					Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.TitrateDetoxOrderDtl tdl = titrateorder.titrateDetoxDtlOrderCollection.AddDetailRecord(
						0, 0, 
						CheckTitrateType(
						System.Convert.ToInt32(this.cboTitrateUpDownType.SelectedValue.ToString())),		//make this properly lookup change type
						"Pending",
						this.dteChangeDoseBy.BindableValue.ToString(),
						dbl1, dbl2, dbl3, dbl4,
						dose1, dose2, dose3, dose4,
						0);
				
					//add it to the order here...
					titrateorder.titrateDetoxDtlOrderCollection.AddNew(tdl);

					//grab the data and add it as a new row to the grid
					AddNewGridRecord(tdl);

					//disable the combo box..
					this.cboTitrateUpDownType.Enabled = false;

					//enable the verify button... since a change has been made to the control
					this.btnSaveSchedule.Enabled = true;

					//disable the Show Past option now..
					this.chkShowPast.Enabled = false;

                    //clear out the doses and changes..so a nice fresh start for next detail record...
					this.txtCDoseBy1.Text = "";
					// Clearing the custom boxes and the date means the next add has to be given
					// new values before it passes validation.
					this.txtCDoseBy2.Text = "";
					this.txtCDoseBy3.Text = "";
					this.txtCDoseBy4.Text = "";
					this.dteChangeDoseBy.IsNullDate = true;

					//eneable the delete button..
					EnableDeleteButton();
				}
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException appException)
			{
				appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw appException;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException(		
					string.Empty,
					CLASS_NAME,
					METHOD_NAME,
					sqlEx);
			}
			catch(System.Exception e)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException(		
					string.Empty,
					CLASS_NAME,
					METHOD_NAME,
					e);
			}
		}

		/// <summary>
		/// Enables the delete button.
		/// </summary>
		private void EnableDeleteButton()
		{
			string METHOD_NAME = "EnableDeleteButton()";
			try
			{
				//only enable button if there is data there...
				if (this.grdTDSchedule.DataRows.Count > 0)
				{
					this.btnDelete.Enabled = true;
				}
				else
					this.btnDelete.Enabled = false;
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException appException)
			{
				appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw appException;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException(		
					string.Empty,
					CLASS_NAME,
					METHOD_NAME,
					sqlEx);
			}
			catch(System.Exception e)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException(		
					string.Empty,
					CLASS_NAME,
					METHOD_NAME,
					e);
			}

		}

		/// <summary>
		/// Checks against the titrate type and type id's to see whether or not its an Adjust For Individual Change.
		/// This is needed to determine whether or not the record is obsolete on the second change...or if we can keep the change...
		/// </summary>
		/// <param name="typeid"></param>
		/// <returns></returns>
		private int CheckTitrateType(int typeid)
		{
			string METHOD_NAME = "CheckTitrateType()";
			try
			{
				//this is a new record now.. need to know the type..
				
				if (this.dsTitrateType.Tables.Count > 0)
				{
					// This maps the type row's flags as follows: up only gives Increase, down only
					// gives Decrease, and both give AdjustForIndividualChange. Neither flag, or an
					// empty dataset, returns 0. If no row matches the id, dvTitrateType[0] throws,
					// and the exception is rewrapped below.
					dvTitrateType = new System.Data.DataView(dsTitrateType.Tables[0]);
					dvTitrateType.RowFilter = "id=" + typeid;

					if (System.Convert.ToBoolean(dvTitrateType[0]["titrate_up"]) == true &&
						System.Convert.ToBoolean(dvTitrateType[0]["titrate_down"]) == false)
						return (int)Tortara.Framework.WebAPI.Pharmacy.Shared.TitrateDetoxTypes.enuTitrateUp; //1;
					else if (System.Convert.ToBoolean(dvTitrateType[0]["titrate_up"]) == false &&
						System.Convert.ToBoolean(dvTitrateType[0]["titrate_down"]) == true)
						return (int)Tortara.Framework.WebAPI.Pharmacy.Shared.TitrateDetoxTypes.enuTitrateDown; //2;
					else if (System.Convert.ToBoolean(dvTitrateType[0]["titrate_up"]) == true &&
						System.Convert.ToBoolean(dvTitrateType[0]["titrate_down"]) == true)
						return (int)Tortara.Framework.WebAPI.Pharmacy.Shared.TitrateDetoxTypes.enuCustom; //3;
					else return 0;
				}
				else return 0;
				
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException appException)
			{
				appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw appException;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException(		
					string.Empty,
					CLASS_NAME,
					METHOD_NAME,
					sqlEx);
			}
			catch(System.Exception e)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException(		
					string.Empty,
					CLASS_NAME,
					METHOD_NAME,
					e);
			}
		}
		/// <summary>
		/// Validates that the user has the required properties set on the screen before they
		/// can properly add a custom schedule.
		/// </summary>
		/// <returns></returns>
		private bool ValidateCustomSchedule()
		{
			string METHOD_NAME = "ValidateCustomSchedule()";
			
			try
			{
                int dosetypeid = 0;

                // For any other iTitrateDetoxValue, dosetypeid stays 0 when the dose type is
                // looked up.
                if (this.iTitrateDetoxValue == (int)Tortara.Framework.WebAPI.Pharmacy.Shared.TitrateDetoxTypes.enuTitrateUp ||
                    this.iTitrateDetoxValue == (int)Tortara.Framework.WebAPI.Pharmacy.Shared.TitrateDetoxTypes.enuCustom ||
                    this.iTitrateDetoxValue == (int)TitrateDetoxStatus.enuReverseFinancialDetox) //reverse financial detox
				{
					dosetypeid = titrateorder.doseInfo.iDoseType;
				}
				else if (this.iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate) //detox
				{
					dosetypeid = this.iTemplateDoseTypeID;
				}

				//grab the dose type
				doseType = this.RetrieveDoseTypeData(dosetypeid);
				//seems like a bit of a hack..
				string doseDesc = doseType.DoseDescription;

				//must have at least one do selected
				if (this.txtCDoseBy1.Text.Length + this.txtCDoseBy2.Text.Length + this.txtCDoseBy3.Text.Length + this.txtCDoseBy4.Text.Length == 0)
				{
					//must remove preference..
					string errormsg = "You must have at least one Dose Number (Dose #1-#";

					// MaxSplitDoses is read only to build the upper number shown in this message.
					int maxsplit = MainSDIForm.appObject.Preferences.GetIntPreference("MaxSplitDoses");

					MessageBox.Show(errormsg + maxsplit.ToString() + ") set to a valid Dose Amount before you can add this schedule.  Please set at least one dose amount change.",
						"Titrate/Detox",
						MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}

				//must have a change amount
				if (this.dteChangeDoseBy.IsNullDate || this.dteChangeDoseBy.Text.Length == 0)
				{
					MessageBox.Show("You must enter a date for this change to take affect. ",
						"Titrate/Detox",
						MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}
				else //lets check that its not in future..
					if (!Tortara.Framework.Common.CommonMethods.IsDateInFuture(this.dteChangeDoseBy.BindableValue.ToString(), "", true, MainSDIForm.Server))
				{
					// This rejects any date that IsDateInFuture reports as not in the future. The
					// message tells the user that today is allowed.
					MessageBox.Show("The Change Date for the dose must be today or a date in the future.  You cannot add a custom schedule item for a date in the past.  Please adjust the date accordingly.",
						"Titrate/Detox",
						MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}

                //ensure that we do not have record with this exact same change date....
                //load the grid rows to see...of rows and add one by one...
                foreach (Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.TitrateDetoxOrderDtl tdoDetail in titrateorder.titrateDetoxDtlOrderCollection)
                {
                    //compare dates...
                    if (System.Convert.ToDateTime(this.dteChangeDoseBy.BindableValue) == tdoDetail.dteChangeDate)
                    {
                        //display message and exit routine...send false back..
                        MessageBox.Show("There is already a record on this schedule with this change date ("
                            + System.Convert.ToDateTime(this.dteChangeDoseBy.BindableValue).ToShortDateString().ToString()
                            + ").  You must delete the old record before you can add a new record for this same date.",
                            "Titrate/Detox",
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        // This duplicate check compares full DateTime values, while DeleteItem
                        // matches rows by short date string.
                        return false;
                    }
                }


				//if we got this far with no problem, then it must be true..
				return true;
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException appException)
			{
				appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw appException;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException(		
					string.Empty,
					CLASS_NAME,
					METHOD_NAME,
					sqlEx);
			}
			catch(System.Exception e)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException(		
					string.Empty,
					CLASS_NAME,
					METHOD_NAME,
					e);
			}
		}
		#region ISolsalioForm Members - Extended Methods 
		#region Custom - Main Data Module Methods and SetStates()
		/// <summary>
		/// Within the grid, insures that an item can be deleted. 
		/// </summary>
		public void DeleteItem()
		{
			string METHOD_NAME = "DeleteItem()";
			try
			{
				// The row count is taken before anything is removed, so totalRows == 1 below means
				// the grid is now empty.
				int totalRows = this.grdTDSchedule.DataRows.Count;
				Xceed.Grid.DataRow currentRow = null;

				for (int i=0; i<totalRows; i++)
				{
					//if select row, then get the item
					if (this.grdTDSchedule.DataRows[i].IsSelected == true)
					{
						// If several rows are selected, the last selected one is the one deleted.
						currentRow = this.grdTDSchedule.DataRows[i];
					}
				}
				if( currentRow != null )
				{
					//then we must remove the same index from the order management object
					foreach (Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.TitrateDetoxOrderDtl tdoDetail in titrateorder.titrateDetoxDtlOrderCollection)
					{
						// The collection entry is matched by short date, and only the first match
						// is removed; the grid row is removed only when a match is found.
						if (System.Convert.ToDateTime(currentRow.Cells[(int)gridColumns.colChangeOn].Value.ToString()).ToShortDateString() 
							== tdoDetail.dteChangeDate.ToShortDateString())
						{
							titrateorder.titrateDetoxDtlOrderCollection.Remove(tdoDetail);

							//we must also cleanup the grid
							currentRow.Remove();
							//we can break here, since we don't have to go through rest of list
							break;
						}
					}

					//need to make sure that the change dose type gets re-enabled
					//since the user didn't add any values to this field,
					//and it will default back 
					if (totalRows == 1)
					{
						// With no rows left, the user may pick a different change type again, and
						// there is nothing to save.
						this.cboTitrateUpDownType.Enabled = true;

						//disable the verify button... since nothing is left to save
						this.btnSaveSchedule.Enabled = false;
					}
				}
				else
					MessageBox.Show("You must select a record from the grid to delete it.",
						"Cannot Delete Item",
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				//set these states correct for control
				EnableDeleteButton();

				//don't destroy data here, because orders can't be zapped..just inactivated..
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException appException)
			{
				appException.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw appException;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException(		
					string.Empty,
					CLASS_NAME,
					METHOD_NAME,
					sqlEx);
			}
			catch(System.Exception e)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException(		
					string.Empty,
					CLASS_NAME,
					METHOD_NAME,
					e);
			}
		}
		#endregion
		#endregion
	}
}
