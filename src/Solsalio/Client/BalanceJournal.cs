/*
 * Shows one patient's balance journal as a paged grid, filtered by a balance type chosen in a
 * combo box. Display takes a patient ID and a balance type, shows the form, runs InitForm to
 * define the grid columns and the select procedure, loads the first page with RetrieveData, then
 * runs InitGrid to format columns. Picking a balance type, paging, and refreshing patient or
 * payment info all call RetrieveData again with currentPage, pageSize, PatientID and BalanceType.
 * Setup methods tag or wrap exceptions and rethrow them, while event handlers pass them to
 * Error.Show.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote.Shared.Enumerators;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Xceed.Grid;

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for BalanceJournal.
	/// </summary>
	public class BalanceJournal : BaseHistoryForm
	{
		private NLabel lblBalanceType;
		private NStandardCombo cboBalanceType;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Balance type code sent with every RetrieveData call; set from Display's second argument
		/// and from the combo's selected value.
		/// </summary>
		private int _balanceType;

		protected NLabel lblPatientInfo;
		private NLabel lblNote;
		private int BalanceType
		{
			get {return _balanceType;}
			set {_balanceType = value;}
		}

		/// <summary>
		/// Values are indexes into columnInfo and grdHistory.Columns, so colID is 0 and
		/// colEffectiveDate is 11; a new member needs gridColumnCount in InitForm raised to match,
		/// or its columnInfo slot is out of range.
		/// </summary>
		private enum gridColumns : int
		{
			colID = 0,
			colPatientID,
			colPayDate,
			colAmount,
			colNewBalance,
			colServiceFrom,
			colServiceTo,
			colJournalTypeDesc,
			colVoid,
			colModifiedBy,
			colModifiedByDisplayID,
            colEffectiveDate
        }

		private string CLASS_NAME = "BalanceJournal";
		/// <summary>
		/// Stays true until InitForm has bound cboBalanceType, so selection events raised during
		/// binding don't start a query.
		/// </summary>
		private bool boolFormIsLoading = true;

		public BalanceJournal()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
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

		protected override void InitForm()
		{
			// Used, with CLASS_NAME, to tag exceptions that pass through this method.
			string METHOD_NAME = "InitForm()";

			try
			{
				groupByRow1.Visible = false;

				// Names the stored procedure on the shared commandObjects, next to the column
				// definitions below.
				commandObjects.cmdSelectProc = "balance_journal_paging_retrieve_p";

				// Must equal the number of gridColumns members (12, for indexes 0 to 11), because
				// every member's slot is filled below.
				gridColumnCount = 12;
				columnInfo = new ColumnInfo[gridColumnCount];
				// colID, colPatientID and colModifiedBy are the hidden columns, each with display
				// index 0, width percent 0 and columnVisible false.
				columnInfo[(int)gridColumns.colID].columnDBName = "id";
				columnInfo[(int)gridColumns.colID].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colID].columnLabel = "ID";
				columnInfo[(int)gridColumns.colID].columnVisible = false;

				columnInfo[(int)gridColumns.colPatientID].columnDBName = "patient_id";
				columnInfo[(int)gridColumns.colPatientID].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colPatientID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colPatientID].columnDisplayWidth = 75;
				columnInfo[(int)gridColumns.colPatientID].columnLabel = "Patient ID";
				columnInfo[(int)gridColumns.colPatientID].columnVisible = false;

				columnInfo[(int)gridColumns.colPayDate].columnDBName = "pay_date";
				columnInfo[(int)gridColumns.colPayDate].columnDisplayIndex = 1;
				columnInfo[(int)gridColumns.colPayDate].columnDisplayWidth = 125;
				columnInfo[(int)gridColumns.colPayDate].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colPayDate].columnLabel = "Entry Date";
				columnInfo[(int)gridColumns.colPayDate].columnVisible = true;
				// Only the date columns get a parameterType: DateTime for entry and effective
				// dates, Date for the two service dates.
				columnInfo[(int)gridColumns.colPayDate].parameterType = System.Data.SqlDbType.DateTime;


                // Last in the enum (slot 11) but display index 2, so it appears between Entry Date
                // and Amount.
                columnInfo[(int)gridColumns.colEffectiveDate].columnDBName = "effective_date";
                columnInfo[(int)gridColumns.colEffectiveDate].columnDisplayIndex = 2;
                columnInfo[(int)gridColumns.colEffectiveDate].columnDisplayWidth = 90;
                columnInfo[(int)gridColumns.colEffectiveDate].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colEffectiveDate].columnLabel = "Effective Date";
                columnInfo[(int)gridColumns.colEffectiveDate].columnVisible = true;
                columnInfo[(int)gridColumns.colEffectiveDate].parameterType = System.Data.SqlDbType.DateTime;

                columnInfo[(int)gridColumns.colAmount].columnDBName = "amount";
				columnInfo[(int)gridColumns.colAmount].columnDisplayIndex = 3;
				columnInfo[(int)gridColumns.colAmount].columnDisplayWidth = 75;
				columnInfo[(int)gridColumns.colAmount].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colAmount].columnLabel = "Amount";
				columnInfo[(int)gridColumns.colAmount].columnVisible = true;

				columnInfo[(int)gridColumns.colNewBalance].columnDBName = "new_balance";
				columnInfo[(int)gridColumns.colNewBalance].columnDisplayIndex = 4;
				columnInfo[(int)gridColumns.colNewBalance].columnDisplayWidth = 75;
				columnInfo[(int)gridColumns.colNewBalance].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colNewBalance].columnLabel = "Balance";
				columnInfo[(int)gridColumns.colNewBalance].columnVisible = true;

				columnInfo[(int)gridColumns.colServiceFrom].columnDBName = "min_service_date";
				columnInfo[(int)gridColumns.colServiceFrom].columnDisplayIndex = 5;
				columnInfo[(int)gridColumns.colServiceFrom].columnDisplayWidth = 90;
				columnInfo[(int)gridColumns.colServiceFrom].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colServiceFrom].columnLabel = "Service From";
				columnInfo[(int)gridColumns.colServiceFrom].columnVisible = true;
				columnInfo[(int)gridColumns.colServiceFrom].parameterType = System.Data.SqlDbType.Date;

				columnInfo[(int)gridColumns.colServiceTo].columnDBName = "max_service_date";
				columnInfo[(int)gridColumns.colServiceTo].columnDisplayIndex = 6;
				columnInfo[(int)gridColumns.colServiceTo].columnDisplayWidth = 90;
				columnInfo[(int)gridColumns.colServiceTo].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colServiceTo].columnLabel = "Service To";
				columnInfo[(int)gridColumns.colServiceTo].columnVisible = true;
				columnInfo[(int)gridColumns.colServiceTo].parameterType = System.Data.SqlDbType.Date;

				// The only column with a nonzero width percent; the visible columns around it have
				// fixed pixel widths.
				columnInfo[(int)gridColumns.colJournalTypeDesc].columnDBName = "journal_type_desc";
				columnInfo[(int)gridColumns.colJournalTypeDesc].columnDisplayIndex = 7;
				columnInfo[(int)gridColumns.colJournalTypeDesc].columnDisplayWidthPercent = 100;
				columnInfo[(int)gridColumns.colJournalTypeDesc].columnLabel = "Description";
				columnInfo[(int)gridColumns.colJournalTypeDesc].columnVisible = true;

				columnInfo[(int)gridColumns.colVoid].columnDBName = "void";
				columnInfo[(int)gridColumns.colVoid].columnDisplayIndex = 8;
				columnInfo[(int)gridColumns.colVoid].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colVoid].columnLabel = "Void";
				columnInfo[(int)gridColumns.colVoid].columnVisible = true;

				columnInfo[(int)gridColumns.colModifiedBy].columnDBName = "modified_by";
				columnInfo[(int)gridColumns.colModifiedBy].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colModifiedBy].columnLabel = "Mod By ID";
				columnInfo[(int)gridColumns.colModifiedBy].columnVisible = false;

				columnInfo[(int)gridColumns.colModifiedByDisplayID].columnDBName = "modified_by_display_id";
				columnInfo[(int)gridColumns.colModifiedByDisplayID].columnDisplayIndex = 9;
				columnInfo[(int)gridColumns.colModifiedByDisplayID].columnDisplayWidth = 100;
				columnInfo[(int)gridColumns.colModifiedByDisplayID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colModifiedByDisplayID].columnLabel = "Entered By";
				columnInfo[(int)gridColumns.colModifiedByDisplayID].columnVisible = true;


				// Both flags, and the column definitions above, are set before base.InitForm is
				// called.
				IsPatientAware = true;
				IsPaymentInfoAware = true;

				base.InitForm();

				// IsPatientAware was set to true just above, so this branch runs on every call.
				if (this.IsPatientAware)
				{
					lblPatientInfo.Text = MainSDIForm.CurrentPatientDisplayName;
				}

				// Page size comes from the "PaymentHistoryDisplay" preference and is passed to
				// every RetrieveData call on this form.
				pageSize = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("PaymentHistoryDisplay");


				// Binding happens while boolFormIsLoading is still true, so the combo handler
				// skips any events it raises.
				this.LoadListsAndCombos();

				boolFormIsLoading = false;

				// In WindowHideMode the form gets no close button.
				if (this.FormDisplayMode == FormDisplayModeEnum.WindowHideMode)
				{
					btnClose.Visible = false;
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				// A framework exception keeps its type and gets this class and method pushed onto
				// its call stack before being rethrown; other exceptions below are wrapped with an
				// empty message.
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				
				throw ex;
			}
			catch (SqlException ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		private void LoadListsAndCombos()
		{
			string METHOD_NAME = "LoadListsAndCombos()";

			try
			{


				// Fills cboBalanceType through the shared code-table helper; the list items come
				// from that helper, not from this form.
				ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboBalanceType, 3, false, false, 1);
				cboBalanceType.SelectedValueChanged += new EventHandler(cboBalanceType_SelectedValueChanged);
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);

				throw ex;
			}
			catch (SqlException ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Displays a BalanceJournal Screen, passing in a PatientID and a balance type
		/// </summary>
		public override void Display(params string[] arguments)
		{
			string METHOD_NAME = "Display()";

			try
			{
				this.Cursor = Cursors.WaitCursor;

				// Anything other than exactly two arguments does nothing: the form isn't shown and
				// no data is loaded.
				if (arguments.Length == 2)
				{
					// Example: arguments "42" and "1" give PatientID 42 and BalanceType 1; text
					// that isn't a number throws FormatException, which is wrapped below.
					this.PatientID = Convert.ToInt32(arguments[0]);
					this.BalanceType = Convert.ToInt32(arguments[1]);

					// The order is fixed: show, set up columns and page size, fetch the first page
					// with the current page number, then format the grid columns.
					this.Show();
					this.InitForm();
					this.RetrieveData(currentPage, pageSize, this.PatientID, this.BalanceType);
					this.InitGrid();
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);

				throw ex;
			}
			catch (SqlException ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			finally
			{
				// The wait cursor is reset here even when loading fails.
				this.Cursor = Cursors.Default;
			}
		}

		protected override void InitGrid()
		{
			string METHOD_NAME = "InitGrid";

			try
			{
				// Base setup runs first; the formats below then work on grdHistory.Columns by the
				// gridColumns indexes.
				base.InitGrid();

				// Format columns
				Grid.SetGridColumnNumberFormat(grdHistory,
					(int)BalanceJournal.gridColumns.colAmount, NumberFormats.Number);

				Grid.SetGridColumnNumberFormat(grdHistory,
					(int)BalanceJournal.gridColumns.colNewBalance, NumberFormats.Number);

              
                // "g" is the .NET general date and time pattern, so entry dates show a short date
                // and a short time.
                grdHistory.Columns[(int)BalanceJournal.gridColumns.colPayDate].FormatSpecifier = "g";
              
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);

				throw ex;
			}
			catch (SqlException ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Same flow as the string overload, but works on boxed objects.
		/// </summary>
		public override void Display(params object[] arguments)
		{
			string METHOD_NAME = "Display()";

			try
			{
				this.Cursor = Cursors.WaitCursor;

				if (arguments.Length == 2)
				{
					this.PatientID = Convert.ToInt32(arguments[0]);
					// The (int) cast unboxes, so this argument must be a boxed int; a string or
					// long throws InvalidCastException, which is wrapped below.
					this.BalanceType = Convert.ToInt32((int)arguments[1]);

					this.Show();
					this.InitForm();
					this.RetrieveData(currentPage, pageSize, this.PatientID,this.BalanceType);
					this.InitGrid();
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);

				throw ex;
			}
			catch (SqlException ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		public override void RefreshScreen()
		{
			string METHOD_NAME = "RefreshScreen";

			try
			{
				this.Cursor = Cursors.WaitCursor;

				// A locked form is never refreshed, even when the patient or payment info has
				// changed.
				if (!IsLocked)
				{
					// Data is fetched again only when the shared patient or payment info has
					// changed; otherwise the grid keeps its rows.
					if (NeedsPatientRefresh || NeedsPaymentInfoRefresh)
					{
						base.RefreshScreen();

						// The label is updated before the query, so the name is current even if
						// RetrieveData throws.
						lblPatientInfo.Text = MainSDIForm.CurrentPatientDisplayName;

						// Refetches the current page, not page 1, so the user keeps their place in
						// the list.
						RetrieveData(currentPage, pageSize, this.PatientID, this.BalanceType);
					}
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);

				throw ex;
			}
			catch (SqlException ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Form Designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			lblBalanceType = new Tortara.Framework.Controls.NLabel();
			cboBalanceType = new Tortara.Framework.Controls.NStandardCombo();
			lblPatientInfo = new Tortara.Framework.Controls.NLabel();
			lblNote = new Tortara.Framework.Controls.NLabel();
			pnlButtons.SuspendLayout();
			pnlCriteria.SuspendLayout();
			pnlGrid.SuspendLayout();
			grpGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.grdHistory).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.columnManagerRow1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.dataRowTemplate1).BeginInit();
			base.SuspendLayout();
			pnlCriteria.Controls.Add(lblPatientInfo);
			pnlCriteria.Controls.Add(cboBalanceType);
			pnlCriteria.Controls.Add(lblBalanceType);
			pnlCriteria.Size = new System.Drawing.Size(788, 30);
			pnlGrid.Location = new System.Drawing.Point(0, 30);
			pnlGrid.Size = new System.Drawing.Size(788, 434);
			grpGrid.Controls.Add(lblNote);
			grpGrid.Size = new System.Drawing.Size(772, 413);
			grpGrid.Text = "Balance Journal";
			grpGrid.Controls.SetChildIndex(lblNote, 0);
			grpGrid.Controls.SetChildIndex(grdHistory, 0);
			btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
			grdHistory.RowSelectorPane.Visible = false;
			grdHistory.Size = new System.Drawing.Size(756, 356);
			chkShowGroupByRow.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
			lblBalanceType.AssociatedLabel = null;
			lblBalanceType.Location = new System.Drawing.Point(18, 11);
			lblBalanceType.Name = "lblBalanceType";
			lblBalanceType.Required = false;
			lblBalanceType.Size = new System.Drawing.Size(84, 13);
			lblBalanceType.TabIndex = 0;
			lblBalanceType.Text = "Balance Type:";
			cboBalanceType.AssociatedLabel = null;
			cboBalanceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboBalanceType.IsDirty = false;
			cboBalanceType.Location = new System.Drawing.Point(111, 9);
			cboBalanceType.Name = "cboBalanceType";
			cboBalanceType.Required = false;
			cboBalanceType.Size = new System.Drawing.Size(121, 21);
			cboBalanceType.TabIndex = 0;
			cboBalanceType.SelectedValueChanged += new System.EventHandler(cboBalanceType_SelectedValueChanged);
			lblPatientInfo.AssociatedLabel = null;
			lblPatientInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lblPatientInfo.Location = new System.Drawing.Point(240, 8);
			lblPatientInfo.Name = "lblPatientInfo";
			lblPatientInfo.Required = false;
			lblPatientInfo.Size = new System.Drawing.Size(526, 24);
			lblPatientInfo.TabIndex = 1;
			lblPatientInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			lblPatientInfo.Visible = false;
			lblNote.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			lblNote.AssociatedLabel = null;
			lblNote.AutoSize = true;
			lblNote.Location = new System.Drawing.Point(8, 382);
			lblNote.Name = "lblNote";
			lblNote.Required = false;
			lblNote.Size = new System.Drawing.Size(212, 13);
			lblNote.TabIndex = 5;
			lblNote.Text = "Note : Values in () are credits to the Patient.";
			base.Name = "BalanceJournal";
			pnlButtons.ResumeLayout(false);
			pnlCriteria.ResumeLayout(false);
			pnlGrid.ResumeLayout(false);
			grpGrid.ResumeLayout(false);
			grpGrid.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.grdHistory).EndInit();
			((System.ComponentModel.ISupportInitialize)this.columnManagerRow1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.dataRowTemplate1).EndInit();
			base.ResumeLayout(false);
		}
		#endregion
		private void cboBalanceType_SelectedValueChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "cboBalanceType_SelectedValueChanged()";

			try
			{
				// Events raised while InitForm binds the combo are ignored.
				if (!boolFormIsLoading)
				{
					this.Cursor = Cursors.WaitCursor;

					// A null selection, such as a cleared combo, leaves both the filter and the
					// grid as they are.
					if (cboBalanceType.SelectedValue != null)
					{
						// A new filter always starts at the first page; keeping the old page
						// number could point past the end of the smaller result.
						currentPage = 1;
						// Converted to Int16, then widened to int when stored, so values outside
						// the Int16 range throw OverflowException and are shown as errors.
						this.BalanceType = Convert.ToInt16(cboBalanceType.SelectedValue);
						this.RetrieveData(currentPage, pageSize, this.PatientID,this.BalanceType);
					}
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				// Event handlers have no caller to rethrow to, so errors are shown to the user
				// here instead.
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (SqlException ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		protected override void linkPrevious_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string METHOD_NAME = "linkPrevious_LinkClicked()";

			try
			{
				// RetrieveData uses whatever currentPage holds after the base handler has run.
				base.linkPrevious_LinkClicked(sender, e);

				this.RetrieveData(currentPage, pageSize, this.PatientID, this.BalanceType);	
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (SqlException ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		protected override void linkNext_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string METHOD_NAME = "linkNext_LinkClicked()";

			try
			{
				// Same as the previous-page handler: the base runs first, then this page is
				// fetched with the saved patient and balance type.
				base.linkNext_LinkClicked(sender, e);

				this.RetrieveData(currentPage, pageSize, this.PatientID, this.BalanceType);
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (SqlException ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}
	}
}
