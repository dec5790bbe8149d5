/*
 * Lets a user find recorded payment batches by payer, batch, batch number, check number, check
 * amount, and entry and service dates, then reverse every payment in one chosen batch through the
 * payment service. Display builds the grid columns and calls InitForm, which reads the
 * required-field preferences, fills the lists and enters Search mode. The Search button turns the
 * filters into a query DTO, waits for the service, binds the result through a new BindingSource,
 * and then locks the filters in Undo mode. The Undo button runs ValidateBatchUndo, writes the
 * reason, comment and sign-off onto the current row, and sends that row alone. It then reruns the
 * same search and resets the form once no batches remain. The methods share the result collection,
 * the binding source and the validating user id, and each adds its own frame to the framework
 * exception before passing it on or showing it.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using NBillingDTOs = Tortara.Framework.WebAPI.Billing.Shared.DTOs;
using NBillingBatchPaymentsDTO = Tortara.Framework.WebAPI.Billing.Shared.BatchPayments;
using Tortara.Framework.WebAPI.Billing.Shared.BatchPayments;

namespace Solsalio.Client
{
	/// <summary>
	/// Screen for reversing every payment in one recorded batch. It works in two modes: Search,
	/// where the filters are editable, and Undo, where the filters are locked and the reason,
	/// comment and undo button are open.
	/// </summary>
	public class UndoBatchPayments : MethCenteredSDIChildDoc, ISolsalioForm
	{
		#region Class Variable Declarations

		/// <summary>
		/// Search means the filters are editable. Undo means a result list is loaded and a batch
		/// can be reversed.
		/// </summary>
		enum OpModes
		{
			Search,
			Undo,
		}

		private UndoBatchPaymentRowCollection batchRows;
		/// <summary>
		/// Result list of the latest search, replaced by every Search() call and null until the
		/// first one. ClearAll and btnUndo_Click read its Count to decide whether any batches
		/// remain.
		/// </summary>
		private UndoBatchPaymentRowCollection undoBatchPaymentRowCollection;
		/// <summary>
		/// Replaced by BindGrid on every bind and null until the first search. SetOpMode in Undo
		/// mode and btnUndo_Click read its Count and Current, so they depend on a search having
		/// bound the grid first.
		/// </summary>
		private System.Windows.Forms.BindingSource bindingSource;
		private Xceed.Grid.DataRow currentRow;
		/// <summary>
		/// Taken from the application object in InitForm. LoadListAndCombos binds the reason list
		/// through it, so InitForm must set it before calling that method.
		/// </summary>
		private Tortara.Framework.Common.CodeTable ctCodeTables;

		/// <summary>
		/// Pushed together with each method name onto framework exception call stacks, so a shown
		/// error traces the path it took through this form.
		/// </summary>
		private string CLASS_NAME = "UndoBatchPayments";
		private bool validatedByUser;
		/// <summary>
		/// Holds the id of the second user who signed off the last undo. It is reset to 0 before
		/// each undo attempt, so a sign-off from an earlier attempt can never be reused for a later
		/// batch.
		/// </summary>
		private int validatedByUserId;
		/// <summary>
		/// Written only by SetOpMode, after the controls for the new mode have been switched.
		/// </summary>
		private OpModes currentOpMode;

		#endregion
		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;

		private Tortara.Framework.Controls.NGroupBox grpSearchCriteria;
		private Tortara.Framework.Controls.NPanel pnlSearchCriteria;
		private Tortara.Framework.Controls.NGroupBox grpReasonComment;
		private Tortara.Framework.Controls.NGroupBox grpItems;
		private Tortara.Framework.Controls.NLabel lblBatchNumber;
		private Tortara.Framework.Controls.NLabel lblBatchID;
		private Tortara.Framework.Controls.NStandardCombo cboBatchID;
		private Tortara.Framework.Controls.NLabel lblPayer;
		private Tortara.Framework.Controls.NStandardCombo cboPayer;
		private Tortara.Framework.Controls.NLabel lblEntryTo;
		private Tortara.Framework.Controls.NLabel lblEntryFrom;
		private Tortara.Framework.Controls.NNumericTextBox nTxtCheckAmount;
		private Tortara.Framework.Controls.NLabel lblCheckAmount;
		private Tortara.Framework.Controls.NLabel lblCheckNumber;
		private Tortara.Framework.Controls.NJanusCalendar dteServiceTo;
		private Tortara.Framework.Controls.NJanusCalendar dteServiceFrom;
		private Tortara.Framework.Controls.NLabel lblServiceTo;
		private Tortara.Framework.Controls.NLabel lblSrvFrom;
		private Tortara.Framework.Controls.NJanusCalendar dteEntryTo;
		private Tortara.Framework.Controls.NJanusCalendar dteEntryFrom;
		private Tortara.Framework.Controls.NButton btnClear;
		private Tortara.Framework.Controls.NButton btnSearch;
		private Tortara.Framework.Controls.NGrid grdMain;
		private Xceed.Grid.DataRow dataRowTemplate1;
		/// <summary>
		/// The group-by and column-manager rows are kept as fields because InitGrid clears the
		/// fixed header rows and adds these same two objects back.
		/// </summary>
		private Xceed.Grid.GroupByRow groupByRow1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Tortara.Framework.Controls.NButton btnUndo;
		private Tortara.Framework.Controls.NStandardCombo cboAdjustmentReason;
		private Tortara.Framework.Controls.NSimpleTextBox txtComment;
		private Tortara.Framework.Controls.NLabel lblReason;
		private Tortara.Framework.Controls.NLabel lblComment;
		private Tortara.Framework.Controls.NLabel lblRequired;
		private Tortara.Framework.Controls.NSimpleTextBox nTxtBatchNumber;
		private Tortara.Framework.Controls.NSimpleTextBox nTxtCheckNumber;

		#endregion

		#region Constructor

		/// <summary>
		/// Only builds the controls. Lists, grid columns and the starting mode are set up later,
		/// when the host calls Display.
		/// </summary>
		public UndoBatchPayments()
		{
			InitializeComponent();
		}

		#endregion

		#region Override Methods
		/// <summary>
		/// Entry point from the host shell. The form is shown before it is initialised, so the
		/// combo fills and preference reads run against a visible form.
		/// </summary>
		public override void Display(params string[] arguments)
		{
			// Each method keeps its own name here for the call stack entry or wrapping exception
			// built in its catch blocks.
			string METHOD_NAME = "Display()";

			try
			{

				this.Show();

				pnlMain.Visible = true;

				// Create list for grid
				this.batchRows = new NBillingBatchPaymentsDTO.UndoBatchPaymentRowCollection();

				// Init
				this.InitForm();
				// Bind Grid
				this.InitGrid();
			}
			catch (TortaraException ne)
			{
				// A framework exception already carries a call stack, so this method only adds its
				// own frame and passes it on. Any other exception is wrapped so callers only ever
				// see the framework exception type.
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);

				throw ne;
			}
			catch (SqlException sqlE)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, sqlE);
			}
			catch (Exception e)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, e);
			}
			finally
			{
				pnlMain.Visible = true;
			}
		}
		/// <summary>
		/// Rebuilds the grid columns from scratch, so calling it again never duplicates columns or
		/// header rows. Column names must match the property names of the batch row type, or the
		/// bound cells stay empty.
		/// </summary>
		private void InitGrid()
		{
			string METHOD_NAME = "InitGrid";

			try
			{
				this.grdMain.DataBindings.Clear();
				this.grdMain.DataRows.Clear();
				this.grdMain.Columns.Clear();
				// Clearing the header rows removes the designer-added group-by and column-manager
				// rows, so both are added back here.
				this.grdMain.FixedHeaderRows.Clear();

				this.grdMain.FixedHeaderRows.Add(groupByRow1);
				this.grdMain.FixedHeaderRows.Add(columnManagerRow1);

				// The column changes are batched between BeginInit and EndInit, so the grid lays
				// out once rather than once per column.
				this.grdMain.BeginInit();

				// Sixteen columns are declared, and all sixteen are added below: eight are shown
				// and eight are hidden.
				Xceed.Grid.DataBoundColumn colId;
				Xceed.Grid.DataBoundColumn colEntryFrom;
				Xceed.Grid.DataBoundColumn colPayerNaturalId;
				Xceed.Grid.DataBoundColumn colPayerName;
				Xceed.Grid.DataBoundColumn colServiceFrom;
				Xceed.Grid.DataBoundColumn colServiceTo;
				Xceed.Grid.DataBoundColumn colBatchNumber;
				Xceed.Grid.DataBoundColumn colCheckNumber;
				Xceed.Grid.DataBoundColumn colCheckAmount;
				Xceed.Grid.DataBoundColumn colBillingPaymentSourceTypeId;
				Xceed.Grid.DataBoundColumn colBillingPaymentSourceTypeDescription;
				Xceed.Grid.DataBoundColumn colCommentText;
				Xceed.Grid.DataBoundColumn colReasonCodeId;
				Xceed.Grid.DataBoundColumn colValidated;
				Xceed.Grid.DataBoundColumn colValidatedByUserId;
				Xceed.Grid.DataBoundColumn colEnteredBy;

				colId = new Xceed.Grid.DataBoundColumn("BatchId");
				colEntryFrom = new Xceed.Grid.DataBoundColumn("EntryDate");
				colPayerNaturalId = new Xceed.Grid.DataBoundColumn("PayerNaturalId");
				colPayerName = new Xceed.Grid.DataBoundColumn("PayerName");
				colServiceFrom = new Xceed.Grid.DataBoundColumn("ServiceFrom");
				colServiceTo = new Xceed.Grid.DataBoundColumn("ServiceTo");
				colBatchNumber = new Xceed.Grid.DataBoundColumn("BatchNumber");
				colCheckNumber = new Xceed.Grid.DataBoundColumn("CheckNumber");
				colCheckAmount = new Xceed.Grid.DataBoundColumn("CheckAmount");
				colBillingPaymentSourceTypeId = new Xceed.Grid.DataBoundColumn("BillingPaymentSourceTypeId");
				colBillingPaymentSourceTypeDescription = new Xceed.Grid.DataBoundColumn("BillingPaymentSourceTypeDescription");
				colCommentText = new Xceed.Grid.DataBoundColumn("CommentText");
				colReasonCodeId = new Xceed.Grid.DataBoundColumn("ReasonCodeId");
				colValidated = new Xceed.Grid.DataBoundColumn("Validated");
				colValidatedByUserId = new Xceed.Grid.DataBoundColumn("ValidatedByUserId");
				colEnteredBy = new Xceed.Grid.DataBoundColumn("EnteredBy");

				//-------------------------------------------------------------
				// Batch Id
				//-------------------------------------------------------------

				colId.Visible = true;
				// The shown columns take visible indexes 0 to 7 in this order: Batch ID, Entry
				// Date, Service From, Service To, Batch Number, Check Number, Check Amount,
				// Entered By.
				colId.VisibleIndex = 0;
				colId.Width = 60;
				colId.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
				colId.Title = "Batch ID";

				//-------------------------------------------------------------
				// Entry Date
				//-------------------------------------------------------------

				colEntryFrom.Visible = true;
				colEntryFrom.VisibleIndex = 1;
				colEntryFrom.Width = 112;
				colEntryFrom.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
				colEntryFrom.Title = "Entry Date";
				// "g" is the general date pattern with short time, so the entry date shows its
				// time of day without seconds in the current culture.
				colEntryFrom.FormatSpecifier = "g";

				//-------------------------------------------------------------
				// Payer Id
				//-------------------------------------------------------------

				colPayerNaturalId.Visible = false;
				// Hidden columns are still bound so that their values stay on the row. Their
				// VisibleIndex has no effect while they are hidden.
				colPayerNaturalId.VisibleIndex = 0;
				colPayerNaturalId.Width = 300;
				colPayerNaturalId.Title = "Payer ID";

				//-------------------------------------------------------------
				// Payer Name
				//-------------------------------------------------------------

				colPayerName.Visible = false;
				colPayerName.VisibleIndex = 0;
				colPayerName.Width = 300;
				colPayerName.Title = "Payer Name";

				//-------------------------------------------------------------
				// Service From
				//-------------------------------------------------------------

				colServiceFrom.Visible = true;
				colServiceFrom.VisibleIndex = 2;
				colServiceFrom.Width = 85;
				colServiceFrom.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
				colServiceFrom.Title = "Service From";

				//-------------------------------------------------------------
				// Service To
				//-------------------------------------------------------------

				colServiceTo.Visible = true;
				colServiceTo.VisibleIndex = 3;
				colServiceTo.Width = 85;
				colServiceTo.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
				colServiceTo.Title = "Service To";

				//-------------------------------------------------------------
				// Batch Number
				//-------------------------------------------------------------

				colBatchNumber.Visible = true;
				colBatchNumber.VisibleIndex = 4;
				colBatchNumber.Width = 90;
				colBatchNumber.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
				colBatchNumber.Title = "Batch Number";

				//-------------------------------------------------------------
				// Check Number
				//-------------------------------------------------------------

				colCheckNumber.Visible = true;
				colCheckNumber.VisibleIndex = 5;
				colCheckNumber.Width = 90;
				colCheckNumber.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
				colCheckNumber.Title = "Check Number";

				//-------------------------------------------------------------
				// Check Amount
				//-------------------------------------------------------------

				colCheckAmount.Visible = true;
				colCheckAmount.VisibleIndex = 6;
				colCheckAmount.Width = 90;
				colCheckAmount.Title = "Check Amount";
				// "c" formats the amount as currency in the current culture, for example 1250.5
				// shows as $1,250.50 under en-US.
				colCheckAmount.FormatSpecifier = "c";

				//-------------------------------------------------------------
				// Billing Payment Source Id
				//-------------------------------------------------------------

				colBillingPaymentSourceTypeId.Visible = false;
				colBillingPaymentSourceTypeId.VisibleIndex = 0;
				colBillingPaymentSourceTypeId.Width = 300;
				colBillingPaymentSourceTypeId.Title = "Payment Source ID";

				//-------------------------------------------------------------
				// Billing Payment Source Description
				//-------------------------------------------------------------

				colBillingPaymentSourceTypeDescription.Visible = false;
				colBillingPaymentSourceTypeDescription.VisibleIndex = 0;
				colBillingPaymentSourceTypeDescription.Width = 160;
				colBillingPaymentSourceTypeDescription.Title = "Payment Source";

				//-------------------------------------------------------------
				// Comment Text
				//-------------------------------------------------------------

				colCommentText.Visible = false;
				// CommentText, ReasonCodeId, Validated and ValidatedByUserId are the four fields
				// btnUndo_Click fills on the selected row before the undo call.
				colCommentText.VisibleIndex = 0;
				colCommentText.Width = 5;
				colCommentText.Title = "Comment Text";

				//-------------------------------------------------------------
				// Reason Code Id
				//-------------------------------------------------------------

				colReasonCodeId.Visible = false;
				colReasonCodeId.VisibleIndex = 0;
				colReasonCodeId.Width = 5;
				colReasonCodeId.Title = "Reason Code ID";

				//-------------------------------------------------------------
				// Validated
				//-------------------------------------------------------------

				colValidated.Visible = false;
				colValidated.VisibleIndex = 0;
				colValidated.Width = 5;
				colValidated.Title = "Validated";

				//-------------------------------------------------------------
				// Validated By User Id
				//-------------------------------------------------------------

				colValidatedByUserId.Visible = false;
				colValidatedByUserId.VisibleIndex = 0;
				colValidatedByUserId.Width = 5;
				colValidatedByUserId.Title = "Validation User ID";

				//-------------------------------------------------------------
				// Entered By
				//-------------------------------------------------------------

				colEnteredBy.Visible = true;
				// Entered By is the last shown column, at index 7.
				colEnteredBy.VisibleIndex = 7;
				colEnteredBy.Width = 120;
				colEnteredBy.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
				colEnteredBy.Title = "Entered By";

				// Columns are added in declaration order. The order on screen comes from the
				// VisibleIndex values set above.
				this.grdMain.Columns.Add(colId);
				this.grdMain.Columns.Add(colEntryFrom);
				this.grdMain.Columns.Add(colPayerNaturalId);
				this.grdMain.Columns.Add(colPayerName);
				this.grdMain.Columns.Add(colServiceFrom);
				this.grdMain.Columns.Add(colServiceTo);
				this.grdMain.Columns.Add(colBatchNumber);
				this.grdMain.Columns.Add(colCheckNumber);
				this.grdMain.Columns.Add(colCheckAmount);
				this.grdMain.Columns.Add(colBillingPaymentSourceTypeId);
				this.grdMain.Columns.Add(colBillingPaymentSourceTypeDescription);
				this.grdMain.Columns.Add(colCommentText);
				this.grdMain.Columns.Add(colReasonCodeId);
				this.grdMain.Columns.Add(colValidated);
				this.grdMain.Columns.Add(colValidatedByUserId);
				this.grdMain.Columns.Add(colEnteredBy);

				this.grdMain.EndInit();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException sqlE)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, sqlE);
			}
			catch (Exception e)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, e);
			}
		}
		/// <summary>
		/// The wait cursor is restored in finally, so it is reset even when loading fails.
		/// </summary>
		private void InitForm()
		{
			string METHOD_NAME = "InitForm";

			try
			{
				this.Cursor = Cursors.WaitCursor;

				// Must be set before LoadListAndCombos runs, because that method binds the reason
				// list through this object.
				ctCodeTables = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).CodeTables;

				// Adjustment Reason
				cboAdjustmentReason.Required = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("RequireBatchPaymentUndoReason");

				// Comment
				txtComment.Required = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("RequireBatchPaymentUndoComment");

				// combos
				LoadListAndCombos();

				//button status
				SetOpMode(OpModes.Search);
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException sqlE)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, sqlE);
			}
			catch (Exception e)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, e);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
		/// <summary>
		/// Fills the payer, batch and reason lists. The payer list is filtered by the service date
		/// range, which is usually empty on first load.
		/// </summary>
		private void LoadListAndCombos()
		{
			string METHOD_NAME = "LoadListAndCombos";

			try
			{
				// Payer
				List<object> parmList = new List<Object>();

				// The payer procedure receives service from first and service to second, so
				// swapping these two lines would swap the bounds of its range.
				parmList.Add(dteServiceFrom.Value);
				parmList.Add(dteServiceTo.Value);

				// payer_name is shown in the list and natural_id becomes SelectedValue, which
				// Search sends as PayerNaturalId.
				Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(cboPayer, MainSDIForm.Server,
					"billing_payers_combo_p", "payer_name", "natural_id", false, true, true, parmList.ToArray());

				// Batch
				Tortara.Framework.Common.Forms.CommonMethods.FillBoundComboNoSorting(cboBatchID, MainSDIForm.Server,
					"billing_payments_batch_info_combo_p", "description", "id", true);

				// The designer makes this a list-only combo. Switching it to DropDown lets users
				// type a batch, which means SelectedValue can be null when the typed text matches
				// no item. Search() maps that case to -1.
				cboBatchID.DropDownStyle = ComboBoxStyle.DropDown;
				cboBatchID.AutoCompleteMode = AutoCompleteMode.SuggestAppend;

				// payers combo.  default to none (not remove)
				cboPayer.SelectedIndex = 0;

				// Adjustment Reason.
				ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboAdjustmentReason, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctAdjustmentReasonsUndoPayments, !((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("RequireBatchPaymentUndoReason"), false);

				// Starts with no reason selected, so a required reason cannot pass validation by
				// accident.
				cboAdjustmentReason.SelectedIndex = -1;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);

				throw ne;
			}
			catch (SqlException sqlE)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, sqlE);
			}
			catch (Exception e)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, e);
			}
		}
		private void SetButtonState()
		{

		}
		/// <summary>
		/// A new BindingSource is created on every bind. btnUndo_Click reads the selected batch
		/// from its Current property, so the grid must always be bound through it.
		/// </summary>
		private void BindGrid()
		{
			string METHOD_NAME = "BindGrid";

			try
			{
				// Bind Controller
				this.bindingSource = new BindingSource();
				this.bindingSource.CurrentChanged += new System.EventHandler(this.bindingSource_CurrentChanged);
				// The source wraps the collection object itself, so the Count and Current that
				// SetOpMode and btnUndo_Click read reflect the rows of the latest search.
				this.bindingSource.DataSource = this.undoBatchPaymentRowCollection;

				this.grdMain.DataBindings.Clear();
				this.grdMain.DataSource = this.bindingSource;

				this.grdMain.Refresh();

			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);

				throw ne;
			}
			catch (SqlException sqlE)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, sqlE);
			}
			catch (Exception e)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, e);
			}
		}
		/// <summary>
		/// Switches which controls are usable. Undo mode locks the filters, so the criteria that
		/// produced the list are the same ones Search() reuses after an undo.
		/// </summary>
		private void SetOpMode(OpModes opMode)
		{
			string METHOD_NAME = "SetOpMode";

			try
			{
				//	search	stage
				if (opMode == OpModes.Search)
				{
					// Reason, comment and undo stay off while the filters are editable, so an undo
					// can only start from a loaded result list.
					cboAdjustmentReason.Enabled = false;
					txtComment.Enabled = false;
					btnUndo.Enabled = false;

					// Search and Clear are enabled in both modes. In Undo mode, Search reruns the
					// locked filters, and Clear is the only way back to editable filters.
					btnSearch.Enabled = true;
					btnClear.Enabled = true;

					cboPayer.Enabled = true;
					cboBatchID.Enabled = true;
					nTxtBatchNumber.Enabled = true;
					nTxtCheckAmount.Enabled = true;
					nTxtCheckNumber.Enabled = true;
					dteEntryFrom.Enabled = true;
					dteEntryTo.Enabled = true;
					dteServiceFrom.Enabled = true;
					dteServiceTo.Enabled = true;

					// Resetting the payer to the first entry means that returning to Search mode
					// always starts with no payer filter.
					cboPayer.SelectedIndex = 0;

					this.currentOpMode = OpModes.Search;
				}
				//	action mode (Undo)
				else if (opMode == OpModes.Undo)
				{
					// If no batches came back, the form stays in its current mode and no undo
					// controls are enabled.
					if (bindingSource.Count == 0)
						return;

					// Reason and comment open without any rights check, so a user without add,
					// delete or edit rights can fill them in but still cannot press Undo.
					cboAdjustmentReason.Enabled = true;
					txtComment.Enabled = true;

					// The undo button opens if the user has any one of the add, delete or edit
					// rights on this screen. Without one of them, the user can search but not
					// undo.
					if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(Convert.ToInt16(SecurityObject.Pages), this.SecurityObjectID) ||
										((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission(Convert.ToInt16(SecurityObject.Pages), this.SecurityObjectID) ||
										((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(Convert.ToInt16(SecurityObject.Pages), this.SecurityObjectID))
					{
						btnUndo.Enabled = true;
					}

					btnSearch.Enabled = true;
					btnClear.Enabled = true;

					cboPayer.Enabled = false;
					cboBatchID.Enabled = false;
					nTxtBatchNumber.Enabled = false;
					nTxtCheckAmount.Enabled = false;
					nTxtCheckNumber.Enabled = false;
					dteEntryFrom.Enabled = false;
					dteEntryTo.Enabled = false;
					dteServiceFrom.Enabled = false;
					dteServiceTo.Enabled = false;

					this.currentOpMode = OpModes.Undo;
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);

				throw ne;
			}
			catch (SqlException sqlE)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, sqlE);
			}
			catch (Exception e)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, e);
			}
		}
		/// <summary>
		/// Resets the filters to their empty values: the first batch entry, blank text, and null
		/// dates.
		/// </summary>
		private void ClearSearchCriteria()
		{
			string METHOD_NAME = "ClearSearchCriteria";

			try
			{
				// Picking index 0 selects a real list item, which also replaces any text typed
				// into the editable batch box, the case Search maps to -1.
				cboBatchID.SelectedIndex = 0;

				// The payer filter is not reset in this method. btnClear_Click follows with
				// SetOpMode(Search), which sets the payer back to its first entry.
				nTxtCheckNumber.ResetText();
				nTxtCheckAmount.ResetText();
				nTxtBatchNumber.ResetText();

				// Search tests each date by comparing BindableValue with DBNull.Value and treats a
				// match as an open end of the range.
				dteEntryFrom.BindableValue = null;
				dteEntryTo.BindableValue = null;
				dteServiceFrom.BindableValue = null;
				dteServiceTo.BindableValue = null;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException sqlE)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, sqlE);
			}
			catch (Exception e)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, e);
			}
		}
		/// <summary>
		/// Puts the undo inputs back to their starting state: no reason selected, so SelectedValue
		/// reads null and btnUndo_Click would send 0, and an empty comment. Runs after every undo
		/// and from ClearAll.
		/// </summary>
		private void ClearReasonComment()
		{
			string METHOD_NAME = "ClearReasonComment";

			try
			{
				this.cboAdjustmentReason.SelectedIndex = -1;
				this.txtComment.Text = "";
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException sqlE)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, sqlE);
			}
			catch (Exception e)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, e);
			}
		}
		/// <summary>
		/// Clears the filters and the reason/comment. The grid is only rebound when there were rows
		/// to remove.
		/// </summary>
		private void ClearAll()
		{
			string METHOD_NAME = "ClearAll";

			try
			{
				// search area
				ClearSearchCriteria();
				// Neither clear changes the mode. Callers follow ClearAll with SetOpMode(Search)
				// when the filters must unlock.
				ClearReasonComment();

				// batches
				if (this.undoBatchPaymentRowCollection != null && this.undoBatchPaymentRowCollection.Count > 0)
				{
					// The collection and the source over it are both emptied, and BindGrid then
					// binds a fresh source to the empty collection, so the grid shows no rows and
					// Count reads 0.
					this.undoBatchPaymentRowCollection.Clear();
					this.bindingSource.Clear();
					BindGrid();
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException sqlE)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, sqlE);
			}
			catch (Exception e)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, e);
			}
		}
		/// <summary>
		/// Runs the three gates before an undo, in this order: required fields, user confirmation,
		/// then the optional second-user sign-off. A failure at any gate returns false and nothing
		/// is sent. On success, validatedByUserId holds the validating user, or stays 0 when no
		/// sign-off is required.
		/// </summary>
		private bool ValidateBatchUndo(Int32 batchId)
		{
			string METHOD_NAME = "ValidateBatchUndo";
			try
			{
				// Assumes a grid row is selected. An empty selection throws here and is wrapped
				// like any other error.
				Xceed.Grid.DataRow selRow = (Xceed.Grid.DataRow)grdMain.SelectedRows[0];

				// Holds the ResetLabel result. True means at least one required field in the
				// reason/comment group is still empty, and the method stops before any prompt
				// appears.
				bool bReturn = false;

				// labels
				Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(grpReasonComment,
							System.Drawing.Color.Empty);

				// Set to no Required so we don't turn off the required ones when validation passes
				lblRequired.Visible = false;

				// If validation passes, but there are existing "Required" labels, lblRequired will turn off.
				bReturn = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(grpReasonComment,
							System.Drawing.Color.Firebrick); // Required Color

				// If it returned true, set lblRequired.Visible back to true
				lblRequired.Visible = bReturn;
				if (bReturn == true)
				{
					MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.",
							"Validation Failed!");
					return false;
				}

				// user confirmation to delete
				if (MessageBox.Show("You are about to Undo All Payments for this Batch. Are you sure you want to continue?",
					"Undo Batch Payments",
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Question) == DialogResult.Cancel)
				{
					// Cancel stops here, before any sign-off form opens, so no second user is
					// asked to validate a batch the operator has abandoned.
					return false;
				}

				// validation
				if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("RequireValidationForBatchPaymentUndo"))
				{
					// The batch id is passed to the validation form, so the sign-off is recorded
					// against this specific batch.
					using (Solsalio.Common.Forms.BaseValidationForm frmValidation = new Solsalio.Common.Forms.BaseValidationForm("Validate Undo Batch Payment/Charge",
						false, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserDisplayID, PreferencesAndHelpReferences.NET_CTL_00038,
						"A second user must validate this undo batch payment/charge transaction.", MainSDIForm.Server,
						(Tortara.Framework.Common.Forms.App)MainSDIForm.appObject, (int)Solsalio.Common.MethEnumerators.ValidationProgramAreas.UndoBatchPayment, (long)batchId))
					{
						// show form
						DialogResult selectionResult = frmValidation.ShowDialog();

						// get validated status
						Tortara.Framework.Remote.Shared.Enumerators.ValidationResults validatedStatus = frmValidation.validationResult;

						// get validated by user id
						validatedByUserId = frmValidation.ValidatedUserID;

						// validation failed
						if (selectionResult != DialogResult.OK ||
						   validatedStatus != Tortara.Framework.Remote.Shared.Enumerators.ValidationResults.NEW_ROW_SAVE_VALIDATED)
						{
							// A pass needs both an OK close and NEW_ROW_SAVE_VALIDATED.
							// validatedByUserId is written before this test, but returning false
							// keeps btnUndo_Click from using it, and the next attempt resets it to
							// 0.
							return false;
						}
					}
				}

				return true;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException sqlE)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, sqlE);
			}
			catch (Exception e)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, e);
			}
		}
		/// <summary>
		/// Turns the filter controls into a query and loads the matching batches. Empty filters
		/// become neutral values rather than nulls: check amount 0.00, batch and check number "",
		/// payer 0, batch 0, and dates null.
		/// </summary>
		private void Search()
		{
			string METHOD_NAME = "Search";

			try
			{
				decimal checkAmount;
				int selectedPayerId;
				string batchNumber;
				string checkNumber;
				int batchId;
				DateTime? entryFrom;
				DateTime? entryTo;
				DateTime? serviceFrom;
				DateTime? serviceTo;

				// check amount
				if (nTxtCheckAmount.Text == null || nTxtCheckAmount.Text == "")
				{
					// Typing 0 and leaving the box empty both reach the service as 0.00, so the
					// service cannot tell the two cases apart.
					checkAmount = 0.00M;
				}
				else
				{
					// The currency formatting is stripped before parsing, so a displayed
					// "$1,250.50" becomes 1250.50.
					checkAmount = Convert.ToDecimal(Tortara.Framework.Common.CommonMethods.RemoveCurrencyFormating(nTxtCheckAmount.Text));
				}

				// Billing Batch Number
				if (nTxtBatchNumber.Text == null || nTxtBatchNumber.Text == "")
				{
					batchNumber = "";
				}
				else
				{
					// Batch and check numbers are sent exactly as typed, with no trimming, so a
					// value made only of spaces is not treated as empty.
					batchNumber = nTxtBatchNumber.Text;
				}

				// Check Number
				if (nTxtCheckNumber.Text == null || nTxtCheckNumber.Text == "")
				{
					checkNumber = "";
				}
				else
				{
					checkNumber = nTxtCheckNumber.Text;
				}

				// DBNull is the combo's "none" entry and maps to 0, meaning any payer.
				if (cboPayer.SelectedValue == System.DBNull.Value)
				{
					selectedPayerId = 0;
				}
				else
				{
					// The cast unboxes SelectedValue, so the natural_id values must come back as
					// Int32. Any other boxed type throws InvalidCastException here, and the last
					// catch wraps it.
					selectedPayerId = (Int32)cboPayer.SelectedValue;
				}

				// DBNull (the "none" entry) maps to 0. Null, which is typed text matching no list
				// item, maps to -1. The two cases are sent to the service as different values.
				if (cboBatchID.SelectedValue == System.DBNull.Value)
				{
					batchId = 0;
				}
				else if (cboBatchID.SelectedValue == null)
				{
					batchId = -1;
				}
				else
				{
					// The batch id column is unboxed the same way and must also hold Int32 values.
					batchId = (Int32)cboBatchID.SelectedValue;
				}

				// DBNull marks a cleared date. It becomes null, so that end of the range is left
				// open.
				if (this.dteEntryFrom.BindableValue == System.DBNull.Value)
				{
					entryFrom = null;
				}
				else
				{
					// Convert.ToDateTime keeps whatever time the control holds. No start-of-day or
					// end-of-day adjustment is made to either bound.
					entryFrom = Convert.ToDateTime(this.dteEntryFrom.BindableValue);
				}

				if (this.dteEntryTo.BindableValue == System.DBNull.Value)
				{
					entryTo = null;
				}
				else
				{
					entryTo = Convert.ToDateTime(this.dteEntryTo.BindableValue);
				}

				if (this.dteServiceFrom.BindableValue == System.DBNull.Value)
				{
					serviceFrom = null;
				}
				else
				{
					serviceFrom = Convert.ToDateTime(this.dteServiceFrom.BindableValue);
				}

				if (this.dteServiceTo.BindableValue == System.DBNull.Value)
				{
					serviceTo = null;
				}
				else
				{
					serviceTo = Convert.ToDateTime(this.dteServiceTo.BindableValue);
				}

				// Every filter goes into the DTO, including the neutral ones, so the service
				// receives all nine fields on each search.
				NBillingDTOs.GetUndoBatchRowsDTO paymentsDTO = new NBillingDTOs.GetUndoBatchRowsDTO{BatchId = batchId, PayerNaturalId = selectedPayerId, 
					BatchNumber= batchNumber, CheckNumber = checkNumber, CheckAmount = checkAmount, EntryFrom = entryFrom, EntryTo  = entryTo,
					ServiceFrom = serviceFrom, ServiceTo = serviceTo };

				// Get Batches
				undoBatchPaymentRowCollection =
					Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.PaymentServiceWrapper.GetUndoBatchRows(MainSDIForm.Server, paymentsDTO)).Result;

				// The service call runs as a thread-pool task, and .Result blocks the UI thread
				// until it returns. A failure comes back wrapped in an AggregateException, which
				// the last catch wraps again. BindGrid must follow the assignment, and SetOpMode
				// must follow BindGrid because it reads the new source's Count.
				BindGrid();

				// Enable Buttons
				SetOpMode(OpModes.Undo);
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);

				throw ne;
			}
			catch (SqlException sqle)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, sqle);
			}
			catch (Exception e)
			{
				throw new TortaraException("",
					CLASS_NAME, METHOD_NAME, e);
			}
		}

		#endregion

		#region Control Event Methods

		private void bindingSource_CurrentChanged(object sender, EventArgs e)
		{
		}	
		/// <summary>
		/// Top-level handlers show errors to the user instead of rethrowing, since nothing above
		/// them can catch.
		/// </summary>
		private void btnSearch_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnSearch_Click";

			try
			{
				this.Cursor = Cursors.WaitCursor;

				// Errors from Search already carry Search's frame. This handler adds its own frame
				// and shows the error, so the form keeps whatever mode it had before the failed
				// search.
				Search();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);

				Tortara.Framework.Common.Error.Show(ne);
			}
			catch (SqlException sqlE)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",
					CLASS_NAME, METHOD_NAME, sqlE));
			}
			catch (Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",
					CLASS_NAME, METHOD_NAME, exc));
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
		/// <summary>
		/// Returns the form to an empty Search state. ClearAll empties the filters, reason, comment
		/// and rows, and SetOpMode(Search) then unlocks the filters and resets the payer to its
		/// first entry.
		/// </summary>
		private void btnClear_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnClear_Click";

			try
			{
				this.Cursor = Cursors.WaitCursor;

				ClearAll();
				this.SetOpMode(OpModes.Search);
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);

				Tortara.Framework.Common.Error.Show(ne);
			}
			catch (SqlException sqlE)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",
					CLASS_NAME, METHOD_NAME, sqlE));
			}
			catch (Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",
					CLASS_NAME, METHOD_NAME, exc));
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
		/// <summary>
		/// Reverses the batch currently selected in the grid. The comment, reason and sign-off are
		/// written onto that row, and it is sent as a one-item collection tagged with the current
		/// user.
		/// </summary>
		private void btnUndo_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnUndo_Click";

			try
			{
				this.Cursor = Cursors.WaitCursor;

				// get selected batch
				NBillingBatchPaymentsDTO.UndoBatchPaymentRow currentBatchRow = (NBillingBatchPaymentsDTO.UndoBatchPaymentRow)this.bindingSource.Current;

				// Reset before validation, so a sign-off from an earlier attempt cannot be
				// attached to this one.
				validatedByUserId = 0;

				// No field of the row changes until all three gates pass. A cancelled or failed
				// validation leaves both the row and the service untouched.
				if (ValidateBatchUndo(currentBatchRow.BatchId) == true)
				{
					// Add Validation
					currentBatchRow.CommentText = txtComment.Text;

					// With no reason selected, 0 is sent as the reason code.
					if (cboAdjustmentReason.SelectedValue == null)
					{
						currentBatchRow.ReasonCodeId = 0;
					}
					else
					{
						// The cast unboxes the code-table value, so the reason list must hold
						// Int32 values.
						currentBatchRow.ReasonCodeId = (Int32)cboAdjustmentReason.SelectedValue;
					}

					// A nonzero validating user is the only thing that marks the row as validated.
					// Without a sign-off, the row is sent with false and 0.
					if (validatedByUserId != 0)
					{
						currentBatchRow.Validated = true;
						currentBatchRow.ValidatedByUserId = validatedByUserId;
					}
					else
					{
						currentBatchRow.Validated = false;
						currentBatchRow.ValidatedByUserId = 0;
					}

					// A new one-item collection is built instead of sending the search results, so
					// only the selected batch is reversed even when several are listed.
					UndoBatchPaymentRowCollection undoPayments = new NBillingBatchPaymentsDTO.UndoBatchPaymentRowCollection();

					undoPayments.Add(currentBatchRow);
					// The collection carries the current user's id, which is separate from the
					// validating user recorded on the row itself.
					undoPayments.UserID = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID;

					// call to undo payments
					Int32 paymentCount = Task.Run(() => PaymentServiceWrapper.UndoBatchPayments(MainSDIForm.Server, undoPayments)).Result;

					// refresh
					ClearReasonComment();
					// Re-runs the same locked search, so the reversed batch drops out of the list
					// if the service no longer returns it.
					Search();

					// When the last batch has been reversed, the form resets completely and
					// returns to Search mode.
					if (this.undoBatchPaymentRowCollection.Count <= 0)
					{
						// When the rerun search returns nothing, SetOpMode(Undo) returns early on
						// the zero count and leaves the filters locked, so the form is reset here
						// explicitly.
						this.ClearAll();
						this.SetOpMode(OpModes.Search);
					}

					// refresh batches
					Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server,
							"id", "description", "billing_payments_batch_info_combo_v", cboBatchID, null, false, true, "description");
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);

				Tortara.Framework.Common.Error.Show(ne);
			}
			catch (SqlException sqlE)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",
					CLASS_NAME, METHOD_NAME, sqlE));
			}
			catch (Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",
					CLASS_NAME, METHOD_NAME, exc));
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
		/// <summary>
		/// Changing either service date refills the payer list, because that list is filtered by
		/// the service date range.
		/// </summary>
		private void dteServiceFrom_ValueChanged(object sender, EventArgs e)
		{
			string METHOD_NAME = "dteServiceFrom_ValueChanged";

			try
			{
				RefreshPayerCombo();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);

				Tortara.Framework.Common.Error.Show(ne);
			}
			catch (SqlException sqlE)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",
					CLASS_NAME, METHOD_NAME, sqlE));
			}
			catch (Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",
					CLASS_NAME, METHOD_NAME, exc));
			}
		}	// dteServiceFrom_ValueChanged
		private void dteServiceTo_ValueChanged(object sender, EventArgs e)
		{
			string METHOD_NAME = "dteServiceTo_ValueChanged";

			try
			{
				RefreshPayerCombo();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);

				Tortara.Framework.Common.Error.Show(ne);
			}
			catch (SqlException sqlE)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",
					CLASS_NAME, METHOD_NAME, sqlE));
			}
			catch (Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",
					CLASS_NAME, METHOD_NAME, exc));
			}
		}	// dteServiceTo_ValueChanged
		/// <summary>
		/// Refills the payer list for the current service dates and tries to keep the payer that
		/// was selected before the refill. A "none" selection is remembered as 0.
		/// </summary>
		private void RefreshPayerCombo()
		{
			string METHOD_NAME = "RefreshPayerCombo";

			try
			{
				// Payer
				List<object> parmList = new List<Object>();
				Int32 selectedPayerId = 0;

				if (cboPayer.SelectedValue != DBNull.Value)
				{
					selectedPayerId = Convert.ToInt32(cboPayer.SelectedValue);
				}

				parmList.Add(dteServiceFrom.Value);
				parmList.Add(dteServiceTo.Value);

				// Uses the same procedure and columns as LoadListAndCombos, so the refilled list
				// has the same shape and value type as the first fill.
				Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(cboPayer, MainSDIForm.Server,
					"billing_payers_combo_p", "payer_name", "natural_id", false, true, true, parmList.ToArray());

				// Reapplies the remembered payer when the refill left a different one selected.
				// If that payer is no longer in the list, it falls back to the first entry (none).
				if (!Equals(cboPayer.SelectedValue, selectedPayerId))
				{
					// Example: payer 4217 was selected and the refill landed on the first entry.
					// Setting SelectedValue to 4217 restores it if the new range still lists that
					// payer. If it is gone, no item matches, SelectedIndex drops to -1, and the
					// next check picks entry 0. A remembered 0 from a DBNull selection follows the
					// same path back to entry 0.
					cboPayer.SelectedValue = selectedPayerId;
				}
				if (cboPayer.SelectedIndex < 0)
				{
					cboPayer.SelectedIndex = 0;
				}
			}
			catch (TortaraException ne)
			{
				// Unlike the other private helpers, this method shows errors itself instead of
				// rethrowing. The service-date handlers that call it receive no exception from it,
				// and the date change that triggered it stays in place.
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);

				Tortara.Framework.Common.Error.Show(ne);
			}
			catch (SqlException sqlE)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",
					CLASS_NAME, METHOD_NAME, sqlE));
			}
			catch (Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",
					CLASS_NAME, METHOD_NAME, exc));
			}
		}	// RefreshPayerCombo
		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only designer-owned components are disposed here. The base class handles the rest.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
		#region Component Designer generated code

		/// <summary>
		/// Builds the layout and wires the events. The Search, Clear and Undo clicks and both
		/// service-date ValueChanged events are hooked, while the entry dates get no handler.
		/// cboBatchID starts list-only until LoadListAndCombos makes it editable. grdMain is
		/// read-only with single selection, which lets ValidateBatchUndo take SelectedRows[0] as
		/// the one chosen batch.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UndoBatchPayments));
			this.grpSearchCriteria = new Tortara.Framework.Controls.NGroupBox();
			this.pnlSearchCriteria = new Tortara.Framework.Controls.NPanel();
			this.nTxtCheckNumber = new Tortara.Framework.Controls.NSimpleTextBox();
			this.nTxtBatchNumber = new Tortara.Framework.Controls.NSimpleTextBox();
			this.btnClear = new Tortara.Framework.Controls.NButton();
			this.btnSearch = new Tortara.Framework.Controls.NButton();
			this.dteServiceTo = new Tortara.Framework.Controls.NJanusCalendar();
			this.dteServiceFrom = new Tortara.Framework.Controls.NJanusCalendar();
			this.lblServiceTo = new Tortara.Framework.Controls.NLabel();
			this.lblSrvFrom = new Tortara.Framework.Controls.NLabel();
			this.dteEntryTo = new Tortara.Framework.Controls.NJanusCalendar();
			this.dteEntryFrom = new Tortara.Framework.Controls.NJanusCalendar();
			this.lblEntryTo = new Tortara.Framework.Controls.NLabel();
			this.lblEntryFrom = new Tortara.Framework.Controls.NLabel();
			this.nTxtCheckAmount = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblCheckAmount = new Tortara.Framework.Controls.NLabel();
			this.lblCheckNumber = new Tortara.Framework.Controls.NLabel();
			this.lblBatchNumber = new Tortara.Framework.Controls.NLabel();
			this.lblBatchID = new Tortara.Framework.Controls.NLabel();
			this.cboBatchID = new Tortara.Framework.Controls.NStandardCombo();
			this.lblPayer = new Tortara.Framework.Controls.NLabel();
			this.cboPayer = new Tortara.Framework.Controls.NStandardCombo();
			this.grpItems = new Tortara.Framework.Controls.NGroupBox();
			this.grdMain = new Tortara.Framework.Controls.NGrid();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.grpReasonComment = new Tortara.Framework.Controls.NGroupBox();
			this.lblRequired = new Tortara.Framework.Controls.NLabel();
			this.lblComment = new Tortara.Framework.Controls.NLabel();
			this.lblReason = new Tortara.Framework.Controls.NLabel();
			this.txtComment = new Tortara.Framework.Controls.NSimpleTextBox();
			this.cboAdjustmentReason = new Tortara.Framework.Controls.NStandardCombo();
			this.btnUndo = new Tortara.Framework.Controls.NButton();
			this.pnlMain.SuspendLayout();
			this.grpSearchCriteria.SuspendLayout();
			this.pnlSearchCriteria.SuspendLayout();
			this.grpItems.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.grpReasonComment.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.btnUndo);
			this.pnlMain.Controls.Add(this.grpReasonComment);
			this.pnlMain.Controls.Add(this.grpItems);
			this.pnlMain.Controls.Add(this.grpSearchCriteria);
			// 
			// grpSearchCriteria
			// 
			this.grpSearchCriteria.AssociatedLabel = null;
			this.grpSearchCriteria.CanGrowHorizontally = false;
			this.grpSearchCriteria.CanGrowVertically = false;
			this.grpSearchCriteria.Controls.Add(this.pnlSearchCriteria);
			this.grpSearchCriteria.FixedHeight = 0D;
			this.grpSearchCriteria.FixedWidth = 0D;
			this.grpSearchCriteria.HeightFactor = 1D;
			this.grpSearchCriteria.Location = new System.Drawing.Point(7, 6);
			this.grpSearchCriteria.Name = "grpSearchCriteria";
			this.grpSearchCriteria.Required = false;
			this.grpSearchCriteria.Size = new System.Drawing.Size(770, 122);
			this.grpSearchCriteria.TabIndex = 0;
			this.grpSearchCriteria.TabStop = false;
			this.grpSearchCriteria.Text = "Search Criteria";
			this.grpSearchCriteria.WidthFactor = 1D;
			// 
			// pnlSearchCriteria
			// 
			this.pnlSearchCriteria.AssociatedLabel = null;
			this.pnlSearchCriteria.BackColor = System.Drawing.Color.Transparent;
			this.pnlSearchCriteria.CanGrowHorizontally = false;
			this.pnlSearchCriteria.CanGrowVertically = false;
			this.pnlSearchCriteria.Controls.Add(this.nTxtCheckNumber);
			this.pnlSearchCriteria.Controls.Add(this.nTxtBatchNumber);
			this.pnlSearchCriteria.Controls.Add(this.btnClear);
			this.pnlSearchCriteria.Controls.Add(this.btnSearch);
			this.pnlSearchCriteria.Controls.Add(this.dteServiceTo);
			this.pnlSearchCriteria.Controls.Add(this.dteServiceFrom);
			this.pnlSearchCriteria.Controls.Add(this.lblServiceTo);
			this.pnlSearchCriteria.Controls.Add(this.lblSrvFrom);
			this.pnlSearchCriteria.Controls.Add(this.dteEntryTo);
			this.pnlSearchCriteria.Controls.Add(this.dteEntryFrom);
			this.pnlSearchCriteria.Controls.Add(this.lblEntryTo);
			this.pnlSearchCriteria.Controls.Add(this.lblEntryFrom);
			this.pnlSearchCriteria.Controls.Add(this.nTxtCheckAmount);
			this.pnlSearchCriteria.Controls.Add(this.lblCheckAmount);
			this.pnlSearchCriteria.Controls.Add(this.lblCheckNumber);
			this.pnlSearchCriteria.Controls.Add(this.lblBatchNumber);
			this.pnlSearchCriteria.Controls.Add(this.lblBatchID);
			this.pnlSearchCriteria.Controls.Add(this.cboBatchID);
			this.pnlSearchCriteria.Controls.Add(this.lblPayer);
			this.pnlSearchCriteria.Controls.Add(this.cboPayer);
			this.pnlSearchCriteria.FixedHeight = 0D;
			this.pnlSearchCriteria.FixedWidth = 0D;
			this.pnlSearchCriteria.HeightFactor = 1D;
			this.pnlSearchCriteria.Location = new System.Drawing.Point(6, 16);
			this.pnlSearchCriteria.Name = "pnlSearchCriteria";
			this.pnlSearchCriteria.Required = false;
			this.pnlSearchCriteria.Size = new System.Drawing.Size(758, 100);
			this.pnlSearchCriteria.TabIndex = 0;
			this.pnlSearchCriteria.WidthFactor = 1D;
			// 
			// nTxtCheckNumber
			// 
			this.nTxtCheckNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.nTxtCheckNumber.AssociatedLabel = null;
			this.nTxtCheckNumber.HiddenText = "";
			this.nTxtCheckNumber.IsDirty = false;
			this.nTxtCheckNumber.Location = new System.Drawing.Point(97, 61);
			this.nTxtCheckNumber.Name = "nTxtCheckNumber";
			this.nTxtCheckNumber.Required = true;
			this.nTxtCheckNumber.ShowCutCopyPasteContextMenu = false;
			this.nTxtCheckNumber.Size = new System.Drawing.Size(122, 21);
			this.nTxtCheckNumber.TabIndex = 4;
			this.nTxtCheckNumber.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.TEXT;
			this.nTxtCheckNumber.UnderlineYOffset = 0;
			// 
			// nTxtBatchNumber
			// 
			this.nTxtBatchNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.nTxtBatchNumber.AssociatedLabel = null;
			this.nTxtBatchNumber.HiddenText = "";
			this.nTxtBatchNumber.IsDirty = false;
			this.nTxtBatchNumber.Location = new System.Drawing.Point(293, 34);
			this.nTxtBatchNumber.Name = "nTxtBatchNumber";
			this.nTxtBatchNumber.Required = true;
			this.nTxtBatchNumber.ShowCutCopyPasteContextMenu = false;
			this.nTxtBatchNumber.Size = new System.Drawing.Size(125, 21);
			this.nTxtBatchNumber.TabIndex = 3;
			this.nTxtBatchNumber.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.TEXT;
			this.nTxtBatchNumber.UnderlineYOffset = 0;
			// 
			// btnClear
			// 
			this.btnClear.AssociatedLabel = null;
			this.btnClear.AssociatedMenuName = null;
			this.btnClear.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NORMAL;
			this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClear.Location = new System.Drawing.Point(628, 35);
			this.btnClear.Name = "btnClear";
			this.btnClear.Required = false;
			this.btnClear.Size = new System.Drawing.Size(118, 22);
			this.btnClear.TabIndex = 19;
			this.btnClear.Text = "Clear";
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// btnSearch
			// 
			this.btnSearch.AssociatedLabel = null;
			this.btnSearch.AssociatedMenuName = null;
			this.btnSearch.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NORMAL;
			this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSearch.Location = new System.Drawing.Point(628, 7);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Required = false;
			this.btnSearch.Size = new System.Drawing.Size(118, 22);
			this.btnSearch.TabIndex = 18;
			this.btnSearch.Text = "Search";
			this.btnSearch.UseVisualStyleBackColor = true;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// dteServiceTo
			// 
			this.dteServiceTo.AssociatedLabel = null;
			this.dteServiceTo.BindableValue = ((object)(resources.GetObject("dteServiceTo.BindableValue")));
			this.dteServiceTo.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteServiceTo.DropDownCalendar.Name = "";
			this.dteServiceTo.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteServiceTo.DropDownCalendar.TabIndex = 0;
			this.dteServiceTo.EditStyle = Janus.Windows.CalendarCombo.EditStyle.TextBox;
			this.dteServiceTo.IsDirty = false;
			this.dteServiceTo.IsNullDate = true;
			this.dteServiceTo.Location = new System.Drawing.Point(628, 62);
			this.dteServiceTo.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteServiceTo.Name = "dteServiceTo";
			this.dteServiceTo.Nullable = true;
			this.dteServiceTo.Required = false;
			this.dteServiceTo.Size = new System.Drawing.Size(84, 20);
			this.dteServiceTo.TabIndex = 17;
			this.dteServiceTo.ValueChanged += new System.EventHandler(this.dteServiceTo_ValueChanged);
			// 
			// dteServiceFrom
			// 
			this.dteServiceFrom.AssociatedLabel = null;
			this.dteServiceFrom.BindableValue = ((object)(resources.GetObject("dteServiceFrom.BindableValue")));
			this.dteServiceFrom.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteServiceFrom.DropDownCalendar.Name = "";
			this.dteServiceFrom.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteServiceFrom.DropDownCalendar.TabIndex = 0;
			this.dteServiceFrom.EditStyle = Janus.Windows.CalendarCombo.EditStyle.TextBox;
			this.dteServiceFrom.IsDirty = false;
			this.dteServiceFrom.IsNullDate = true;
			this.dteServiceFrom.Location = new System.Drawing.Point(493, 62);
			this.dteServiceFrom.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteServiceFrom.Name = "dteServiceFrom";
			this.dteServiceFrom.Nullable = true;
			this.dteServiceFrom.Required = false;
			this.dteServiceFrom.Size = new System.Drawing.Size(84, 20);
			this.dteServiceFrom.TabIndex = 16;
			this.dteServiceFrom.ValueChanged += new System.EventHandler(this.dteServiceFrom_ValueChanged);
			// 
			// lblServiceTo
			// 
			this.lblServiceTo.AssociatedLabel = null;
			this.lblServiceTo.AutoSize = true;
			this.lblServiceTo.IsDataLabel = false;
			this.lblServiceTo.Location = new System.Drawing.Point(587, 65);
			this.lblServiceTo.Name = "lblServiceTo";
			this.lblServiceTo.Required = false;
			this.lblServiceTo.Size = new System.Drawing.Size(42, 13);
			this.lblServiceTo.TabIndex = 15;
			this.lblServiceTo.Text = "Srv To:";
			// 
			// lblSrvFrom
			// 
			this.lblSrvFrom.AssociatedLabel = null;
			this.lblSrvFrom.AutoSize = true;
			this.lblSrvFrom.IsDataLabel = false;
			this.lblSrvFrom.Location = new System.Drawing.Point(429, 65);
			this.lblSrvFrom.Name = "lblSrvFrom";
			this.lblSrvFrom.Required = false;
			this.lblSrvFrom.Size = new System.Drawing.Size(52, 13);
			this.lblSrvFrom.TabIndex = 14;
			this.lblSrvFrom.Text = "Srv From:";
			// 
			// dteEntryTo
			// 
			this.dteEntryTo.AssociatedLabel = null;
			this.dteEntryTo.BindableValue = ((object)(resources.GetObject("dteEntryTo.BindableValue")));
			this.dteEntryTo.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteEntryTo.DropDownCalendar.Name = "";
			this.dteEntryTo.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteEntryTo.DropDownCalendar.TabIndex = 0;
			this.dteEntryTo.EditStyle = Janus.Windows.CalendarCombo.EditStyle.TextBox;
			this.dteEntryTo.IsDirty = false;
			this.dteEntryTo.IsNullDate = true;
			this.dteEntryTo.Location = new System.Drawing.Point(493, 36);
			this.dteEntryTo.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteEntryTo.Name = "dteEntryTo";
			this.dteEntryTo.Nullable = true;
			this.dteEntryTo.Required = false;
			this.dteEntryTo.Size = new System.Drawing.Size(84, 20);
			this.dteEntryTo.TabIndex = 13;
			// 
			// dteEntryFrom
			// 
			this.dteEntryFrom.AssociatedLabel = null;
			this.dteEntryFrom.BindableValue = ((object)(resources.GetObject("dteEntryFrom.BindableValue")));
			this.dteEntryFrom.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteEntryFrom.DropDownCalendar.Name = "";
			this.dteEntryFrom.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteEntryFrom.DropDownCalendar.TabIndex = 0;
			this.dteEntryFrom.EditStyle = Janus.Windows.CalendarCombo.EditStyle.TextBox;
			this.dteEntryFrom.IsDirty = false;
			this.dteEntryFrom.IsNullDate = true;
			this.dteEntryFrom.Location = new System.Drawing.Point(494, 8);
			this.dteEntryFrom.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteEntryFrom.Name = "dteEntryFrom";
			this.dteEntryFrom.Nullable = true;
			this.dteEntryFrom.Required = false;
			this.dteEntryFrom.Size = new System.Drawing.Size(84, 20);
			this.dteEntryFrom.TabIndex = 12;
			// 
			// lblEntryTo
			// 
			this.lblEntryTo.AssociatedLabel = null;
			this.lblEntryTo.AutoSize = true;
			this.lblEntryTo.IsDataLabel = false;
			this.lblEntryTo.Location = new System.Drawing.Point(430, 38);
			this.lblEntryTo.Name = "lblEntryTo";
			this.lblEntryTo.Required = false;
			this.lblEntryTo.Size = new System.Drawing.Size(50, 13);
			this.lblEntryTo.TabIndex = 11;
			this.lblEntryTo.Text = "Entry To:";
			// 
			// lblEntryFrom
			// 
			this.lblEntryFrom.AssociatedLabel = null;
			this.lblEntryFrom.AutoSize = true;
			this.lblEntryFrom.IsDataLabel = false;
			this.lblEntryFrom.Location = new System.Drawing.Point(430, 11);
			this.lblEntryFrom.Name = "lblEntryFrom";
			this.lblEntryFrom.Required = false;
			this.lblEntryFrom.Size = new System.Drawing.Size(60, 13);
			this.lblEntryFrom.TabIndex = 10;
			this.lblEntryFrom.Text = "Entry From:";
			// 
			// nTxtCheckAmount
			// 
			this.nTxtCheckAmount.AllowNegative = false;
			this.nTxtCheckAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.nTxtCheckAmount.AssociatedLabel = null;
			this.nTxtCheckAmount.ForceDecimals = false;
			this.nTxtCheckAmount.HiddenText = "";
			this.nTxtCheckAmount.IsDirty = false;
			this.nTxtCheckAmount.Location = new System.Drawing.Point(293, 62);
			this.nTxtCheckAmount.MaxValue = 2147483647D;
			this.nTxtCheckAmount.MinValue = 0D;
			this.nTxtCheckAmount.Name = "nTxtCheckAmount";
			this.nTxtCheckAmount.NumberOfDecimalDigits = 2;
			this.nTxtCheckAmount.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.REAL;
			this.nTxtCheckAmount.Required = false;
			this.nTxtCheckAmount.ShowCutCopyPasteContextMenu = false;
			this.nTxtCheckAmount.Size = new System.Drawing.Size(125, 21);
			this.nTxtCheckAmount.TabIndex = 5;
			this.nTxtCheckAmount.UnderlineYOffset = 0;
			// 
			// lblCheckAmount
			// 
			this.lblCheckAmount.AssociatedLabel = null;
			this.lblCheckAmount.AutoSize = true;
			this.lblCheckAmount.IsDataLabel = false;
			this.lblCheckAmount.Location = new System.Drawing.Point(227, 65);
			this.lblCheckAmount.Name = "lblCheckAmount";
			this.lblCheckAmount.Required = false;
			this.lblCheckAmount.Size = new System.Drawing.Size(62, 13);
			this.lblCheckAmount.TabIndex = 8;
			this.lblCheckAmount.Text = "Check Amt:";
			// 
			// lblCheckNumber
			// 
			this.lblCheckNumber.AssociatedLabel = null;
			this.lblCheckNumber.AutoSize = true;
			this.lblCheckNumber.IsDataLabel = false;
			this.lblCheckNumber.Location = new System.Drawing.Point(3, 64);
			this.lblCheckNumber.Name = "lblCheckNumber";
			this.lblCheckNumber.Required = false;
			this.lblCheckNumber.Size = new System.Drawing.Size(61, 13);
			this.lblCheckNumber.TabIndex = 6;
			this.lblCheckNumber.Text = "Check No.:";
			// 
			// lblBatchNumber
			// 
			this.lblBatchNumber.AssociatedLabel = null;
			this.lblBatchNumber.AutoSize = true;
			this.lblBatchNumber.IsDataLabel = false;
			this.lblBatchNumber.Location = new System.Drawing.Point(227, 37);
			this.lblBatchNumber.Name = "lblBatchNumber";
			this.lblBatchNumber.Required = false;
			this.lblBatchNumber.Size = new System.Drawing.Size(58, 13);
			this.lblBatchNumber.TabIndex = 4;
			this.lblBatchNumber.Text = "Batch No.:";
			// 
			// lblBatchID
			// 
			this.lblBatchID.AssociatedLabel = null;
			this.lblBatchID.AutoSize = true;
			this.lblBatchID.IsDataLabel = false;
			this.lblBatchID.Location = new System.Drawing.Point(3, 37);
			this.lblBatchID.Name = "lblBatchID";
			this.lblBatchID.Required = false;
			this.lblBatchID.Size = new System.Drawing.Size(52, 13);
			this.lblBatchID.TabIndex = 3;
			this.lblBatchID.Text = "Batch ID:";
			// 
			// cboBatchID
			// 
			this.cboBatchID.AssociatedLabel = null;
			this.cboBatchID.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboBatchID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBatchID.FormattingEnabled = true;
			this.cboBatchID.IsDirty = false;
			this.cboBatchID.Location = new System.Drawing.Point(97, 34);
			this.cboBatchID.Name = "cboBatchID";
			this.cboBatchID.Required = false;
			this.cboBatchID.Size = new System.Drawing.Size(122, 21);
			this.cboBatchID.TabIndex = 2;
			// 
			// lblPayer
			// 
			this.lblPayer.AssociatedLabel = null;
			this.lblPayer.AutoSize = true;
			this.lblPayer.IsDataLabel = false;
			this.lblPayer.Location = new System.Drawing.Point(3, 10);
			this.lblPayer.Name = "lblPayer";
			this.lblPayer.Required = false;
			this.lblPayer.Size = new System.Drawing.Size(85, 13);
			this.lblPayer.TabIndex = 1;
			this.lblPayer.Text = "Payer/Rate Grp:";
			// 
			// cboPayer
			// 
			this.cboPayer.AssociatedLabel = null;
			this.cboPayer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboPayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPayer.FormattingEnabled = true;
			this.cboPayer.IsDirty = false;
			this.cboPayer.Location = new System.Drawing.Point(97, 7);
			this.cboPayer.Name = "cboPayer";
			this.cboPayer.Required = true;
			this.cboPayer.Size = new System.Drawing.Size(321, 21);
			this.cboPayer.TabIndex = 0;
			// 
			// grpItems
			// 
			this.grpItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.grpItems.AssociatedLabel = null;
			this.grpItems.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.grpItems.CanGrowHorizontally = false;
			this.grpItems.CanGrowVertically = true;
			this.grpItems.Controls.Add(this.grdMain);
			this.grpItems.FixedHeight = 0D;
			this.grpItems.FixedWidth = 0D;
			this.grpItems.HeightFactor = 1D;
			this.grpItems.Location = new System.Drawing.Point(7, 131);
			this.grpItems.Name = "grpItems";
			this.grpItems.Required = false;
			this.grpItems.Size = new System.Drawing.Size(770, 230);
			this.grpItems.TabIndex = 1;
			this.grpItems.TabStop = false;
			this.grpItems.Text = "Batch Payments";
			this.grpItems.WidthFactor = 1D;
			// 
			// grdMain
			// 
			this.grdMain.AllowCellNavigation = false;
			this.grdMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
					| System.Windows.Forms.AnchorStyles.Left) 
					| System.Windows.Forms.AnchorStyles.Right));
			this.grdMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdMain.DataRowTemplate = this.dataRowTemplate1;
			this.grdMain.FixedColumnSplitter.Visible = false;
			this.grdMain.FixedHeaderRows.Add(this.groupByRow1);
			this.grdMain.FixedHeaderRows.Add(this.columnManagerRow1);
			this.grdMain.Location = new System.Drawing.Point(6, 19);
			this.grdMain.Name = "grdMain";
			this.grdMain.ReadOnly = true;
			this.grdMain.RowSelectorPane.Visible = false;
			this.grdMain.SelectionBackColor = System.Drawing.Color.SteelBlue;
			this.grdMain.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.grdMain.Size = new System.Drawing.Size(758, 197);
			this.grdMain.TabIndex = 0;
			this.grdMain.UIStyle = Xceed.UI.UIStyle.VisualStudio2005_Custom;
			// 
			// groupByRow1
			// 
			this.groupByRow1.Visible = false;
			// 
			// grpReasonComment
			// 
			this.grpReasonComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.grpReasonComment.AssociatedLabel = null;
			this.grpReasonComment.CanGrowHorizontally = false;
			this.grpReasonComment.CanGrowVertically = false;
			this.grpReasonComment.Controls.Add(this.lblRequired);
			this.grpReasonComment.Controls.Add(this.lblComment);
			this.grpReasonComment.Controls.Add(this.lblReason);
			this.grpReasonComment.Controls.Add(this.txtComment);
			this.grpReasonComment.Controls.Add(this.cboAdjustmentReason);
			this.grpReasonComment.FixedHeight = 0D;
			this.grpReasonComment.FixedWidth = 0D;
			this.grpReasonComment.HeightFactor = 1D;
			this.grpReasonComment.Location = new System.Drawing.Point(7, 367);
			this.grpReasonComment.Name = "grpReasonComment";
			this.grpReasonComment.Required = false;
			this.grpReasonComment.Size = new System.Drawing.Size(770, 84);
			this.grpReasonComment.TabIndex = 2;
			this.grpReasonComment.TabStop = false;
			this.grpReasonComment.Text = "Reason/Comments";
			this.grpReasonComment.WidthFactor = 1D;
			// 
			// lblRequired
			// 
			this.lblRequired.AssociatedLabel = null;
			this.lblRequired.AutoSize = true;
			this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
			this.lblRequired.IsDataLabel = false;
			this.lblRequired.Location = new System.Drawing.Point(6, 64);
			this.lblRequired.Name = "lblRequired";
			this.lblRequired.Required = false;
			this.lblRequired.Size = new System.Drawing.Size(57, 13);
			this.lblRequired.TabIndex = 4;
			this.lblRequired.Text = "* Required";
			this.lblRequired.Visible = false;
			// 
			// lblComment
			// 
			this.lblComment.AssociatedLabel = null;
			this.lblComment.AutoSize = true;
			this.lblComment.IsDataLabel = false;
			this.lblComment.Location = new System.Drawing.Point(6, 46);
			this.lblComment.Name = "lblComment";
			this.lblComment.Required = false;
			this.lblComment.Size = new System.Drawing.Size(54, 13);
			this.lblComment.TabIndex = 3;
			this.lblComment.Text = "Comment:";
			// 
			// lblReason
			// 
			this.lblReason.AssociatedLabel = null;
			this.lblReason.AutoSize = true;
			this.lblReason.IsDataLabel = false;
			this.lblReason.Location = new System.Drawing.Point(6, 20);
			this.lblReason.Name = "lblReason";
			this.lblReason.Required = false;
			this.lblReason.Size = new System.Drawing.Size(91, 13);
			this.lblReason.TabIndex = 2;
			this.lblReason.Text = "Reason for Undo:";
			// 
			// txtComment
			// 
			this.txtComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtComment.AssociatedLabel = this.lblComment;
			this.txtComment.HiddenText = "";
			this.txtComment.IsDirty = false;
			this.txtComment.Location = new System.Drawing.Point(103, 44);
			this.txtComment.MaxLength = 2000;
			this.txtComment.Multiline = true;
			this.txtComment.Name = "txtComment";
			this.txtComment.Required = false;
			this.txtComment.ShowCutCopyPasteContextMenu = false;
			this.txtComment.Size = new System.Drawing.Size(660, 33);
			this.txtComment.TabIndex = 1;
			this.txtComment.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.TEXT;
			this.txtComment.UnderlineYOffset = 0;
			// 
			// cboAdjustmentReason
			// 
			this.cboAdjustmentReason.AssociatedLabel = this.lblReason;
			this.cboAdjustmentReason.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboAdjustmentReason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAdjustmentReason.FormattingEnabled = true;
			this.cboAdjustmentReason.IsDirty = false;
			this.cboAdjustmentReason.Location = new System.Drawing.Point(103, 17);
			this.cboAdjustmentReason.Name = "cboAdjustmentReason";
			this.cboAdjustmentReason.Required = false;
			this.cboAdjustmentReason.Size = new System.Drawing.Size(660, 21);
			this.cboAdjustmentReason.TabIndex = 0;
			// 
			// btnUndo
			// 
			this.btnUndo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUndo.AssociatedLabel = null;
			this.btnUndo.AssociatedMenuName = null;
			this.btnUndo.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NORMAL;
			this.btnUndo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnUndo.Location = new System.Drawing.Point(641, 457);
			this.btnUndo.Name = "btnUndo";
			this.btnUndo.Required = false;
			this.btnUndo.Size = new System.Drawing.Size(118, 22);
			this.btnUndo.TabIndex = 4;
			this.btnUndo.Text = "Undo Selected";
			this.btnUndo.UseVisualStyleBackColor = true;
			this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
			// 
			// UndoBatchPayments
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "UndoBatchPayments";
			this.pnlMain.ResumeLayout(false);
			this.grpSearchCriteria.ResumeLayout(false);
			this.pnlSearchCriteria.ResumeLayout(false);
			this.pnlSearchCriteria.PerformLayout();
			this.grpItems.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.grpReasonComment.ResumeLayout(false);
			this.grpReasonComment.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
