/*
 * Runs the modal dialog for choosing one of up to two configured pumps, connecting to it, and
 * priming, emptying or calibrating it. Display fills the pump list from application settings,
 * builds one driver object per supported pump kind and selects the first entry. That selection
 * raises SelectedIndexChanged, whose handler calls RetrievePumpInfo to reload the pump record into
 * CPumpInfo, point moPump at the matching driver, apply port settings and concentration through
 * InitPump, open the port when required and refresh the status label. The Prime, Empty and
 * Calibration buttons then act on moPump, serialPort1 and dblMgsperMl as the last selection left
 * them, so a selection has to succeed before any of them is meaningful. Calibration dispenses the
 * requested doses, asks for the measured mgs, warns when the difference exceeds a preference
 * threshold, may require a second user's approval and logs the result on the server.
 * Self-calibrating pumps instead repeat a dispense, measure and adjust cycle.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Security.AccessControl;
using System.Security.Principal;
using System.IO.Ports;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Report;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.Forms;
using Solsalio.Client.Pump;
using Solsalio.Common.Forms;

namespace Solsalio.Client
{
    /// <summary>
    /// Summary description for PumpSetup.
    /// </summary>
    public class PumpSetup : System.Windows.Forms.Form
    {
        /// <summary>
        /// Pushed with each method's procedure name onto a TortaraException's call stack, so a
        /// reported error shows the chain of methods in this form it passed through.
        /// </summary>
        private string CLASS_NAME = "PumpSetup";        

        // Form members        
        MainForm _mainForm;
        /// <summary>
        /// Refreshed from the UsePump preference every time Display runs. Display checks it
        /// together with bWorkstationUsePump before loading any pump or creating any driver.
        /// </summary>
        bool bUsePump;
        /// <summary>
        /// No code in this class assigns this field after its initializer. As a result, the UsePump
        /// preference alone decides which branch Display takes.
        /// </summary>
        bool bWorkstationUsePump = true;
        /// <summary>
        /// No code in this class assigns this field, so it holds the enum's zero value for every
        /// selection. It is given to each driver as its Mode and to serial Initialize. It is also
        /// compared with enuOperation to decide whether the port is closed and reopened.
        /// </summary>
        private Solsalio.Common.MethEnumerators.PumpModes _PumpMode;
        /// <summary>
        /// Set once by the constructor. Display reads it to choose the button layout, and
        /// btnCancel_Click reads it to decide whether closing needs a confirmation.
        /// </summary>
        private UtilClasses.Pump.PumpSetupFormMode pumpSetupFormMode;
        /// <summary>
        /// Public so the opener can read it after ShowDialog returns. Calibration sets it to true,
        /// and btnCancel_Click reads it in calibration mode.
        /// </summary>
        public bool CalibrationPerformed;
        /// <summary>
        /// The driver for the current selection. RetrievePumpInfo sets it to one of the six objects
        /// below, never to a new instance. Prime, empty, status, calibration, abort and Dispose all
        /// go through this reference.
        /// </summary>
        private IPump moPump;
        /// <summary>
        /// Each of these driver fields is assigned by CreateOpumpObjects and stays alive for the
        /// life of the form. Switching between the two configured pumps only switches which of them
        /// moPump refers to.
        /// </summary>
        private SciLogPump moSciLogPump;
        private IVEKPump moIVEKPump;
        /// <summary>
        /// Besides being selectable through moPump, this object is called directly by the Clear
        /// Faults and Bubble Clear handlers.
        /// </summary>
        private IVEKAccuvert moIVEKAccuvert;
        private WatsonMarlowPump moWatsonMarlowPump;
        private ThermoFLite moThermoFisher;
        private IMeasure moiMeasurePump;
        /// <summary>
        /// One record object is reused for every selection. Its PumpTypeId, ConnectionType,
        /// CanSelfCalibrate, cycle time and calibration amount describe whichever pump name
        /// RetrieveByName last loaded.
        /// </summary>
        private PumpInfo CPumpInfo;
        private Tortara.Framework.Controls.NStandardCombo cboPumpSelection;
        private Tortara.Framework.Controls.NLabel lnSeperatorLine;
        private Tortara.Framework.Controls.NGroupBox grpPumpSetup;
        private Tortara.Framework.Controls.NLabel lblPumpStatus;
        private Tortara.Framework.Controls.NLabel txtPumpStatus;
        private Tortara.Framework.Controls.NLabel lblCycleTime;
        private Tortara.Framework.Controls.NNumericTextBox txtCycleTime;
        private Tortara.Framework.Controls.NButton btnCalibration;
        private Tortara.Framework.Controls.NButton btnEmpty;
        private Tortara.Framework.Controls.NButton btnPrime;
        private Tortara.Framework.Controls.NButton btnCancel;
        private Tortara.Framework.Controls.NLabel lblPumpSelection1;
        /// <summary>
        /// Belongs to the form's component container. InitializeComponent gives it 115200 baud with
        /// DTR and RTS on, InitPump overwrites the port name, stop bits, data bits and baud rate
        /// for serial pumps, and serial drivers receive it in Initialize.
        /// </summary>
        private System.IO.Ports.SerialPort serialPort1;
        private System.ComponentModel.IContainer components;
        private Tortara.Framework.Controls.NGroupBox grpCalibration;
        private Tortara.Framework.Controls.NLabel lblmgs;
        private Tortara.Framework.Controls.NLabel lblCalibrationAmount;
        private NNumericTextBox txtCalibrationAmount;
        private NNumericTextBox txtCalibrationDoses;
        private NLabel nLabel1;
        private NLabel lblWarning;
        /// <summary>
        /// Concentration of the selected pump in mg per ml. It stays 0 until InitPump runs, and it
        /// feeds SetAllowedDecimals, the 0.5 mg check, CalculateVolume, Dispense and Measured.
        /// </summary>
        private double dblMgsperMl;
        private NButton btnBubbleClear;
        private NButton btnClearFaults;


        #region " Constructors, Destructors, Dispose and InitializeComponents "
        /// <summary>
        /// InitializeComponent is not called here. The controls, MainSDIForm and CPumpInfo
        /// therefore stay null after this constructor, and only the two-argument constructor
        /// produces a form that Display can use.
        /// </summary>
        public PumpSetup()
        {
        }

        public PumpSetup(MainForm mainform, Solsalio.Client.UtilClasses.Pump.PumpSetupFormMode formMode)
        {
            // The controls must exist before anything else in the form touches them, and the later
            // selection depends on the combo box and serial port created here.
            InitializeComponent();
            pumpSetupFormMode = formMode;
            // This has to come before the PumpInfo is created, because that line reads
            // MainSDIForm.Server.
            MainSDIForm = mainform;
            // The PumpInfo is created once and refilled on each pump selection by RetrieveByName.
            CPumpInfo = new PumpInfo(MainSDIForm.Server);
        }

        /// <summary>
        /// One object per supported pump type is created up front. RetrievePumpInfo later points
        /// moPump at one of them by PumpTypeId.
        /// </summary>
        private void CreateOpumpObjects()
        {
            string PROCEDURE_NAME = "CreateOpumpObjects";

            // TortaraExceptions are rethrown with this frame added. SqlException and every other
            // exception are wrapped in a new TortaraException with an empty message, so callers of
            // this method receive only TortaraException. The same pattern is repeated in the other
            // helper methods of this form.
            try
            {
                // All six drivers share the main form's server, user id and machine name. Each
                // Display call builds a fresh set and overwrites the fields, so any driver that
                // moPump held earlier is no longer referenced by them.
                moIVEKPump = new IVEKPump(MainSDIForm.Server, MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName);
                moSciLogPump = new SciLogPump(MainSDIForm.Server, MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName);
                moWatsonMarlowPump = new WatsonMarlowPump(MainSDIForm.Server, MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName);
                moIVEKAccuvert = new IVEKAccuvert(MainSDIForm.Server, MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName);
                moThermoFisher = new ThermoFLite(MainSDIForm.Server, MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName);
                moiMeasurePump = new IMeasure(MainSDIForm.Server, MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
        }

        /// <summary>
        /// Loads the configured pumps and shows the dialog modally. The pump objects exist only if
        /// both the UsePump preference and the workstation flag are set.
        /// </summary>
        public void Display(params object[] args)
        {
            string PROCEDURE_NAME = "Display";

            try
            {
                // This is read on every Display call, so a preference change takes effect the next
                // time the dialog is opened.
                bUsePump = MainSDIForm.appObject.Preferences.GetBoolPreference("UsePump");
                if (bUsePump && bWorkstationUsePump)
                {
                    // The list and the drivers must both exist before SelectedIndex is set below,
                    // because the selection handler immediately uses the combo text and the driver
                    // fields. Names are appended without clearing the list, so calling Display
                    // twice on one form lists them twice.
                    LoadPumpInfo();
                    CreateOpumpObjects();

                    // Setting SelectedIndex fires SelectedIndexChanged, which runs
                    // RetrievePumpInfo. With no configured pump names, no pump object is ever
                    // chosen.
                    if (cboPumpSelection.Items.Count > 0)
                    {
                        cboPumpSelection.SelectedIndex = 0;
                        // The warning text is set only after the selection has run, and only when
                        // at least one pump is listed.
                        CheckForPumpCalibrationNeed();
                        // Setup mode leaves the buttons as SetPumpStatusLabel set them during the
                        // selection. Calibration mode forces Calibration, Prime and Empty on
                        // whatever that status check decided. It also disables the Accuvert-only
                        // buttons and relabels Cancel as Close, while the button keeps its Cancel
                        // dialog result.
                        switch (pumpSetupFormMode)
                        {
                            case UtilClasses.Pump.PumpSetupFormMode.enuPumpSetup:
                                break;
                            case UtilClasses.Pump.PumpSetupFormMode.enuPumpCalibration:
                                btnBubbleClear.Enabled = false;
                                btnCalibration.Enabled = true;
                                btnCancel.Enabled = true;
                                btnCancel.Text = "Close";
                                btnClearFaults.Enabled = false;
                                btnEmpty.Enabled = true;
                                btnPrime.Enabled = true;
                                this.Text = "Pump Calibration";
                                break;
                        }
                    }
                }
                else
                {
                    // On this path no drivers are created and moPump stays null. The three action
                    // buttons are disabled so that none of their handlers can reach the pump.
                    txtPumpStatus.Text = "Pump is not configured.";
                    btnCalibration.Enabled = false;
                    btnPrime.Enabled = false;
                    btnEmpty.Enabled = false;
                }

                // Before RetrievePumpInfo has run, PumpTypeId holds whatever the new PumpInfo
                // defaults to, so visibility may only be right after a selection.
                if (CPumpInfo.PumpTypeId == 5)
                {
                    btnBubbleClear.Visible = true;
                    btnClearFaults.Visible = true;
                }
                else
                {
                    btnBubbleClear.Visible = false;
                    btnClearFaults.Visible = false;
                }

                // Blocks until the dialog closes, so Display returns only after the user has
                // finished with the form.
                ShowDialog();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }

        }

        /// <summary>
        /// The pump is disposed before the port it may be using, and the port is closed and
        /// disposed even when no container exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Pump and port cleanup runs only for an explicit Dispose, not from a finalizer.
            // base.Dispose runs in both cases.
            if (disposing)
            {
                if (moPump != null)
                {
                    // Only the driver currently held by moPump is disposed here. The other driver
                    // objects are not reached by this method.
                    moPump.Dispose(disposing);
                }

                // Close is called before the container is disposed, so the port is shut even when
                // components is null.
                this.serialPort1.Close();

                if (components != null)
                {
                    if (this.serialPort1.IsOpen)
                        this.serialPort1.Close();
                    components.Dispose();
                }
                this.serialPort1.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion " Constructors, Destructors, Dispose and InitializeComponents "

        #region " Properties "

        /// <summary>
        /// The main form supplies the server connection and the application object, meaning user,
        /// machine, site, preferences and help menu items, that every method here reads.
        /// </summary>
        protected MainForm MainSDIForm
        {
            get { return _mainForm; }
            set { _mainForm = value; }
        }

        #endregion " Properties "

        #region " Methods "

        /// <summary>
        /// Pump1 is always listed before Pump2, so index 0, which Display selects, is Pump1 when it
        /// is enabled and named.
        /// </summary>
        private void LoadPumpInfo()
        {
            string PROCEDURE_NAME = "LoadPumpInfo";
            string Pumpname = "";

            try
            {
                // Each slot is added only when it is enabled and its name is not empty. If Pump1
                // is skipped, Pump2 becomes index 0. If both are skipped, the list stays empty and
                // Display selects nothing.
                if (AppSettings.UsePump1)
                {
                    Pumpname = AppSettings.Pump1Name;
                    if (Pumpname.Length > 0)
                    {
                        cboPumpSelection.Items.Add(Pumpname);
                    }
                }

                if (AppSettings.UsePump2)
                {
                    Pumpname = AppSettings.Pump2Name;
                    if (Pumpname.Length > 0)
                    {
                        cboPumpSelection.Items.Add(Pumpname);
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
        }

        /// <summary>
        /// Copies one slot's connection settings onto serialPort1 and its concentration into
        /// dblMgsperMl. The slot is chosen by comparing the combo text with the Pump1 name. LAN
        /// pumps receive only the concentration and decimal rule, and the port is left untouched.
        /// </summary>
        private void InitPump()
        {
            string PROCEDURE_NAME = "InitPump";
            string portName = "";
            int speed = 0;
            int dataBits = 0;
            string parity = "";
            double StopBits1;
            System.IO.Ports.StopBits sBits1 = System.IO.Ports.StopBits.One;

            try
            {
                // The selection is matched by name. Any pump that is not Pump1, including a Pump2
                // that shares its name, takes the Pump2 settings.
                if (AppSettings.Pump1Name == cboPumpSelection.Text.ToString())
                {
                    switch (CPumpInfo.ConnectionType)
                    {
                        case Solsalio.Common.MethEnumerators.PumpConnectionTypes.enuSerial:
                            portName = AppSettings.COMPort;
                            // Int32.Parse and Double.Parse throw on an empty or non-numeric
                            // setting. The catch below wraps the error, and the selection handler
                            // then displays it.
                            speed = Int32.Parse(AppSettings.PumpSpeed);
                            dataBits = Int32.Parse(AppSettings.DataBits);
                            parity = AppSettings.Parity;
                            StopBits1 = Double.Parse(AppSettings.StopBits);
                            // A stop-bits value other than 1, 1.5 or 2 keeps the default of One.
                            if (StopBits1 == 1)
                            {
                                sBits1 = System.IO.Ports.StopBits.One;
                            }
                            else if (StopBits1 == 1.5)
                            {
                                sBits1 = System.IO.Ports.StopBits.OnePointFive;
                            }
                            else if (StopBits1 == 2)
                            {
                                sBits1 = System.IO.Ports.StopBits.Two;
                            }
                            // The parity text is read but no branch applies it, so the port keeps
                            // its existing Parity.
                            if (parity == "None")
                            {
                            }
                            else if (parity == "Even")
                            {
                            }
                            else if (parity == "Odd")
                            {
                            }
                            else if (parity == "Mark")
                            {
                            }
                            else if (parity == "Space")
                            {
                            }
                            serialPort1.PortName = portName;
                            serialPort1.StopBits = sBits1;
                            // DataBits is cast through byte, so a configured value above 255 wraps
                            // before SerialPort validates it.
                            serialPort1.DataBits = (byte)dataBits;
                            // This replaces the designer's 115200 default, so the configured
                            // PumpSpeed is the rate the serial driver sees.
                            serialPort1.BaudRate = speed;
                            break;
                        case Solsalio.Common.MethEnumerators.PumpConnectionTypes.enuLan:
                            break;
                    }

                    // Concentration in mg per ml for Pump1. It drives the decimal rules, the 0.5
                    // mg check and the volume math.
                    dblMgsperMl = AppSettings.MgPerMl;
                }
                else
                {
                    switch (CPumpInfo.ConnectionType)
                    {
                        case Solsalio.Common.MethEnumerators.PumpConnectionTypes.enuSerial:
                            // This mirrors the Pump1 branch field for field, reading the settings
                            // that carry the 2 suffix.
                            portName = AppSettings.COMPort2;
                            speed = Int32.Parse(AppSettings.PumpSpeed2);
                            dataBits = Int32.Parse(AppSettings.DataBits2);
                            parity = AppSettings.Parity2;
                            StopBits1 = Double.Parse(AppSettings.StopBits2);
                            if (StopBits1 == 1)
                            {
                                sBits1 = System.IO.Ports.StopBits.One;
                            }
                            else if (StopBits1 == 1.5)
                            {
                                sBits1 = System.IO.Ports.StopBits.OnePointFive;
                            }
                            else if (StopBits1 == 2)
                            {
                                sBits1 = System.IO.Ports.StopBits.Two;
                            }
                            if (parity == "None")
                            {
                            }
                            else if (parity == "Even")
                            {
                            }
                            else if (parity == "Odd")
                            {
                            }
                            else if (parity == "Mark")
                            {
                            }
                            else if (parity == "Space")
                            {
                            }
                            serialPort1.PortName = portName;
                            serialPort1.StopBits = sBits1;
                            serialPort1.DataBits = (byte)dataBits;
                            serialPort1.BaudRate = speed;
                            break;
                        case Solsalio.Common.MethEnumerators.PumpConnectionTypes.enuLan:
                            break;
                    }

                    dblMgsperMl = AppSettings.MgPerMl2;
                }
                // Runs for both slots and both connection types, so the amount box format always
                // matches the concentration just loaded.
                SetAllowedDecimals();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
        }

        /// <summary>
        /// Switches the calibration amount box between one-decimal and whole-number input according
        /// to dblMgsperMl.
        /// </summary>
        private void SetAllowedDecimals()
        {
            string PROCEDURE_NAME = "SetAllowedDecimals";

            try
            {
                // Concentrations 5 and 1 allow one decimal place in the calibration amount. Every
                // other concentration forces whole numbers, so this runs after dblMgsperMl is set
                // in InitPump.
                if (dblMgsperMl == 5 || dblMgsperMl == 1)
                {
                    txtCalibrationAmount.NumericTextBoxType = NNumericTextBox.NumType.enuDecimal;
                    txtCalibrationAmount.NumberOfDecimalDigits = 1;
                }
                else
                {
                    // The designer creates the box as decimal with one digit. Until a selection
                    // runs this method, the box therefore accepts one decimal place whatever the
                    // concentration.
                    txtCalibrationAmount.NumberOfDecimalDigits = 0;
                    txtCalibrationAmount.NumericTextBoxType = NNumericTextBox.NumType.Integer;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
        }

        /// <summary>
        /// Performs the full refresh for a newly selected pump. It loads the record, picks the
        /// driver, fills the cycle time and amount boxes, sets up the connection and updates the
        /// status and Accuvert buttons. Later actions depend on every step here completing.
        /// </summary>
        private void RetrievePumpInfo()
        {
            string PROCEDURE_NAME = "RetrievePumpInfo";

            try
            {
                // With DropDownList style, the text is empty only when no item is selected, so the
                // refresh is skipped until a pump is chosen.
                if (cboPumpSelection.Text.Length > 0)
                {
                    // Refills the shared record by pump name. Everything after this line,
                    // including the driver choice and the connection type, reads the values just
                    // loaded.
                    CPumpInfo.RetrieveByName(cboPumpSelection.Text, MainSDIForm.appObject.Preferences);

                    // The cycle time from the pump record overwrites anything typed earlier, so
                    // switching pumps discards manual edits.
                    txtCycleTime.Text = CPumpInfo.PumpCycleTime.ToString(); // Cycle Time                    
                    
                    // Type ids 4 and 7 have no case, so moPump keeps its previous pump, or stays
                    // null the first time and fails at the Mode assignment below.
                    switch (CPumpInfo.PumpTypeId)
                    {
                        case 1: // IVEK
                            moPump = moIVEKPump;
                            break;
                        case 2: // Sci Log 
                            moPump = moSciLogPump;
                            
                            break;
                        case 3: // Watson Marlow
                            moPump = moWatsonMarlowPump;
                            break;                        
                        case 5: // IVEKAccuvert
                            moPump = moIVEKAccuvert;
                            break;
                        case 6: // Thermofisher
                            // The Thermo pump object is shared by both configured pumps, so its
                            // pump number is set on every selection to match the chosen name.
                            moPump = moThermoFisher;

                            if (cboPumpSelection.Text == (Solsalio.Common.Forms.AppSettings.Pump1Name))
                            {
                                moPump.SetPumpNumber(1);
                            }
                            else if (cboPumpSelection.Text == (Solsalio.Common.Forms.AppSettings.Pump2Name))
                            {
                                moPump.SetPumpNumber(2);
                            } 
                            break;
                        case 8: // IMeasure
                            moPump = moiMeasurePump;
                            break;

                    }

                    // Mode must be set before Initialize, because the serial path also passes
                    // _PumpMode to the pump.
                    moPump.Mode = _PumpMode;

                    // Self-calibrating pumps take their dose count from whatever the disabled box
                    // already holds, which is 1 unless something changed it earlier.
                    if (CPumpInfo.CanSelfCalibrate == true)
                    {
                        txtCalibrationDoses.Enabled = false;
                    }
                    else
                    {
                        txtCalibrationDoses.Enabled = true;
                    }

                    // The record's calibration amount replaces the box contents. The format rule
                    // for the box is applied afterwards by InitPump through SetAllowedDecimals.
                    txtCalibrationAmount.Text = (CPumpInfo.PumpCalibrationAmount).ToString(); // Calibration amount

                    // A port left open from an earlier selection is closed before InitPump changes
                    // its settings. SerialPort refuses a PortName change while open. DoEvents lets
                    // the close finish before reconfiguring.
                    if (serialPort1.IsOpen == true && _PumpMode == Solsalio.Common.MethEnumerators.PumpModes.enuOperation) // Close if already open but in operation mode. for accuvert pump
                    {
                        serialPort1.Close();
                        System.Windows.Forms.Application.DoEvents();
                    }
                    
                    // Reads the serial settings and concentration for the selected pump. This must
                    // precede Initialize and the port open below.
                    this.InitPump();

                    // LAN drivers are initialized with the AutoDose serial number of the matching
                    // slot. Serial drivers get the configured port and the mode. A connection type
                    // that is neither gets no Initialize call.
                    if (CPumpInfo.ConnectionType == Solsalio.Common.MethEnumerators.PumpConnectionTypes.enuLan)
                    {
                        if (Solsalio.Common.Forms.AppSettings.Pump1Name == cboPumpSelection.Text.ToString())
                        {
                            moPump.Initialize(Solsalio.Common.Forms.AppSettings.AutoDoseSerialNumber);
                        }
                        else
                        {
                            moPump.Initialize(Solsalio.Common.Forms.AppSettings.AutoDoseSerialNumber2);
                        }

                    }
                    else
                    {
                        if (CPumpInfo.ConnectionType == Solsalio.Common.MethEnumerators.PumpConnectionTypes.enuSerial)
                        {
                            moPump.Initialize(this.serialPort1, _PumpMode);
                        }
                    }

                    if (CPumpInfo.ConnectionType == Solsalio.Common.MethEnumerators.PumpConnectionTypes.enuSerial)
                    {
                        // The port is opened only in operation mode, after the configured
                        // PumpTimingDelay pause.
                        if ((serialPort1.IsOpen == false) && (_PumpMode == Solsalio.Common.MethEnumerators.PumpModes.enuOperation))
                        {
                            System.Windows.Forms.Application.DoEvents();
                            Solsalio.Common.Common.PauseMilliSeconds((long)Convert.ToInt32(Solsalio.Common.Forms.AppSettings.PumpTimingDelay));
                            this.serialPort1.Open();
                        }
                    }
                    // This runs after the port may have been opened, so the IsOpen check inside it
                    // sees the final port state for this selection.
                    SetPumpStatusLabel();

                    // CPumpInfo is created in the constructor and is never null here. The check
                    // only mirrors the visibility logic in Display.
                    if (CPumpInfo != null)
                    {
                        if (CPumpInfo.PumpTypeId == 5)
                        {
                            btnBubbleClear.Visible = true;
                            btnClearFaults.Visible = true;
                        }
                        else
                        {
                            btnBubbleClear.Visible = false;
                            btnClearFaults.Visible = false;
                        }
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
        }

        #endregion " Methods "

        #region " Event Handlers "

        /// <summary>
        /// Wired to SelectedIndexChanged despite its name. Errors are shown in a dialog rather than
        /// rethrown, so a failed refresh leaves the form open with whatever part of the selection
        /// had already been applied.
        /// </summary>
        private void cboPumpSelection_TextChanged(object sender, System.EventArgs e)
        {
            string PROCEDURE_NAME = "cboPumpSelection_TextChanged";

            try
            {
                // Every selection change, including the programmatic one in Display, goes through
                // this call.
                this.RetrievePumpInfo();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                Tortara.Framework.Common.Error.Show(NetEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx));
            }
            catch (System.Exception Ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex));
            }
        }

        #endregion " Event Handlers "

        #region " Windows Form Designer generated code "
        /// <summary>
        /// Builds the controls. The values the logic relies on are: the pump combo is DropDownList;
        /// the dose box is integer with a range of 0 to 10000 and default 1; the amount box is
        /// decimal with one digit; the cycle time box is integer with a range of 1 to 99; the
        /// serial port belongs to components; Cancel is the form's CancelButton with
        /// DialogResult.Cancel, so Escape also runs btnCancel_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Solsalio.Client.PumpSetup));
            this.cboPumpSelection = new Tortara.Framework.Controls.NStandardCombo();
            this.lnSeperatorLine = new Tortara.Framework.Controls.NLabel();
            this.grpPumpSetup = new Tortara.Framework.Controls.NGroupBox();
            this.grpCalibration = new Tortara.Framework.Controls.NGroupBox();
            this.txtCalibrationDoses = new NNumericTextBox();
            this.nLabel1 = new NLabel();
            this.txtCalibrationAmount = new NNumericTextBox();
            this.lblmgs = new Tortara.Framework.Controls.NLabel();
            this.lblCalibrationAmount = new Tortara.Framework.Controls.NLabel();
            this.txtCycleTime = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblCycleTime = new Tortara.Framework.Controls.NLabel();
            this.txtPumpStatus = new Tortara.Framework.Controls.NLabel();
            this.lblPumpStatus = new Tortara.Framework.Controls.NLabel();
            this.btnCalibration = new Tortara.Framework.Controls.NButton();
            this.btnEmpty = new Tortara.Framework.Controls.NButton();
            this.btnPrime = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.lblPumpSelection1 = new Tortara.Framework.Controls.NLabel();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.lblWarning = new NLabel();
            this.btnBubbleClear = new Tortara.Framework.Controls.NButton();
            this.btnClearFaults = new Tortara.Framework.Controls.NButton();
            this.grpPumpSetup.SuspendLayout();
            this.grpCalibration.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboPumpSelection
            // 
            this.cboPumpSelection.AssociatedLabel = null;
            this.cboPumpSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPumpSelection.FormattingEnabled = true;
            this.cboPumpSelection.IsDirty = false;
            this.cboPumpSelection.Location = new System.Drawing.Point(106, 7);
            this.cboPumpSelection.Name = "cboPumpSelection";
            this.cboPumpSelection.Required = false;
            this.cboPumpSelection.Size = new System.Drawing.Size(392, 21);
            this.cboPumpSelection.TabIndex = 0;
            this.cboPumpSelection.SelectedIndexChanged += new System.EventHandler(this.cboPumpSelection_TextChanged);
            // 
            // lnSeperatorLine
            // 
            this.lnSeperatorLine.AssociatedLabel = null;
            this.lnSeperatorLine.BackColor = System.Drawing.Color.SlateGray;
            this.lnSeperatorLine.IsDataLabel = false;
            this.lnSeperatorLine.Location = new System.Drawing.Point(6, 32);
            this.lnSeperatorLine.Name = "lnSeperatorLine";
            this.lnSeperatorLine.Required = false;
            this.lnSeperatorLine.Size = new System.Drawing.Size(493, 2);
            this.lnSeperatorLine.TabIndex = 2;
            // 
            // grpPumpSetup
            // 
            this.grpPumpSetup.AssociatedLabel = null;
            this.grpPumpSetup.CanGrowHorizontally = false;
            this.grpPumpSetup.CanGrowVertically = false;
            this.grpPumpSetup.Controls.Add(this.grpCalibration);
            this.grpPumpSetup.Controls.Add(this.txtCycleTime);
            this.grpPumpSetup.Controls.Add(this.lblCycleTime);
            this.grpPumpSetup.Controls.Add(this.txtPumpStatus);
            this.grpPumpSetup.Controls.Add(this.lblPumpStatus);
            this.grpPumpSetup.FixedHeight = 0D;
            this.grpPumpSetup.FixedWidth = 0D;
            this.grpPumpSetup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpPumpSetup.HeightFactor = 1D;
            this.grpPumpSetup.Location = new System.Drawing.Point(9, 41);
            this.grpPumpSetup.Name = "grpPumpSetup";
            this.grpPumpSetup.Required = false;
            this.grpPumpSetup.Size = new System.Drawing.Size(489, 77);
            this.grpPumpSetup.TabIndex = 3;
            this.grpPumpSetup.TabStop = false;
            this.grpPumpSetup.Text = "Pump Setup";
            this.grpPumpSetup.WidthFactor = 1D;
            // 
            // grpCalibration
            // 
            this.grpCalibration.AssociatedLabel = null;
            this.grpCalibration.CanGrowHorizontally = false;
            this.grpCalibration.CanGrowVertically = false;
            this.grpCalibration.Controls.Add(this.txtCalibrationDoses);
            this.grpCalibration.Controls.Add(this.nLabel1);
            this.grpCalibration.Controls.Add(this.txtCalibrationAmount);
            this.grpCalibration.Controls.Add(this.lblmgs);
            this.grpCalibration.Controls.Add(this.lblCalibrationAmount);
            this.grpCalibration.FixedHeight = 0D;
            this.grpCalibration.FixedWidth = 0D;
            this.grpCalibration.HeightFactor = 1D;
            this.grpCalibration.Location = new System.Drawing.Point(129, 34);
            this.grpCalibration.Name = "grpCalibration";
            this.grpCalibration.Required = false;
            this.grpCalibration.Size = new System.Drawing.Size(226, 38);
            this.grpCalibration.TabIndex = 3;
            this.grpCalibration.TabStop = false;
            this.grpCalibration.Text = "Calibration";
            this.grpCalibration.WidthFactor = 1D;
            // 
            // txtCalibrationDoses
            // 
            this.txtCalibrationDoses.AllowNegative = false;
            this.txtCalibrationDoses.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCalibrationDoses.AssociatedLabel = null;
            this.txtCalibrationDoses.ForceDecimals = false;
            this.txtCalibrationDoses.HiddenText = "";
            this.txtCalibrationDoses.IsDirty = false;
            this.txtCalibrationDoses.Location = new System.Drawing.Point(148, 14);
            this.txtCalibrationDoses.MaxValue = 10000;
            this.txtCalibrationDoses.MinValue = 0;
            this.txtCalibrationDoses.Name = "txtCalibrationDoses";
            this.txtCalibrationDoses.NumberOfDecimalDigits = 2;
            this.txtCalibrationDoses.NumericTextBoxType = NNumericTextBox.NumType.Integer;
            this.txtCalibrationDoses.Required = false;
            this.txtCalibrationDoses.ShowCutCopyPasteContextMenu = false;
            this.txtCalibrationDoses.Size = new System.Drawing.Size(26, 19);
            this.txtCalibrationDoses.TabIndex = 9;
            this.txtCalibrationDoses.Text = "1";
            this.txtCalibrationDoses.UnderlineYOffset = 0;
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(176, 17);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(44, 15);
            this.nLabel1.TabIndex = 10;
            this.nLabel1.Text = "dose(s)";
            // 
            // txtCalibrationAmount
            // 
            this.txtCalibrationAmount.AllowNegative = false;
            this.txtCalibrationAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCalibrationAmount.AssociatedLabel = null;
            this.txtCalibrationAmount.ForceDecimals = false;
            this.txtCalibrationAmount.HiddenText = "";
            this.txtCalibrationAmount.IsDirty = false;
            this.txtCalibrationAmount.Location = new System.Drawing.Point(61, 14);
            this.txtCalibrationAmount.MaxValue = 10000;
            this.txtCalibrationAmount.MinValue = 0;
            this.txtCalibrationAmount.Name = "txtCalibrationAmount";
            this.txtCalibrationAmount.NumberOfDecimalDigits = 1;
            this.txtCalibrationAmount.NumericTextBoxType = NNumericTextBox.NumType.enuDecimal;
            this.txtCalibrationAmount.Required = false;
            this.txtCalibrationAmount.ShowCutCopyPasteContextMenu = false;
            this.txtCalibrationAmount.Size = new System.Drawing.Size(33, 19);
            this.txtCalibrationAmount.TabIndex = 6;
            this.txtCalibrationAmount.UnderlineYOffset = 0;
            // 
            // lblmgs
            // 
            this.lblmgs.AssociatedLabel = null;
            this.lblmgs.IsDataLabel = false;
            this.lblmgs.Location = new System.Drawing.Point(97, 17);
            this.lblmgs.Name = "lblmgs";
            this.lblmgs.Required = false;
            this.lblmgs.Size = new System.Drawing.Size(45, 15);
            this.lblmgs.TabIndex = 8;
            this.lblmgs.Text = "mgs.   X   ";
            // 
            // lblCalibrationAmount
            // 
            this.lblCalibrationAmount.AssociatedLabel = null;
            this.lblCalibrationAmount.IsDataLabel = false;
            this.lblCalibrationAmount.Location = new System.Drawing.Point(9, 17);
            this.lblCalibrationAmount.Name = "lblCalibrationAmount";
            this.lblCalibrationAmount.Required = false;
            this.lblCalibrationAmount.Size = new System.Drawing.Size(52, 15);
            this.lblCalibrationAmount.TabIndex = 7;
            this.lblCalibrationAmount.Text = "Amount:";
            // 
            // txtCycleTime
            // 
            this.txtCycleTime.AllowNegative = false;
            this.txtCycleTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtCycleTime.AssociatedLabel = null;
            this.txtCycleTime.ForceDecimals = false;
            this.txtCycleTime.HiddenText = "";
            this.txtCycleTime.IsDirty = false;
            this.txtCycleTime.Location = new System.Drawing.Point(79, 48);
            this.txtCycleTime.MaxValue = 99;
            this.txtCycleTime.MinValue = 1;
            this.txtCycleTime.Name = "txtCycleTime";
            this.txtCycleTime.NumberOfDecimalDigits = 2;
            this.txtCycleTime.NumericTextBoxType = NNumericTextBox.NumType.Integer;
            this.txtCycleTime.Required = false;
            this.txtCycleTime.ShowCutCopyPasteContextMenu = false;
            this.txtCycleTime.Size = new System.Drawing.Size(32, 19);
            this.txtCycleTime.TabIndex = 1;
            this.txtCycleTime.UnderlineYOffset = 0;
            // 
            // lblCycleTime
            // 
            this.lblCycleTime.AssociatedLabel = null;
            this.lblCycleTime.IsDataLabel = false;
            this.lblCycleTime.Location = new System.Drawing.Point(9, 51);
            this.lblCycleTime.Name = "lblCycleTime";
            this.lblCycleTime.Required = false;
            this.lblCycleTime.Size = new System.Drawing.Size(64, 13);
            this.lblCycleTime.TabIndex = 2;
            this.lblCycleTime.Text = "Cycle Time:";
            // 
            // txtPumpStatus
            // 
            this.txtPumpStatus.AssociatedLabel = null;
            this.txtPumpStatus.IsDataLabel = false;
            this.txtPumpStatus.Location = new System.Drawing.Point(78, 16);
            this.txtPumpStatus.Name = "txtPumpStatus";
            this.txtPumpStatus.Required = false;
            this.txtPumpStatus.Size = new System.Drawing.Size(206, 15);
            this.txtPumpStatus.TabIndex = 1;
            this.txtPumpStatus.Text = "Pump Not Found";
            // 
            // lblPumpStatus
            // 
            this.lblPumpStatus.AssociatedLabel = null;
            this.lblPumpStatus.IsDataLabel = false;
            this.lblPumpStatus.Location = new System.Drawing.Point(6, 16);
            this.lblPumpStatus.Name = "lblPumpStatus";
            this.lblPumpStatus.Required = false;
            this.lblPumpStatus.Size = new System.Drawing.Size(73, 14);
            this.lblPumpStatus.TabIndex = 0;
            this.lblPumpStatus.Text = "Pump Status:";
            // 
            // btnCalibration
            // 
            this.btnCalibration.AssociatedLabel = null;
            this.btnCalibration.AssociatedMenuName = null;
            this.btnCalibration.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
            this.btnCalibration.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCalibration.Location = new System.Drawing.Point(7, 136);
            this.btnCalibration.Name = "btnCalibration";
            this.btnCalibration.Required = false;
            this.btnCalibration.Size = new System.Drawing.Size(81, 23);
            this.btnCalibration.TabIndex = 4;
            this.btnCalibration.Text = "Ca&libration Test";
            this.btnCalibration.Click += new System.EventHandler(this.btnCalibration_Click);
            // 
            // btnEmpty
            // 
            this.btnEmpty.AssociatedLabel = null;
            this.btnEmpty.AssociatedMenuName = null;
            this.btnEmpty.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
            this.btnEmpty.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEmpty.Location = new System.Drawing.Point(262, 136);
            this.btnEmpty.Name = "btnEmpty";
            this.btnEmpty.Required = false;
            this.btnEmpty.Size = new System.Drawing.Size(75, 23);
            this.btnEmpty.TabIndex = 5;
            this.btnEmpty.Text = "&Empty";
            this.btnEmpty.Click += new System.EventHandler(this.btnEmpty_Click);
            // 
            // btnPrime
            // 
            this.btnPrime.AssociatedLabel = null;
            this.btnPrime.AssociatedMenuName = null;
            this.btnPrime.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
            this.btnPrime.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPrime.Location = new System.Drawing.Point(343, 136);
            this.btnPrime.Name = "btnPrime";
            this.btnPrime.Required = false;
            this.btnPrime.Size = new System.Drawing.Size(75, 23);
            this.btnPrime.TabIndex = 6;
            this.btnPrime.Text = "&Prime";
            this.btnPrime.Click += new System.EventHandler(this.btnPrime_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(424, 136);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblPumpSelection1
            // 
            this.lblPumpSelection1.AssociatedLabel = null;
            this.lblPumpSelection1.IsDataLabel = false;
            this.lblPumpSelection1.Location = new System.Drawing.Point(15, 10);
            this.lblPumpSelection1.Name = "lblPumpSelection1";
            this.lblPumpSelection1.Required = false;
            this.lblPumpSelection1.Size = new System.Drawing.Size(90, 13);
            this.lblPumpSelection1.TabIndex = 8;
            this.lblPumpSelection1.Text = "Pump Selection:";
            // 
            // serialPort1
            // 
            this.serialPort1.BaudRate = 115200;
            this.serialPort1.DtrEnable = true;
            this.serialPort1.RtsEnable = true;
            // 
            // lblWarning
            // 
            this.lblWarning.AssociatedLabel = null;
            this.lblWarning.ForeColor = System.Drawing.Color.Red;
            this.lblWarning.IsDataLabel = false;
            this.lblWarning.Location = new System.Drawing.Point(9, 119);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Required = false;
            this.lblWarning.Size = new System.Drawing.Size(363, 14);
            this.lblWarning.TabIndex = 4;
            // 
            // btnBubbleClear
            // 
            this.btnBubbleClear.AssociatedLabel = null;
            this.btnBubbleClear.AssociatedMenuName = null;
            this.btnBubbleClear.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
            this.btnBubbleClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBubbleClear.Location = new System.Drawing.Point(100, 136);
            this.btnBubbleClear.Name = "btnBubbleClear";
            this.btnBubbleClear.Required = false;
            this.btnBubbleClear.Size = new System.Drawing.Size(75, 23);
            this.btnBubbleClear.TabIndex = 9;
            this.btnBubbleClear.Text = "Bubble Clear";
            this.btnBubbleClear.Click += new System.EventHandler(this.btnBubbleClear_Click);
            // 
            // btnClearFaults
            // 
            this.btnClearFaults.AssociatedLabel = null;
            this.btnClearFaults.AssociatedMenuName = null;
            this.btnClearFaults.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
            this.btnClearFaults.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClearFaults.Location = new System.Drawing.Point(181, 136);
            this.btnClearFaults.Name = "btnClearFaults";
            this.btnClearFaults.Required = false;
            this.btnClearFaults.Size = new System.Drawing.Size(75, 23);
            this.btnClearFaults.TabIndex = 10;
            this.btnClearFaults.Text = "Clear Faults";
            this.btnClearFaults.Click += new System.EventHandler(this.btnClearFaults_Click);
            // 
            // PumpSetup
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(510, 166);
            this.Controls.Add(this.btnClearFaults);
            this.Controls.Add(this.btnBubbleClear);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.lblPumpSelection1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPrime);
            this.Controls.Add(this.btnEmpty);
            this.Controls.Add(this.btnCalibration);
            this.Controls.Add(this.grpPumpSetup);
            this.Controls.Add(this.lnSeperatorLine);
            this.Controls.Add(this.cboPumpSelection);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PumpSetup";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pump Setup";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.PumpSetup_HelpButtonClicked);
            this.grpPumpSetup.ResumeLayout(false);
            this.grpCalibration.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Shows a wait cursor while priming. Errors are displayed rather than thrown, and the
        /// finally block restores the default cursor on every path.
        /// </summary>
        private void btnPrime_Click(object sender, System.EventArgs e)
        {
            string PROCEDURE_NAME = "btnPrime_Click";

            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                PrimePump();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                Tortara.Framework.Common.Error.Show(NetEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx));
            }
            catch (System.Exception Ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex));
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Refreshes the status label, then sends a prime command using the cycle time from the
        /// box. An empty box sends nothing.
        /// </summary>
        private void PrimePump()
        {
            string PROCEDURE_NAME = "PrimePump";

            try
            {
                // An empty cycle time does nothing. The value is sent as a whole number because
                // the box is integer-only, in the range 1 to 99.
                if (txtCycleTime.Text.Length > 0)
                {
                    // The status check runs before the command, so the label shows the pump state
                    // before the prime, not after it.
                    SetPumpStatusLabel();
                    // Convert.ToInt32 throws on text that is not a whole number. The error is
                    // wrapped and shown by btnPrime_Click.
                    moPump.Prime((long)(Convert.ToInt32(txtCycleTime.Text)));
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
        }

        /// <summary>
        /// Calibrate, prime and empty are enabled only when the pump reports Available and is
        /// reachable, meaning an open serial port or a LAN connection. A busy pump leaves the
        /// buttons as they were.
        /// </summary>
        private void SetPumpStatusLabel()
        {
            string PROCEDURE_NAME = "SetPumpStatusLabel";

            try
            {
                // When moPump is null, this call throws and the error is wrapped like any other.
                // Callers therefore need a completed selection first.
                if (moPump.GetStatusId() == Solsalio.Common.MethEnumerators.PumpStatuses.Available)
                {
                    txtPumpStatus.Text = "Pump Ready";
                    txtPumpStatus.ForeColor = System.Drawing.Color.Green;
                    
                    // Serial pumps in setup mode may never have their port opened by
                    // RetrievePumpInfo, and in that case the action buttons stay disabled.
                    if (serialPort1.IsOpen || CPumpInfo.ConnectionType==Solsalio.Common.MethEnumerators.PumpConnectionTypes.enuLan)
                    {
                        btnCalibration.Enabled = true;
                        btnPrime.Enabled = true;
                        btnEmpty.Enabled = true;
                    }
                    else
                    {
                        btnCalibration.Enabled = false;
                        btnPrime.Enabled = false;
                        btnEmpty.Enabled = false;
                    }
                }
                else
                {
                    txtPumpStatus.Text = "Pump Busy - Please Wait";
                    txtPumpStatus.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
        }

        /// <summary>
        /// Same flow as PrimePump, but sends an empty command with the cycle time from the box. An
        /// empty box sends nothing.
        /// </summary>
        private void EmptyPump()
        {
            string PROCEDURE_NAME = "EmptyPump";

            try
            {
                if (txtCycleTime.Text.Length > 0)
                {
                    SetPumpStatusLabel();
                    // The cycle time is passed as a long. What the driver does with the count is
                    // decided by the selected pump object.
                    moPump.EmptyPump((long)(Convert.ToInt32(txtCycleTime.Text)));
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
        }

        /// <summary>
        /// Shows a wait cursor around EmptyPump, displays errors instead of rethrowing them, and
        /// restores the cursor in finally.
        /// </summary>
        private void btnEmpty_Click(object sender, System.EventArgs e)
        {
            string PROCEDURE_NAME = "btnEmpty_Click";

            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                this.EmptyPump();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                Tortara.Framework.Common.Error.Show(NetEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx));
            }
            catch (System.Exception Ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex));
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Runs for the Cancel or Close button and, because it is the form's CancelButton, for the
        /// Escape key.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            string PROCEDURE_NAME = "btnCancel_Click";

            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // In calibration mode, closing without a calibration run needs an explicit Yes.
                if (pumpSetupFormMode == UtilClasses.Pump.PumpSetupFormMode.enuPumpCalibration && CalibrationPerformed == false)
                {
                    DialogResult result = MessageBox.Show("Pump Calibration has not been performed. Are you sure you want to close?", "", MessageBoxButtons.YesNo);
                    // Any answer other than Yes leaves this handler without calling CloseForm.
                    if (result == DialogResult.Yes)
                    {
                        CloseForm();
                    }
                }
                else
                {
                    CloseForm();                    
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                Tortara.Framework.Common.Error.Show(NetEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx));
            }
            catch (System.Exception Ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex));
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Shuts down the pump connection when needed, then closes the form. Only an open port gets
        /// an abort and close. LAN pumps and unopened ports go straight to Close.
        /// </summary>
        private void CloseForm()
        {
            string PROCEDURE_NAME = "CloseForm";
            try
            {
                // With the port open, any running pump command is aborted before the port closes.
                // A failure shows a message and leaves the form open.
                if (this.serialPort1.IsOpen)
                {
                    try
                    {
                        // The abort is sent while the port is still open. If Abort or Close
                        // throws, the message is shown and this.Close is skipped.
                        moPump.Abort();
                        this.serialPort1.Close();
                        this.Close();

                    }
                    catch (System.Exception excep)
                    {
                        MessageBox.Show(this, String.Format("Device Close Error:\r\n{0}", excep.Message), "Device Chat", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                else
                {
                    // No abort is sent on this path, including for LAN pumps, whose running
                    // commands are left to the driver.
                    this.Close();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
        }        

        /// <summary>
        /// Unlike Prime and Empty, no wait cursor is set here, because Calibration shows its own
        /// prompts and status forms.
        /// </summary>
        private void btnCalibration_Click(object sender, System.EventArgs e)
        {
            string PROCEDURE_NAME = "btnCalibration_Click";

            try
            {
                // Calibration needs a selected pump, since moPump and the concentration come from
                // that selection.
                if (cboPumpSelection.SelectedIndex != -1)
                {
                    // Errors from anywhere in the calibration flow, including the validation and
                    // log steps it calls, reach this handler and are shown in a dialog.
                    Calibration();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                Tortara.Framework.Common.Error.Show(NetEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx));
            }
            catch (System.Exception Ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex));
            }
        }

        /// <summary>
        /// Sets the warning under the pump group once, when Display opens the dialog. Later
        /// selections do not change it.
        /// </summary>
        private void CheckForPumpCalibrationNeed()
        {
            string PROCEDURE_NAME = "CheckForPumpCalibrationNeed";

            try
            {
                
                // The warning label text depends only on this setting, not on the pump's actual
                // calibration state.
                if (AppSettings.PromptForCalibrationOnPumpSetup)
                {
                    lblWarning.Text = "Attention: After priming you should calibrate your pump.";
                }
                else
                {
                    lblWarning.Text = "";
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
        }

        /// <summary>
        /// Checks the amount against the concentration, asks the user to prepare, converts the
        /// amount to a volume and then takes one of two paths. It either hands off to the
        /// self-calibration loop or dispenses the doses and asks for a single measurement.
        /// </summary>
        private void Calibration()
        {
            string PROCEDURE_NAME = "Calibration";

            // Stays 0 when passed to RunPumpForCalibration. RunPump computes its own wait for each
            // dose.
            long pause = 0;
            long PumpRate = 0;
            double dblVolume = 0;
            double pdblCalibrationAmount = 0;
            try
            {
                // Set before any prompt, so just opening the calibration flow, even if it is then
                // cancelled, counts as performed when closing in calibration mode.
                CalibrationPerformed = true;

                // An empty dose count is treated as one dose, both for the message total and for
                // the loop count.
                if (txtCalibrationDoses.Text.Length == 0)
                {
                    txtCalibrationDoses.Text = "1";
                }

                // TryParse leaves PumpRate at 0 on failure, and the zero is caught by the fallback
                // further down.
                long.TryParse(AppSettings.PumpRate, out PumpRate);

                string msg = "Please put your measuring instrument under the pump dispensing nozzle "
                                        + "and press the OK Button. "
                                        + Convert.ToString(Convert.ToDouble(txtCalibrationAmount.Text)
                                        * (Convert.ToInt32(txtCalibrationDoses.Text)))
                                        + " total mgs. will be dispensed.";

                // Stays true for every concentration except 5, so only that concentration can
                // block the test here.
                bool validForSelectedDose = true;

                // At a concentration of 5 the amount must be a multiple of 0.5, so 2.5 passes and
                // 2.3 is rejected. No other concentration gets this check.
                if (dblMgsperMl == 5)
                {
                    // The modulo is taken on a double. Entries limited to one decimal digit, such
                    // as 1.5 or 2.0, give an exact 0 here.
                    if (Convert.ToDouble(txtCalibrationAmount.Text) % .5 != 0)
                    {
                        validForSelectedDose = false;
                    }
                }

                if (validForSelectedDose)
                {
                    // Closing the message box with its title bar button also returns Cancel, so
                    // only OK goes on to dispensing.
                    if (MessageBox.Show(msg, "Prepare for Calibration Test", MessageBoxButtons.OKCancel) != DialogResult.Cancel)
                    {

                        pdblCalibrationAmount = 0;

                        // A missing, unparsable or non-positive PumpRate setting falls back to
                        // 112. The value must stay above zero because it is the divisor in the
                        // wait calculation below.
                        if (PumpRate <= 0)
                        {
                            PumpRate = 112;
                        }

                        // The amount is read from the box again here, and this value drives the
                        // volume, the status text and the self-calibration comparison.
                        pdblCalibrationAmount = Convert.ToDouble(txtCalibrationAmount.Text);
                        // The driver turns mg into the volume to dispense at the current
                        // concentration. The same volume sets the wait after each dose.
                        dblVolume = moPump.CalculateVolume(pdblCalibrationAmount, dblMgsperMl);
                        // Self-calibrating pumps go through the measure-and-auto-adjust loop.
                        // Other pumps just dispense and log one measurement. The dose box is
                        // disabled for self-calibrating pumps, so its value is whatever was last
                        // entered.
                        if (CPumpInfo.CanSelfCalibrate == true)
                        {
                            // The pause passed here is 0 and the message is empty. RunPump
                            // recomputes the pause, and the message parameter is not read by
                            // RunPumpForCalibration.
                            RunPumpForCalibration(dblVolume, pdblCalibrationAmount, pause, PumpRate, "");
                        }
                        else
                        {
                            // Each dose clears the pump's input buffer before dispensing. A modal
                            // StatusForm then holds for the computed pause before the next dose is
                            // sent.
                            for (int i = 0; i < Convert.ToInt16(txtCalibrationDoses.Text); i++)
                            {
                                // The loop condition parses the dose box again on each pass. Text
                                // that is not a number between 0 and 32767 makes Convert.ToInt16
                                // throw and stops the run.
                                moPump.ClearInputBuffer();
                                moPump.Dispense(dblVolume, dblMgsperMl);

                                // Worked example of the dispense wait: PumpRate 112 and volume 2
                                // give 6000 / 112 = 53 (integer division, since PumpRate is a
                                // long), then 53 * 2.12 = 112.36, truncated to 112. The 6% pad on
                                // volume lengthens the wait, but the integer division drops the
                                // fraction before the multiply.
                                pause = (long)(6000 / PumpRate * (dblVolume * 1.06));

                                msg = "Pumping Dose " + Convert.ToString(i + 1) + " of " + txtCalibrationDoses.Text
                                                      + " (" + pdblCalibrationAmount.ToString() + " mgs.)  Please wait...";

                                // A new status form is created and disposed for each dose, so no
                                // window outlives its dose.
                                StatusForm statusform = new StatusForm();

                                statusform.Display(msg, pause);
                                statusform.Dispose();
                                // Lets the form repaint and process queued messages before the
                                // next dose starts.
                                System.Windows.Forms.Application.DoEvents();
                            }

                            // One measurement is taken for all doses. It is compared against the
                            // total dispensed.
                            CreateInputFormForValidation();
                        }
                    }
                }
                else
                {
                    // Nothing has been dispensed at this point, but CalibrationPerformed is
                    // already true.
                    MessageBox.Show("The decimal value you have entered is not valid for the current concentration. Please enter an increment of .5mg", "Invalid calibration amount");
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
        }

        /// <summary>
        /// Asks for the measured total after the dispense loop, warns when it is out of tolerance,
        /// requests approval when configured and logs the result. With no try block of its own,
        /// errors propagate to Calibration, which wraps them.
        /// </summary>
        private void CreateInputFormForValidation()
        {
            Input frminput = new Input();
            // A cancelled input dialog skips the warning, validation and logging, so nothing is
            // recorded for that run.
            if (frminput.Display("Please enter the measured (pumped) value in mgs.:", null, "Enter Actual mgs. Pumped", true))
            {
                double pdblactualamt = 0;
                // An empty entry records 0 as the actual amount. This path does not reject zero,
                // unlike RunPumpForCalibration.
                if (frminput.InputValue != "")
                {
                    pdblactualamt = Convert.ToDouble(frminput.InputValue);
                }
                // The per-dose amount is read again from the box and is the value sent to the log
                // and to validation.
                double pdblcalibrationamt = Convert.ToDouble(txtCalibrationAmount.Text);
                // The combo text is captured on the UI thread before the task starts, because
                // WinForms controls must not be read from the worker thread.
                string pumpSelection = cboPumpSelection.Text;                    

                // Example for the difference below: an amount of 2.5, 4 doses and a measured 9.0
                // give |9.0 - 10| = 1.0, which is then compared with this preference.
                int maxDiff = MainSDIForm.appObject.Preferences.GetIntPreference("MaxCalibrationAmountDifference");
                // The difference is taken against the total dispensed, which is the amount in the
                // text box times the number of doses.
                double difference = System.Math.Abs(Convert.ToDouble(pdblactualamt) - (pdblcalibrationamt * Convert.ToInt32(txtCalibrationDoses.Text)));

                // The tolerance warning is shown before validation and logging, and shown even if
                // validation is later refused.
                CheckMaxDiffWarning(maxDiff, difference);
                if (ValidatePumpCalibration(pdblcalibrationamt))
                {
                    // The log insert runs on a worker task, but .Result blocks the UI thread until
                    // it finishes. Any exception surfaces here wrapped in an AggregateException.
                    _ = Task.Run(() =>
                    {
                        // Logs the site, machine, user, the per-dose amount from the box, the
                        // measured value the user typed, the pump name and a trailing 0. The
                        // measured value covers all doses, while the amount is for a single dose.
                        return RemoteDataAccessServiceWrapper.GetOutputParameterValues("pump_calibration_log_insert_p",
                            MainSDIForm.appObject.SiteID, MainSDIForm.appObject.MachineName, MainSDIForm.appObject.UserID, pdblcalibrationamt,
                            pdblactualamt, pumpSelection, 0);
                    }).Result;
                    
                }
                else
                {
                    MessageBox.Show("Calibration Canceled Due to Validation.", "Calibration Canceled");
                }
            }
        }

        /// <summary>
        /// Returns whether the calibration may be recorded. When the preference is on, a second
        /// user must approve through a validation dialog that shows the given amount.
        /// </summary>
        private bool ValidatePumpCalibration(double calibrationAmt)
        {
            string PROCEDURE_NAME = "ValidatePumpCalibration";
            try
            {
                // The preference decides whether a second user must approve. If it is off,
                // calibration is always accepted.
                if (MainSDIForm.appObject.Preferences.GetBoolPreference("SecondaryValidationForCalibration"))
                {
                    // The message ends with the amount formatted as, for example, 2.5mg. The using
                    // block disposes the dialog on every return path.
                    using (Solsalio.Common.Forms.BaseValidationForm validator = new Solsalio.Common.Forms.BaseValidationForm("Confirm Dosing", false,
                                            MainSDIForm.appObject.UserID, Solsalio.Common.Common.GetUserDisplayIDFromActualID(MainSDIForm.Server,
                                                                            MainSDIForm.appObject.UserID), 58,
                                            "A second user is required to validate the entered pump calibration amount." + " " + string.Format("{0}mg", calibrationAmt),
                                            MainSDIForm.Server, MainSDIForm.appObject, 12))
                    {
                        DialogResult rslt = validator.ShowDialog();
                        // Both an OK dialog result and a Valid outcome are required. Closing the
                        // dialog any other way counts as a refusal.
                        if (rslt != DialogResult.OK || validator.validationResult != Tortara.Framework.Remote.Shared.Enumerators.ValidationResults.Valid)
                        {
                            return (false);
                        }
                        else
                        {
                            // The success box is shown only when a second user approved. With the
                            // preference off, true is returned without any message.
                            MessageBox.Show("Validation Complete.", "Validation Success");
                            return (true);
                        }
                    }
                }
                else
                {
                    return (true);
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
        }

        /// <summary>
        /// The dispense, measure and validate cycle for pumps that can self-calibrate. When the
        /// reading disagrees with the requested volume, the pump is recalibrated and the cycle
        /// repeats.
        /// </summary>
        private void RunPumpForCalibration(double pdDispenseVolume, double pdblCalibrationAmount, long Pause, long PumpRate, string message)
        {
            // Each call dispenses, asks for a reading, then validates, logs and warns. When the
            // volumes differ it recalibrates and calls itself again, so every repeat dispenses the
            // doses afresh.
            string PROCEDURE_NAME = "RunPumpForCalibration";

            try
            {
                // Dispensing happens before the input dialog opens, so even a run the user cancels
                // at the prompt has already pumped.
                RunPump(pdDispenseVolume, pdblCalibrationAmount, Pause, PumpRate);
                double pdblactualamt = 0;

                Input frminput = new Input();
                if (frminput.Display("Please enter the measured (pumped) value in mgs.:", null, "Enter Actual mgs. Pumped", true, true))
                {
                    // An empty entry ends the cycle without any message, validation or log record.
                    if (frminput.InputValue != "")
                    {
                        pdblactualamt = Convert.ToDouble(frminput.InputValue);

                        int maxDiff = MainSDIForm.appObject.Preferences.GetIntPreference("MaxCalibrationAmountDifference");
                        // The difference is taken against the single requested amount, not
                        // multiplied by the dose count. Example: 10 requested and 9.2 measured
                        // gives 0.8.
                        double difference = System.Math.Abs(Convert.ToDouble(pdblactualamt) - pdblCalibrationAmount);

                        // A zero reading is refused before any validation, logging or
                        // recalibration.
                        if (pdblactualamt != 0)
                        {
                            // The second user validates the measured amount here. In
                            // CreateInputFormForValidation, the requested amount is passed
                            // instead.
                            if (ValidatePumpCalibration(pdblactualamt))
                            {
                                // The logged calibration amount is read from the box again rather
                                // than taken from the parameter.
                                double pdblcalibrationamt = Convert.ToDouble(txtCalibrationAmount.Text);
                                string pumpSelection = cboPumpSelection.Text;

                                _ = Task.Run(() =>
                                {
                                    return RemoteDataAccessServiceWrapper.GetOutputParameterValues("pump_calibration_log_insert_p",
                                        MainSDIForm.appObject.SiteID, MainSDIForm.appObject.MachineName, MainSDIForm.appObject.UserID, pdblcalibrationamt,
                                        pdblactualamt, pumpSelection, 0);
                                }).Result;

                                // The warning comes after the log write on this path, so the entry
                                // is recorded even if the difference exceeds the threshold.
                                CheckMaxDiffWarning(maxDiff, difference);

                                // Converts the measured mgs back into a volume at the same
                                // concentration, so it can be compared with the volume that was
                                // dispensed.
                                double expectedAmount = moPump.CalculateVolume(pdblactualamt, dblMgsperMl);
                                // This is an exact double comparison, so any difference between
                                // the dispensed volume and the volume computed from the measured
                                // mgs triggers recalibration. Example: 10 mg requested and 10
                                // measured yields equal volumes; 9.9 measured does not.
                                if (pdDispenseVolume != expectedAmount && frminput.DialogResult != DialogResult.Cancel)
                                {
                                    DialogResult result = MessageBox.Show("The actual amount measured was outside of the required tolerance. " +
                                                            "The pump will now attempt to auto calibrate. Please put your measuring instrument under the pump dispensing nozzle " +
                                                            "and press the OK Button. "
                                                            + Convert.ToString(Convert.ToDouble(txtCalibrationAmount.Text) * (Convert.ToInt32(txtCalibrationDoses.Text)))
                                                            + " total mgs. will be dispensed.", "Pumped volume out of tolerance", MessageBoxButtons.OKCancel);

                                    // Cancel here ends the cycle without any success or failure
                                    // message. The log entry for this reading has already been
                                    // written.
                                    if (result != DialogResult.Cancel)
                                    {
                                        // The value returned by Measured is persisted only for
                                        // pump type 6. Other types receive the measurement but
                                        // nothing is saved here.
                                        double newMicrosteps = moPump.Measured(expectedAmount, dblMgsperMl);
                                        if (CPumpInfo.PumpTypeId == 6)
                                        {
                                            UpdatePumpMicrostepConstant(newMicrosteps);
                                        }
                                        // Recurses after recalibrating, so the dispense, measure
                                        // and validate cycle repeats. It stops only when the
                                        // volumes match, the user cancels, the entry is empty or
                                        // 0, or validation fails.
                                        RunPumpForCalibration(pdDispenseVolume, pdblCalibrationAmount, Pause, PumpRate, "");
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("Measured amount matches amount requested. Pump calibrated successfully", "Pump Calibrated Successfully");
                                }
                            }
                            else
                            {
                                MessageBox.Show("Calibration canceled due to validation.", "Calibration Canceled.");
                            }
                        }
                        else
                        {
                            MessageBox.Show("Measured amount cannot be 0!");
                        }
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
        }

        /// <summary>
        /// Only shows a warning. It returns nothing and blocks nothing, so logging and validation
        /// continue whatever the difference.
        /// </summary>
        private void CheckMaxDiffWarning(int maxDiff, double difference)
        {
            string PROCEDURE_NAME = "CheckMaxDiffWarning";
            try
            {
                // A MaxCalibrationAmountDifference of 0 turns the warning off entirely. Example:
                // with maxDiff 2, a difference of 2.5 mg warns and a difference of 2 does not.
                if(maxDiff != 0)
                {
                    if (difference > maxDiff)
                    {
                        MessageBox.Show("WARNING: The measured amount has a difference of " + difference.ToString() + "mgs. This is more than the system threshold of "
                                  + maxDiff.ToString() + "mgs. Please DO NOT DISPENSE doses to patients until this difference has been resolved!", "Notice!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
        }

        /// <summary>
        /// Saves the value that Measured returned as a workstation setting for this machine, then
        /// reloads the client settings. Errors from this method carry the procedure name
        /// UpdatePumpStrokeConstant.
        /// </summary>
        private void UpdatePumpMicrostepConstant(double mlPerMicroStep)
        {
            string PROCEDURE_NAME = "UpdatePumpStrokeConstant";
            try
            {
                // Blocks the UI thread on .Result until the workstation setting is saved. The
                // returned object is disposed immediately because only the side effect is needed.
                using (Task.Run(() =>
                {
                    // The value is stored against the current machine name, so it applies only to
                    // this workstation.
                    return RemoteDataAccessServiceWrapper.GetData("common_save_client_setting_workstation_value_p",
                    false, 57, MainSDIForm.appObject.MachineName, null, mlPerMicroStep);
                }).Result) { }

                // Reloads the client settings so the saved constant takes effect for later
                // dispensing in this session.
                Tortara.Framework.Common.Forms.ClientSettings.LoadSettingsFromDB();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
        }

        /// <summary>
        /// Dispenses the number of doses in the dose box, waiting a computed time after each one.
        /// Convert.ToInt16 throws if the box holds more than 32767 or is empty.
        /// </summary>
        private void RunPump(double pdDispenseVolume, double pdblCalibrationAmount, long Pause, long PumpRate)
        {
            // Dispenses the current dose count of the given volume, showing a status form that
            // waits the computed time after each dose.
            string PROCEDURE_NAME = "";
            string msg = "";
            try
            {
                // PumpRate is a divisor inside the loop. Calibration raises any value of 0 or
                // below to 112 before calling, so a long division by zero cannot happen on that
                // path.
                for (int i = 0; i < Convert.ToInt16(txtCalibrationDoses.Text); i++)
                            {
                                moPump.ClearInputBuffer();
                                moPump.Dispense(pdDispenseVolume, dblMgsperMl);

                                // Same wait formula as the non-self-calibrating loop in
                                // Calibration. The incoming Pause argument is always overwritten
                                // here, so the value the caller passes has no effect on the wait.
                                Pause = (long)(6000 / PumpRate * (pdDispenseVolume * 1.06));

                                msg = "Pumping Dose " + Convert.ToString(i + 1) + " of " + txtCalibrationDoses.Text
                                                        + " (" + pdblCalibrationAmount.ToString() + " mgs.)  Please wait...";

                                StatusForm statusform = new StatusForm();

                                statusform.Display(msg, Pause);
                                statusform.Dispose();
                                // Lets the form repaint between doses, as the matching loop in
                                // Calibration does.
                                System.Windows.Forms.Application.DoEvents();
                            }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
        }

        /// <summary>
        /// Opens the help popup using the partial help URL stored on one of the application's menu
        /// items. Errors are shown rather than thrown.
        /// </summary>
        private void PumpSetup_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string PROCEDURE_NAME = "PumpSetup_HelpButtonClicked";

            try
            {
                MainSDIForm.ShowHelpPopUpDialog("Help For Pump Setup", MainSDIForm.appObject.MenuItemCollection[66L].PartialHelpURL.ToString());
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                Tortara.Framework.Common.Error.Show(NetEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx));
            }
            catch (System.Exception Ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex));
            }
        }

        /// <summary>
        /// Calls the Accuvert driver directly rather than through moPump. The type check uses the
        /// record from the last selection.
        /// </summary>
        private void btnClearFaults_Click(object sender, EventArgs e)
        {
            string PROCEDURE_NAME = "btnClearFaults_Click";
            try
            {
                // Only the Accuvert, type 5, supports fault and bubble clearing. The buttons are
                // also hidden for other types.
                if (CPumpInfo.PumpTypeId == 5)
                {
                    moIVEKAccuvert.ClearFaults();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                Tortara.Framework.Common.Error.Show(NetEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx));
            }
            catch (System.Exception Ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex));
            }
        }

        private void btnBubbleClear_Click(object sender, EventArgs e)
        {
            string PROCEDURE_NAME = "btnBubbleClear_Click";
            try
            {
                if (CPumpInfo.PumpTypeId == 5)
                {
                    // The same direct call pattern as Clear Faults. Any other pump type makes the
                    // click do nothing.
                    moIVEKAccuvert.BubbleClear();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                Tortara.Framework.Common.Error.Show(NetEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx));
            }
            catch (System.Exception Ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex));
            }
        }

        /// <summary>
        /// Asks a second user to approve the calibration when the preference is on, and otherwise
        /// returns true. No caller appears in this file.
        /// </summary>
        private bool CanCalibrate()
        {
            string PROCEDURE_NAME = "CanCalibrate";
            try
            {
                if (MainSDIForm.appObject.Preferences.GetBoolPreference("SecondaryValidationForCalibration"))
                {
                    using (Solsalio.Common.Forms.BaseValidationForm validator = new Solsalio.Common.Forms.BaseValidationForm("Validate Calibration", false,
                                            MainSDIForm.appObject.UserID, MainSDIForm.appObject.UserDisplayID, 58,
                                            "Please have a second user validate this pump calibration.",
                                            MainSDIForm.Server, MainSDIForm.appObject, 12))
                    {
                        DialogResult rslt = validator.ShowDialog();
                        // As in ValidatePumpCalibration, closing the dialog without an OK result
                        // or a Valid outcome counts as a refusal.
                        if (rslt != DialogResult.OK || validator.validationResult != Tortara.Framework.Remote.Shared.Enumerators.ValidationResults.Valid)
                        {
                            return (false);
                        }
                        else
                        {
                            return (true);
                        }
                    }
                }
                else
                {
                    return (true);
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (System.Exception Ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
        }
    }
}
