/*
 * Prepares the pump dispense form before any dose is pumped. InitForm reads oPumpInfo, picks the
 * pump object for its type id, and calls InitPump to load serial settings and the mg-per-ml
 * factor. It then initializes the pump for its connection type, binds the dose grid through
 * InitGrid and fills the per-row Patient ID and Status cells. Last, it sets the status label:
 * SetPumpStatusLabel asks the pump directly, while OpioZing pumps in "All Doses" mode go through
 * an async device status request and OpioSetPumpStatusLabel. Each method tags failures with
 * CLASS_NAME and a method name on a TortaraException, and each rethrows except the completion
 * handler, which shows the error.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading.Tasks;

using Tortara.Framework.Common.Forms;

using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Collections;
using Xceed.Utils.Collections;

using Tortara.Framework.WebAPI;
using Tortara.Framework.Common;
using Microsoft.Data.SqlClient;
using Xceed.Utils.LicenseProvider;
using static Tortara.Framework.WebAPI.Opio.Shared.Enumerators;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Opio.Shared;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.Controls;
using Solsalio.Client.Pump;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Identity.Client;


namespace Solsalio.Client
{
    public partial class PumpDispense : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the form state in a fixed order: pick the pump, close the port, load the port
        /// settings, initialize the pump, bind the grid, then set the status label and buttons. The
        /// grid binding and row counts below need InitGrid to have run first.
        /// </summary>
        private void InitForm()
        {
            string sMethodName = "InitForm()";
            try
            {
                // Pressing Enter anywhere on the form clicks the pump dose button.
                AcceptButton = this.btnPumpDose;

                string sOSVersion = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).OSVersion;
                oCodeTable = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).CodeTables;

                // The serial link uses no flow control, so nothing waits on RTS/CTS or XON/XOFF
                // from the pump.
                commControl.Handshake = Handshake.None;

                // drugTypeCollection is indexed directly by the drug type id, while the dose type
                // is found by matching Id below.
                lblDrugType.Text = MainSDIForm.drugTypeCollection[oPumpInfo.PumpDrugTypeId].description;
                // Single throws when no dose type or more than one has this Id, and the catch
                // blocks wrap that in a TortaraException.
                lblDoseType.Text = MainSDIForm.doseTypeCollection.Where(d => d.Id == oPumpInfo.PumpDoseTypeId).Single().DoseDescription;
                lblPumpName.Text = oPumpInfo.PumpName.ToString();
                lblPumpType.Text = ctCodeTables.GetCodeDescFromID(oPumpInfo.PumpTypeId, 36);

                // Hide these 
                btnBubbleClear.Visible = false;
                btnClearFault.Visible = false;
                // Binds oIPump, the pump object every later call uses, to the instance for this
                // type id. A type id with no case leaves oIPump as it already was.
                switch (oPumpInfo.PumpTypeId)
                {
                    case 1: // IVEK
                        oIPump = oIvekPump;
                        break;
                    case 2: // Scilog
                        oIPump = oSciLogPump;
                        break;
                    case 3://WatsonMarlow
                        oIPump = oWatsonMarlowPump;
                        break;
                    case 5://IVEK Accuvert
                        oIPump = oIvekAccuvertPump;
                        // This type is the only one that shows the bubble-clear and clear-fault
                        // buttons hidden just above.
                        btnBubbleClear.Visible = true;
                        btnClearFault.Visible = true;
                        break;
                    case 6://Thermo F-Lite
                        oIPump = oThermoFisher;
                        break;
                    case 7://OpioZing Pump
                        oIPump = oOpioZingPump;
                        break;
                    case 8://Measure+
                        oIPump = oImeasurePump;
                        // This type is the only one whose completion arrives through an event,
                        // handled by oIPump_PumpCompleatedEvent, instead of through the form's own
                        // dose flow.
                        oIPump.PumpCompleatedEvent += new EventHandler<PumpCompleatedEventArgs>(oIPump_PumpCompleatedEvent);
                        break;
                }

                btnAbort.Visible = false;

                // SerialPort refuses a PortName change while open, so the port is closed before
                // InitPump assigns the name, speed and framing.
                if (commControl.IsOpen)
                {
                    commControl.Close();
                }

                // InitPump must run before Initialize so that a Direct pump gets an already
                // configured commControl.
                InitPump();
                // Remote USB pumps are addressed by serial number and Direct pumps by the local
                // serial port. Any other connection type leaves the pump uninitialized here.
                if (oPumpInfo.ConnectionType == Common.MethEnumerators.PumpConnectionTypes.RemoteUSB)
                {
                    // The same drug-and-dose-type test that InitPump uses picks the first or
                    // second serial number, so the port settings and the device always come from
                    // the same settings set.
                    if ((oPumpInfo.PumpDrugTypeId == AppSettings.Pump1DrugTypeId) && (oPumpInfo.PumpDoseTypeId == AppSettings.Pump1DoseTypeId))
                    {
                        oIPump.Initialize(AppSettings.AutoDoseSerialNumber);
                    }
                    else
                    {
                        oIPump.Initialize(AppSettings.AutoDoseSerialNumber2);
                    }
                }
                else if (oPumpInfo.ConnectionType == Common.MethEnumerators.PumpConnectionTypes.Direct)
                {
                    oIPump.Initialize(commControl, Common.MethEnumerators.PumpModes.Disabled);
                }

                // Cancel is the starting result until some later action changes it.
                meButtonPressed = DialogResult.Cancel;

                FillCurrentDoseBreakdownGrid();
                InitGrid();

                // Binds the dose amount label to the DoseAmount of the current item of the grid's
                // data source, so the label follows the selected dose.
                DoseAmountBinding = new System.Windows.Forms.Binding("Text", grdDetails.DataSource, "DoseAmount");
                lblDoseAmount.DataBindings.Add(DoseAmountBinding);
                // The CurrencyManager comes from the same oSingleDoseCollection the grid is bound
                // to, so its Position is the row the label shows. cm_PositionChanged runs on every
                // move.
                cm = (CurrencyManager)BindingContext[oSingleDoseCollection];
                cm.PositionChanged += new EventHandler(cm_PositionChanged);

                // The dose count is the number of grid rows. With 3 rows the counter reads "1 of
                // 3", and with none it reads "1 of 0".
                NumberofDoses = grdDetails.DataRows.Count;
                lblTotalNumberofDoses.Text = NumberofDoses.ToString();
                lblPumpDose.Text = "1 of " + NumberofDoses.ToString();

                // For each row, resolves the displayed patient id, which is one server lookup per
                // row, and blanks the unbound Status cell that InitGrid added.
                for (int i = 0; i < grdDetails.DataRows.Count; i++)
                {
                    GetDisplayId(i);
                    grdDetails.DataRows[i].Cells["Status"].Value = "";
                }

                // Loads the detail of the current dose only when there are rows and one is
                // selected. iCurrentRow keeps the currency position for the rest of the form.
                if (grdDetails.DataRows.Count > 0 && grdDetails.SelectedRows.Count > 0)
                {
                    iCurrentRow = cm.Position;
                    GetDoseDetail(iCurrentRow);
                }

                // OpioZing pumps in "All Doses" mode report their state from the server, not from
                // the local pump object, and they never offer dose skipping.
                if (oIPump is OpioZingPump && AppSettings.ZingMode == "All Doses")
                {
                    bool isConfiged = AppSettings.ZingIsConfigured;
                    // Without workstation configuration the dose button stays disabled and no
                    // status request is made.
                    if (!isConfiged)
                    {
                        lblPumpStatus.Text = "Check Workstation Settings";
                        lblPumpStatus.ForeColor = Color.Red;
                        btnPumpDose.Enabled = false;
                        btnSkipDosePumping.Visible = false;
                    }
                    else
                    {
                        // The status listener is started before the one-time status request below.
                        RunSignalRStatusListener();

                        DeviceStatusRequest dsr = new DeviceStatusRequest();
                        dsr.ZingId = AppSettings.ZingDeviceID;

                        // Runs the status request on the thread pool so the form does not block.
                        // The continuation uses Invoke because the controls may only be changed on
                        // the UI thread.
                        Task<DeviceStatusDTO> status = Task.Run(() => OpioPumpServiceWrapper.GetDeviceStatus(dsr));
                        status.ContinueWith(t =>
                        {
                            // If InitForm runs on the UI thread, Invoke waits until this method
                            // returns, so the result replaces the "Pump Connecting..." state set
                            // below rather than being overwritten by it.
                            return this.Invoke(new Action(() =>
                            {
                                OpioSetPumpStatusLabel(status.Result.DeviceStatus);
                                // OpioSetPumpStatusLabel sets the label for Ready but does not
                                // enable the button, so Ready enables it here. Any other status
                                // leaves it disabled.
                                if (status.Result.DeviceStatus == DeviceStatus.Ready)
                                {
                                    btnPumpDose.Enabled = true;
                                }
                            }
                            ));
                        });

                        // Shown at once while the request is pending. The dose button stays
                        // disabled until a Ready status arrives.
                        lblPumpStatus.Text = "Pump Connecting...";
                        lblPumpStatus.ForeColor = Color.Red;
                        btnPumpDose.Enabled = false;
                        btnPumpDose.Text = "Start Pumping";
                        btnSkipDosePumping.Visible = false;
                    }
                }
                else
                {
                    // All other pumps report a status synchronously through oIPump. Skipping is
                    // offered only when mbAllowSkippedDoses allows it.
                    SetPumpStatusLabel();
                    btnSkipDosePumping.Visible = mbAllowSkippedDoses;
                }
            }

            catch (TortaraException nex)
            {
                // Adds this class and method to the exception's call stack and passes it on to the
                // caller.
                nex.CallStack.Push(CLASS_NAME, sMethodName);
                throw nex;
            }
            catch (SqlException sqlex)
            {
                // SQL and other exceptions are wrapped so that callers only see TortaraException
                // from this method.
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex);
            }
        }

        /// <summary>
        /// Handles the completion event that only the Measure+ pump subscribes to in InitForm.
        /// Invoke moves the work onto the UI thread and blocks the raising thread until it
        /// finishes.
        /// </summary>
        void oIPump_PumpCompleatedEvent(object sender, Solsalio.Client.Pump.PumpCompleatedEventArgs e)
        {
            string sMethodName = "oIPump_PumpCompleatedEvent";
            try
            {
                this.Invoke((MethodInvoker)(delegate
                {
                    // Closes the progress form when one is open, then records the result with the
                    // dispensed and requested amounts from the event.
                    if (statusForm != null)
                    {
                        statusForm.Close();
                    }
                    DoPostPump(e.DispensedAmount, e.RequestedAmount, true);
                }));
            }
            catch (TortaraException nex)
            {
                // Invoke passes exceptions from the delegate back to here. An event handler has no
                // caller to rethrow to, so errors are shown instead.
                nex.CallStack.Push(CLASS_NAME, sMethodName);
                Error.Show(nex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex));
            }
        }

        /// <summary>
        /// Loads the serial framing, port and speed for Direct pumps, and the mg-per-ml factor for
        /// every pump, from one of two settings sets.
        /// </summary>
        void InitPump()
        {
            string sMethodName = "InitPump";
            try
            {
                // Set standard comm properties  
                StopBits stopbits = StopBits.One;
                // A pump whose drug type and dose type both match the first pump's settings uses
                // the first set. Any other combination uses the second set.
                if ((oPumpInfo.PumpDrugTypeId == AppSettings.Pump1DrugTypeId) && (oPumpInfo.PumpDoseTypeId == AppSettings.Pump1DoseTypeId))
                {
                    // Port settings apply only to Direct connections. Remote USB pumps skip them
                    // but still get the mg-per-ml factor below.
                    if (oPumpInfo.ConnectionType == Common.MethEnumerators.PumpConnectionTypes.Direct)
                    {
                        int nDataBits = int.Parse(AppSettings.DataBits);
                        // A stop-bits value other than 1, 1.5 or 2 leaves StopBits.One in place.
                        // Number strings that fail to parse are wrapped in a TortaraException by
                        // the catch blocks below.
                        double dblStopBits = double.Parse(AppSettings.StopBits);

                        // Exact comparison works because 1, 1.5 and 2 are exact doubles. For
                        // example, "1.5" parses to 1.5 and selects OnePointFive.
                        if (dblStopBits == 1)
                        {
                            stopbits = StopBits.One;
                        }
                        else if (dblStopBits == 1.5)
                        {
                            stopbits = StopBits.OnePointFive;
                        }
                        else if (dblStopBits == 2)
                        {
                            stopbits = StopBits.Two;
                        }

                        // Safe to assign because InitForm closes commControl before calling this
                        // method.
                        commControl.PortName = AppSettings.COMPort;
                        commControl.BaudRate = int.Parse(AppSettings.PumpSpeed);
                        commControl.StopBits = stopbits;
                        commControl.DataBits = (byte)nDataBits;
                    }
                    // The mg-per-ml factor is stored for the form's later dose calculations.
                    mdblMgsperMl = AppSettings.MgPerMl;
                }
                else
                {
                    // Mirrors the first branch using the second settings set, including the same
                    // stop-bits fallback to One.
                    if (oPumpInfo.ConnectionType == Common.MethEnumerators.PumpConnectionTypes.Direct)
                    {
                        int nDataBits = int.Parse(AppSettings.DataBits2);
                        double dblStopBits = double.Parse(AppSettings.StopBits2);

                        if (dblStopBits == 1)
                        {
                            stopbits = StopBits.One;
                        }
                        else if (dblStopBits == 1.5)
                        {
                            stopbits = StopBits.OnePointFive;
                        }
                        else if (dblStopBits == 2)
                        {
                            stopbits = StopBits.Two;
                        }

                        commControl.PortName = AppSettings.COMPort2;
                        commControl.BaudRate = int.Parse(AppSettings.PumpSpeed2);
                        commControl.StopBits = stopbits;
                        commControl.DataBits = (byte)nDataBits;
                    }
                    mdblMgsperMl = AppSettings.MgPerMl2;
                }
            }

            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, sMethodName);
                throw nex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex);
            }
        }

        /// <summary>
        /// Binds oSingleDoseCollection to the grid, hides the internal fields, titles and orders
        /// the visible ones, and adds three unbound columns: Status, Patient ID and MgsRemaining.
        /// </summary>
        private void InitGrid()
        {
            string sMethodName = "InitGrid()";
            try
            {
                // BeginInit and EndInit batch all the column changes into one layout pass.
                grdDetails.BeginInit();
                grdDetails.DataSource = oSingleDoseCollection;

                // columnInfo has 24 slots, indexed like the bound fields. Slots 22 and 23 are not
                // set here and keep default values.
                gridColumnCount = 24;
                columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[gridColumnCount];
                columnInfo[0].columnDBName = "ID";
                columnInfo[0].columnVisible = false;
                columnInfo[1].columnDBName = "TransactionHdrId";
                columnInfo[1].columnVisible = false;
                columnInfo[2].columnDBName = "PatientID";
                columnInfo[2].columnVisible = false;
                columnInfo[2].columnDisplayIndex = 0;
                columnInfo[2].columnLabel = "Patient ID";
                columnInfo[2].columnDisplayWidth = 0;
                columnInfo[4].columnDBName = "DoseDate";
                columnInfo[4].columnVisible = true;
                columnInfo[4].columnDisplayIndex = 2;
                columnInfo[4].columnLabel = "Dose Date";
                columnInfo[4].columnDisplayWidth = 0;
                columnInfo[6].columnDBName = "DosedBy";
                columnInfo[6].columnVisible = false;
                columnInfo[9].columnDBName = "DrugTypeId";
                columnInfo[9].columnVisible = false;
                columnInfo[11].columnDBName = "Void";
                columnInfo[11].columnVisible = false;
                columnInfo[12].columnDBName = "CurrentPhase";
                columnInfo[12].columnVisible = false;
                columnInfo[14].columnDBName = "DosesReturned";
                columnInfo[14].columnVisible = false;
                columnInfo[15].columnDBName = "EmptiesReturned";
                columnInfo[15].columnVisible = false;
                columnInfo[16].columnDBName = "SplitDose";
                columnInfo[16].columnVisible = false;
                columnInfo[18].columnDBName = "ExceptionTypeID";
                columnInfo[18].columnVisible = false;
                columnInfo[5].columnDBName = "TakeOnDate";
                columnInfo[5].columnDisplayIndex = 3;
                columnInfo[5].columnLabel = "Take On Date";
                columnInfo[5].columnVisible = true;
                columnInfo[5].columnDisplayWidth = 0;
                columnInfo[3].columnDBName = "DoseNumber";
                columnInfo[3].columnDisplayIndex = 4;
                columnInfo[3].columnDisplayWidth = 0;
                columnInfo[3].columnLabel = "Dose #";
                columnInfo[3].columnVisible = true;
                columnInfo[7].columnDBName = "DoseAmount";
                columnInfo[7].columnDisplayIndex = 5;
                columnInfo[7].columnLabel = "Dose Amount";
                columnInfo[7].columnVisible = true;
                columnInfo[7].columnDisplayWidth = 0;
                columnInfo[8].columnDBName = "InventoryUnitTypeId";
                columnInfo[8].columnVisible = false;
                columnInfo[10].columnDBName = "PrimaryDoseTypeId";
                columnInfo[10].columnVisible = false;
                columnInfo[20].columnDBName = "SplitInventoryDescription";
                columnInfo[20].columnVisible = false;
                columnInfo[19].columnDBName = "TakeOut";
                columnInfo[19].columnVisible = false;
                columnInfo[13].columnDBName = "SpecialTakeout";
                columnInfo[13].columnVisible = false;
                columnInfo[17].columnDBName = "SkipDose";
                columnInfo[17].columnLabel = "Skip";
                columnInfo[17].columnVisible = false;
                columnInfo[21].columnVisible = false;
                columnInfo[21].columnDBName = "singleDoseAmounts";

                ((GridElement)grdDetails.Columns["ID"]).Visible = false;
                ((GridElement)grdDetails.Columns["TransactionHdrId"]).Visible = false;
                ((GridElement)grdDetails.Columns[21]).Visible = false;
                ((GridElement)grdDetails.Columns["PatientID"]).Visible = false;
                ((GridElement)grdDetails.Columns["DoseDate"]).Visible = true;
                grdDetails.Columns["DoseDate"].Title = "Dose Date";
                ((GridElement)grdDetails.Columns["DoseDate"]).HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
                grdDetails.Columns["DoseDate"].VisibleIndex = 2;
                ((GridElement)grdDetails.Columns["DosedBy"]).Visible = false;
                ((GridElement)grdDetails.Columns["DrugTypeId"]).Visible = false;
                ((GridElement)grdDetails.Columns["Void"]).Visible = false;
                ((GridElement)grdDetails.Columns["CurrentPhase"]).Visible = false;
                ((GridElement)grdDetails.Columns["DosesReturned"]).Visible = false;
                ((GridElement)grdDetails.Columns["EmptiesReturned"]).Visible = false;
                ((GridElement)grdDetails.Columns["SplitDose"]).Visible = false;
                ((GridElement)grdDetails.Columns["ExceptionTypeID"]).Visible = false;
                ((GridElement)grdDetails.Columns["SkipDose"]).Visible = false;
                ((GridElement)grdDetails.Columns["SpecialTakeout"]).Visible = false;
                ((GridElement)grdDetails.Columns["TakeOut"]).Visible = false;
                ((GridElement)grdDetails.Columns["SplitInventoryDescription"]).Visible = false;
                ((GridElement)grdDetails.Columns["PrimaryDoseTypeId"]).Visible = false;
                ((GridElement)grdDetails.Columns["InventoryUnitTypeId"]).Visible = false;
                ((GridElement)grdDetails.Columns["TakeOnDate"]).Visible = true;
                grdDetails.Columns["TakeOnDate"].Title = "Take On Date";
                ((GridElement)grdDetails.Columns["TakeOnDate"]).HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
                grdDetails.Columns["TakeOnDate"].VisibleIndex = 3;
                ((GridElement)grdDetails.Columns["DoseNumber"]).Visible = true;
                grdDetails.Columns["DoseNumber"].Title = "Dose #";
                ((GridElement)grdDetails.Columns["DoseNumber"]).HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
                grdDetails.Columns["DoseNumber"].VisibleIndex = 4;
                ((GridElement)grdDetails.Columns["DoseAmount"]).Visible = true;
                grdDetails.Columns["DoseAmount"].Title = "Dose Amount";
                ((GridElement)grdDetails.Columns["DoseAmount"]).HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
                grdDetails.Columns["DoseAmount"].VisibleIndex = 5;
                ((GridElement)grdDetails.Columns[22]).Visible = false;

                // Status is unbound, so its cells exist only in the grid. InitForm blanks them
                // after this method returns.
                grdDetails.Columns.Add(new Column("Status"));
                ((GridElement)grdDetails.Columns["Status"]).Visible = true;
                grdDetails.Columns["Status"].VisibleIndex = 7;
                grdDetails.Columns["Status"].Width = 172;

                // "Patient ID", with a space, is a separate unbound column for the display id. The
                // bound "PatientID" column holding the numeric id stays hidden.
                grdDetails.Columns.Add(new Column("Patient ID"));
                grdDetails.Columns["Patient ID"].VisibleIndex = 1;
                grdDetails.Columns["Patient ID"].Width = 172;
                ((GridElement)grdDetails.Columns["Patient ID"]).Visible = true;
                grdDetails.Columns["Patient ID"].Title = "Patient ID";


                // MgsRemaining is also unbound and is seeded from DoseAmount once the grid is
                // built.
                grdDetails.Columns.Add(new Column("MgsRemaining"));
                grdDetails.Columns["MgsRemaining"].VisibleIndex = 6;
                ((GridElement)grdDetails.Columns["MgsRemaining"]).HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
                ((GridElement)grdDetails.Columns["MgsRemaining"]).Visible = true;
                grdDetails.Columns["MgsRemaining"].Title = "Mgs Remaining";

                grdDetails.EndInit();

                // Runs after EndInit so that every data row and its new unbound cells exist. A
                // dose amount of 85, for example, starts with "85" remaining. A null DoseAmount
                // throws and is wrapped.
                foreach (Xceed.Grid.DataRow row in grdDetails.DataRows)
                {
                    row.Cells["MgsRemaining"].Value = row.Cells["DoseAmount"].Value.ToString();
                }

            }

            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, sMethodName);
                throw nex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex);
            }
        }

        // Sets the displayed patient id for the dose in the given row
        private void GetDisplayId(int count)
        {
            string sMethodName = "GetDisplayId";
            string sPatientID = "";
            try
            {
                // PatientID must parse as an Int64. A null or non-numeric value throws, and the
                // catch blocks wrap it in a TortaraException.
                long lPatientId = Int64.Parse(grdDetails.DataRows[count].Cells["PatientID"].Value.ToString());
                // Turns the numeric id into the display id through a server call. An empty reply
                // is shown as "N/A".
                sPatientID = Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, lPatientId);
                if (sPatientID == "")
                {
                    sPatientID = "N/A";
                }

                // Writes to the unbound display column, not to the hidden bound PatientID cell it
                // was read from.
                grdDetails.DataRows[count].Cells["Patient ID"].Value = sPatientID;
            }

            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, sMethodName);
                throw nex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex);
            }
        }

        /// <summary>
        /// Detaches the data source and removes every column, including the unbound ones, so
        /// InitGrid must run again before rows or cells are used.
        /// </summary>
        private void ResetGrid()
        {
            string sMethodName = "ResetGrid";
            try
            {
                grdDetails.BeginInit();
                grdDetails.DataSource = null;
                grdDetails.Columns.Clear(); //delete existing columns.
                grdDetails.ReadOnly = false;
                grdDetails.EndInit();
            }

            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, sMethodName);
                throw nex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex);
            }
        }

        /// <summary>
        /// Any status other than Ready, including faults, is shown as busy in red.
        /// </summary>
        private void SetPumpStatusLabel()
        {
            string sMethodName = "SetPumpStatusLabel";
            try
            {
                if (oIPump.GetStatusId() == MethEnumerators.PumpStatuses.Ready)
                {
                    lblPumpStatus.Text = "Pump Ready";
                    lblPumpStatus.ForeColor = Color.Green;
                }
                else
                {
                    lblPumpStatus.Text = "Pump Busy - Please Wait";
                    lblPumpStatus.ForeColor = Color.Red;
                }
            }

            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, sMethodName);
                throw nex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex);
            }
        }

        /// <summary>
        /// Maps a server-reported device status to the label. Error and InProgress disable the dose
        /// button, and Cancelled enables it again. Ready leaves the button as it is, and statuses
        /// not listed change nothing.
        /// </summary>
        private void OpioSetPumpStatusLabel(DeviceStatus status)
        {
            string sMethodName = "SetPumpStatusLabel";
            try
            {
                switch (status)
                {

                    case DeviceStatus.Ready:
                        lblPumpStatus.Text = "Pump Ready";
                        lblPumpStatus.ForeColor = Color.Green;
                        break;
                    case DeviceStatus.Error:
                        lblPumpStatus.Text = "Pump in Error";
                        lblPumpStatus.ForeColor = Color.Red;
                        btnPumpDose.Enabled = false;
                        break;
                    case DeviceStatus.InProgress:
                        lblPumpStatus.Text = "Pump Busy - Please Wait";
                        lblPumpStatus.ForeColor = Color.Red;
                        btnPumpDose.Enabled = false;
                        break;
                    case DeviceStatus.Cancelled:
                        lblPumpStatus.Text = "Dosing Cancelled";
                        lblPumpStatus.ForeColor = Color.Red;
                        btnPumpDose.Enabled = true;
                        break;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, sMethodName);
                throw nex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, sMethodName, ex);
            }
        }
    }
}
