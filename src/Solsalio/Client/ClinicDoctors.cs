/*
 * Runs a doctor maintenance screen: a grid of doctor records above a detail panel, with new, edit,
 * save, delete and cancel handled by the base form and extended here. Display shows the form with
 * its main panel hidden. InitForm then builds the columnInfo table, which maps each gridColumns
 * slot to a database column, a bound control and a save or delete parameter. LoadListsAndCombos
 * fills the lookups, and the base RetrieveData and InitGrid load and bind the rows. On save,
 * ValidateDetails adds two rules and records a rejection in validationFailed, which btnSave_Click
 * reads to decide whether to reload, rebind and restore the cursor. BindControls runs the base
 * binding and then colours the remaining-waiver cell of each tracked doctor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Shared;
using PureComponents.NicePanel;
using System.Drawing;
using Xceed.Grid;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Core.Shared;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{    
	/// <summary>
	/// Maintenance screen for prescribing doctors, built on BaseNewEditForm. Grid columns, control
	/// bindings and stored-procedure parameters are all driven by the columnInfo table set up in
	/// InitForm.
	/// </summary>
	public class ClinicDoctors : BaseNewEditForm
	{        
		/// <summary>
		/// Pushed onto the call stack of each caught TortaraException, and passed as the class
		/// argument whenever another exception is wrapped. Each method pairs it with its own
		/// method-name local.
		/// </summary>
		private const string CLASS_NAME = "ClinicDoctors";

		/// <summary>
		/// The enum values are indexes into columnInfo, not grid display positions. Display order
		/// comes from columnDisplayIndex.
		/// </summary>
		private enum gridColumns
		{            
			/// <summary>
			/// The primary key sits at index 0. It is hidden in the grid and is the only column
			/// given a nonzero delete index in InitForm.
			/// </summary>
			colID = 0,
			colName = 1,
			colAddress = 2,
			colCity = 3,
			colState = 4,
			colZip=5,
			colPhone = 6,
			colFax = 7, 
			colAdditionalInfo = 8,
			colPrescriberNum = 9,
			colCountyCodeID = 10,
			/// <summary>
			/// The change counter sits between the county ID and its description in index order.
			/// The enum order has no effect on what the user sees, because grid position comes from
			/// columnDisplayIndex and save position from columnSaveIndex.
			/// </summary>
			colChangeCtr = 11,
			/// <summary>
			/// This description and colStateDesc come back from the select procedure and are bound
			/// to the combo Text. They carry no save parameter.
			/// </summary>
			colCountyCodeDesc = 12,
			colStateDesc = 13,
			colIsClinicDoctor = 14,
			colDefault = 15,
			colModifiedBy = 16,
			/// <summary>
			/// ValidateDetails and BindControls both test whether this column or its combo has a
			/// value before treating a doctor as tracked for waivers.
			/// </summary>
			colSolsalioUserID = 17,
			/// <summary>
			/// Holds the selected waiver level ID. Both ValidateDetails and BindControls compare it
			/// against 1: level IDs above 1 need a linked account and get a coloured
			/// remaining-waiver cell.
			/// </summary>
			colWaiverLevelID = 18,
			/// <summary>
			/// A display-only count. BindControls reads it to pick the cell colours, and it is
			/// never written back.
			/// </summary>
			colWaiversRemaining = 19,
			/// <summary>
			/// The highest index is 20, so InitForm sizes columnInfo at 21. A new member needs that
			/// count raised, or its assignment falls outside the array.
			/// </summary>
			colSaasGuid = 20,
		}

		/// <summary>
		/// Holds every detail input and label, and is added to the base form's pnlDetails beneath
		/// the grid panel.
		/// </summary>
		private NGroupBox grpDoctorDetail;
		private NMaskedTextBox txtZip;
		private NLabel lblZip;
		private NLabel lblCity;
		private NLabel lblAddress;
		private NLabel lblName;
		private NSimpleTextBox txtCity;
		private NSimpleTextBox txtAddress;
		private NLabel lblPhone;
		private NLabel lblCounty;
		private NStandardCombo cboCounty;
		private NLabel lblState;
		private NStandardCombo cboState;
		private NLabel lblFax;
		private NLabel lblAdditionalInfo;
		private NSimpleTextBox txtAdditionalInfo;
		private NSimpleTextBox txtPrescriberNum;
		private NLabel lblPrescriberNum;
		private NSimpleTextBox txtName;        
		private NMaskedTextBox txtFax;
		private NMaskedTextBox txtPhone;        
		private NLabel lblDefault;
		private NCheckBox chkDefault;
		private NLabel lblClinicDoctor;
		private NCheckBox chkIsClinicDoctor;
		/// <summary>
		/// Caption for cboSolsalioUserID. Its text is set in InitializeComponent and never changes
		/// with the region mode.
		/// </summary>
		private NLabel nLabel1;
		/// <summary>
		/// Filled from the application's code tables in LoadListsAndCombos. A null SelectedValue
		/// here is what ValidateDetails treats as no linked account.
		/// </summary>
		private NStandardCombo cboSolsalioUserID;
		/// <summary>
		/// Filled from data_2000_waiver_levels_t. Its SelectedValue is the waiver level ID that
		/// ValidateDetails and BindControls compare against 1.
		/// </summary>
		private NStandardCombo cboWaiver;
		private NLabel nLabel2;
		
		/// <summary>
		/// Read once in InitForm from the RegionVersion preference and then reused for the grid
		/// column labels. Values 2 and 3 switch labels and masks, and any other value keeps the
		/// State and Zip layout.
		/// </summary>
		private int _RegionMode;
		
		/// <summary>
		/// Set to true only by ValidateDetails on rejection, and cleared in btnSave_Click's finally
		/// block, so it describes the current save attempt only.
		/// </summary>
		private bool validationFailed=false;

		private NMaskedTextBox saasGuid;

		#region "Constructor"

		/// <summary>
		/// Only lays out the controls. Nothing is read from the database until one of the Display
		/// overloads runs.
		/// </summary>
		public ClinicDoctors()
		{			
			InitializeComponent();
		}

		/// <summary>
		/// Creates the detail controls, places them in grpDoctorDetail and adjusts the inherited
		/// panels, grid and buttons. The inherited panels and grid are suspended at the start and
		/// resumed at the end, so the size and location changes are laid out in one pass. Tab
		/// indexes on the inputs run from txtName at 0 to txtAdditionalInfo at 14.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpDoctorDetail = new Tortara.Framework.Controls.NGroupBox();
			this.cboWaiver = new Tortara.Framework.Controls.NStandardCombo();
			this.nLabel2 = new Tortara.Framework.Controls.NLabel();
			this.nLabel1 = new Tortara.Framework.Controls.NLabel();
			this.cboSolsalioUserID = new Tortara.Framework.Controls.NStandardCombo();
			this.lblClinicDoctor = new Tortara.Framework.Controls.NLabel();
			this.chkIsClinicDoctor = new Tortara.Framework.Controls.NCheckBox();
			this.lblDefault = new Tortara.Framework.Controls.NLabel();
			this.chkDefault = new Tortara.Framework.Controls.NCheckBox();
			this.txtFax = new Tortara.Framework.Controls.NMaskedTextBox();
			this.lblFax = new Tortara.Framework.Controls.NLabel();
			this.txtPhone = new Tortara.Framework.Controls.NMaskedTextBox();
			this.lblPhone = new Tortara.Framework.Controls.NLabel();
			this.txtAdditionalInfo = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblAdditionalInfo = new Tortara.Framework.Controls.NLabel();
			this.txtPrescriberNum = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblPrescriberNum = new Tortara.Framework.Controls.NLabel();
			this.lblCounty = new Tortara.Framework.Controls.NLabel();
			this.cboCounty = new Tortara.Framework.Controls.NStandardCombo();
			this.txtZip = new Tortara.Framework.Controls.NMaskedTextBox();
			this.lblZip = new Tortara.Framework.Controls.NLabel();
			this.lblState = new Tortara.Framework.Controls.NLabel();
			this.cboState = new Tortara.Framework.Controls.NStandardCombo();
			this.lblCity = new Tortara.Framework.Controls.NLabel();
			this.lblAddress = new Tortara.Framework.Controls.NLabel();
			this.lblName = new Tortara.Framework.Controls.NLabel();
			this.txtCity = new Tortara.Framework.Controls.NSimpleTextBox();
			this.txtAddress = new Tortara.Framework.Controls.NSimpleTextBox();
			this.txtName = new Tortara.Framework.Controls.NSimpleTextBox();
			pnlEnterCancel.SuspendLayout();
			pnlNewEditDelete.SuspendLayout();
			pnlGrid.SuspendLayout();
			pnlTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(grdDetails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(dataRowTemplate1)).BeginInit();
			pnlDetails.SuspendLayout();
			pnlMain.SuspendLayout();
			this.grpDoctorDetail.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlNewEditDelete
			// 
			this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 230);
			// 
			// pnlGrid
			// 
			this.pnlGrid.Size = new System.Drawing.Size(768, 222);
			// 
			// btnNew
			// 
			this.btnNew.TabIndex = 0;
			// 
			// btnEdit
			// 
			this.btnEdit.TabIndex = 1;
			// 
			// btnDelete
			// 
			this.btnDelete.TabIndex = 2;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.TabIndex = 1;
			// 
			// btnSave
			// 
			this.btnSave.TabIndex = 0;
			// 
			// grdDetails
			// 
			this.grdDetails.FixedColumnSplitter.Visible = false;
			this.grdDetails.RowSelectorPane.Visible = false;
			this.grdDetails.Size = new System.Drawing.Size(768, 198);
			// 
			// btnPrint
			// 
			this.btnPrint.TabIndex = 3;
			// 
			// pnlDetails
			// 
			this.pnlDetails.Controls.Add(this.grpDoctorDetail);
			this.pnlDetails.Location = new System.Drawing.Point(8, 270);
			this.pnlDetails.Size = new System.Drawing.Size(768, 180);
			// 
			// grpDoctorDetail
			// 
			this.grpDoctorDetail.AssociatedLabel = null;
			this.grpDoctorDetail.CanGrowHorizontally = false;
			this.grpDoctorDetail.CanGrowVertically = false;
			this.grpDoctorDetail.Controls.Add(this.cboWaiver);
			this.grpDoctorDetail.Controls.Add(this.nLabel2);
			this.grpDoctorDetail.Controls.Add(this.nLabel1);
			this.grpDoctorDetail.Controls.Add(this.cboSolsalioUserID);
			this.grpDoctorDetail.Controls.Add(this.lblClinicDoctor);
			this.grpDoctorDetail.Controls.Add(this.chkIsClinicDoctor);
			this.grpDoctorDetail.Controls.Add(this.lblDefault);
			this.grpDoctorDetail.Controls.Add(this.chkDefault);
			this.grpDoctorDetail.Controls.Add(this.txtFax);
			this.grpDoctorDetail.Controls.Add(this.txtPhone);
			this.grpDoctorDetail.Controls.Add(this.txtAdditionalInfo);
			this.grpDoctorDetail.Controls.Add(this.txtPrescriberNum);
			this.grpDoctorDetail.Controls.Add(this.lblPrescriberNum);
			this.grpDoctorDetail.Controls.Add(this.lblAdditionalInfo);
			this.grpDoctorDetail.Controls.Add(this.lblFax);
			this.grpDoctorDetail.Controls.Add(this.lblPhone);
			this.grpDoctorDetail.Controls.Add(this.lblCounty);
			this.grpDoctorDetail.Controls.Add(this.cboCounty);
			this.grpDoctorDetail.Controls.Add(this.txtZip);
			this.grpDoctorDetail.Controls.Add(this.lblZip);
			this.grpDoctorDetail.Controls.Add(this.lblState);
			this.grpDoctorDetail.Controls.Add(this.cboState);
			this.grpDoctorDetail.Controls.Add(this.lblCity);
			this.grpDoctorDetail.Controls.Add(this.lblAddress);
			this.grpDoctorDetail.Controls.Add(this.lblName);
			this.grpDoctorDetail.Controls.Add(this.txtCity);
			this.grpDoctorDetail.Controls.Add(this.txtAddress);
			this.grpDoctorDetail.Controls.Add(this.txtName);
			this.grpDoctorDetail.FixedHeight = 0D;
			this.grpDoctorDetail.FixedWidth = 0D;
			this.grpDoctorDetail.HeightFactor = 1D;
			this.grpDoctorDetail.Location = new System.Drawing.Point(4, 7);
			this.grpDoctorDetail.Name = "grpDoctorDetail";
			this.grpDoctorDetail.Required = false;
			this.grpDoctorDetail.Size = new System.Drawing.Size(761, 167);
			this.grpDoctorDetail.TabIndex = 0;
			this.grpDoctorDetail.TabStop = false;
			this.grpDoctorDetail.Text = "Doctor Detail:";
			this.grpDoctorDetail.WidthFactor = 1D;
			// 
			// cboWaiver
			// 
			this.cboWaiver.AssociatedLabel = null;
			this.cboWaiver.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboWaiver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboWaiver.FormattingEnabled = true;
			this.cboWaiver.IsDirty = false;
			this.cboWaiver.Location = new System.Drawing.Point(641, 63);
			this.cboWaiver.Name = "cboWaiver";
			this.cboWaiver.Required = false;
			this.cboWaiver.Size = new System.Drawing.Size(117, 21);
			this.cboWaiver.TabIndex = 12;
			// 
			// nLabel2
			// 
			this.nLabel2.AssociatedLabel = null;
			this.nLabel2.AutoSize = true;
			this.nLabel2.IsDataLabel = false;
			this.nLabel2.Location = new System.Drawing.Point(540, 66);
			this.nLabel2.Name = "nLabel2";
			this.nLabel2.Required = false;
			this.nLabel2.Size = new System.Drawing.Size(102, 13);
			this.nLabel2.TabIndex = 26;
			this.nLabel2.Text = "Data-2000 Waivers:";
			// 
			// nLabel1
			// 
			this.nLabel1.AssociatedLabel = null;
			this.nLabel1.AutoSize = true;
			this.nLabel1.IsDataLabel = false;
			this.nLabel1.Location = new System.Drawing.Point(540, 16);
			this.nLabel1.Name = "nLabel1";
			this.nLabel1.Required = false;
			this.nLabel1.Size = new System.Drawing.Size(71, 13);
			this.nLabel1.TabIndex = 25;
			this.nLabel1.Text = "Solsalio ID:";
			// 
			// cboSolsalioUserID
			// 
			this.cboSolsalioUserID.AssociatedLabel = null;
			this.cboSolsalioUserID.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboSolsalioUserID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSolsalioUserID.FormattingEnabled = true;
			this.cboSolsalioUserID.IsDirty = false;
			this.cboSolsalioUserID.Location = new System.Drawing.Point(641, 13);
			this.cboSolsalioUserID.Name = "cboSolsalioUserID";
			this.cboSolsalioUserID.Required = false;
			this.cboSolsalioUserID.Size = new System.Drawing.Size(117, 21);
			this.cboSolsalioUserID.TabIndex = 8;
			// 
			// lblClinicDoctor
			// 
			this.lblClinicDoctor.AssociatedLabel = null;
			this.lblClinicDoctor.AutoSize = true;
			this.lblClinicDoctor.IsDataLabel = false;
			this.lblClinicDoctor.Location = new System.Drawing.Point(540, 41);
			this.lblClinicDoctor.Name = "lblClinicDoctor";
			this.lblClinicDoctor.Required = false;
			this.lblClinicDoctor.Size = new System.Drawing.Size(70, 13);
			this.lblClinicDoctor.TabIndex = 4;
			this.lblClinicDoctor.Text = "Clinic Doctor:";
			// 
			// chkIsClinicDoctor
			// 
			this.chkIsClinicDoctor.AssociatedLabel = null;
			this.chkIsClinicDoctor.AutoSize = true;
			this.chkIsClinicDoctor.IsDirty = false;
			this.chkIsClinicDoctor.Location = new System.Drawing.Point(641, 41);
			this.chkIsClinicDoctor.Name = "chkIsClinicDoctor";
			this.chkIsClinicDoctor.Required = false;
			this.chkIsClinicDoctor.Size = new System.Drawing.Size(15, 14);
			this.chkIsClinicDoctor.TabIndex = 9;
			this.chkIsClinicDoctor.UseVisualStyleBackColor = true;
			this.chkIsClinicDoctor.CheckedChanged += new System.EventHandler(this.chkIsClinicDoctor_CheckedChanged);
			// 
			// lblDefault
			// 
			this.lblDefault.AssociatedLabel = null;
			this.lblDefault.AutoSize = true;
			this.lblDefault.IsDataLabel = false;
			this.lblDefault.Location = new System.Drawing.Point(662, 41);
			this.lblDefault.Name = "lblDefault";
			this.lblDefault.Required = false;
			this.lblDefault.Size = new System.Drawing.Size(44, 13);
			this.lblDefault.TabIndex = 10;
			this.lblDefault.Text = "Default:";
			// 
			// chkDefault
			// 
			this.chkDefault.AssociatedLabel = null;
			this.chkDefault.AutoSize = true;
			this.chkDefault.IsDirty = false;
			this.chkDefault.Location = new System.Drawing.Point(712, 41);
			this.chkDefault.Name = "chkDefault";
			this.chkDefault.Required = false;
			this.chkDefault.Size = new System.Drawing.Size(15, 14);
			this.chkDefault.TabIndex = 11;
			this.chkDefault.UseVisualStyleBackColor = true;
			this.chkDefault.CheckedChanged += new System.EventHandler(this.chkDefault_CheckedChanged);
			// 
			// txtFax
			// 
			this.txtFax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFax.AssociatedLabel = this.lblFax;
			this.txtFax.HiddenText = "";
			this.txtFax.IsDirty = false;
			this.txtFax.Location = new System.Drawing.Point(422, 90);
			this.txtFax.MaskString = "(###) ###-#### x####";
			this.txtFax.Name = "txtFax";
			this.txtFax.Required = false;
			this.txtFax.ShowCutCopyPasteContextMenu = false;
			this.txtFax.Size = new System.Drawing.Size(116, 19);
			this.txtFax.TabIndex = 7;
			this.txtFax.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.AnyPhone;
			this.txtFax.UnderlineYOffset = 0;
			// 
			// lblFax
			// 
			this.lblFax.AssociatedLabel = null;
			this.lblFax.AutoSize = true;
			this.lblFax.IsDataLabel = false;
			this.lblFax.Location = new System.Drawing.Point(396, 95);
			this.lblFax.Name = "lblFax";
			this.lblFax.Required = false;
			this.lblFax.Size = new System.Drawing.Size(27, 13);
			this.lblFax.TabIndex = 14;
			this.lblFax.Text = "Fax:";
			// 
			// txtPhone
			// 
			this.txtPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPhone.AssociatedLabel = this.lblPhone;
			this.txtPhone.HiddenText = "";
			this.txtPhone.IsDirty = false;
			this.txtPhone.Location = new System.Drawing.Point(273, 92);
			this.txtPhone.MaskString = "(###) ###-#### x####";
			this.txtPhone.Name = "txtPhone";
			this.txtPhone.Required = false;
			this.txtPhone.ShowCutCopyPasteContextMenu = false;
			this.txtPhone.Size = new System.Drawing.Size(120, 19);
			this.txtPhone.TabIndex = 6;
			this.txtPhone.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.AnyPhone;
			this.txtPhone.UnderlineYOffset = 0;
			// 
			// lblPhone
			// 
			this.lblPhone.AssociatedLabel = null;
			this.lblPhone.AutoSize = true;
			this.lblPhone.IsDataLabel = false;
			this.lblPhone.Location = new System.Drawing.Point(234, 95);
			this.lblPhone.Name = "lblPhone";
			this.lblPhone.Required = false;
			this.lblPhone.Size = new System.Drawing.Size(41, 13);
			this.lblPhone.TabIndex = 12;
			this.lblPhone.Text = "Phone:";
			// 
			// txtAdditionalInfo
			// 
			this.txtAdditionalInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtAdditionalInfo.AssociatedLabel = this.lblAdditionalInfo;
			this.txtAdditionalInfo.HiddenText = "";
			this.txtAdditionalInfo.IsDirty = false;
			this.txtAdditionalInfo.Location = new System.Drawing.Point(84, 115);
			this.txtAdditionalInfo.Multiline = true;
			this.txtAdditionalInfo.Name = "txtAdditionalInfo";
			this.txtAdditionalInfo.Required = false;
			this.txtAdditionalInfo.ShowCutCopyPasteContextMenu = false;
			this.txtAdditionalInfo.Size = new System.Drawing.Size(674, 46);
			this.txtAdditionalInfo.TabIndex = 14;
			this.txtAdditionalInfo.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Formal;
			this.txtAdditionalInfo.UnderlineYOffset = 0;
			// 
			// lblAdditionalInfo
			// 
			this.lblAdditionalInfo.AssociatedLabel = null;
			this.lblAdditionalInfo.AutoSize = true;
			this.lblAdditionalInfo.IsDataLabel = false;
			this.lblAdditionalInfo.Location = new System.Drawing.Point(8, 121);
			this.lblAdditionalInfo.Name = "lblAdditionalInfo";
			this.lblAdditionalInfo.Required = false;
			this.lblAdditionalInfo.Size = new System.Drawing.Size(77, 13);
			this.lblAdditionalInfo.TabIndex = 23;
			this.lblAdditionalInfo.Text = "Additional Info:";
			// 
			// txtPrescriberNum
			// 
			this.txtPrescriberNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPrescriberNum.AssociatedLabel = this.lblPrescriberNum;
			this.txtPrescriberNum.HiddenText = "";
			this.txtPrescriberNum.IsDirty = false;
			this.txtPrescriberNum.Location = new System.Drawing.Point(641, 92);
			this.txtPrescriberNum.Name = "txtPrescriberNum";
			this.txtPrescriberNum.Required = true;
			this.txtPrescriberNum.ShowCutCopyPasteContextMenu = false;
			this.txtPrescriberNum.Size = new System.Drawing.Size(117, 19);
			this.txtPrescriberNum.TabIndex = 13;
			this.txtPrescriberNum.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Formal;
			this.txtPrescriberNum.UnderlineYOffset = 0;
			// 
			// lblPrescriberNum
			// 
			this.lblPrescriberNum.AssociatedLabel = null;
			this.lblPrescriberNum.AutoSize = true;
			this.lblPrescriberNum.IsDataLabel = false;
			this.lblPrescriberNum.Location = new System.Drawing.Point(540, 95);
			this.lblPrescriberNum.Name = "lblPrescriberNum";
			this.lblPrescriberNum.Required = false;
			this.lblPrescriberNum.Size = new System.Drawing.Size(67, 13);
			this.lblPrescriberNum.TabIndex = 16;
			this.lblPrescriberNum.Text = "Prescriber #:";
			// 
			// lblCounty
			// 
			this.lblCounty.AssociatedLabel = null;
			this.lblCounty.AutoSize = true;
			this.lblCounty.IsDataLabel = false;
			this.lblCounty.Location = new System.Drawing.Point(8, 92);
			this.lblCounty.Name = "lblCounty";
			this.lblCounty.Required = false;
			this.lblCounty.Size = new System.Drawing.Size(43, 13);
			this.lblCounty.TabIndex = 18;
			this.lblCounty.Text = "County:";
			// 
			// cboCounty
			// 
			this.cboCounty.AssociatedLabel = this.lblCounty;
			this.cboCounty.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboCounty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCounty.FormattingEnabled = true;
			this.cboCounty.IsDirty = false;
			this.cboCounty.Location = new System.Drawing.Point(84, 88);
			this.cboCounty.Name = "cboCounty";
			this.cboCounty.Required = false;
			this.cboCounty.Size = new System.Drawing.Size(147, 21);
			this.cboCounty.TabIndex = 5;
			// 
			// txtZip
			// 
			this.txtZip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtZip.AssociatedLabel = this.lblZip;
			this.txtZip.HiddenText = "";
			this.txtZip.IsDirty = false;
			this.txtZip.Location = new System.Drawing.Point(422, 63);
			this.txtZip.MaskString = "#####-####";
			this.txtZip.Name = "txtZip";
			this.txtZip.Required = false;
			this.txtZip.ShowCutCopyPasteContextMenu = false;
			this.txtZip.Size = new System.Drawing.Size(116, 19);
			this.txtZip.TabIndex = 4;
			this.txtZip.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.UsaZip;
			this.txtZip.UnderlineYOffset = 0;
			// 
			// lblZip
			// 
			this.lblZip.AssociatedLabel = null;
			this.lblZip.AutoSize = true;
			this.lblZip.IsDataLabel = false;
			this.lblZip.Location = new System.Drawing.Point(396, 66);
			this.lblZip.Name = "lblZip";
			this.lblZip.Required = false;
			this.lblZip.Size = new System.Drawing.Size(25, 13);
			this.lblZip.TabIndex = 8;
			this.lblZip.Text = "Zip:";
			// 
			// lblState
			// 
			this.lblState.AssociatedLabel = null;
			this.lblState.AutoSize = true;
			this.lblState.IsDataLabel = false;
			this.lblState.Location = new System.Drawing.Point(234, 66);
			this.lblState.Name = "lblState";
			this.lblState.Required = false;
			this.lblState.Size = new System.Drawing.Size(35, 13);
			this.lblState.TabIndex = 6;
			this.lblState.Text = "State:";
			// 
			// cboState
			// 
			this.cboState.AssociatedLabel = this.lblState;
			this.cboState.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboState.FormattingEnabled = true;
			this.cboState.IsDirty = false;
			this.cboState.Location = new System.Drawing.Point(273, 63);
			this.cboState.Name = "cboState";
			this.cboState.Required = false;
			this.cboState.Size = new System.Drawing.Size(120, 21);
			this.cboState.TabIndex = 3;
			// 
			// lblCity
			// 
			this.lblCity.AssociatedLabel = null;
			this.lblCity.AutoSize = true;
			this.lblCity.IsDataLabel = false;
			this.lblCity.Location = new System.Drawing.Point(8, 69);
			this.lblCity.Name = "lblCity";
			this.lblCity.Required = false;
			this.lblCity.Size = new System.Drawing.Size(27, 13);
			this.lblCity.TabIndex = 11;
			this.lblCity.Text = "City:";
			// 
			// lblAddress
			// 
			this.lblAddress.AssociatedLabel = null;
			this.lblAddress.AutoSize = true;
			this.lblAddress.IsDataLabel = false;
			this.lblAddress.Location = new System.Drawing.Point(8, 44);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Required = false;
			this.lblAddress.Size = new System.Drawing.Size(48, 13);
			this.lblAddress.TabIndex = 10;
			this.lblAddress.Text = "Address:";
			// 
			// lblName
			// 
			this.lblName.AssociatedLabel = null;
			this.lblName.AutoSize = true;
			this.lblName.IsDataLabel = false;
			this.lblName.Location = new System.Drawing.Point(8, 19);
			this.lblName.Name = "lblName";
			this.lblName.Required = false;
			this.lblName.Size = new System.Drawing.Size(38, 13);
			this.lblName.TabIndex = 9;
			this.lblName.Text = "Name:";
			// 
			// txtCity
			// 
			this.txtCity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtCity.AssociatedLabel = this.lblCity;
			this.txtCity.HiddenText = "";
			this.txtCity.IsDirty = false;
			this.txtCity.Location = new System.Drawing.Point(84, 63);
			this.txtCity.Name = "txtCity";
			this.txtCity.Required = false;
			this.txtCity.ShowCutCopyPasteContextMenu = false;
			this.txtCity.Size = new System.Drawing.Size(147, 19);
			this.txtCity.TabIndex = 2;
			this.txtCity.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Formal;
			this.txtCity.UnderlineYOffset = 0;
			// 
			// txtAddress
			// 
			this.txtAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtAddress.AssociatedLabel = this.lblAddress;
			this.txtAddress.HiddenText = "";
			this.txtAddress.IsDirty = false;
			this.txtAddress.Location = new System.Drawing.Point(84, 38);
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.Required = false;
			this.txtAddress.ShowCutCopyPasteContextMenu = false;
			this.txtAddress.Size = new System.Drawing.Size(454, 19);
			this.txtAddress.TabIndex = 1;
			this.txtAddress.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Formal;
			this.txtAddress.UnderlineYOffset = 0;
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtName.AssociatedLabel = this.lblName;
			this.txtName.HiddenText = "";
			this.txtName.IsDirty = false;
			this.txtName.Location = new System.Drawing.Point(84, 13);
			this.txtName.Name = "txtName";
			this.txtName.Required = true;
			this.txtName.ShowCutCopyPasteContextMenu = false;
			this.txtName.Size = new System.Drawing.Size(454, 19);
			this.txtName.TabIndex = 0;
			this.txtName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Formal;
			this.txtName.UnderlineYOffset = 0;
			// 
			// ClinicDoctors
			// 
			this.Name = "ClinicDoctors";
			pnlEnterCancel.ResumeLayout(false);
			pnlNewEditDelete.ResumeLayout(false);
			pnlGrid.ResumeLayout(false);
			pnlTop.ResumeLayout(false);
			pnlTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(grdDetails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(dataRowTemplate1)).EndInit();
			pnlDetails.ResumeLayout(false);
			pnlMain.ResumeLayout(false);
			this.grpDoctorDetail.ResumeLayout(false);
			this.grpDoctorDetail.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		#region "Public Methods"

        /// <summary>
        /// Shows the form and runs the four load steps. The finally block makes the main panel
        /// visible again even when a step throws, so a failed load still leaves the panel showing.
        /// </summary>
        public override void Display(params object[] arguments)
		{					
            // Kept as a local so each catch block can name this method when pushing onto or
            // building the call stack.
            string CLASS_METHOD = "Display";
			try
			{
				//Set flags specific to this form
				IsDeleteAuditAware = true;

				//Must hide the main_panel until after the doc is displayed and location specified
				pnlMain.Visible = false;				
				// The form is shown with the main panel hidden. The order is fixed: InitForm
				// defines the columns, the combos are loaded before the data so bound values
				// resolve, and the grid is bound last.
				Show();
				InitForm();
				LoadListsAndCombos();
				// RetrieveData calls the select procedure named in InitForm, so the procedure
				// names must already be set by the time it runs.
				RetrieveData();	// inits ds and bindingsource
				InitGrid();  // binds grid to ds.			
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME,CLASS_METHOD);
				// The exception is re-thrown after this class and method are pushed onto its call
				// stack. Other exception types are wrapped the same way, so callers only ever see
				// TortaraException.
				throw ex;
			}
			catch (SqlException sqlEx)
			{
				// The message is left empty, and the SqlException travels as the inner exception
				// with this class and method attached.
				throw new TortaraException("", CLASS_NAME, CLASS_METHOD, sqlEx);
			}
			catch (Exception sysEx)
			{
				throw new TortaraException("", CLASS_NAME, CLASS_METHOD, sysEx);
			}
			finally
			{
				//Turn pane back on now that display is done
				pnlMain.Visible = true;
			}
		}

		/// <summary>
		/// The string-argument overload. Its arguments are handled no differently from the object
		/// overload's, and both share the same try, catch and finally shape.
		/// </summary>
		public override void Display(params string[] arguments)
		{
            string CLASS_METHOD = "Display";
			try
			{
				//Must hide the main_panel until after the doc is displayed and location specified
				pnlMain.Visible = false;				
				// This overload repeats the object overload's load sequence in the same order, but
				// it does not set the delete-audit flag itself; InitForm sets it.
				Show();
				// InitForm sets IsDeleteAuditAware itself, so after this call the flag matches
				// what the object overload sets before its own InitForm call.
				InitForm();
				LoadListsAndCombos();
				RetrieveData();	// inits ds and bindingsource
				// The grid is bound last, after RetrieveData has created the data source it binds
				// to.
				InitGrid();  // binds grid to ds.			
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME,CLASS_METHOD);
				throw ex;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, CLASS_METHOD, sqlEx);
			}
			catch (Exception sysEx)
			{
				throw new TortaraException("", CLASS_NAME, CLASS_METHOD, sysEx);
			}
			finally
			{
				//Turn pane back on now that display is done
				pnlMain.Visible = true;
			}
		}

		#endregion
		#region "Protected and Private Methods"

		/// <summary>
		/// Configures everything the base form reads: the delete flags, region-specific captions
		/// and masks, the four stored procedure names and one columnInfo entry for each gridColumns
		/// member. The base InitForm runs at the end.
		/// </summary>
		protected override void InitForm()
		{			
            string CLASS_METHOD = "InitForm";
			try
			{
				//Set flags specific to this form
				IsDeleteAuditAware = true;
				// Both flags are set before base.InitForm runs at the end of this method, so the
				// base already sees these values when it runs.
				HasSoftDeletes=false;

				//Region-specific labels and masks
				_RegionMode = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("RegionVersion");
                // The region preference switches labels and input masks. Modes 2 and 3 reuse the
                // state combo as "County", hide the separate county combo and relabel Zip as a
                // postal code. Mode 2 uses the Canadian phone mask, while mode 3 clears the phone,
                // fax and zip masks entirely.
                if (_RegionMode == 2)
                {
                    lblState.Text = "County:";
                    lblZip.Text = "P.C.:";
					// Only visibility changes here. The county combo stays bound through
					// columnInfo, so its value still takes part in the save.
					cboCounty.Visible = false;
					lblCounty.Visible = false;
					txtPhone.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.Canadian;
					txtFax.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.Canadian; 
					// The postal code uses the AnyPhone type with an empty mask, which leaves it
					// as free text.
					txtZip.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.AnyPhone;
					txtZip.MaskString = "";
				}
				else if (_RegionMode == 3)
				{
					lblState.Text = "County:";
					lblZip.Text = "P.C.:";
					cboCounty.Visible = false;
					lblCounty.Visible = false;
					txtPhone.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.AnyPhone;
					txtPhone.MaskString = "";
					txtFax.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.AnyPhone; 
					txtFax.MaskString = "";
					txtZip.Type = Tortara.Framework.Controls.NMaskedTextBox.MaskType.AnyPhone; 
					txtZip.MaskString = "";
				}
				else //Default Case
				{
					// Any value other than 2 or 3, such as 1, only resets the two captions and
					// keeps the designer's USA zip mask and AnyPhone masks on phone and fax.
					lblState.Text = "State:";
					lblZip.Text = "Zip:";
				}
				//Set the GroupBy Row to not be visible
				groupByRow1.Visible = false;

				//Init the stored procedures for data access
				commandObjects.cmdSelectProc = "common_retrieve_rx_doctors_p";
				// Insert and update share one procedure. A new row is told apart by the
				// InputOutput doctor_id.
				commandObjects.cmdInsertProc = "common_save_rx_doctors_p";
				commandObjects.cmdUpdateProc = "common_save_rx_doctors_p";
				// Only doctor_id has a nonzero columnDeleteIndex, so this procedure receives just
				// that one parameter.
				commandObjects.cmdDeleteProc = "common_delete_rx_doctor_p";

				//Initialize the column widths, spacing---------------------------------------------------
				gridColumnCount = 21;
				columnInfo = new ColumnInfo[gridColumnCount];

                // Each columnInfo slot is indexed by gridColumns. columnSaveIndex gives the
                // parameter position in the save call, and 0 leaves the column out of the save.
                // columnDeleteIndex works the same way for the delete call.
                columnInfo[(int)gridColumns.colWaiversRemaining].columnDBName = "waivers_remaining";
                // The entries are filled in any order, because each one is addressed by its enum
                // value rather than by position. Here waivers_remaining is set before doctor_id.
                columnInfo[(int)gridColumns.colWaiversRemaining].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colWaiversRemaining].columnAutoIncrement = false;
                // This column is read-only in the grid. It has no bound control and no parameter,
                // and its save index is 0.
                columnInfo[(int)gridColumns.colWaiversRemaining].columnDisplayIndex = 11;
                columnInfo[(int)gridColumns.colWaiversRemaining].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colWaiversRemaining].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colWaiversRemaining].columnLabel = "Waivers Left";
                columnInfo[(int)gridColumns.colWaiversRemaining].columnVisible = true;
                columnInfo[(int)gridColumns.colWaiversRemaining].bindableControl = null;
                columnInfo[(int)gridColumns.colWaiversRemaining].bindableProperty = "";
                columnInfo[(int)gridColumns.colWaiversRemaining].bindableDBParameter = "";
                columnInfo[(int)gridColumns.colWaiversRemaining].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colWaiversRemaining].parameterSize = 4;
                columnInfo[(int)gridColumns.colWaiversRemaining].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colWaiversRemaining].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colWaiversRemaining].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colID].columnDBName = "doctor_id";
                columnInfo[(int)gridColumns.colID].columnPrimaryKey = true;
                // Marked both primary key and auto-increment, so the key comes from the database
                // rather than from the form. No control edits it, and it is hidden in the grid.
                columnInfo[(int)gridColumns.colID].columnAutoIncrement = true;
                columnInfo[(int)gridColumns.colID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colID].columnLabel = "ID";
                columnInfo[(int)gridColumns.colID].columnVisible = false;
                columnInfo[(int)gridColumns.colID].bindableControl = null;
                columnInfo[(int)gridColumns.colID].bindableProperty = "";
                // doctor_id is InputOutput so the save procedure can return the new key for an
                // inserted row. It is also the only parameter sent on delete.
                columnInfo[(int)gridColumns.colID].bindableDBParameter = "@doctor_id";
                columnInfo[(int)gridColumns.colID].parameterDirection = ParameterDirection.InputOutput;
                // Integer and bit parameters are given size 0 or 4 throughout. Only the VarChar
                // parameters have sizes that limit text length.
                columnInfo[(int)gridColumns.colID].parameterSize = 0;
                columnInfo[(int)gridColumns.colID].parameterType = System.Data.SqlDbType.Int;
                // Save indexes 1 through 18 are each used exactly once, and they do not follow the
                // enum order. For example, default is 13, modified_by is 14 and is_clinic_doctor
                // is 15.
                columnInfo[(int)gridColumns.colID].columnSaveIndex = 1;
                columnInfo[(int)gridColumns.colID].columnDeleteIndex = 1;

                columnInfo[(int)gridColumns.colName].columnDBName = "name";
                columnInfo[(int)gridColumns.colName].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colName].columnAutoIncrement = false;
                // The visible columns run by display index: Name 0, Address 1, City 2, State 3,
                // Zip 4, Phone 5, Prescriber # 6, Clinic Doctor 9, Default 10 and Waivers Left 11.
                // Hidden columns also use 0 or share a number, such as the state description at 3.
                columnInfo[(int)gridColumns.colName].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colName].columnDisplayWidth = 108;
                columnInfo[(int)gridColumns.colName].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colName].columnLabel = "Name";
                columnInfo[(int)gridColumns.colName].columnVisible = true;
                // txtName is marked Required in InitializeComponent, so the base validation checks
                // it before ValidateDetails adds its own rules.
                columnInfo[(int)gridColumns.colName].bindableControl = txtName;
                columnInfo[(int)gridColumns.colName].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colName].bindableDBParameter = "@name";
                columnInfo[(int)gridColumns.colName].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colName].parameterSize = 50;
                columnInfo[(int)gridColumns.colName].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colName].columnSaveIndex = 2;
                columnInfo[(int)gridColumns.colName].columnDeleteIndex = 0;						

                columnInfo[(int)gridColumns.colAddress].columnDBName = "street_address1";
                columnInfo[(int)gridColumns.colAddress].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colAddress].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colAddress].columnDisplayIndex = 1;
                columnInfo[(int)gridColumns.colAddress].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colAddress].columnDisplayWidthPercent = 30;
                columnInfo[(int)gridColumns.colAddress].columnLabel = "Address";
                columnInfo[(int)gridColumns.colAddress].columnVisible = true;
                columnInfo[(int)gridColumns.colAddress].bindableControl = txtAddress;
                columnInfo[(int)gridColumns.colAddress].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colAddress].bindableDBParameter = "@address";
                columnInfo[(int)gridColumns.colAddress].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colAddress].parameterSize = 100;
                columnInfo[(int)gridColumns.colAddress].parameterType = System.Data.SqlDbType.VarChar;
                // The address is the third value of the save call, following the key at 1 and the
                // name at 2.
                columnInfo[(int)gridColumns.colAddress].columnSaveIndex = 3;
                columnInfo[(int)gridColumns.colAddress].columnDeleteIndex = 0;	

                columnInfo[(int)gridColumns.colCity].columnDBName = "city";
                columnInfo[(int)gridColumns.colCity].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colCity].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colCity].columnDisplayIndex = 2;
                columnInfo[(int)gridColumns.colCity].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colCity].columnDisplayWidthPercent = 10;
                columnInfo[(int)gridColumns.colCity].columnLabel = "City";
                columnInfo[(int)gridColumns.colCity].columnVisible = true;
                columnInfo[(int)gridColumns.colCity].bindableControl = txtCity;
                columnInfo[(int)gridColumns.colCity].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colCity].bindableDBParameter = "@city";
                columnInfo[(int)gridColumns.colCity].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colCity].parameterSize = 25;
                columnInfo[(int)gridColumns.colCity].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colCity].columnSaveIndex = 4;
                columnInfo[(int)gridColumns.colCity].columnDeleteIndex = 0;						

                columnInfo[(int)gridColumns.colState].columnDBName = "state";
                columnInfo[(int)gridColumns.colState].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colState].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colState].columnDisplayIndex = 3;
                columnInfo[(int)gridColumns.colState].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colState].columnDisplayWidthPercent = 0;
                // In modes 2 and 3 the grid header is "County:", including the colon, the same
                // text as the detail label set earlier in this method.
                if ((_RegionMode == 2) || (_RegionMode == 3))
                    columnInfo[(int)gridColumns.colState].columnLabel = "County:";
                else
					columnInfo[(int)gridColumns.colState].columnLabel = "State";
                columnInfo[(int)gridColumns.colState].columnVisible = true;
                // LoadListsAndCombos fills cboState from states_t using state_code and
                // state_description. The bound SelectedValue is what goes out as @state, while the
                // description is bound through colStateDesc.
                columnInfo[(int)gridColumns.colState].bindableControl = cboState;
                columnInfo[(int)gridColumns.colState].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colState].bindableDBParameter = "@state";
                columnInfo[(int)gridColumns.colState].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colState].parameterSize = 100;
                columnInfo[(int)gridColumns.colState].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colState].columnSaveIndex = 5;
                columnInfo[(int)gridColumns.colState].columnDeleteIndex = 0;	

                // The description columns bind to the combo Text so the grid can show the
                // description while SelectedValue carries the code. Their null parameter and save
                // index of 0 keep them out of the save.
                columnInfo[(int)gridColumns.colStateDesc].columnDBName = "state_description";
                columnInfo[(int)gridColumns.colStateDesc].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colStateDesc].columnAutoIncrement = false;
                // Shares display index 3 with the state column but stays hidden, so the grid shows
                // one column in that position.
                columnInfo[(int)gridColumns.colStateDesc].columnDisplayIndex = 3;
                columnInfo[(int)gridColumns.colStateDesc].columnDisplayWidth = 30;
                columnInfo[(int)gridColumns.colStateDesc].columnDisplayWidthPercent = 0;
                if ((_RegionMode == 2) || (_RegionMode == 3))
					columnInfo[(int)gridColumns.colStateDesc].columnLabel = "CountyDesc:";
                else
					columnInfo[(int)gridColumns.colStateDesc].columnLabel = "StateDesc";
                columnInfo[(int)gridColumns.colStateDesc].columnVisible = false;
                columnInfo[(int)gridColumns.colStateDesc].bindableControl = cboState;
                columnInfo[(int)gridColumns.colStateDesc].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colStateDesc].bindableDBParameter = null;
                columnInfo[(int)gridColumns.colStateDesc].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colStateDesc].parameterSize = 100;
                columnInfo[(int)gridColumns.colStateDesc].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colStateDesc].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colStateDesc].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colZip].columnDBName = "zip";
                columnInfo[(int)gridColumns.colZip].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colZip].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colZip].columnDisplayIndex = 4;
                columnInfo[(int)gridColumns.colZip].columnDisplayWidth = 39;
                // The Zip header follows the region mode the same way the State header does. Modes
                // 2 and 3 read "Postal Code", and the detail label reads "P.C.:".
                if ((_RegionMode == 2) || (_RegionMode == 3))
                    columnInfo[(int)gridColumns.colZip].columnLabel = "Postal Code";
                else
                    columnInfo[(int)gridColumns.colZip].columnLabel = "Zip";
                columnInfo[(int)gridColumns.colZip].columnVisible = true;
                columnInfo[(int)gridColumns.colZip].bindableControl = txtZip;
                columnInfo[(int)gridColumns.colZip].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colZip].bindableDBParameter = "@zip";
                columnInfo[(int)gridColumns.colZip].parameterDirection = ParameterDirection.Input;
                // Zip allows up to 15 characters. In modes 2 and 3 the field has no mask, so the
                // text the user types goes to @zip as entered.
                columnInfo[(int)gridColumns.colZip].parameterSize = 15;
                columnInfo[(int)gridColumns.colZip].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colZip].columnSaveIndex = 6;
                columnInfo[(int)gridColumns.colZip].columnDeleteIndex = 0;	

                columnInfo[(int)gridColumns.colPhone].columnDBName = "phone";
                columnInfo[(int)gridColumns.colPhone].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colPhone].columnAutoIncrement = false;
                // Phone is visible in the grid at position 5, while Fax, next, is hidden and can
                // only be seen in the detail panel.
                columnInfo[(int)gridColumns.colPhone].columnDisplayIndex = 5;
                columnInfo[(int)gridColumns.colPhone].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colPhone].columnDisplayWidthPercent = 5;
                columnInfo[(int)gridColumns.colPhone].columnLabel = "Phone";
                columnInfo[(int)gridColumns.colPhone].columnVisible = true;
                columnInfo[(int)gridColumns.colPhone].bindableControl = txtPhone;
                columnInfo[(int)gridColumns.colPhone].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colPhone].bindableDBParameter = "@phone";
                columnInfo[(int)gridColumns.colPhone].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colPhone].parameterSize = 25;
                columnInfo[(int)gridColumns.colPhone].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colPhone].columnSaveIndex = 7;
                columnInfo[(int)gridColumns.colPhone].columnDeleteIndex = 0;							

                columnInfo[(int)gridColumns.colFax].columnDBName = "fax";
                columnInfo[(int)gridColumns.colFax].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colFax].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colFax].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colFax].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colFax].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colFax].columnLabel = "Fax";
                columnInfo[(int)gridColumns.colFax].columnVisible = false;
                columnInfo[(int)gridColumns.colFax].bindableControl = txtFax;
                columnInfo[(int)gridColumns.colFax].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colFax].bindableDBParameter = "@fax";
                columnInfo[(int)gridColumns.colFax].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colFax].parameterSize = 25;
                columnInfo[(int)gridColumns.colFax].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colFax].columnSaveIndex = 8;
                columnInfo[(int)gridColumns.colFax].columnDeleteIndex = 0;	

                columnInfo[(int)gridColumns.colAdditionalInfo].columnDBName = "additional_info";
                columnInfo[(int)gridColumns.colAdditionalInfo].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colAdditionalInfo].columnAutoIncrement = false;
                // Additional information is edited in the multiline txtAdditionalInfo and sent as
                // @additional_info with a size of 200. It is not shown in the grid.
                columnInfo[(int)gridColumns.colAdditionalInfo].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colAdditionalInfo].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colAdditionalInfo].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colAdditionalInfo].columnLabel = "Additional Information";
                columnInfo[(int)gridColumns.colAdditionalInfo].columnVisible = false;
                columnInfo[(int)gridColumns.colAdditionalInfo].bindableControl = txtAdditionalInfo;
                columnInfo[(int)gridColumns.colAdditionalInfo].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colAdditionalInfo].bindableDBParameter = "@additional_info";
                columnInfo[(int)gridColumns.colAdditionalInfo].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colAdditionalInfo].parameterSize = 200;
                columnInfo[(int)gridColumns.colAdditionalInfo].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colAdditionalInfo].columnSaveIndex = 9;
                columnInfo[(int)gridColumns.colAdditionalInfo].columnDeleteIndex = 0;	
                
                // txtPrescriberNum is marked Required in InitializeComponent, so an empty
                // prescriber number fails the base validation.
                columnInfo[(int)gridColumns.colPrescriberNum].columnDBName = "prescriber_no";
                columnInfo[(int)gridColumns.colPrescriberNum].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colPrescriberNum].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colPrescriberNum].columnDisplayIndex = 6;
                columnInfo[(int)gridColumns.colPrescriberNum].columnDisplayWidth = 80;
                columnInfo[(int)gridColumns.colPrescriberNum].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colPrescriberNum].columnLabel = "Prescriber #";
                columnInfo[(int)gridColumns.colPrescriberNum].columnVisible = true;
                columnInfo[(int)gridColumns.colPrescriberNum].bindableControl = txtPrescriberNum;
                columnInfo[(int)gridColumns.colPrescriberNum].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colPrescriberNum].bindableDBParameter = "@prescriber_no";
                columnInfo[(int)gridColumns.colPrescriberNum].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colPrescriberNum].parameterSize = 25;
                columnInfo[(int)gridColumns.colPrescriberNum].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colPrescriberNum].columnSaveIndex = 10;
                columnInfo[(int)gridColumns.colPrescriberNum].columnDeleteIndex = 0;		

                columnInfo[(int)gridColumns.colCountyCodeID].columnDBName = "county_code_id";
                columnInfo[(int)gridColumns.colCountyCodeID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colCountyCodeID].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colCountyCodeID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colCountyCodeID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colCountyCodeID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colCountyCodeID].columnLabel = "County Code ID";
                columnInfo[(int)gridColumns.colCountyCodeID].columnVisible = false;
                // Bound to SelectedValue and sent as an Int. With the combo cleared to index -1
                // after loading, a new record starts with no county selected.
                columnInfo[(int)gridColumns.colCountyCodeID].bindableControl = cboCounty;
                columnInfo[(int)gridColumns.colCountyCodeID].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colCountyCodeID].bindableDBParameter = "@county_code_id";
                columnInfo[(int)gridColumns.colCountyCodeID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colCountyCodeID].parameterSize = 4;
                columnInfo[(int)gridColumns.colCountyCodeID].parameterType = System.Data.SqlDbType.Int;
                columnInfo[(int)gridColumns.colCountyCodeID].columnSaveIndex = 11;
                columnInfo[(int)gridColumns.colCountyCodeID].columnDeleteIndex = 0;	

                columnInfo[(int)gridColumns.colCountyCodeDesc].columnDBName = "county_code_desc";
                columnInfo[(int)gridColumns.colCountyCodeDesc].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colCountyCodeDesc].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colCountyCodeDesc].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colCountyCodeDesc].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colCountyCodeDesc].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colCountyCodeDesc].columnLabel = "County Code Description";
                columnInfo[(int)gridColumns.colCountyCodeDesc].columnVisible = false;
                columnInfo[(int)gridColumns.colCountyCodeDesc].bindableControl = cboCounty;
                columnInfo[(int)gridColumns.colCountyCodeDesc].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colCountyCodeDesc].bindableDBParameter = null;
                columnInfo[(int)gridColumns.colCountyCodeDesc].parameterDirection = ParameterDirection.Input;
                // The county description is sized 20 but is never sent, because its parameter is
                // null and its save index is 0.
                columnInfo[(int)gridColumns.colCountyCodeDesc].parameterSize = 20;
                columnInfo[(int)gridColumns.colCountyCodeDesc].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colCountyCodeDesc].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colCountyCodeDesc].columnDeleteIndex = 0;							

                columnInfo[(int)gridColumns.colChangeCtr].columnDBName = "change_ctr";
                columnInfo[(int)gridColumns.colChangeCtr].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colChangeCtr].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colChangeCtr].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colChangeCtr].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colChangeCtr].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colChangeCtr].columnLabel = "Change Counter";
                columnInfo[(int)gridColumns.colChangeCtr].columnVisible = false;
                // No control edits the counter. It travels only between the retrieved row and the
                // save call.
                columnInfo[(int)gridColumns.colChangeCtr].bindableControl = null;
                columnInfo[(int)gridColumns.colChangeCtr].bindableProperty = "";
                columnInfo[(int)gridColumns.colChangeCtr].bindableDBParameter = "@change_ctr";
                // change_ctr goes in and comes back out, so the procedure can hand back the
                // updated counter. New rows start at "0".
                columnInfo[(int)gridColumns.colChangeCtr].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[(int)gridColumns.colChangeCtr].parameterSize = 4;
                columnInfo[(int)gridColumns.colChangeCtr].parameterType = System.Data.SqlDbType.Int;
                columnInfo[(int)gridColumns.colChangeCtr].columnSaveIndex = 12;
                columnInfo[(int)gridColumns.colChangeCtr].columnDeleteIndex = 0;	
                // A special type of 1 goes together with columnDefaultValue, which supplies the
                // value a new row starts with.
                columnInfo[(int)gridColumns.colChangeCtr].columnSpecialType = 1;
                columnInfo[(int)gridColumns.colChangeCtr].columnDefaultValue = "0";
                
                // Bound to the check box's Checked property and sent as a Bit. The grid shows it
                // as the visible Clinic Doctor column.
                columnInfo[(int)gridColumns.colIsClinicDoctor].columnDBName = "is_clinic_doctor";
                columnInfo[(int)gridColumns.colIsClinicDoctor].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colIsClinicDoctor].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colIsClinicDoctor].columnDisplayIndex = 9;
                columnInfo[(int)gridColumns.colIsClinicDoctor].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colIsClinicDoctor].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colIsClinicDoctor].columnLabel = "Clinic Doctor";
                columnInfo[(int)gridColumns.colIsClinicDoctor].columnVisible = true;
                columnInfo[(int)gridColumns.colIsClinicDoctor].bindableControl = chkIsClinicDoctor;
                columnInfo[(int)gridColumns.colIsClinicDoctor].bindableProperty = "Checked";
                columnInfo[(int)gridColumns.colIsClinicDoctor].bindableDBParameter = "@is_clinic_doctor";
                columnInfo[(int)gridColumns.colIsClinicDoctor].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colIsClinicDoctor].parameterSize = 0;
                columnInfo[(int)gridColumns.colIsClinicDoctor].parameterType = System.Data.SqlDbType.Bit;
                columnInfo[(int)gridColumns.colIsClinicDoctor].columnSaveIndex = 15;
                columnInfo[(int)gridColumns.colIsClinicDoctor].columnDeleteIndex = 0;	
                columnInfo[(int)gridColumns.colIsClinicDoctor].columnSpecialType = 1;
                // New doctors start as neither a clinic doctor nor the default.
                columnInfo[(int)gridColumns.colIsClinicDoctor].columnDefaultValue = "False";							

                // This database column name is the cell key ValidateDetails uses when it scans
                // grid rows for another default doctor.
                columnInfo[(int)gridColumns.colDefault].columnDBName = "default";
                columnInfo[(int)gridColumns.colDefault].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colDefault].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colDefault].columnDisplayIndex = 10;
                columnInfo[(int)gridColumns.colDefault].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colDefault].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colDefault].columnLabel = "Default";
                columnInfo[(int)gridColumns.colDefault].columnVisible = true;
                columnInfo[(int)gridColumns.colDefault].bindableControl = chkDefault;
                columnInfo[(int)gridColumns.colDefault].bindableProperty = "Checked";
                columnInfo[(int)gridColumns.colDefault].bindableDBParameter = "@default";
                columnInfo[(int)gridColumns.colDefault].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colDefault].parameterSize = 0;
                columnInfo[(int)gridColumns.colDefault].parameterType = System.Data.SqlDbType.Bit;
                columnInfo[(int)gridColumns.colDefault].columnSaveIndex = 13;
                columnInfo[(int)gridColumns.colDefault].columnDeleteIndex = 0;	
                columnInfo[(int)gridColumns.colDefault].columnSpecialType = 1;
                columnInfo[(int)gridColumns.colDefault].columnDefaultValue = "False";	
 							
                // Hidden in the grid. The value is refreshed from the base form's user field for
                // each save, not from the row itself.
                columnInfo[(int)gridColumns.colModifiedBy].columnDBName = "modified_by";
                columnInfo[(int)gridColumns.colModifiedBy].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colModifiedBy].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colModifiedBy].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colModifiedBy].columnLabel = "Modified By";
                columnInfo[(int)gridColumns.colModifiedBy].columnVisible = false;
                // The audit user is taken from the base form's hidden user ID text box, not from
                // anything the user types on this screen.
                columnInfo[(int)gridColumns.colModifiedBy].bindableControl = txtBaseUserID;
                columnInfo[(int)gridColumns.colModifiedBy].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colModifiedBy].bindableDBParameter = "@modified_by";
                columnInfo[(int)gridColumns.colModifiedBy].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colModifiedBy].parameterSize = 20;
                columnInfo[(int)gridColumns.colModifiedBy].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colModifiedBy].columnSaveIndex = 14;
                columnInfo[(int)gridColumns.colModifiedBy].columnDeleteIndex = 0;

                // Hidden in the grid and edited through cboSolsalioUserID. A null value here is
                // what keeps a doctor out of the waiver colouring in BindControls.
                columnInfo[(int)gridColumns.colSolsalioUserID].columnDBName = "solsalio_user_id";
                columnInfo[(int)gridColumns.colSolsalioUserID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colSolsalioUserID].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colSolsalioUserID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colSolsalioUserID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colSolsalioUserID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colSolsalioUserID].columnLabel = "Solsalio User ID";
                columnInfo[(int)gridColumns.colSolsalioUserID].columnVisible = false;
                columnInfo[(int)gridColumns.colSolsalioUserID].bindableControl = cboSolsalioUserID;
                columnInfo[(int)gridColumns.colSolsalioUserID].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colSolsalioUserID].bindableDBParameter = "@solsalio_user_id";
				columnInfo[(int)gridColumns.colSolsalioUserID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colSolsalioUserID].parameterSize = 4;
                columnInfo[(int)gridColumns.colSolsalioUserID].parameterType = System.Data.SqlDbType.Int;
                columnInfo[(int)gridColumns.colSolsalioUserID].columnSaveIndex = 16;
                columnInfo[(int)gridColumns.colSolsalioUserID].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colWaiverLevelID].columnDBName = "data_2000_waiver_level_id";
                columnInfo[(int)gridColumns.colWaiverLevelID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colWaiverLevelID].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colWaiverLevelID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colWaiverLevelID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colWaiverLevelID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colWaiverLevelID].columnLabel = "Data 2000 Waiver Level ID";
                columnInfo[(int)gridColumns.colWaiverLevelID].columnVisible = false;
                columnInfo[(int)gridColumns.colWaiverLevelID].bindableControl = cboWaiver;
                columnInfo[(int)gridColumns.colWaiverLevelID].bindableProperty = "SelectedValue";
                // The parameter name differs from the column name data_2000_waiver_level_id, so
                // the two cannot be derived from each other when matching columns to parameters.
                columnInfo[(int)gridColumns.colWaiverLevelID].bindableDBParameter = "@waiver_level_id";
                columnInfo[(int)gridColumns.colWaiverLevelID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colWaiverLevelID].parameterSize = 4;
                columnInfo[(int)gridColumns.colWaiverLevelID].parameterType = System.Data.SqlDbType.Int;
                columnInfo[(int)gridColumns.colWaiverLevelID].columnSaveIndex = 17;
                columnInfo[(int)gridColumns.colWaiverLevelID].columnDeleteIndex = 0;
                // Like the change counter and the two flags, this column uses special type 1, so a
                // new row starts with its columnDefaultValue.
                columnInfo[(int)gridColumns.colWaiverLevelID].columnSpecialType = 1;
                // New doctors start at waiver level 0, which BindControls never colours.
                columnInfo[(int)gridColumns.colWaiverLevelID].columnDefaultValue = "0";

                columnInfo[(int)gridColumns.colSaasGuid].columnDBName = "saas_guid";
                columnInfo[(int)gridColumns.colSaasGuid].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colSaasGuid].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colSaasGuid].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colSaasGuid].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colSaasGuid].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colSaasGuid].columnLabel = "Saas Guid";
                columnInfo[(int)gridColumns.colSaasGuid].columnVisible = false;
                columnInfo[(int)gridColumns.colSaasGuid].bindableControl = saasGuid;
                columnInfo[(int)gridColumns.colSaasGuid].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colSaasGuid].bindableDBParameter = "@saas_guid";
                columnInfo[(int)gridColumns.colSaasGuid].parameterDirection = ParameterDirection.Input;
                // A size of 36 holds a GUID in its standard hyphenated text form.
                columnInfo[(int)gridColumns.colSaasGuid].parameterSize = 36;
                columnInfo[(int)gridColumns.colSaasGuid].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colSaasGuid].columnSaveIndex = 18;
                columnInfo[(int)gridColumns.colSaasGuid].columnDeleteIndex = 0;


                // The base initialisation runs after columnInfo is filled, because it reads these
                // definitions.
                base.InitForm();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME,CLASS_METHOD);
				throw ex;
			}
			catch (SqlException sqlEx)
			{
				// Database failures while building the table are wrapped with this class and
				// method, like every other non-Tortara exception.
				throw new TortaraException("", CLASS_NAME, CLASS_METHOD, sqlEx);
			}
			catch (Exception sysEx)
			{
				throw new TortaraException("", CLASS_NAME, CLASS_METHOD, sysEx);
			}
		}

		/// <summary>
		/// Fills the lookup combos. This must run before RetrieveData and InitGrid so that
		/// SelectedValue bindings can match loaded values.
		/// </summary>
		private void LoadListsAndCombos()
		{
			// The method name pushed onto the call stack includes parentheses, unlike the other
			// methods' names in this class.
			const string METHOD_NAME = "LoadListsAndCombos()";

			try
			{
                // State and county are cleared to no selection after filling, so a new record does
                // not inherit the first entry.
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "state_code", "state_description", "states_t", cboState, null, false, true);
                // Filled from county_codes_t with id as the value and description as the text. Its
                // value is the Int sent as @county_code_id.
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "county_codes_t", cboCounty, null, false, true);
				// The last argument to the waiver fill differs from the state and county fills.
				// After the fill, the waiver combo is pointed at value 0 rather than cleared to
				// index -1.
				CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "waiver_number", "data_2000_waiver_levels_t", cboWaiver, null, false, false);
				// 72 is the code-table ID passed when binding the user-account combo.
				CodeTableExtensions.BindComboBox(((App)MainSDIForm.appObject).CodeTables, new CodeTableItemCollection(), cboSolsalioUserID, 72);
				((ComboBox)cboState).SelectedIndex = -1;
				((ComboBox)cboCounty).SelectedIndex = -1;
				((ComboBox)cboWaiver).SelectedValue = 0;				
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ex;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception sysEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sysEx);
			}
		}

		#region "Button Events"

		/// <summary>
		/// Runs the base new-record logic, then fixes the waiver combo and moves focus to the name
		/// field. Failures are shown in an error dialog rather than passed up.
		/// </summary>
		protected override void btnNew_Click(object sender, EventArgs e)
		{
            string CLASS_METHOD = "btnNew_Click";
			try
			{
				// The base handler prepares the new record first. The waiver combo is then set to
				// its first entry, because the new-record defaults could leave it with no
				// selection.
				base.btnNew_Click(sender,e);
				((ComboBox)cboWaiver).SelectedIndex = 0;
				// Focus goes to txtName, which has tab index 0 and is a required field.
				txtName.Focus();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME,CLASS_METHOD);
				// Errors from the button handlers are shown to the user rather than re-thrown,
				// because the handlers run from UI events.
				Error.Show(ex);
			}
			catch (SqlException sqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, sqlEx));
			}
			catch (Exception sysEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, sysEx));
			}
		}

		/// <summary>
		/// Runs the base edit logic and puts the cursor in the name field. Its error handling
		/// matches btnNew_Click.
		/// </summary>
		protected override void btnEdit_Click(object sender,EventArgs e)
		{
			string CLASS_METHOD="btnEdit_Click";
			
			try
			{	
				base.btnEdit_Click(sender, e);
				txtName.Focus();				
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME,CLASS_METHOD);
				Error.Show(ex);
			}			
			catch (SqlException sqlEx)
			{
				Error.Show(new TortaraException("",CLASS_NAME,CLASS_METHOD,sqlEx));
			}
			catch (System.Exception sysEx)
			{
				Error.Show(new TortaraException("",CLASS_NAME,CLASS_METHOD,sysEx));
			}
		}
		
		/// <summary>
		/// Unlike the other button handlers, this one re-throws its failures as TortaraException
		/// instead of showing them. It reloads only when no validation failure was recorded.
		/// </summary>
		protected override void btnSave_Click(object sender, EventArgs e)
		{
			const string METHOD_NAME = "btnSave_Click";

			try
			{                
				// The position is captured before the save because RetrieveData and BindControls
				// rebuild the data source. The cursor is then put back on the same row index.
				int storedPosition = cm.Position;

				// ValidateDetails is the only code here that sets validationFailed, and the flag
				// is read after this call returns.
				base.btnSave_Click(sender,e);

				// After a failed validation the data is not reloaded, so the user's unsaved edits
				// stay in the detail controls.
				if (validationFailed == false)
				{
					// The reload picks up values the save procedure may have changed, such as the
					// new doctor_id and change_ctr, which are InputOutput parameters.
					RetrieveData();
					// Rebinding also reapplies the waiver colours from the reloaded data.
					BindControls();
					// NeedsRefreshing is set before RefreshScreen, so that refresh acts on the
					// reloaded data.
					NeedsRefreshing = true;
					RefreshScreen();
					cm.Position = storedPosition;
				}
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ex;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception sysEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sysEx);
			}

			finally
			{
				// The flag is reset even when the save throws, so a later save does not skip its
				// refresh.
				validationFailed = false;
			}
		}

		/// <summary>
		/// OnDoseInfoChanged is reached only when the base delete returns without throwing.
		/// </summary>
		protected override void btnDelete_Click(object sender, EventArgs e)
		{
            const string METHOD_NAME = "btnDelete_Click";
			try
			{
				base.btnDelete_Click(sender,e);
				// Other parts of the main form are notified after a doctor is deleted.
				MainSDIForm.OnDoseInfoChanged();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(ex);
			}
			catch (SqlException sqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch (Exception sysEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sysEx));
			}
		}

		/// <summary>
		/// The button's DialogResult is set to None in InitializeComponent, so clicking it does not
		/// close the form as a dialog result. This handler adds only error display to the base
		/// cancel.
		/// </summary>
		protected override void btnCancel_Click(object sender, EventArgs e)
		{
            const string METHOD_NAME = "btnCancel_Click";
			try
			{
				base.btnCancel_Click(sender,e);
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(ex);
			}
			catch (SqlException sqlEx)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,sqlEx));
			}
			catch (System.Exception sysEx)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,sysEx));
			}
		}

		#endregion
		#region "Validation"

		/// <summary>
		/// Adds the waiver/user-account rule and the single-default-doctor rule on top of the base
		/// validation.
		/// </summary>
		protected override bool ValidateDetails()
		{
            // The method is named in the call stack when any of the checks below throw.
            const string METHOD_NAME = "ValidateDetails";
			try
			{
				// The form's own rules run only after the base validation passes.
				bool isValid = base.ValidateDetails();

				if (isValid)
				{
					// A waiver level ID above 1 needs a linked user account. A null SelectedValue
					// means no account is chosen in the combo.
					if (((ComboBox)cboSolsalioUserID).SelectedValue == null && Convert.ToInt32(((ComboBox)cboWaiver).SelectedValue) > 1)
					{
						isValid = false;
						MessageBox.Show("Wavier tracking can only be used for Doctors tied to a solsalio user account", "");
					}

					//Make sure only 1 default doctor
					if (((CheckBox)chkDefault).Checked)
					{
                        // Every other row already marked default is rejected, and the current row
                        // is skipped so that re-saving the existing default is allowed. The
                        // message is shown once for each conflicting row found.
                        foreach (Xceed.Grid.DataRow xrow in (ICollection)grdDetails.DataRows)
						{
							// The current row is matched by reference against each data row. For
							// example, if rows A and C are both marked default while B is being
							// saved as default, two messages appear and the save is rejected.
							if (Convert.ToBoolean(xrow.Cells["default"].Value) && (Xceed.Grid.DataRow)grdDetails.CurrentRow != xrow)
							{
								MessageBox.Show("There may only be one default doctor selected.  Please edit the existing records or unselect Default for this doctor!", "Multiple Default Doctors", System.Windows.Forms.MessageBoxButtons.OK);
								isValid = false;
							}
						}
					}								
				}

				if (isValid == false)
				{
					// The flag tells btnSave_Click to skip its reload. btnSave_Click clears it in
					// its finally block, so it lasts for one save attempt only.
					validationFailed = true;
				}

				// Both rules are checked before returning, so the user can see both messages in
				// one attempt.
				return isValid;
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ex;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception sysEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sysEx);
			}
		}
		#endregion

		private void chkDefault_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void chkIsClinicDoctor_CheckedChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Binds the grid and detail controls, then flags each doctor's remaining Data-2000 waivers
		/// by colour.
		/// </summary>
		public override void BindControls()
		{
			// Re-throws failures, as the load methods do, so callers such as btnSave_Click wrap or
			// report them.
			const string METHOD_NAME="BindControls";

			try
			{
				// The base binding runs first, so the grid rows exist and carry fresh values
				// before the colours are applied. Colours are reapplied on every bind, including
				// the rebind after each save.
				base.BindControls();

				//Colour the waivers remaining cell of doctors tracked for waivers
				foreach (Xceed.Grid.DataRow xrow in (ICollection)grdDetails.DataRows)
				{
                    // A row is coloured only when all three hold: it has a remaining-waiver count,
                    // it is linked to a user account and its waiver level ID is above 0. Null
                    // cells are checked first so that Convert.ToInt32 is never asked to convert
                    // DBNull from the remaining-count cell.
                    if ((xrow.Cells["waivers_remaining"].Value != System.DBNull.Value))
                        if ((xrow.Cells["solsalio_user_id"].Value != System.DBNull.Value) && (Convert.ToInt32(xrow.Cells["data_2000_waiver_level_id"].Value) > 0))
                        {
                            // The cell object is fetched once and reused for all three colour
                            // assignments in whichever branch applies.
                            Cell wavierSubCell = xrow.Cells["waivers_remaining"];
                            // Only level IDs above 1 are coloured, which is the same threshold
                            // ValidateDetails uses when it requires a linked user account. A row
                            // at level 1 passes the outer test but keeps the grid's default
                            // colours.
                            if (Convert.ToInt32(xrow.Cells["data_2000_waiver_level_id"].Value) > 1)
                            {
                                // Reaching this line requires a non-null remaining-waiver cell, so
                                // the conversion does not receive DBNull from it.
                                int waiversRemaining = Convert.ToInt32(xrow.Cells["waivers_remaining"].Value);
                                // Ranges are tested in this order, so a count of 0 to 10 is shaded
                                // gold. Only a negative count reaches the firebrick branch, and
                                // anything above 10 is shaded green. For example, 10 left shows
                                // gold, 11 shows green and -1 shows firebrick.
                                if ((waiversRemaining <= 10) && (waiversRemaining >= 0))
                                {
                                    wavierSubCell.ForeColor = Color.Orange;
                                    wavierSubCell.ForeColor = Color.Black;
                                    wavierSubCell.BackColor = Color.Gold;
                                }
                                else if (waiversRemaining <= 0)
                                {
                                    wavierSubCell.ForeColor = Color.Red;
                                    wavierSubCell.ForeColor = Color.White;
                                    wavierSubCell.BackColor = Color.Firebrick;
                                }
                                else
                                {
                                    // Counts of 11 and above fall through to here, because the
                                    // first branch takes 0 to 10 and the second takes negatives.
                                    wavierSubCell.ForeColor = Color.Green;
                                    wavierSubCell.ForeColor = Color.White;
                                    wavierSubCell.BackColor = Color.ForestGreen;
                                }
                            }
                        }
				}
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ex;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception sysEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sysEx);
			}
		}
		#endregion
	}
}
