/*
 * Handles the schedule/phase-change and detox parts of the order form. When the schedule type
 * changes, it first resets the day check boxes, then ScheduleTypeChange looks up the selected
 * ScheduleType in MainSDIForm.scheduleTypeCollection. Its days count and day_selection flag decide
 * which day check boxes, per-day combos and the dose-frequency box are usable. DaysChange then
 * syncs each day's combo with its check box, and PreferenceSetting runs after that, so closed
 * clinic days stay disabled whatever the schedule allowed. The two validators are called before
 * saving and return false after telling the user what is wrong. They read the first row of
 * dsDosingInfo for the current phase and drug type.
 */
using System;
using System.Data;
using System.Drawing;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using System.Windows.Forms;
using Tortara.Framework.ExceptionManagement;
using Solsalio.Common;
using Microsoft.Data.SqlClient;
using GemBox.Spreadsheet;
using Solsalio.Common.Forms;
using System.Xml.Schema;
using System.Linq;
using System.Threading.Tasks;
using Telerik.WinControls.Enumerations;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Shared;
using Telerik.WinControls.UI;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for Orders.
	/// </summary>
	public partial class Orders : MethCenteredSDIChildDoc, ISolsalioForm
	{
		#region WDR-Generated Code
		//**********************************************************************************************************************
		//**********************************************WDR-Generated Code*******************************************************
		//**********************************************************************************************************************
		
		// Clears the controls of a group box when it is disabled.
		private void EnableDisable_GroupControls(object sender, EventArgs e)
		{
            const string METHOD_NAME = "EnableDisable_GroupControls";
            try
            {
                // Only the transition to disabled matters; enabling a group leaves whatever values
                // it already holds.
                if (!((NGroupBox)sender).Enabled)
                {
                    string groupname = ((NGroupBox)sender).Name.ToString();
                    switch (groupname)
                    {
                        case "grpBiWeeklyDose":
                            break;
                        case "grpDoseFrequency":
                            txtDoseFrequency.Text = "";
                            break;
                        case "grpDays":
                            chkSunday.Checked = chkMonday.Checked = chkTuesday.Checked = chkWednesday.Checked = chkThursday.Checked = chkFriday.Checked = chkSaturday.Checked = false;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (TortaraException tortaraException)
            {
                //add the current location in the stack before showing the exception.
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(tortaraException);
            }
            catch(SqlException sqera)
            {
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqera));
            }
            catch(Exception e2)
            {
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e2));
            }
		}

		/// <summary>
		/// Every edit of the schedule type text starts all seven day check boxes enabled and
		/// unchecked, so ScheduleTypeChange can then disable only what the new type forbids without
		/// leftovers from the previous type.
		/// </summary>
		private void cboScheduleType_TextChanged(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "cboScheduleType_TextChanged";
			try
			{					
				chkSunday.Enabled = true;
				chkSunday.Checked = false;
				chkMonday.Enabled = true;
				chkMonday.Checked = false;
				chkTuesday.Enabled = true;
				chkTuesday.Checked = false;
				chkWednesday.Enabled = true;
				chkWednesday.Checked = false;
				chkThursday.Enabled = true;
				chkThursday.Checked = false;
				chkFriday.Enabled = true;
				chkFriday.Checked = false;
				chkSaturday.Enabled = true;
				chkSaturday.Checked = false;
				// Must run after the reset above; ScheduleTypeChange and the PreferenceSetting
				// call inside it only ever narrow the enabled set.
				this.ScheduleTypeChange();
			}
            catch (TortaraException tortaraException)
            {
                //add the current location in the stack before showing the exception.
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(tortaraException);
            }
            catch(SqlException sqera)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqera));
			}
			catch(Exception e2)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e2));
			}
		}

		///<summary>Gets the Dialog Result of the Dialog</summary>
		public DialogResult GetDialogResult()
		{
			const string METHOD_NAME = "GetDialogResult";
			try
			{
				return bDialogResult;
			}
			catch(TortaraException tortaraException)
			{
				//add the current location in the stack before throwing the exception again.
				tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

				throw tortaraException;
			}
			catch(Exception e)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
        /// call this to validate a schedule / phase change order
		/// </summary>
		/// <returns></returns>
		private bool ValidateSchedPhaseChange()
		{
			const string METHOD_NAME = "ValidateSchedPhaseChange";
			try
			{
				bool error = false;
				// Labels on the phase-change tab are restored to their normal colour first, so
				// highlighting from an earlier failed save does not linger.
				CommonMethods.RestoreLabels( tabPhaseChange, Color.Empty ); //identify required fields
				if ( !CheckDoctorRequired() )
				{
					return false;
				}

                // Check validity of date of order, can't have order to be entered for day in the past
                error = CommonMethods.ResetLabel(tabPhaseChange, Color.Firebrick);
                if (!error && Convert.ToDateTime(this.dtePhaseChangeProcessDate.BindableValue) < MainSDIForm.CurrentDate)
                {
                    MessageBox.Show("The Order Processing date cannot be set to a day in the past. Please change the date and save again.", "Process Date cannot be in the past");
                    return false;
                }

				if (error)
				{
					MessageBox.Show("A required field is missing. Please enter the field and save again", "Required Field");
					return false;
				}
				
				// Compares the patient's current phase from dsDosingInfo with the chosen phase; if
				// they match, the order is only a schedule change and therefore needs a schedule
				// type. Example: current phase 2, chosen phase 2, no schedule type selected, so
				// validation fails.
				if (Convert.ToInt32(dsDosingInfo.Tables[0].Rows[0]["phase_type_id"]) == Convert.ToInt32(cboPhaseType.SelectedValue))
				{
					if (cboScheduleType.SelectedIndex < 0)
					{
						MessageBox.Show("The patients phase was not changed. You must select a schedule type to enter a Schedule change order",  "No schedule type selected");
						return false;
					}
				}
				
				// Day and frequency checks apply only when a schedule type is selected; a pure
				// phase change with no schedule type skips them.
				if ( cboScheduleType.SelectedIndex > -1 )
				{
					//if the doseFrequency is enabled it should be greater that 0
					if ( ! this.txtDoseFrequency.Enabled && ! error
						&& ( this.chkSunday.Enabled || this.chkMonday.Enabled || this.chkTuesday.Enabled || this.chkWednesday.Enabled
							|| this.chkThursday.Enabled || this.chkFriday.Enabled || this.chkSaturday.Enabled ) )
					{
						if ( ! this.chkSunday.Checked && ! this.chkMonday.Checked && ! this.chkTuesday.Checked
							&& ! this.chkWednesday.Checked && ! this.chkThursday.Checked && ! this.chkFriday.Checked && ! this.chkSaturday.Checked )
						{
							MessageBox.Show("You must select at least one day that the patient will be attending the clinic each week. Please choose at least one day and Save again.", "Validation Failed!");
							error = true;
						}
					}
					else if ( this.txtDoseFrequency.Enabled & ! error && this.txtDoseFrequency.Text.Length <= 0 )
					{
						MessageBox.Show( ERR_FREQUENCY_MISSING );
						error = true;
					}
				}

			    #region Validate Multiple Orders Phase Change - 11/28/2012
                //check to see if there is an existing order for the selected date. If found, mark the date box as bad and
                //return validation fail.
                DateTime phaseChangeDate;
                // The duplicate check runs only for new orders that have a process date; an order
                // being edited is not checked against existing orders.
                if (!error)
                {
                    if (miOrderMode == MethEnumerators.OrderMode.NEW
                        && this.dtePhaseChangeProcessDate.BindableValue != DBNull.Value)
                    {
                        phaseChangeDate = (DateTime)this.dtePhaseChangeProcessDate.BindableValue;
                        //make the webapi call.
                        var dsResults = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(SP_ORDER_CHECK_FOR_TYPE_DATE,
                                                                                                                mlPatientId,
                                                                                                                (int)MethEnumerators.OrderType.Schedule,
                                                                                                                phaseChangeDate,
                                                                                                                0)).Result;
                        int orderCount = Convert.ToInt32(dsResults[SQL_PARAM_ORDERID].Value);
                        // Any existing order, even one, blocks the save; the date label is
                        // coloured Firebrick so the user sees which field to change.
                        if (orderCount > 0)
                        {
                            MessageBox.Show(
                            "Patient has an existing Schedule Phase change order scheduled for " + Convert.ToDateTime(this.dtePhaseChangeProcessDate.BindableValue).ToShortDateString() + ". Please enter a different process on date or edit the existing order (from Order History).", "Existing Order");
                            this.dtePhaseChangeProcessDate.AssociatedLabel.ForeColor = System.Drawing.Color.Firebrick;
                            return false;
                        }
                    }
                }
			    #endregion 11/28/2012


				// Reached only when the duplicate check passed or was skipped; lblRequired is
				// shown when a day or frequency check set error.
				lblRequired.Visible = error;
				return ! error;
			}
			catch(TortaraException tortaraException)
			{
				//add the current location in the stack before throwing the exception again.
				tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

				throw tortaraException;
			}
			catch(SqlException sqlEx)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch(Exception e)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
			}
		}

		/// <summary>
		/// This checks the preference settings and disables the day check boxes and combos
		/// for the days the clinic is not open.
		/// </summary>
		private void PreferenceSetting()
		{
			const string METHOD_NAME = "PreferenceSetting";
			try
			{
				//If the individual Clinic Open preference is not true (checked),
				//then once the schedule type changes, we will disable that day's check box.

				if ( ! ( (App)MainSDIForm.appObject ).Preferences.GetBoolPreference( "ClinicOpenSunday" ) )
				{
					chkSunday.Enabled = false;
					cboSunday.Enabled = false;
				}

				if ( ! ( (App)MainSDIForm.appObject ).Preferences.GetBoolPreference( "ClinicOpenMonday" ) )
				{
					chkMonday.Enabled = false;
					cboMonday.Enabled = false;
				}

				if ( ! ( (App)MainSDIForm.appObject ).Preferences.GetBoolPreference( "ClinicOpenTuesday" ) )
				{
					chkTuesday.Enabled = false;
					cboTuesday.Enabled = false;
				}

				if ( ! ( (App)MainSDIForm.appObject ).Preferences.GetBoolPreference( "ClinicOpenWednesday" ) )
				{
					chkWednesday.Enabled = false;
					cboWednesday.Enabled = false;
				}

				if ( ! ( (App)MainSDIForm.appObject ).Preferences.GetBoolPreference( "ClinicOpenThursday" ) )
				{
					chkThursday.Enabled = false;
					cboThursday.Enabled = false;
				}

				if ( ! ( (App)MainSDIForm.appObject ).Preferences.GetBoolPreference( "ClinicOpenFriday" ) )
				{
					chkFriday.Enabled = false;
					cboFriday.Enabled = false;
				}

				if ( ! ( (App)MainSDIForm.appObject ).Preferences.GetBoolPreference( "ClinicOpenSaturday" ) )
				{
					chkSaturday.Enabled = false;
					cboSaturday.Enabled = false;
				}

				// The split-dosing preferences are read here but nothing on the form is changed by
				// them.
				if ( ( (App)MainSDIForm.appObject ).Preferences.GetBoolPreference( "AllowSplitDosing" ) )
				{
					int maxSplitDoses = ( (App)MainSDIForm.appObject ).Preferences.GetIntPreference( "MaxSplitDoses" );
				}
			}
            catch (TortaraException tortaraException)
            {
                //add the current location in the stack before throwing the exception again.
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

                throw tortaraException;
            }
            catch(SqlException sqlEx)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch(Exception e)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
			}
		}

		/// <summary>
		/// Does nothing when no schedule type is selected or its value is 0. Otherwise it takes the
		/// ScheduleType whose id matches; Single throws, and the error is wrapped, if the id is
		/// absent or appears more than once. The days count and day_selection flag then choose one
		/// layout for the day and frequency controls.
		/// </summary>
		private void ScheduleTypeChange()
		{
			const string METHOD_NAME = "ScheduleTypeChange";
			try
			{            
				long scheduleType = 0;
				if ( this.cboScheduleType.SelectedValue != null )
				{
					scheduleType = Convert.ToInt32( cboScheduleType.SelectedValue );
				}
				if ( scheduleType > 0  )
				{
					// Example: selected value 5 finds the ScheduleType with id 5; its days, such
					// as 14, becomes freq and day_selection becomes dayselect.
					ScheduleType st = MainSDIForm.scheduleTypeCollection.Where(s => s.id == scheduleType).Single();
					bool dayselect = st.day_selection;
					int freq = Convert.ToInt32(st.days);
					grpDoseFrequency.Enabled = true;
						
						// One-time schedule (no day interval, no day selection). The frequency box
						// is disabled here, but the matching branch below enables it again, so it
						// ends enabled and empty.
						if(freq == 0 && ! dayselect)
						{
							//One time schedule
							this.txtDoseFrequency.Enabled = false;
							this.txtDoseFrequency.Text = "";
							
						}

					{
						if(cboScheduleType.SelectedValue == null)
						{
							chkSunday.Checked = false;
							chkSunday.Enabled = false;
							chkMonday.Checked = false;
							chkMonday.Enabled = false;
							chkTuesday.Checked = false;
							chkTuesday.Enabled = false;
							chkWednesday.Checked = false;
							chkWednesday.Enabled = false;
							chkThursday.Checked = false;
							chkThursday.Enabled = false;
							chkFriday.Checked = false;
							chkFriday.Enabled = false;
							chkSaturday.Checked = false;
							chkSaturday.Enabled = false;
							cboSunday.Enabled = false;
							cboMonday.Enabled = false;
							cboTuesday.Enabled = false;
							cboWednesday.Enabled = false;
							cboThursday.Enabled = false;
							cboFriday.Enabled = false;
							cboSaturday.Enabled = false;
							txtDoseFrequency.Enabled = false;
							txtDoseFrequency.Text = "";
						}
						else if(freq == 0 && ! dayselect)
						{
							chkSunday.Checked = false;
							chkSunday.Enabled = false;
							chkMonday.Checked = false;
							chkMonday.Enabled = false;
							chkTuesday.Checked = false;
							chkTuesday.Enabled = false;
							chkWednesday.Checked = false;
							chkWednesday.Enabled = false;
							chkThursday.Checked = false;
							chkThursday.Enabled = false;
							chkFriday.Checked = false;
							chkFriday.Enabled = false;
							chkSaturday.Checked = false;
							chkSaturday.Enabled = false;
							cboSunday.SelectedItem = null;
							cboSunday.Enabled = false;
							cboMonday.SelectedItem = null;
							cboMonday.Enabled = false;
							cboTuesday.SelectedItem = null;
							cboTuesday.Enabled = false;
							cboWednesday.SelectedItem = null;
							cboWednesday.Enabled = false;
							cboThursday.SelectedItem = null;
							cboThursday.Enabled = false;
							cboFriday.SelectedItem = null;
							cboFriday.Enabled = false;
							cboSaturday.SelectedItem = null;
							cboSaturday.Enabled = false;
							txtDoseFrequency.Enabled = true;
						}
						else if(freq > 0)
						{
							// Whole-week intervals allow day picking. Example: freq 7 or 14 gives
							// 7 % 7 == 0 and 14 % 7 == 0, so day boxes are enabled and the
							// frequency box is cleared and disabled. Freq 3 falls to the else
							// branch, where every day control and the frequency box are disabled.
							if(freq % 7 == 0)
							{
								chkSunday.Enabled = true;
								chkMonday.Enabled = true;
								chkTuesday.Enabled = true;
								chkWednesday.Enabled = true;
								chkThursday.Enabled = true;
								chkFriday.Enabled = true;
								chkSaturday.Enabled = true;
								txtDoseFrequency.Enabled = false;
								txtDoseFrequency.Text = "";
							}
							else
							{
								chkSunday.Checked = false;
								chkSunday.Enabled = false;
								chkMonday.Checked = false;
								chkMonday.Enabled = false;
								chkTuesday.Checked = false;
								chkTuesday.Enabled = false;
								chkWednesday.Checked = false;
								chkWednesday.Enabled = false;
								chkThursday.Checked = false;
								chkThursday.Enabled = false;
								chkFriday.Checked = false;
								chkFriday.Enabled = false;
								chkSaturday.Checked = false;
								chkSaturday.Enabled = false;
								cboSunday.Enabled = false;
								cboMonday.Enabled = false;
								cboTuesday.Enabled = false;
								cboWednesday.Enabled = false;
								cboThursday.Enabled = false;
								cboFriday.Enabled = false;
								cboSaturday.Enabled = false;
								txtDoseFrequency.Enabled = false;
								txtDoseFrequency.Text = "";
							}
						}
						else if(Convert.ToInt16(cboScheduleType.SelectedValue) > 0)
						{
							chkSunday.Enabled = true;
							chkMonday.Enabled = true;
							chkTuesday.Enabled = true;
							chkWednesday.Enabled = true;
							chkThursday.Enabled = true;
							chkFriday.Enabled = true;
							chkSaturday.Enabled = true;
							
							cboSunday.Enabled = true;
							cboMonday.Enabled = true;
							cboTuesday.Enabled = true;
							cboWednesday.Enabled = true;
							cboThursday.Enabled = true;
							cboFriday.Enabled = true;
							cboSaturday.Enabled = true;
							
							txtDoseFrequency.Enabled = false;
							txtDoseFrequency.Text = "";
						}
						
						// Each day's combo is then brought in line with its check box, enabling
						// and pre-filling it for ticked days and clearing it for unticked ones.
						DaysChange(chkSunday, cboSunday);
						
						DaysChange(chkMonday, cboMonday);
						
						DaysChange(chkTuesday, cboTuesday);
						
						DaysChange(chkWednesday, cboWednesday);
						
						DaysChange(chkThursday, cboThursday);
						
						DaysChange(chkFriday, cboFriday);
						
						DaysChange(chkSaturday, cboSaturday);
					}
					PreferenceSetting();

					// scheduleType above 0 normally implies a selection, so the days group is
					// usually enabled; a negative index disables the whole group, and
					// EnableDisable_GroupControls then unchecks every day.
					if(cboScheduleType.SelectedIndex < 0)
					{
						grpDays.Enabled = false;
					}
					else
					{
						grpDays.Enabled = true;
					}
				}
			}
            catch (TortaraException tortaraException)
            {
                //add the current location in the stack before throwing the exception again.
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

                throw tortaraException;
            }
            catch(SqlException sqlEx)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch(Exception e)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
			}
		}

		/// <summary>
		/// Keeps one day's combo in step with its check box. A ticked day gets an enabled combo
		/// preset to drug_type_id from the first dosing row; an unticked day gets a cleared,
		/// disabled combo.
		/// </summary>
		private void DaysChange( NCheckBox passedcheckbox, NStandardCombo passedcombobox )
		{
			const string METHOD_NAME = "DaysChange";
			try
			{
				// Schedule types whose text contains "Every" allow only one day: ticking a day
				// unchecks every other ticked day. The match is case-sensitive and by position in
				// the text, not by schedule id.
				if( cboScheduleType.Text.IndexOf( "Every", 0 ) >= 0 )
				{
					if( passedcheckbox.Checked )
					{
						NCheckBox[] checkBoxArray = new NCheckBox[] { this.chkSunday, this.chkMonday, this.chkTuesday, this.chkWednesday, this.chkThursday, chkFriday, chkSaturday };
						foreach( NCheckBox checkBox in checkBoxArray )
						{
							// Other boxes are told apart by their Text, so two day check boxes
							// with the same caption would not clear each other.
							if( checkBox.Checked && checkBox.Text != passedcheckbox.Text )
							{
								checkBox.Checked = false;
							}
						}
						passedcombobox.Enabled = true;
						passedcheckbox.Checked = true;
						passedcombobox.SelectedValue = dsDosingInfo.Tables[ 0 ].Rows[ 0 ][ "drug_type_id" ];
					}
					else
					{
						passedcombobox.SelectedIndex = -1;
						passedcombobox.Enabled = false;
					}
				}
				else if( passedcheckbox.Checked )
				{
					passedcombobox.Enabled = true;
					passedcheckbox.Checked = true;
					passedcombobox.SelectedValue = dsDosingInfo.Tables[ 0 ].Rows[ 0 ][ "drug_type_id" ];
				}
				else
				{
					passedcombobox.SelectedIndex = -1;
					passedcombobox.Enabled = false;
				}
			}
            catch (TortaraException tortaraException)
            {
                //add the current location in the stack before throwing the exception again.
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);

                throw tortaraException;
            }
            catch(SqlException sqlEx)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch(Exception e)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
			}
		}

		/// <summary>
		/// call this to validate Detox schedule type
		/// </summary>
		/// <returns></returns>
		private bool ValidateDetoxRequiredFields()
		{
			const string METHOD_NAME = "ValidateDetoxRequiredFields";
			try
			{
				bool error = true;
				
				if ( !CheckDoctorRequired() )
				{
					return false;
				}

				// Both labels are reset first, and both fields are checked before the single
				// message, so every missing field is highlighted in one pass.
				cboTitrateUpDownType.AssociatedLabel.ForeColor = Color.Empty; //identify required fields
				dteTDProcessDate.AssociatedLabel.ForeColor = Color.Empty; //identify required fields
				
				if( cboTitrateUpDownType.SelectedIndex < 0 )
				{
					cboTitrateUpDownType.AssociatedLabel.ForeColor = Color.Firebrick;
					error = false;
				}
				if( dteTDProcessDate.BindableValue == System.DBNull.Value )
				{
					dteTDProcessDate.AssociatedLabel.ForeColor = Color.Firebrick;
					error = false;
				}
				if( !error )
				{
					MessageBox.Show("A required field is null, please enter the field and save again", "Required Field");
					return false;
				}

				// The dose-change rules apply only when a schedule is to be generated; otherwise
				// passing the required fields is enough.
				if( chkGenerateSchedule.Checked )
				{
					// At least one of the four Change By boxes must hold text before anything else
					// about the doses is checked.
					if( txtChangeBy1.Text == "" && txtChangeBy2.Text == "" && txtChangeBy3.Text == "" && txtChangeBy4.Text == "" )
					{
						MessageBox.Show("You must have at least one Dose Number (Dose #1-#4) set to a valid Dose Amount before  you can generate this\n schedule. Please set at least one dose amount change." );
						return false;
					}

					// Each non-empty Change By needs its matching Stop Dose At; all four pairs are
					// checked before one shared message. Example: Change By 2 filled and Stop Dose
					// At 2 empty, so validation fails.
					if( txtChangeBy1.Text != ""  && txtStopDoseAt1.Text == "" )
					{
						error = false;
					}
					if( txtChangeBy2.Text != "" && txtStopDoseAt2.Text == "" )
					{
						error = false;
					}
					if( txtChangeBy3.Text != "" && txtStopDoseAt3.Text == "" )
					{
						error = false;
					}
					if( txtChangeBy4.Text != "" && txtStopDoseAt4.Text == "" )
					{
						error = false;
					}
					if( !error )
					{
						MessageBox.Show("You must set the 'Stop Dose At' value for any dose amounts that you are changing. Please set the 'Stop Dose At Amount.'", "" );
						return false;
					}

					// The interval box must not be empty; its value is not checked here.
					if( txtFixedInterval.Text == "" )
					{
						MessageBox.Show( ERR_APPLY_DOSE_CHANGE , "Change Every??");
						return false;
					}
				
					if( txtChangeBy1.Text != "" && Convert.ToDouble( txtChangeBy1.Text ) == 0 )
					{
						MessageBox.Show("You cannot change a dose amount by 0.mgs. Please Enter a value larger than 0.", "Cant change dose by 0" );
						return false;
					}

					if( txtChangeBy2.Text != "" && Convert.ToDouble( txtChangeBy2.Text ) == 0 )
					{
						MessageBox.Show("You cannot change a dose amount by 0.mgs. Please Enter a value larger than 0.", "Cant change dose by 0" );
						return false; 
					}

					if( txtChangeBy3.Text != "" && Convert.ToDouble( txtChangeBy3.Text ) == 0 )
					{
						MessageBox.Show("You cannot change a dose amount by 0.mgs. Please Enter a value larger than 0.", "Cant change dose by 0" );
						return false;
					}

					if( txtChangeBy4.Text != "" && Convert.ToDouble( txtChangeBy4.Text ) == 0 )
					{
						MessageBox.Show("You cannot change a dose amount by 0.mgs. Please Enter a value larger than 0.", "Cant change dose by 0" );
						return false;
					}
				}
				// Only reached with error still true, so every check passed.
				return error;
			}
            catch (TortaraException tortaraException)
            {
                //add the current location in the stack before throwing the exception again.
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw tortaraException;
            }
            catch(SqlException sqlEx)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch(Exception e)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
			}
		}
		#endregion

	}
}
