/*
 * Declares the state of a Windows Forms child document built on MethCenteredSDIChildDoc. The state
 * covers control fields for billing criteria, the billable-items grid, totals labels and export
 * options, plus working data: claim and service-line lists, the selected claim, filter lists, and
 * the last-used dates and payer-or-category choice. The constructor's only step is
 * InitializeComponent, so the control fields are set there rather than where they are declared.
 * Fields with no initializer start at their type defaults: null references, zero counts, false
 * flags and DateTime.MinValue dates.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;

using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Interop;
using Janus.Windows.GridEX;
using Janus.Windows.Schedule;

using O2S.Components.PDF4NET.Win;

using Telerik.WinControls;
using Telerik.WinControls.UI;

using Tortara.Framework.Report;
using Tortara.Framework.Controls;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using ActiproSoftware.DockableWindow;
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Authentication.Shared;
using GemBox.Spreadsheet;
using Tortara.Framework.WebAPI.EDI.Shared;

namespace Solsalio.Client
{
    public partial class BillingClaimsMgmt : MethCenteredSDIChildDoc, ISolsalioForm, IDisposable
    {
        private const string CLASS_NAME = "BillingClaimsMgmt";
        /// <summary>
        /// Includes the leading dot, so it can be appended straight to a file name without adding a
        /// separator.
        /// </summary>
        private const string DEFAULT_FILE_EXT = ".837";
        private NButton btnClose;
        private NGroupBox gbBillableItems;
        private NLabel lblTotalUnitsVal;
        private NLabel lblTotalDollarsVal;
        private NLabel lblTotalDollars;
        private NButton btnClear;
        private NButton btnDeleteAll;
        private NLabel lblTotalUnits;
        private NButton btnDeleteSelected;
        private NGrid grdMain;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private NGroupBox gbBillingCriteria;
        private Tortara.Framework.Controls.NButton btnCreateClaims;
        private Tortara.Framework.Controls.NLabel lblServices;
        private Tortara.Framework.Controls.NJanusCalendar dteToDate;
        private Tortara.Framework.Controls.NLabel lblToDate;
        private Tortara.Framework.Controls.NJanusCalendar dteFromDate;
        private Tortara.Framework.Controls.NLabel lblFromDate;
        /// <summary>
        /// Protected rather than private, so derived forms can read and replace the current row
        /// view.
        /// </summary>
        protected DataRowView currentRowView;
        private Tortara.Framework.Controls.NCheckedListBox clbServices;
        private Tortara.Framework.Controls.NStandardCombo cboPayer;
        private Tortara.Framework.Controls.NButton btnExport;
        private Tortara.Framework.Controls.NButton btnSelectAll;
        /// <summary>
        /// Null until a grid row is assigned, so code reading it must handle the case of no current
        /// row.
        /// </summary>
        private Xceed.Grid.DataRow currentRow = null;
        private Tortara.Framework.Controls.NNumericTextBox ntxtYearService;
        private GroupByRow groupByRow1;
        private bool isLoading = false;
        /// <summary>
        /// Read together with _lastIsPayerNotCat below; the pair starts as id zero with the flag
        /// true.
        /// </summary>
        private int _lastPayerOrCatId = 0;
        private List<BillingFilter> billingFilter;
        /// <summary>
        /// Both dates have no initializer, so they hold DateTime.MinValue until assigned, and
        /// comparisons against them see the earliest possible date.
        /// </summary>
        private DateTime lastFromDate;
        private DateTime lastToDate;
        private IBillingClaims billingClaims;

        private List<Claim> _Claims;
        private Claim _selectedClaim;
        private List<ServiceLine> _ServiceLines;

        private NLabel lblPatientIdTop;
        private NSimpleTextBox txtPatientID;
        private NButton btnPatientSearch;
        private NButton btnEditSLs;
        private NButton btnViewSubmitted;
        private NButton btnResetSelected;
        private NButton btnResetAll;
        private NRadioButton rbtnPayer;
        private NButton btnUnselectAll;
        private NRadioButton rbtnCategory;
        private NGroupBox grpPayCat;
        private mode currentMode;
        /// <summary>
        /// Both audit row counts, this one and _auditPostGenAuditRowCount, start at zero.
        /// </summary>
        private int _auditPreGenAuditRowCount;
        private NButton btnChargeStatus;
        private NGroupBox grpExport;
        private NCheckBox chkUnsubmitted;
        private NLabel lblReceiverFormat;
        private NStandardCombo cboReceiverFormat;
        private NButton btnShow;
        private bool _lastIsPayerNotCat = true;
        private int _auditPostGenAuditRowCount;
        private NButton btnPrintHCFA;
        /// <summary>
        /// Starts false, since bool fields default to false.
        /// </summary>
        private bool _BSLMIsInEditMode;

        /// <summary>
        /// Sets up the form only through InitializeComponent; apart from the fields with
        /// initializers, nothing is assigned here.
        /// </summary>
        public BillingClaimsMgmt()
        {
            InitializeComponent();
        }
    }
}
