/*
 * A maintenance form for other-medication dose types, built on BaseNewEditForm. Display hides the
 * main panel, shows the form, then runs InitForm, RetrieveData and InitGrid in that order.
 * InitForm maps nine columns to stored-procedure parameters and to the detail controls before
 * handing over to the base. Save first scans the grid for a case-insensitive duplicate description
 * or abbreviation and only then calls the base save. Toggling the "Include Inactive" checkbox
 * reloads data with its checked state, and failures are turned into TortaraException in every
 * method that catches.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xceed.Grid;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;          // ColumnInfo

namespace Solsalio.Client
{
	public class OtherMedsDoseTypes : BaseNewEditForm
	{
		/// <summary>
		/// Each member's value is an index into columnInfo, from colID = 0 to colModifiedBy = 8.
		/// The nine members match gridColumnCount = 9, so adding a member means raising that count
		/// or the array write goes out of range.
		/// </summary>
		private enum gridColumns
		{
			colID,
			colSiteID,
			colDescription,
			colSmallestDose,
			colAbbreviation,
			colActive,
			colOtherCode,
			colSequenceID,
			colModifiedBy
		}

		#region InstanceData
		/// <summary>
		/// Pushed with each method name onto a TortaraException call stack, or passed when wrapping
		/// other exceptions.
		/// </summary>
		private string CLASS_NAME = "OtherMedsDoseTypes";
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The description, dose, abbreviation and active controls are tied to columns through
		/// bindableControl in InitForm. Each text box is linked to its label through
		/// AssociatedLabel in InitializeComponent.
		/// </summary>
		private NCheckBox chkActive;
		private NSimpleTextBox txtAbbreviation;
		private NLabel lblAbbreviation;
		private NSimpleTextBox txtDescription;
		private NLabel lblDescription;
		private NNumericTextBox txtSmallestDose;
		private NLabel lblDoseAmount;
		#endregion InstanceData

		#region Constructors
		/// <summary>
		/// Builds only the controls; the column mapping waits until Display calls InitForm.
		/// </summary>
		public OtherMedsDoseTypes()
		{
			InitializeComponent();
		}
		#endregion Constructors

		#region InitForm
		protected override void InitForm()
		{
			string METHOD_NAME = "InitForm()";
			try
			{
				// Hides the grid's group-by row, since this form does not group.
				this.groupByRow1.Visible = false;

				HasSoftDeletes = true;
				IsDeleteAuditAware = true;

				//Command Object
				commandObjects.cmdSelectProc = "other_meds_dose_types_retrieve_p";
				// Insert and update share one save procedure, and the InputOutput id parameter
				// lets it receive an id and also hand one back.
				commandObjects.cmdInsertProc = "other_meds_dose_types_save_p";
				commandObjects.cmdUpdateProc = "other_meds_dose_types_save_p";
				commandObjects.cmdDeleteProc = "other_meds_dose_types_delete_p";

				//Code Tables
				ctCodeTables = MainSDIForm.appObject.CodeTables;

				//Grid Structure - Fill array of Column info to display in the grid
				gridColumnCount = 9;

				// Slots are addressed only through the enum casts below, so their order matches
				// gridColumns, not the display or save order.
				columnInfo = new ColumnInfo[gridColumnCount];
				columnInfo[(int)gridColumns.colID].columnDBName = "id";
				columnInfo[(int)gridColumns.colID].columnVisible = false;
				columnInfo[(int)gridColumns.colID].columnDisplayIndex =  0;
				columnInfo[(int)gridColumns.colID].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colID].parameterDirection = ParameterDirection.InputOutput;
				columnInfo[(int)gridColumns.colID].bindableDBParameter = "@id";
				columnInfo[(int)gridColumns.colID].parameterSize = 0;
				columnInfo[(int)gridColumns.colID].parameterType = SqlDbType.Int;
				// Save indexes across the columns that have parameters run 1, 2, 3, 4, 6, 7, 9.
				// Only id has a delete index, so the delete mapping here carries @id alone.
				columnInfo[(int)gridColumns.colID].columnSaveIndex = 1;
				columnInfo[(int)gridColumns.colID].columnDeleteIndex = 1;
				columnInfo[(int)gridColumns.colID].columnPrimaryKey = true;
				columnInfo[(int)gridColumns.colID].columnAutoIncrement = true;

				columnInfo[(int)gridColumns.colSiteID].columnDBName = "site_id";
				columnInfo[(int)gridColumns.colSiteID].columnVisible = false;
				columnInfo[(int)gridColumns.colSiteID].columnDisplayIndex =  1;
				columnInfo[(int)gridColumns.colSiteID].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colSiteID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colSiteID].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colSiteID].bindableDBParameter = "@site_id";
				// Site id has no control; as a ParameterDefault column it takes the application's
				// SiteID, stored as a string.
				columnInfo[(int)gridColumns.colSiteID].columnSpecialType = Tortara.Framework.Forms.ColumnSpecialTypes.ParameterDefault;
				columnInfo[(int)gridColumns.colSiteID].columnDefaultValue = MainSDIForm.appObject.SiteID.ToString();
				columnInfo[(int)gridColumns.colSiteID].parameterSize = 0;
				columnInfo[(int)gridColumns.colSiteID].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colSiteID].columnSaveIndex = 2;

				columnInfo[(int)gridColumns.colDescription].columnDBName = "description";
				columnInfo[(int)gridColumns.colDescription].columnVisible = true;
				columnInfo[(int)gridColumns.colDescription].columnDisplayIndex =  2;
				columnInfo[(int)gridColumns.colDescription].columnDisplayWidth = 0;
				// Description is the only column given a width share (100 percent); the others are
				// all 0.
				columnInfo[(int)gridColumns.colDescription].columnDisplayWidthPercent = 100;
				columnInfo[(int)gridColumns.colDescription].columnLabel = "Description";
				columnInfo[(int)gridColumns.colDescription].bindableControl = txtDescription;
				columnInfo[(int)gridColumns.colDescription].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colDescription].bindableDBParameter = "@description";
				columnInfo[(int)gridColumns.colDescription].parameterDirection =  ParameterDirection.Input;
				columnInfo[(int)gridColumns.colDescription].parameterSize = 0;
				columnInfo[(int)gridColumns.colDescription].parameterType = SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colDescription].columnSaveIndex = 3;

				columnInfo[(int)gridColumns.colSmallestDose].columnDBName = "smallest_dose";
				columnInfo[(int)gridColumns.colSmallestDose].columnVisible = true;
				columnInfo[(int)gridColumns.colSmallestDose].columnDisplayIndex =  3;
				columnInfo[(int)gridColumns.colSmallestDose].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colSmallestDose].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colSmallestDose].columnLabel = "Dose Amount";
				// Bound by Text but sent as Float. The control accepts non-negative reals with two
				// decimal places and is disabled in InitializeComponent.
				columnInfo[(int)gridColumns.colSmallestDose].bindableControl = txtSmallestDose;
				columnInfo[(int)gridColumns.colSmallestDose].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colSmallestDose].bindableDBParameter = "@smallest_dose";
				columnInfo[(int)gridColumns.colSmallestDose].parameterDirection =  ParameterDirection.Input;
				columnInfo[(int)gridColumns.colSmallestDose].parameterSize = 0;
				columnInfo[(int)gridColumns.colSmallestDose].parameterType = SqlDbType.Float;
				columnInfo[(int)gridColumns.colSmallestDose].columnSaveIndex = 4;

				columnInfo[(int)gridColumns.colAbbreviation].columnDBName = "abbreviation";
				columnInfo[(int)gridColumns.colAbbreviation].columnVisible = true;
				columnInfo[(int)gridColumns.colAbbreviation].columnDisplayIndex =  6;
				columnInfo[(int)gridColumns.colAbbreviation].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colAbbreviation].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colAbbreviation].columnLabel = "Abbreviation";
				columnInfo[(int)gridColumns.colAbbreviation].bindableControl = txtAbbreviation;
				columnInfo[(int)gridColumns.colAbbreviation].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colAbbreviation].bindableDBParameter = "@abbreviation";
				columnInfo[(int)gridColumns.colAbbreviation].parameterDirection =  ParameterDirection.Input;
				columnInfo[(int)gridColumns.colAbbreviation].parameterSize = 0;
				columnInfo[(int)gridColumns.colAbbreviation].parameterType = SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colAbbreviation].columnSaveIndex = 6;

				columnInfo[(int)gridColumns.colActive].columnDBName = "active";
				columnInfo[(int)gridColumns.colActive].columnVisible = true;
				columnInfo[(int)gridColumns.colActive].columnDisplayIndex =  7;
				columnInfo[(int)gridColumns.colActive].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colActive].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colActive].columnLabel = "Active";
				// Bound by Checked rather than Text, with the default given as the string "False"
				// and sent as Bit.
				columnInfo[(int)gridColumns.colActive].bindableControl = chkActive;
				columnInfo[(int)gridColumns.colActive].bindableProperty = "Checked";
				columnInfo[(int)gridColumns.colActive].bindableDBParameter = "@active";
				columnInfo[(int)gridColumns.colActive].columnSpecialType = Tortara.Framework.Forms.ColumnSpecialTypes.ParameterDefault;
				columnInfo[(int)gridColumns.colActive].columnDefaultValue = "False";
				columnInfo[(int)gridColumns.colActive].parameterDirection =  ParameterDirection.Input;
				columnInfo[(int)gridColumns.colActive].parameterSize = 0;
				columnInfo[(int)gridColumns.colActive].parameterType = SqlDbType.Bit;
				columnInfo[(int)gridColumns.colActive].columnSaveIndex = 7;

				// other_code and sequence_id get only display settings here, with no parameter,
				// control or save index.
				columnInfo[(int)gridColumns.colOtherCode].columnDBName = "other_code";
				columnInfo[(int)gridColumns.colOtherCode].columnVisible = false;
				columnInfo[(int)gridColumns.colOtherCode].columnDisplayIndex =  8;
				columnInfo[(int)gridColumns.colOtherCode].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colOtherCode].columnDisplayWidthPercent = 0;

				columnInfo[(int)gridColumns.colSequenceID].columnDBName = "sequence_id";
				columnInfo[(int)gridColumns.colSequenceID].columnVisible = false;
				columnInfo[(int)gridColumns.colSequenceID].columnDisplayIndex =  9;
				columnInfo[(int)gridColumns.colSequenceID].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colSequenceID].columnDisplayWidthPercent = 0;

				columnInfo[(int)gridColumns.colModifiedBy].columnDBName = "modified_by";
				columnInfo[(int)gridColumns.colModifiedBy].columnVisible = false;
				columnInfo[(int)gridColumns.colModifiedBy].columnDisplayIndex =  6;
				columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colModifiedBy].columnLabel = "Modifed By";
				// Bound to txtBaseUserID, a control the base form declares, and sent as an Int
				// parameter of size 10.
				columnInfo[(int)gridColumns.colModifiedBy].bindableControl = txtBaseUserID;
				columnInfo[(int)gridColumns.colModifiedBy].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colModifiedBy].bindableDBParameter = "@modified_by";
				columnInfo[(int)gridColumns.colModifiedBy].parameterDirection =  ParameterDirection.Input;
				columnInfo[(int)gridColumns.colModifiedBy].parameterSize = 10;
				columnInfo[(int)gridColumns.colModifiedBy].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colModifiedBy].columnSaveIndex = 9;

				// Runs last so the base sees the finished columnInfo array and command settings.
				base.InitForm();
			}
			catch (TortaraException ex)
			{
				// Framework exceptions are passed on with this method added to their call stack;
				// other exceptions are wrapped so callers only ever receive TortaraException.
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				// SQL and other exceptions are wrapped with an empty message, keeping the original
				// as the inner exception.
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		#endregion InitForm


		#region Display
		public override void Display(params String[] arguments)
		{
			string METHOD_NAME = "Display()";
			// The finally block turns pnlMain back on even when a step throws, so a failed load
			// does not leave the panel hidden.
			try
			{
				//To prevent display refresh till data is loded
				pnlMain.Visible = false;

				// The form is shown while pnlMain is still hidden, so the loading steps below are
				// not seen half-done.
				Show();
	
				InitForm();  //----This must be Called before retreiving data

				// Called here with no arguments; the checkbox handler passes the Include Inactive
				// state instead.
				RetrieveData();

				InitGrid();  //----This must be Called after retreiving data
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			finally
			{
				//Turn on Display
				pnlMain.Visible = true;
			}
		}
		#endregion Display


		#region Button Event Handlers
		/// <summary>
		/// Scans every grid row and compares upper-cased values against the detail text boxes; the
		/// first match shows a message and returns without saving. For example, if a row holds
		/// "TAB" and the user types "tab" on a new record, the upper-cased values match and the
		/// save is refused.
		/// </summary>
		protected override void btnSave_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnSave_Click()";
			string currentAbbreviation;
			string currentDescription;

			try {
				// Within each row, the description is checked before the abbreviation, so a row
				// that clashes on both reports only the description.
				foreach(Xceed.Grid.DataRow thisRow in grdDetails.DataRows) {
					currentDescription = thisRow.Cells["description"].Value.ToString();                                 
					currentAbbreviation = thisRow.Cells["abbreviation"].Value.ToString();

					// The grid row bound to the currency manager's current item is skipped, so
					// the row being edited is not reported as a duplicate of itself, whatever
					// order the grid displays its rows in.
					if (currentDescription.ToUpper() == txtDescription.Text.ToUpper().ToString() && !IsCurrentRow(thisRow)){
						// Two desctiptions are the same.
						MessageBox.Show(
							"This Other Medication Dose Type Description already currently exists. Please enter a unique description and try again.", 
							"Unique Description Required", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}

					if (currentAbbreviation.ToUpper() == txtAbbreviation.Text.ToUpper().ToString()  && !IsCurrentRow(thisRow)){
						// Two abbreviations are the same.
						MessageBox.Show(
							"This Other Medication Dose Type Abbreviation already currently exists. Please enter a unique abbreviation and try again.", 
							"Unique Abbreviation Required", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					} 
				}
				
				
				// Reached only when no other row matched either value.
				base.btnSave_Click(sender, e);
				
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				// Unlike InitForm and Display, this handler reports errors through Error.Show and
				// does not rethrow them.
				Error.Show(ex);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}

		}


		/// <summary>
		/// Returns true when gridRow stands for the same record as cm.Current.
		/// </summary>
		private bool IsCurrentRow(Xceed.Grid.DataRow gridRow)
		{
			System.Data.DataRowView gridView = gridRow.SourceObject as System.Data.DataRowView;
			System.Data.DataRowView currentView = cm.Current as System.Data.DataRowView;
			// When both are DataRowView, their Row properties are compared, so two separate view
			// objects over one DataRow still count as the same record. Otherwise the objects are
			// compared by reference.
			if (gridView != null && currentView != null)
				return gridView.Row == currentView.Row;
			return gridRow.SourceObject == cm.Current;
		}

		protected override void chkViewDeleted_CheckedChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "chkViewDeleted_CheckedChanged()";
			try {
				
				// The base handler runs before the reload, and the checkbox state is passed on as
				// the single retrieval argument.
				base.chkViewDeleted_CheckedChanged(sender, e);

				RetrieveData(new object[] {chkViewDeleted.Checked});
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		#endregion Button Event Handlers


		#region InitializeComponent
		/// <summary>
		/// Disposes the designer container only on an explicit dispose, then lets the base release
		/// its own resources.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing )	{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Layout is suspended while controls are added and resumed at the end. Delete is hidden,
		/// and the inherited chkViewDeleted is relabelled "Include Inactive" and shown.
		/// Description, abbreviation and dose are marked Required.
		/// </summary>
		private void InitializeComponent()
		{
			chkActive = new NCheckBox();
			txtAbbreviation = new NSimpleTextBox();
			lblAbbreviation = new NLabel();
			txtDescription = new NSimpleTextBox();
			lblDescription = new NLabel();
			txtSmallestDose = new NNumericTextBox();
			lblDoseAmount = new NLabel();
			this.pnlEnterCancel.SuspendLayout();
			this.pnlNewEditDelete.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			this.pnlTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			this.pnlDetails.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlNewEditDelete
			// 
			this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 331);
			// 
			// pnlGrid
			// 
			this.pnlGrid.Size = new System.Drawing.Size(768, 323);
			// 
			// btnDelete
			// 
			this.btnDelete.Visible = false;
			// 
			// grdDetails
			// 
			this.grdDetails.RowSelectorPane.Visible = false;
			this.grdDetails.Size = new System.Drawing.Size(768, 299);
			// 
			// chkViewDeleted
			// 
			this.chkViewDeleted.Text = "Include Inactive";
			this.chkViewDeleted.Visible = true;
			// 
			// pnlDetails
			// 
			this.pnlDetails.Controls.Add(this.chkActive);
            this.pnlDetails.Controls.Add(this.lblDescription);
			this.pnlDetails.Controls.Add(this.txtAbbreviation);
			this.pnlDetails.Controls.Add(this.lblAbbreviation);
			this.pnlDetails.Controls.Add(this.txtDescription);
			this.pnlDetails.Controls.Add(this.lblDoseAmount);
			this.pnlDetails.Controls.Add(this.txtSmallestDose);
			this.pnlDetails.Location = new System.Drawing.Point(8, 371);
			this.pnlDetails.Size = new System.Drawing.Size(768, 79);
			// 
			// chkActive
			// 
			this.chkActive.AssociatedLabel = null;
			this.chkActive.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkActive.IsDirty = false;
			this.chkActive.Location = new System.Drawing.Point(488, 44);
			this.chkActive.Name = "chkActive";
			this.chkActive.Required = false;
			this.chkActive.Size = new System.Drawing.Size(94, 17);
			this.chkActive.TabIndex = 3;
			this.chkActive.Text = "Active:";
			this.chkActive.UseVisualStyleBackColor = true;
			// 
			// txtAbbreviation
			// 
			this.txtAbbreviation.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtAbbreviation.AssociatedLabel = this.lblAbbreviation;
			this.txtAbbreviation.HiddenText = "";
			this.txtAbbreviation.IsDirty = false;
			this.txtAbbreviation.Location = new System.Drawing.Point(290, 42);
			this.txtAbbreviation.Name = "txtAbbreviation";
			this.txtAbbreviation.Required = true;
			this.txtAbbreviation.ShowCutCopyPasteContextMenu = false;
			this.txtAbbreviation.Size = new System.Drawing.Size(57, 19);
			this.txtAbbreviation.TabIndex = 2;
			this.txtAbbreviation.TextBoxType = NSimpleTextBox.Type.CHAR;
			this.txtAbbreviation.UnderlineYOffset = 0;
			// 
			// lblAbbreviation
			// 
			this.lblAbbreviation.AssociatedLabel = null;
			this.lblAbbreviation.AutoSize = true;
			this.lblAbbreviation.Location = new System.Drawing.Point(77, 45);
			this.lblAbbreviation.Name = "lblAbbreviation";
			this.lblAbbreviation.Required = false;
			this.lblAbbreviation.Size = new System.Drawing.Size(97, 13);
			this.lblAbbreviation.TabIndex = 44;
			this.lblAbbreviation.Text = "Short Abbreviation:";
			// 
			// txtDescription
			// 
			this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtDescription.AssociatedLabel = this.lblDescription;
			this.txtDescription.HiddenText = "";
			this.txtDescription.IsDirty = false;
			this.txtDescription.Location = new System.Drawing.Point(290, 17);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Required = true;
			this.txtDescription.ShowCutCopyPasteContextMenu = false;
			this.txtDescription.Size = new System.Drawing.Size(171, 19);
			this.txtDescription.TabIndex = 0;
			this.txtDescription.TextBoxType = NSimpleTextBox.Type.CHAR;
			this.txtDescription.UnderlineYOffset = 0;
			// 
			// lblDescription
			// 
			this.lblDescription.AssociatedLabel = null;
			this.lblDescription.AutoSize = true;
			this.lblDescription.Location = new System.Drawing.Point(77, 20);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Required = false;
			this.lblDescription.Size = new System.Drawing.Size(202, 13);
			this.lblDescription.TabIndex = 42;
			this.lblDescription.Text = "Other Medication Dose Type Description:";
			// 
			// txtSmallestDose
			// 
			this.txtSmallestDose.AllowNegative = false;
			this.txtSmallestDose.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtSmallestDose.AssociatedLabel = this.lblDoseAmount;
			this.txtSmallestDose.Enabled = false;
			this.txtSmallestDose.ForceDecimals = false;
			this.txtSmallestDose.HiddenText = "";
			this.txtSmallestDose.IsDirty = false;
			this.txtSmallestDose.Location = new System.Drawing.Point(568, 17);
			this.txtSmallestDose.MaxValue = 2147483647;
			this.txtSmallestDose.MinValue = 0;
			this.txtSmallestDose.Name = "txtSmallestDose";
			this.txtSmallestDose.NumberOfDecimalDigits = 2;
			this.txtSmallestDose.NumericTextBoxType = NNumericTextBox.NumType.real;
			this.txtSmallestDose.Required = true;
			this.txtSmallestDose.ShowCutCopyPasteContextMenu = false;
			this.txtSmallestDose.Size = new System.Drawing.Size(55, 19);
			this.txtSmallestDose.TabIndex = 1;
			this.txtSmallestDose.UnderlineYOffset = 0;
			// 
			// lblDoseAmount
			// 
			this.lblDoseAmount.AssociatedLabel = null;
			this.lblDoseAmount.AutoSize = true;
			this.lblDoseAmount.Location = new System.Drawing.Point(485, 20);
			this.lblDoseAmount.Name = "lblDoseAmount";
			this.lblDoseAmount.Required = false;
			this.lblDoseAmount.Size = new System.Drawing.Size(74, 13);
			this.lblDoseAmount.TabIndex = 43;
			this.lblDoseAmount.Text = "Dose Amount:";
			// 
			// OtherMedsDoseTypes
			// 
			this.Name = "OtherMedsDoseTypes";
			this.pnlEnterCancel.ResumeLayout(false);
			this.pnlNewEditDelete.ResumeLayout(false);
			this.pnlGrid.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			this.pnlDetails.ResumeLayout(false);
			this.pnlDetails.PerformLayout();
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion InitializeComponent
	}
}
