/*
 * A form for reassigning or unassigning unit-dose inventory. The user picks a row in the master
 * grid, then a unit (bottle) in the detail grid, and the change is sent to the stored procedure
 * "inv_reassign_unit_dose_p" through the remote data service. Display loads the combos and grids,
 * and RetrieveBottles fetches the inventory through "inv_unit_inventory_retrieve_p".
 * BindMasterGrid binds that data and hooks cm, so that each master move reloads the detail grid.
 * BindDetailGrid hooks cm1, and cm1's position tells the buttons which bottle row to act on. After
 * each change, the button handlers reload the detail grid and raise MainSDIForm.OnInventoryChanged
 * while mbNeedsRefresh is false, so RefreshScreen skips its refetch during that call.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Xceed.Grid;
using Solsalio.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;

namespace Solsalio.Client
{
	internal class ReassignUnits : InventoryTotals, ISolsalioForm
	{
		private Tortara.Framework.Controls.NGroupBox nGroupBox1;
		private Tortara.Framework.Controls.NButton btnUnassign;
		private Tortara.Framework.Controls.NButton btnReassign;
		private Tortara.Framework.Controls.NLabel nLabel1;
		private Tortara.Framework.Controls.NCheckBox chkPatientRxNumber;
		private Tortara.Framework.Controls.NSimpleTextBox txtPatientId;
		private Tortara.Framework.Controls.NJanusCalendar dteExpirationDate;
		private Tortara.Framework.Controls.NJanusCalendar dteDispenseDate;
		private Tortara.Framework.Controls.NLabel lblExpirationDate;
		private Tortara.Framework.Controls.NLabel lblDispenseDate;
		private Tortara.Framework.Controls.NButton btnSearchPatient;
		/// <summary>
		/// Copied from dteExpirationDate on each button click and sent to the stored procedure as a
		/// string.
		/// </summary>
		private System.DateTime mdteExpirationDate;
		/// <summary>
		/// Overwritten only when the dispense picker shows text, so it can keep an older value. The
		/// service calls send null instead of it whenever the picker is empty.
		/// </summary>
		private System.DateTime mdteDispenseDate;
		/// <summary>
		/// Read from cell 9 of the selected detail row and sent as the Rx number on reassign.
		/// </summary>
		private string msRxNumber;
		/// <summary>
		/// Set by the patient search dialog and then by the active-client lookup in
		/// btnReassign_Click. Zero means no valid patient, and it is reset to zero after each
		/// reassign.
		/// </summary>
		private int miPatientId;
		/// <summary>
		/// Replaced on every RetrieveBottles call. Its shelf life presets the new expiration date.
		/// </summary>
		private Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense oInventoryDispense;
		/// <summary>
		/// Currency manager of the detail grid's binding. Its Position indexes grdDetail.DataRows
		/// to find the chosen bottle. It is assigned in BindDetailGrid.
		/// </summary>
		System.Windows.Forms.CurrencyManager cm1;
		System.Data.DataRowView currentRowView1;
		private Tortara.Framework.Controls.NPanel nPanel1;
		/// <summary>
		/// Pushed onto exception call stacks, along with each method's strProcedure name.
		/// </summary>
		private string CLASS_NAME = "ReassignUnits";
		/// <summary>
		/// Index of the master row last chosen through cm_PositionChanged. RetrieveBottles sets it
		/// to -1, and BindMasterGrid and btnReassign_Click move cm back to it.
		/// </summary>
		private int iCurrentRow = -1;		
		/// <summary>
		/// False only while a button handler raises OnInventoryChanged. RefreshScreen requires it
		/// to be true, so a refresh that arrives during that window does not refetch.
		/// </summary>
		private bool mbNeedsRefresh = true;

		/// <summary>
		/// Constructor
		/// </summary>
		public ReassignUnits()
		{			
			// Builds only the designer controls. Data and permissions are loaded later by Display.
			InitializeComponent();
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.nGroupBox1 = new Tortara.Framework.Controls.NGroupBox();
			this.btnSearchPatient = new Tortara.Framework.Controls.NButton();
			this.dteExpirationDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.dteDispenseDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.lblExpirationDate = new Tortara.Framework.Controls.NLabel();
			this.lblDispenseDate = new Tortara.Framework.Controls.NLabel();
			this.txtPatientId = new Tortara.Framework.Controls.NSimpleTextBox();
			this.chkPatientRxNumber = new Tortara.Framework.Controls.NCheckBox();
			this.nLabel1 = new Tortara.Framework.Controls.NLabel();
			this.btnReassign = new Tortara.Framework.Controls.NButton();
			this.btnUnassign = new Tortara.Framework.Controls.NButton();
			this.nPanel1 = new Tortara.Framework.Controls.NPanel();
			((System.ComponentModel.ISupportInitialize)(this.dsInventoryBottle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.InventoryBottleDetails)).BeginInit();
			this.pnlTop.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.pnlDetails.SuspendLayout();
			this.pnlGrids.SuspendLayout();
			this.pnlDetailGrid.SuspendLayout();
			this.pnlMasterGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdMaster)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
			this.grpMaster.SuspendLayout();
			this.pnlMasterFooter.SuspendLayout();
			this.pnlDetailFooter.SuspendLayout();
			this.grpDetails.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.nGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnDoseLabel
			// 
			this.btnDoseLabel.Location = new System.Drawing.Point(693, 2);
			this.btnDoseLabel.Visible = false;
			// 
			// lblTopDoseType
			// 
			this.lblTopDoseType.Location = new System.Drawing.Point(528, 6);
			this.lblTopDoseType.Size = new System.Drawing.Size(64, 14);
			// 
			// lblTopDrugType
			// 
			this.lblTopDrugType.Size = new System.Drawing.Size(64, 14);
			// 
			// cboUnitInventoryType
			// 
			this.cboUnitInventoryType.Location = new System.Drawing.Point(114, 2);
			// 
			// lblUnitType
			// 
			this.lblUnitType.Location = new System.Drawing.Point(13, 5);
			this.lblUnitType.Size = new System.Drawing.Size(95, 14);
			this.lblUnitType.Text = "Select Unit Type:";
			// 
			// pnlDetails
			// 
			this.pnlDetails.Controls.Add(this.nGroupBox1);
			this.pnlDetails.Location = new System.Drawing.Point(8, 382);
			this.pnlDetails.Size = new System.Drawing.Size(768, 70);
			// 
			// pnlGrids
			// 
			this.pnlGrids.Size = new System.Drawing.Size(768, 344);
			this.pnlGrids.TabStop = true;
			// 
			// pnlDetailGrid
			// 
			this.pnlDetailGrid.Controls.Add(this.nPanel1);
			this.pnlDetailGrid.Size = new System.Drawing.Size(768, 193);
			this.pnlDetailGrid.TabStop = true;
			this.pnlDetailGrid.Controls.SetChildIndex(this.nPanel1, 0);
			this.pnlDetailGrid.Controls.SetChildIndex(this.grpDetails, 0);
			// 
			// grdMaster
			// 
			this.grdMaster.FixedColumnSplitter.Visible = false;
			this.grdMaster.RowSelectorPane.Visible = false;
			this.grdMaster.TabIndex = 4;
			// 
			// grdDetail
			// 
			this.grdDetail.FixedColumnSplitter.Visible = false;
			this.grdDetail.RowSelectorPane.Visible = false;
			this.grdDetail.Size = new System.Drawing.Size(762, 144);
			this.grdDetail.TabIndex = 5;
			// 
			// btnClose
			// 
			this.btnClose.TabIndex = 13;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(0, 4);
			this.btnSave.TabIndex = 11;
			this.btnSave.TabStop = false;
			this.btnSave.Text = "Open Bulk";
			// 
			// pnlDetailFooter
			// 
			this.pnlDetailFooter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlDetailFooter.Location = new System.Drawing.Point(3, 160);
			this.pnlDetailFooter.Size = new System.Drawing.Size(762, 20);
			this.pnlDetailFooter.Visible = false;
			// 
			// lblDetailFooter
			// 
			this.lblDetailFooter.Location = new System.Drawing.Point(0, 4);
			this.lblDetailFooter.Size = new System.Drawing.Size(742, 16);
			// 
			// grpDetails
			// 
			this.grpDetails.Size = new System.Drawing.Size(768, 183);
			// 
			// nGroupBox1
			// 
			this.nGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.nGroupBox1.AssociatedLabel = null;
			this.nGroupBox1.CanGrowHorizontally = false;
			this.nGroupBox1.CanGrowVertically = false;
			this.nGroupBox1.Controls.Add(this.btnSearchPatient);
			this.nGroupBox1.Controls.Add(this.dteExpirationDate);
			this.nGroupBox1.Controls.Add(this.dteDispenseDate);
			this.nGroupBox1.Controls.Add(this.lblExpirationDate);
			this.nGroupBox1.Controls.Add(this.lblDispenseDate);
			this.nGroupBox1.Controls.Add(this.txtPatientId);
			this.nGroupBox1.Controls.Add(this.chkPatientRxNumber);
			this.nGroupBox1.Controls.Add(this.nLabel1);
			this.nGroupBox1.Controls.Add(this.btnReassign);
			this.nGroupBox1.Controls.Add(this.btnUnassign);
			this.nGroupBox1.FixedHeight = 0;
			this.nGroupBox1.FixedWidth = 0;
			this.nGroupBox1.HeightFactor = 1;
			this.nGroupBox1.Location = new System.Drawing.Point(5, 1);
			this.nGroupBox1.Name = "nGroupBox1";
			this.nGroupBox1.Required = false;
			this.nGroupBox1.Size = new System.Drawing.Size(756, 63);
			this.nGroupBox1.TabIndex = 1;
			this.nGroupBox1.TabStop = false;
			this.nGroupBox1.WidthFactor = 1;
			// 
			// btnSearchPatient
			// 
			this.btnSearchPatient.AssociatedLabel = null;
			this.btnSearchPatient.AssociatedMenuName = null;
			this.btnSearchPatient.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
			this.btnSearchPatient.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSearchPatient.Location = new System.Drawing.Point(300, 12);
			this.btnSearchPatient.Name = "btnSearchPatient";
			this.btnSearchPatient.Required = false;
			this.btnSearchPatient.Size = new System.Drawing.Size(25, 20);
			this.btnSearchPatient.TabIndex = 7;
			this.btnSearchPatient.Text = "...";
			this.btnSearchPatient.UseVisualStyleBackColor = true;
			this.btnSearchPatient.Click += new System.EventHandler(this.btnSearchPatient_Click);
			// 
			// dteExpirationDate
			// 
			this.dteExpirationDate.AssociatedLabel = null;
			this.dteExpirationDate.BindableValue = ((object)(new System.DateTime(2006, 1, 16, 0, 0, 0, 0)));
			this.dteExpirationDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteExpirationDate.DropDownCalendar.Name = "";
			this.dteExpirationDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteExpirationDate.DropDownCalendar.TabIndex = 0;
			this.dteExpirationDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownList;
			this.dteExpirationDate.IsDirty = false;
			this.dteExpirationDate.Location = new System.Drawing.Point(500, 37);
			this.dteExpirationDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteExpirationDate.Name = "dteExpirationDate";
			this.dteExpirationDate.Nullable = true;
			this.dteExpirationDate.NullButtonText = "Clear";
			this.dteExpirationDate.Required = false;
			this.dteExpirationDate.ShowNullButton = true;
			this.dteExpirationDate.Size = new System.Drawing.Size(111, 20);
			this.dteExpirationDate.TabIndex = 10;
			this.dteExpirationDate.Value = ((System.DateTime)(new System.DateTime(2006, 1, 16, 0, 0, 0, 0)));
			// 
			// dteDispenseDate
			// 
			this.dteDispenseDate.AssociatedLabel = null;
			this.dteDispenseDate.BindableValue = ((object)(new System.DateTime(2006, 1, 16, 0, 0, 0, 0)));
			this.dteDispenseDate.DropDownCalendar.Location = new System.Drawing.Point(15, 35);
			this.dteDispenseDate.DropDownCalendar.Name = "";
			this.dteDispenseDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteDispenseDate.DropDownCalendar.TabIndex = 0;
			this.dteDispenseDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownList;
			this.dteDispenseDate.IsDirty = false;
			this.dteDispenseDate.Location = new System.Drawing.Point(500, 13);
			this.dteDispenseDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteDispenseDate.Name = "dteDispenseDate";
			this.dteDispenseDate.Nullable = true;
			this.dteDispenseDate.NullButtonText = "Clear";
			this.dteDispenseDate.Required = false;
			this.dteDispenseDate.ShowNullButton = true;
			this.dteDispenseDate.Size = new System.Drawing.Size(111, 20);
			this.dteDispenseDate.TabIndex = 9;
			this.dteDispenseDate.Value = ((System.DateTime)(new System.DateTime(2006, 1, 16, 0, 0, 0, 0)));
			// 
			// lblExpirationDate
			// 
			this.lblExpirationDate.AssociatedLabel = null;
			this.lblExpirationDate.IsDataLabel = false;
			this.lblExpirationDate.Location = new System.Drawing.Point(360, 42);
			this.lblExpirationDate.Name = "lblExpirationDate";
			this.lblExpirationDate.Required = false;
			this.lblExpirationDate.Size = new System.Drawing.Size(120, 15);
			this.lblExpirationDate.TabIndex = 20;
			this.lblExpirationDate.Text = "New Expiration Date :";
			// 
			// lblDispenseDate
			// 
			this.lblDispenseDate.AssociatedLabel = null;
			this.lblDispenseDate.IsDataLabel = false;
			this.lblDispenseDate.Location = new System.Drawing.Point(360, 16);
			this.lblDispenseDate.Name = "lblDispenseDate";
			this.lblDispenseDate.Required = false;
			this.lblDispenseDate.Size = new System.Drawing.Size(120, 15);
			this.lblDispenseDate.TabIndex = 25;
			this.lblDispenseDate.Text = "New Dispense Date :";
			// 
			// txtPatientId
			// 
			this.txtPatientId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPatientId.AssociatedLabel = null;
			this.txtPatientId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtPatientId.HiddenText = "";
			this.txtPatientId.IsDirty = false;
			this.txtPatientId.Location = new System.Drawing.Point(190, 12);
			this.txtPatientId.Name = "txtPatientId";
			this.txtPatientId.Required = false;
			this.txtPatientId.ShowCutCopyPasteContextMenu = false;
			this.txtPatientId.Size = new System.Drawing.Size(111, 20);
			this.txtPatientId.TabIndex = 5;
			this.txtPatientId.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.UpperCharacter;
			this.txtPatientId.UnderlineYOffset = 0;
			// 
			// chkPatientRxNumber
			// 
			this.chkPatientRxNumber.AssociatedLabel = null;
			this.chkPatientRxNumber.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkPatientRxNumber.IsDirty = false;
			this.chkPatientRxNumber.Location = new System.Drawing.Point(9, 41);
			this.chkPatientRxNumber.Name = "chkPatientRxNumber";
			this.chkPatientRxNumber.Required = false;
			this.chkPatientRxNumber.Size = new System.Drawing.Size(195, 15);
			this.chkPatientRxNumber.TabIndex = 7;
			this.chkPatientRxNumber.Text = "Include Patient\'s Rx Number :";
			this.chkPatientRxNumber.UseVisualStyleBackColor = true;
			// 
			// nLabel1
			// 
			this.nLabel1.AssociatedLabel = null;
			this.nLabel1.IsDataLabel = false;
			this.nLabel1.Location = new System.Drawing.Point(6, 15);
			this.nLabel1.Name = "nLabel1";
			this.nLabel1.Required = false;
			this.nLabel1.Size = new System.Drawing.Size(180, 15);
			this.nLabel1.TabIndex = 25;
			this.nLabel1.Text = "Re-assign Unit Dose to Patient ID:";
			// 
			// btnReassign
			// 
			this.btnReassign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnReassign.AssociatedLabel = null;
			this.btnReassign.AssociatedMenuName = null;
			this.btnReassign.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
			this.btnReassign.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnReassign.Location = new System.Drawing.Point(650, 36);
			this.btnReassign.Name = "btnReassign";
			this.btnReassign.Required = false;
			this.btnReassign.Size = new System.Drawing.Size(95, 23);
			this.btnReassign.TabIndex = 11;
			this.btnReassign.Text = " &Re-assign Unit";
			this.btnReassign.UseVisualStyleBackColor = true;
			this.btnReassign.Click += new System.EventHandler(this.btnReassign_Click);
			// 
			// btnUnassign
			// 
			this.btnUnassign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUnassign.AssociatedLabel = null;
			this.btnUnassign.AssociatedMenuName = null;
			this.btnUnassign.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
			this.btnUnassign.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnUnassign.Location = new System.Drawing.Point(650, 11);
			this.btnUnassign.Name = "btnUnassign";
			this.btnUnassign.Required = false;
			this.btnUnassign.Size = new System.Drawing.Size(95, 23);
			this.btnUnassign.TabIndex = 10;
			this.btnUnassign.Text = " &Un-assign Unit";
			this.btnUnassign.UseVisualStyleBackColor = true;
			this.btnUnassign.Click += new System.EventHandler(this.btnUnassign_Click);
			// 
			// nPanel1
			// 
			this.nPanel1.AssociatedLabel = null;
			this.nPanel1.BackColor = System.Drawing.Color.Transparent;
			this.nPanel1.CanGrowHorizontally = false;
			this.nPanel1.CanGrowVertically = false;
			this.nPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.nPanel1.FixedHeight = 0;
			this.nPanel1.FixedWidth = 0;
			this.nPanel1.HeightFactor = 1;
			this.nPanel1.Location = new System.Drawing.Point(0, 183);
			this.nPanel1.Name = "nPanel1";
			this.nPanel1.Required = false;
			this.nPanel1.Size = new System.Drawing.Size(768, 10);
			this.nPanel1.TabIndex = 3;
			this.nPanel1.WidthFactor = 1;
			// 
			// ReassignUnits
			// 
			this.Name = "ReassignUnits";
			((System.ComponentModel.ISupportInitialize)(this.dsInventoryBottle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.InventoryBottleDetails)).EndInit();
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.pnlBottom.ResumeLayout(false);
			this.pnlDetails.ResumeLayout(false);
			this.pnlGrids.ResumeLayout(false);
			this.pnlDetailGrid.ResumeLayout(false);
			this.pnlMasterGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdMaster)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
			this.grpMaster.ResumeLayout(false);
			this.pnlMasterFooter.ResumeLayout(false);
			this.pnlDetailFooter.ResumeLayout(false);
			this.grpDetails.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.nGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Unassigns the detail unit at cm1.Position by sending patient id 0 and an empty Rx number
		/// through UnassignUnitDose, then reloads the detail grid for the same master row.
		/// </summary>
		private void btnUnassign_Click(object sender, System.EventArgs e)
		{
			string strProcedure = "btnUnassign_Click";
			try
			{
				// Validation shows its own messages. The selection count check means cm1.Position
				// is used only when a detail row is selected.
				if ( ValidateReassignUnitDose() && grdDetail.SelectedRows.Count > 0 )
				{
					// The bottle id is read as text from cell 1 and parsed. A non-numeric value
					// throws, and the last catch block reports it.
					long lBottleId = long.Parse(grdDetail.DataRows[cm1.Position].Cells[1].Value.ToString());
					mdteExpirationDate = dteExpirationDate.Value;
					// The dispense picker is nullable and Display clears it, so its Value is taken
					// only when text is shown.
					if ( dteDispenseDate.Text.Length > 0 )
					{
						mdteDispenseDate = dteDispenseDate.Value;
					}
					// The dates are formatted with DateTime.ToString, which uses the current
					// culture. The third argument is the Rx number parameter.
					UnassignUnitDose(lBottleId, 0, "", mdteExpirationDate.ToString(), mdteDispenseDate.ToString());
					//Retrieve Unit Detail Grid
					if ( cm != null && cm.Position >= 0 )
					{
						// Reloads the detail rows for the current master row, driven by its
						// current_amount column.
						currentRowView = (DataRowView)cm.Current;
						RetrieveDetailBottles(Convert.ToDouble(currentRowView["current_amount"]));
					}
					// Both flags are false during OnInventoryChanged, so this form does not
					// refetch while other forms react. mbNeedsRefresh is then restored so later
					// refreshes work.
					mbNeedsRefresh = false;
					NeedsInventoryRefresh = false;
					MainSDIForm.OnInventoryChanged();
					mbNeedsRefresh = true;
					
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException netEx)
			{
				// As an event handler, this method shows errors instead of rethrowing them.
				// Framework exceptions get this method added to their call stack, and other
				// exceptions are wrapped.
				netEx.CallStack.Push(CLASS_NAME, strProcedure);
				Tortara.Framework.Common.Error.Show(netEx);
			}
			catch(SqlException sqlEx)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",CLASS_NAME, strProcedure, sqlEx));
			}
			catch(Exception Ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",CLASS_NAME, strProcedure, Ex));
			}
		}
		/// <summary>
		/// To Retrieve PatientId from Patient Search
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSearchPatient_Click(object sender, System.EventArgs e)
		{
			string strProcedure = "btnSearchPatient_Click";
			try
			{
				// The search dialog returns an internal patient id. Only a positive id counts as a
				// choice, so cancelling leaves the text box unchanged.
				PatientSearch oPatientSearch = new PatientSearch(SdiParent);
				miPatientId = oPatientSearch.Display();
				if ( miPatientId > 0 )
				{
					long lngPatientID = miPatientId;
					// The text box holds the display id, not the internal id. btnReassign_Click
					// resolves it back with GetActiveClientIdActual.
					string strDisplayID = Solsalio.Common.Common.GetClientDisplayId(SdiParent.Server, lngPatientID);
					txtPatientId.Text = strDisplayID.ToString();
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, strProcedure);
				Tortara.Framework.Common.Error.Show(netEx);
			}
			catch(SqlException sqlEx)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",CLASS_NAME, strProcedure, sqlEx));
			}
			catch(Exception Ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",CLASS_NAME, strProcedure, Ex));
			}
		}

		/// <summary>
		/// Reassigns the selected detail unit to the patient typed in txtPatientId, keeping the
		/// unit's Rx number from cell 9.
		/// </summary>
		private void btnReassign_Click(object sender, System.EventArgs e)
		{
			string strProcedure = "btnReassign_Click";
			try
			{
				if ( ValidateReassignUnitDose() )
				{
					mdteExpirationDate = dteExpirationDate.Value;
					if ( dteDispenseDate.Text.Length > 0 )
					{
						mdteDispenseDate = dteDispenseDate.Value;
					}
					// Looks up the typed display id among active clients. A result of 0 means no
					// active match, and the user is told before any change is made.
					miPatientId = Convert.ToInt32(Solsalio.Common.Common.GetActiveClientIdActual(MainSDIForm.Server, txtPatientId.Text, false).ToString());
					if ( miPatientId == 0 )
					{
						System.Windows.Forms.MessageBox.Show("Please Enter a valid PatientID and try again", "Invalid PatientID");
						return;
					}

					// With no detail row selected, nothing is sent and no message is shown.
					if( grdDetail.SelectedRows.Count > 0 )
					{
						long lBottleId = long.Parse(grdDetail.DataRows[cm1.Position].Cells[1].Value.ToString());
						msRxNumber = grdDetail.DataRows[cm1.Position].Cells[9].Value.ToString();
						ReassignUnitDose(lBottleId, miPatientId, mdteExpirationDate.ToString(),mdteDispenseDate.ToString(),msRxNumber);
						// Cleared so that a stale patient id is not carried into the next action.
						miPatientId = 0;
						//Retrieve Unit Detail Grid
						if ( cm != null && cm.Position >= 0 )
						{
							// Moves the master grid back to the row remembered by
							// cm_PositionChanged before reloading its details. For example, with
							// row 2 chosen, iCurrentRow is 2 and cm.Position is set to 2.
							cm.Position = iCurrentRow;
							currentRowView = (DataRowView)cm.Current;
							RetrieveDetailBottles(Convert.ToDouble(currentRowView["current_amount"]));
						}
						mbNeedsRefresh = false;
						NeedsInventoryRefresh = false;
						MainSDIForm.OnInventoryChanged();
						mbNeedsRefresh = true;
						
					}

				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, strProcedure);
				Tortara.Framework.Common.Error.Show(netEx);
			}
			catch(SqlException sqlEx)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",CLASS_NAME, strProcedure, sqlEx));
			}
			catch(Exception Ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",CLASS_NAME, strProcedure, Ex));
			}
		}
		/// <summary>
		/// Execute Stored procedure to Reassign Unit Inventory
		/// </summary>
		/// <param name="plBottleId"></param>
		/// <param name="piReassignPatientId"></param>
		/// <param name="pdteExpirationDate"></param>
		/// <param name="pdteDispenseDate"></param>
		/// <param name="psRxNumber"></param>
		/// <exception cref="Tortara.Framework.ExceptionManagement.TortaraException"></exception>
		private void ReassignUnitDose(long plBottleId, int piReassignPatientId, string pdteExpirationDate, string pdteDispenseDate, string psRxNumber)
		{
			string strProcedure = "ReassignUnitDose";
			string psComments = "";
			int errorcode = 0;
            int piTransId = 0;
            
            try
			{
				// Validation runs again here, so its messages can also come from this call.
				if( ValidateReassignUnitDose() )
				{
				
					// The wait cursor is reset in the finally block, even when the call throws.
					Cursor = Cursors.WaitCursor;
					if ( dteDispenseDate.Text.Length > 0 )
					{
						// GetOutputParameterValues gets the procedure name and 11 values in
						// parameter order. Result[10] is the 11th, the errorcode slot, and is read
						// back as the outcome. Task.Run(...).Result blocks the UI thread until the
						// service returns.
						errorcode = Convert.ToInt32(System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetOutputParameterValues("inv_reassign_unit_dose_p", plBottleId, piReassignPatientId, pdteExpirationDate, pdteDispenseDate, psRxNumber, MainSDIForm.appObject.UserID, psComments, MainSDIForm.appObject.MachineName, cboSiteFilter.SelectedValue, piTransId, errorcode)).Result[10].Value);
					}
					else
					{
						// In this branch the site is converted to int first and the dispense date
						// is sent as null. The other branch passes SelectedValue unchanged.
						int site = Convert.ToInt32(cboSiteFilter.SelectedValue);
						errorcode = Convert.ToInt32(System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetOutputParameterValues("inv_reassign_unit_dose_p", plBottleId, piReassignPatientId, pdteExpirationDate, null, psRxNumber, MainSDIForm.appObject.UserID, psComments, MainSDIForm.appObject.MachineName, site, piTransId, errorcode)).Result[10].Value);
					}
				}

				// A negative code only shows a message and does not throw, so callers still reload
				// the grids and raise OnInventoryChanged.
				if(errorcode<0)
				{
					System.Windows.Forms.MessageBox.Show("Re-assing Unit Failed. Please close the form and try again","Application Message");
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, strProcedure);
				// Exceptions are rethrown to the click handler, which shows them.
				throw netEx;
			}
			catch(SqlException sqlEx)
			{
				throw new TortaraException("",CLASS_NAME, strProcedure, sqlEx);
			}
			catch(Exception Ex)
			{
				throw new TortaraException("",CLASS_NAME, strProcedure, Ex);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}
		/// <summary>
		/// Execute Stored Procedure to Un-assign unit from Patient Account
		/// </summary>
		/// <param name="plBottleId"></param>
		/// <param name="piReassignPatientId"></param>
		/// <param name="psRxNumber"></param>
		/// <param name="pdteExpirationDate"></param>
		/// <param name="pdteDispenseDate"></param>
		/// <exception cref="Tortara.Framework.ExceptionManagement.TortaraException"></exception>
		private void UnassignUnitDose(long plBottleId, int piReassignPatientId, string psRxNumber, string pdteExpirationDate, string pdteDispenseDate)
		{
			string strProcedure = "UnassignUnitDose";
			string psComments = "";
			int errorcode = 0;
            int piTransId = 0;
            
            try
			{
				if( ValidateReassignUnitDose() )
				{
					Cursor = Cursors.WaitCursor;
					if ( dteDispenseDate.Text.Length > 0 )
					{
						// Result[10] is the errorcode output, the 11th value passed. Negative
						// means failure.
						errorcode = Convert.ToInt32(System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetOutputParameterValues("inv_reassign_unit_dose_p", plBottleId, piReassignPatientId, pdteExpirationDate, pdteDispenseDate, psRxNumber, MainSDIForm.appObject.UserID, psComments, MainSDIForm.appObject.MachineName, cboSiteFilter.SelectedValue, piTransId, errorcode)).Result[10].Value);
					}
					else
					{
						int site = Convert.ToInt32(cboSiteFilter.SelectedValue);
						errorcode = Convert.ToInt32(System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetOutputParameterValues("inv_reassign_unit_dose_p", plBottleId, piReassignPatientId, pdteExpirationDate, null, psRxNumber, MainSDIForm.appObject.UserID, psComments, MainSDIForm.appObject.MachineName, site, piTransId, errorcode)).Result[10].Value);
					}
					// The failure check sits inside the validation branch, and errorcode stays 0
					// when validation fails.
					if(errorcode<0)
					{
						System.Windows.Forms.MessageBox.Show("Un-assign Unit Failed. Please close the form and try again","Application Message");
					}

				} 

			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, strProcedure);
				throw netEx;
			}
			catch(SqlException sqlEx)
			{
				throw new TortaraException("",CLASS_NAME, strProcedure, sqlEx);
			}
			catch(Exception Ex)
			{
				throw new TortaraException("",CLASS_NAME, strProcedure, Ex);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}
		/// <summary>
		/// Funtion to validate Re-assign Unit Dose
		/// </summary>
		/// <returns></returns>
		/// <exception cref="TortaraException"></exception>
		private bool ValidateReassignUnitDose()
		{
			string strProcedure = "ValidateReassignUnitDose";
			try
			{
				// A missing selection is an error only when the detail grid has rows, so an empty
				// detail grid passes this check.
				if(grdDetail.SelectedRows.Count == 0 && grdDetail.DataRows.Count > 0)
				{
					System.Windows.Forms.MessageBox.Show("You must select the Unit Dose from the list of Detail grid to Reassign/Unasssign Unit Inventory. ","Application Message");
					return false;
				}
				// An empty master grid always fails, whatever the detail grid holds.
				if(grdMaster.DataRows.Count == 0)
				{
					System.Windows.Forms.MessageBox.Show("There are no units available first add units to inventory from bulk and try again.","Application Message");
					return false;
				}
				return true;
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, strProcedure);
				throw netEx;
			}
			catch(SqlException sqlEx)
			{
				throw new TortaraException("",CLASS_NAME, strProcedure, sqlEx);
			}
			catch(Exception Ex)
			{
				throw new TortaraException("",CLASS_NAME, strProcedure, Ex);
			}
		}

		private void cm1_PositionChanged(object sender, System.EventArgs e)
		{
			string strProcedure = "cm1_PositionChanged()";
			try
			{
				// Position is checked against the row count before indexing DataRows, so -1 or an
				// out-of-range position is ignored.
				if ( cm1.Position >= 0 && grdDetail.DataRows.Count > 0 && cm1.Position < grdDetail.DataRows.Count )
				{
					// Keeps the detail grid's selection in step with cm1, which the buttons use to
					// pick the bottle.
					grdDetail.SelectedRows.Add(grdDetail.DataRows[cm1.Position]);
					if ( cm1 != null && cm1.Position >= 0 )
					{
						currentRowView1 = (DataRowView)cm1.Current;
					}
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, strProcedure);
				Tortara.Framework.Common.Error.Show(netEx);
			}
			catch(SqlException sqlEx)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",CLASS_NAME, strProcedure, sqlEx));
			}
			catch(Exception Ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",CLASS_NAME, strProcedure, Ex));
			}
		}

		/// <summary>
		/// Rebinds the master grid to the first table of dsInventoryBottle, applies column
		/// settings, picks a row and loads that row's details.
		/// </summary>
		protected override void BindMasterGrid()
		{
			string strProcedure = "BindMasterGrid()";
			try
			{
				// BeginInit and EndInit wrap the rebinding and column changes so the grid applies
				// them together.
				grdMaster.BeginInit();
				grdMaster.DataBindings.Clear();
				grdMaster.AllowCellNavigation = false;
				grdMaster.DataSource = dsInventoryBottle.Tables[0];

				// Entry i of masterColumnInfo sets visibility, title and display order for grid
				// column i, so the two must line up by index.
				for ( int i = 0; i < masterColumnInfo.Length; i++ )
				{
					grdMaster.Columns[i].Visible = masterColumnInfo[i].columnVisible;
					grdMaster.Columns[i].Title = masterColumnInfo[i].columnLabel;
					grdMaster.Columns[i].VisibleIndex = masterColumnInfo[i].columnDisplayIndex;
				}

				

				grdMaster.EndInit();
				Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(masterColumnInfo, grdMaster);

				// Takes the currency manager for the newly bound table and subscribes the master
				// position handler.
				cm = (CurrencyManager)this.BindingContext[dsInventoryBottle.Tables[0]];
				cm.PositionChanged += new EventHandler(cm_PositionChanged);
				if ( grdMaster.DataRows.Count > 0 )
				{
					grdMaster.SelectedRows.Clear();
					// Restores the remembered row when there is one. After a fresh
					// RetrieveBottles, iCurrentRow is -1, so the else branch selects the row at
					// cm.Position.
					if ( iCurrentRow > -1 && cm.Position >= 0 )
					{
						cm.Position = iCurrentRow;
						grdMaster.SelectedRows.Add(grdMaster.DataRows[iCurrentRow]);						
					}
					else
					{
						grdMaster.SelectedRows.Add(grdMaster.DataRows[cm.Position]);
						if ( cm.Position >= 0 && grdMaster.DataRows.Count > 0 && cm.Position < grdMaster.DataRows.Count )
						{
							grdMaster.SelectedRows.Add(grdMaster.DataRows[cm.Position]);
						}
					}
			
					if ( cm != null && cm.Position >= 0 )
					{
						// Loads the detail bottles for whichever master row ended up current.
						currentRowView = (DataRowView)cm.Current;
						RetrieveDetailBottles(Convert.ToDouble(currentRowView["current_amount"]));
					}
				}
			
				else if ( grdDetail.DataRows.Count > 0 )
				{
					// With no master rows, leftover detail rows are cleared.
					grdDetail.DataRows.Clear();
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, strProcedure);
				throw netEx;
			}
			catch(SqlException sqlEx)
			{
				throw new TortaraException("",CLASS_NAME, strProcedure, sqlEx);
			}
			catch(Exception Ex)
			{
				throw new TortaraException("",CLASS_NAME, strProcedure, Ex);
			}
		}

		/// <summary>
		/// PositionChanged event for Master grid control
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">contains EventArgs data</param>
		protected override void cm_PositionChanged(object sender, System.EventArgs e)
		{
			string strProcedure = "cm_PositionChanged";

			try
			{
				// if there are data in the table
				if ( cm.Position >= 0 && grdMaster.DataRows.Count > 0 && cm.Position < grdMaster.DataRows.Count )
				{
					// Clears first so that only one master row stays selected.
					grdMaster.SelectedRows.Clear();
					grdMaster.SelectedRows.Add(grdMaster.DataRows[cm.Position]);
					currentRowView = (System.Data.DataRowView)cm.Current;
					// Remembered so BindMasterGrid and btnReassign_Click can return to this row
					// later.
					iCurrentRow = cm.Position;
					RetrieveDetailBottles(Convert.ToDouble(currentRowView["current_amount"]));
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, strProcedure);
				Tortara.Framework.Common.Error.Show(netEx);
			}
			catch(SqlException sqlEx)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",CLASS_NAME, strProcedure, sqlEx));
			}
			catch(Exception Ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",CLASS_NAME, strProcedure, Ex));
			}
		}
		protected override void BindDetailGrid()
		{
			string strProcedure = "BindDetailGrid";
			
			try
			{
				// The base class binds the grid. The currency manager is looked up afterwards,
				// using the same DataSource and DataMember pair.
				base.BindDetailGrid();
				cm1 = (CurrencyManager)this.BindingContext[grdDetail.DataSource, grdDetail.DataMember];
				cm1.PositionChanged += new EventHandler(cm1_PositionChanged);
				if ( grdDetail.DataRows.Count > 0 )
				{
					grdDetail.SelectedRows.Clear();
					// Selects the detail row at cm1's position right after binding, so the buttons
					// have a row to act on.
					grdDetail.SelectedRows.Add(grdDetail.DataRows[cm1.Position]);
				}
				
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, strProcedure);
				throw netEx;
			}
			catch(SqlException sqlEx)
			{
				throw new TortaraException("",CLASS_NAME, strProcedure, sqlEx);
			}
			catch(Exception Ex)
			{
				throw new TortaraException("",CLASS_NAME, strProcedure, Ex);
			}
		}

		public override void Display(params string[] arguments)
		{
			string strProcedure = "RetrieveBottles";
			
			try
			{
				// Cast to MainForm because the rest of the form reads appObject and Server from
				// it.
				MainSDIForm = (MainForm)SdiParent;
				ctCodeTables = MainSDIForm.appObject.CodeTables;
				// Clears the dispense date, so the null-date branch of the service calls is used
				// until the user picks a date.
				dteDispenseDate.BindableValue = DBNull.Value;
				IsInventoryAware = true;
				oInventoryDispense = new Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense();

				// Order matters. Combos are filled before RetrieveBottles reads their
				// SelectedValue, and the grids are set up before they are bound.
				LoadListsAndCombos();
				InitMasterGrid();
				InitDetailGrid();


				RetrieveBottles();
				// Reassign is enabled only with add, edit and delete screen permission all
				// granted. Unassign is not changed here.
				if(MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, this.SecurityObjectID) &&
					MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, this.SecurityObjectID) &&
					MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, this.SecurityObjectID))
				{
					btnReassign.Enabled = true;
				}
				else
				{
					btnReassign.Enabled = false;
				}

				Show();
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, strProcedure);
				throw netEx;
			}
			catch(SqlException sqlEx)
			{
				throw new TortaraException("",CLASS_NAME, strProcedure, sqlEx);
			}
			catch(Exception Ex)
			{
				throw new TortaraException("",CLASS_NAME, strProcedure, Ex);
			}
		}

		/// <summary>
		/// This procedure Retrieves Unit Inventory Medication
		/// </summary>
		/// <exception cref="Tortara.Framework.ExceptionManagement.TortaraException">Thrown when error occurs during search.</exception>
		protected override void RetrieveBottles()
		{
			string strProcedure = "RetrieveBottles";
			
			try
			{
				// Does nothing while bLoading is set.
				if ( !bLoading )
				{
					System.Collections.ArrayList arrayParameters = new System.Collections.ArrayList();

					// The drug type, dose type, unit type and site filters come from the combos'
					// current values and are sent as int parameters.
					arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@drug_type_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, cboDrugType.SelectedValue));
					arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@dose_type_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, cboDoseType.SelectedValue));
					arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@unit_type_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, cboUnitInventoryType.SelectedValue));
					arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@site_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, cboSiteFilter.SelectedValue));

					dsInventoryBottle = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("inv_unit_inventory_retrieve_p",false,arrayParameters)).Result;
					// Reset so BindMasterGrid does not restore an index that belonged to the
					// previous data.
					iCurrentRow = -1;

					BindMasterGrid();
					// Clears the patient inputs left over from the previous selection.
					txtPatientId.Text = "";
					chkPatientRxNumber.Checked = false;
					int iDrugType = Convert.ToInt32(cboDrugType.SelectedValue.ToString());
					int iDoseType = Convert.ToInt32(cboDoseType.SelectedValue.ToString());
					// Gets dispense settings for the chosen drug and dose type. Its shelf life
					// sets the default expiration date.
					oInventoryDispense = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.InventoryDispense.InventoryDispenseServiceWrapper.GetInventoryDispense(iDrugType, iDoseType)).Result;
					DateTime oExpirationDate = MainSDIForm.CurrentDate;
					int iShelfLife = oInventoryDispense.iShelfLife;
					// Expiration defaults to the main form's current date plus the shelf life in
					// days. For example, a shelf life of 30 gives a date 30 days after
					// CurrentDate.
					dteExpirationDate.Value = oExpirationDate.AddDays(iShelfLife);
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, strProcedure);
				throw netEx;
			}
			catch(SqlException sqlEx)
			{
				throw new TortaraException("",CLASS_NAME, strProcedure, sqlEx);
			}
			catch(Exception Ex)
			{
				throw new TortaraException("",CLASS_NAME, strProcedure, Ex);
			}
		}
		/// <summary>
		/// This procedure overrides the ISolsalioForm declaration.
		/// When a form area is reopened from the Main Navigation, it checks NeedsInventoryRefresh
		/// to VERIFY whether the site list and the unit inventory need to be fetched again.
		/// The Display procedure is NOT used because it would create a new instance of the Form,
		///  and hence lose your current-place.
		/// This procedure is called from RefreshDataForActiveForm in the Main Form
		/// </summary>
		/// <exception cref="Tortara.Framework.ExceptionManagement.TortaraException">Thrown when error occurs during search.</exception>
		public override void RefreshScreen()
		{
			string strProcedure = "RefreshScreen";
			
			try
			{
				// Refetches only when the inventory is marked stale and no button handler is in
				// the middle of raising OnInventoryChanged.
				if ( NeedsInventoryRefresh && mbNeedsRefresh )
				{
					// The site combo is refilled before RetrieveBottles, because RetrieveBottles
					// reads the site filter.
					Tortara.Framework.Common.Forms.CommonMethods.FillSiteCombo(cboSiteFilter, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID, MainSDIForm.appObject.SiteList, MainSDIForm.appObject.SiteID);
					RetrieveBottles();
					// Cleared only after a successful refetch. If the fetch throws, the flag stays
					// set and the next refresh tries again.
					NeedsInventoryRefresh = false;
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException netEx)
			{
				netEx.CallStack.Push(CLASS_NAME, strProcedure);
				throw netEx;
			}
			catch(SqlException sqlEx)
			{
				throw new TortaraException("",CLASS_NAME, strProcedure, sqlEx);
			}
			catch(Exception Ex)
			{
				throw new TortaraException("",CLASS_NAME, strProcedure, Ex);
			}
		}
	}
}
