/*
 * Keeps a patient's referrals to outside agencies. A base new/edit form lists the referrals and
 * saves, updates or deletes them through the make_referral_* procedures, driven by the columnInfo
 * table that InitForm fills, which ties each column to a bound control and a parameter position. A
 * second, read-only grid lists the agencies fetched by GetReferralAgencies, filtered on the client
 * by the checked referral types; outside none mode, choosing a row there writes the agency id into
 * txtReferralAgencyId, which the save reads. Display sets things up in a fixed order: InitForm,
 * RetrieveData, InitGrid, GetReferralAgencies, then InitReferralAgencyGrid. Printing offers report
 * 82, report 854 or both, and the two print methods share the reportID field.
 */
#region Imports

using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using PureComponents.NicePanel;
using Microsoft.Data.SqlClient;
using Telerik.WinControls.UI;
using Xceed.Grid;
using Xceed.Utils.Collections;

// Framework Common
using Tortara.Framework.Common.Forms;

// Framework Controls
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Report;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Shared;

// Framework Report Rendering
using Tortara.Framework.Report.Rendering;
using Solsalio.Common;
using App = Tortara.Framework.Common.Forms.App;
using DataRow = Xceed.Grid.DataRow;

#endregion

namespace Solsalio.Client
{
    /// <summary>
    /// Summary description for MakeReferral.
    /// </summary>
    public class MakeReferral : BaseNewEditForm, ISolsalioForm
    {
        #region Nested type: gridColumns

        /// <summary>
        /// Each member's value is its index into columnInfo, so the values must stay 0 to 15 with
        /// no gaps, matching gridColumnCount in InitForm.
        /// </summary>
        private enum gridColumns
        {
            /// <summary>
            /// colID is the referral's key. It is the only column with a delete index, so deleting
            /// a referral sends just this value.
            /// </summary>
            colID = 0,
            colPatientID = 1,
            colReferralAgencyID = 2,
            colReferralDate = 3,
            colReferralAgencyName = 4,
            colIntake = 5,
            colPsychosocial = 6,
            colTreatmentPlan = 7,
            colOther = 8,
            colContactInfo = 9,
            /// <summary>
            /// This column carries the checked referral type ids as one delimited string, the same
            /// value GetFilterString splits to filter the agency grid.
            /// </summary>
            colReferralTypeIdList = 10,
            colModifiedBy = 11,
            colReferralTypeDescriptionList = 12,
            colChangeCtr = 13,
            /// <summary>
            /// colDirection and colDirectionDesc both bind cboDirection. The first reads its
            /// SelectedValue, the numeric id that is saved, and the second reads its Text, which is
            /// only displayed.
            /// </summary>
            colDirection = 14,
            colDirectionDesc = 15
        }

        #endregion

        #region Nested type: referralAgencyGridColumns

        /// <summary>
        /// Each member's value is both its index into referralAgencyColumnInfo and the position of
        /// that column in the agency result set. Member 0 must stay the agency id, because
        /// drv.Row[0] is read as the id.
        /// </summary>
        private enum referralAgencyGridColumns
        {
            colID = 0,
            colName = 1,
            colContact = 2,
            colPhone = 3,
            colFax = 4,
            /// <summary>
            /// InitReferralAgencyGrid sizes its array from this member's value plus one. A member
            /// added after it would therefore fall outside the array unless that count is changed
            /// to use the new last member.
            /// </summary>
            colReferralTypeIdList = 5
        }

        #endregion

        /// <summary>
        /// Every catch block in the class passes this name, with its own METHOD_NAME, either onto
        /// an existing TortaraException's call stack or into a new TortaraException.
        /// </summary>
        private string CLASS_NAME = "MakeReferral";

        private NPanel pnlDetailsTop;
        private NButton btnAddAgency;
        private GroupByRow groupByRow2;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// InitReferralAgencyGrid builds this array. It holds only display settings, which
        /// LoadReferralAgencyGrid and the resize handler pass to Grid.ResizeGridColumns. Until
        /// InitReferralAgencyGrid has run, it is null.
        /// </summary>
        private Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[] referralAgencyColumnInfo;
        /// <summary>
        /// InitReferralAgencyGrid sets this to 6 and uses it only to size referralAgencyColumnInfo.
        /// </summary>
        private int referralGridColumnCount;

        /// <summary>
        /// The agency result set. Tables[0] has its DefaultView filtered in place and bound to
        /// grdReferralAgency. GetReferralAgencies replaces the whole DataSet, which happens in
        /// Display and after the Add Agency dialog.
        /// </summary>
        private DataSet dsReferralAgency;
        /// <summary>
        /// The selection handler sets this to the first selected agency row. The agency id itself
        /// is read through cmReferralAgency, not from this row.
        /// </summary>
        private Row currentReferralAgencyRow;
        private NPanel pnlDetailsBottom;
        private NPanel pnlDetailsBottomRight;
        private NPanel pnlDetailsBottomLeft;
        private NCheckBox chkContactInfo;
        private NLabel lblReferralDate;
        private NJanusCalendar dteReferralDate;
        private NGroupBox fraSelectAgency;
        private NLabel lblTypeOfReferral;
        private NCheckedListBox clstTypeOfReferral;
        private NGrid grdReferralAgency;
        private DataRow dataRowTemplate2;
        private ColumnManagerRow columnManagerRow2;
        /// <summary>
        /// txtReferralAgencyId is bound to the referral_agency_id column, so the base form fills it
        /// for the current referral and the save reads it. The agency grid's selection handler
        /// writes it, and SetReferralAgencyRow compares its text with agency ids.
        /// </summary>
        private NSimpleTextBox txtReferralAgencyId;
        private GroupBox fraReferralIsPartOf;
        private NRadioButton optOthers;
        private NRadioButton optTreatmentPlan;
        private NRadioButton optPsychosocial;
        private NRadioButton optIntake;
        private NLabel lblRefPartOf;
        private NLabel lblAgency;
        /// <summary>
        /// This text box has Visible set to false in the designer. It holds the same comma-joined
        /// type descriptions as refDescriptionList, and no columnInfo entry binds it.
        /// </summary>
        private NSimpleTextBox txtRefTypeDescriptions;

        /// <summary>
        /// The currency manager for the agency table's DefaultView, taken from the form's
        /// BindingContext in LoadReferralAgencyGrid. Code reads an agency row's id through its
        /// Position and Current, and the grid rows are not used for that.
        /// </summary>
        private CurrencyManager cmReferralAgency;
        /// <summary>
        /// Display sets this from RetrieveReportDefinition each time it runs, while reportID is 82.
        /// </summary>
        private DataSet _referralReportDefinition;
        /// <summary>
        /// FillBoundCombo in LoadListsAndCombos fills this combo with id values and description
        /// text. Both direction entries in columnInfo bind it.
        /// </summary>
        private NStandardCombo cboDirection;
        private NLabel lblDirection;
        private DataSet _dsReportSignatureParams;

        /// <summary>
        /// This holds the comma-joined descriptions of the checked referral types, for example
        /// "Housing,Legal" when two types are checked.
        /// </summary>
        private string refDescriptionList = "";

