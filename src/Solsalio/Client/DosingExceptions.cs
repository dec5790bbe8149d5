/*
 * A modal wizard that records one dosing exception for a patient's dose. Display copies the
 * caller's dose values, collections and unit inventory into fields. It then opens step 1, wires
 * the breakdown control and days box events, loads the patient's current guest dose schedule and
 * blocks in ShowDialog. ShowHideTabs moves between four steps by swapping the single visible tab
 * page: exception type, details with dose history, current dose breakdown, and summary. The
 * exception type chosen in step 2 is remembered in iCurrentDetailTab and decides how step 3 fills
 * the take-home collection. Each method wraps failures in TortaraException with this class and
 * method pushed onto its call stack.
 */
using System;
using System.Collections;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Windows.Forms;

using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.ExceptionManagement;

using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Tortara.Framework.WebAPI.Inventory.Shared;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Accounting.Shared;

using Solsalio.Controls;

using Xceed.Grid;


namespace Solsalio.Client
{
    public partial class DosingExceptions : System.Windows.Forms.Form
    {
        /// <summary>
        /// Replaced by each RetrieveDoses call with the dose history result. Dispose releases
        /// whichever instance is current.
        /// </summary>
        DataSet dsDoseRecords = new DataSet();
        /// <summary>
        /// View over the first table of dsDoseRecords, rebuilt on every RetrieveDoses call before
        /// BindControls runs.
        /// </summary>
        DataView dv = new DataView();

        /// <summary>
        /// Phase level copied in by Display.
        /// </summary>
        string sCurrentPhaseLevel = "";
        Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[] columnInfo;

        /// <summary>
        /// Backing field for MainSDIForm. Set by Display and cleared in Dispose.
        /// </summary>
        private MainForm _mainForm = null;

        private bool bReturnedEarly = false;
        
        //dim holds info for doses
        private OpenBottleCollection openBottleCollection = null;
        /// <summary>
        /// Starts as the collection passed to Display and is replaced when the breakdown control
        /// reports a saved change. Reassigning this field does not write back through Display's ref
        /// parameter, so this public field is what holds the saved replacement.
        /// </summary>
        public SingleDoseCollection singleDoseCollection = null;
        private PaymentInfo paymentInfo = null;        
        private int iPaymentMethod = new int();
        private System.Windows.Forms.DialogResult drButtonPressed;

        /// <summary>
        /// Class name used in every TortaraException and call stack entry raised here.
        /// </summary>
        private string CLASS_NAME = "DosingExceptions";

		protected System.Data.DataRow currentRow;
		protected System.Data.DataRowView currentRowView;

		protected System.Windows.Forms.CurrencyManager cm;

		protected int gridColumnCount;

		/// <summary>
		/// Dose being handled. Display needs its doseInfo for the inventory lookup, and
		/// LoadCurrentPtGuestDoseSchedule needs its patientInfo for the schedule query.
		/// </summary>
		private Dose dose = null;
        private int iDosedBy = new int();
        /// <summary>
        /// Replaced in Display by RetrieveDoseTypeCollectionData, so this initial empty collection
        /// only matters before Display runs.
        /// </summary>
        private DoseTypeCollection doseTypeCollection = new DoseTypeCollection();
        /// <summary>
        /// Replaced in Display by the dispense entry matching the dose's drug, dose and phase type
        /// at the user's current location.
        /// </summary>
        private Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense inventoryDispense = new Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense();

        #region 
        private bool _PrintLabels;
        private int _ExceptionType;
        private bool _ChargeForDoses;
        private string _DosingComment = "";

        private string _NewReturnDate = "";

        /// <summary>
        /// Drug type, dose type and four dose amounts are set from Display's arguments.
        /// </summary>
        private bool requiredFieldIsNull = new bool();
        private int iDrugType = new int();
        private int iDoseType = new int();
        private double dblDose1 = new double();
        private double dblDose2 = new double();
        private double dblDose3 = new double();
        private double dblDose4 = new double();

