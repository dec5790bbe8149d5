/*
 * Shows and edits one prescription of one patient on a form built in code, and saves it back
 * through the prescription service. The prescription is either the one current today for the drug
 * type on the patient's dose information, or one found by id among the rows of the history
 * procedure. Each entry point, either Display overload or RefreshScreen, sets PatientID, loads a
 * PrescriptionInfo into the shared prescriptionInfo field and copies it into the controls with
 * BindControls. SaveData validates, copies every control back onto that same object, checks for a
 * clashing prescription, saves, and keeps the returned id. The isLoading flag stops changes made
 * by code from counting as edits, and CloseForm offers to save pending edits before it closes.
 * Every service call runs through Task.Run and blocks on Result, so a failure reaches the catch
 * blocks as an AggregateException and is wrapped.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.ClinicDrInfo;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Prescriptions;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions;
using DoseInfoServiceWrapper = Tortara.Framework.WebAPI.Client.ServiceWrappers.DoseInfoServiceWrapper;

namespace Solsalio.Client
{
	/// <summary>
	/// Prescription Information: one prescription of the patient, read and saved through the
	/// PrescriptionInfo service. Opened from the menu, Dose Patient and Treatment Plans with the
	/// patient id (the prescription current today for the patient's drug type, or a new one), and
	/// from the prescription history with the patient id and the prescription's id.
	/// </summary>
	public class RxInfo : MethCenteredSDIChildDoc, ISolsalioForm
	{
		/// <summary>
		/// Paired with each method's METHOD_NAME when an exception is wrapped in a TortaraException
		/// or its CallStack gains a frame.
		/// </summary>
		private const string CLASS_NAME = "RxInfo";
		/// <summary>
		/// Read only by RetrievePrescription, through RemoteDataAccessServiceWrapper.GetData with
		/// page 1, HISTORY_ALL_ROWS rows and the patient id.
		/// </summary>
		private const string SP_PRESCRIPTION_HISTORY = "rx_retrieve_prescriptions_history_p";
		/// <summary>
		/// The history procedure pages its rows; page 1 of this size holds all of a patient's
		/// prescriptions.
		/// </summary>
		private const int HISTORY_ALL_ROWS = short.MaxValue;

		/// <summary>
		/// The prescription on screen, replaced by each retrieve and by New. SaveData fills it from
		/// the controls and writes the saved id into it, so a second save of the same form sends
		/// that id instead of -1.
		/// </summary>
		private PrescriptionInfo prescriptionInfo;
		/// <summary>
		/// Data source of cboDoctor, whose items are matched by iDrId and shown by sDrName.
		/// </summary>
		private ClinicDrInfoCollection clinicDrInfoCollection;
		/// <summary>
		/// Set by Field_Changed on a user edit. Cleared by BindControls, by a successful SaveData
		/// and by CloseForm.
		/// </summary>
		private bool isDirty = false;
		/// <summary>
		/// True while InitForm fills the combos and while BindControls writes the controls, so that
		/// Field_Changed ignores the change events this raises.
		/// </summary>
		private bool isLoading = false;

		/// <summary>
		/// Disposed in Dispose when disposing.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private NLabel lblRxNumber;
		private NSimpleTextBox txtRxNumber;
		private NLabel lblDrugType;
		private NStandardCombo cboDrugType;
		private NLabel lblRxName;
		private NSimpleTextBox txtRxName;
		private NLabel lblStrength;
		private NSimpleTextBox txtStrength;
		private NLabel lblTotalPills;
		private NSimpleTextBox txtTotalPills;
		private NLabel lblRefills;
		private NSimpleTextBox txtRefills;
		private NLabel lblInstructions;
		private NSimpleTextBox txtInstructions;
		private NLabel lblDoctor;
		private NStandardCombo cboDoctor;
		private NLabel lblPrescriberNo;
		private NSimpleTextBox txtPrescriberNo;
		private NLabel lblStartDate;
		private NJanusCalendar dteStartDate;
		private NLabel lblEndDate;
		private NJanusCalendar dteEndDate;
		private NLabel lblExpDate;
		private NJanusCalendar dteExpDate;
		private NLabel lblFilledAt;
		private NSimpleTextBox txtFilledAt;
		private NLabel lblFilledAtPhone;
		private NSimpleTextBox txtFilledAtPhone;
		private NLabel lblComment;
		private NSimpleTextBox txtComment;
		private NCheckBox chkNotifyOfExpiration;
		private NCheckBox chkCurrent;
		private NButton btnNew;
		private NButton btnSave;
		private NButton btnClose;

		/// <summary>
		/// Builds the controls only; no data is loaded until a Display overload runs.
		/// </summary>
		public RxInfo()
		{
			InitializeComponent();
		}

		/// <summary>
		/// arguments[0] is the patient id (from the menu none: the main window's current patient);
		/// shows the prescription current today.
		/// </summary>
		public override void Display(params string[] arguments)
		{
			string METHOD_NAME = "Display(params string[])";
			try
			{
				// A non-numeric argument makes Convert.ToInt32 throw FormatException, which the
				// last catch wraps. PatientID must be set before RetrieveCurrentPrescription,
				// which reads it.
				PatientID = arguments.Length > 0 ? Convert.ToInt32(arguments[0]) : MainSDIForm.CurrentPatientID;
				// Runs before BindControls, because the combos need their lists before a
				// SelectedValue can match an item.
				InitForm();
				prescriptionInfo = RetrieveCurrentPrescription();
				BindControls();
				base.Display(arguments);
			}
			catch (TortaraException ex)
			{
				// A TortaraException only gains this frame; any other exception is wrapped with
				// this class and method as its origin.
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// arguments[0] is the patient id, arguments[1] the id of the prescription to show.
		/// </summary>
		public override void Display(params object[] arguments)
		{
			string METHOD_NAME = "Display(params object[])";
			try
			{
				// Both arguments are required: a one-element array throws IndexOutOfRangeException
				// when arguments[1] is read, and that exception is wrapped.
				PatientID = Convert.ToInt32(arguments[0]);
				InitForm();
				prescriptionInfo = RetrievePrescription(Convert.ToInt32(arguments[1]));
				BindControls();
				base.Display(arguments);
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		private void InitForm()
		{
			string METHOD_NAME = "InitForm()";
			try
			{
				this.IsPatientAware = true;
				// Assigning the combo lists raises SelectedIndexChanged, and this flag keeps those
				// events from marking the form dirty.
				isLoading = true;

				// Fills the drug type list from the id and description columns of drug_types_t.
				// The values come back as Int64, which BindControls and SaveData depend on.
				Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "drug_types_t",
					cboDrugType, (string)null, false, true, "description");

				// Blocks the UI thread until the doctor list arrives.
				clinicDrInfoCollection = Task.Run(() => ClinicDrInfoCollectionServiceWrapper.GetClinicDrInfoCollection()).Result;
				// ValueMember and DisplayMember are set before DataSource, so the binding uses
				// them as soon as it attaches.
				cboDoctor.ValueMember = "iDrId";
				cboDoctor.DisplayMember = "sDrName";
				cboDoctor.DataSource = clinicDrInfoCollection;

				isLoading = false;
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// The prescription current today for the drug type of the patient's dose information;
		/// a new one for that drug type when there is none.
		/// </summary>
		private PrescriptionInfo RetrieveCurrentPrescription()
		{
			string METHOD_NAME = "RetrieveCurrentPrescription()";
			try
			{
				// Stays 0 when the patient has no dose information, and GetDoseInfo is only called
				// once existence is confirmed.
				int drugTypeID = 0;
				if (Task.Run(() => DoseInfoServiceWrapper.ExistsDoseInformation(PatientID)).Result)
				{
					drugTypeID = Task.Run(() => DoseInfoServiceWrapper.GetDoseInfo(PatientID)).Result.iDrugType;
				}

				PrescriptionInfo current = null;
				// With no drug type there is nothing to look up, so the result is a new
				// prescription with drug type 0.
				if (drugTypeID > 0)
				{
					current = Task.Run(() => PrescriptionInfoServiceWrapper.GetPrescriptionInfo(PatientID, DateTime.Today, drugTypeID)).Result;
				}
				// For example, dose information with drug type 3 and a null answer from the
				// service gives NewPrescription(3).
				return current ?? NewPrescription(drugTypeID);
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// The prescription with this id from the patient's prescription history.
		/// </summary>
		private PrescriptionInfo RetrievePrescription(int prescriptionID)
		{
			string METHOD_NAME = "RetrievePrescription()";
			try
			{
				// Fetches the patient's whole history in one page and scans it, instead of asking
				// for a single prescription.
				DataSet history = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(SP_PRESCRIPTION_HISTORY, false, 1, HISTORY_ALL_ROWS, PatientID)).Result;
				foreach (DataRow row in history.Tables[0].Rows)
				{
					// The first row whose id matches wins; if no row matches, the loop ends and
					// the not-found exception is thrown.
					if (Convert.ToInt32(row["id"]) == prescriptionID)
						return FromHistoryRow(row);
				}
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, new InvalidOperationException("Prescription " + prescriptionID + " was not found for this patient."));
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Both drug type fields get the same id, as SaveData also keeps them equal. Every other
		/// field keeps its default, so BindControls shows empty text and no prescriber.
		/// </summary>
		private PrescriptionInfo NewPrescription(int drugTypeID)
		{
			// An id of -1 marks the prescription as new for the service.
			return new PrescriptionInfo { iId = -1, iPatientID = PatientID, iDrugTypeID = drugTypeID, iRxDrugTypeId = drugTypeID, bCurrent = true, sNumberOfRefills = "0" };
		}

		/// <summary>
		/// A prescription from a row of rx_retrieve_prescriptions_history_p (the columns the
		/// prescription history lists).
		/// </summary>
		internal static PrescriptionInfo FromHistoryRow(DataRow row)
		{
			// Nullable integer columns become 0, and other columns pass through Convert.ToString,
			// which turns DBNull into an empty string. Dates stay strings until BindControls
			// parses them with DateOrNull.
			return new PrescriptionInfo
			{
				iId = Convert.ToInt32(row["id"]),
				iPatientID = Convert.ToInt32(row["patient_id"]),
				sRxNumber = Convert.ToString(row["prescription_number"]),
				iDrugTypeID = row["prescription_drug_type_id"] == DBNull.Value ? 0 : Convert.ToInt32(row["prescription_drug_type_id"]),
				iRxDrugTypeId = row["prescription_drug_type_id"] == DBNull.Value ? 0 : Convert.ToInt32(row["prescription_drug_type_id"]),
				sStartDate = Convert.ToString(row["start_date"]),
				sEndDate = Convert.ToString(row["end_date"]),
				sExpDate = Convert.ToString(row["expiration_date"]),
				sRxName = Convert.ToString(row["rx_name"]),
				sStrength = Convert.ToString(row["rx_strength"]),
				sTotalPills = Convert.ToString(row["total_pills"]),
				sInstructions = Convert.ToString(row["rx_instructions"]),
				sNumberOfRefills = Convert.ToString(row["number_of_refills"]),
				sDoctor = Convert.ToString(row["rx_doctor"]),
				iDoctorId = row["rx_doctor_id"] == DBNull.Value ? 0 : Convert.ToInt32(row["rx_doctor_id"]),
				sFilledAt = Convert.ToString(row["filled_at"]),
				sFilledAtPhoneNumber = Convert.ToString(row["filled_at_phone_number"]),
				sComment = Convert.ToString(row["comment"]),
				bNotifyOfExpiration = IsTrue(row["notify_of_expiration"]),
				iChangeCounter = row["change_counter"] == DBNull.Value ? 0 : Convert.ToInt32(row["change_counter"]),
				bCurrent = IsTrue(row["rx_current"])
			};
		}

		/// <summary>
		/// Examples: 1 gives "1", true; a bool true gives "True", true; "Yes" gives true; DBNull
		/// gives "", false; "0" and "Y" give false.
		/// </summary>
		private static bool IsTrue(object value)
		{
			string text = Convert.ToString(value).Trim();
			return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase) || text.Equals("yes", StringComparison.OrdinalIgnoreCase);
		}

		private void BindControls()
		{
			// Every assignment below raises a change event; with isLoading set, none of them marks
			// the form dirty.
			isLoading = true;
			txtRxNumber.Text = prescriptionInfo.sRxNumber;
			// as the Int64 its list holds (Mono's combo matches a value by Equals: an int finds none)
			cboDrugType.SelectedValue = (long)prescriptionInfo.iDrugTypeID;
			txtRxName.Text = prescriptionInfo.sRxName;
			txtStrength.Text = prescriptionInfo.sStrength;
			txtTotalPills.Text = prescriptionInfo.sTotalPills;
			txtRefills.Text = prescriptionInfo.sNumberOfRefills;
			txtInstructions.Text = prescriptionInfo.sInstructions;
			// An id of 0, from a new prescription or a DBNull column, clears the selection instead
			// of searching the list for it.
			if (prescriptionInfo.iDoctorId > 0)
				cboDoctor.SelectedValue = prescriptionInfo.iDoctorId;
			else
				cboDoctor.SelectedIndex = -1;
			txtPrescriberNo.Text = prescriptionInfo.sRxPrescriberNo;
			// An empty or unparsable date string gives null, leaving the calendar empty.
			dteStartDate.BindableValue = DateOrNull(prescriptionInfo.sStartDate);
			dteEndDate.BindableValue = DateOrNull(prescriptionInfo.sEndDate);
			dteExpDate.BindableValue = DateOrNull(prescriptionInfo.sExpDate);
			txtFilledAt.Text = prescriptionInfo.sFilledAt;
			txtFilledAtPhone.Text = prescriptionInfo.sFilledAtPhoneNumber;
			txtComment.Text = prescriptionInfo.sComment;
			chkNotifyOfExpiration.Checked = prescriptionInfo.bNotifyOfExpiration;
			chkCurrent.Checked = prescriptionInfo.bCurrent;
			// Cleared here as well, so that replacing the prescription also discards the dirty
			// state of the previous one.
			isDirty = false;
			isLoading = false;
		}

		/// <summary>
		/// TryParse uses the current culture, the same culture in which SaveData writes dates with
		/// ToString. Returns a boxed DateTime or null.
		/// </summary>
		private static object DateOrNull(string text)
		{
			DateTime date;
			if (DateTime.TryParse(text, out date))
				return date;
			return null;
		}

		/// <summary>
		/// The prescription needs its number, drug type, prescriber and both dates, and may not
		/// end before it starts; the expiration date is the end date when none is given.
		/// </summary>
		private bool ValidateData()
		{
			// The required fields are checked first and the date order second. Only start later
			// than end fails, so a prescription that starts and ends on the same day passes.
			if (txtRxNumber.Text.Trim().Length == 0 || cboDrugType.SelectedIndex < 0 || cboDoctor.SelectedIndex < 0
				|| dteStartDate.BindableValue == DBNull.Value || dteEndDate.BindableValue == DBNull.Value)
			{
				MessageBox.Show("Rx Number, Drug Type, Prescriber, Start Date and End Date are required.",
					"Invalid Prescription", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			if (Convert.ToDateTime(dteStartDate.BindableValue) > Convert.ToDateTime(dteEndDate.BindableValue))
			{
				MessageBox.Show("End date cannot be before start date.", "Invalid End Date",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		private bool SaveData()
		{
			string METHOD_NAME = "SaveData()";
			try
			{
				if (!ValidateData())
					return false;

				prescriptionInfo.iPatientID = PatientID;
				prescriptionInfo.sRxNumber = txtRxNumber.Text.Trim();
				// SelectedValue holds an Int64 and is narrowed to an int here.
				prescriptionInfo.iDrugTypeID = Convert.ToInt32(cboDrugType.SelectedValue);
				prescriptionInfo.iRxDrugTypeId = prescriptionInfo.iDrugTypeID;
				prescriptionInfo.sRxName = txtRxName.Text;
				prescriptionInfo.sStrength = txtStrength.Text;
				prescriptionInfo.sTotalPills = txtTotalPills.Text;
				// A blank refill count is saved as "0"; any other text is trimmed and saved as it
				// stands.
				prescriptionInfo.sNumberOfRefills = txtRefills.Text.Trim().Length == 0 ? "0" : txtRefills.Text.Trim();
				prescriptionInfo.sInstructions = txtInstructions.Text;
				prescriptionInfo.iDoctorId = Convert.ToInt32(cboDoctor.SelectedValue);
				// The combo is a drop-down list, so its text is the name of the selected
				// prescriber.
				prescriptionInfo.sDoctor = cboDoctor.Text;
				prescriptionInfo.sRxPrescriberNo = txtPrescriberNo.Text;
				// Dates are stored as strings in the current culture's format.
				prescriptionInfo.sStartDate = dteStartDate.BindableValue.ToString();
				prescriptionInfo.sEndDate = dteEndDate.BindableValue.ToString();
				prescriptionInfo.sExpDate = dteExpDate.BindableValue == DBNull.Value ? prescriptionInfo.sEndDate : dteExpDate.BindableValue.ToString();
				prescriptionInfo.sFilledAt = txtFilledAt.Text;
				prescriptionInfo.sFilledAtPhoneNumber = txtFilledAtPhone.Text;
				prescriptionInfo.sComment = txtComment.Text;
				prescriptionInfo.bNotifyOfExpiration = chkNotifyOfExpiration.Checked;
				prescriptionInfo.bCurrent = chkCurrent.Checked;
				prescriptionInfo.iModBy = MainSDIForm.appObject.UserID;

				// The finally block restores the cursor on every path, including early returns and
				// exceptions.
				Cursor = Cursors.WaitCursor;
				// Another prescription of the patient for the same drug type over these dates
				// stops the save, as the service's -2 does.
				if (Task.Run(() => PrescriptionInfoServiceWrapper.GetPrescriptionInfoCountValidation(prescriptionInfo)).Result > 0)
				{
					Cursor = Cursors.Default;
					MessageBox.Show("There is already another prescription for this patient, date range and drug type.",
						"Rx Exists", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				int result = Task.Run(() => PrescriptionInfoServiceWrapper.SavePrescriptionInfo(prescriptionInfo, null)).Result;
				Cursor = Cursors.Default;
				// A clash found at save time gets the same message as the count check. Any other
				// zero or negative answer counts as a failed save.
				if (result == -2)
				{
					MessageBox.Show("There is already another prescription for this patient, date range and drug type.",
						"Rx Exists", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				if (result <= 0)
				{
					MessageBox.Show("There was a problem saving the prescription information.",
						"Rx Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				// The service answers the saved prescription's id.
				prescriptionInfo.iId = result;
				// The form stays open on the saved prescription.
				isDirty = false;
				return true;
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		public override void RefreshScreen()
		{
			string METHOD_NAME = "RefreshScreen()";
			try
			{
				// Reloads the prescription current today for the main window's patient. Unsaved
				// edits are dropped without a prompt, and the combo lists are kept as loaded.
				if (!IsLocked && NeedsPatientRefresh)
				{
					PatientID = MainSDIForm.CurrentPatientID;
					prescriptionInfo = RetrieveCurrentPrescription();
					BindControls();
				}
				base.RefreshScreen();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		private void CloseForm()
		{
			// Not dirty, or the answer is No: the form closes and any edits are discarded. Yes
			// followed by a failed save: it returns and the form stays open.
			if (isDirty && MessageBox.Show("You have pending changes to this prescription\nDo you want to save at this time?",
				"Save?", MessageBoxButtons.YesNo) == DialogResult.Yes && !SaveData())
				return;

			isDirty = false;
			if (Tag != null)
				Close(Tag.ToString());
			else
				ParentForm.Close();
		}

		private void btnNew_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnNew_Click";
			try
			{
				// Keeps the selected drug type and falls back to 0 when none is selected. Pending
				// edits are replaced without a prompt.
				prescriptionInfo = NewPrescription(Convert.ToInt32(cboDrugType.SelectedValue ?? 0));
				BindControls();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnSave_Click";
			try
			{
				// The result is not needed, because SaveData shows its own messages when a save
				// fails.
				SaveData();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnClose_Click";
			try
			{
				CloseForm();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		/// <summary>
		/// Handler of every text box, combo, calendar and check box, wired up by the Add helpers
		/// and by InitializeComponent.
		/// </summary>
		private void Field_Changed(object sender, EventArgs e)
		{
			if (!isLoading)
				isDirty = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out 15 rows 28 px apart from top 12, which puts the check boxes at 432 and the
		/// buttons at 464 and gives a client height of 504. Labels start at x 12 and inputs at x
		/// 140.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnNew = new NButton();
			this.btnSave = new NButton();
			this.btnClose = new NButton();
			this.chkNotifyOfExpiration = new NCheckBox();
			this.chkCurrent = new NCheckBox();
			this.SuspendLayout();
			this.pnlMain.Width = 460;

			int top = 12;
			this.lblRxNumber = AddLabel("Rx Number:", top); this.txtRxNumber = AddTextBox("txtRxNumber", top); top += 28;
			this.lblDrugType = AddLabel("Drug Type:", top); this.cboDrugType = AddCombo("cboDrugType", top); top += 28;
			this.lblRxName = AddLabel("Rx Name:", top); this.txtRxName = AddTextBox("txtRxName", top); top += 28;
			this.lblStrength = AddLabel("Strength:", top); this.txtStrength = AddTextBox("txtStrength", top); top += 28;
			this.lblTotalPills = AddLabel("Total Pills:", top); this.txtTotalPills = AddTextBox("txtTotalPills", top); top += 28;
			this.lblRefills = AddLabel("Number of Refills:", top); this.txtRefills = AddTextBox("txtRefills", top); top += 28;
			this.lblInstructions = AddLabel("Instructions:", top); this.txtInstructions = AddTextBox("txtInstructions", top); top += 28;
			this.lblDoctor = AddLabel("Prescriber:", top); this.cboDoctor = AddCombo("cboDoctor", top); top += 28;
			this.lblPrescriberNo = AddLabel("Prescriber No:", top); this.txtPrescriberNo = AddTextBox("txtPrescriberNo", top); top += 28;
			this.lblStartDate = AddLabel("Start Date:", top); this.dteStartDate = AddDate("dteStartDate", top); top += 28;
			this.lblEndDate = AddLabel("End Date:", top); this.dteEndDate = AddDate("dteEndDate", top); top += 28;
			this.lblExpDate = AddLabel("Expiration Date:", top); this.dteExpDate = AddDate("dteExpDate", top); top += 28;
			this.lblFilledAt = AddLabel("Filled At:", top); this.txtFilledAt = AddTextBox("txtFilledAt", top); top += 28;
			this.lblFilledAtPhone = AddLabel("Filled At Phone:", top); this.txtFilledAtPhone = AddTextBox("txtFilledAtPhone", top); top += 28;
			this.lblComment = AddLabel("Comment:", top); this.txtComment = AddTextBox("txtComment", top); top += 28;

			this.txtRxNumber.Required = true;
			this.cboDrugType.Required = true;
			this.cboDoctor.Required = true;
			this.dteStartDate.Required = true;
			this.dteEndDate.Required = true;

			this.chkNotifyOfExpiration.Text = "Notify of Expiration";
			this.chkNotifyOfExpiration.Location = new Point(140, top);
			this.chkNotifyOfExpiration.Size = new Size(160, 20);
			this.chkNotifyOfExpiration.CheckedChanged += new EventHandler(this.Field_Changed);
			this.chkCurrent.Text = "Current";
			this.chkCurrent.Location = new Point(310, top);
			this.chkCurrent.Size = new Size(100, 20);
			this.chkCurrent.CheckedChanged += new EventHandler(this.Field_Changed);
			this.pnlMain.Controls.Add(this.chkNotifyOfExpiration);
			this.pnlMain.Controls.Add(this.chkCurrent);
			top += 32;

			this.btnNew.Text = "New";
			this.btnNew.Location = new Point(140, top);
			this.btnNew.Click += new EventHandler(this.btnNew_Click);
			this.btnSave.Text = "Save";
			this.btnSave.Location = new Point(225, top);
			this.btnSave.Click += new EventHandler(this.btnSave_Click);
			this.btnClose.Text = "Close";
			this.btnClose.Location = new Point(310, top);
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			this.pnlMain.Controls.Add(this.btnNew);
			this.pnlMain.Controls.Add(this.btnSave);
			this.pnlMain.Controls.Add(this.btnClose);

			this.pnlMain.Name = "pnlMain";
			this.ClientSize = new Size(460, top + 40);
			this.Name = "RxInfo";
			this.Text = "Prescription Information";
			this.ResumeLayout(false);
		}

		private NLabel AddLabel(string text, int top)
		{
			NLabel label = new NLabel();
			label.Text = text;
			// Sits 3 px below the row top so that the label text lines up with the input beside
			// it.
			label.Location = new Point(12, top + 3);
			label.Size = new Size(125, 18);
			this.pnlMain.Controls.Add(label);
			return label;
		}

		private NSimpleTextBox AddTextBox(string name, int top)
		{
			NSimpleTextBox textBox = new NSimpleTextBox();
			textBox.Name = name;
			textBox.Location = new Point(140, top);
			textBox.Size = new Size(300, 20);
			textBox.TextChanged += new EventHandler(this.Field_Changed);
			this.pnlMain.Controls.Add(textBox);
			return textBox;
		}

		private NStandardCombo AddCombo(string name, int top)
		{
			NStandardCombo combo = new NStandardCombo();
			combo.Name = name;
			// DropDownList allows only items from the list, so SelectedIndex is -1 exactly when
			// nothing is chosen, which ValidateData relies on.
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.Location = new Point(140, top);
			combo.Size = new Size(300, 21);
			combo.SelectedIndexChanged += new EventHandler(this.Field_Changed);
			this.pnlMain.Controls.Add(combo);
			return combo;
		}

		private NJanusCalendar AddDate(string name, int top)
		{
			NJanusCalendar calendar = new NJanusCalendar();
			calendar.Name = name;
			calendar.Location = new Point(140, top);
			calendar.Size = new Size(120, 20);
			calendar.BindableValueChanged += new EventHandler(this.Field_Changed);
			this.pnlMain.Controls.Add(calendar);
			return calendar;
		}
	}
}