        /// <summary>
        /// The constructor only builds the controls. Display sets up columnInfo, the data and the
        /// agency grid later.
        /// </summary>
        public MakeReferral()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The designer container is released first, and then the base form disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pnlDetailsTop = new NPanel();
            fraSelectAgency = new NGroupBox();
            cboDirection = new NStandardCombo();
            lblDirection = new NLabel();
            lblAgency = new NLabel();
            lblTypeOfReferral = new NLabel();
            clstTypeOfReferral = new NCheckedListBox();
            grdReferralAgency = new NGrid();
            dataRowTemplate2 = new DataRow();
            columnManagerRow2 = new ColumnManagerRow();
            txtReferralAgencyId = new NSimpleTextBox();
            groupByRow2 = new GroupByRow();
            btnAddAgency = new NButton();
            pnlDetailsBottom = new NPanel();
            pnlDetailsBottomRight = new NPanel();
            fraReferralIsPartOf = new GroupBox();
            lblRefPartOf = new NLabel();
            optOthers = new NRadioButton();
            optTreatmentPlan = new NRadioButton();
            optPsychosocial = new NRadioButton();
            optIntake = new NRadioButton();
            pnlDetailsBottomLeft = new NPanel();
            dteReferralDate = new NJanusCalendar();
            lblReferralDate = new NLabel();
            chkContactInfo = new NCheckBox();
            txtRefTypeDescriptions = new NSimpleTextBox();
            pnlEnterCancel.SuspendLayout();
            pnlNewEditDelete.SuspendLayout();
            pnlGrid.SuspendLayout();
            pnlTop.SuspendLayout();
            grdDetails.BeginInit();
            columnManagerRow1.BeginInit();
            dataRowTemplate1.BeginInit();
            pnlDetails.SuspendLayout();
            pnlMain.SuspendLayout();
            pnlDetailsTop.SuspendLayout();
            fraSelectAgency.SuspendLayout();
            grdReferralAgency.BeginInit();
            dataRowTemplate2.BeginInit();
            columnManagerRow2.BeginInit();
            pnlDetailsBottom.SuspendLayout();
            pnlDetailsBottomRight.SuspendLayout();
            fraReferralIsPartOf.SuspendLayout();
            pnlDetailsBottomLeft.SuspendLayout();
            SuspendLayout();
            // 
            // pnlEnterCancel
            // 
            pnlEnterCancel.Controls.Add(txtRefTypeDescriptions);
            pnlEnterCancel.TabIndex = 5;
            pnlEnterCancel.Paint += pnlEnterCancel_Paint;
            pnlEnterCancel.Controls.SetChildIndex(txtRefTypeDescriptions, 0);
            pnlEnterCancel.Controls.SetChildIndex(btnCancel, 0);
            pnlEnterCancel.Controls.SetChildIndex(btnSave, 0);
            pnlEnterCancel.Controls.SetChildIndex(lblRequired, 0);
            // 
            // pnlNewEditDelete
            // 
            pnlNewEditDelete.Controls.Add(btnAddAgency);
            pnlNewEditDelete.Location = new System.Drawing.Point(8, 186);
            pnlNewEditDelete.TabIndex = 1;
            pnlNewEditDelete.Controls.SetChildIndex(btnAddAgency, 0);
            pnlNewEditDelete.Controls.SetChildIndex(btnNew, 0);
            pnlNewEditDelete.Controls.SetChildIndex(btnPrint, 0);
            pnlNewEditDelete.Controls.SetChildIndex(btnEdit, 0);
            pnlNewEditDelete.Controls.SetChildIndex(btnDelete, 0);
            // 
            // pnlGrid
            // 
            pnlGrid.Size = new System.Drawing.Size(768, 178);
            // 
            // btnNew
            // 
            btnNew.TabIndex = 1;
            // 
            // btnEdit
            // 
            btnEdit.TabIndex = 2;
            // 
            // btnDelete
            // 
            btnDelete.TabIndex = 3;
            // 
            // btnCancel
            // 
            btnCancel.TabIndex = 16;
            // 
            // btnSave
            // 
            btnSave.TabIndex = 15;
            // 
            // grdDetails
            // 
            grdDetails.FixedColumnSplitter.Visible = false;
            grdDetails.RowSelectorPane.Visible = false;
            grdDetails.Size = new System.Drawing.Size(768, 154);
            // 
            // pnlDetails
            // 
            pnlDetails.Controls.Add(pnlDetailsBottom);
            pnlDetails.Controls.Add(pnlDetailsTop);
            pnlDetails.Location = new System.Drawing.Point(8, 226);
            pnlDetails.Size = new System.Drawing.Size(768, 224);
            pnlDetails.TabIndex = 2;
            // 
            // pnlDetailsTop
            // 
            pnlDetailsTop.AssociatedLabel = null;
            pnlDetailsTop.BackColor = System.Drawing.Color.Transparent;
            pnlDetailsTop.CanGrowHorizontally = true;
            pnlDetailsTop.CanGrowVertically = false;
            pnlDetailsTop.Controls.Add(fraSelectAgency);
            pnlDetailsTop.Dock = DockStyle.Top;
            pnlDetailsTop.FixedHeight = 0D;
            pnlDetailsTop.FixedWidth = 0D;
            pnlDetailsTop.HeightFactor = 1D;
            pnlDetailsTop.Location = new System.Drawing.Point(0, 0);
            pnlDetailsTop.Name = "pnlDetailsTop";
            pnlDetailsTop.Required = false;
            pnlDetailsTop.Size = new System.Drawing.Size(768, 168);
            pnlDetailsTop.TabIndex = 3;
            pnlDetailsTop.WidthFactor = 1D;
            // 
            // fraSelectAgency
            // 
            fraSelectAgency.AssociatedLabel = null;
            fraSelectAgency.CanGrowHorizontally = false;
            fraSelectAgency.CanGrowVertically = false;
            fraSelectAgency.Controls.Add(cboDirection);
            fraSelectAgency.Controls.Add(lblDirection);
            fraSelectAgency.Controls.Add(lblAgency);
            fraSelectAgency.Controls.Add(lblTypeOfReferral);
            fraSelectAgency.Controls.Add(clstTypeOfReferral);
            fraSelectAgency.Controls.Add(grdReferralAgency);
            fraSelectAgency.Controls.Add(txtReferralAgencyId);
            fraSelectAgency.FixedHeight = 0D;
            fraSelectAgency.FixedWidth = 0D;
            fraSelectAgency.HeightFactor = 1D;
            fraSelectAgency.Location = new System.Drawing.Point(8, 8);
            fraSelectAgency.Name = "fraSelectAgency";
            fraSelectAgency.Required = false;
            fraSelectAgency.Size = new System.Drawing.Size(752, 152);
            fraSelectAgency.TabIndex = 0;
            fraSelectAgency.TabStop = false;
            fraSelectAgency.Text = "Select Agency:";
            fraSelectAgency.WidthFactor = 1D;
            // 
            // cboDirection
            // 
            cboDirection.AssociatedLabel = null;
            cboDirection.DrawMode = DrawMode.OwnerDrawFixed;
            cboDirection.DropDownStyle = ComboBoxStyle.DropDownList;
            cboDirection.FormattingEnabled = true;
            cboDirection.IsDirty = false;
            cboDirection.Location = new System.Drawing.Point(620, 17);
            cboDirection.Name = "cboDirection";
            cboDirection.Required = false;
            cboDirection.Size = new System.Drawing.Size(121, 21);
            cboDirection.TabIndex = 27;
            // 
            // lblDirection
            // 
            lblDirection.AssociatedLabel = null;
            lblDirection.AutoSize = true;
            lblDirection.IsDataLabel = false;
            lblDirection.Location = new System.Drawing.Point(514, 20);
            lblDirection.Name = "lblDirection";
            lblDirection.Required = false;
            lblDirection.Size = new System.Drawing.Size(92, 13);
            lblDirection.TabIndex = 26;
            lblDirection.Text = "Referral Direction:";
            // 
            // lblAgency
            // 
            lblAgency.AssociatedLabel = null;
            lblAgency.IsDataLabel = false;
            lblAgency.Location = new System.Drawing.Point(171, 20);
            lblAgency.Name = "lblAgency";
            lblAgency.Required = false;
            lblAgency.Size = new System.Drawing.Size(89, 16);
            lblAgency.TabIndex = 25;
            lblAgency.Text = "Referral Agency:";
            // 
            // lblTypeOfReferral
            // 
            lblTypeOfReferral.AssociatedLabel = null;
            lblTypeOfReferral.IsDataLabel = false;
            lblTypeOfReferral.Location = new System.Drawing.Point(8, 20);
            lblTypeOfReferral.Name = "lblTypeOfReferral";
            lblTypeOfReferral.Required = false;
            lblTypeOfReferral.Size = new System.Drawing.Size(115, 16);
            lblTypeOfReferral.TabIndex = 23;
            lblTypeOfReferral.Text = "Referral Type(s):";
            // 
            // clstTypeOfReferral
            // 
            clstTypeOfReferral.AssociatedLabel = lblTypeOfReferral;
            clstTypeOfReferral.CheckOnClick = true;
            clstTypeOfReferral.Delimiter = ",";
            clstTypeOfReferral.FormattingEnabled = true;
            clstTypeOfReferral.IsDirty = false;
            clstTypeOfReferral.Location = new System.Drawing.Point(10, 40);
            clstTypeOfReferral.Name = "clstTypeOfReferral";
            clstTypeOfReferral.Required = true;
            clstTypeOfReferral.SelectedIndicesList = "";
            clstTypeOfReferral.Size = new System.Drawing.Size(145, 94);
            clstTypeOfReferral.TabIndex = 21;
            clstTypeOfReferral.ItemCheck += clstTypeOfReferral_ItemChecked;
            // 
            // grdReferralAgency
            // 
            grdReferralAgency.AllowCellNavigation = false;
            grdReferralAgency.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            grdReferralAgency.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            grdReferralAgency.DataRowTemplate = dataRowTemplate2;
            grdReferralAgency.FixedHeaderRows.Add(columnManagerRow2);
            grdReferralAgency.GridLineBackColor = System.Drawing.Color.White;
            grdReferralAgency.GridLineColor = System.Drawing.Color.LightSteelBlue;
            grdReferralAgency.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            grdReferralAgency.Location = new System.Drawing.Point(174, 40);
            grdReferralAgency.Name = "grdReferralAgency";
            grdReferralAgency.ReadOnly = true;
            grdReferralAgency.RowSelectorPane.Visible = false;
            grdReferralAgency.SelectionBackColor = System.Drawing.Color.SteelBlue;
            grdReferralAgency.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            grdReferralAgency.SelectionMode = SelectionMode.One;
            grdReferralAgency.Size = new System.Drawing.Size(567, 99);
            grdReferralAgency.TabIndex = 22;
            grdReferralAgency.Title = "";
            grdReferralAgency.TreeLineColor = System.Drawing.Color.Gray;
            grdReferralAgency.UIStyle = Xceed.UI.UIStyle.Standard;
            grdReferralAgency.SelectedRowsChanged += grdReferralAgency_SelectedRowsChanged;
            // 
            // columnManagerRow2
            // 
            columnManagerRow2.Height = 18;
            // 
            // txtReferralAgencyId
            // 
            txtReferralAgencyId.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            txtReferralAgencyId.AssociatedLabel = null;
            txtReferralAgencyId.HiddenText = "";
            txtReferralAgencyId.IsDirty = false;
            txtReferralAgencyId.Location = new System.Drawing.Point(504, 40);
            txtReferralAgencyId.Name = "txtReferralAgencyId";
            txtReferralAgencyId.Required = false;
            txtReferralAgencyId.ShowCutCopyPasteContextMenu = false;
            txtReferralAgencyId.Size = new System.Drawing.Size(92, 19);
            txtReferralAgencyId.TabIndex = 24;
            txtReferralAgencyId.TextBoxType = NSimpleTextBox.Type.Integer;
            txtReferralAgencyId.UnderlineYOffset = 0;
            // 
            // btnAddAgency
            // 
            btnAddAgency.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnAddAgency.AssociatedLabel = null;
            btnAddAgency.AssociatedMenuName = null;
            btnAddAgency.ButtonFunction = NButton.ButtonType.OtherFunction;
            btnAddAgency.FlatStyle = FlatStyle.System;
            btnAddAgency.Location = new System.Drawing.Point(611, 8);
            btnAddAgency.Name = "btnAddAgency";
            btnAddAgency.Required = false;
            btnAddAgency.Size = new System.Drawing.Size(75, 23);
            btnAddAgency.TabIndex = 4;
            btnAddAgency.Text = "&Add Agency";
            btnAddAgency.Click += btnAddAgency_Click;
            // 
            // pnlDetailsBottom
            // 
            pnlDetailsBottom.AssociatedLabel = null;
            pnlDetailsBottom.BackColor = System.Drawing.Color.Transparent;
            pnlDetailsBottom.CanGrowHorizontally = true;
            pnlDetailsBottom.CanGrowVertically = false;
            pnlDetailsBottom.Controls.Add(pnlDetailsBottomRight);
            pnlDetailsBottom.Controls.Add(pnlDetailsBottomLeft);
            pnlDetailsBottom.Dock = DockStyle.Fill;
            pnlDetailsBottom.FixedHeight = 0D;
            pnlDetailsBottom.FixedWidth = 0D;
            pnlDetailsBottom.HeightFactor = 1D;
            pnlDetailsBottom.Location = new System.Drawing.Point(0, 168);
            pnlDetailsBottom.Name = "pnlDetailsBottom";
            pnlDetailsBottom.Required = false;
            pnlDetailsBottom.Size = new System.Drawing.Size(768, 56);
            pnlDetailsBottom.TabIndex = 4;
            pnlDetailsBottom.WidthFactor = 1D;
            // 
            // pnlDetailsBottomRight
            // 
            pnlDetailsBottomRight.AssociatedLabel = null;
            pnlDetailsBottomRight.BackColor = System.Drawing.Color.Transparent;
            pnlDetailsBottomRight.CanGrowHorizontally = true;
            pnlDetailsBottomRight.CanGrowVertically = false;
            pnlDetailsBottomRight.Controls.Add(fraReferralIsPartOf);
            pnlDetailsBottomRight.Dock = DockStyle.Fill;
            pnlDetailsBottomRight.FixedHeight = 0D;
            pnlDetailsBottomRight.FixedWidth = 0D;
            pnlDetailsBottomRight.HeightFactor = 1D;
            pnlDetailsBottomRight.Location = new System.Drawing.Point(216, 0);
            pnlDetailsBottomRight.Name = "pnlDetailsBottomRight";
            pnlDetailsBottomRight.Required = false;
            pnlDetailsBottomRight.Size = new System.Drawing.Size(552, 56);
            pnlDetailsBottomRight.TabIndex = 2;
            pnlDetailsBottomRight.WidthFactor = 1D;
            // 
            // fraReferralIsPartOf
            // 
            fraReferralIsPartOf.Controls.Add(lblRefPartOf);
            fraReferralIsPartOf.Controls.Add(optOthers);
            fraReferralIsPartOf.Controls.Add(optTreatmentPlan);
            fraReferralIsPartOf.Controls.Add(optPsychosocial);
            fraReferralIsPartOf.Controls.Add(optIntake);
            fraReferralIsPartOf.Location = new System.Drawing.Point(13, 3);
            fraReferralIsPartOf.Name = "fraReferralIsPartOf";
            fraReferralIsPartOf.Size = new System.Drawing.Size(531, 41);
            fraReferralIsPartOf.TabIndex = 0;
            fraReferralIsPartOf.TabStop = false;
            // 
            // lblRefPartOf
            // 
            lblRefPartOf.AssociatedLabel = null;
            lblRefPartOf.AutoSize = true;
            lblRefPartOf.BackColor = System.Drawing.Color.FromArgb(107, 125, 222);
            lblRefPartOf.IsDataLabel = false;
            lblRefPartOf.Location = new System.Drawing.Point(10, 1);
            lblRefPartOf.Name = "lblRefPartOf";
            lblRefPartOf.Required = false;
            lblRefPartOf.Size = new System.Drawing.Size(87, 13);
            lblRefPartOf.TabIndex = 19;
            lblRefPartOf.Text = "Referral is part of";
            // 
            // optOthers
            // 
            optOthers.AssociatedLabel = null;
            optOthers.IsDirty = false;
            optOthers.Location = new System.Drawing.Point(448, 16);
            optOthers.Name = "optOthers";
            optOthers.Required = false;
            optOthers.Size = new System.Drawing.Size(56, 15);
            optOthers.TabIndex = 18;
            optOthers.Text = "Other";
            // 
            // optTreatmentPlan
            // 
            optTreatmentPlan.AssociatedLabel = null;
            optTreatmentPlan.IsDirty = false;
            optTreatmentPlan.Location = new System.Drawing.Point(296, 16);
            optTreatmentPlan.Name = "optTreatmentPlan";
            optTreatmentPlan.Required = false;
            optTreatmentPlan.Size = new System.Drawing.Size(104, 15);
            optTreatmentPlan.TabIndex = 17;
            optTreatmentPlan.Text = "Treatment Plan";
            // 
            // optPsychosocial
            // 
            optPsychosocial.AssociatedLabel = null;
            optPsychosocial.IsDirty = false;
            optPsychosocial.Location = new System.Drawing.Point(139, 16);
            optPsychosocial.Name = "optPsychosocial";
            optPsychosocial.Required = false;
            optPsychosocial.Size = new System.Drawing.Size(88, 15);
            optPsychosocial.TabIndex = 16;
            optPsychosocial.Text = "Psychosocial";
            // 
            // optIntake
            // 
            optIntake.AssociatedLabel = null;
            optIntake.IsDirty = false;
            optIntake.Location = new System.Drawing.Point(18, 16);
            optIntake.Name = "optIntake";
            optIntake.Required = false;
            optIntake.Size = new System.Drawing.Size(56, 15);
            optIntake.TabIndex = 15;
            optIntake.Text = "Intake";
            // 
            // pnlDetailsBottomLeft
            // 
            pnlDetailsBottomLeft.AssociatedLabel = null;
            pnlDetailsBottomLeft.BackColor = System.Drawing.Color.Transparent;
            pnlDetailsBottomLeft.CanGrowHorizontally = false;
            pnlDetailsBottomLeft.CanGrowVertically = false;
            pnlDetailsBottomLeft.Controls.Add(dteReferralDate);
            pnlDetailsBottomLeft.Controls.Add(chkContactInfo);
            pnlDetailsBottomLeft.Controls.Add(lblReferralDate);
            pnlDetailsBottomLeft.Dock = DockStyle.Left;
            pnlDetailsBottomLeft.FixedHeight = 0D;
            pnlDetailsBottomLeft.FixedWidth = 0D;
            pnlDetailsBottomLeft.HeightFactor = 1D;
            pnlDetailsBottomLeft.Location = new System.Drawing.Point(0, 0);
            pnlDetailsBottomLeft.Name = "pnlDetailsBottomLeft";
            pnlDetailsBottomLeft.Required = false;
            pnlDetailsBottomLeft.Size = new System.Drawing.Size(216, 56);
            pnlDetailsBottomLeft.TabIndex = 1;
            pnlDetailsBottomLeft.WidthFactor = 1D;
            // 
            // dteReferralDate
            // 
            dteReferralDate.AssociatedLabel = lblReferralDate;
            dteReferralDate.BindableValue = new DateTime(2005, 10, 13, 0, 0, 0, 0);
            dteReferralDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            dteReferralDate.DropDownCalendar.Name = "";
            dteReferralDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            dteReferralDate.DropDownCalendar.TabIndex = 0;
            dteReferralDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            dteReferralDate.IsDirty = false;
            dteReferralDate.Location = new System.Drawing.Point(98, 4);
            dteReferralDate.MinDate = new DateTime(1800, 1, 1, 0, 0, 0, 0);
            dteReferralDate.Name = "dteReferralDate";
            dteReferralDate.Nullable = true;
            dteReferralDate.NullButtonText = "Clear";
            dteReferralDate.Required = true;
            dteReferralDate.ShowNullButton = true;
            dteReferralDate.Size = new System.Drawing.Size(104, 20);
            dteReferralDate.TabIndex = 9;
            dteReferralDate.Value = new DateTime(2005, 10, 13, 0, 0, 0, 0);
            // 
            // lblReferralDate
            // 
            lblReferralDate.AssociatedLabel = null;
            lblReferralDate.IsDataLabel = false;
            lblReferralDate.Location = new System.Drawing.Point(16, 8);
            lblReferralDate.Name = "lblReferralDate";
            lblReferralDate.Required = false;
            lblReferralDate.Size = new System.Drawing.Size(76, 15);
            lblReferralDate.TabIndex = 2;
            lblReferralDate.Text = "Referral Date:";
            // 
            // chkContactInfo
            // 
            chkContactInfo.AssociatedLabel = null;
            chkContactInfo.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkContactInfo.IsDirty = false;
            chkContactInfo.Location = new System.Drawing.Point(18, 30);
            chkContactInfo.Name = "chkContactInfo";
            chkContactInfo.Required = false;
            chkContactInfo.Size = new System.Drawing.Size(184, 18);
            chkContactInfo.TabIndex = 10;
            chkContactInfo.Text = "Contact Information Provided";
            // 
            // txtRefTypeDescriptions
            // 
            txtRefTypeDescriptions.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            txtRefTypeDescriptions.AssociatedLabel = null;
            txtRefTypeDescriptions.HiddenText = "";
            txtRefTypeDescriptions.IsDirty = false;
            txtRefTypeDescriptions.Location = new System.Drawing.Point(123, 8);
            txtRefTypeDescriptions.Name = "txtRefTypeDescriptions";
            txtRefTypeDescriptions.Required = false;
            txtRefTypeDescriptions.ShowCutCopyPasteContextMenu = false;
            txtRefTypeDescriptions.Size = new System.Drawing.Size(100, 19);
            txtRefTypeDescriptions.TabIndex = 17;
            txtRefTypeDescriptions.TextBoxType = NSimpleTextBox.Type.Char;
            txtRefTypeDescriptions.UnderlineYOffset = 0;
            txtRefTypeDescriptions.Visible = false;
            // 
            // MakeReferral
            // 
            Name = "MakeReferral";
            pnlEnterCancel.ResumeLayout(false);
            pnlNewEditDelete.ResumeLayout(false);
            pnlGrid.ResumeLayout(false);
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            grdDetails.EndInit();
            columnManagerRow1.EndInit();
            dataRowTemplate1.EndInit();
            pnlDetails.ResumeLayout(false);
            pnlMain.ResumeLayout(false);
            pnlDetailsTop.ResumeLayout(false);
            fraSelectAgency.ResumeLayout(false);
            fraSelectAgency.PerformLayout();
            grdReferralAgency.EndInit();
            dataRowTemplate2.EndInit();
            columnManagerRow2.EndInit();
            pnlDetailsBottom.ResumeLayout(false);
            pnlDetailsBottomRight.ResumeLayout(false);
            fraReferralIsPartOf.ResumeLayout(false);
            fraReferralIsPartOf.PerformLayout();
            pnlDetailsBottomLeft.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion // Windows Form Designer generated code