        /// <summary>
        /// iCurrentTab is the wizard step, 1 to 4, passed to ShowHideTabs. iCurrentDetailTab is set
        /// in step 2 to 1 (vomit/intake), 2 (take-out increase), 3 (re-dose) or 4 (returned early),
        /// and step 3 uses it to pick the fill method.
        /// </summary>
        int iCurrentTab = new int();
        int iCurrentDetailTab = new int();
        int _DoseReturns = new int();

        private System.ComponentModel.IContainer components;
        private NTabControl TCExceptions;
        private System.Windows.Forms.TabPage tabExceptionType;
        private NLabel lblReturnedEarly;
        private NLabel lblReDose;
        private NLabel lblTODoseIncrease;
        private NLabel lblVomitIntake;
        private NRadioButton radReDose;
        private NRadioButton radReturnedEarly;
        private NRadioButton radTODoseIncrease;
        private NRadioButton radVomitIntake;
        private System.Windows.Forms.TabPage tabDetails;
        private System.Windows.Forms.TabPage tabCDB;
        private System.Windows.Forms.TabPage tabExceptionSummary;
        private NGroupBox grpExceptionType;
        private CurrentDoseBreakdownCtrl ctrlCurrentDoseBreakdown;
        private NButton btnCancel;
        private NButton btnNext;
        private NButton btnBack;
        private NCheckBox chkPrintLabels;
        private NCheckBox chkChargeforDoses;
        private NGroupBox grpComment;
        private NSimpleTextBox txtAdditionalComments;
        private NTabControl TCDetails;
        private System.Windows.Forms.TabPage tabVomitIntake;
        private System.Windows.Forms.TabPage tabTODoseIncrease;
        private NGroupBox grpGrid;
        private NGrid grdDoses;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private GroupByRow groupByRow1;
        private ColumnManagerRow columnManagerRow1;
        private System.Windows.Forms.TabPage tabReDose;
        private System.Windows.Forms.TabPage tabReturnedEarly;
        private NRadioButton radVomit;
        private NLabel nLabel2;
        private NLabel nLabel1;
        private NLabel nLabel3;
        private NNumericTextBox txtAddDoseTodayAmount;
        private NRadioButton radIntakePatient;
        private NRadioButton radOther;
        private NNumericTextBox txtDose4;
        private NNumericTextBox txtDose3;
        private NNumericTextBox txtDose2;
        private NNumericTextBox txtDose1;
        private NLabel lblDose4;
        private NLabel lblDose3;
        private NLabel lblDose2;
        private NLabel lblDose1;
        private NLabel nLabel4;
        private NNumericTextBox txtDose4A;
        private NNumericTextBox txtDose3A;
        private NNumericTextBox txtDose2A;
        private NNumericTextBox txtDose1A;
        private NLabel lblDose4A;
        private NLabel lblDose3A;
        private NLabel lblDose2A;
        private NLabel lblDose1A;
        private NLabel nLabel13;
        private NJanusCalendar dteStartOn;
        private NNumericTextBox txtDays;
        private NLabel nLabel16;
        private NLabel nLabel15;
        private NLabel nLabel14;
        private NCheckBox chkPatientDosingAtWindow;
        private NCheckBox chkValidated;
        private NJanusCalendar dteReturnDate;
        private NLabel lblDoseNumber;
        private NLabel nLabel20;
        private NLabel nLabel19;
        private NLabel lblXXDays;
        private NLabel nLabel17;
        private NLabel lblRequired;
        private DosingSummaryCtrl ctrlDosingSummary;
        private NLabel nLabel5;

        #endregion

        /// <summary>
        /// hashCurrentUnits holds a reference to the caller's unit inventory table, not a copy, so
        /// changes on either side are shared.
        /// </summary>
        private int iUnitTrackingPreference = new int();
        private System.Collections.Hashtable hashCurrentUnits;
        private bool _doseInClinicToday = false;

        /// <summary>
        /// Only builds the designer controls. Event wiring and data loading wait until Display.
        /// </summary>
        public DosingExceptions()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Stays null until LoadCurrentPtGuestDoseSchedule runs with a dose that has patient info.
        /// Dispose checks for null before releasing it.
        /// </summary>
        private DataSet dsCurrentPtGuestDoseSchedule = null;

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // Released whether or not disposing is true, unlike the component container below.
            if ((dsCurrentPtGuestDoseSchedule != null))
            {
                dsCurrentPtGuestDoseSchedule.Dispose();
            }
            if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			
			//events
			DisposeOfEvents();
			
