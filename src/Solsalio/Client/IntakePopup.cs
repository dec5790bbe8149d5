/*
 * Shows and saves one patient's intake details and weekly dose schedule in a fixed-size dialog.
 * The constructor builds the controls and applies code-table lists and security in InitForm. It
 * then fetches the patient's DoseInfo through DoseInfoServiceWrapper and either copies that record
 * into the controls or resets them to defaults for a new record. ScheduleTypeChange, DaysChange
 * and PreferenceSetting together decide which day boxes and the every-XX-days box are enabled,
 * checked or required, from the schedule combo text, clinic opening-day preferences and edit
 * permission. On Save, ValidateDetails and ValidateScheduleType must both pass before SaveData
 * copies the controls back into the shared doseInfo object, fills defaults for a first save and
 * sends it to the service; most methods wrap failures in TortaraException tagged with class and
 * method name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tortara.Framework.Controls;
using Solsalio.Integration;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
	/// <summary>
	/// Dialog over the shared doseInfo field: the constructor loads it, the controls edit it
	/// indirectly, and SaveData writes the controls back into that same object before sending it.
	/// </summary>
	public class IntakePopup : Form
	{
		/// <summary>
		/// Pushed onto TortaraException call stacks, or passed when wrapping, in every catch block
		/// of this class.
		/// </summary>
		private const string CLASS_NAME = "IntakePopup";
		/// <summary>
		/// Assigned in both the constructor and InitForm; LoadListsAndCombos binds nothing when it
		/// is null, leaving both combos empty.
		/// </summary>
		private CodeTable ctCodeTables;		//Global code table reference
		private MainForm MainSDIForm;			//a global reference to the mainform
		/// <summary>
		/// Replaced by RetrieveData and again by ClearControls, so any code holding an older
		/// reference will not see later edits.
		/// </summary>
		private DoseInfo doseInfo = new DoseInfo();	//Global Dose Info Reference
		/// <summary>
		/// Raised to true while InitForm, ClearControls and loadInitialValues populate controls,
		/// and lowered when each finishes without an exception.
		/// </summary>
		private bool bIsLoading = false;
		/// <summary>
		/// Set only by Exists: Edit when the service reports a record, New otherwise;
		/// loadInitialValues copies the phase and schedule fields only in Edit.
		/// </summary>
		private FormModes currentMode;
		/// <summary>
		/// Result of Exists at load time; SaveData fills in first-save defaults (drug type, dose
		/// type, dates, messages) only when this is false.
		/// </summary>
		private bool exists = false;
		/// <summary>
		/// Set by CheckOtherSecurity; when false, ValidateScheduleType accepts any schedule without
		/// checking it.
		/// </summary>
		private bool canEditSchedule = false;
		/// <summary>
		/// Security object ID from the constructor, passed to HasEditPermission when deciding
		/// whether Save is enabled.
		/// </summary>
		private int SecurityID = 0;

		private System.ComponentModel.IContainer components = null;
		private NLabel lblRequired;
		private NButton btnSave;
		private NButton btnClose;
		private NGroupBox grpIntakeInfo;
		private NJanusCalendar dteTimeInTreatmentDate;
		private NLabel lblTimeInTx;
		private NJanusCalendar dteIntakeDate;
		private NLabel nLabel1;
		private NGroupBox grpReturningPatient;
		private System.Windows.Forms.CheckBox chkReturningPatient;
		private NNumericTextBox txtNumberOfReturns;
		private NLabel nLabel4;
		private NLabel nLabel5;
		private NJanusCalendar dteLatestReturnDate;
		private NGroupBox grpDoseSchedule;
		private NGroupBox nGroupBox8;
		private NLabel nLabel9;
		private NLabel lblDoseEvery;
		private NNumericTextBox txtXXDays;
		private NGroupBox nGroupBox6;
		private NCheckBox chkDaysA;
		private NCheckBox chkDaysF;
		private NCheckBox chkDaysR;
		private NCheckBox chkDaysW;
		private NCheckBox chkDaysT;
		private NCheckBox chkDaysM;
		private NCheckBox chkDaysS;
		private NLabel nLabel12;
		private NStandardCombo cboScheduleType;
		private NLabel nLabel11;
		private NLabel nLabel28;
		private NStandardCombo cboPhaseType;
		
		/// <summary>
		/// Set by ValidateDetails to whether any required control was left empty, and read back to
		/// show lblRequired.
		/// </summary>
		public bool requiredFieldIsNull { get; set; }

		#region Web API Calls

		/// <summary>
		/// Determines whether a DoseInfo object exists for CurrentPatientId on MainForm.
		/// </summary>
		/// <returns>Whether a matching object was found.</returns>
		private bool Exists()
		{
			const string MethodName = "Exists()";
			try
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

				this.Cursor = System.Windows.Forms.Cursors.Default;
				// Blocks the UI thread until the service answers, in the same way as the save in
				// SaveData, and sets currentMode from the answer before returning it.
				var retVal = Task.Run(() => DoseInfoServiceWrapper.ExistsDoseInformation(MainSDIForm.CurrentPatientID)).Result;
				if (retVal == true)
				{
					currentMode = FormModes.Edit;
				}
				else
				{
					currentMode = FormModes.New;
				}
				return retVal;
			}
			catch (TortaraException exception1)
			{
				exception1.CallStack.Push(CLASS_NAME, MethodName);
				throw;
			}
			catch (SqlException exception2)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exception2);
			}
			catch (Exception exception3)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exception3);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Return code of the last SaveDoseInfo call; SaveData treats 0 as success and any other
		/// value as failure.
		/// </summary>
		public int errorcode { get; set; }

		/// <summary>
		/// Retrieves the DoseInfo object for MainForm's CurrentPatientID.
		/// </summary>
		/// <returns>A DoseInfo object for CurrentPatientID.</returns>
		public DoseInfo RetrieveData()
		{
			const string MethodName = "RetrieveData()";
			try
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				// Overwrites the shared doseInfo field, so loadInitialValues, which runs next in
				// the constructor, reads this object rather than the one created by the field
				// initializer.
				doseInfo = Task.Run(() => DoseInfoServiceWrapper.GetDoseInfo(MainSDIForm.CurrentPatientID)).Result;
				this.Cursor = System.Windows.Forms.Cursors.Default;

				return doseInfo;
			}
			catch (TortaraException exception1)
			{
				exception1.CallStack.Push(CLASS_NAME, MethodName);
				throw;
			}
			catch (SqlException exception2)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exception2);
			}
			catch (Exception exception3)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exception3);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
		#endregion
		#region Form Controls
		/// <summary>
		/// Cleared after a successful save.
		/// </summary>
		public bool isDirty { get; set; }

		#endregion

		#region Constructors
		#region Public Constructors
		/// <summary>
		/// Constructor for IntakePopup, expects a mainSDIForm and an int for current security ID.
		/// </summary>
		/// <param name="mainSDIForm">The MainForm that is creating this instance of IntakePopup.</param>
		/// <param name="securityObjectID">The ID number for the security group that this object corresponds to.</param>
		public IntakePopup(MainForm mainSDIForm, int securityObjectID)
		{
			// Stored before InitializeComponent because CheckSecurity, reached through InitForm,
			// reads it.
			SecurityID = securityObjectID;
			InitializeComponent();
			// MainSDIForm must be set before InitForm, since InitForm and everything it calls go
			// through MainSDIForm.appObject.
			MainSDIForm = mainSDIForm;
			ctCodeTables = ((App)mainSDIForm.appObject).CodeTables;
			InitForm();
			// RetrieveData must run before loadInitialValues, which copies doseInfo fields into
			// the controls.
			RetrieveData();
			loadInitialValues();
		}
		#endregion
		#endregion
		#region Private/Protected Methods
		private void InitForm()
		{
			string MethodName = "InitForm()";
			try
			{
				ctCodeTables = ((App)MainSDIForm.appObject).CodeTables;
				bIsLoading = true;
				// Convert.ToDateTime(null) yields DateTime.MinValue, replacing the fixed date set
				// by the designer.
				dteTimeInTreatmentDate.Value = Convert.ToDateTime(null);

				// Lists are bound before ScheduleTypeChange so that it reads the combo's cleared
				// selection rather than an unbound one.
				LoadListsAndCombos();
				ScheduleTypeChange();
				DaysChange(chkDaysS);
				DaysChange(chkDaysM);
				DaysChange(chkDaysT);
				DaysChange(chkDaysW);
				DaysChange(chkDaysR);
				DaysChange(chkDaysF);
				DaysChange(chkDaysA);

				// Security runs last so its enabled states and forced defaults override what the
				// schedule logic set above.
				CheckSecurity();
				CheckOtherSecurity();
				bIsLoading = false;
			}//try
			catch (TortaraException TortaraE)
			{
				//push and rethrow execption
				TortaraE.CallStack.Push(CLASS_NAME, MethodName);
				throw TortaraE;
			}
			catch (SqlException SqlServerE)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SqlServerE);
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, e);
			}

		}

		private void CheckSecurity()
		{
			string MethodName = "CheckSecurity";
			try
			{
				// Save is enabled only with edit permission on the Client module for this
				// SecurityID; SaveData refuses to save when the button is disabled, so this also
				// guards the save itself.
				if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(SecurityModules.Client, SecurityID))
				{
					btnSave.Enabled = true;
				}
				else
				{
					btnSave.Enabled = false;
				}
			}//try
			catch (TortaraException TortaraE)
			{
				//push and rethrow execption
				TortaraE.CallStack.Push(CLASS_NAME, MethodName);
				throw TortaraE;
			}
			catch (SqlException SqlServerE)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SqlServerE);
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, e);
			}
		}

		private void CheckOtherSecurity()
		{
			string MethodName = "CheckOtherSecurity";
			try
			{
				// Without the intake-schedule edit permission, the schedule group is locked and
				// both combos are made optional, so ValidateDetails will not flag them.
				canEditSchedule = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(SecurityGroups.PatientInformation, (int)PatientInformationSecurityAccess.IntakeInformationTabCanEditIntakeSchedule);
				if (canEditSchedule)
				{
					grpDoseSchedule.Enabled = true;
				}
				else
				{
					// With no permission, index 0 of both combos and all seven days are selected
					// as the shown defaults before the group is disabled.
					cboScheduleType.SelectedIndex = 0;
					cboPhaseType.SelectedIndex = 0;
					chkDaysA.Checked = true;
					chkDaysF.Checked = true;
					chkDaysM.Checked = true;
					chkDaysR.Checked = true;
					chkDaysS.Checked = true;
					chkDaysT.Checked = true;
					chkDaysW.Checked = true;
					grpDoseSchedule.Enabled = false;

					cboPhaseType.Required = false;
					cboScheduleType.Required = false;
				}
			}//try
			catch (TortaraException TortaraE)
			{
				//push and rethrow execption
				TortaraE.CallStack.Push(CLASS_NAME, MethodName);
				throw TortaraE;
			}
			catch (SqlException SqlServerE)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SqlServerE);
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, e);
			}
		}

		private void DoesNotExistOption()
		{
			string MethodName = "DoesNotExistOption()";
			try
			{
				// ClearControls re-enables Save unconditionally, so security and the
				// inactive-patient rule are applied again after it.
				ClearControls();
				CheckSecurity();
				if (MainSDIForm.isInactive)
					btnSave.Enabled = false;
				chkReturningPatient.Checked = false;
				// Called directly because setting Checked to a value it already has raises no
				// CheckedChanged event, so the returning-patient fields would otherwise keep their
				// old enabled and required state.
				ReturningPatientChange();
				// Assigned after ClearControls, which replaces doseInfo with a new DoseInfo; done
				// earlier, the schedule would be attached to the discarded object.
				doseInfo.oSchedule = new DoseSchedule();
			}//try
			catch (TortaraException TortaraE)
			{
				//push and rethrow execption
				TortaraE.CallStack.Push(CLASS_NAME, MethodName);
				throw TortaraE;
			}
			catch (SqlException SqlServerE)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SqlServerE);
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, e);
			}
		}

		private void ClearControls()
		{
			string MethodName = "ClearControls()";
			try
			{
				bIsLoading = true;
				dteIntakeDate.Enabled = true;
				dteTimeInTreatmentDate.Enabled = true;

				cboPhaseType.Enabled = true;
				chkReturningPatient.Enabled = true;
				cboScheduleType.Enabled = true;

				// Day boxes start disabled; they are enabled again only by the schedule-type logic
				// once a schedule type is chosen.
				chkDaysS.Enabled = false;
				chkDaysM.Enabled = false;
				chkDaysT.Enabled = false;
				chkDaysW.Enabled = false;
				chkDaysR.Enabled = false;
				chkDaysF.Enabled = false;
				chkDaysA.Enabled = false;

				btnSave.Enabled = true;

				dteIntakeDate.IsNullDate = true;
				dteTimeInTreatmentDate.IsNullDate = true;
				dteTimeInTreatmentDate.BindableValue = null;
				chkReturningPatient.Checked = false;
				txtNumberOfReturns.Text = "";
				dteLatestReturnDate.IsNullDate = true;
				dteLatestReturnDate.BindableValue = null;

				chkDaysS.Checked = false;
				chkDaysM.Checked = false;
				chkDaysT.Checked = false;
				chkDaysW.Checked = false;
				chkDaysR.Checked = false;
				chkDaysF.Checked = false;
				chkDaysA.Checked = false;

				btnSave.Enabled = true;
				// Starts a fresh record; SaveData detects it through iPatientID being 0 and stamps
				// the current patient on it.
				doseInfo = new DoseInfo();
				// Clinic-closed days are disabled before the lists are rebound.
				PreferenceSetting();
				LoadListsAndCombos();
				bIsLoading = false;
			}//try
			catch (TortaraException TortaraE)
			{
				//push and rethrow execption
				TortaraE.CallStack.Push(CLASS_NAME, MethodName);
				throw TortaraE;
			}
			catch (SqlException SqlServerE)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SqlServerE);
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, e);
			}
		}

		private void loadInitialValues()
		{
			string MethodName = "loadInitialValues()";
			try
			{
				bIsLoading = true;
				// An inactive patient's record is shown read-only: both groups and Save are
				// disabled before any values are loaded.
				if (MainSDIForm.isInactive)
				{
					grpIntakeInfo.Enabled = false;
					grpDoseSchedule.Enabled = false;
					btnSave.Enabled = false;
				}

				// Exists also sets currentMode, which the Edit check below depends on, so it must
				// run before that check.
				exists = Exists();
				if (exists)
				{
					// An empty date string means no date was stored and leaves the calendar null
					// instead of parsing it.
					if (doseInfo.sIntakeDate.Length > 0)
						dteIntakeDate.BindableValue = Convert.ToDateTime(doseInfo.sIntakeDate.ToString());
					else
						dteIntakeDate.IsNullDate = true;

					if (doseInfo.sTimeInTreatmentDate.Length > 0)
						dteTimeInTreatmentDate.BindableValue = Convert.ToDateTime(doseInfo.sTimeInTreatmentDate.ToString());
					else
						dteTimeInTreatmentDate.IsNullDate = true;

					// Setting chkReturningPatient.Checked raises CheckedChanged when the value
					// changes, which runs ReturningPatientChange and updates the enabled and
					// required state of the return fields.
					if (doseInfo.bReturningPatient == true)
					{
						chkReturningPatient.Checked = true;
						txtNumberOfReturns.Text = doseInfo.iNumberOfReturns.ToString();
						dteLatestReturnDate.Enabled = true;
						if (doseInfo.sLatestReturnDate.Length > 0)
							dteLatestReturnDate.BindableValue = Convert.ToDateTime(doseInfo.sLatestReturnDate.ToString());
						else
							dteLatestReturnDate.IsNullDate = true;
					}
					else
					{
						chkReturningPatient.Checked = false;
						txtNumberOfReturns.Text = "";
						dteLatestReturnDate.IsNullDate = true;
						dteLatestReturnDate.Enabled = false;
						txtNumberOfReturns.Enabled = false;
					}

					if (currentMode == FormModes.Edit)
					{
						// The phase type is assigned before the schedule type, whose change event
						// runs ScheduleTypeChange and may reset the day boxes; the stored day
						// flags are copied after that so they win.
						cboPhaseType.SelectedValue = doseInfo.iPhaseType;

						cboScheduleType.SelectedValue = doseInfo.oSchedule.iScheduleType;
						if (doseInfo.oSchedule.bSunday == true)
						{
							chkDaysS.Checked = true;
						}
						else
						{
							chkDaysS.Checked = false;
						}
						if (doseInfo.oSchedule.bMonday == true)
						{
							chkDaysM.Checked = true;
						}
						else
						{
							chkDaysM.Checked = false;
						}
						if (doseInfo.oSchedule.bTuesday == true)
						{
							chkDaysT.Checked = true;
						}
						else
						{
							chkDaysT.Checked = false;
						}
						if (doseInfo.oSchedule.bWednesday == true)
						{
							chkDaysW.Checked = true;
						}
						else
						{
							chkDaysW.Checked = false;
						}
						if (doseInfo.oSchedule.bThursday == true)
						{
							chkDaysR.Checked = true;
						}
						else
						{
							chkDaysR.Checked = false;
						}
						if (doseInfo.oSchedule.bFriday == true)
						{
							chkDaysF.Checked = true;
						}
						else
						{
							chkDaysF.Checked = false;
						}
						if (doseInfo.oSchedule.bSaturday == true)
						{
							chkDaysA.Checked = true;
						}
						else
						{
							chkDaysA.Checked = false;
						}
						// Zero is treated as no interval and leaves the box as ScheduleTypeChange
						// left it.
						if (doseInfo.oSchedule.iXXDays != 0)
						{
							txtXXDays.Text = doseInfo.oSchedule.iXXDays.ToString();
						}
					}
				}
				else
				{
					// No record exists, so the controls are cleared to defaults for a new intake.
					DoesNotExistOption(); //nothing exists, default values
				}
				bIsLoading = false;
			}//try
			catch (TortaraException TortaraE)
			{
				//push and rethrow execption
				TortaraE.CallStack.Push(CLASS_NAME, MethodName);
				throw TortaraE;
			}
			catch (SqlException SqlServerE)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SqlServerE);
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, e);
			}
		}

		private void cboScheduleType_SelectedIndexChanged(object sender, EventArgs e)
		{
			string MethodName = "cboScheduleType_SelectedIndexChanged()";
			try
			{
				// Enables all day boxes whenever the combo reports selected text;
				// ScheduleTypeChange then narrows them by schedule type and clinic days.
				if (cboScheduleType.SelectedText.Length > 0)
				{
					chkDaysS.Enabled = true;
					chkDaysM.Enabled = true;
					chkDaysT.Enabled = true;
					chkDaysW.Enabled = true;
					chkDaysR.Enabled = true;
					chkDaysF.Enabled = true;
					chkDaysA.Enabled = true;
				}
				ScheduleTypeChange();
			}
			catch (TortaraException TortaraE)
			{
				//push and rethrow exception
				TortaraE.CallStack.Push(CLASS_NAME, MethodName);
				throw TortaraE;
			}
			catch (SqlException SqlServerE)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SqlServerE);
			}
			catch (Exception exception3)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exception3);
			}
		}

		private void ScheduleTypeChange()
		{
			string MethodName = "ScheduleTypeChange()";
			try
			{
				// The combo's display text drives the layout. For a text such as "Every 14 Days",
				// the split gives words[1] = "14", so days = 14; a text without "Every", or one
				// containing "XX", gives days = 0. A second word that is not a number makes
				// Convert.ToInt16 throw, which reaches the caller as a TortaraException.
				string schedType = cboScheduleType.Text;
				int days=0;
				if (schedType.IndexOf("Every", 0) >= 0  && schedType.IndexOf("XX", 0) < 0 )
				{		
					string[] words = null;
					words = schedType.Split(' ');
					days = Convert.ToInt16(words[1]);				
				}
				else
				{
					days = 0;
					txtXXDays.Enabled = false;
					txtXXDays.Required = false;
					txtXXDays.Text="";
				}

				// No selection: every day box and the XX box are cleared and disabled.
				if (cboScheduleType.SelectedValue == null)
				{
					chkDaysS.Checked = false;
					chkDaysS.Enabled = false;
					chkDaysM.Checked = false;
					chkDaysM.Enabled = false;
					chkDaysT.Checked = false;
					chkDaysT.Enabled = false;
					chkDaysW.Checked = false;
					chkDaysW.Enabled = false;
					chkDaysR.Checked = false;
					chkDaysR.Enabled = false;
					chkDaysF.Checked = false;
					chkDaysF.Enabled = false;
					chkDaysA.Checked = false;
					chkDaysA.Enabled = false;
					txtXXDays.Enabled = false;
					txtXXDays.Required = false;
					txtXXDays.Text="";
				}
				else
				{
					// Only the exact text "Every XX Days" enables the interval box and makes it
					// required, with all day boxes cleared.
					if (cboScheduleType.Text == "Every XX Days")
					{
						chkDaysS.Checked = false;
						chkDaysS.Enabled = false;
						chkDaysM.Checked = false;
						chkDaysM.Enabled = false;
						chkDaysT.Checked = false;
						chkDaysT.Enabled = false;
						chkDaysW.Checked = false;
						chkDaysW.Enabled = false;
						chkDaysR.Checked = false;
						chkDaysR.Enabled = false;
						chkDaysF.Checked = false;
						chkDaysF.Enabled = false;
						chkDaysA.Checked = false;
						chkDaysA.Enabled = false;
						txtXXDays.Enabled = true;
						txtXXDays.Required = true;
					}
					else if (days > 0)
					{
						// A whole number of weeks keeps day selection open. For example, 14 % 7 ==
						// 0 enables the days, while 3 % 7 == 3 clears and disables them all, since
						// no fixed weekday repeats every 3 days.
						if (days % 7 == 0)
						{
							chkDaysS.Enabled = true;
							chkDaysM.Enabled = true;
							chkDaysT.Enabled = true;
							chkDaysW.Enabled = true;
							chkDaysR.Enabled = true;
							chkDaysF.Enabled = true;
							chkDaysA.Enabled = true;
							txtXXDays.Enabled = false;
							txtXXDays.Required = false;
							txtXXDays.Text="";
						}
						else
						{
							chkDaysS.Checked = false;
							chkDaysS.Enabled = false;
							chkDaysM.Checked = false;
							chkDaysM.Enabled = false;
							chkDaysT.Checked = false;
							chkDaysT.Enabled = false;
							chkDaysW.Checked = false;
							chkDaysW.Enabled = false;
							chkDaysR.Checked = false;
							chkDaysR.Enabled = false;
							chkDaysF.Checked = false;
							chkDaysF.Enabled = false;
							chkDaysA.Checked = false;
							chkDaysA.Enabled = false;
							txtXXDays.Enabled = false;
							txtXXDays.Required = false;
							txtXXDays.Text="";
						}
					}
					else if (Convert.ToInt16(cboScheduleType.SelectedValue) > 0)
					{
						chkDaysS.Enabled = true;
						chkDaysM.Enabled = true;
						chkDaysT.Enabled = true;
						chkDaysW.Enabled = true;
						chkDaysR.Enabled = true;
						chkDaysF.Enabled = true;
						chkDaysA.Enabled = true;
						txtXXDays.Enabled = false;
						txtXXDays.Required = false;
						txtXXDays.Text="";
					}
				}

				// In an "Every" mode, these calls leave at most one day checked; see DaysChange.
				DaysChange(chkDaysS);
				DaysChange(chkDaysM);
				DaysChange(chkDaysT);
				DaysChange(chkDaysW);
				DaysChange(chkDaysR);
				DaysChange(chkDaysF);
				DaysChange(chkDaysA);

				// Clinic-closed days are disabled after the branches above, which may have
				// re-enabled them.
				PreferenceSetting();

				// With schedule value 1 and the DefaultScheduleIsDaily preference set, every
				// still-enabled day is checked. Because this follows PreferenceSetting, days the
				// clinic is closed stay unchecked.
				if ((Convert.ToInt16(cboScheduleType.SelectedValue) == 1) &&
					(bool)((App)MainSDIForm.appObject).Preferences.GetBoolPreference("DefaultScheduleIsDaily"))
				{
					if (chkDaysS.Enabled)
						chkDaysS.Checked = true;
					if (chkDaysM.Enabled)
						chkDaysM.Checked = true;
					if (chkDaysT.Enabled)
						chkDaysT.Checked = true;
					if (chkDaysW.Enabled)
						chkDaysW.Checked = true;
					if (chkDaysR.Enabled)
						chkDaysR.Checked = true;
					if (chkDaysF.Enabled)
						chkDaysF.Checked = true;
					if (chkDaysA.Enabled)
						chkDaysA.Checked = true;
				}
			}//try
			catch (TortaraException TortaraE)
			{
				//push and rethrow execption
				TortaraE.CallStack.Push(CLASS_NAME, MethodName);
				throw TortaraE;
			}
			catch (SqlException SqlServerE)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SqlServerE);
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, e);
			}
		}

		private void PreferenceSetting()
		{
			string MethodName = "PreferenceSetting()";
			try
			{
				// Each closed weekday's box is only disabled here, not unchecked, so a day loaded
				// as checked stays checked.
				if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicOpenSunday") == false)
					chkDaysS.Enabled = false;

				if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicOpenMonday") == false)
					chkDaysM.Enabled = false;

				if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicOpenTuesday") == false)
					chkDaysT.Enabled = false;

				if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicOpenWednesday") == false)
					chkDaysW.Enabled = false;

				if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicOpenThursday") == false)
					chkDaysR.Enabled = false;

				if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicOpenFriday") == false)
					chkDaysF.Enabled = false;

				if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicOpenSaturday") == false)
					chkDaysA.Enabled = false;
			}//try
			catch (TortaraException TortaraE)
			{
				//push and rethrow execption
				TortaraE.CallStack.Push(CLASS_NAME, MethodName);
				throw TortaraE;
			}
			catch (SqlException SqlServerE)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SqlServerE);
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, e);
			}
		}

		private void DaysChange(NCheckBox passedcheckbox)
		{
			string MethodName = "DaysChange()";
			try
			{
				// When the schedule text contains "Every", a checked box unchecks every other
				// checked box, matched by Text. Called in Sunday-to-Saturday order, the first
				// checked day wins. For example, with Monday and Thursday checked, the Sunday call
				// does nothing and the Monday call unchecks Thursday.
				if (cboScheduleType.Text.IndexOf("Every", 0) >= 0) //there will be only 1 day selected if you are in this state.
				{
					if (passedcheckbox.Checked)
					{
						foreach (NCheckBox cb in new NCheckBox[]{chkDaysS, 
																 chkDaysM,
																 chkDaysT,
																 chkDaysW,
																 chkDaysR,
																 chkDaysF,
																 chkDaysA}) 
						{
							if ((cb.Checked == true) && (cb.Text != passedcheckbox.Text))
							{
								cb.Checked = false;
							}
						}
						passedcheckbox.Checked = true;
					}
				}
				else //you can have any combination selected if you get to this else
				{
					if (passedcheckbox.Checked)
					{
						passedcheckbox.Checked = true;
					}
				}
			}//try
			catch (TortaraException TortaraE)
			{
				//push and rethrow execption
				TortaraE.CallStack.Push(CLASS_NAME, MethodName);
				throw TortaraE;
			}
			catch (SqlException SqlServerE)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SqlServerE);
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, e);
			}
		}

		/// <summary>
		/// Loads the combo boxes and lists
		/// </summary>
		private void LoadListsAndCombos()
		{
			string MethodName = "LoadListsAndCombos()";
			try
			{
				if (ctCodeTables != null)
				{
					// Each combo is rebound from its code table and then set to no selection, so
					// callers must restore any saved value afterwards, as loadInitialValues does.
					ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboScheduleType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDosingScheduleTypes);
					cboScheduleType.SelectedIndex = -1;

					ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboPhaseType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctPhaseTypes);
					cboPhaseType.SelectedIndex = -1;
				}
			}//try
			catch (TortaraException TortaraE)
			{
				//push and rethrow execption
				TortaraE.CallStack.Push(CLASS_NAME, MethodName);
				throw TortaraE;
			}
			catch (SqlException SqlServerE)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SqlServerE);
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, e);
			}
		}

		/// <summary>
		/// virtual function to test required fields.
		/// </summary>
		/// <returns>true - if all fields pass validation.  Else returns false.</returns>
		protected virtual bool ValidateDetails()
		{
			string MethodName = "ValidateDetails()";
			try
			{
				// Label colours are reset before marking, so labels flagged by an earlier failed
				// save do not stay red.
				CommonMethods.RestoreLabels(this, System.Drawing.Color.Empty);

				// ResetLabel's result tells whether any required control is empty; the method
				// returns the opposite of it.
				requiredFieldIsNull = CommonMethods.ResetLabel(this, Color.Firebrick);

				lblRequired.Visible = requiredFieldIsNull;
				if (requiredFieldIsNull == true)
				{
					MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.", "Validation Failed!"
						);
				}
				return !requiredFieldIsNull;

			}//try
			catch (TortaraException TortaraE)
			{
				//push and rethrow execption
				TortaraE.CallStack.Push(CLASS_NAME, MethodName);
				throw TortaraE;
			}
			catch (SqlException SqlServerE)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SqlServerE);
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, e);
			}
		}

		private bool ValidateScheduleType()
		{
			string MethodName = "ValidateScheduleType()";
			try
			{
				if (canEditSchedule)
				{
					int numberOfDaysSelected = 0;
					// "Every XX Days" contains "XX" after position 0. An empty box passes here;
					// only a number of 0 or less is refused.
					if (cboScheduleType.Text.IndexOf("XX", 0) > 0) //if they are on Every XX 
					{
						if ((txtXXDays.Text.Length > 0) && (Convert.ToInt32(txtXXDays.Text) <= 0)) //make sure they entered a number greater than 0
						{
							MessageBox.Show("Every XX Days requires a number greater than 0", "Invalid Number of Days", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return false;
						}
						return true; //if they are on Every XX and the check passes, we are fine
					}
					if (chkDaysS.Checked)
						numberOfDaysSelected += 1;
					if (chkDaysM.Checked)
						numberOfDaysSelected += 1;
					if (chkDaysT.Checked)
						numberOfDaysSelected += 1;
					if (chkDaysW.Checked)
						numberOfDaysSelected += 1;
					if (chkDaysR.Checked)
						numberOfDaysSelected += 1;
					if (chkDaysF.Checked)
						numberOfDaysSelected += 1;
					if (chkDaysA.Checked)
						numberOfDaysSelected += 1;

					// Any other schedule needs at least one day checked.
					if (numberOfDaysSelected == 0)
					{
						MessageBox.Show("You must choose a day for the patient to return on and a valid dose type for that day", "Dose Information", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return false;
					}
					return true;
				}
				// Without schedule permission the schedule is not checked, because the group is
				// locked to defaults.
				return true;
			}//try
			catch (TortaraException TortaraE)
			{
				//push and rethrow execption
				TortaraE.CallStack.Push(CLASS_NAME, MethodName);
				throw TortaraE;
			}
			catch (SqlException SqlServerE)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SqlServerE);
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, e);
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			string MethodName = "btnClose_Click";
			try
			{
				this.Close();

			}//try
			catch (TortaraException TortaraE)
			{
				//push and show exception
				TortaraE.CallStack.Push(CLASS_NAME, MethodName);
				Error.Show(TortaraE);
			}
			catch (SqlException SqlServerE)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, SqlServerE));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, ex));
			}
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			string MethodName = "btnSave_Click";
			try
			{
				// ValidateScheduleType runs only if the required-field check passed, so at most
				// one message box appears per click.
				if (ValidateDetails() && ValidateScheduleType())
				{
					this.SaveData();
				}
			}//try
			catch (TortaraException TortaraE)
			{
				//push and show exception
				TortaraE.CallStack.Push(CLASS_NAME, MethodName);
				Error.Show(TortaraE);
			}
			catch (SqlException SqlServerE)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, SqlServerE));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, ex));
			}
		}

		private bool SaveData()
		{
			string MethodName = "SaveData()";
			try
			{
				// Save may be disabled by missing permission or an inactive patient.
				if (!btnSave.Enabled)
				{
					MessageBox.Show("You do not have security to save intake information.");
					return false;
				}

				//-set patient ID
				if (doseInfo.iPatientID == 0)
				{
					doseInfo.iPatientID = MainSDIForm.CurrentPatientID;
					doseInfo.oSchedule.iPatientID = MainSDIForm.CurrentPatientID;
				}
				//set mod by
				doseInfo.iModBy = ((App)MainSDIForm.appObject).UserID;
				doseInfo.oSchedule.iModifiedBy = ((App)MainSDIForm.appObject).UserID;

				//-date
				doseInfo.sIntakeDate = dteIntakeDate.BindableValue.ToString();
				// Convert.ToString gives an empty string for a cleared date, which
				// loadInitialValues reads back as no date.
				doseInfo.sTimeInTreatmentDate = Convert.ToString(dteTimeInTreatmentDate.BindableValue);

				if (chkReturningPatient.Checked == true)
				{
					doseInfo.bReturningPatient = true;
					doseInfo.iNumberOfReturns = Convert.ToInt16(txtNumberOfReturns.Text);
					doseInfo.sLatestReturnDate = dteLatestReturnDate.BindableValue.ToString();
				}
				else
				{
					doseInfo.bReturningPatient = false;
					doseInfo.iNumberOfReturns = 0;
					// A non-returning patient is saved with zero returns and an empty latest
					// return date.
					doseInfo.sLatestReturnDate = "";
				}

				//-dropdown
				if (cboPhaseType.SelectedValue != null)
					doseInfo.iPhaseType = Convert.ToInt16(cboPhaseType.SelectedValue.ToString());
				else
					doseInfo.iPhaseType = 0;

				if (chkDaysS.Checked)
				{
					doseInfo.oSchedule.bSunday = true;
				}
				else
				{
					doseInfo.oSchedule.bSunday = false;
					// An unchecked day also has its drug type reset to 0; a checked day keeps
					// whatever drug type the record already held.
					doseInfo.oSchedule.iSundayDrugType = 0;
				}
				if (chkDaysM.Checked)
				{
					doseInfo.oSchedule.bMonday = true;
				}
				else
				{
					doseInfo.oSchedule.bMonday = false;
					doseInfo.oSchedule.iMondayDrugType = 0;
				}
				if (chkDaysT.Checked)
				{
					doseInfo.oSchedule.bTuesday = true;
				}
				else
				{
					doseInfo.oSchedule.bTuesday = false;
					doseInfo.oSchedule.iTuesdayDrugType = 0;
				}
				if (chkDaysW.Checked)
				{
					doseInfo.oSchedule.bWednesday = true;
				}
				else
				{
					doseInfo.oSchedule.bWednesday = false;
					doseInfo.oSchedule.iWednesdayDrugType = 0;
				}
				if (chkDaysR.Checked)
				{
					doseInfo.oSchedule.bThursday = true;
				}
				else
				{
					doseInfo.oSchedule.bThursday = false;
					doseInfo.oSchedule.iThursdayDrugType = 0;
				}
				if (chkDaysF.Checked)
				{
					doseInfo.oSchedule.bFriday = true;
				}
				else
				{
					doseInfo.oSchedule.bFriday = false;
					doseInfo.oSchedule.iFridayDrugType = 0;
				}
				if (chkDaysA.Checked)
				{
					doseInfo.oSchedule.bSaturday = true;
				}
				else
				{
					doseInfo.oSchedule.bSaturday = false;
					doseInfo.oSchedule.iSaturdayDrugType = 0;
				}

				if (txtXXDays.Enabled)
				{
					doseInfo.oSchedule.iXXDays = Convert.ToInt16(txtXXDays.Text);
				}
				else
				{
					// -1 is stored whenever the interval box is disabled, that is, for every
					// schedule other than "Every XX Days".
					doseInfo.oSchedule.iXXDays = -1;
				}

				if (cboScheduleType.SelectedValue != null)
				{
					doseInfo.oSchedule.iScheduleType = Convert.ToInt16(cboScheduleType.SelectedValue.ToString());
				}
				else
				{
					doseInfo.oSchedule.iScheduleType = 0;
				}

				// First save only: dosages start at 0, and drug type 1 is used when present and
				// active, otherwise the first active type, or 0 if none is active.
				if (!exists)
				{
					doseInfo.dblIntakeDosage = 0;
					doseInfo.dblCurrentDosage = 0;
					if(MainSDIForm.drugTypeCollection.Contains(1))
					{
						if(MainSDIForm.drugTypeCollection[1L].active)
						{
							doseInfo.iDrugType = 1;
						}
						else
						{
							doseInfo.iDrugType = GetFirstActiveDrugType();
						}
					}
					else
					{
						doseInfo.iDrugType = GetFirstActiveDrugType();
					}
					// Dose type 2 is used when present and active, otherwise the first active
					// type. When type 2 is absent, the first entry's Id is taken whether or not it
					// is active.
					if (MainSDIForm.doseTypeCollection.Contains(2))
					{
						if (MainSDIForm.doseTypeCollection.Where(d => d.Id == 2).Single().Active)
						{
							doseInfo.iDoseType = 2;
						}
						else
						{
							doseInfo.iDoseType = GetFirstActiveDoseType();
						}
					}
					else
					{
						doseInfo.iDoseType = ((List<Tortara.Framework.WebAPI.Inventory.Shared.DoseType>)MainSDIForm.doseTypeCollection)[0].Id;
					}
					doseInfo.bBlindDose = false;
					doseInfo.bDoseInClinic = false;
					// For a new non-returning patient, the latest, next and return dates all
					// default to today in the current culture's short date format.
					if (chkReturningPatient.Checked == false)
						doseInfo.sLatestReturnDate = DateTime.Now.ToShortDateString();
					doseInfo.sNextReturnDate = DateTime.Now.ToShortDateString();
					doseInfo.sReturnDate = DateTime.Now.ToShortDateString();
					doseInfo.sDosingMsg1 = "";
					doseInfo.sDosingMsg2 = "";
					doseInfo.sDosingMsg3 = "";

					// When the schedule group is locked, the new record is saved with phase 1 and
					// all seven days, whatever the controls show.
					if (grpDoseSchedule.Enabled == false)
					{
						doseInfo.iPhaseType = 1;
						doseInfo.oSchedule.bFriday = true;
						doseInfo.oSchedule.bMonday = true;
						doseInfo.oSchedule.bSaturday = true;
						doseInfo.oSchedule.bSunday = true;
						doseInfo.oSchedule.bThursday = true;
						doseInfo.oSchedule.bTuesday = true;
						doseInfo.oSchedule.bWednesday = true;
					}
				}

				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				// Task.Run puts the save on a thread-pool thread and .Result blocks the UI until
				// it finishes. Any exception from the save arrives wrapped in an
				// AggregateException, so the general catch handles it rather than the
				// TortaraException catch. An errorcode of 0 means success and anything else
				// counts as failure.
				errorcode = Task.Run(() => DoseInfoServiceWrapper.SaveDoseInfo(doseInfo)).Result;
				this.Cursor = System.Windows.Forms.Cursors.Default;

				if (errorcode == 0)
				{
					// Both counters are advanced in memory after a successful save, so a further
					// save from the same open dialog sends the advanced values.
					doseInfo.iChangeCounter++;
					doseInfo.oSchedule.iChangeCounter++;
					MessageBox.Show("Intake Information Saved Successfully", "Intake Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
					isDirty = false;
					((App)MainSDIForm.appObject).Preferences.GetBoolPreference("AutoIntakeOrder");

					// MainForm is notified only when the caller has set Tag on this form.
					if (this.Tag != null)
					{
						MainSDIForm.OnDoseInfoChanged();
					}
					return true;
				}
				else
				{
					// A non-zero code leaves the dialog open with its edits, and returns false.
					MessageBox.Show("There was an error updating the Intake Information. Please refresh the patient record and try again.", "Intake Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}//try
			catch (TortaraException TortaraE)
			{
				//push and rethrow execption
				TortaraE.CallStack.Push(CLASS_NAME, MethodName);
				throw TortaraE;
			}
			catch (SqlException SqlServerE)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SqlServerE);
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, e);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Returns the Id of the first active dose type in collection order, or 0 when the
		/// collection is empty or none is active.
		/// </summary>
		private int GetFirstActiveDoseType()
		{
			string MethodName = "GetFirstActiveDoseType";
			try
			{
				foreach (Tortara.Framework.WebAPI.Inventory.Shared.DoseType dt in MainSDIForm.doseTypeCollection)
				{
					if (dt.Active)
						return dt.Id;
				}
				return 0;
			}//try
			catch (TortaraException TortaraE)
			{
				//push and rethrow execption
				TortaraE.CallStack.Push(CLASS_NAME, MethodName);
				throw TortaraE;
			}
			catch (SqlException SqlServerE)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SqlServerE);
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, e);
			}
		}

		/// <summary>
		/// Returns the id of the first active drug type in collection order, or 0 when none is
		/// active.
		/// </summary>
		private int GetFirstActiveDrugType()
		{
			string MethodName = "GetFirstActiveDrugType";
			try
			{
				foreach (Tortara.Framework.WebAPI.Inventory.Shared.DrugType dt in MainSDIForm.drugTypeCollection)
				{
					if (dt.active)
						return dt.id;
				}
				return 0;
			}//try
			catch (TortaraException TortaraE)
			{
				//push and rethrow execption
				TortaraE.CallStack.Push(CLASS_NAME, MethodName);
				throw TortaraE;
			}
			catch (SqlException SqlServerE)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SqlServerE);
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, e);
			}
		}

		private void chkReturningPatient_CheckedChanged(object sender, EventArgs e)
		{
			string MethodName = "chkReturningPatient_CheckedChanged()";
			try
			{
				ReturningPatientChange();
			}//try
			catch (TortaraException TortaraE)
			{
				//push and rethrow execption
				TortaraE.CallStack.Push(CLASS_NAME, MethodName);
				throw TortaraE;
			}
			catch (SqlException SqlServerE)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SqlServerE);
			}
			catch (Exception ex)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, ex);
			}
		}

		private void ReturningPatientChange()
		{
			string MethodName = "ReturningPatientChange()";
			try
			{
				// Checking the box makes the return count and date editable and required;
				// unchecking clears, disables and un-requires them, so ValidateDetails only flags
				// them for returning patients.
				if (chkReturningPatient.Checked)
				{
					txtNumberOfReturns.Enabled = true;
					dteLatestReturnDate.Enabled = true;
					txtNumberOfReturns.Required = true;
					dteLatestReturnDate.Required = true;
				}
				else
				{
					txtNumberOfReturns.Text = "";
					dteLatestReturnDate.IsNullDate = true;
					txtNumberOfReturns.Enabled = false;
					dteLatestReturnDate.Enabled = false;
					txtNumberOfReturns.Required = false;
					dteLatestReturnDate.Required = false;
				}
			}//try
			catch (TortaraException TortaraE)
			{
				//push and rethrow execption
				TortaraE.CallStack.Push(CLASS_NAME, MethodName);
				throw TortaraE;
			}
			catch (SqlException SqlServerE)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, SqlServerE);
			}
			catch (Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, MethodName, e);
			}
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Disposes the designer's component container, then lets the base Form release the
		/// controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-built layout: it creates the controls, groups them into the intake,
		/// returning-patient and schedule boxes, and wires the Save, Close, returning-patient and
		/// schedule-type events; the constructor later replaces the dates and states it sets.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblRequired = new NLabel();
			this.btnSave = new NButton();
			this.btnClose = new NButton();
			this.grpIntakeInfo = new NGroupBox();
			this.dteTimeInTreatmentDate = new NJanusCalendar();
			this.lblTimeInTx = new NLabel();
			this.dteIntakeDate = new NJanusCalendar();
			this.nLabel1 = new NLabel();
			this.grpReturningPatient = new NGroupBox();
			this.chkReturningPatient = new System.Windows.Forms.CheckBox();
			this.txtNumberOfReturns = new NNumericTextBox();
			this.nLabel4 = new NLabel();
			this.nLabel5 = new NLabel();
			this.dteLatestReturnDate = new NJanusCalendar();
			this.grpDoseSchedule = new NGroupBox();
			this.nGroupBox8 = new NGroupBox();
			this.nLabel9 = new NLabel();
			this.lblDoseEvery = new NLabel();
			this.txtXXDays = new NNumericTextBox();
			this.nGroupBox6 = new NGroupBox();
			this.chkDaysA = new NCheckBox();
			this.chkDaysF = new NCheckBox();
			this.chkDaysR = new NCheckBox();
			this.chkDaysW = new NCheckBox();
			this.chkDaysT = new NCheckBox();
			this.chkDaysM = new NCheckBox();
			this.chkDaysS = new NCheckBox();
			this.nLabel12 = new NLabel();
			this.cboScheduleType = new NStandardCombo();
			this.nLabel11 = new NLabel();
			this.nLabel28 = new NLabel();
			this.cboPhaseType = new NStandardCombo();
			this.grpIntakeInfo.SuspendLayout();
			this.grpReturningPatient.SuspendLayout();
			this.grpDoseSchedule.SuspendLayout();
			this.nGroupBox8.SuspendLayout();
			this.nGroupBox6.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblRequired
			// 
			this.lblRequired.AssociatedLabel = null;
			this.lblRequired.AutoSize = true;
			this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
			this.lblRequired.IsDataLabel = false;
			this.lblRequired.Location = new System.Drawing.Point(0, 449);
			this.lblRequired.Name = "lblRequired";
			this.lblRequired.Required = false;
			this.lblRequired.Size = new System.Drawing.Size(87, 13);
			this.lblRequired.TabIndex = 18;
			this.lblRequired.Text = "* Required Fields";
			this.lblRequired.Visible = false;
			// 
			// btnSave
			// 
			this.btnSave.AssociatedLabel = null;
			this.btnSave.AssociatedMenuName = null;
			this.btnSave.ButtonFunction = NButton.ButtonType.None;
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSave.Location = new System.Drawing.Point(122, 444);
			this.btnSave.Name = "btnSave";
			this.btnSave.Required = false;
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 16;
			this.btnSave.Text = "&Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnClose
			// 
			this.btnClose.AssociatedLabel = null;
			this.btnClose.AssociatedMenuName = null;
			this.btnClose.ButtonFunction = NButton.ButtonType.None;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(203, 444);
			this.btnClose.Name = "btnClose";
			this.btnClose.Required = false;
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 17;
			this.btnClose.Text = "&Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// grpIntakeInfo
			// 
			this.grpIntakeInfo.AssociatedLabel = null;
			this.grpIntakeInfo.CanGrowHorizontally = false;
			this.grpIntakeInfo.CanGrowVertically = false;
			this.grpIntakeInfo.Controls.Add(this.dteTimeInTreatmentDate);
			this.grpIntakeInfo.Controls.Add(this.dteIntakeDate);
			this.grpIntakeInfo.Controls.Add(this.lblTimeInTx);
			this.grpIntakeInfo.Controls.Add(this.nLabel1);
			this.grpIntakeInfo.Controls.Add(this.grpReturningPatient);
			this.grpIntakeInfo.FixedHeight = 0D;
			this.grpIntakeInfo.FixedWidth = 0D;
			this.grpIntakeInfo.HeightFactor = 1D;
			this.grpIntakeInfo.Location = new System.Drawing.Point(10, 12);
			this.grpIntakeInfo.Name = "grpIntakeInfo";
			this.grpIntakeInfo.Required = false;
			this.grpIntakeInfo.Size = new System.Drawing.Size(266, 149);
			this.grpIntakeInfo.TabIndex = 19;
			this.grpIntakeInfo.TabStop = false;
			this.grpIntakeInfo.Text = "Intake Information";
			this.grpIntakeInfo.WidthFactor = 1D;
			// 
			// dteTimeInTreatmentDate
			// 
			this.dteTimeInTreatmentDate.AssociatedLabel = this.lblTimeInTx;
			this.dteTimeInTreatmentDate.BindableValue = new System.DateTime(2008, 8, 21, 0, 0, 0, 0);
			this.dteTimeInTreatmentDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteTimeInTreatmentDate.DropDownCalendar.Name = "";
			this.dteTimeInTreatmentDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteTimeInTreatmentDate.DropDownCalendar.TabIndex = 0;
			this.dteTimeInTreatmentDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Free;
			this.dteTimeInTreatmentDate.IsDirty = false;
			this.dteTimeInTreatmentDate.Location = new System.Drawing.Point(134, 40);
			this.dteTimeInTreatmentDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteTimeInTreatmentDate.Name = "dteTimeInTreatmentDate";
			this.dteTimeInTreatmentDate.Nullable = true;
			this.dteTimeInTreatmentDate.NullButtonText = "Clear";
			this.dteTimeInTreatmentDate.Required = false;
			this.dteTimeInTreatmentDate.ShowNullButton = true;
			this.dteTimeInTreatmentDate.Size = new System.Drawing.Size(104, 20);
			this.dteTimeInTreatmentDate.TabIndex = 5;
			this.dteTimeInTreatmentDate.Value = new System.DateTime(2008, 8, 21, 0, 0, 0, 0);
			// 
			// lblTimeInTx
			// 
			this.lblTimeInTx.AssociatedLabel = null;
			this.lblTimeInTx.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblTimeInTx.IsDataLabel = false;
			this.lblTimeInTx.Location = new System.Drawing.Point(14, 42);
			this.lblTimeInTx.Name = "lblTimeInTx";
			this.lblTimeInTx.Required = false;
			this.lblTimeInTx.Size = new System.Drawing.Size(114, 13);
			this.lblTimeInTx.TabIndex = 4;
			this.lblTimeInTx.Text = "Time In Tx Starts on:";
			// 
			// dteIntakeDate
			// 
			this.dteIntakeDate.AssociatedLabel = this.nLabel1;
			this.dteIntakeDate.BindableValue = new System.DateTime(2008, 8, 21, 0, 0, 0, 0);
			this.dteIntakeDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteIntakeDate.DropDownCalendar.Name = "";
			this.dteIntakeDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteIntakeDate.DropDownCalendar.TabIndex = 0;
			this.dteIntakeDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Free;
			this.dteIntakeDate.IsDirty = false;
			this.dteIntakeDate.Location = new System.Drawing.Point(134, 14);
			this.dteIntakeDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteIntakeDate.Name = "dteIntakeDate";
			this.dteIntakeDate.Nullable = true;
			this.dteIntakeDate.NullButtonText = "Clear";
			this.dteIntakeDate.Required = true;
			this.dteIntakeDate.ShowNullButton = true;
			this.dteIntakeDate.Size = new System.Drawing.Size(104, 20);
			this.dteIntakeDate.TabIndex = 1;
			this.dteIntakeDate.Value = new System.DateTime(2008, 8, 21, 0, 0, 0, 0);
			// 
			// nLabel1
			// 
			this.nLabel1.AssociatedLabel = null;
			this.nLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.nLabel1.IsDataLabel = false;
			this.nLabel1.Location = new System.Drawing.Point(14, 20);
			this.nLabel1.Name = "nLabel1";
			this.nLabel1.Required = false;
			this.nLabel1.Size = new System.Drawing.Size(100, 13);
			this.nLabel1.TabIndex = 0;
			this.nLabel1.Text = "Intake Date:";
			// 
			// grpReturningPatient
			// 
			this.grpReturningPatient.AssociatedLabel = null;
			this.grpReturningPatient.CanGrowHorizontally = false;
			this.grpReturningPatient.CanGrowVertically = false;
			this.grpReturningPatient.Controls.Add(this.chkReturningPatient);
			this.grpReturningPatient.Controls.Add(this.txtNumberOfReturns);
			this.grpReturningPatient.Controls.Add(this.nLabel5);
			this.grpReturningPatient.Controls.Add(this.nLabel4);
			this.grpReturningPatient.Controls.Add(this.dteLatestReturnDate);
			this.grpReturningPatient.FixedHeight = 0D;
			this.grpReturningPatient.FixedWidth = 0D;
			this.grpReturningPatient.HeightFactor = 1D;
			this.grpReturningPatient.Location = new System.Drawing.Point(6, 66);
			this.grpReturningPatient.Name = "grpReturningPatient";
			this.grpReturningPatient.Required = false;
			this.grpReturningPatient.Size = new System.Drawing.Size(249, 70);
			this.grpReturningPatient.TabIndex = 7;
			this.grpReturningPatient.TabStop = false;
			this.grpReturningPatient.WidthFactor = 1D;
			// 
			// chkReturningPatient
			// 
			this.chkReturningPatient.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkReturningPatient.Location = new System.Drawing.Point(4, -5);
			this.chkReturningPatient.Name = "chkReturningPatient";
			this.chkReturningPatient.Size = new System.Drawing.Size(111, 24);
			this.chkReturningPatient.TabIndex = 6;
			this.chkReturningPatient.Text = "Returning Patient";
			this.chkReturningPatient.CheckedChanged += new System.EventHandler(this.chkReturningPatient_CheckedChanged);
			// 
			// txtNumberOfReturns
			// 
			this.txtNumberOfReturns.AllowNegative = false;
			this.txtNumberOfReturns.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtNumberOfReturns.AssociatedLabel = this.nLabel4;
			this.txtNumberOfReturns.ForceDecimals = false;
			this.txtNumberOfReturns.HiddenText = "";
			this.txtNumberOfReturns.IsDirty = false;
			this.txtNumberOfReturns.Location = new System.Drawing.Point(138, 17);
			this.txtNumberOfReturns.MaxValue = 2147483647D;
			this.txtNumberOfReturns.MinValue = 0D;
			this.txtNumberOfReturns.Name = "txtNumberOfReturns";
			this.txtNumberOfReturns.NumberOfDecimalDigits = 2;
			this.txtNumberOfReturns.NumericTextBoxType = NNumericTextBox.NumType.Integer;
			this.txtNumberOfReturns.Required = false;
			this.txtNumberOfReturns.ShowCutCopyPasteContextMenu = false;
			this.txtNumberOfReturns.Size = new System.Drawing.Size(31, 19);
			this.txtNumberOfReturns.TabIndex = 1;
			this.txtNumberOfReturns.UnderlineYOffset = 0;
			// 
			// nLabel4
			// 
			this.nLabel4.AssociatedLabel = null;
			this.nLabel4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.nLabel4.IsDataLabel = false;
			this.nLabel4.Location = new System.Drawing.Point(4, 20);
			this.nLabel4.Name = "nLabel4";
			this.nLabel4.Required = false;
			this.nLabel4.Size = new System.Drawing.Size(144, 13);
			this.nLabel4.TabIndex = 0;
			this.nLabel4.Text = "Number of re-admissions:";
			// 
			// nLabel5
			// 
			this.nLabel5.AssociatedLabel = null;
			this.nLabel5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.nLabel5.IsDataLabel = false;
			this.nLabel5.Location = new System.Drawing.Point(4, 44);
			this.nLabel5.Name = "nLabel5";
			this.nLabel5.Required = false;
			this.nLabel5.Size = new System.Drawing.Size(133, 13);
			this.nLabel5.TabIndex = 2;
			this.nLabel5.Text = "Latest re-admission date:";
			// 
			// dteLatestReturnDate
			// 
			this.dteLatestReturnDate.AssociatedLabel = this.nLabel5;
			this.dteLatestReturnDate.BindableValue = new System.DateTime(2008, 8, 21, 0, 0, 0, 0);
			this.dteLatestReturnDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteLatestReturnDate.DropDownCalendar.Name = "";
			this.dteLatestReturnDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteLatestReturnDate.DropDownCalendar.TabIndex = 0;
			this.dteLatestReturnDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Free;
			this.dteLatestReturnDate.IsDirty = false;
			this.dteLatestReturnDate.Location = new System.Drawing.Point(138, 42);
			this.dteLatestReturnDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteLatestReturnDate.Name = "dteLatestReturnDate";
			this.dteLatestReturnDate.Nullable = true;
			this.dteLatestReturnDate.NullButtonText = "Clear";
			this.dteLatestReturnDate.Required = false;
			this.dteLatestReturnDate.ShowNullButton = true;
			this.dteLatestReturnDate.Size = new System.Drawing.Size(104, 20);
			this.dteLatestReturnDate.TabIndex = 3;
			this.dteLatestReturnDate.Value = new System.DateTime(2008, 8, 21, 0, 0, 0, 0);
			// 
			// grpDoseSchedule
			// 
			this.grpDoseSchedule.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
			this.grpDoseSchedule.AssociatedLabel = null;
			this.grpDoseSchedule.CanGrowHorizontally = false;
			this.grpDoseSchedule.CanGrowVertically = false;
			this.grpDoseSchedule.Controls.Add(this.nGroupBox8);
			this.grpDoseSchedule.Controls.Add(this.nGroupBox6);
			this.grpDoseSchedule.Controls.Add(this.cboScheduleType);
			this.grpDoseSchedule.Controls.Add(this.nLabel11);
			this.grpDoseSchedule.Controls.Add(this.nLabel28);
			this.grpDoseSchedule.Controls.Add(this.cboPhaseType);
			this.grpDoseSchedule.FixedHeight = 0D;
			this.grpDoseSchedule.FixedWidth = 0D;
			this.grpDoseSchedule.HeightFactor = 1D;
			this.grpDoseSchedule.Location = new System.Drawing.Point(12, 161);
			this.grpDoseSchedule.Name = "grpDoseSchedule";
			this.grpDoseSchedule.Required = false;
			this.grpDoseSchedule.Size = new System.Drawing.Size(266, 277);
			this.grpDoseSchedule.TabIndex = 20;
			this.grpDoseSchedule.TabStop = false;
			this.grpDoseSchedule.Text = "Patient Schedule";
			this.grpDoseSchedule.WidthFactor = 1D;
			// 
			// nGroupBox8
			// 
			this.nGroupBox8.AssociatedLabel = null;
			this.nGroupBox8.CanGrowHorizontally = false;
			this.nGroupBox8.CanGrowVertically = false;
			this.nGroupBox8.Controls.Add(this.nLabel9);
			this.nGroupBox8.Controls.Add(this.lblDoseEvery);
			this.nGroupBox8.Controls.Add(this.txtXXDays);
			this.nGroupBox8.FixedHeight = 0D;
			this.nGroupBox8.FixedWidth = 0D;
			this.nGroupBox8.HeightFactor = 1D;
			this.nGroupBox8.Location = new System.Drawing.Point(6, 220);
			this.nGroupBox8.Name = "nGroupBox8";
			this.nGroupBox8.Required = false;
			this.nGroupBox8.Size = new System.Drawing.Size(230, 42);
			this.nGroupBox8.TabIndex = 5;
			this.nGroupBox8.TabStop = false;
			this.nGroupBox8.Text = "Every XX Days:";
			this.nGroupBox8.WidthFactor = 1D;
			// 
			// nLabel9
			// 
			this.nLabel9.AssociatedLabel = null;
			this.nLabel9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.nLabel9.IsDataLabel = false;
			this.nLabel9.Location = new System.Drawing.Point(163, 20);
			this.nLabel9.Name = "nLabel9";
			this.nLabel9.Required = false;
			this.nLabel9.Size = new System.Drawing.Size(32, 13);
			this.nLabel9.TabIndex = 2;
			this.nLabel9.Text = "Days";
			// 
			// lblDoseEvery
			// 
			this.lblDoseEvery.AssociatedLabel = null;
			this.lblDoseEvery.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDoseEvery.IsDataLabel = false;
			this.lblDoseEvery.Location = new System.Drawing.Point(6, 20);
			this.lblDoseEvery.Name = "lblDoseEvery";
			this.lblDoseEvery.Required = false;
			this.lblDoseEvery.Size = new System.Drawing.Size(112, 16);
			this.lblDoseEvery.TabIndex = 0;
			this.lblDoseEvery.Text = "Patient Doses Every";
			// 
			// txtXXDays
			// 
			this.txtXXDays.AllowNegative = false;
			this.txtXXDays.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtXXDays.AssociatedLabel = this.lblDoseEvery;
			this.txtXXDays.ForceDecimals = false;
			this.txtXXDays.HiddenText = "";
			this.txtXXDays.IsDirty = false;
			this.txtXXDays.Location = new System.Drawing.Point(118, 18);
			this.txtXXDays.MaxValue = 2147483647D;
			this.txtXXDays.MinValue = 0D;
			this.txtXXDays.Name = "txtXXDays";
			this.txtXXDays.NumberOfDecimalDigits = 2;
			this.txtXXDays.NumericTextBoxType = NNumericTextBox.NumType.Integer;
			this.txtXXDays.Required = false;
			this.txtXXDays.ShowCutCopyPasteContextMenu = false;
			this.txtXXDays.Size = new System.Drawing.Size(39, 19);
			this.txtXXDays.TabIndex = 1;
			this.txtXXDays.UnderlineYOffset = 0;
			// 
			// nGroupBox6
			// 
			this.nGroupBox6.AssociatedLabel = null;
			this.nGroupBox6.CanGrowHorizontally = false;
			this.nGroupBox6.CanGrowVertically = false;
			this.nGroupBox6.Controls.Add(this.chkDaysA);
			this.nGroupBox6.Controls.Add(this.chkDaysF);
			this.nGroupBox6.Controls.Add(this.chkDaysR);
			this.nGroupBox6.Controls.Add(this.chkDaysW);
			this.nGroupBox6.Controls.Add(this.chkDaysT);
			this.nGroupBox6.Controls.Add(this.chkDaysM);
			this.nGroupBox6.Controls.Add(this.chkDaysS);
			this.nGroupBox6.Controls.Add(this.nLabel12);
			this.nGroupBox6.FixedHeight = 0D;
			this.nGroupBox6.FixedWidth = 0D;
			this.nGroupBox6.HeightFactor = 1D;
			this.nGroupBox6.Location = new System.Drawing.Point(6, 69);
			this.nGroupBox6.Name = "nGroupBox6";
			this.nGroupBox6.Required = false;
			this.nGroupBox6.Size = new System.Drawing.Size(230, 145);
			this.nGroupBox6.TabIndex = 4;
			this.nGroupBox6.TabStop = false;
			this.nGroupBox6.Text = "Weekly Schedule:";
			this.nGroupBox6.WidthFactor = 1D;
			// 
			// chkDaysA
			// 
			this.chkDaysA.AssociatedLabel = null;
			this.chkDaysA.Enabled = false;
			this.chkDaysA.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkDaysA.IsDirty = false;
			this.chkDaysA.Location = new System.Drawing.Point(124, 88);
			this.chkDaysA.Name = "chkDaysA";
			this.chkDaysA.Required = false;
			this.chkDaysA.Size = new System.Drawing.Size(84, 17);
			this.chkDaysA.TabIndex = 7;
			this.chkDaysA.Text = "Saturday";
			// 
			// chkDaysF
			// 
			this.chkDaysF.AssociatedLabel = null;
			this.chkDaysF.Enabled = false;
			this.chkDaysF.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkDaysF.IsDirty = false;
			this.chkDaysF.Location = new System.Drawing.Point(124, 66);
			this.chkDaysF.Name = "chkDaysF";
			this.chkDaysF.Required = false;
			this.chkDaysF.Size = new System.Drawing.Size(84, 17);
			this.chkDaysF.TabIndex = 6;
			this.chkDaysF.Text = "Friday";
			// 
			// chkDaysR
			// 
			this.chkDaysR.AssociatedLabel = null;
			this.chkDaysR.Enabled = false;
			this.chkDaysR.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkDaysR.IsDirty = false;
			this.chkDaysR.Location = new System.Drawing.Point(124, 44);
			this.chkDaysR.Name = "chkDaysR";
			this.chkDaysR.Required = false;
			this.chkDaysR.Size = new System.Drawing.Size(84, 17);
			this.chkDaysR.TabIndex = 5;
			this.chkDaysR.Text = "Thursday";
			// 
			// chkDaysW
			// 
			this.chkDaysW.AssociatedLabel = null;
			this.chkDaysW.Enabled = false;
			this.chkDaysW.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkDaysW.IsDirty = false;
			this.chkDaysW.Location = new System.Drawing.Point(19, 111);
			this.chkDaysW.Name = "chkDaysW";
			this.chkDaysW.Required = false;
			this.chkDaysW.Size = new System.Drawing.Size(84, 17);
			this.chkDaysW.TabIndex = 4;
			this.chkDaysW.Text = "Wednesday";
			// 
			// chkDaysT
			// 
			this.chkDaysT.AssociatedLabel = null;
			this.chkDaysT.Enabled = false;
			this.chkDaysT.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkDaysT.IsDirty = true;
			this.chkDaysT.Location = new System.Drawing.Point(19, 88);
			this.chkDaysT.Name = "chkDaysT";
			this.chkDaysT.Required = false;
			this.chkDaysT.Size = new System.Drawing.Size(84, 17);
			this.chkDaysT.TabIndex = 3;
			this.chkDaysT.Text = "Tuesday";
			// 
			// chkDaysM
			// 
			this.chkDaysM.AssociatedLabel = null;
			this.chkDaysM.Enabled = false;
			this.chkDaysM.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkDaysM.IsDirty = false;
			this.chkDaysM.Location = new System.Drawing.Point(19, 65);
			this.chkDaysM.Name = "chkDaysM";
			this.chkDaysM.Required = false;
			this.chkDaysM.Size = new System.Drawing.Size(84, 17);
			this.chkDaysM.TabIndex = 2;
			this.chkDaysM.Text = "Monday";
			// 
			// chkDaysS
			// 
			this.chkDaysS.AssociatedLabel = null;
			this.chkDaysS.Enabled = false;
			this.chkDaysS.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkDaysS.IsDirty = true;
			this.chkDaysS.Location = new System.Drawing.Point(19, 43);
			this.chkDaysS.Name = "chkDaysS";
			this.chkDaysS.Required = false;
			this.chkDaysS.Size = new System.Drawing.Size(84, 17);
			this.chkDaysS.TabIndex = 1;
			this.chkDaysS.Text = "Sunday";
			// 
			// nLabel12
			// 
			this.nLabel12.AssociatedLabel = null;
			this.nLabel12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.nLabel12.ForeColor = System.Drawing.Color.Black;
			this.nLabel12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.nLabel12.IsDataLabel = false;
			this.nLabel12.Location = new System.Drawing.Point(16, 22);
			this.nLabel12.Name = "nLabel12";
			this.nLabel12.Required = false;
			this.nLabel12.Size = new System.Drawing.Size(205, 13);
			this.nLabel12.TabIndex = 0;
			this.nLabel12.Text = "Days Patient Presents in Clinc";
			// 
			// cboScheduleType
			// 
			this.cboScheduleType.AssociatedLabel = this.nLabel11;
			this.cboScheduleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboScheduleType.FormattingEnabled = true;
			this.cboScheduleType.IsDirty = false;
			this.cboScheduleType.Location = new System.Drawing.Point(112, 42);
			this.cboScheduleType.Name = "cboScheduleType";
			this.cboScheduleType.Required = true;
			this.cboScheduleType.Size = new System.Drawing.Size(127, 21);
			this.cboScheduleType.TabIndex = 3;
			this.cboScheduleType.SelectedIndexChanged += new System.EventHandler(this.cboScheduleType_SelectedIndexChanged);
			// 
			// nLabel11
			// 
			this.nLabel11.AssociatedLabel = null;
			this.nLabel11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.nLabel11.IsDataLabel = false;
			this.nLabel11.Location = new System.Drawing.Point(6, 45);
			this.nLabel11.Name = "nLabel11";
			this.nLabel11.Required = false;
			this.nLabel11.Size = new System.Drawing.Size(84, 13);
			this.nLabel11.TabIndex = 2;
			this.nLabel11.Text = "Schedule Type:";
			// 
			// nLabel28
			// 
			this.nLabel28.AssociatedLabel = null;
			this.nLabel28.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.nLabel28.IsDataLabel = false;
			this.nLabel28.Location = new System.Drawing.Point(6, 20);
			this.nLabel28.Name = "nLabel28";
			this.nLabel28.Required = false;
			this.nLabel28.Size = new System.Drawing.Size(100, 13);
			this.nLabel28.TabIndex = 0;
			this.nLabel28.Text = "Phase Type:";
			// 
			// cboPhaseType
			// 
			this.cboPhaseType.AssociatedLabel = this.nLabel28;
			this.cboPhaseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPhaseType.FormattingEnabled = true;
			this.cboPhaseType.IsDirty = false;
			this.cboPhaseType.Location = new System.Drawing.Point(112, 14);
			this.cboPhaseType.Name = "cboPhaseType";
			this.cboPhaseType.Required = true;
			this.cboPhaseType.Size = new System.Drawing.Size(127, 21);
			this.cboPhaseType.TabIndex = 1;
			// 
			// IntakePopup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 474);
			this.Controls.Add(this.grpDoseSchedule);
			this.Controls.Add(this.grpIntakeInfo);
			this.Controls.Add(this.lblRequired);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "IntakePopup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Intake Information";
			this.ControlBox = false;
			this.grpIntakeInfo.ResumeLayout(false);
			this.grpReturningPatient.ResumeLayout(false);
			this.grpDoseSchedule.ResumeLayout(false);
			this.nGroupBox8.ResumeLayout(false);
			this.nGroupBox6.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
