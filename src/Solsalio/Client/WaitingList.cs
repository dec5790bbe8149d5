/*
 * A Windows Forms screen built on BaseNewEditForm shows waiting-list contacts in a grid and edits
 * the selected one in a two-column detail panel. InitForm fills a columnInfo table that ties each
 * gridColumns slot to a database column, an optional bound control and a stored-procedure
 * parameter, and the base class uses that table to retrieve, save and delete rows. Display hides
 * the main panel, runs InitForm, loads the first result set and builds the grid, with
 * boolFormIsLoading set so the status filter combo cannot start a reload part way through. The New
 * and Edit buttons lock the filter combo until Save or Cancel unlocks it. After a save,
 * ChangeStatus reloads the grid with the filter combo's selected value.
 */
namespace Solsalio.Client;

using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Forms;
using Tortara.Framework.ExceptionManagement;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Solsalio.Common;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

/// <summary>
/// This is the waiting list screen. The grid lists contacts filtered by status, and the detail
/// panel edits the selected entry through the save and delete procedures set in InitForm.
/// </summary>
public class WaitingList : BaseNewEditForm, ISolsalioForm
{
    #region Class Fields - Enums

    /// <summary>
    /// The order of these members is the index into columnInfo. Adding, removing or reordering one
    /// shifts every columnInfo slot, and gridColumnCount in InitForm has to match the number of
    /// members (13 now).
    /// </summary>
    enum gridColumns
    {
        /// <summary>
        /// Index 0. It is the id slot, which is also the delete call's first parameter.
        /// </summary>
        colID,
        colCallDate,
        colName,
        colPhone,
        colStatusDate,
        colStatus,
        /// <summary>
        /// Index 6 holds the readable status text. It is shown in the grid but never saved.
        /// </summary>
        colStatusDesc,
        colRefId,
        colFlag,
        colEnteredBy,
        colMasterChangeCtr,
        colDetailChangeCtr,
        /// <summary>
        /// Index 12 is the last slot, so columnInfo needs 13 entries.
        /// </summary>
        colComment
    }


    #endregion /Class Fields - Enums

    #region Class Fields - Web Parts

    #region Class Fields - Web Parts - Main Panel

    #region Class Fields - Web Parts - Main Panel - Details

    /// <summary>
    /// Designer-created controls. InitForm binds txtName, txtPhone, dteCallDate, cboStatus,
    /// cboReferredTo and txtComments to columns, and the labels only mark them through
    /// AssociatedLabel.
    /// </summary>
    private Tortara.Framework.Controls.NLabel lblCallDate;
    private Tortara.Framework.Controls.NLabel lblStatus;
    private Tortara.Framework.Controls.NLabel lblName;
    private Tortara.Framework.Controls.NLabel lblPhone;
    private Tortara.Framework.Controls.NLabel lblReferredTo;
    private Tortara.Framework.Controls.NSimpleTextBox txtName;
    private System.ComponentModel.IContainer components = null;
    private Tortara.Framework.Controls.NMaskedTextBox txtPhone;
    /// <summary>
    /// When true, LoadReferralAgencies refills cboReferredTo from a stored procedure and then
    /// resets the flag to false. Any other value leaves the combo unchanged.
    /// </summary>
    protected bool bCallReferral = false;
    private Tortara.Framework.Controls.NButton btnCallReferral;
    private Tortara.Framework.Controls.NPanel pnlDetailsLeft;
    private Tortara.Framework.Controls.NPanel pnlDetailsRight;
    private Tortara.Framework.Controls.NLabel lblCurrentStatus;
    private Tortara.Framework.Controls.NJanusCalendar dteCallDate;
    private Tortara.Framework.Controls.NStandardCombo cboStatus;
    private Tortara.Framework.Controls.NStandardCombo cboReferredTo;
    /// <summary>
    /// This combo is the grid's status filter. It sits in the base class's pnlTop, not in the
    /// detail panel, and its SelectedValue is the filter that ChangeStatus passes to RetrieveData.
    /// </summary>
    private Tortara.Framework.Controls.NStandardCombo cboDisplayStatus;
    private Tortara.Framework.Controls.NLabel lblComments;
    private Tortara.Framework.Controls.NSimpleTextBox txtComments;

    #endregion /Class Fields - Web Parts - Main Panel - Details

    #endregion /Class Fields - Web Parts - Main Panel

    #endregion /Class Fields - Web Parts

    #region Class Fields - General

    /// <summary>
    /// Every catch block passes this name, together with the method's METHOD_NAME, to
    /// CallStack.Push or to a new TortaraException, so errors record where they passed through.
    /// </summary>
    private string CLASS_NAME = "WaitingList";

    /// <summary>
    /// Display sets this to true before InitForm and back to false before Show.
    /// cboDisplayStatus_SelectedIndexChanged checks it and skips the reload while it is true.
    /// </summary>
    private bool boolFormIsLoading;

    #endregion /Class Fields - General

    #region Construction and Destruction

    /// <summary>
    /// Only builds the controls. Data is not loaded until Display runs InitForm.
    /// </summary>
    public WaitingList()
    {
        this.InitializeComponent();
    }
    