        #region RefreshScreen

        /// <summary>
        /// This reloads only when the screen is not locked and the current patient has changed.
        /// Fields are cleared first so the previous patient's entries do not stay on screen.
        /// </summary>
        public override void RefreshScreen()
        {
            string METHOD_NAME = "RefreshScreen()";
            // Every exception leaves this method as a TortaraException. One that already is a
            // TortaraException gets this class and method pushed onto its call stack and is thrown
            // again. Any other exception is wrapped in a new one that names this class and method,
            // so the whole path reaches the caller.
            try
            {
                // If screen is not locked and the patient needs to refresh...
                if (!IsLocked && NeedsPatientRefresh)
                {
                    clearFields();

                    // PatientID must be set before base.RetrieveData, because it is the only
                    // argument passed to the select procedure.
                    PatientID = MainSDIForm.CurrentPatientID;
                    base.RefreshScreen();
                    // The single argument matches the patient id parameter of cmdSelectProc, which
                    // InitForm sets to make_referral_retrieve_p.
                    base.RetrieveData(new object[] { PatientID });
                    // The agency grid filter depends on the patient id text box and the checked
                    // referral types, so it is rebuilt after the retrieve.
                    LoadReferralAgencyGrid();
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException ex)
            {
                // SqlException and every other exception are wrapped the same way, with an empty
                // message, and the original exception is handed to the new TortaraException.
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion // RefreshScreen

        #region clearfields

        /// <summary>
        /// This resets the detail controls to empty. The referral date becomes null, and
        /// ValidateDetails rejects that until a date is chosen.
        /// </summary>
        private void clearFields()
        {
            string METHOD_NAME = "clearFields";
            try
            {
                // An empty string is the value that ValidateDetails treats as no referral type
                // chosen.
                clstTypeOfReferral.SelectedIndicesList = "";
                dteReferralDate.BindableValue = null;
                // The contact flag and all four part-of options are reset here. After a refresh,
                // ValidateDetails therefore requires a part-of option to be picked again before
                // saving.
                chkContactInfo.Checked = false;
                optIntake.Checked = false;
                optOthers.Checked = false;
                optPsychosocial.Checked = false;
                optTreatmentPlan.Checked = false;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion clearfields

        #region InitForm

        /// <summary>
        /// This tells the base form how to reach the database: the four procedures and, for every
        /// column, its database name, grid display, bound control and parameter details. It then
        /// calls base.InitForm and loads the list and the combo. Both Display overloads call it
        /// before every retrieve.
        /// </summary>
        protected override void InitForm()
        {
            string METHOD_NAME = "InitForm()";
            try
            {
                // The report id is also overwritten by each print method, so this value only holds
                // until the first print.
                reportID = 82;

                // The base form reads these flags. Nothing else in this class reads them.
                this.IsPatientAware = true;
                this.IsDeleteAuditAware = true;
                groupByRow1.Visible = false;

                // Insert and update both call make_referral_save_p, so one set of parameters,
                // ordered by columnSaveIndex, serves both cases.
                commandObjects.cmdSelectProc = "make_referral_retrieve_p";
                commandObjects.cmdInsertProc = "make_referral_save_p";
                commandObjects.cmdUpdateProc = "make_referral_save_p";
                commandObjects.cmdDeleteProc = "make_referral_delete_p";

                // This must equal the number of gridColumns members (16), or an index below goes
                // past the end of the array.
                gridColumnCount = 16;

                // Each slot below is filled by its enum index. A column added to gridColumns needs
                // its own block here and a matching increase in gridColumnCount.
                columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[gridColumnCount];

                columnInfo[(int)(gridColumns.colID)].columnDBName = "id";
                columnInfo[(int)(gridColumns.colID)].columnPrimaryKey = true;
                columnInfo[(int)(gridColumns.colID)].columnAutoIncrement = true;
                columnInfo[(int)(gridColumns.colID)].columnDisplayIndex = 1;
                // A width of 0, a percent of 0 and columnVisible false keep the key out of the
                // grid while it still takes part in save and delete.
                columnInfo[(int)(gridColumns.colID)].columnDisplayWidth = 0;
                columnInfo[(int)(gridColumns.colID)].columnDisplayWidthPercent = 0;
                columnInfo[(int)(gridColumns.colID)].columnLabel = "ID";
                columnInfo[(int)(gridColumns.colID)].columnVisible = false;
                columnInfo[(int)(gridColumns.colID)].bindableControl = null;
                columnInfo[(int)(gridColumns.colID)].bindableProperty = "";
                columnInfo[(int)(gridColumns.colID)].bindableDBParameter = "@id";
                // The id is InputOutput so a new row gets the key that the save procedure
                // generates.
                columnInfo[(int)(gridColumns.colID)].parameterDirection = System.Data.ParameterDirection.InputOutput;
                columnInfo[(int)(gridColumns.colID)].parameterSize = 0;
                columnInfo[(int)(gridColumns.colID)].parameterType = System.Data.SqlDbType.Int;
                // columnSaveIndex gives the parameter position for make_referral_save_p. Patient
                // is 1 and the following columns run through 13, id is 14 and direction is 15, so
                // the indices must stay unique.
                columnInfo[(int)(gridColumns.colID)].columnSaveIndex = 14;
                // Index 1 makes the id the first and only delete parameter. Every other entry here
                // has a delete index of 0, and colDirectionDesc has none set.
                columnInfo[(int)(gridColumns.colID)].columnDeleteIndex = 1;

                columnInfo[(int)(gridColumns.colPatientID)].columnDBName = "patient_id";
                columnInfo[(int)(gridColumns.colPatientID)].columnPrimaryKey = false;
                columnInfo[(int)(gridColumns.colPatientID)].columnDisplayIndex = 2;
                columnInfo[(int)(gridColumns.colPatientID)].columnDisplayWidth = 0;
                columnInfo[(int)(gridColumns.colPatientID)].columnDisplayWidthPercent = 0;
                columnInfo[(int)(gridColumns.colPatientID)].columnLabel = "Patient ID";
                columnInfo[(int)(gridColumns.colPatientID)].columnVisible = false;
                // This column is bound to the base form's txtBasePatientID, so the patient saved
                // is the one that box holds. LoadReferralAgencyGrid also checks that box before it
                // binds the agency grid.
                columnInfo[(int)(gridColumns.colPatientID)].bindableControl = txtBasePatientID;
                columnInfo[(int)(gridColumns.colPatientID)].bindableProperty = "Text";
                columnInfo[(int)(gridColumns.colPatientID)].bindableDBParameter = "@patient_id";
                columnInfo[(int)(gridColumns.colPatientID)].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)(gridColumns.colPatientID)].parameterSize = 0;
                columnInfo[(int)(gridColumns.colPatientID)].parameterType = System.Data.SqlDbType.Int;
                // The full save order by index is: patient 1, agency id 2, date 3, intake 4,
                // psychosocial 5, treatment plan 6, others 7, contact 8, type id list 9, modified
                // by 10, type descriptions 11, change counter 12, agency name 13, id 14 and
                // direction 15.
                columnInfo[(int)(gridColumns.colPatientID)].columnSaveIndex = 1;
                columnInfo[(int)(gridColumns.colPatientID)].columnDeleteIndex = 0;

                columnInfo[(int)(gridColumns.colReferralAgencyID)].columnDBName = "referral_agency_id";
                columnInfo[(int)(gridColumns.colReferralAgencyID)].columnPrimaryKey = false;
                columnInfo[(int)(gridColumns.colReferralAgencyID)].columnDisplayIndex = 3;
                columnInfo[(int)(gridColumns.colReferralAgencyID)].columnDisplayWidth = 0;
                columnInfo[(int)(gridColumns.colReferralAgencyID)].columnDisplayWidthPercent = 0;
                columnInfo[(int)(gridColumns.colReferralAgencyID)].columnLabel = "Referral Agency ID";
                columnInfo[(int)(gridColumns.colReferralAgencyID)].columnVisible = false;
                // The only control behind this parameter is txtReferralAgencyId. Outside none
                // mode, the agency grid's selection handler writes it, so picking an agency row is
                // what sets the saved agency.
                columnInfo[(int)(gridColumns.colReferralAgencyID)].bindableControl = txtReferralAgencyId;
                columnInfo[(int)(gridColumns.colReferralAgencyID)].bindableProperty = "Text";
                columnInfo[(int)(gridColumns.colReferralAgencyID)].bindableDBParameter = "@referral_agency_id";
                columnInfo[(int)(gridColumns.colReferralAgencyID)].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)(gridColumns.colReferralAgencyID)].parameterSize = 0;
                columnInfo[(int)(gridColumns.colReferralAgencyID)].parameterType = System.Data.SqlDbType.Int;
                columnInfo[(int)(gridColumns.colReferralAgencyID)].columnSaveIndex = 2;
                columnInfo[(int)(gridColumns.colReferralAgencyID)].columnDeleteIndex = 0;

                columnInfo[(int)(gridColumns.colReferralDate)].columnDBName = "referral_date";
                columnInfo[(int)(gridColumns.colReferralDate)].columnPrimaryKey = false;
                columnInfo[(int)(gridColumns.colReferralDate)].columnDisplayIndex = 4;
                columnInfo[(int)(gridColumns.colReferralDate)].columnDisplayWidth = 0;
                columnInfo[(int)(gridColumns.colReferralDate)].columnDisplayWidthPercent = 0;
                columnInfo[(int)(gridColumns.colReferralDate)].columnLabel = "Referral Date";
                columnInfo[(int)(gridColumns.colReferralDate)].columnVisible = true;
                columnInfo[(int)(gridColumns.colReferralDate)].bindableControl = dteReferralDate;
                // BindableValue is the same property that clearFields clears, btnNew_Click sets to
                // today and ValidateDetails checks, so all four read and write one value.
                columnInfo[(int)(gridColumns.colReferralDate)].bindableProperty = "BindableValue";
                columnInfo[(int)(gridColumns.colReferralDate)].bindableDBParameter = "@referral_date";
                columnInfo[(int)(gridColumns.colReferralDate)].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)(gridColumns.colReferralDate)].parameterSize = 0;
                columnInfo[(int)(gridColumns.colReferralDate)].parameterType = System.Data.SqlDbType.DateTime;
                columnInfo[(int)(gridColumns.colReferralDate)].columnSaveIndex = 3;
                columnInfo[(int)(gridColumns.colReferralDate)].columnDeleteIndex = 0;

                columnInfo[(int)(gridColumns.colReferralAgencyName)].columnDBName = "referral_agency_name";
                columnInfo[(int)(gridColumns.colReferralAgencyName)].columnPrimaryKey = false;
                columnInfo[(int)(gridColumns.colReferralAgencyName)].columnDisplayIndex = 5;
                columnInfo[(int)(gridColumns.colReferralAgencyName)].columnDisplayWidth = 0;
                // The grid shows three columns: the date, the agency name and the type
                // descriptions. The name and description percentages, 25 and 75, sum to 100, and
                // the date has neither a width nor a percent set.
                columnInfo[(int)(gridColumns.colReferralAgencyName)].columnDisplayWidthPercent = 25;
                columnInfo[(int)(gridColumns.colReferralAgencyName)].columnLabel = "Agency Name";
                columnInfo[(int)(gridColumns.colReferralAgencyName)].columnVisible = true;
                columnInfo[(int)(gridColumns.colReferralAgencyName)].bindableControl = null;
                columnInfo[(int)(gridColumns.colReferralAgencyName)].bindableProperty = "";
                columnInfo[(int)(gridColumns.colReferralAgencyName)].bindableDBParameter = "@referral_agency_name";
                // The agency name is InputOutput and not bound to a control, so the save procedure
                // returns it for the grid display.
                columnInfo[(int)(gridColumns.colReferralAgencyName)].parameterDirection = System.Data.ParameterDirection.InputOutput;
                // As an output, the agency name that comes back for the grid can be at most 50
                // characters.
                columnInfo[(int)(gridColumns.colReferralAgencyName)].parameterSize = 50;
                columnInfo[(int)(gridColumns.colReferralAgencyName)].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)(gridColumns.colReferralAgencyName)].columnSaveIndex = 13;
                columnInfo[(int)(gridColumns.colReferralAgencyName)].columnDeleteIndex = 0;

