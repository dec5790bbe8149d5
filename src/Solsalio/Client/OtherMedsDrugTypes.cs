/*
 * Provides a maintenance screen for other-medication drug types on the shared grid-and-detail form
 * base. InitForm names the stored procedures and fills a column table that ties each grid column
 * to a database column, a bound detail control and a procedure parameter, then hands off to the
 * base. Display hides the main panel, shows the form, runs InitForm, RetrieveData and InitGrid in
 * that order, and reveals the panel again even when a step throws. Saving first rejects a
 * description that matches another grid row regardless of case, then uses the base save. Toggling
 * the deleted-view checkbox reloads the rows with or without inactive entries.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Solsalio.Common;
using Solsalio.Integration;
using Tortara.Framework.Common.Forms;
using Solsalio.Common.Forms;
using Tortara.Framework.Controls;
using Solsalio.Controls;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Forms;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
	public class OtherMedsDrugTypes : BaseNewEditForm
	{
        /// <summary>
        /// Passed with each method name into every TortaraException so the exception's call stack
        /// records where it passed through.
        /// </summary>
        private string CLASS_NAME = "OtherMedsDrugTypes";

		#region GridEnum
		/// <summary>
		/// Each value equals the index of the matching entry in columnInfo, so both must change
		/// together if columns are added or reordered.
		/// </summary>
		private enum gridColumns : int
		{
			colID = 0,
			colParentID = 1,
			colSiteID = 2,
			colDescription = 3,
			colFrequency = 4,
			colDrugTypeID = 5,
			colDrugTypeDescription = 6,
			colActive = 7,
			colOtherCode = 8,
			colSequenceID = 9,
			colModifiedBy = 10,
		}

		#endregion

		#region Constructor/Destructor

		public OtherMedsDrugTypes()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#endregion

		#region Overrides

		protected override void InitForm()
		{
			const string METHOD_NAME = "InitForm()";

			try
			{
			
                // Code tables must be set before LoadListsAndCombos, which fills the drug class
                // combo from them.
                ctCodeTables = (((App)(MainSDIForm.appObject)).CodeTables);

                LoadListsAndCombos();

				groupByRow1.Visible = false;

                HasSoftDeletes = true;
                IsDeleteAuditAware = true;
				
				// Insert and update call the same save procedure; the @id parameter is
				// InputOutput, so the same call serves both cases.
				commandObjects.cmdSelectProc = "other_meds_drug_type_retrieve_p";
				commandObjects.cmdInsertProc = "other_meds_drug_types_save_p";
				commandObjects.cmdUpdateProc = "other_meds_drug_types_save_p";
				commandObjects.cmdDeleteProc = "other_meds_drug_types_delete_p";

                ctCodeTables = (((App)(MainSDIForm.appObject)).CodeTables);

				// Must equal the number of columnInfo entries set below (indexes 0 to 10); a
				// smaller count would throw IndexOutOfRangeException on the later assignments.
				gridColumnCount = 11;

				// Fields are assigned on elements that are never constructed, so ColumnInfo is a
				// value type; any field left unset keeps its default, such as 0 or null.
				columnInfo = new ColumnInfo[gridColumnCount];

				columnInfo[0].columnDBName = "id";
				columnInfo[0].columnVisible = false;
				columnInfo[0].columnDisplayIndex = 0;
				columnInfo[0].columnDisplayWidth = 0;
				columnInfo[0].columnDisplayWidthPercent = 0;
				columnInfo[0].parameterDirection = ParameterDirection.InputOutput;
				columnInfo[0].bindableDBParameter = "@id";
				columnInfo[0].parameterSize = 0;
				columnInfo[0].parameterType = SqlDbType.Int;
				columnInfo[0].columnSaveIndex = 1;
				columnInfo[0].columnDeleteIndex = 1;
				// The only primary key column; it is also the delete procedure's single parameter
				// (delete index 1).
				columnInfo[0].columnPrimaryKey = true;
				columnInfo[0].columnAutoIncrement = true;

				// parent_id, other_code and sequence_id set only display fields, with no bound
				// control or parameter.
				columnInfo[1].columnDBName = "parent_id";
				columnInfo[1].columnVisible = false;
				columnInfo[1].columnDisplayIndex = 1;
				columnInfo[1].columnDisplayWidth = 0;
				columnInfo[1].columnDisplayWidthPercent = 0;

				columnInfo[2].columnDBName = "site_id";
				columnInfo[2].columnVisible = false;
				columnInfo[2].columnDisplayIndex = 2;
				columnInfo[2].columnDisplayWidth = 0;
				columnInfo[2].columnDisplayWidthPercent = 0;
				columnInfo[2].parameterDirection = ParameterDirection.Input;
				columnInfo[2].bindableDBParameter = "@site_id";
				// site_id has no bound control; its saved value comes from the default, the
				// application's current SiteID converted to a string.
				columnInfo[2].columnSpecialType = 1;
				columnInfo[2].columnDefaultValue = ((App)(MainSDIForm.appObject)).SiteID.ToString();
				columnInfo[2].parameterSize = 0;
				columnInfo[2].parameterType = SqlDbType.Int;
				columnInfo[2].columnSaveIndex = 2;

				columnInfo[3].columnDBName = "description";
				columnInfo[3].columnVisible = true;
				columnInfo[3].columnDisplayIndex = 3;
				columnInfo[3].columnDisplayWidth = 0;
				columnInfo[3].columnDisplayWidthPercent = 50;
				columnInfo[3].columnLabel = "Other Medication Drug Type";				
				columnInfo[3].bindableControl = txtDescription;
				columnInfo[3].bindableProperty = "Text";
				columnInfo[3].bindableDBParameter = "@description";
				columnInfo[3].parameterDirection = ParameterDirection.Input;
				columnInfo[3].parameterSize = 0;
				columnInfo[3].parameterType = SqlDbType.VarChar;
				columnInfo[3].columnSaveIndex = 3;

				columnInfo[4].columnDBName = "frequency";
				columnInfo[4].columnVisible = false;
				columnInfo[4].columnDisplayIndex = 4;
				columnInfo[4].columnDisplayWidth = 0;
				columnInfo[4].columnDisplayWidthPercent = 0;
				columnInfo[4].parameterDirection = ParameterDirection.Input;
				columnInfo[4].bindableDBParameter = "@frequency";
				columnInfo[4].columnSpecialType = 1;
				// Frequency is hidden and unbound, so the default of 24 is the value given to
				// @frequency.
				columnInfo[4].columnDefaultValue = "24";
				columnInfo[4].parameterSize = 0;
				columnInfo[4].parameterType = SqlDbType.Int;
				columnInfo[4].columnSaveIndex = 4;

				columnInfo[5].columnDBName = "drug_type_id";
				columnInfo[5].columnPrimaryKey = false;
				columnInfo[5].columnDisplayIndex = 5;
				columnInfo[5].columnDisplayWidth = 0;
				columnInfo[5].columnDisplayWidthPercent = 0;
				columnInfo[5].columnLabel = "Drug Type";
				columnInfo[5].columnVisible = false;
				// The hidden drug_type_id column and the visible drug_type_description column bind
				// to the same combo: the first through SelectedValue (the id saved as
				// @drug_type_id), the second through Text (shown in the grid only).
				columnInfo[5].bindableControl = cboDrugType;
				columnInfo[5].bindableProperty = @"SelectedValue";
				columnInfo[5].bindableDBParameter = "@drug_type_id";
				columnInfo[5].parameterDirection = ParameterDirection.Input;
				columnInfo[5].parameterSize = 2;
				columnInfo[5].parameterType = SqlDbType.Int;
				columnInfo[5].columnSaveIndex = 5;
				columnInfo[5].columnDeleteIndex = 0;

				columnInfo[6].columnDBName = "drug_type_description";
				columnInfo[6].columnPrimaryKey = false;
				columnInfo[6].columnDisplayIndex = 6;
				columnInfo[6].columnDisplayWidth = 0;
				columnInfo[6].columnDisplayWidthPercent = 50;
				columnInfo[6].columnLabel = "Drug Class";
				columnInfo[6].columnVisible = true;
				columnInfo[6].bindableControl = cboDrugType;
				columnInfo[6].bindableProperty = @"Text";
				// No parameter and save index 0, so the description text is not passed to the save
				// procedure.
				columnInfo[6].bindableDBParameter = null;
				columnInfo[6].parameterDirection = ParameterDirection.Input;
				columnInfo[6].parameterSize = 0;
				columnInfo[6].parameterType = SqlDbType.VarChar;
				columnInfo[6].columnSaveIndex = 0;
				columnInfo[6].columnDeleteIndex = 0;

				columnInfo[7].columnDBName = "active";
				columnInfo[7].columnVisible = true;
				columnInfo[7].columnDisplayIndex = 7;
				columnInfo[7].columnDisplayWidth = 0;
				columnInfo[7].columnDisplayWidthPercent = 0;
				columnInfo[7].columnLabel = "Active";
				columnInfo[7].bindableControl = chkActive;
				columnInfo[7].bindableProperty = "Checked";
				columnInfo[7].bindableDBParameter = "@active";
				columnInfo[7].columnSpecialType = 1;
				// Stored as the string "False", so a new row starts unchecked.
				columnInfo[7].columnDefaultValue = false.ToString();
				columnInfo[7].parameterDirection = ParameterDirection.Input;
				columnInfo[7].parameterSize = 0;
				columnInfo[7].parameterType = SqlDbType.Bit;
				columnInfo[7].columnSaveIndex = 6;

				columnInfo[8].columnDBName = "other_code";
				columnInfo[8].columnVisible = false;
				columnInfo[8].columnDisplayIndex = 8;
				columnInfo[8].columnDisplayWidth = 0;
				columnInfo[8].columnDisplayWidthPercent = 0;

				columnInfo[9].columnDBName = "sequence_id";
				columnInfo[9].columnVisible = false;
				columnInfo[9].columnDisplayIndex = 9;
				columnInfo[9].columnDisplayWidth = 0;
				columnInfo[9].columnDisplayWidthPercent = 0;

				columnInfo[10].columnDBName = "modified_by";
				columnInfo[10].columnPrimaryKey = false;
				columnInfo[10].columnDisplayIndex = 10;
				columnInfo[10].columnDisplayWidth = 0;
				columnInfo[10].columnDisplayWidthPercent = 0;
				columnInfo[10].columnLabel = "Modified By";
				columnInfo[10].columnVisible = false;
				// txtBaseUserID is a base-form control; its text becomes @modified_by. Save
				// indexes run 1 to 6 and then jump to 10 here.
				columnInfo[10].bindableControl = txtBaseUserID;
				columnInfo[10].bindableProperty = @"Text";
				columnInfo[10].bindableDBParameter = "@modified_by";
				columnInfo[10].parameterDirection = ParameterDirection.Input;
				columnInfo[10].parameterSize = 0;
				columnInfo[10].parameterType = SqlDbType.Int;
				columnInfo[10].columnSaveIndex = 10;
				columnInfo[10].columnDeleteIndex = 0;

				// Runs last because the base reads the procedure names and columnInfo set above.
				base.InitForm();
			}
			catch( TortaraException ne )
			{
				// Adds this frame to the existing exception and rethrows; SQL and other exceptions
				// are wrapped instead, so callers only ever receive TortaraException.
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch( SqlException sqe )
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqe);
			}
			catch( Exception e )
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}

		private void LoadListsAndCombos()
		{
			const string METHOD_NAME = "LoadListsAndCombos()";

			try
			{
                // Binds cboDrugType from the code tables, passing 100 and an empty item collection
                // as the shown arguments.
                CodeTableExtensions.BindComboBox(ctCodeTables, new CodeTableItemCollection(), cboDrugType, 100);
                // Clears the selection so no drug class is preselected; the combo is Required, so
                // the user must choose one.
                cboDrugType.SelectedIndex = -1;
            }
			catch( TortaraException ne )
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch( SqlException sqe )
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqe);
			}
			catch( Exception e )
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
		}

		/// <summary>
		/// Display method for SDIWindow to invoke for all windows
		/// </summary>
		public override void Display(params string [] arguments) 
		{
			const string METHOD_NAME = "Display()";

			try
			{
                // Kept hidden while the form loads and becomes visible again in the finally block,
                // whatever the outcome.
                pnlMain.Visible = false;

				Show();
				
				// InitForm must come before RetrieveData, which depends on the select procedure
				// and columns it sets, and the grid is built only once data exists.
				InitForm();

				RetrieveData();

				InitGrid();
			}
			catch( TortaraException ne )
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch( SqlException sqe )
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqe);
			}
			catch( Exception e )
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}
			finally
			{
                pnlMain.Visible = true;
            }
		}

		protected override void btnSave_Click(object sender, EventArgs e)
		{
			const string METHOD_NAME = "btnSave_Click()";

			try
			{
				// The row being edited is the currency manager's current row, whatever order the
				// grid shows its rows in.
				DataRow editedRow = ((DataRowView)cm.Current).Row;

				// The first match shows an error and returns, so the base save never runs.
				// Example: if the grid holds "ASPIRIN" and a new row is typed as "aspirin", the
				// save is blocked; re-saving the "ASPIRIN" row itself passes because that row is
				// skipped.
				foreach (Xceed.Grid.DataRow detailRow in grdDetails.DataRows)
				{
					// Comparison is case-insensitive on the upper-cased text, so "Aspirin" and
					// "ASPIRIN" count as duplicates. The row being edited is skipped so it is not
					// matched against itself.
					if (detailRow.Cells["description"].Value.ToString().ToUpper() == txtDescription.Text.ToUpper() &&
					    ((DataRowView)detailRow.SourceObject).Row != editedRow)
					{
						MessageBox.Show("This Drug Type already currently exists. Please enter a unique drug type and try again.", "Unique Drug Type Required",  MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}
				base.btnSave_Click( sender, e );
			}
			catch( TortaraException ne )
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				// Event handlers show the error rather than rethrow, because no calling code
				// exists to catch it.
				Error.Show(ne);
			}
			catch( SqlException sqe )
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqe));
			}
			catch( Exception ex )
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		protected override void chkViewDeleted_CheckedChanged(object sender, EventArgs e)
		{
			const string METHOD_NAME = "chkViewDeleted_CheckedChanged()";

			try
			{
				base.chkViewDeleted_CheckedChanged(sender, e);
				// Reloads after the base handler, passing the checkbox state so inactive rows are
				// included only while it is ticked.
				RetrieveData(chkViewDeleted.Checked);
			}
			catch( TortaraException ne )
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch( SqlException sqe )
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqe));
			}
			catch( Exception ex )
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

        #endregion

        #region Windows Form Designer generated code		
        private Tortara.Framework.Controls.NCheckBox chkActive;
		private Tortara.Framework.Controls.NSimpleTextBox txtDescription;
        private NLabel lblDescription;		
        private NStandardCombo cboDrugType;
		private NLabel lblDrugType;
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// Releases the designer component container, then lets the base dispose the rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
            }
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates the detail controls and adjusts the inherited panels and grid. It hides
		/// btnDelete and shows chkViewDeleted with the label "Include Inactive". The description
		/// box and drug class combo are marked Required, and the combo is a DropDownList, so only
		/// listed values can be chosen.
		/// </summary>
		private void InitializeComponent()
		{
            this.chkActive = new Tortara.Framework.Controls.NCheckBox();
            this.txtDescription = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblDescription = new Tortara.Framework.Controls.NLabel();
            this.lblDrugType = new Tortara.Framework.Controls.NLabel();
            this.cboDrugType = new Tortara.Framework.Controls.NStandardCombo();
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
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 352);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Size = new System.Drawing.Size(768, 344);
            // 
            // btnDelete
            // 
            this.btnDelete.Visible = false;
            // 
            // grdDetails
            // 
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.Size = new System.Drawing.Size(768, 320);
            // 
            // chkViewDeleted
            // 
            this.chkViewDeleted.Text = "Include Inactive";
            this.chkViewDeleted.Visible = true;
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.cboDrugType);
            this.pnlDetails.Controls.Add(this.lblDrugType);
            this.pnlDetails.Controls.Add(this.chkActive);
            this.pnlDetails.Controls.Add(this.txtDescription);
            this.pnlDetails.Controls.Add(this.lblDescription);
            this.pnlDetails.Location = new System.Drawing.Point(8, 392);
            this.pnlDetails.Size = new System.Drawing.Size(768, 58);
            // 
            // chkActive
            // 
            this.chkActive.AssociatedLabel = null;
            this.chkActive.AutoSize = true;
            this.chkActive.IsDirty = false;
            this.chkActive.Location = new System.Drawing.Point(622, 21);
            this.chkActive.Name = "chkActive";
            this.chkActive.Required = false;
            this.chkActive.Size = new System.Drawing.Size(56, 17);
            this.chkActive.TabIndex = 3;
            this.chkActive.Text = "Active";
            this.chkActive.UseVisualStyleBackColor = true;
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.AssociatedLabel = this.lblDescription;
            this.txtDescription.HiddenText = "";
            this.txtDescription.IsDirty = false;
            this.txtDescription.Location = new System.Drawing.Point(221, 19);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Required = true;
            this.txtDescription.ShowCutCopyPasteContextMenu = false;
            this.txtDescription.Size = new System.Drawing.Size(162, 19);
            this.txtDescription.TabIndex = 1;
            this.txtDescription.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumeric;
            this.txtDescription.UnderlineYOffset = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.AssociatedLabel = null;
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(71, 21);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Required = false;
            this.lblDescription.Size = new System.Drawing.Size(144, 13);
            this.lblDescription.TabIndex = 41;
            this.lblDescription.Text = "Other Medication Drug Type:";
            // 
            // lblDrugType
            // 
            this.lblDrugType.AssociatedLabel = this.lblDrugType;
            this.lblDrugType.AutoSize = true;
            this.lblDrugType.Location = new System.Drawing.Point(402, 22);
            this.lblDrugType.Name = "lblDrugType";
            this.lblDrugType.Required = true;
            this.lblDrugType.Size = new System.Drawing.Size(61, 13);
            this.lblDrugType.TabIndex = 2;
            this.lblDrugType.Text = "Drug Class:";
            // 
            // cboDrugType
            // 
            this.cboDrugType.AssociatedLabel = this.lblDrugType;
            this.cboDrugType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDrugType.FormattingEnabled = true;
            this.cboDrugType.IsDirty = false;
            this.cboDrugType.Location = new System.Drawing.Point(468, 19);
            this.cboDrugType.Name = "cboDrugType";
            this.cboDrugType.Required = true;
            this.cboDrugType.Size = new System.Drawing.Size(121, 21);
            this.cboDrugType.TabIndex = 2;
            // 
            // OtherMedsDrugTypes
            // 
            this.Name = "OtherMedsDrugTypes";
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
		#endregion
	}
}