    /// <summary>
    /// The components container is disposed only on an explicit dispose and only when it is not
    /// null. The base class then disposes the rest.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the detail controls and arranges them inside panels that the base class provides,
    /// such as pnlTop, pnlDetails and grdDetails. Each SetChildIndex(…, 0) call moves that control
    /// to the front of pnlTop's z-order, so cboDisplayStatus, the last one moved, ends up on top.
    /// pnlDetailsLeft is docked Left and pnlDetailsRight fills the rest, and each has a WidthFactor
    /// of 0.5 that the resize handler uses.
    /// </summary>
    private void InitializeComponent()
    {
        this.lblCallDate = new Tortara.Framework.Controls.NLabel();
        this.lblStatus = new Tortara.Framework.Controls.NLabel();
        this.lblName = new Tortara.Framework.Controls.NLabel();
        this.lblPhone = new Tortara.Framework.Controls.NLabel();
        this.lblReferredTo = new Tortara.Framework.Controls.NLabel();
        this.txtName = new Tortara.Framework.Controls.NSimpleTextBox();
        this.pnlDetailsLeft = new Tortara.Framework.Controls.NPanel();
        this.dteCallDate = new Tortara.Framework.Controls.NJanusCalendar();
        this.txtPhone = new Tortara.Framework.Controls.NMaskedTextBox();
        this.pnlDetailsRight = new Tortara.Framework.Controls.NPanel();
        this.txtComments = new Tortara.Framework.Controls.NSimpleTextBox();
        this.lblComments = new Tortara.Framework.Controls.NLabel();
        this.cboReferredTo = new Tortara.Framework.Controls.NStandardCombo();
        this.cboStatus = new Tortara.Framework.Controls.NStandardCombo();
        this.btnCallReferral = new Tortara.Framework.Controls.NButton();
        this.lblCurrentStatus = new Tortara.Framework.Controls.NLabel();
        this.cboDisplayStatus = new Tortara.Framework.Controls.NStandardCombo();
        this.pnlEnterCancel.SuspendLayout();
        this.pnlNewEditDelete.SuspendLayout();
        this.pnlGrid.SuspendLayout();
        this.pnlTop.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
        this.pnlDetails.SuspendLayout();
        this.pnlMain.SuspendLayout();
        this.pnlDetailsLeft.SuspendLayout();
        this.pnlDetailsRight.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnlEnterCancel
        // 
        this.pnlEnterCancel.TabIndex = 4;
        // 
        // pnlNewEditDelete
        // 
        this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 287);
        this.pnlNewEditDelete.TabIndex = 2;
        // 
        // pnlGrid
        // 
        this.pnlGrid.Size = new System.Drawing.Size(768, 279);
        this.pnlGrid.TabIndex = 1;
        // 
        // pnlTop
        // 
        this.pnlTop.Controls.Add(this.cboDisplayStatus);
        this.pnlTop.Controls.Add(this.lblCurrentStatus);
        this.pnlTop.Controls.SetChildIndex(this.txtBasePatientID, 0);
        this.pnlTop.Controls.SetChildIndex(this.txtBaseUserID, 0);
        this.pnlTop.Controls.SetChildIndex(this.txtBaseSiteID, 0);
        this.pnlTop.Controls.SetChildIndex(this.txtBaseCompanyID, 0);
        this.pnlTop.Controls.SetChildIndex(this.lblPatientInfo, 0);
        this.pnlTop.Controls.SetChildIndex(this.lblCurrentStatus, 0);
        this.pnlTop.Controls.SetChildIndex(this.chkShowGroupByRow, 0);
        this.pnlTop.Controls.SetChildIndex(this.chkViewDeleted, 0);
        this.pnlTop.Controls.SetChildIndex(this.cboDisplayStatus, 0);
        // 
        // btnNew
        // 
        this.btnNew.TabIndex = 1;
        // 
        // btnEdit
        // 
        this.btnEdit.TabIndex = 2;
        // 
        // btnDelete
        // 
        this.btnDelete.TabIndex = 3;
        // 
        // btnCancel
        // 
        this.btnCancel.TabIndex = 1;
        // 
        // btnSave
        // 
        this.btnSave.TabIndex = 0;
        // 
        // chkShowGroupByRow
        // 
        this.chkShowGroupByRow.TabIndex = 2;
        // 
        // grdDetails
        // 
        this.grdDetails.FixedColumnSplitter.Visible = false;
        this.grdDetails.RowSelectorPane.Visible = false;
        this.grdDetails.Size = new System.Drawing.Size(768, 255);
        // 
        // chkViewDeleted
        // 
        this.chkViewDeleted.TabIndex = 1;
        // 
        // btnPrint
        // 
        this.btnPrint.TabIndex = 4;
        // 
        // pnlDetails
        // 
        this.pnlDetails.Controls.Add(this.pnlDetailsRight);
        this.pnlDetails.Controls.Add(this.pnlDetailsLeft);
        this.pnlDetails.Location = new System.Drawing.Point(8, 327);
        this.pnlDetails.Size = new System.Drawing.Size(768, 123);
        // 
        // lblCallDate
        // 
        this.lblCallDate.AssociatedLabel = null;
        this.lblCallDate.IsDataLabel = false;
        this.lblCallDate.Location = new System.Drawing.Point(16, 21);
        this.lblCallDate.Name = "lblCallDate";
        this.lblCallDate.Required = false;
        this.lblCallDate.Size = new System.Drawing.Size(80, 13);
        this.lblCallDate.TabIndex = 0;
        this.lblCallDate.Text = "Contact Date:";
        // 
        // lblStatus
        // 
        this.lblStatus.AssociatedLabel = this.lblStatus;
        this.lblStatus.IsDataLabel = false;
        this.lblStatus.Location = new System.Drawing.Point(22, 21);
        this.lblStatus.Name = "lblStatus";
        this.lblStatus.Required = false;
        this.lblStatus.Size = new System.Drawing.Size(40, 14);
        this.lblStatus.TabIndex = 1;
        this.lblStatus.Text = "Status:";
        // 
        // lblName
        // 
        this.lblName.AssociatedLabel = null;
        this.lblName.IsDataLabel = false;
        this.lblName.Location = new System.Drawing.Point(16, 49);
        this.lblName.Name = "lblName";
        this.lblName.Required = false;
        this.lblName.Size = new System.Drawing.Size(44, 14);
        this.lblName.TabIndex = 2;
        this.lblName.Text = "Name:";
        // 
        // lblPhone
        // 
        this.lblPhone.AssociatedLabel = null;
        this.lblPhone.IsDataLabel = false;
        this.lblPhone.Location = new System.Drawing.Point(16, 78);
        this.lblPhone.Name = "lblPhone";
        this.lblPhone.Required = false;
        this.lblPhone.Size = new System.Drawing.Size(47, 12);
        this.lblPhone.TabIndex = 3;
        this.lblPhone.Text = "Phone:";
        // 
        // lblReferredTo
        // 
        this.lblReferredTo.AssociatedLabel = null;
        this.lblReferredTo.IsDataLabel = false;
        this.lblReferredTo.Location = new System.Drawing.Point(22, 49);
        this.lblReferredTo.Name = "lblReferredTo";
        this.lblReferredTo.Required = false;
        this.lblReferredTo.Size = new System.Drawing.Size(72, 11);
        this.lblReferredTo.TabIndex = 4;
        this.lblReferredTo.Text = "Referred To:";
        // 
        // txtName
        // 
        this.txtName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.txtName.AssociatedLabel = this.lblName;
        this.txtName.HiddenText = "";
        this.txtName.IsDirty = false;
        this.txtName.Location = new System.Drawing.Point(102, 49);
        this.txtName.MaxLength = 50;
        this.txtName.Name = "txtName";
        this.txtName.Required = true;
        this.txtName.ShowCutCopyPasteContextMenu = false;
        this.txtName.Size = new System.Drawing.Size(277, 19);
        this.txtName.TabIndex = 2;
        this.txtName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Custom;
        this.txtName.UnderlineYOffset = 0;
        this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
        // 
        // pnlDetailsLeft
        // 
        this.pnlDetailsLeft.AssociatedLabel = null;
        this.pnlDetailsLeft.BackColor = System.Drawing.Color.Transparent;
        this.pnlDetailsLeft.CanGrowHorizontally = true;
        this.pnlDetailsLeft.CanGrowVertically = false;
        this.pnlDetailsLeft.Controls.Add(this.dteCallDate);
        this.pnlDetailsLeft.Controls.Add(this.txtPhone);
        this.pnlDetailsLeft.Controls.Add(this.lblCallDate);
        this.pnlDetailsLeft.Controls.Add(this.lblName);
        this.pnlDetailsLeft.Controls.Add(this.txtName);
        this.pnlDetailsLeft.Controls.Add(this.lblPhone);
        this.pnlDetailsLeft.Dock = System.Windows.Forms.DockStyle.Left;
        this.pnlDetailsLeft.FixedHeight = 0D;
        this.pnlDetailsLeft.FixedWidth = 0D;
        this.pnlDetailsLeft.HeightFactor = 1D;
        this.pnlDetailsLeft.Location = new System.Drawing.Point(0, 0);
        this.pnlDetailsLeft.Name = "pnlDetailsLeft";
        this.pnlDetailsLeft.Required = false;
        this.pnlDetailsLeft.Size = new System.Drawing.Size(385, 123);
        this.pnlDetailsLeft.TabIndex = 5;
        this.pnlDetailsLeft.WidthFactor = 0.5D;
        // 
        // dteCallDate
        // 
        this.dteCallDate.AssociatedLabel = this.lblCallDate;
        this.dteCallDate.BindableValue = new System.DateTime(2005, 1, 15, 0, 0, 0, 0);
        this.dteCallDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
        this.dteCallDate.DropDownCalendar.Name = "";
        this.dteCallDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
        this.dteCallDate.DropDownCalendar.TabIndex = 0;
        this.dteCallDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
        this.dteCallDate.FlatBorderColor = System.Drawing.Color.Transparent;
        this.dteCallDate.IsDirty = false;
        this.dteCallDate.Location = new System.Drawing.Point(102, 18);
        this.dteCallDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
        this.dteCallDate.Name = "dteCallDate";
        this.dteCallDate.Nullable = true;
        this.dteCallDate.NullButtonText = "Clear";
        this.dteCallDate.Required = true;
        this.dteCallDate.ShowNullButton = true;
        this.dteCallDate.Size = new System.Drawing.Size(104, 20);
        this.dteCallDate.TabIndex = 1;
        this.dteCallDate.Value = new System.DateTime(2005, 1, 15, 0, 0, 0, 0);
        // 
        // txtPhone
        // 
        this.txtPhone.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.txtPhone.AssociatedLabel = this.lblPhone;
        this.txtPhone.HiddenText = "";
        this.txtPhone.IsDirty = false;
        this.txtPhone.Location = new System.Drawing.Point(102, 78);
        this.txtPhone.MaskString = "(###) ###-#### x####";
        this.txtPhone.MaxLength = 25;
        this.txtPhone.Name = "txtPhone";
        this.txtPhone.Required = true;
        this.txtPhone.ShowCutCopyPasteContextMenu = false;
        this.txtPhone.Size = new System.Drawing.Size(155, 19);
        this.txtPhone.TabIndex = 3;
        this.txtPhone.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.Phone;
        this.txtPhone.UnderlineYOffset = 0;
        // 
        // pnlDetailsRight
        // 
        this.pnlDetailsRight.AssociatedLabel = null;
        this.pnlDetailsRight.BackColor = System.Drawing.Color.Transparent;
        this.pnlDetailsRight.CanGrowHorizontally = true;
        this.pnlDetailsRight.CanGrowVertically = false;
        this.pnlDetailsRight.Controls.Add(this.txtComments);
        this.pnlDetailsRight.Controls.Add(this.lblComments);
        this.pnlDetailsRight.Controls.Add(this.cboReferredTo);
        this.pnlDetailsRight.Controls.Add(this.cboStatus);
        this.pnlDetailsRight.Controls.Add(this.btnCallReferral);
        this.pnlDetailsRight.Controls.Add(this.lblStatus);
        this.pnlDetailsRight.Controls.Add(this.lblReferredTo);
        this.pnlDetailsRight.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlDetailsRight.FixedHeight = 0D;
        this.pnlDetailsRight.FixedWidth = 0D;
        this.pnlDetailsRight.HeightFactor = 1D;
        this.pnlDetailsRight.Location = new System.Drawing.Point(385, 0);
        this.pnlDetailsRight.Name = "pnlDetailsRight";
        this.pnlDetailsRight.Required = false;
        this.pnlDetailsRight.Size = new System.Drawing.Size(383, 123);
        this.pnlDetailsRight.TabIndex = 6;
        this.pnlDetailsRight.WidthFactor = 0.5D;
        // 
        // txtComments
        // 
        this.txtComments.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.txtComments.AssociatedLabel = this.lblComments;
        this.txtComments.HiddenText = "";
        this.txtComments.IsDirty = false;
        this.txtComments.Location = new System.Drawing.Point(96, 78);
        this.txtComments.MaxLength = 1000;
        this.txtComments.Multiline = true;
        this.txtComments.Name = "txtComments";
        this.txtComments.Required = false;
        this.txtComments.ShowCutCopyPasteContextMenu = false;
        this.txtComments.Size = new System.Drawing.Size(246, 38);
        this.txtComments.TabIndex = 8;
        this.txtComments.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Custom;
        this.txtComments.UnderlineYOffset = 0;
        // 
        // lblComments
        // 
        this.lblComments.AssociatedLabel = null;
        this.lblComments.IsDataLabel = false;
        this.lblComments.Location = new System.Drawing.Point(22, 78);
        this.lblComments.Name = "lblComments";
        this.lblComments.Required = false;
        this.lblComments.Size = new System.Drawing.Size(72, 12);
        this.lblComments.TabIndex = 7;
        this.lblComments.Text = "Comments:";
        // 
        // cboReferredTo
        // 
        this.cboReferredTo.AssociatedLabel = null;
        this.cboReferredTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboReferredTo.FormattingEnabled = true;
        this.cboReferredTo.IsDirty = false;
        this.cboReferredTo.Location = new System.Drawing.Point(96, 46);
        this.cboReferredTo.Name = "cboReferredTo";
        this.cboReferredTo.Required = false;
        this.cboReferredTo.Size = new System.Drawing.Size(246, 21);
        this.cboReferredTo.TabIndex = 5;
        // 
        // cboStatus
        // 
        this.cboStatus.AssociatedLabel = this.lblStatus;
        this.cboStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboStatus.FormattingEnabled = true;
        this.cboStatus.IsDirty = false;
        this.cboStatus.Location = new System.Drawing.Point(96, 17);
        this.cboStatus.Name = "cboStatus";
        this.cboStatus.Required = true;
        this.cboStatus.Size = new System.Drawing.Size(246, 21);
        this.cboStatus.TabIndex = 4;
        // 
        // btnCallReferral
        // 
        this.btnCallReferral.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.btnCallReferral.AssociatedLabel = null;
        this.btnCallReferral.AssociatedMenuName = null;
        this.btnCallReferral.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.FormButton;
        this.btnCallReferral.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.btnCallReferral.Location = new System.Drawing.Point(341, 47);
        this.btnCallReferral.Name = "btnCallReferral";
        this.btnCallReferral.Required = false;
        this.btnCallReferral.Size = new System.Drawing.Size(24, 20);
        this.btnCallReferral.TabIndex = 6;
        this.btnCallReferral.Text = "...";
        this.btnCallReferral.Click += new System.EventHandler(this.btnCallReferral_Click);
        // 
        // lblCurrentStatus
        // 
        this.lblCurrentStatus.AssociatedLabel = null;
        this.lblCurrentStatus.IsDataLabel = false;
        this.lblCurrentStatus.Location = new System.Drawing.Point(3, 3);
        this.lblCurrentStatus.Name = "lblCurrentStatus";
        this.lblCurrentStatus.Required = false;
        this.lblCurrentStatus.Size = new System.Drawing.Size(77, 16);
        this.lblCurrentStatus.TabIndex = 59;
        this.lblCurrentStatus.Text = "Select Status:";
        // 
        // cboDisplayStatus
        // 
        this.cboDisplayStatus.AssociatedLabel = null;
        this.cboDisplayStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboDisplayStatus.FormattingEnabled = true;
        this.cboDisplayStatus.IsDirty = false;
        this.cboDisplayStatus.Location = new System.Drawing.Point(80, 1);
        this.cboDisplayStatus.Name = "cboDisplayStatus";
        this.cboDisplayStatus.Required = false;
        this.cboDisplayStatus.Size = new System.Drawing.Size(303, 21);
        this.cboDisplayStatus.TabIndex = 60;
        this.cboDisplayStatus.SelectedIndexChanged += new System.EventHandler(this.cboDisplayStatus_SelectedIndexChanged);
        // 
        // WaitingList
        // 
        this.Name = "WaitingList";
        this.pnlEnterCancel.ResumeLayout(false);
        this.pnlNewEditDelete.ResumeLayout(false);
        this.pnlGrid.ResumeLayout(false);
        this.pnlTop.ResumeLayout(false);
        this.pnlTop.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
        this.pnlDetails.ResumeLayout(false);
        this.pnlMain.ResumeLayout(false);
        this.pnlDetailsLeft.ResumeLayout(false);
        this.pnlDetailsRight.ResumeLayout(false);
        this.ResumeLayout(false);

    }


    #endregion /Construction and Destruction

    #region Class Methods - Initialization

    /// <summary>
    /// Builds the column-to-parameter map used by the base class for retrieving, saving and
    /// deleting, then loads the combos.
    /// </summary>
    protected override void InitForm()
    {
        // Used only in the catch blocks below to name this method in the error call stack.
        const string METHOD_NAME = "InitForm";

        try
        {
            // These flags are set before base.InitForm runs at the end of this method, so the base
            // setup sees them.
            groupByRow1.Visible = false;

            IsPatientAware = false;

            // Like the two lines above, this property belongs to the base class and is only
            // configured here.
            IsDeleteAuditAware = true;

            // Insert and update both call the same save procedure. The id parameter is InputOutput
            // so the procedure can tell a new row from an existing one and hand back the new id.
            commandObjects.cmdSelectProc = "waiting_list_items_retrieve_p";
            commandObjects.cmdInsertProc = "waiting_list_items_save_p";
            commandObjects.cmdUpdateProc = "waiting_list_items_save_p";
            // The delete procedure receives only the columns with a nonzero columnDeleteIndex,
            // which are the id and the detail change counter.
            commandObjects.cmdDeleteProc = "waiting_list_items_delete_p";



            // This must equal the number of gridColumns members. A smaller value makes the
            // columnInfo assignments below go out of range.
            gridColumnCount = 13;
            // Any field not set below keeps its default value. For example, only the entered-by
            // column and the two change-counter columns set columnSpecialType and
            // columnDefaultValue.
            columnInfo = new ColumnInfo[gridColumnCount];

            
            columnInfo[(int) gridColumns.colID].columnDBName = "id";
            columnInfo[(int) gridColumns.colID].columnAutoIncrement = true;
            columnInfo[(int) gridColumns.colID].columnDisplayIndex = 0;
            // Width 0 together with columnVisible false keeps the key in the data but out of
            // sight. Several other hidden columns below use the same pair.
            columnInfo[(int) gridColumns.colID].columnDisplayWidth = 0;
            columnInfo[(int) gridColumns.colID].columnDisplayWidthPercent = 0;
            columnInfo[(int) gridColumns.colID].columnLabel = "ID";
            columnInfo[(int) gridColumns.colID].columnVisible = false;
            columnInfo[(int) gridColumns.colID].bindableControl = null;
            columnInfo[(int) gridColumns.colID].bindableProperty = "";
            columnInfo[(int) gridColumns.colID].bindableDBParameter = "@id";
            // InputOutput lets the save procedure write the id back into the row after an insert.
            columnInfo[(int) gridColumns.colID].parameterDirection = ParameterDirection.InputOutput;
            columnInfo[(int) gridColumns.colID].parameterSize = 0;
            columnInfo[(int) gridColumns.colID].parameterType = SqlDbType.Int;
            // The save indexes give each parameter's position in the save call. Here they run 1 to
            // 11 with no gaps, and only the status description and flag columns are left at 0.
            // Keep the sequence unbroken when adding a column.
            columnInfo[(int) gridColumns.colID].columnSaveIndex = 1;
            // The delete call takes two parameters: the id at position 1 and the detail change
            // counter at position 2.
            columnInfo[(int) gridColumns.colID].columnDeleteIndex = 1;

            columnInfo[(int) gridColumns.colCallDate].columnDBName = "call_date";
            columnInfo[(int) gridColumns.colCallDate].columnPrimaryKey = false;
            // The visible columns take display indexes 1 to 6 in this order: contact date, name,
            // phone, status date, status text and comment. Every hidden column is left at index 0.
            columnInfo[(int) gridColumns.colCallDate].columnDisplayIndex = 1;
            // The fixed widths add up to 100 + 100 + 125 + 75 = 400 pixels, for the contact date,
            // name, phone and status date columns.
            columnInfo[(int) gridColumns.colCallDate].columnDisplayWidth = 100;
            columnInfo[(int) gridColumns.colCallDate].columnDisplayWidthPercent = 0;
            columnInfo[(int) gridColumns.colCallDate].columnLabel = "Contact Date";
            columnInfo[(int) gridColumns.colCallDate].columnVisible = true;
            columnInfo[(int) gridColumns.colCallDate].bindableControl = dteCallDate;
            // BindableValue is used instead of Value so the date can hold DBNull.Value. Display
            // and clearForm both assign DBNull.Value to it to clear the date.
            columnInfo[(int) gridColumns.colCallDate].bindableProperty = "BindableValue";
            columnInfo[(int) gridColumns.colCallDate].bindableDBParameter = "@call_date";
            columnInfo[(int) gridColumns.colCallDate].parameterDirection = ParameterDirection.Input;
            columnInfo[(int) gridColumns.colCallDate].parameterSize = 0;
            columnInfo[(int) gridColumns.colCallDate].parameterType = SqlDbType.DateTime;
            columnInfo[(int) gridColumns.colCallDate].columnSaveIndex = 2;
            columnInfo[(int) gridColumns.colCallDate].columnDeleteIndex = 0;

            columnInfo[(int) gridColumns.colName].columnDBName = "name";
            columnInfo[(int) gridColumns.colName].columnPrimaryKey = false;
            columnInfo[(int) gridColumns.colName].columnDisplayIndex = 2;
            columnInfo[(int) gridColumns.colName].columnDisplayWidth = 100;
            columnInfo[(int) gridColumns.colName].columnDisplayWidthPercent = 0;
            columnInfo[(int) gridColumns.colName].columnLabel = "Name";
            columnInfo[(int) gridColumns.colName].columnVisible = true;
            columnInfo[(int) gridColumns.colName].bindableControl = txtName;
            // Input into this control is limited by txtName.MaxLength, which the designer sets to
            // 50.
            columnInfo[(int) gridColumns.colName].bindableProperty = "Text";
            columnInfo[(int) gridColumns.colName].bindableDBParameter = "@name";
            columnInfo[(int) gridColumns.colName].parameterDirection = ParameterDirection.Input;
            columnInfo[(int) gridColumns.colName].parameterSize = 0;
            columnInfo[(int) gridColumns.colName].parameterType = SqlDbType.VarChar;
            columnInfo[(int) gridColumns.colName].columnSaveIndex = 3;
            columnInfo[(int) gridColumns.colName].columnDeleteIndex = 0;

            columnInfo[(int) gridColumns.colPhone].columnDBName = "phone_number";
            columnInfo[(int) gridColumns.colPhone].columnPrimaryKey = false;
            columnInfo[(int) gridColumns.colPhone].columnDisplayIndex = 3;
            columnInfo[(int) gridColumns.colPhone].columnDisplayWidth = 125;
            columnInfo[(int) gridColumns.colPhone].columnDisplayWidthPercent = 0;
            columnInfo[(int) gridColumns.colPhone].columnLabel = "Phone";
            columnInfo[(int) gridColumns.colPhone].columnVisible = true;
            columnInfo[(int) gridColumns.colPhone].bindableControl = txtPhone;
            // The text comes from a masked phone box, so the value saved is whatever the mask lets
            // txtPhone.Text hold, up to its MaxLength of 25.
            columnInfo[(int) gridColumns.colPhone].bindableProperty = "Text";
            columnInfo[(int) gridColumns.colPhone].bindableDBParameter = "@phone_number";
            columnInfo[(int) gridColumns.colPhone].parameterDirection = ParameterDirection.Input;
            columnInfo[(int) gridColumns.colPhone].parameterSize = 0;
            columnInfo[(int) gridColumns.colPhone].parameterType = SqlDbType.VarChar;
            columnInfo[(int) gridColumns.colPhone].columnSaveIndex = 4;
            columnInfo[(int) gridColumns.colPhone].columnDeleteIndex = 0;

            columnInfo[(int) gridColumns.colStatusDate].columnDBName = "status_date";
            columnInfo[(int) gridColumns.colStatusDate].columnPrimaryKey = false;
            columnInfo[(int) gridColumns.colStatusDate].columnDisplayIndex = 4;
            columnInfo[(int) gridColumns.colStatusDate].columnDisplayWidth = 75;
            columnInfo[(int) gridColumns.colStatusDate].columnDisplayWidthPercent = 0;
            columnInfo[(int) gridColumns.colStatusDate].columnLabel = "Status Date";
            columnInfo[(int) gridColumns.colStatusDate].columnVisible = true;
            columnInfo[(int) gridColumns.colStatusDate].bindableControl = null;
            columnInfo[(int) gridColumns.colStatusDate].bindableProperty = "";
            columnInfo[(int) gridColumns.colStatusDate].bindableDBParameter = "@status_date";
            // The status date has no control bound to it. It is InputOutput so the value set by
            // the save procedure comes back into the row.
            columnInfo[(int) gridColumns.colStatusDate].parameterDirection = ParameterDirection.InputOutput;
            columnInfo[(int) gridColumns.colStatusDate].parameterSize = 0;
            columnInfo[(int) gridColumns.colStatusDate].parameterType = SqlDbType.DateTime;
            columnInfo[(int) gridColumns.colStatusDate].columnSaveIndex = 5;
            columnInfo[(int) gridColumns.colStatusDate].columnDeleteIndex = 0;

            columnInfo[(int) gridColumns.colStatus].columnDBName = "status_id";
            columnInfo[(int) gridColumns.colStatus].columnPrimaryKey = false;
            // The status id stays hidden and bound to cboStatus. The grid shows the readable text
            // from the status description column instead.
            columnInfo[(int) gridColumns.colStatus].columnDisplayIndex = 0;
            columnInfo[(int) gridColumns.colStatus].columnDisplayWidth = 0;
            columnInfo[(int) gridColumns.colStatus].columnDisplayWidthPercent = 0;
            columnInfo[(int) gridColumns.colStatus].columnLabel = "Status ID";
            columnInfo[(int) gridColumns.colStatus].columnVisible = false;
            columnInfo[(int)gridColumns.colStatus].bindableControl = cboStatus;
            // The value saved is the combo's SelectedValue, which comes from code table 45.
            // ValidateDetails, however, checks the combo by its SelectedIndex.
            columnInfo[(int) gridColumns.colStatus].bindableProperty = "SelectedValue";
            columnInfo[(int) gridColumns.colStatus].bindableDBParameter = "@status_id";
            columnInfo[(int) gridColumns.colStatus].parameterDirection = ParameterDirection.Input;
            columnInfo[(int) gridColumns.colStatus].parameterSize = 10;
            columnInfo[(int) gridColumns.colStatus].parameterType = SqlDbType.Int;
            columnInfo[(int) gridColumns.colStatus].columnSaveIndex = 6;
            columnInfo[(int) gridColumns.colStatus].columnDeleteIndex = 0;

            columnInfo[(int) gridColumns.colStatusDesc].columnDBName = "status_description";
            columnInfo[(int) gridColumns.colStatusDesc].columnPrimaryKey = false;
            columnInfo[(int) gridColumns.colStatusDesc].columnDisplayIndex = 5;
            columnInfo[(int) gridColumns.colStatusDesc].columnDisplayWidth = 0;
            columnInfo[(int) gridColumns.colStatusDesc].columnDisplayWidthPercent = 100;
            columnInfo[(int) gridColumns.colStatusDesc].columnLabel = "Status";
            columnInfo[(int) gridColumns.colStatusDesc].columnVisible = true;
            columnInfo[(int) gridColumns.colStatusDesc].bindableControl = null;
            columnInfo[(int) gridColumns.colStatusDesc].bindableProperty = "";
            columnInfo[(int) gridColumns.colStatusDesc].bindableDBParameter = "@status_description";
            columnInfo[(int) gridColumns.colStatusDesc].parameterDirection = ParameterDirection.Input;
            columnInfo[(int) gridColumns.colStatusDesc].parameterSize = 0;
            columnInfo[(int) gridColumns.colStatusDesc].parameterType = SqlDbType.VarChar;
            // Save index 0 keeps the description out of the numbered save parameters. It exists
            // only for display.
            columnInfo[(int) gridColumns.colStatusDesc].columnSaveIndex = 0;
            columnInfo[(int) gridColumns.colStatusDesc].columnDeleteIndex = 0;

            columnInfo[(int) gridColumns.colRefId].columnDBName = "referral_id";
            columnInfo[(int) gridColumns.colRefId].columnPrimaryKey = false;
            columnInfo[(int) gridColumns.colRefId].columnDisplayIndex = 0;
            columnInfo[(int) gridColumns.colRefId].columnDisplayWidth = 0;
            columnInfo[(int) gridColumns.colRefId].columnDisplayWidthPercent = 0;
            columnInfo[(int) gridColumns.colRefId].columnLabel = "Referred To";
            columnInfo[(int) gridColumns.colRefId].columnVisible = false;
            columnInfo[(int) gridColumns.colRefId].bindableControl = cboReferredTo;
            // cboReferredTo is not Required in the designer, so it may stay at SelectedIndex -1.
            // ValidateDetails demands an agency only for one status position.
            columnInfo[(int) gridColumns.colRefId].bindableProperty = "SelectedValue";
            columnInfo[(int) gridColumns.colRefId].bindableDBParameter = "@referral_id";
            columnInfo[(int) gridColumns.colRefId].parameterDirection = ParameterDirection.Input;
            columnInfo[(int) gridColumns.colRefId].parameterSize = 0;
            columnInfo[(int) gridColumns.colRefId].parameterType = SqlDbType.Int;
            columnInfo[(int) gridColumns.colRefId].columnSaveIndex = 7;
            columnInfo[(int) gridColumns.colRefId].columnDeleteIndex = 0;
            
            columnInfo[(int) gridColumns.colFlag].columnDBName = "flag";
            columnInfo[(int) gridColumns.colFlag].columnPrimaryKey = false;
            columnInfo[(int) gridColumns.colFlag].columnDisplayIndex = 0;
            columnInfo[(int) gridColumns.colFlag].columnDisplayWidth = 0;
            columnInfo[(int) gridColumns.colFlag].columnDisplayWidthPercent = 0;
            columnInfo[(int) gridColumns.colFlag].columnLabel = "Flag";
            columnInfo[(int) gridColumns.colFlag].columnVisible = false;
            columnInfo[(int) gridColumns.colFlag].bindableControl = null;
            columnInfo[(int) gridColumns.colFlag].bindableProperty = "";
            // The flag column has a parameter name but a save index of 0. It is read with the row
            // and shown nowhere, since it is hidden and not bound to a control.
            columnInfo[(int) gridColumns.colFlag].bindableDBParameter = "@flag";
            columnInfo[(int) gridColumns.colFlag].parameterDirection = ParameterDirection.Input;
            columnInfo[(int) gridColumns.colFlag].parameterSize = 0;
            columnInfo[(int) gridColumns.colFlag].parameterType = SqlDbType.Bit;
            columnInfo[(int) gridColumns.colFlag].columnSaveIndex = 0;
            columnInfo[(int) gridColumns.colFlag].columnDeleteIndex = 0;

            columnInfo[(int) gridColumns.colEnteredBy].columnDBName = "entered_by";
            columnInfo[(int) gridColumns.colEnteredBy].columnPrimaryKey = false;
            columnInfo[(int) gridColumns.colEnteredBy].columnDisplayIndex = 0;
            columnInfo[(int) gridColumns.colEnteredBy].columnDisplayWidth = 0;
            columnInfo[(int) gridColumns.colEnteredBy].columnDisplayWidthPercent = 0;
            columnInfo[(int) gridColumns.colEnteredBy].columnLabel = "";
            columnInfo[(int) gridColumns.colEnteredBy].columnVisible = false;
            columnInfo[(int) gridColumns.colEnteredBy].bindableControl = null;
            columnInfo[(int) gridColumns.colEnteredBy].bindableProperty = "";
            columnInfo[(int) gridColumns.colEnteredBy].bindableDBParameter = "@entered_by";
            columnInfo[(int) gridColumns.colEnteredBy].parameterDirection = ParameterDirection.Input;
            columnInfo[(int) gridColumns.colEnteredBy].parameterSize = 0;
            columnInfo[(int) gridColumns.colEnteredBy].parameterType = SqlDbType.Int;
            columnInfo[(int) gridColumns.colEnteredBy].columnSaveIndex = 8;
            // The three columns that use columnSpecialType 1 all have no bound control and a
            // default value set next to them.
            columnInfo[(int) gridColumns.colEnteredBy].columnSpecialType = 1;
            // New rows take the current user's id as a string default. This column is not bound to
            // any control, so staff cannot change it.
            columnInfo[(int) gridColumns.colEnteredBy].columnDefaultValue = ((App)this.MainSDIForm.appObject).UserID.ToString();
            // The cast to App is a precondition that MainSDIForm is set up with an App object. If
            // the cast fails, the general catch below wraps the error in a TortaraException.
            columnInfo[(int) gridColumns.colEnteredBy].columnDeleteIndex = 0;

            columnInfo[(int) gridColumns.colMasterChangeCtr].columnDBName = "master_change_ctr";
            columnInfo[(int) gridColumns.colMasterChangeCtr].columnPrimaryKey = false;
            columnInfo[(int) gridColumns.colMasterChangeCtr].columnDisplayIndex = 0;
            columnInfo[(int) gridColumns.colMasterChangeCtr].columnDisplayWidth = 0;
            columnInfo[(int) gridColumns.colMasterChangeCtr].columnDisplayWidthPercent = 0;
            columnInfo[(int) gridColumns.colMasterChangeCtr].columnLabel = "Master Change Ctr";
            columnInfo[(int) gridColumns.colMasterChangeCtr].columnVisible = false;
            columnInfo[(int) gridColumns.colMasterChangeCtr].bindableControl = null;
            columnInfo[(int) gridColumns.colMasterChangeCtr].bindableProperty = "";
            columnInfo[(int) gridColumns.colMasterChangeCtr].bindableDBParameter = "@master_change_ctr";
            // The change counters start at "0" and are InputOutput. Each save sends the counter
            // the row was loaded with and gets the updated value back. The detail counter is also
            // sent on delete.
            columnInfo[(int) gridColumns.colMasterChangeCtr].parameterDirection = ParameterDirection.InputOutput;
            columnInfo[(int) gridColumns.colMasterChangeCtr].parameterSize = 0;
            columnInfo[(int) gridColumns.colMasterChangeCtr].parameterType = SqlDbType.Int;
            columnInfo[(int) gridColumns.colMasterChangeCtr].columnSaveIndex = 9;
            columnInfo[(int) gridColumns.colMasterChangeCtr].columnDeleteIndex = 0;
            columnInfo[(int) gridColumns.colMasterChangeCtr].columnSpecialType = 1;
            // The default is given as the string "0", not as a number, just like the entered-by
            // default above.
            columnInfo[(int) gridColumns.colMasterChangeCtr].columnDefaultValue = @"0";

            columnInfo[(int) gridColumns.colDetailChangeCtr].columnDBName = "detail_change_ctr";
            columnInfo[(int) gridColumns.colDetailChangeCtr].columnPrimaryKey = false;
            columnInfo[(int) gridColumns.colDetailChangeCtr].columnDisplayIndex = 0;
            columnInfo[(int) gridColumns.colDetailChangeCtr].columnDisplayWidth = 0;
            columnInfo[(int) gridColumns.colDetailChangeCtr].columnDisplayWidthPercent = 0;
            columnInfo[(int) gridColumns.colDetailChangeCtr].columnLabel = "Detail Change Ctr";
            columnInfo[(int) gridColumns.colDetailChangeCtr].columnVisible = false;
            columnInfo[(int) gridColumns.colDetailChangeCtr].bindableControl = null;
            columnInfo[(int) gridColumns.colDetailChangeCtr].bindableProperty = "";
            columnInfo[(int) gridColumns.colDetailChangeCtr].bindableDBParameter = "@detail_change_ctr";
            columnInfo[(int) gridColumns.colDetailChangeCtr].parameterDirection = ParameterDirection.InputOutput;
            columnInfo[(int) gridColumns.colDetailChangeCtr].parameterSize = 0;
            columnInfo[(int) gridColumns.colDetailChangeCtr].parameterType = SqlDbType.Int;
            columnInfo[(int) gridColumns.colDetailChangeCtr].columnSaveIndex = 10;
            // Delete position 2 comes after the id at position 1. These two are the only nonzero
            // delete indexes in the table.
            columnInfo[(int) gridColumns.colDetailChangeCtr].columnDeleteIndex = 2;
            columnInfo[(int) gridColumns.colDetailChangeCtr].columnSpecialType = 1;
            columnInfo[(int) gridColumns.colDetailChangeCtr].columnDefaultValue = @"0";

            columnInfo[(int)gridColumns.colComment].columnDBName = "comment";
            columnInfo[(int)gridColumns.colComment].columnPrimaryKey = false;
            columnInfo[(int)gridColumns.colComment].columnDisplayIndex = 6;
            columnInfo[(int)gridColumns.colComment].columnDisplayWidth = 0;
            // Status and Comment both use a 100 percent width share, so they split whatever width
            // is left after the fixed-width columns.
            columnInfo[(int)gridColumns.colComment].columnDisplayWidthPercent = 100;
            columnInfo[(int)gridColumns.colComment].columnLabel = "Comment";
            columnInfo[(int)gridColumns.colComment].columnVisible = true;
            columnInfo[(int)gridColumns.colComment].bindableControl = txtComments;
            columnInfo[(int)gridColumns.colComment].bindableProperty = "Text";
            // The parameter name differs from the database column name "comment". Both must stay
            // as the save procedure and the retrieve result expect them.
            columnInfo[(int)gridColumns.colComment].bindableDBParameter = "@wait_comment";
            columnInfo[(int)gridColumns.colComment].parameterDirection = ParameterDirection.Input;
            // The size of 1000 matches txtComments.MaxLength, so any comment that can be typed
            // fits the parameter.
            columnInfo[(int)gridColumns.colComment].parameterSize = 1000;
            columnInfo[(int)gridColumns.colComment].parameterType = SqlDbType.VarChar;
            columnInfo[(int)gridColumns.colComment].columnSaveIndex = 11;
            columnInfo[(int)gridColumns.colComment].columnDeleteIndex = 0;


            // This comes after the columnInfo table is filled, so the table is complete when the
            // base setup runs. The combos are loaded last.
            base.InitForm();
            // This throws on failure, and the catches below wrap the error, so a failed combo load
            // makes Display fail as well.
            LoadListsAndCombos();
        }
        catch (TortaraException ex)
        {
            // A TortaraException from deeper code gets this method's frame pushed onto its
            // CallStack and is thrown again, so the trace names each level it passed.
            ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw ex;
        }
        catch (SqlException ex)
        {
            // SqlException and every other exception are wrapped in the same way, with an empty
            // message plus the class and method names.
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
        }
    }





    /// <summary>
    /// Retrieves data and shows the waiting list
    /// </summary>
    /// <param name="arguments">Arguments given to the screen</param>
    public override void Display(params string[] arguments)
    {
        // Called from outside to open the screen. Every error is wrapped and thrown to the caller,
        // but the finally block still shows pnlMain again.
        const string METHOD_NAME = "Display()";

        try
        {
            // hide the screen while we load and set up, 
            // because it's probably annoying to watch
            // the screen load and load and load and... 
            pnlMain.Visible = false;

            // This flag stops cboDisplayStatus_SelectedIndexChanged from reloading the list while
            // InitForm runs. LoadListsAndCombos sets the display status index during setup, and
            // without the flag that would trigger an extra retrieve before the grid is ready.
            boolFormIsLoading = true;

            // Initialize the grid data
            InitForm();

            // The first load uses a fixed filter argument. Later reloads in ChangeStatus use
            // cboDisplayStatus.SelectedValue, and RefreshScreen calls RetrieveData with no
            // arguments.
            RetrieveData(null, 9);

            // when data is empty initialize the binding with null.
            if (this.dataSet.Tables[0].Rows.Count == 0)
                this.dteCallDate.BindableValue = System.DBNull.Value;

            // set up and display the grid
            this.InitGrid();

            // finished loading screen, show it now
            boolFormIsLoading = false;
            // The loading flag is cleared before Show, so once the form is visible any change to
            // the filter combo reloads the grid.
            this.Show();
        }
        catch (TortaraException ex)
        {
            // Same wrap-and-rethrow pattern as in InitForm. Unlike the button handlers, Display
            // does not call Error.Show, so its caller deals with the failure.
            ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw ex;
        }
        catch (SqlException ex)
        {
            // When the list comes back empty the binding would keep the designer's fixed date, so
            // it is cleared to DBNull and the contact date starts blank.
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
        }
        finally
        {
            // This is in finally so the panel is shown again even when loading throws. Otherwise
            // the screen would stay blank.
            pnlMain.Visible = true;
        }
    }

    /// <summary>
    /// Clears the contact date.
    /// </summary>
    private void clearForm()
    {
        // Sets DBNull.Value, the same empty value Display uses when the first retrieve returns no
        // rows.
        const string METHOD_NAME = "clearForm";

        try
        {
            this.dteCallDate.BindableValue = DBNull.Value;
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

    /// <summary>
    /// This is an event handler, so it reports errors with Error.Show and does not throw. The base
    /// edit logic runs first, and then this screen's extra controls are locked.
    /// </summary>
    protected override void btnEdit_Click(object sender, System.EventArgs e)
    {
        const string METHOD_NAME = "btnEdit_Click()";

        try
        {
            base.btnEdit_Click(sender,e);

            // Don't allow changing the date or the display status
            // while editing.
            cboDisplayStatus.Enabled  = false;
            // The contact date stays locked until SaveRow or btnCancel_Click turns it back on.
            dteCallDate.Enabled = false;
            dteCallDate.Focus();
        }
        catch( TortaraException sdEx)
        {
            sdEx.CallStack.Push( CLASS_NAME , METHOD_NAME );
            Error.Show(sdEx);
        }
        catch (SqlException sqlEx)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
        }
        catch (Exception ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
        }
    }


    /// <summary>
    /// Returns false as soon as a check fails, after showing a message box. For example, a contact
    /// date one day in the future gives DateTime.Now.CompareTo(date) &lt; 0 and is rejected, while
    /// today's date at midnight compares as later than or equal to it and passes.
    /// </summary>
    protected override bool ValidateDetails()
    {
        const string METHOD_NAME = "ValidateDetails()";

        try
        {
            // Call the base class first to have fields checked for
            // being required.
            if (base.ValidateDetails())
            {
                //validate dates
                if (DateTime.Now.CompareTo(this.dteCallDate.Value) < 0)
                {
                    // Nothing is saved when false is returned. The user stays in edit mode to
                    // change the date.
                    MessageBox.Show("Please select a Contact Date that is no later than the Current Date.");
                    return false;
                }
                
                // if the status is referral, you have to select a referral agency
                if ((cboStatus.SelectedIndex == 7) && (cboReferredTo.SelectedIndex == -1))
                {
                    // This is reached when cboStatus is at list position 7 and no agency is
                    // selected. SelectedIndex is -1 after LoadListsAndCombos and after a filter
                    // change that leaves no row selected.
                    MessageBox.Show("You have to select a Referral Agency.");
                    return false;
                }
                
                return true;
            }
            // When the base required-field check fails, the date and agency checks above never
            // run.
            return false;
        }
        catch( TortaraException sdEx)
        {
            sdEx.CallStack.Push( CLASS_NAME , METHOD_NAME );
            throw sdEx;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
        }
    }

    /// <summary>
    /// Turns both controls back on. This covers btnEdit_Click, which turned off the filter and the
    /// date, and btnNew_Click, which turned off only the filter.
    /// </summary>
    protected override void btnCancel_Click(object sender, System.EventArgs e)
    {
        const string METHOD_NAME = "btnCancel_Click()";

        try
        {
            base.btnCancel_Click(sender, e);

            cboDisplayStatus.Enabled  = true;
            dteCallDate.Enabled = true;
        }
        catch( TortaraException sdEx)
        {
            sdEx.CallStack.Push( CLASS_NAME , METHOD_NAME );
            Error.Show(sdEx);
        }
        catch ( SqlException sqlEx )
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
        }
        catch (Exception ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
        }
    }

    /// <summary>
    /// A failed base save returns false and leaves the filter and date locked, so the user is still
    /// editing. A successful save unlocks them and reloads the grid.
    /// </summary>
    protected override bool SaveRow()
    {
        const string METHOD_NAME = "SaveRow()";

        try
        {
            // The base save runs ValidateDetails and the save procedure. Only its result decides
            // whether this screen's follow-up steps run.
            bool returnValue = base.SaveRow();
            if (returnValue)
            {
                // if the saved row's status differs from the displayed status,
                // switch the display back to the default status.
                if (cboStatus.SelectedValue.ToString() != cboDisplayStatus.SelectedValue.ToString())
                {
                    // Index 2 is the same starting position that LoadListsAndCombos uses. For
                    // example, if the grid shows one status and the row is saved with another, the
                    // filter returns to that position, and the saved row may then no longer appear
                    // in the grid.
                    cboDisplayStatus.SelectedIndex = 2;
                }
                // kick open the combo again
                cboDisplayStatus.Enabled  = true;
                dteCallDate.Enabled = true;

                //kick the change status off again, since we just edited one of the rows
                ChangeStatus();

                // True is returned only after the reload has finished. An exception from
                // ChangeStatus is wrapped and thrown, not returned as false.
                return true;
            }
            else
                return false;
        }
        catch( TortaraException sdEx)
        {
            sdEx.CallStack.Push( CLASS_NAME , METHOD_NAME );
            throw sdEx;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
        }
    }


    /// <summary>
    ///Load combos and lists used on this form. 
    /// </summary>
    private void LoadListsAndCombos()
    {
        // InitForm calls this after base.InitForm, while boolFormIsLoading is still true from
        // Display, so changing the filter's index here starts no retrieve.
        const string METHOD_NAME = "LoadListsAndCombos()";

        try
        {

            // Both status combos are bound to the same code table, 45. That keeps the value
            // compared in SaveRow drawn from the same set of values.
            CodeTableExtensions.BindComboBox(this.ctCodeTables, new CodeTableItemCollection(), this.cboStatus, 45);

            // Fills the combo with id values and name text from the referral_agency_t table.
            // btnCallReferral_Click repeats this exact call when the agency dialog closes.
            CommonMethods.FillBoundCombo(this.MainSDIForm.Server,
                "id", "name", "referral_agency_t", this.cboReferredTo, null, false, true);

            // This is cleared after the fill so a new entry has no agency until one is picked.
            this.cboReferredTo.SelectedIndex = -1;

            // Uses the same code table as cboStatus, but with two extra arguments, false and true,
            // that the cboStatus binding leaves out.
            CodeTableExtensions.BindComboBox(this.ctCodeTables, new CodeTableItemCollection(), this.cboDisplayStatus, 45, false, true);

            // The display filter starts at this position. SaveRow falls back to the same index, so
            // the two must stay in step if the code table order changes.
            this.cboDisplayStatus.SelectedIndex = 2;

            // The status selection is cleared last, after both bindings, so the form starts with
            // no status chosen.
            this.cboStatus.SelectedIndex = -1;
        }
        catch( TortaraException sdEx)
        {
            sdEx.CallStack.Push( CLASS_NAME , METHOD_NAME );
            throw sdEx;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
        }
    }


    #endregion /Class Methods - Initialization

    #region Class Methods - Events

    /// <summary>
    /// our local base resize event, fires off every time the form gets resized.  
    /// resizes the grid columns and the detail panels
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public override void BaseNewEditForm_Resize(object sender, System.EventArgs e)
    {
        // Runs each time the form resizes. Errors are shown with Error.Show and not thrown, and
        // the finally block always resumes layout.
        const string METHOD_NAME = "BaseNewEditForm_Resize()";

        try
        {
            // Recomputes the grid column widths from columnInfo. That is where the fixed pixel
            // widths and the percent shares set in InitForm take effect.
            Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(this.columnInfo, this.grdDetails);
            
            // Size both detail panels by their width factors.
            // Put a suspend layout and resume layout around it, 
            // to prevent the panels from bouncing around when
            // stretching the form.
            this.SuspendLayout();
            this.pnlDetailsLeft.SuspendLayout();
            this.pnlDetailsRight.SuspendLayout();
            // Each panel width is the container width times its width factor. For example, 768 ×
            // 0.5 = 384 for each panel.
            this.pnlDetailsRight.Size = new System.Drawing.Size((int)(this.pnlDetails.Size.Width * this.pnlDetailsRight.WidthFactor), this.pnlDetailsRight.Height);
            // The left panel is sized the same way. With pnlDetails at its designer width of 768,
            // each panel gets (int)(768 × 0.5) = 384 pixels.
            this.pnlDetailsLeft.Size  = new System.Drawing.Size((int)(this.pnlDetails.Size.Width * this.pnlDetailsLeft.WidthFactor), this.pnlDetailsLeft.Height);
        }
        catch( TortaraException sdEx)
        {
            sdEx.CallStack.Push( CLASS_NAME , METHOD_NAME );
            Error.Show(sdEx);
        }
        catch (SqlException sqlEx)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
        }
        catch (Exception ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
        }
        finally
        {
            // Layout resumes in the reverse order of suspension: the inner panels first, then the
            // form.
            this.pnlDetailsRight.ResumeLayout();
            this.pnlDetailsLeft.ResumeLayout();
            this.ResumeLayout();
        }
    }


    /// <summary>
    /// Reloads only when the form is not locked and NeedsPatientRefresh is set. Otherwise it leaves
    /// the grid unchanged.
    /// </summary>
    public override void RefreshScreen()
    {
        const string METHOD_NAME = "RefreshScreen";

        try
        {
            // Nothing is reloaded while the form is locked or when no refresh has been flagged.
            if (!IsLocked)
            {
                if (NeedsPatientRefresh)
                {
                    // The base refresh runs first. This screen then reloads its own data and grid.
                    base.RefreshScreen();

                    // The grid is rebuilt after the data is retrieved again.
                    this.RetrieveData();
                    // This reload calls RetrieveData with no filter argument, unlike Display and
                    // ChangeStatus.
                    this.InitGrid();
                }
            }
        }
        catch ( TortaraException sdEx)
        {
            sdEx.CallStack.Push( CLASS_NAME , METHOD_NAME );
            throw sdEx;
        }
        catch ( SqlException sqlEx )
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
        }
        catch ( Exception ex )
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
        }
    }

    /// <summary>
    /// Wired to cboDisplayStatus in InitializeComponent. It also fires when code changes the index,
    /// for example in SaveRow and LoadListsAndCombos, which is why it checks the loading flag.
    /// </summary>
    private void cboDisplayStatus_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        const string METHOD_NAME = "cboDisplayStatus_SelectedIndexChanged";

        try
        {
            // While Display is running, the filter change is ignored, and Display loads the grid
            // itself afterwards.
            if (!boolFormIsLoading)
            {
                ChangeStatus();
                // When the new filter returns no selectable row, the detail fields are cleared so
                // the previous row's values do not stay on screen.
                if (this.grdDetails.SelectedRows.Count == 0)
                {
                    // Clears the date, name, phone, status and agency. A selected index of -1
                    // leaves both combos with no selection.
                    this.dteCallDate.BindableValue = null;
                    this.txtName.Text = "";
                    this.txtPhone.Text = "";				
                    this.cboStatus.SelectedIndex = -1;
                    this.cboReferredTo.SelectedIndex = -1;
                }
            }
        }
        catch( TortaraException sdEx)
        {
            sdEx.CallStack.Push( CLASS_NAME , METHOD_NAME );
            Error.Show(sdEx);
        }
        catch (SqlException sqlEx)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
        }
        catch (Exception ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
        }
    }

    /// <summary>
    /// reloads the list for the selected display status.
    /// </summary>
    private void ChangeStatus()
    {
        // Shared by the filter handler and SaveRow. Errors are wrapped and thrown, so each caller
        // decides whether to show them or pass them on.
        const string METHOD_NAME = "ChangeStatus";

        try
        {
            // The selected status value is passed as the retrieve filter, so the grid shows only
            // rows with that status.
            this.RetrieveData(null, this.cboDisplayStatus.SelectedValue);
            // Called with null arguments to bring the detail fields in line with the grid's
            // current row after the reload.
            cm_PositionChanged(null, null);
        }
        catch( TortaraException sdEx)
        {
            sdEx.CallStack.Push( CLASS_NAME , METHOD_NAME );
            throw sdEx;
        }
        catch ( SqlException sqlEx )
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
        }
        catch ( Exception ex )
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
        }
    }

    /// <summary>
    /// The display filter is turned off before the base new-row logic runs, so it cannot be changed
    /// while the new row is being set up.
    /// </summary>
    protected override void btnNew_Click(object sender, System.EventArgs e)
    {
        const string METHOD_NAME = "btnNew_Click";

        try
        {
            // Lock the display status while adding
            this.cboDisplayStatus.Enabled  = false;

            // The base call prepares the new row. The two agency controls are turned on only after
            // it, so the base call cannot leave them disabled.
            base.btnNew_Click(sender,e);
            // The agency combo and its button are enabled after the base call so they are usable
            // for the new entry.
            cboReferredTo.Enabled = true;
            btnCallReferral.Enabled = true;

            // The date is focused first because it is the first required field in the left panel,
            // with tab index 1.
            this.dteCallDate.Focus();
        }
        catch( TortaraException sdEx)
        {
            sdEx.CallStack.Push( CLASS_NAME , METHOD_NAME );
            Error.Show(sdEx);
        }
        catch ( SqlException sqlEx )
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
        }
        catch (Exception ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
        }
    }

    /// <summary>
    /// Opens the referral agencies screen as a dialog, then refills cboReferredTo, so the combo
    /// reflects what was in the agency table when the dialog closed.
    /// </summary>
    private void btnCallReferral_Click(object sender, System.EventArgs e)
    {
        const string METHOD_NAME = "btnCallReferral_Click()";
        try
        {
            // The numeric and boolean arguments are passed as they stand to the main form's dialog
            // helper.
            MainSDIForm.ShowDialogDoc("Solsalio.Client.ReferralAgencies", "Referral Agencies", 50, false, 0, 0);
            // The agency combo is refilled after the dialog closes so agencies added or renamed
            // there can be picked right away.
            CommonMethods.FillBoundCombo(this.MainSDIForm.Server, 
                "id", "name", "referral_agency_t", this.cboReferredTo, null, false, true); 
        }
        catch( TortaraException sdEx)
        {
            sdEx.CallStack.Push( CLASS_NAME , METHOD_NAME );
            Error.Show(sdEx);
        }
        catch ( SqlException sqlEx )
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
        }
        catch (Exception ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
        }
    }

    /// <summary>
    /// Fills the combo with a different FillBoundCombo overload than LoadListsAndCombos. It uses a
    /// stored procedure with "description" as the text and "id" as the value, instead of the
    /// referral_agency_t table with "name".
    /// </summary>
    private void LoadReferralAgencies()
    {
        const string METHOD_NAME = "LoadReferralAgencies()";

        try
        {
            // This runs only once per set of the flag, and the flag is cleared after the refill.
            if (bCallReferral)
            {
                // The items are cleared first so the refill does not add to the existing entries.
                cboReferredTo.Items.Clear();
                // If this fill throws, bCallReferral stays true, and the next call tries the
                // refill again.
                CommonMethods.FillBoundCombo(cboReferredTo, this.MainSDIForm.Server, "retrieve_referral_agency_p", "description", "id");
                bCallReferral = false;
            }
        }
        catch( TortaraException sdEx)
        {
            sdEx.CallStack.Push( CLASS_NAME , METHOD_NAME );
            throw sdEx;
        }
        catch ( SqlException sqlEx )
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
        }
        catch ( Exception ex )
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
        }
    }

    /// <summary>
    /// Wired to txtName.TextChanged in InitializeComponent. Its body is empty, so typing a name
    /// runs no code here.
    /// </summary>
    private void txtName_TextChanged(object sender, System.EventArgs e)
    {
    }

    #endregion /Class Methods - Events
}