                columnInfo[(int)(gridColumns.colIntake)].columnDBName = "intake";
                columnInfo[(int)(gridColumns.colIntake)].columnPrimaryKey = false;
                columnInfo[(int)(gridColumns.colIntake)].columnDisplayIndex = 6;
                columnInfo[(int)(gridColumns.colIntake)].columnDisplayWidth = 0;
                columnInfo[(int)(gridColumns.colIntake)].columnDisplayWidthPercent = 0;
                columnInfo[(int)(gridColumns.colIntake)].columnLabel = "Intake";
                columnInfo[(int)(gridColumns.colIntake)].columnVisible = false;
                // The four part-of radio buttons all sit in fraReferralIsPartOf. Each one's
                // Checked state goes to its own bit parameter, at save indices 4 to 7.
                columnInfo[(int)(gridColumns.colIntake)].bindableControl = optIntake;
                columnInfo[(int)(gridColumns.colIntake)].bindableProperty = "Checked";
                columnInfo[(int)(gridColumns.colIntake)].bindableDBParameter = "@intake";
                columnInfo[(int)(gridColumns.colIntake)].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)(gridColumns.colIntake)].parameterSize = 0;
                columnInfo[(int)(gridColumns.colIntake)].parameterType = System.Data.SqlDbType.Bit;
                columnInfo[(int)(gridColumns.colIntake)].columnSaveIndex = 4;
                columnInfo[(int)(gridColumns.colIntake)].columnDeleteIndex = 0;
                // The four "part of" flags and the contact flag use special type 1 with a default
                // of "false", so a radio button that is left unchecked is saved as 0 and not as
                // null.
                columnInfo[(int)(gridColumns.colIntake)].columnSpecialType = 1;
                columnInfo[(int)(gridColumns.colIntake)].columnDefaultValue = "false";

                columnInfo[(int)(gridColumns.colPsychosocial)].columnDBName = "psychosocial";
                columnInfo[(int)(gridColumns.colPsychosocial)].columnPrimaryKey = false;
                columnInfo[(int)(gridColumns.colPsychosocial)].columnDisplayIndex = 7;
                columnInfo[(int)(gridColumns.colPsychosocial)].columnDisplayWidth = 0;
                columnInfo[(int)(gridColumns.colPsychosocial)].columnDisplayWidthPercent = 0;
                columnInfo[(int)(gridColumns.colPsychosocial)].columnLabel = "Psychosocial";
                columnInfo[(int)(gridColumns.colPsychosocial)].columnVisible = false;
                columnInfo[(int)(gridColumns.colPsychosocial)].bindableControl = optPsychosocial;
                columnInfo[(int)(gridColumns.colPsychosocial)].bindableProperty = "Checked";
                columnInfo[(int)(gridColumns.colPsychosocial)].bindableDBParameter = "@psychosocial";
                columnInfo[(int)(gridColumns.colPsychosocial)].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)(gridColumns.colPsychosocial)].parameterSize = 0;
                columnInfo[(int)(gridColumns.colPsychosocial)].parameterType = System.Data.SqlDbType.Bit;
                columnInfo[(int)(gridColumns.colPsychosocial)].columnSaveIndex = 5;
                columnInfo[(int)(gridColumns.colPsychosocial)].columnDeleteIndex = 0;
                columnInfo[(int)(gridColumns.colPsychosocial)].columnSpecialType = 1;
                columnInfo[(int)(gridColumns.colPsychosocial)].columnDefaultValue = "false";

                columnInfo[(int)(gridColumns.colTreatmentPlan)].columnDBName = "treatment_plan";
                columnInfo[(int)(gridColumns.colTreatmentPlan)].columnPrimaryKey = false;
                columnInfo[(int)(gridColumns.colTreatmentPlan)].columnDisplayIndex = 8;
                columnInfo[(int)(gridColumns.colTreatmentPlan)].columnDisplayWidth = 0;
                columnInfo[(int)(gridColumns.colTreatmentPlan)].columnDisplayWidthPercent = 0;
                columnInfo[(int)(gridColumns.colTreatmentPlan)].columnLabel = "Treatment Plan";
                columnInfo[(int)(gridColumns.colTreatmentPlan)].columnVisible = false;
                columnInfo[(int)(gridColumns.colTreatmentPlan)].bindableControl = optTreatmentPlan;
                columnInfo[(int)(gridColumns.colTreatmentPlan)].bindableProperty = "Checked";
                columnInfo[(int)(gridColumns.colTreatmentPlan)].bindableDBParameter = "@treatment_plan";
                columnInfo[(int)(gridColumns.colTreatmentPlan)].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)(gridColumns.colTreatmentPlan)].parameterSize = 0;
                columnInfo[(int)(gridColumns.colTreatmentPlan)].parameterType = System.Data.SqlDbType.Bit;
                columnInfo[(int)(gridColumns.colTreatmentPlan)].columnSaveIndex = 6;
                columnInfo[(int)(gridColumns.colTreatmentPlan)].columnDeleteIndex = 0;
                columnInfo[(int)(gridColumns.colTreatmentPlan)].columnSpecialType = 1;
                columnInfo[(int)(gridColumns.colTreatmentPlan)].columnDefaultValue = "false";

                columnInfo[(int)(gridColumns.colOther)].columnDBName = "others";
                columnInfo[(int)(gridColumns.colOther)].columnPrimaryKey = false;
                columnInfo[(int)(gridColumns.colOther)].columnDisplayIndex = 9;
                columnInfo[(int)(gridColumns.colOther)].columnDisplayWidth = 0;
                columnInfo[(int)(gridColumns.colOther)].columnDisplayWidthPercent = 0;
                columnInfo[(int)(gridColumns.colOther)].columnLabel = "Others";
                columnInfo[(int)(gridColumns.colOther)].columnVisible = false;
                columnInfo[(int)(gridColumns.colOther)].bindableControl = optOthers;
                columnInfo[(int)(gridColumns.colOther)].bindableProperty = "Checked";
                columnInfo[(int)(gridColumns.colOther)].bindableDBParameter = "@others";
                columnInfo[(int)(gridColumns.colOther)].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)(gridColumns.colOther)].parameterSize = 0;
                columnInfo[(int)(gridColumns.colOther)].parameterType = System.Data.SqlDbType.Bit;
                columnInfo[(int)(gridColumns.colOther)].columnSaveIndex = 7;
                columnInfo[(int)(gridColumns.colOther)].columnDeleteIndex = 0;
                columnInfo[(int)(gridColumns.colOther)].columnSpecialType = 1;
                columnInfo[(int)(gridColumns.colOther)].columnDefaultValue = "false";

                columnInfo[(int)(gridColumns.colContactInfo)].columnDBName = "contact_information";
                columnInfo[(int)(gridColumns.colContactInfo)].columnPrimaryKey = false;
                columnInfo[(int)(gridColumns.colContactInfo)].columnDisplayIndex = 10;
                columnInfo[(int)(gridColumns.colContactInfo)].columnDisplayWidth = 0;
                columnInfo[(int)(gridColumns.colContactInfo)].columnDisplayWidthPercent = 0;
                columnInfo[(int)(gridColumns.colContactInfo)].columnLabel = "Contact Information";
                columnInfo[(int)(gridColumns.colContactInfo)].columnVisible = false;
                // The contact checkbox is independent of the radio group and saves at index 8.
                columnInfo[(int)(gridColumns.colContactInfo)].bindableControl = chkContactInfo;
                columnInfo[(int)(gridColumns.colContactInfo)].bindableProperty = "Checked";
                columnInfo[(int)(gridColumns.colContactInfo)].bindableDBParameter = "@contact_information";
                columnInfo[(int)(gridColumns.colContactInfo)].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)(gridColumns.colContactInfo)].parameterSize = 0;
                columnInfo[(int)(gridColumns.colContactInfo)].parameterType = System.Data.SqlDbType.Bit;
                columnInfo[(int)(gridColumns.colContactInfo)].columnSaveIndex = 8;
                columnInfo[(int)(gridColumns.colContactInfo)].columnDeleteIndex = 0;
                columnInfo[(int)(gridColumns.colContactInfo)].columnSpecialType = 1;
                columnInfo[(int)(gridColumns.colContactInfo)].columnDefaultValue = "false";

                columnInfo[(int)(gridColumns.colReferralTypeIdList)].columnDBName = "referral_type_id_list";
                columnInfo[(int)(gridColumns.colReferralTypeIdList)].columnPrimaryKey = false;
                columnInfo[(int)(gridColumns.colReferralTypeIdList)].columnDisplayIndex = 11;
                columnInfo[(int)(gridColumns.colReferralTypeIdList)].columnDisplayWidth = 0;
                columnInfo[(int)(gridColumns.colReferralTypeIdList)].columnDisplayWidthPercent = 0;
                columnInfo[(int)(gridColumns.colReferralTypeIdList)].columnLabel = "Referral Type ID List";
                columnInfo[(int)(gridColumns.colReferralTypeIdList)].columnVisible = false;
                // The checked list's SelectedIndicesList is bound to this column. Its delimiter is
                // ",", and GetFilterString splits it on that delimiter.
                columnInfo[(int)(gridColumns.colReferralTypeIdList)].bindableControl = clstTypeOfReferral;
                columnInfo[(int)(gridColumns.colReferralTypeIdList)].bindableProperty = "SelectedIndicesList";
                columnInfo[(int)(gridColumns.colReferralTypeIdList)].bindableDBParameter = "@referral_type_id_list";
                columnInfo[(int)(gridColumns.colReferralTypeIdList)].parameterDirection = System.Data.ParameterDirection.Input;
                // The type id list is sent as text of up to 500 characters, for example "3,7" for
                // two checked types.
                columnInfo[(int)(gridColumns.colReferralTypeIdList)].parameterSize = 500;
                columnInfo[(int)(gridColumns.colReferralTypeIdList)].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)(gridColumns.colReferralTypeIdList)].columnSaveIndex = 9;
                columnInfo[(int)(gridColumns.colReferralTypeIdList)].columnDeleteIndex = 0;

                columnInfo[(int)(gridColumns.colModifiedBy)].columnDBName = "modified_by";
                columnInfo[(int)(gridColumns.colModifiedBy)].columnPrimaryKey = false;
                columnInfo[(int)(gridColumns.colModifiedBy)].columnDisplayIndex = 12;
                columnInfo[(int)(gridColumns.colModifiedBy)].columnDisplayWidth = 0;
                columnInfo[(int)(gridColumns.colModifiedBy)].columnDisplayWidthPercent = 0;
                columnInfo[(int)(gridColumns.colModifiedBy)].columnLabel = "Modified By";
                columnInfo[(int)(gridColumns.colModifiedBy)].columnVisible = false;
                // The modifying user comes from the base form's txtBaseUserID box, not from
                // anything entered on this screen.
                columnInfo[(int)(gridColumns.colModifiedBy)].bindableControl = txtBaseUserID;
                columnInfo[(int)(gridColumns.colModifiedBy)].bindableProperty = "Text";
                columnInfo[(int)(gridColumns.colModifiedBy)].bindableDBParameter = "@modified_by";
                columnInfo[(int)(gridColumns.colModifiedBy)].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)(gridColumns.colModifiedBy)].parameterSize = 0;
                columnInfo[(int)(gridColumns.colModifiedBy)].parameterType = System.Data.SqlDbType.Int;
                columnInfo[(int)(gridColumns.colModifiedBy)].columnSaveIndex = 10;
                columnInfo[(int)(gridColumns.colModifiedBy)].columnDeleteIndex = 0;

                columnInfo[(int)(gridColumns.colReferralTypeDescriptionList)].columnDBName = "referral_type_description_list";
                columnInfo[(int)(gridColumns.colReferralTypeDescriptionList)].columnPrimaryKey = false;
                columnInfo[(int)(gridColumns.colReferralTypeDescriptionList)].columnDisplayIndex = 13;
                columnInfo[(int)(gridColumns.colReferralTypeDescriptionList)].columnDisplayWidth = 0;
                // The description list takes three quarters of the width shared with the agency
                // name column.
                columnInfo[(int)(gridColumns.colReferralTypeDescriptionList)].columnDisplayWidthPercent = 75;
                columnInfo[(int)(gridColumns.colReferralTypeDescriptionList)].columnLabel = "Type of Referral";
                columnInfo[(int)(gridColumns.colReferralTypeDescriptionList)].columnVisible = true;
                columnInfo[(int)(gridColumns.colReferralTypeDescriptionList)].bindableControl = null;
                columnInfo[(int)(gridColumns.colReferralTypeDescriptionList)].bindableProperty = "";
                columnInfo[(int)(gridColumns.colReferralTypeDescriptionList)].bindableDBParameter = "@referral_type_description_list";
                // The description list is filled by the save procedure, and only its output is
                // used for the grid's "Type of Referral" column.
                columnInfo[(int)(gridColumns.colReferralTypeDescriptionList)].parameterDirection = System.Data.ParameterDirection.InputOutput;
                columnInfo[(int)(gridColumns.colReferralTypeDescriptionList)].parameterSize = 500;
                columnInfo[(int)(gridColumns.colReferralTypeDescriptionList)].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)(gridColumns.colReferralTypeDescriptionList)].columnSaveIndex = 11;
                columnInfo[(int)(gridColumns.colReferralTypeDescriptionList)].columnDeleteIndex = 0;

                columnInfo[(int)(gridColumns.colChangeCtr)].columnDBName = "change_ctr";
                columnInfo[(int)(gridColumns.colChangeCtr)].columnPrimaryKey = false;
                columnInfo[(int)(gridColumns.colChangeCtr)].columnDisplayIndex = 14;
                columnInfo[(int)(gridColumns.colChangeCtr)].columnDisplayWidth = 0;
                columnInfo[(int)(gridColumns.colChangeCtr)].columnDisplayWidthPercent = 0;
                columnInfo[(int)(gridColumns.colChangeCtr)].columnLabel = "Change Ctr";
                columnInfo[(int)(gridColumns.colChangeCtr)].columnVisible = false;
                columnInfo[(int)(gridColumns.colChangeCtr)].bindableControl = null;
                columnInfo[(int)(gridColumns.colChangeCtr)].bindableProperty = "";
                columnInfo[(int)(gridColumns.colChangeCtr)].bindableDBParameter = "@change_ctr";
                // The change counter is sent back on update and returned by the save procedure.
                // Its default of "0" applies to new rows.
                columnInfo[(int)(gridColumns.colChangeCtr)].parameterDirection = System.Data.ParameterDirection.InputOutput;
                columnInfo[(int)(gridColumns.colChangeCtr)].parameterSize = 0;
                columnInfo[(int)(gridColumns.colChangeCtr)].parameterType = System.Data.SqlDbType.Int;
                columnInfo[(int)(gridColumns.colChangeCtr)].columnSaveIndex = 12;
                columnInfo[(int)(gridColumns.colChangeCtr)].columnDeleteIndex = 0;
                columnInfo[(int)(gridColumns.colChangeCtr)].columnSpecialType = 1;
                columnInfo[(int)(gridColumns.colChangeCtr)].columnDefaultValue = "0";

                columnInfo[(int)(gridColumns.colDirection)].columnDBName = "referral_direction_type";
                columnInfo[(int)(gridColumns.colDirection)].columnPrimaryKey = false;
                // columnDisplayIndex runs 1 to 14 over the columns. colChangeCtr, colDirection and
                // colDirectionDesc all use 14, and all three are hidden.
                columnInfo[(int)(gridColumns.colDirection)].columnDisplayIndex = 14;
                columnInfo[(int)(gridColumns.colDirection)].columnDisplayWidth = 0;
                columnInfo[(int)(gridColumns.colDirection)].columnDisplayWidthPercent = 0;
                columnInfo[(int)(gridColumns.colDirection)].columnLabel = "Direction";
                columnInfo[(int)(gridColumns.colDirection)].columnVisible = false;
                columnInfo[(int)(gridColumns.colDirection)].bindableControl = cboDirection;
                columnInfo[(int)(gridColumns.colDirection)].bindableProperty = "SelectedValue";
                columnInfo[(int)(gridColumns.colDirection)].bindableDBParameter = "@referral_direction_type";
                columnInfo[(int)(gridColumns.colDirection)].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)(gridColumns.colDirection)].parameterSize = 0;
                columnInfo[(int)(gridColumns.colDirection)].parameterType = System.Data.SqlDbType.Int;
                columnInfo[(int)(gridColumns.colDirection)].columnSaveIndex = 15;
                columnInfo[(int)(gridColumns.colDirection)].columnDeleteIndex = 0;
                columnInfo[(int)(gridColumns.colDirection)].columnSpecialType = 1;
                // The default of "1" matches the direction that btnNew_Click selects.
                columnInfo[(int)(gridColumns.colDirection)].columnDefaultValue = "1";

                // This column is for display only. Its parameter name is empty and it has no save
                // or delete index, so it is never sent to a procedure. It shows the combo's text.
                columnInfo[(int)(gridColumns.colDirectionDesc)].columnDBName = "referral_direction_type_desc";
                columnInfo[(int)(gridColumns.colDirectionDesc)].columnPrimaryKey = false;
                columnInfo[(int)(gridColumns.colDirectionDesc)].columnDisplayIndex = 14;
                columnInfo[(int)(gridColumns.colDirectionDesc)].columnDisplayWidth = 0;
                columnInfo[(int)(gridColumns.colDirectionDesc)].columnDisplayWidthPercent = 0;
                columnInfo[(int)(gridColumns.colDirectionDesc)].columnLabel = "Direction";
                columnInfo[(int)(gridColumns.colDirectionDesc)].columnVisible = false;
                columnInfo[(int)(gridColumns.colDirectionDesc)].bindableControl = cboDirection;
                columnInfo[(int)(gridColumns.colDirectionDesc)].bindableProperty = "Text";
                // An empty parameter name means no procedure parameter is built from this entry.
                columnInfo[(int)(gridColumns.colDirectionDesc)].bindableDBParameter = "";
                columnInfo[(int)(gridColumns.colDirectionDesc)].parameterDirection = System.Data.ParameterDirection.Input;
                columnInfo[(int)(gridColumns.colDirectionDesc)].parameterSize = 0;
                columnInfo[(int)(gridColumns.colDirectionDesc)].parameterType = System.Data.SqlDbType.Int;

                // The base initialization must run after columnInfo is filled, because it reads
                // the array. The lists are loaded afterwards so the bound controls get their
                // items.
                base.InitForm();
                LoadListsAndCombos();
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion // InitForm

        #region btnNew_Click

        /// <summary>
        /// A new referral starts with today's date and direction 1. Focus then moves to the type
        /// list, which drives the agency filter.
        /// </summary>
        protected override void btnNew_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnNew_Click";
            // As an event handler, this shows errors with Error.Show and does not rethrow them, so
            // an exception does not escape the button click.
            try
            {
                base.btnNew_Click(sender, e);

                // DateTime.Now.Date drops the time of day. A new referral started at 14:35
                // therefore gets that day at 00:00.
                dteReferralDate.BindableValue = DateTime.Now.Date;
                cboDirection.SelectedValue = 1;

                // Focus goes to the type list because checking types filters the agency grid,
                // which has to happen before an agency can be picked.
                clstTypeOfReferral.Focus();
            }
            catch (TortaraException e1)
            {
                e1.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(e1);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion // btnNew_Click

        #region btnEdit_Click
        /// <summary>
        /// Unlike btnNew_Click, editing keeps the loaded date and direction and only moves focus to
        /// the type list.
        /// </summary>
        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnEdit_Click";
            try
            {
                base.btnEdit_Click(sender, e);

                clstTypeOfReferral.Focus();
            }
            catch (TortaraException e1)
            {
                e1.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(e1);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion // btnEdit_Click

        #region Display

        /// <summary>
        /// This takes string arguments. arguments[1], when present, is the id of the referral to
        /// select after loading.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string METHOD_NAME = "Display()";
            try
            {
                // The main panel stays hidden while the data loads. The finally block shows it
                // again even if a step throws.
                pnlMain.Visible = false;
                // Show runs before any data loads, so the window appears first with its main panel
                // hidden until the finally block.
                Show();

                // The order matters. InitForm builds columnInfo before RetrieveData uses it. The
                // agencies are fetched before InitReferralAgencyGrid, because that method binds
                // the agency grid to dsReferralAgency.
                InitForm();
                // PatientID is whatever the property holds when Display is called. In this class,
                // only RefreshScreen sets it from MainSDIForm.CurrentPatientID.
                RetrieveData(new object[] { PatientID });
                // InitGrid is a base method. It is called after the retrieve and before the agency
                // grid is built.
                InitGrid();
                GetReferralAgencies();
                // By this point dsReferralAgency is set. The grid is bound inside only if
                // txtBasePatientID is also non-empty.
                InitReferralAgencyGrid();

                // Value, not BindableValue, is set here to today.
                dteReferralDate.Value = System.DateTime.Today;
                // This reads reportID, which InitForm has just set to 82.
                _referralReportDefinition = RetrieveReportDefinition();

                // arguments[0] is never read. When a second element is present, Convert.ToInt32
                // must be able to parse it, or the resulting FormatException is wrapped by the
                // general catch.
                if (arguments.Length > 1)
                {
                    // For example, two arguments whose second is "42" select the referral with id
                    // 42 if the loaded grid contains it. Otherwise nothing is selected.
                    SelectRow(Convert.ToInt32(arguments[1]));
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                pnlMain.Visible = true;
            }
        }

        /// <summary>
        /// This is the object-argument overload. Its steps match the string overload, and
        /// arguments[1] must convert to an int.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            // This uses the same METHOD_NAME as the string overload, so the call stack entry reads
            // the same for both.
            string METHOD_NAME = "Display()";
            try
            {
                pnlMain.Visible = false;
                Show();

                InitForm();
                RetrieveData(new object[] { PatientID });
                InitGrid();
                GetReferralAgencies();
                InitReferralAgencyGrid();

                dteReferralDate.Value = System.DateTime.Today;
                _referralReportDefinition = RetrieveReportDefinition();

                if (arguments.Length > 1)
                {
                    // Convert.ToInt32 on an object accepts a boxed number or a numeric string, so
                    // 42 and "42" both select id 42.
                    SelectRow(Convert.ToInt32(arguments[1]));
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                pnlMain.Visible = true;
            }
        }
        #endregion // Display

        #region Select Row

        /// <summary>
        /// This selects and makes current the first details row whose id equals the given id.
        /// Nothing happens if no row matches.
        /// </summary>
        private void SelectRow(int id)
        {
            string METHOD_NAME = "SelectRow";
            try
            {
                // Only the grid's DataRows are scanned, in their grid order.
                foreach (DataRow row in grdDetails.DataRows)
                {
                    // Each row's id cell must hold a number. A DBNull there makes Convert.ToInt32
                    // throw, and the search ends as a TortaraException.
                    if (Convert.ToInt32(row.Cells["id"].Value) == id)
                    {
                        grdDetails.SelectedRows.Add(row);
                        // The matched row becomes both selected and current.
                        grdDetails.CurrentRow = row;
                        // The id is the primary key, so the first match is the only one and the
                        // search stops there.
                        break;
                    }
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion // Select Row

        #region LoadListsAndCombos

        /// <summary>
        /// Code table 38 fills the referral type list. The direction combo takes id as its value
        /// and description as its display text, which SelectedValue and Text in columnInfo rely on.
        /// </summary>
        private void LoadListsAndCombos()
        {
            string METHOD_NAME = "LoadListsAndCombos()";
            try
            {
                // The item check and agency selection handlers cast each item of this list to
                // DataRowView and read its "description" column and its ValueMember. The code
                // table must therefore supply rows with those columns.
                ctCodeTables.BindListControl(new DataView(), clstTypeOfReferral, 38);
                // The combo's values and texts come from the make_referral_direction_types_t table
                // through MainSDIForm.Server.
                CommonMethods.FillBoundCombo(MainSDIForm.Server, 
                    "id", 
                    "description", 
                    "make_referral_direction_types_t", 
                    cboDirection);
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion LoadListsAndCombos

        #region btnAddAgency_Click

        /// <summary>
        /// The agency list is fetched again after the dialog closes, so agencies added there show
        /// up right away. The current type filter is applied again.
        /// </summary>
        private void btnAddAgency_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnAddAgency_Click";
            try
            {
                // The ReferralAgencies screen opens with its title, and the remaining values pass
                // straight through to ShowDialogDoc.
                MainSDIForm.ShowDialogDoc("Solsalio.Client.ReferralAgencies", "Referral Agencies", 50, false, 0, 0, null);
                GetReferralAgencies();
                // LoadReferralAgencyGrid binds the new table's DefaultView and fetches a new
                // currency manager, because the old one belonged to the replaced table.
                // SetReferralAgencyRow is not called here, so no agency is highlighted again.
                LoadReferralAgencyGrid();
            }
            catch (TortaraException e1)
            {
                e1.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(e1);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion btnAddAgency_Click

        #region InitReferralAgencyGrid

        /// <summary>
        /// This sets up titles, visibility and order for the agency grid. Only the name, contact,
        /// phone and fax columns are shown.
        /// </summary>
        private void InitReferralAgencyGrid()
        {
            string METHOD_NAME = "InitReferralAgencyGrid";
            try
            {
                // The count comes from the last enum member plus one, which is 6 columns.
                referralGridColumnCount = (int)referralAgencyGridColumns.colReferralTypeIdList + 1;

                referralAgencyColumnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[referralGridColumnCount];

                // Only display settings are filled. These entries have no database name, binding
                // or parameter, because the agency grid is read-only and is never saved from this
                // form.
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colID)].columnDisplayIndex = 1;
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colID)].columnDisplayWidth = 0;
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colID)].columnDisplayWidthPercent = 0;
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colID)].columnLabel = "ID";
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colID)].columnVisible = false;

                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colName)].columnDisplayIndex = 2;
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colName)].columnDisplayWidth = 0;
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colName)].columnDisplayWidthPercent = 75;
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colName)].columnLabel = "Name";
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colName)].columnVisible = true;

                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colContact)].columnDisplayIndex = 3;
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colContact)].columnDisplayWidth = 0;
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colContact)].columnDisplayWidthPercent = 25;
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colContact)].columnLabel = "Contact";
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colContact)].columnVisible = true;

                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colPhone)].columnDisplayIndex = 4;
                // Name and contact share the width by percent, 75 and 25. Phone and fax get a
                // fixed 110 each.
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colPhone)].columnDisplayWidth = 110;
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colPhone)].columnDisplayWidthPercent = 0;
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colPhone)].columnLabel = "Phone";
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colPhone)].columnVisible = true;

                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colFax)].columnDisplayIndex = 5;
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colFax)].columnDisplayWidth = 110;
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colFax)].columnDisplayWidthPercent = 0;
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colFax)].columnLabel = "Fax";
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colFax)].columnVisible = true;

                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colReferralTypeIdList)].columnDisplayIndex = 6;
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colReferralTypeIdList)].columnDisplayWidth = 0;
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colReferralTypeIdList)].columnDisplayWidthPercent = 0;
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colReferralTypeIdList)].columnLabel = "Referral Type List";
                referralAgencyColumnInfo[(int)(referralAgencyGridColumns.colReferralTypeIdList)].columnVisible = false;

                // Binding here creates the grid's columns, which the loop below indexes. Binding
                // happens only when txtBasePatientID holds a value and dsReferralAgency is set.
                LoadReferralAgencyGrid();
                // Binding can leave a row selected. Clearing it means no agency is selected until
                // one is picked or matched to the current referral.
                grdReferralAgency.SelectedRows.Clear();

                // BeginInit and EndInit bracket the column changes so the grid applies them as one
                // batch.
                grdReferralAgency.BeginInit();
                // This assumes the bound view has at least as many columns as the enum, or
                // Columns[i] fails.
                for (int i = 0; i < referralAgencyColumnInfo.Length; i++)
                {
                    grdReferralAgency.Columns[i].Visible = referralAgencyColumnInfo[i].columnVisible;
                    grdReferralAgency.Columns[i].Title = referralAgencyColumnInfo[i].columnLabel;
                    // VisibleIndex takes the display index 1 to 6. Only name, contact, phone and
                    // fax are visible, and they appear in that order.
                    grdReferralAgency.Columns[i].VisibleIndex = referralAgencyColumnInfo[i].columnDisplayIndex;
                }
                // Widths are worked out from the width and percent values in
                // referralAgencyColumnInfo.
                Grid.ResizeGridColumns(referralAgencyColumnInfo, grdReferralAgency);

                grdReferralAgency.EndInit();

                // When a referral is already selected, its saved agency is highlighted.
                if (grdDetails.SelectedRows.Count > 0)
                {
                    SetReferralAgencyRow();
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion // InitReferralAgencyGrid

        #region cm_PositionChanged

        /// <summary>
        /// The base handling runs first. SetReferralAgencyRow then reads txtReferralAgencyId, which
        /// is bound to the referral's referral_agency_id column.
        /// </summary>
        protected override void cm_PositionChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "cm_PositionChanged";
            try
            {
                base.cm_PositionChanged(sender, e);

                // Moving to another referral highlights that referral's agency in the agency grid.
                SetReferralAgencyRow();
            }
            catch (TortaraException e1)
            {
                // Errors are shown here and not rethrown, so they do not escape the
                // position-changed event.
                e1.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(e1);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// This highlights the agency row whose id matches txtReferralAgencyId. The currency
        /// manager's position is moved in step with the grid rows, so afterwards it rests on the
        /// matched row. grdReferralAgency_SelectedRowsChanged reads that row through
        /// cmReferralAgency.Current. The loop assumes the grid's row order matches the order of the
        /// filtered view.
        /// </summary>
        private void SetReferralAgencyRow()
        {
            string METHOD_NAME = "SetReferralAgencyRow()";
            try
            {
                // Clearing first means that when no agency id matches, for example because the
                // filter hides that agency, the grid ends with nothing selected.
                grdReferralAgency.SelectedRows.Clear();

                // When no agency id is set, the agency grid is left with nothing selected.
                if (txtReferralAgencyId.Text.Length > 0)
                {
                    // loopCounter follows the grid row index, so grid row n is compared with view
                    // row n. If txtReferralAgencyId holds "12" and the third row of the filtered
                    // view has id 12, positions 0 and 1 are passed over and the third grid row is
                    // selected at position 2.
                    int loopCounter = 0;
                    foreach (DataRow row in grdReferralAgency.DataRows)
                    {
                        cmReferralAgency.Position = loopCounter;

                        DataRowView drv = (DataRowView)cmReferralAgency.Current;

                        // The match is a string comparison, so the text box value must equal the
                        // id's ToString output exactly.
                        if (txtReferralAgencyId.Text == drv.Row[0].ToString())
                        {
                            // The position was set just above, so cmReferralAgency.Current is this
                            // matched row whenever the selection handler reads it.
                            grdReferralAgency.SelectedRows.Add(row);
                            break;
                        }
                        loopCounter++;
                    }
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion // cm_PositionChanged

        #region GetReferralAgencies

        /// <summary>
        /// This fetches every agency with make_referral_agency_retrieve_p, passing only the
        /// procedure name and false. Filtering by referral type happens later on the client, in
        /// LoadReferralAgencyGrid.
        /// </summary>
        private void GetReferralAgencies()
        {
            string METHOD_NAME = "GetReferralAgencies";
            try
            {
                // This waits for the remote call on the UI thread. A failure comes back as an
                // AggregateException and is wrapped by the general catch.
                dsReferralAgency = Task.Run(() =>
                              RemoteDataAccessServiceWrapper.GetData("make_referral_agency_retrieve_p", false)
                          ).Result;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion // GetReferralAgencies

        #region LoadReferralAgencyGrid

        /// <summary>
        /// This applies the current type filter and binds the agency grid. RefreshScreen,
        /// InitReferralAgencyGrid, btnAddAgency_Click and the type list's ItemCheck handler all
        /// call it.
        /// </summary>
        private void LoadReferralAgencyGrid()
        {
            string METHOD_NAME = "LoadReferralAgencyGrid";
            try
            {
                // The grid is bound only once a patient is loaded and the agencies have been
                // fetched. Otherwise it keeps its previous contents.
                if (txtBasePatientID.Text != "" && dsReferralAgency != null)
                {
                    // BeginInit holds the grid's redraw while the filter, the binding and the
                    // widths change, and EndInit below releases it.
                    grdReferralAgency.BeginInit();

                    // The filter changes the shared DefaultView, so every binding of this table
                    // sees only the matching agencies.
                    dsReferralAgency.Tables[0].DefaultView.RowFilter = GetFilterString();

                    // The currency manager is fetched again for the view, because
                    // SetReferralAgencyRow and the selection handler move and read it.
                    cmReferralAgency = (CurrencyManager)BindingContext[dsReferralAgency.Tables[0].DefaultView];

                    // The grid and cmReferralAgency are bound to the same DefaultView object, so a
                    // grid row position and a currency manager position refer to the same view
                    // row.
                    grdReferralAgency.DataSource = dsReferralAgency.Tables[0].DefaultView;

                    // Column widths are recalculated after every rebind.
                    Grid.ResizeGridColumns(referralAgencyColumnInfo, grdReferralAgency);
                    grdReferralAgency.EndInit();
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion // LoadReferralAgencyGrid

        #region GetFilterString

        /// <summary>
        /// This builds a DataView filter that keeps only agencies offering every checked type. For
        /// checked ids "3,7" it returns "referral_type_id_list like '%,3,%' and
        /// referral_type_id_list like '%,7,%'". The commas on both sides stop 3 from matching 13,
        /// so an agency's list only matches when it also starts and ends with a comma. If nothing
        /// is checked, the result is "", which applies no filter.
        /// </summary>
        private string GetFilterString()
        {
            string METHOD_NAME = "GetFilterString";
            try
            {
                var _filterString = "";

                if (clstTypeOfReferral.SelectedIndicesList != null && clstTypeOfReferral.SelectedIndicesList.Length > 0)
                {
                    // The string is split on each character of Delimiter, which the designer sets
                    // to ",".
                    string[] selectedIndices = clstTypeOfReferral.SelectedIndicesList.Split(clstTypeOfReferral.Delimiter.ToCharArray());

                    for (int i = 0; i < selectedIndices.GetLength(0); i++)
                    {
                        // Empty pieces add no condition to the filter.
                        if (selectedIndices[i].Length > 0)
                        {
                            if (i != 0)
                            {
                                _filterString += " and ";
                            }

                            _filterString += "referral_type_id_list like '%," + selectedIndices[i] + ",%'";
                        }
                    }
                }
                return _filterString;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion // GetFilterString 

        #region clstTypeOfReferral_ItemChecked

        /// <summary>
        /// When a type is checked or unchecked, the hidden description text is rebuilt and the
        /// agency grid is filtered again. The selection is cleared, because the previous agency may
        /// have been filtered out.
        /// </summary>
        private void clstTypeOfReferral_ItemChecked(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            string METHOD_NAME = "clstTypeOfReferral_ItemChecked";
            try
            {
                // The field is reset so that the loop below builds the list from scratch for the
                // new set of checked types.
                refDescriptionList = "";
                var i = 0;

                // CheckedItems gains or loses the item only after ItemCheck; SelectedIndicesList already
                // holds the check being made (and is the same as CheckedItems at other times).
                foreach (DataRowView refType in clstTypeOfReferral.Items.Cast<DataRowView>().Where(item => clstTypeOfReferral.SelectedIndicesList.Split(clstTypeOfReferral.Delimiter.ToCharArray()).Contains(Convert.ToString(item[clstTypeOfReferral.ValueMember]))))
                {
                    // Items are visited in list order. An item is included when its ValueMember
                    // value, as a string, is one of the split SelectedIndicesList entries. With
                    // "3,7" and items 3 Housing, 5 Food and 7 Legal, Housing and then Legal are
                    // appended, each followed by a comma.
                    if (i == 0)
                    {
                        refDescriptionList = refType["description"] + ",";
                    }
                    else
                    {
                        refDescriptionList = refDescriptionList + refType["description"] + ",";
                    }
                    i++;
                }

                // This removes the trailing comma, so "Housing,Legal," becomes "Housing,Legal".
                // When nothing is checked, the result is "".
                refDescriptionList = refDescriptionList.TrimEnd(',');

                // The hidden text box gets the same string as refDescriptionList.
                txtRefTypeDescriptions.Text = refDescriptionList;

                // GetFilterString reads the same SelectedIndicesList, so the rebuilt filter
                // already includes the check being made.
                LoadReferralAgencyGrid();
                grdReferralAgency.SelectedRows.Clear();
            }
            catch (TortaraException e1)
            {
                e1.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(e1);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion // clstTypeOfReferral_ItemChecked

        #region grdReferralAgency_SelectedRowsChanged

        /// <summary>
        /// In New, Edit or Copy mode, the agency id is taken from the currency manager's current row,
        /// which follows the agency row chosen. The type descriptions are rebuilt in every mode.
        /// </summary>
        private void grdReferralAgency_SelectedRowsChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "grdReferralAgency_SelectedRowsChanged";
            try
            {
                // In none mode, a selection change, such as the one SetReferralAgencyRow makes,
                // does not change txtReferralAgencyId.
                if (currentMode != modes.noneMode)
                {
                    // An empty selection, as left by the SelectedRows.Clear calls elsewhere, keeps
                    // the agency id as it was.
                    if (grdReferralAgency.SelectedRows.Count > 0)
                    {
                        currentReferralAgencyRow = grdReferralAgency.SelectedRows[0];
                        if (currentReferralAgencyRow != null)
                        {
                            DataRow row = (DataRow)currentReferralAgencyRow;

                            DataRowView drv = (DataRowView)cmReferralAgency.Current;
                            // Column 0 of the current view row is the agency id, and its string
                            // form becomes the bound text box's text.
                            txtReferralAgencyId.Text = drv.Row[0].ToString();
                        }
                    }
                }

                // The description rebuild repeats the one in clstTypeOfReferral_ItemChecked and
                // gives the same comma-joined string for the checked types.
                refDescriptionList = "";
                var i = 0;

                foreach (DataRowView refType in clstTypeOfReferral.Items.Cast<DataRowView>().Where(item => clstTypeOfReferral.SelectedIndicesList.Split(clstTypeOfReferral.Delimiter.ToCharArray()).Contains(Convert.ToString(item[clstTypeOfReferral.ValueMember]))))
                {
                    if (i == 0)
                    {
                        refDescriptionList = refType["description"] + ",";
                    }
                    else
                    {
                        refDescriptionList = refDescriptionList + refType["description"] + ",";
                    }
                    i++;
                }

                // When no types are checked the loop never runs, and the result stays empty.
                refDescriptionList = refDescriptionList.TrimEnd(',');

                txtRefTypeDescriptions.Text = refDescriptionList;
            }
            catch (TortaraException e1)
            {
                e1.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(e1);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion // grdReferralAgency_SelectedRowsChanged

        #region BaseNewEditForm_Resize
        public override void BaseNewEditForm_Resize(object sender, EventArgs e)
        {
            string METHOD_NAME = "BaseNewEditForm_Resize";
            try
            {
                base.BaseNewEditForm_Resize(sender, e);

                // The agency grid's column widths are recalculated along with the base form's
                // grid.
                Grid.ResizeGridColumns(referralAgencyColumnInfo, grdReferralAgency);
            }
            catch (TortaraException e1)
            {
                // As in the other handlers, errors are shown and not rethrown.
                e1.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(e1);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion // BaseNewEditForm_Resize

        private void pnlEnterCancel_Paint(object sender, PaintEventArgs e)
        {
        }

        #region ValidateDetails
        /// <summary>
        /// This requires four things: an agency selected in the grid, one "part of" option, a
        /// referral date, and at least one referral type. Each missing one turns its label red. The
        /// "part of" label is not reset to its normal colour here; btnSave_Click and
        /// btnCancel_Click do that.
        /// </summary>
        protected override bool ValidateDetails()
        {
            // This starts true, and each missing agency, date or type sets it false. The part-of
            // check is tracked separately in partOfFlagChecked and merged in at the end.
            var allRequiredFieldsAreNotNull = true;
            var partOfFlagChecked = false;

            // The agency check reads the grid selection, not txtReferralAgencyId. A selection
            // cleared by a type change therefore fails validation until an agency is picked again.
            if (grdReferralAgency.SelectedRows.Count == 0)
            {
                allRequiredFieldsAreNotNull = false;
                lblAgency.ForeColor = Color.Firebrick;
            }
            else
            {
                // Color.Empty returns the label to its default colour once the value is present.
                lblAgency.ForeColor = Color.Empty;
            }
            if (optIntake.Checked || optOthers.Checked || optPsychosocial.Checked || optTreatmentPlan.Checked)
            {
                partOfFlagChecked = true;
            }
            else
            {
                lblRefPartOf.ForeColor = Color.Firebrick;
            }
            if (dteReferralDate.BindableValue == DBNull.Value)
            {
                allRequiredFieldsAreNotNull = false;
                lblReferralDate.ForeColor = Color.Firebrick;
            }
            else
            {
                lblReferralDate.ForeColor = Color.Empty;
            }
            if (clstTypeOfReferral.SelectedIndicesList == "")
            {
                allRequiredFieldsAreNotNull = false;
                lblTypeOfReferral.ForeColor = Color.Firebrick;
            }
            else
            {
                lblTypeOfReferral.ForeColor = Color.Empty;
            }
            // For example, with the agency, date and types present but no part-of option chosen,
            // this is true && false, so the result is false.
            allRequiredFieldsAreNotNull = allRequiredFieldsAreNotNull && partOfFlagChecked;

            if (allRequiredFieldsAreNotNull == false)
            {
                // One message covers every missing field, and the red labels show which ones are
                // missing.
                MessageBox.Show("One or more fields are required.  Please fill in the required " + 
                    "fields and Save again.", "Validation Failed!");
                lblRequired.ForeColor = Color.Firebrick;
            }
            else
            {
                lblRequired.ForeColor = Color.Empty;
            }

            // The result is stored in requiredFieldIsNull for the base form as well as being
            // returned.
            requiredFieldIsNull = !allRequiredFieldsAreNotNull;

            return allRequiredFieldsAreNotNull;
        }
        #endregion

        #region btnCancel_Click
        /// <summary>
        /// The "part of" label is reset before the base cancel, because ValidateDetails never
        /// clears it.
        /// </summary>
        protected override void btnCancel_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnCancel_Click";
            try
            {
                lblRefPartOf.ForeColor = Color.Empty;

                // The base cancel runs after the label reset.
                base.btnCancel_Click(sender, e);
            }
            catch (TortaraException e1)
            {
                // Unlike the other button handlers here, this one rethrows its errors to the
                // caller and does not show them.
                e1.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e1;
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
        #endregion

        #region btnSave_Click
        /// <summary>
        /// The "part of" label is reset before the base save runs ValidateDetails again. The
        /// referral trigger runs after the base save returns.
        /// </summary>
        protected override void btnSave_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnSave_Click";
            try
            {
                lblRefPartOf.ForeColor = Color.Empty;

                // An exception from the base save skips the trigger below and is shown by the
                // catch blocks.
                base.btnSave_Click(sender, e);

                // Trigger type enuMakeReferral is processed for the current patient, the
                // application's user id and the server.
                Solsalio.Common.Common.ProcessSolsalioTrigger((int)Tortara.Framework.WebAPI.Shared.CommonEnumerators.SolsalioTriggerTypes.enuMakeReferral, PatientID, 
                    ((App)MainSDIForm.appObject).UserID, MainSDIForm.Server);
            }
            catch (TortaraException e1)
            {
                e1.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(e1);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion

        /// <summary>
        /// Prints the referral report
        /// </summary>
        protected override void btnPrint_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnPrint_Click";
            
            try
            {
                // Printing needs a current referral, and both reports read values from it.
                if (grdDetails.CurrentRow != null)
                {
                    var selectOption = new SelectOption();
                    // The option texts line up with the switch cases below: the first with 1, the
                    // second with 2, and Both with 3.
                    var selectionResult = selectOption.Display("Which report(s) would you like to print?",
                        "Would you like to print the Referral Agency's contact " +
                        "information, the Patient Referral report, or Both?",
                        "Referral Agency Contact Information", "Patient Referral", "Both");
                    // Any result other than OK prints nothing.
                    if (selectionResult == DialogResult.OK)
                    {
                        // Option 1 prints the agency contact information, option 2 prints the
                        // patient referral, and option 3 prints both, in that order.
                        switch (selectOption.OptionSelection)
                        {
                            case 1:
                                PrintAgencyInfo();
                                break;
                            case 2:
                                PrintPatientReferral();
                                break;
                            case 3:
                                // With Both, the agency report prints first. PrintPatientReferral
                                // then leaves reportID at 854.
                                PrintAgencyInfo();
                                PrintPatientReferral();
                                break;
                        }
                    }
                }
            }
            catch (TortaraException e1)
            {
                e1.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(e1);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// This prints report 82 for the current referral's agency. The agency id is added as
        /// dynamicParam1 after the global parameters.
        /// </summary>
        private void PrintAgencyInfo()
        {
            string METHOD_NAME = "PrintAgencyInfo";
            try
            {
                // The wait cursor shows while the parameters load and the report prints. The
                // finally block restores the default cursor.
                Cursor = Cursors.WaitCursor;
                
                // The id is set here each time, because PrintPatientReferral changes the shared
                // reportID field.
                reportID = 82; 

                // Global parameters come from the server for this site and report. dynamicParam1
                // is added at position Count + 1, one past the last global parameter, so with 3
                // global parameters it gets position 4.
                var globalParameters = ReportRenderingHelperMethods.GetGlobalReportParameters(MainSDIForm.Server, ((App)MainSDIForm.appObject).SiteID, reportID, "", null);
                // The agency id comes from the current referral row's referral_agency_id cell, not
                // from the agency grid's selection.
                globalParameters.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 1), grdDetails.CurrentRow.Cells["referral_agency_id"].Value, globalParameters.Count + 1));
                // The UsePDFPrintForReports preference decides the PDF print setting, and the PDF
                // format value is passed either way.
                using (var printReportSelector = new PrintReportSelector(
                                        MainSDIForm, 
                                        ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UsePDFPrintForReports"),
                                        reportID, (int)Solsalio.Common.MethEnumerators.ReportFormats.enuPDF, 
                                        globalParameters))
                {
                    // The selector is disposed when the using block ends, after Print returns.
                    printReportSelector.Print();
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                // The cursor is restored even when printing fails.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// This prints report 854. The first five dynamic parameters are null, and the sixth is the
        /// current referral's id. The positions must stay in this order for the report.
        /// </summary>
        private void PrintPatientReferral()
        {
            string METHOD_NAME = "PrintPatientReferral";
            try
            {
                Cursor = Cursors.WaitCursor;

                // This overwrites the shared reportID field, and it keeps this value after
                // printing.
                reportID = 854;

                var globalParameters = ReportRenderingHelperMethods.GetGlobalReportParameters(MainSDIForm.Server, ((App)MainSDIForm.appObject).SiteID, reportID, "", null);
                // Count grows with each Add, so the six dynamic parameters take consecutive
                // positions. With 3 global parameters, dynamicParam1 to 6 get positions 4 to 9.
                globalParameters.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 1), null, globalParameters.Count + 1));
                globalParameters.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 2), null, globalParameters.Count + 1));
                globalParameters.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 3), null, globalParameters.Count + 1));
                globalParameters.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 4), null, globalParameters.Count + 1));
                globalParameters.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 5), null, globalParameters.Count + 1));
                // The id cell goes through ToString and then Convert.ToInt32. A DBNull id gives an
                // empty string, which throws a FormatException that the general catch wraps.
                globalParameters.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 6), Convert.ToInt32(grdDetails.CurrentRow.Cells["id"].Value.ToString()), globalParameters.Count + 1));
                using (var printReportSelector = new PrintReportSelector(MainSDIForm, 
                        ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UsePDFPrintForReports"),
                        reportID, (int)Solsalio.Common.MethEnumerators.ReportFormats.enuPDF, 
                        globalParameters))
                {
                    printReportSelector.Print();
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// This fetches the definition for the current reportID, which Display calls while the
        /// value is still 82.
        /// </summary>
        private DataSet RetrieveReportDefinition()
        {
            string METHOD_NAME = "RetrieveReportDefinition";
            try
            {
                DataSet dsReportDefinition = new DataSet();
                
                // The lambda reads reportID when the task runs, and Result blocks the caller until
                // the remote call finishes. The value used is therefore the one current at this
                // call.
                return Task.Run(() =>
                    RemoteDataAccessServiceWrapper.GetData("report_definition_retrieve_p", false, null, reportID, false)
                              ).Result;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw e;
            }
            catch (SqlException ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
    }
}
