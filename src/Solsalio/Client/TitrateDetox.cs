/*
 * Sets up a dose titration and detox schedule screen in one of four modes, chosen by a keyword
 * passed to Display. Display stores the mode, shows the form, and then runs PreferenceSetting,
 * InitForm and InitGrid in that order. After that it either loads patient data or locks and clears
 * the controls, depending on the main form's inactive and invalid flags. Every helper reads the
 * mode from iTitrateDetoxValue, so Display must set it before calling them. Mode 4 first fetches a
 * dataset from a remote stored procedure. Each method pushes its name onto TortaraException call
 * stacks and wraps any other exception in one.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.App.Resource;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Xceed.Grid;
using Solsalio.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.WebAPI.Inventory.Shared;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for TitrateDetox.
	/// </summary>
	public partial class TitrateDetox :  MethCenteredSDIChildDoc, ISolsalioForm
	{
		#region User Defined Private Variables
		/// <summary>
		/// Class label passed with every method name when a call stack entry is pushed or an
		/// exception is wrapped.
		/// </summary>
		readonly string CLASS_NAME = "TitrateDetox";

		private int dayCount;
		private CodeTable ctCodeTables;

        private bool _goToSave = true;
        private string dteCurrentMaxDate = "";

        /// <summary>
        /// Holds the screen mode: 1 default, 2 template, 3 financial detox, 4 reverse financial
        /// detox. Display writes through this property while the helpers read iTitrateDetoxValue
        /// directly, so both always see the same value.
        /// </summary>
        public int TitrateDetoxValue
		{
			get {return iTitrateDetoxValue; }
			set {iTitrateDetoxValue = value; }
		}

		/// <summary>
		/// InitForm sets this to true while LoadListsAndCombos runs and back to false afterwards.
		/// </summary>
		private bool bIsLoading;
		private int iGenerationCount;
		private int iTotalDaysRunning;
		/// <summary>
		/// In template mode Display replaces this with a new order whose detail collection starts
		/// empty.
		/// </summary>
		private TitrateDetoxOrder titrateorder = new TitrateDetoxOrder();
		private OrderDoseChangeDtlCollection orderDoseChangeDtlCollection = new OrderDoseChangeDtlCollection();
    	private bool isDirty;

        private DataSet dsTitrateType = new DataSet();
        private DataView dvTitrateType = new DataView() ;
		private int reportID = 74;
		private object[] reportDataSetParams;
		private DataSet _reportDefinition;
		private DoseType doseType = new DoseType();
		protected DataSet reportDataSet;
		private int iTitrateDetoxType;
        private int iTitrateDetoxValue;

        private int iTemplateDoseTypeID;
        private string sTemplateName = "";
        private int iTitrateDetoxTemplateTypes;
        private double dblStartingDoseAmount1;
        private double dblStartingDoseAmount2;
        private double dblStartingDoseAmount3;
        private double dblStartingDoseAmount4;
        private DataView dvTemplateTypes = new DataView();
        private DataSet dsTemplates;
        /// <summary>
        /// InitForm resets this to 1 after the lists and combos are loaded.
        /// </summary>
        private int iTitrateDetoxTemplateStatus;
        /// <summary>
        /// Set only in mode 4 from arguments[1], and passed to reverse_order_retrieve_p together
        /// with dblLastDoseAmount.
        /// </summary>
        private long lReversedOrderID;
        /// <summary>
        /// Set only in mode 4 from arguments[2].
        /// </summary>
        private double dblLastDoseAmount;
        /// <summary>
        /// Receives the dataset returned by reverse_order_retrieve_p when the form opens in mode 4.
        /// </summary>
        private DataSet dsReverseFinancialDetox = new DataSet();
        /// <summary>
        /// InitForm sets this to 1 each time the form is initialised.
        /// </summary>
        private int iCloseState;
		#endregion

        private DataSet _dsReportSignatureParams;

		#region User Defined Types
		#endregion

		#region Windows Form Declarations
		private NGroupBox grpTitrateDetoxInfo;
        private NLabel lblRequired;
        private NButton btnClose;
        private NButton btnSaveSchedule;
        private NCheckBox chkShowPast;
        private NButton btnDelete;
        private NButton btnDeleteAll;
        private NButton btnHoldRestart;
        private NRadioButton radCustomSchedule;
        private NGroupBox grpCustomSchedule;
        private NLabel lblCDoseBy4;
        private NButton btnAdd;
        private NLabel lblCDoseBy3;
        private NJanusCalendar dteChangeDoseBy;
        private NLabel lblCDoseBy2;
        private NLabel lblCDoseBy1;
        private NLabel nLabel19;
        private NNumericTextBox txtCDoseBy4;
        private NNumericTextBox txtCDoseBy3;
        private NLabel nLabel18;
        private NNumericTextBox txtCDoseBy2;
        private NLabel nLabel17;
        private NNumericTextBox txtCDoseBy1;
        private NGroupBox nGroupBox1;
        private NGrid grdTDSchedule;
		private System.ComponentModel.IContainer components;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private NRadioButton radFixedSchedule;
        private NStandardCombo cboTitrateUpDownType;
        private NLabel nLabel1;
        private NGroupBox grpFixedSchedule;
        private NLabel lblTemplateType;
        private NStandardCombo cboTitrateDetoxTemplate;
        private NLabel lblDaysRemainingTotal;
        private NLabel nLabel5;
        private NLabel nLabel8;
        private NNumericTextBox txtApplyChanges;
        private NNumericTextBox txtStop4;
        private NNumericTextBox txtStop3;
        private NNumericTextBox txtStop2;
        private NNumericTextBox txtStop1;
        private NNumericTextBox txtFChangeBy4;
        private NNumericTextBox txtFChangeBy3;
        private NNumericTextBox txtFChangeBy2;
        private NNumericTextBox txtFChangeBy1;
        private NButton btnGenerate;
        private NLabel lblDaysRemaining;
        private NLabel lblFChangeBy4;
        private NLabel lblFChangeBy3;
        private NLabel lblFChangeBy2;
        private NLabel lblFChangeBy1;
        private NLabel nLabel3;
        private NGroupBox grpChangeDoseBy;
        private NRadioButton radFixedPercentage;
        private NRadioButton radFixedAmount;
        private NLabel nLabel32;
        private NLabel nLabel28;
        private NLabel nLabel31;        
        private NLabel lblCurrentDoseAmount;
        private NLabel lblChangeDoseByType;
        private NJanusCalendar dteFixedScheduleStart;
        private NButton btnAddEditTemplate;
        private NNumericTextBox txtStartingDose4;
        private NNumericTextBox txtStartingDose3;
        private NNumericTextBox txtStartingDose2;
        private NNumericTextBox txtStartingDose1;
        private NButton btnDeleteTemplate;
        private NStandardCombo cboDoctor;
        private NLabel lblDoctor;
        private NGroupBox grpReasonNotes;
        private NSimpleTextBox txtReason;
        private NButton btnRefreshCombo;
        private NButton btnEditDetail;
        private NLabel lbldteFixedScheduleStart;
		#endregion

		#region Control Constructor
		/// <summary>
		/// CenterVertically is set before InitializeComponent builds the designer controls.
		/// </summary>
		public TitrateDetox()
		{
			CenterVertically = true;
			InitializeComponent();
        }
		#endregion
        
        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer container is disposed only on an explicit dispose; the base class is
            // called in both cases.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Public Methods
		/// <summary>
		/// Maps arguments[0] to a mode. For example, "Template" gives 2, "FinancialDetox" gives 3,
		/// "ReverseFinancialDetox" gives 4, and any other text, such as "Order", gives 1.
		/// </summary>
		public override void Display(params string[] arguments)
        {
            string sMethodCallStackEntry = "Display()";
            try
            {
				// The main panel stays hidden during setup, and the finally block shows it again
				// even when setup throws.
				pnlMain.Visible = false;

				// The mode is reset to 1 first so that a mode from an earlier Display call never
				// carries over.
				TitrateDetoxValue = 1; 
				btnEditDetail.Visible = false;
				if(Convert.ToString(arguments[0])=="Template")
				{
					TitrateDetoxValue = 2;
				}
				else if(Convert.ToString(arguments[0])=="FinancialDetox")
				{
					TitrateDetoxValue = 3;
				}
				else if(Convert.ToString(arguments[0])=="ReverseFinancialDetox")
				{
					TitrateDetoxValue = 4;
					// In mode 4, arguments[1] and arguments[2] must exist and must convert to
					// Int32 and Double. Otherwise the conversion or the index throws, and the
					// exception is wrapped as a TortaraException.
					lReversedOrderID = Convert.ToInt32(arguments[1]);
					dblLastDoseAmount = Convert.ToDouble(arguments[2]);
				}
				else
				{
					TitrateDetoxValue = 1;
				}

                // The form is shown before the preference, form and grid setup runs, so the
                // controls are configured while already on screen.
                base.Show();

				PreferenceSetting();
                InitForm();
				InitGrid();

				// Modes 1 and 3 share one path. For an inactive patient the controls are locked;
				// for an invalid one they are cleared and then locked. Only a patient who is
				// neither gets LoadPatientData.
				if(TitrateDetoxValue==1 || TitrateDetoxValue==3)
				{
					if(MainSDIForm.isInactive)
					{
						LockControls(true);
					}
					else if(MainSDIForm.isInvalid)
					{
						ClearControls();
						LockControls(true);
					}
					else
						LoadPatientData();
				}
				else if(TitrateDetoxValue==4)
				{
					// The remote call runs on a worker task, and .Result blocks this thread until
					// it finishes. A failure arrives as an AggregateException, so it reaches the
					// general catch rather than the SqlException catch.
					dsReverseFinancialDetox = 
						Task.Run(async () => await RemoteDataAccessServiceWrapper.GetData("reverse_order_retrieve_p",true,lReversedOrderID,dblLastDoseAmount)).Result;

					if(MainSDIForm.isInactive)
					{
						LockControls(true);
					}
					else if(MainSDIForm.isInvalid)
					{
						ClearControls();
						LockControls(true);
					}
					else
						LoadPatientData();
				}
				else if(TitrateDetoxValue==2)				
				{
					// Template mode starts from an empty order, cannot change the titrate
					// direction, and hides the doctor and reason fields.
					titrateorder = new TitrateDetoxOrder();
					titrateorder.titrateDetoxDtlOrderCollection = new TitrateDetoxDtlOrderCollection();					
					cboTitrateUpDownType.Enabled = false;
					cboDoctor.Visible = false;
					lblDoctor.Visible = false;
					grpReasonNotes.Visible = false;
				}

				// Runs in every mode, after patient data has been loaded or the controls have been
				// locked.
				CalcTitrateDaysRemaining();


				// Runs last, so an inactive patient ends up with every editable control disabled.
				// This includes the template combo and the starting-dose boxes, which LockControls
				// leaves alone.
				if(MainSDIForm.isInactive)
				{
					LockAllControls();
				}
                
            }
            catch (TortaraException neta)
            {
                // The call stack is extended as the exception passes through this method.
                // SqlException and all other exceptions are wrapped so callers only ever see
                // TortaraException.
                neta.CallStack.Push(CLASS_NAME, sMethodCallStackEntry);
                throw neta;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                // SqlException is wrapped with an empty message, keeping the original as the inner
                // exception.
                throw new TortaraException("", CLASS_NAME, sMethodCallStackEntry, sqlEx);
            }
            catch(Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, sMethodCallStackEntry, ex);
            }
			finally
			{
				pnlMain.Visible = true;
			}

        }

        public override void Display(params object[] arguments)
        {
            string sMethodCallStackEntry = "Display()";
            try
            {
				pnlMain.Visible = false;

				TitrateDetoxValue = 1; 
				btnEditDetail.Visible = false;
				// arguments[0] selects the mode and must be present, or the index throws and is
				// wrapped as a TortaraException. Any text other than the three keywords falls
				// through to mode 1.
				if(Convert.ToString(arguments[0])=="Template")
				{
					TitrateDetoxValue = 2;
				}
				else if(Convert.ToString(arguments[0])=="FinancialDetox")
				{
					TitrateDetoxValue = 3;
				}
				else if(Convert.ToString(arguments[0])=="ReverseFinancialDetox")
				{
					TitrateDetoxValue = 4;
					lReversedOrderID = Convert.ToInt32(arguments[1]);
					dblLastDoseAmount = Convert.ToDouble(arguments[2]);
				}
				else
				{
					TitrateDetoxValue = 1;
				}

                base.Show();

				PreferenceSetting();
				InitForm();
				InitGrid();

				if(TitrateDetoxValue==1 || TitrateDetoxValue==3)
				{
					if(MainSDIForm.isInactive)
					{
						LockControls(true);
					}
					else if(MainSDIForm.isInvalid)
					{
						ClearControls();
						LockControls(true);
					}
					else
						LoadPatientData();
				}
				else if(TitrateDetoxValue==4)
				{
					// Blocks the calling thread until the reverse order data returns, exactly as
					// in the string overload.
					dsReverseFinancialDetox = 
						Task.Run(async () => await RemoteDataAccessServiceWrapper.GetData("reverse_order_retrieve_p",true,lReversedOrderID,dblLastDoseAmount)).Result;

					if(MainSDIForm.isInactive)
					{
						LockControls(true);
					}
					else if(MainSDIForm.isInvalid)
					{
						ClearControls();
						LockControls(true);
					}
					else
						LoadPatientData();
				}
				else if(TitrateDetoxValue==2)				
				{
					titrateorder = new TitrateDetoxOrder();
					titrateorder.titrateDetoxDtlOrderCollection = new TitrateDetoxDtlOrderCollection();					
					cboTitrateUpDownType.Enabled = false;
					cboDoctor.Visible = false;
					lblDoctor.Visible = false;
					grpReasonNotes.Visible = false;
				}

				CalcTitrateDaysRemaining();


				if(MainSDIForm.isInactive)
				{
					LockAllControls();
				}
                
            }
            catch (TortaraException neta)
            {
                neta.CallStack.Push(CLASS_NAME, sMethodCallStackEntry);
                throw neta;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, sMethodCallStackEntry, sqlEx);
            }
            catch(Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, sMethodCallStackEntry, ex);
            }
			finally
			{
				pnlMain.Visible = true;
			}

        }
        #endregion
      	
        #region Private Methods
		/// <summary>
		/// Configures control visibility in two stages. First it sets labels and buttons for the
		/// current mode. Then it shows one to four dose columns according to the split-dosing
		/// preferences. Finally it locks editing when the user lacks save permission.
		/// </summary>
		private void PreferenceSetting()
		{
			string sMethodCallStackEntry = "PreferenceSetting()";

			try
			{
				// Mode 3 does the same as mode 1, and in addition hides the fixed-schedule start
				// date, sets it to the current date and hides the custom schedule option.
				if(iTitrateDetoxValue==1)
				{
					btnAddEditTemplate.Visible = false;
					lblCurrentDoseAmount.Text = "Current Dose Amounts (mgs):";
					chkShowPast.Visible = true;
					btnDeleteTemplate.Visible = false;
				}
				else if(iTitrateDetoxValue==3)
				{
					btnAddEditTemplate.Visible = false;
					lblCurrentDoseAmount.Text = "Current Dose Amounts (mgs):";
					chkShowPast.Visible = true;
					btnDeleteTemplate.Visible = false;		
					lbldteFixedScheduleStart.Visible = false;
					dteFixedScheduleStart.Visible = false;
					dteFixedScheduleStart.BindableValue = MainSDIForm.CurrentDate;
					grpCustomSchedule.Visible = false;
					radCustomSchedule.Visible = false;
				}
				// A separate if chain handles modes 4 and 2. Each mode value matches at most one
				// branch across both chains, so exactly one block runs for modes 1 through 4.
				if(iTitrateDetoxValue==4)
				{
					cboTitrateDetoxTemplate.Enabled = false;
					btnAddEditTemplate.Visible = false;
					lblCurrentDoseAmount.Text = "Current Dose Amounts (mgs):";
					chkShowPast.Visible = true;
					btnDeleteTemplate.Visible = false;
				}
				else if(iTitrateDetoxValue==2)
				{
					// Template mode shows the template buttons but leaves template delete, Delete
					// All and Save disabled. It also hides the custom schedule, Delete and
					// Hold/Restart controls.
					btnAddEditTemplate.Visible = true;
					lblCurrentDoseAmount.Text = "Starting Dose Amounts (mgs):";
					chkShowPast.Visible = false;
					btnDeleteTemplate.Visible = true;
					btnDeleteTemplate.Enabled = false;
					grpCustomSchedule.Visible = false;
					radCustomSchedule.Visible = false;
					btnDelete.Visible = false;
					btnDeleteAll.Enabled = false;
					lbldteFixedScheduleStart.Visible = false;
					dteFixedScheduleStart.Visible = false;
					dteFixedScheduleStart.BindableValue = MainSDIForm.CurrentDate;
					btnSaveSchedule.Enabled = false;
					btnHoldRestart.Visible = false;
				}

				// One dose column is the default, used whenever AllowSplitDosing is false. For
				// example, with split dosing allowed and MaxSplitDoses set to 3, columns 1 to 3
				// are shown and column 4 is hidden.
				int iMaxSplitDoses = 1;
                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("AllowSplitDosing"))
                {
                    iMaxSplitDoses = (int)((App)MainSDIForm.appObject).Preferences.GetIntPreference("MaxSplitDoses");
                }

				// A value outside 1 to 4 matches no case, so every column keeps its designer
				// visibility. Case 4 only sets the four starting-dose boxes; the other column-4
				// controls keep whatever visibility they already have.
				switch(iMaxSplitDoses)
				{
					case 1:
					{
						txtStartingDose2.Visible = false;
						txtFChangeBy2.Visible = false;						
						lblFChangeBy2.Visible = false;
						txtStop2.Visible = false;
						txtCDoseBy2.Visible = false;
						lblCDoseBy2.Visible = false;

						txtStartingDose3.Visible = false;
						txtFChangeBy3.Visible = false;
						lblFChangeBy3.Visible = false;
						txtStop3.Visible = false;
						txtCDoseBy3.Visible = false;
						lblCDoseBy3.Visible = false;

						txtStartingDose4.Visible = false;
						txtFChangeBy4.Visible = false;
						lblFChangeBy4.Visible = false;
						txtStop4.Visible = false;
						txtCDoseBy4.Visible = false;
						lblCDoseBy4.Visible = false;

                        txtStartingDose1.Visible = true;
						break; 
					}
					case 2:
					{
						txtFChangeBy2.Visible = true;						
						lblFChangeBy2.Visible = true;
						txtStop2.Visible = true;
						txtCDoseBy2.Visible = true;
						lblCDoseBy2.Visible = true;

						txtStartingDose3.Visible = false;
						txtFChangeBy3.Visible = false;
						lblFChangeBy3.Visible = false;
						txtStop3.Visible = false;
						txtCDoseBy3.Visible = false;
						lblCDoseBy3.Visible = false;

						txtStartingDose4.Visible = false;
						txtFChangeBy4.Visible = false;
						lblFChangeBy4.Visible = false;
						txtStop4.Visible = false;
						txtCDoseBy4.Visible = false;
						lblCDoseBy4.Visible = false;

                        txtStartingDose1.Visible = true;
                        txtStartingDose2.Visible = true;
						break; 
					}
					case 3:
					{
						txtFChangeBy2.Visible = true;						
						lblFChangeBy2.Visible = true;
						txtStop2.Visible = true;
						txtCDoseBy2.Visible = true;
						lblCDoseBy2.Visible = true;
						txtFChangeBy3.Visible = true;						
						lblFChangeBy3.Visible = true;
						txtStop3.Visible = true;
						txtCDoseBy3.Visible = true;
						lblCDoseBy3.Visible = true;						

						txtStartingDose4.Visible = false;
						txtFChangeBy4.Visible = false;
						lblFChangeBy4.Visible = false;
						txtStop4.Visible = false;
						txtCDoseBy4.Visible = false;
						lblCDoseBy4.Visible = false;

                        txtStartingDose1.Visible = true;
                        txtStartingDose2.Visible = true;
                        txtStartingDose3.Visible = true;
						break; 
					}
					case 4:
					{						
                        txtStartingDose1.Visible = true;
                        txtStartingDose2.Visible = true;
                        txtStartingDose3.Visible = true;
                        txtStartingDose4.Visible = true;
						break; 
					}
				}
				// Without save permission on this form's security object, LockControls(true)
				// disables editing, Save and Delete All. The template combo stays enabled only in
				// mode 2.
				if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission(1, SecurityObjectID))
					LockControls(true);

			}
			catch(TortaraException neta)
            {
                neta.CallStack.Push(CLASS_NAME, sMethodCallStackEntry);
                throw neta;
            }
            catch(Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, sMethodCallStackEntry, sqlEx);
            }
            catch(Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, sMethodCallStackEntry, ex);
            }
		}

		/// <summary>
		/// Disables the schedule editing controls. A true argument also disables Save and Delete
		/// All. A false argument enables Save, and enables Delete All only if the user has delete
		/// permission.
		/// </summary>
		private void LockControls(bool btnSaveDisabled)
		{
			string sMethodCallStackEntry = "LockControls()";

			try
			{
				// In template mode the template combo stays enabled so that a template can still
				// be chosen while the schedule is locked.
				if(iTitrateDetoxValue==1 || iTitrateDetoxValue==3 || iTitrateDetoxValue==4)
				{
					cboTitrateDetoxTemplate.Enabled = false;
				}

				cboTitrateUpDownType.Enabled = false;
				grpFixedSchedule.Enabled = false;
				grpCustomSchedule.Enabled = false;
				btnAdd.Enabled = false;
				btnDelete.Enabled = false;
				btnGenerate.Enabled = false;
				btnHoldRestart.Enabled = false;
				grpReasonNotes.Enabled = false;
				cboDoctor.Enabled = false;
				if(btnSaveDisabled)
				{
					btnSaveSchedule.Enabled = false;
					btnDeleteAll.Enabled = false;
				}
				else
				{
					btnSaveSchedule.Enabled = true;
					if(((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission(1, SecurityObjectID))
					{
						btnDeleteAll.Enabled = true;
					}
					else
					{
						btnDeleteAll.Enabled = false;
					}
				}

			}
			catch(TortaraException neta)
            {
                neta.CallStack.Push(CLASS_NAME, sMethodCallStackEntry);
                throw neta;
            }
            catch(Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, sMethodCallStackEntry, sqlEx);
            }
            catch(Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, sMethodCallStackEntry, ex);
            }
		}

		/// <summary>
		/// Disables everything LockControls does, plus the template combo in any mode, the
		/// starting-dose boxes and the show-past checkbox. No permission check is made, so nothing
		/// is re-enabled.
		/// </summary>
		private void LockAllControls()
		{
			string sMethodCallStackEntry = "LockAllControls";

			try
			{
				cboTitrateDetoxTemplate.Enabled = false;

				//TITRATE/CHANGE DOSE BY
				cboTitrateUpDownType.Enabled = false;

				//FIXED SCHEDULE
				grpFixedSchedule.Enabled = false;

				//CUSTOM SCHEDULE
				grpCustomSchedule.Enabled = false;
				btnAdd.Enabled = false;
				btnDelete.Enabled = false;

				//CALCULATE
				btnGenerate.Enabled = false;

				btnHoldRestart.Enabled = false;

				//REASON
				grpReasonNotes.Enabled = false;

				//DOCTOR
				cboDoctor.Enabled = false;


				btnSaveSchedule.Enabled = false;
				btnDeleteAll.Enabled = false;

				txtStartingDose1.Enabled = txtStartingDose2.Enabled = txtStartingDose3.Enabled = txtStartingDose4.Enabled = false;
				chkShowPast.Enabled = false;
			}
			catch (TortaraException neta)
			{
				neta.CallStack.Push(CLASS_NAME, sMethodCallStackEntry);
				throw neta;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, sMethodCallStackEntry, sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, sMethodCallStackEntry, ex);
			}
		}

		private void InitForm()
		{
			string sMethodCallStackEntry = "InitForm()";

			try
			{
				btnRefreshCombo.BackgroundImage = ResourceManagment.GetImage("smallrefresh");

				// Only the patient-based modes make the form respond to patient and dose
				// information; template mode does not.
				if(iTitrateDetoxValue==1 || iTitrateDetoxValue==3 || iTitrateDetoxValue==4)
				{
					IsPatientAware = true;
					IsDoseInfoAware = true;
				}

				iCloseState = 1;
				bIsLoading = true;
				// The code tables are taken from the application object before LoadListsAndCombos
				// runs.
				ctCodeTables = ((App)MainSDIForm.appObject).CodeTables;
				bIsLoading = true;
                LoadListsAndCombos();
                iTitrateDetoxTemplateStatus = 1;
				bIsLoading = false;

				// The combo refresh button is hidden in template mode and shown in every other
				// mode.
				if(iTitrateDetoxValue==2)
				{
					btnRefreshCombo.Visible = false;
				}
				else
				{
					btnRefreshCombo.Visible = true;
				}

				// A patient ID of 0 means no patient is selected. Outside template mode, the
				// show-past option and the starting-dose entries are then disabled.
				if(MainSDIForm.CurrentPatientID == 0 && TitrateDetoxValue != 2) 
				{
					chkShowPast.Enabled = false;
					txtStartingDose1.Enabled = txtStartingDose2.Enabled = txtStartingDose3.Enabled = txtStartingDose4.Enabled = false;
				}

            }
            catch(TortaraException neta)
            {
                neta.CallStack.Push(CLASS_NAME, sMethodCallStackEntry);
                throw neta;
            }
            catch(Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, sMethodCallStackEntry, sqlEx);
            }
            catch(Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, sMethodCallStackEntry, ex);
            }
        }


		#endregion

    }
}