			if (dv != null)
			{
				dv.Dispose();
			}
			
			if (dsDoseRecords != null)
			{
				dsDoseRecords.Dispose();
			}

			// Drops the reference to the main form so this form no longer holds it.
			_mainForm = null;
			
			base.Dispose(disposing);
		}

		private void DisposeOfEvents()
		{
			string sMethodName = "DisposeOfEvents";
			try
			{
                // Removing a newly created delegate works because delegates compare equal by
                // target and method. Removing one that was never added does nothing.
                ctrlCurrentDoseBreakdown.CurrentDoseBreakdownChanged -= new EventHandler(this.ctrlCurrentDoseBreakdown_CurrentDoseBreakdownChanged);
                ctrlCurrentDoseBreakdown.BeginingEdit -= new EventHandler(this.ctrlCurrentDoseBreakdown_BeginingEdit);
                ctrlCurrentDoseBreakdown.EndingEdit -= new EventHandler(this.ctrlCurrentDoseBreakdown_EndingEdit);

                // txtDays and cm are null-checked because cm is not assigned anywhere in Display,
                // and Dispose can run without Display.
                if(txtDays != null)
                    txtDays.KeyUp -= new KeyEventHandler(txtDays_Type);
                
                if(cm != null)
                    cm.PositionChanged -= new EventHandler(this.cm_PositionChanged);

			}
			catch (TortaraException netExc)
			{
				// Adds this method to the existing exception's call stack before rethrowing, so
				// the trail grows as it unwinds.
				netExc.CallStack.Push(CLASS_NAME, sMethodName);
				throw netExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, exc);
            }
		}//end DisposeOfEvents

        /// <summary>
        /// Opens the dosing exception wizard for one dose. It copies the caller's dose values,
        /// collections and unit inventory into fields, wires the breakdown control events and shows
        /// the form modally. Errors are rethrown as TortaraException with this method pushed onto
        /// the call stack.
        /// </summary>
        public DialogResult Display(SdiForm SdiForm, string sFormCaption, Dose pDose, int pPaymentMethod, ref SingleDoseCollection pSingleDoseCollection, OpenBottleCollection pOpenBottleCollection, string pCurrentPhaseLevel, bool pbReturnedEarly, int piDosedBy, int piDrugTypeID, int piDoseTypeID, double pdblDose1, double pdblDose2, double pdblDose3, double pdblDose4, Hashtable hashCurrentUnitInventory)
        {
            string sMethodName = "Display";

            try
            {

                // Stores the caller's hashtable reference.
                this.hashCurrentUnits = hashCurrentUnitInventory;

				// The cast throws if SdiForm is not a MainForm. The generic catch below wraps that
				// failure.
				MainSDIForm = (MainForm)SdiForm;
				openBottleCollection = pOpenBottleCollection;
				singleDoseCollection = pSingleDoseCollection;
                iDrugType = piDrugTypeID;
				iDoseType = piDoseTypeID;
				dblDose1 = pdblDose1;
				dblDose2 = pdblDose2;
				dblDose3 = pdblDose3;
				dblDose4 = pdblDose4;
				dose = pDose;
				sCurrentPhaseLevel = pCurrentPhaseLevel;
				bReturnedEarly = pbReturnedEarly;
				iDosedBy = piDosedBy;

				doseTypeCollection = RetrieveDoseTypeCollectionData();

				// Requires dose and dose.doseInfo to be non-null, and requires a current location.
				// Otherwise the resulting NullReferenceException is wrapped and thrown.
				inventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(dose.doseInfo.iDrugType, dose.doseInfo.iDoseType, dose.doseInfo.iPhaseType, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);

				this.Text = sFormCaption;

                // Preferences are applied before step 1 so its controls start in their configured
                // state.
                PreferenceSetting();
                    
                // Step 1 is shown before the breakdown events are wired, so its resets cannot
                // raise those handlers.
                iCurrentTab = 1;
                ShowHideTabs(iCurrentTab);

                ctrlCurrentDoseBreakdown.CurrentDoseBreakdownChanged += new EventHandler(this.ctrlCurrentDoseBreakdown_CurrentDoseBreakdownChanged);
                ctrlCurrentDoseBreakdown.BeginingEdit += new EventHandler(this.ctrlCurrentDoseBreakdown_BeginingEdit);
                ctrlCurrentDoseBreakdown.EndingEdit += new EventHandler(this.ctrlCurrentDoseBreakdown_EndingEdit);

                txtDays.KeyUp += new KeyEventHandler(this.txtDays_Type);

                // The schedule is loaded before ShowDialog so it is ready for any step.
                LoadCurrentPtGuestDoseSchedule();

                // ShowDialog blocks until the form closes. The value returned afterwards comes
                // from ButtonPressed.
                this.ShowDialog();
                return ButtonPressed;

			}
			catch (TortaraException netExc)
			{
				netExc.CallStack.Push(CLASS_NAME, sMethodName);
				throw netExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, exc);
            }
        }

        private void LoadCurrentPtGuestDoseSchedule()
        {
            string sMethodName = "LoadCurrentPtGuestDoseSchedule";
            try
            {
                // Without a dose or patient info no query runs, and the schedule field keeps its
                // current value, which is null on first use.
                if (((dose != null) && (dose.patientInfo != null)))
                {
                    // Task.Run moves the call off the UI thread's context, and .Result then blocks
                    // the UI until it finishes. Failures arrive as AggregateException, so the
                    // generic catch wraps them rather than the Tortara or SQL catches.
                    dsCurrentPtGuestDoseSchedule = System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetData("guest_dose_schedule_retrieve_current_p", false, new object[] { dose.patientInfo.PatientID })).Result;
                }
            }
            catch (TortaraException netExc)
            {
                netExc.CallStack.Push(CLASS_NAME, sMethodName);
                throw netExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, exc);
            }
        }

        /// <summary>
        /// Re-enables all three navigation buttons when the breakdown control finishes an edit.
        /// Errors are shown rather than thrown because this is an event handler.
        /// </summary>
        private void ctrlCurrentDoseBreakdown_EndingEdit(object sender, EventArgs e)
        {
            string sMethodName = "ctrlCurrentDoseBreakdown_EndingEdit";

            try
            {
                btnBack.Enabled = true;
                btnCancel.Enabled = true;
                btnNext.Enabled = true;
            }
            catch (TortaraException netExc)
            {
                netExc.CallStack.Push(CLASS_NAME, sMethodName);
                Error.Show(netExc);
            }
            catch (SqlException sqlExc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethodName, sqlExc));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethodName, exc));
            }
        }

        /// <summary>
        /// Disables Back, Cancel and Next while the breakdown control is editing, so the wizard
        /// cannot change step or close mid-edit.
        /// </summary>
        private void ctrlCurrentDoseBreakdown_BeginingEdit(object sender, EventArgs e)
        {
            string sMethodName = "ctrlCurrentDoseBreakdown_BeginingEdit";

            try
            {
                btnBack.Enabled = false;
                btnCancel.Enabled = false;
                btnNext.Enabled = false;
            }
            catch (TortaraException netExc)
            {
                netExc.CallStack.Push(CLASS_NAME, sMethodName);
                Error.Show(netExc);
            }
            catch (SqlException sqlExc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethodName, sqlExc));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethodName, exc));
            }
        }

        private void ctrlCurrentDoseBreakdown_CurrentDoseBreakdownChanged(object sender, EventArgs e)
        {
            string sMethodName = "ctrlCurrentDoseBreakdown_CurrentDoseBreakdownChanged";

            try
            {
                // Only a saved breakdown replaces the collection. Unsaved changes leave
                // singleDoseCollection as it was.
                if (ctrlCurrentDoseBreakdown.Saved)
                {
                    singleDoseCollection = ctrlCurrentDoseBreakdown.singleDoseCollection;
                }
            }
            catch (TortaraException netExc)
            {
                netExc.CallStack.Push(CLASS_NAME, sMethodName);
                Error.Show(netExc);
            }
            catch (SqlException sqlExc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethodName, sqlExc));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethodName, exc));
            }
        }

		//exception type tabs
        private void ShowHideTabs(int Tab)
        {
            string sMethodName = "ShowHideTabs()";
            try
            {

                // Every page is removed first, so exactly one step page is visible after the
                // switch. An unknown step value leaves the tab control empty.
                TCExceptions.TabPages.Clear();

                switch (Tab)
                {
                    case 1:
                        
                        TCExceptions.TabPages.Add(tabExceptionType);

                        // Returning to step 1 clears every detail input and radio choice, so
                        // anything entered in later steps is discarded.
                        btnBack.Enabled = false;
                        txtAdditionalComments.Text = "";
                        txtAddDoseTodayAmount.Text = "";
                        radIntakePatient.Checked = false;
                        radVomit.Checked = false;
                        radOther.Checked = false;
                        txtDose1.Text = "";
                        txtDose2.Text = "";
                        txtDose3.Text = "";
                        txtDose4.Text = "";
                        txtDose1A.Text = "";
                        txtDose2A.Text = "";
                        txtDose3A.Text = "";
                        txtDose4A.Text = "";
                        txtDays.Text = "";

                        // Convert.ToDateTime of a null value gives DateTime.MinValue, so an empty
                        // start date is also moved to the current date. Example: a start date of
                        // yesterday becomes today, while a date of tomorrow is kept.
                        if (Convert.ToDateTime(dteStartOn.BindableValue) <= MainSDIForm.CurrentDate)
                        {
                            dteStartOn.BindableValue = MainSDIForm.CurrentDate;
                        }
                        chkValidated.Checked = false;
                        chkPatientDosingAtWindow.Checked = false; 
                        // The return date is cleared to the null state each time step 1 is shown.
                        dteReturnDate.IsNullDate = true;
                        
						break;

                    case 2:

                        //details of exceptions
                        TCExceptions.TabPages.Add(tabDetails);
                        // The detail page is chosen from the exception radio buttons, checked in
                        // the order below. If none is checked, no page is added and
                        // iCurrentDetailTab keeps its previous value.
                        TCDetails.TabPages.Clear();

                        // Visibility is decided before the branches below set Checked, so the
                        // re-dose and returned-early branches set it to true even when the box is
                        // hidden.
                        chkChargeforDoses.Visible = IsChargeForDoseVisable();

                        if (radVomitIntake.Checked == true)
                        {
                            TCDetails.TabPages.Add(tabVomitIntake);
							grpGrid.Text = "Today's Current Dose(s) Already Received:";
							grpComment.Text = "Dosing Comment:";
                            iCurrentDetailTab = 1;
                            chkChargeforDoses.Checked = false;
                        }
                        else if (radTODoseIncrease.Checked == true)
                        {
                            TCDetails.TabPages.Add(tabTODoseIncrease);
							grpGrid.Text = "Doses that Patient should currently have in their possession:";
							grpComment.Text = "Comment/Reason for these additional doses:";
                            iCurrentDetailTab = 2;
                            chkChargeforDoses.Checked = false;
                        }
                        else if (radReDose.Checked == true)
                        {
                            TCDetails.TabPages.Add(tabReDose);
							grpGrid.Text = "Doses that Patient should currently have in their possession:";
							grpComment.Text = "Comment/Reason for these additional doses:";
                            iCurrentDetailTab = 3;
                            chkChargeforDoses.Checked = true;
                            // Re-dose applies the same rule as step 1: a start date on or before
                            // the current date is moved to the current date.
                            if (Convert.ToDateTime(dteStartOn.BindableValue) <= MainSDIForm.CurrentDate)
                            {
                                dteStartOn.BindableValue = MainSDIForm.CurrentDate;
                            }
                        }
                        else if (radReturnedEarly.Checked == true)
                        {
                            TCDetails.TabPages.Add(tabReturnedEarly);
                            grpGrid.Text = "Doses that Patient should currently have in their possession:";
                            grpComment.Text = "Comment/Reason for these additional doses:";
                            iCurrentDetailTab = 4;
                            chkChargeforDoses.Checked = true;
                        }

                        // Dose history is reloaded on every entry to step 2, whichever exception
                        // type is chosen.
                        RetrieveDoses();
                        if (radReturnedEarly.Checked)
                        {
                            
                            // Both labels show the number of grid rows after the reload. Example:
                            // three history rows give "3" in each.
                            lblXXDays.Text = grdDoses.DataRows.Count.ToString();
                            lblDoseNumber.Text = grdDoses.DataRows.Count.ToString();
                        }

                        btnBack.Enabled = true;
                        break;

                    case 3:

                        TCExceptions.TabPages.Add(tabCDB);

                        btnBack.Enabled = true;
                        //this will determine how the take home collection will be filled from casette
                        switch (iCurrentDetailTab)
                        {
                            case 1:
                                FillAddToTodayCollection();
                                break;
                            case 2:
                                FillAddToExistingCollection();
                                break;
                            case 3:
                                FillReplaceDosesCollection();
                                break;
                            case 4:
                                FillReturnedEarlyCollection();
                                break;
                        }
                        break;
                    case 4:
                        // The ampersand makes F the button's access key.
                        btnNext.Text = "&Finish";
                        TCExceptions.TabPages.Add(tabExceptionSummary);
                        FillExceptionSummaryCTRL();
                        btnBack.Enabled = true;
                        break;
                }
            }
            catch (TortaraException netExc)
            {
                netExc.CallStack.Push(CLASS_NAME, sMethodName);
                throw netExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, exc);
            }
        }
        
        /// <summary>
        /// Visibility comes only from the ShowChargeForDoseOnExceptions preference. When the box is
        /// hidden it is also unchecked, so a hidden box does not keep an earlier checked state.
        /// </summary>
        private bool IsChargeForDoseVisable()
        {
            // The method name is empty here, so call stack entries from this method carry no
            // method name.
            string sMethodName = "";
            try
            {
                bool bIsVisable = false;

                if (MainSDIForm.appObject.Preferences.GetBoolPreference("ShowChargeForDoseOnExceptions"))
                {
                    bIsVisable = true;
                }
                else
                {
                    bIsVisable = false;
                }

                if (!bIsVisable)
                {
                    chkChargeforDoses.Checked = false;
                }

                return bIsVisable;
            }
            catch (TortaraException netExc)
            {
                netExc.CallStack.Push(CLASS_NAME, sMethodName);
                throw netExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, exc);
            }
        }

        /// <summary>
        /// Wraps _mainForm. It is null until Display assigns it, so members that use it need
        /// Display to have run.
        /// </summary>
        private MainForm MainSDIForm
        {
            get { return _mainForm; }
            set { _mainForm = value; }
        }

        private void RetrieveDoses()
        {
            string sMethodName = "RetrieveDoses";

            ArrayList arrayParameters = new ArrayList();
            try
            {
                // The patient comes from the main form's current patient, not from the dose passed
                // to Display.
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@patient_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, MainSDIForm.CurrentPatientID));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@start_date", System.Data.SqlDbType.DateTime, 18, System.Data.ParameterDirection.Input, null));

                // Only the vomit/intake type passes a filter date, the server's system date. Every
                // other type passes null for it.
                if (radVomitIntake.Checked == true)
                {
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@filter_date", System.Data.SqlDbType.DateTime, 4, System.Data.ParameterDirection.Input, Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server)));
                }
                else
                {
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@filter_date", System.Data.SqlDbType.Int, 18, System.Data.ParameterDirection.Input, null));
                }

                // Requests ascending order.
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@sort_ascending", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, true));

                // Runs on the thread pool and blocks for the result, like the schedule load.
                // Errors arrive wrapped in AggregateException.
                dsDoseRecords = System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetData("inv_retrieve_dose_history_p", false, arrayParameters)).Result;

                // Uses the first table only. A result with no tables makes the indexer throw, and
                // that failure is wrapped below.
                dv = new DataView(dsDoseRecords.Tables[0]);

                BindControls();
            }
            catch (TortaraException netExc)
            {
                netExc.CallStack.Push(CLASS_NAME, sMethodName);
                throw netExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, exc);
            }
        }

        /// <summary>
        /// Backing property for _doseInClinicToday, which defaults to false.
        /// </summary>
        public bool DoseInClinicToday
        {
            get { return _doseInClinicToday; }
            set { _doseInClinicToday = value; }
        }

    }
}
