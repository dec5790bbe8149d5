/*
 * A Windows Forms dialog for dispensing doses through a pump, with controls for dose details, live
 * pump status, a progress bar, signature capture and action buttons such as pump, skip, abort and
 * finish. Its fields hold the dose collections being worked through, the pump in use (one
 * interface reference plus one field per concrete pump type), signature data and the progress of a
 * SignalR-based dosing session. The constructor records where the form was opened from and the
 * optional in-house label choice before either initialization routine runs. Dispose releases the
 * component container and, for one pump type in one configured mode, stops the hub connection.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO.Ports;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Client.Pump;
using Tortara.Framework.Common;
using Tortara.Framework.Forms;
using Tortara.Framework.Scanning;
using Tortara.Framework.Controls;
using ExceptionManager = Tortara.Framework.ExceptionManagement.ExceptionManager;
using Microsoft.AspNetCore.SignalR.Client;
using Topaz;
using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Opio.Shared;
using System.Drawing.Printing;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.Common.Forms;
using Xceed.Grid;
using Tortara.Framework.WebAPI.Shared;
using Xceed.SmartUI.Controls.Editor;

namespace Solsalio.Client
{
    public partial class PumpDispense : System.Windows.Forms.Form
    {
        /// <summary>
        /// Grid row templates and Tortara/WinForms controls making up the layout: the dispense info
        /// group, current status panel with progress bar, the bottom button bar, the signature
        /// panel and the details grid.
        /// </summary>
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private System.ComponentModel.IContainer components;
        private Tortara.Framework.Controls.NPanel pnlMain;
        private Tortara.Framework.Controls.NGroupBox grpDispenseInfo;
        private Tortara.Framework.Controls.NLabel lblPumpLocation1;
        private Tortara.Framework.Controls.NLabel lblDoseType1;
        private Tortara.Framework.Controls.NLabel lblPumpType1;
        private Tortara.Framework.Controls.NLabel lblTotalNumberofDoses1;
        private Tortara.Framework.Controls.NLabel lblPumpName1;
        private Tortara.Framework.Controls.NLabel lblDrugType1;
        private Tortara.Framework.Controls.NPanel pnlCurrentStatus;
        private Tortara.Framework.Controls.NGroupBox grpCurrentStatus;
        private System.Windows.Forms.ProgressBar pbPumpProgress;
        private Tortara.Framework.Controls.NLabel lblPump;
        private Tortara.Framework.Controls.NLabel lblProgressBar;
        private Tortara.Framework.Controls.NLabel lblPumpStatus;
        private Tortara.Framework.Controls.NLabel lblDoseAmount;
        private Tortara.Framework.Controls.NLabel lblDAmt;
        private Tortara.Framework.Controls.NLabel lblPDose;
        private Tortara.Framework.Controls.NLabel lblPumpDose;
        private Tortara.Framework.Controls.NPanel pnlBottom;
        private Tortara.Framework.Controls.NButton btnFinished;
        private Tortara.Framework.Controls.NButton btnSkipDosePumping;
        private Tortara.Framework.Controls.NButton btnAbort;
        private Tortara.Framework.Controls.NButton btnPumpDose;
        private Tortara.Framework.Controls.NButton btnCancel;
        private Tortara.Framework.Controls.NPanel pnlSignature;
        private Tortara.Framework.Controls.NNicePanel pnlDetails;
        private Tortara.Framework.Controls.NPanel pnlGrid;
        private Tortara.Framework.Controls.NPanel pnlGridTop;
        private Tortara.Framework.Controls.NLabel lblDrugType;
        private Tortara.Framework.Controls.NLabel lblDoseType;
        private Tortara.Framework.Controls.NLabel lblPumpType;
        private Tortara.Framework.Controls.NLabel lblPumpName;
        private Tortara.Framework.Controls.NLabel lblTotalNumberofDoses;
        private Tortara.Framework.Controls.NGrid grdDetails;
        private Xceed.Grid.DataRow dataRow1;
        private Xceed.Grid.GroupByRow groupByRow2;
        private Xceed.Grid.ColumnManagerRow columnManagerRow2;
        private Tortara.Framework.Controls.NLabel lblCurrentStatus;
        private Tortara.Framework.Controls.NPictureBox picPumpLocation;
        private Tortara.Framework.Controls.NLabel lblPatientSignature;
        private System.Windows.Forms.Timer Timer;
        private Tortara.Framework.Controls.NLabel lblSignal;
        private System.Windows.Forms.Binding DoseAmountBinding;
        private Tortara.Framework.Common.Forms.SigPadManagement sigPadManagement;
        private System.Drawing.Bitmap ok;
        private System.Drawing.Bitmap clear;
        private System.Drawing.Bitmap sign;
        private Tortara.Framework.Controls.NGroupBox grpSignatureCapture;
        /// <summary>
        /// Topaz signature pad control, alongside the SigPadManagement helper and the ok/clear/sign
        /// bitmaps declared above.
        /// </summary>
        private Topaz.SigPlusNET SigPlusNET;
        private Tortara.Framework.Controls.NButton btnClearFault;
        private Tortara.Framework.Controls.NButton btnBubbleClear;
        private Tortara.Framework.Controls.NLabel nLabel1;
        private Tortara.Framework.Controls.NPictureBox prevSig2;
        private Tortara.Framework.Controls.NPictureBox prevSig1;
        private Tortara.Framework.Controls.NPanel nPanel1;

        /// <summary>
        /// Default font and caption texts held by the form; they start with these literal values.
        /// </summary>
        private System.Drawing.Font fFont = new System.Drawing.Font("Arial", 10, FontStyle.Regular);
        private string sLine1 = "First Line";
        private string sLine2 = "Second Line";
        private string sLine3 = "Third line";
        private string sSignatureLine = "Signature Line";
        /// <summary>
        /// Off unless a caller sets it after construction.
        /// </summary>
        public bool AllowSelectBottle { get; set; } = false;
        private PumpInfo oPumpInfo;
        /// <summary>
        /// The two SingleDoseCollection fields below belong to different namespaces (Pharmacy and
        /// Opio), so they are distinct types despite the shared name.
        /// </summary>
        private Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDoseCollection oSingleDoses;
        private Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDoseCollection oSingleDoseCollection = new Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDoseCollection();
        private Tortara.Framework.WebAPI.Opio.Shared.SingleDoseCollection opioMappedSingleDoseCollection = new Tortara.Framework.WebAPI.Opio.Shared.SingleDoseCollection();
        /// <summary>
        /// These DTOs are created with the form, so they are non-null from construction onward.
        /// </summary>
        private DosingStatusDTO dosingStatus = new DosingStatusDTO();
        private DeviceStatusDTO deviceStatus = new DeviceStatusDTO();
        private CompleteStatusDTO completeStatus = new CompleteStatusDTO();
        private CancelDoseDTO cancelDose = new CancelDoseDTO();

        /// <summary>
        /// Both signature pad flags start true.
        /// </summary>
        private bool bUseSigPad = true;
        private bool bWorkstationUseSigPad = true;

        private int NumberofDoses;
        private int iCurrentRow;
        private bool mbAbortedDose;
        private bool mbAllowSkippedDoses;
        private DialogResult meButtonPressed;
        /// <summary>
        /// oIPump is the reference Dispose tests for the pump type; the fields after it each hold
        /// one concrete pump model.
        /// </summary>
        private Solsalio.Client.Pump.IPump oIPump;
        private Solsalio.Client.Pump.IVEKPump oIvekPump;
        private Solsalio.Client.Pump.SciLogPump oSciLogPump;
        private Solsalio.Client.Pump.WatsonMarlowPump oWatsonMarlowPump;
        private Solsalio.Client.Pump.IVEKAccuvert oIvekAccuvertPump;
        private Solsalio.Client.Pump.ThermoFLite oThermoFisher;
        private Solsalio.Client.Pump.OpioZingPump oOpioZingPump;
        private Solsalio.Client.Pump.IMeasure oImeasurePump;
        private CodeTable oCodeTable;
        private string msSignature = "";
        private System.Drawing.Image mSignatureImage;
        private bool bUsePump2;
        private double mdblMgsperMl;
        /// <summary>
        /// Readonly, so it can only be set here or in the constructor.
        /// </summary>
        private readonly string _originProgramArea = "";
        private string CLASS_NAME = "PumpDispense";
        private MainForm _mainForm;

        private int gridColumnCount;
        private Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[] columnInfo;
        private HubConnection hubConnection;

        /// <summary>
        /// Progress flags for a dosing session; all start false.
        /// </summary>
        private bool  opioDosingStarted = false;
        private bool  opioDosingCanceled = false;
        private bool  opioDosingCompleted = false;

        /// <summary>
        /// Null means the caller gave no preference, as distinct from an explicit true or false.
        /// </summary>
        private System.Nullable<bool> _includeInHouseLabels = null;

        private CodeTable ctCodeTables;
        private StatusForm statusForm;
        /// <summary>
        /// Public fields, so code outside the form can read or change the skip counts directly.
        /// </summary>
        public int _skipCount;
        public int _skipMgs;
        private bool FormClose;
        private double TotalDispensedFromCurrentBottle;
        private int currentBottleIndex;
        private bool hasEyeFault;
        private System.Collections.Generic.List<System.Drawing.Image> images = new System.Collections.Generic.List<System.Drawing.Image>();

        #region Handling Old Pump

        /// <summary>
        /// Fields grouped under the older pump region: a currency manager and a serial port.
        /// </summary>
        System.Windows.Forms.CurrencyManager cm;

        private System.IO.Ports.SerialPort commControl;

        #endregion

        /// <summary>
        /// Raised with CancelEventArgs, so handlers can set Cancel and the raising code can read it
        /// back afterward.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.CancelEventArgs> BatchTakeoutCanceled;

        /// <summary>
        /// The null-conditional call makes raising with no subscribers a no-op; handlers run on the
        /// calling thread in subscription order.
        /// </summary>
        protected virtual void OnBatchTakeoutCanceled(System.ComponentModel.CancelEventArgs e)
        {
            BatchTakeoutCanceled?.Invoke(this, e);
        }

        /// <summary>
        /// Both parameters are optional, so new PumpDispense() gives an origin of "Unsupported
        /// Screen" and leaves the in-house label choice null.
        /// </summary>
        public PumpDispense(string originProgramArea = "Unsupported Screen", System.Nullable<bool> includeInHouseLabels = null)
        {
            // These assignments come first so both initialization calls below already see the
            // origin and label setting.
            _originProgramArea = originProgramArea;
            // Only a supplied value is copied; with no value the field keeps its null default, so
            // the outcome matches assigning the argument directly.
            if (includeInHouseLabels.HasValue)
            {
                _includeInHouseLabels = includeInHouseLabels.Value;
            }

            InitializeComponent();
            OtherInitialize();
        }

        /// <summary>
        /// disposing is true for an explicit Dispose call; the managed cleanup below runs only
        /// then.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // All three conditions must hold: the active pump is an OpioZingPump, ZingMode
                // equals "All Doses" exactly, and a hub connection exists. For example, an
                // OpioZingPump with any other ZingMode skips the stop. The task StopAsync returns
                // is not awaited, so disposal continues without waiting for the connection to
                // close.
                if (oIPump is OpioZingPump && Solsalio.Common.Forms.AppSettings.ZingMode == "All Doses" && hubConnection != null)
                {
                    hubConnection.StopAsync();
                }

            }

            // Runs whether or not disposing is true, so the base Form always gets its own cleanup.
            base.Dispose(disposing);
        }
    }
}
