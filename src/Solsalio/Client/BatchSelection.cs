/*
 * Shows a search form over billing batch payments and hands the chosen batch ID back to the
 * billing batch payments screen that opened it. Display shows the form, fills the payer combo and
 * builds the empty grid columns. Search turns the payer, batch number, check number, check amount
 * and the entry and service date ranges into a BatchPaymentSelectionDTO. It fetches the matching
 * rows through BillingPaymentsServiceWrapper, stores them in batchPaymentSelectionRows and passes
 * them to BindGrid. InitGrid has to run before BindGrid, because BindGrid looks up each column by
 * name. Helper methods wrap their failures in TortaraException with a call-stack entry, and the
 * Clear and Search click handlers show those errors instead of rethrowing them.
 */
using System;
using System.ComponentModel;
using Xceed.Grid;
using Janus.Windows.CalendarCombo;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;

using System.Data;
using System.Collections.Generic;

using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for BatchSelection.
	/// </summary>
	public class BatchSelection : Solsalio.Client.MethCenteredSDIChildDoc, ISolsalioForm
	{
        /// <summary>
        /// Each method passes this name, together with its own METHOD_NAME, to TortaraException or
        /// CallStack.Push, so a reported error names both the class and the method.
        /// </summary>
        private string CLASS_NAME = "BatchSelection";
        /// <summary>
        /// Holds the rows from the last search. Search replaces it even when the result is empty,
        /// while BindGrid and ClearAll bind the grid to whatever it holds at that moment.
        /// </summary>
        private List<BatchPaymentSelectionRow> batchPaymentSelectionRows;
        /// <summary>
        /// Set by BindGrid to the grid's current row after it selects the first row, and only when
        /// the grid has rows.
        /// </summary>
        private Xceed.Grid.DataRow currentRow;
        /// <summary>
        /// Assigned only by the object overload of Display. btnSelect_Click calls
        /// UpdateFromBatchSelection on it to return the chosen batch ID.
        /// </summary>
        private BillingBatchPayments billingBatchPayments;

		/// <summary>
		/// Created in InitializeComponent and disposed in Dispose when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private Tortara.Framework.Controls.NGroupBox grpSearchCriteria;
        private Tortara.Framework.Controls.NPanel pnlSearchCriteria;
        private Tortara.Framework.Controls.NGroupBox grpItems;
        private Tortara.Framework.Controls.NLabel lblBatchNumber;
        private Tortara.Framework.Controls.NLabel lblPayer;
        /// <summary>
        /// Filled by LoadListAndCombos. Search sends its SelectedValue as the payer's natural ID.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboPayer;
        private Tortara.Framework.Controls.NLabel lblEntryTo;
        private Tortara.Framework.Controls.NLabel lblEntryFrom;
        /// <summary>
        /// A currency box limited by the designer to 0 through 2147483647 with two decimal digits.
        /// Search sends empty text as 0.
        /// </summary>
        private Tortara.Framework.Controls.NNumericTextBox nTxtCheckAmount;
        private Tortara.Framework.Controls.NLabel lblCheckAmount;
        private Tortara.Framework.Controls.NLabel lblCheckNumber;
        /// <summary>
        /// Like the other three date boxes, this one is nullable. Search sends an empty box as a
        /// null end of its range.
        /// </summary>
        private Tortara.Framework.Controls.NJanusCalendar dteServiceTo;
        private Tortara.Framework.Controls.NJanusCalendar dteServiceFrom;
        private Tortara.Framework.Controls.NLabel lblServiceTo;
        private Tortara.Framework.Controls.NLabel lblSrvFrom;
        private Tortara.Framework.Controls.NJanusCalendar dteEntryTo;
        private Tortara.Framework.Controls.NJanusCalendar dteEntryFrom;
        private Tortara.Framework.Controls.NButton btnClear;
        private Tortara.Framework.Controls.NButton btnSearch;
        /// <summary>
        /// Read-only, with single-row selection and no cell navigation, so a click picks a whole
        /// batch row. InitGrid creates its columns and BindGrid sets its data source.
        /// </summary>
        private Tortara.Framework.Controls.NGrid grdMain;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private GroupByRow groupByRow1;
        /// <summary>
        /// InitGrid puts this back as the only fixed header row, so the group-by row that the
        /// designer also adds does not appear once Display has run.
        /// </summary>
        private ColumnManagerRow columnManagerRow1;
        private Tortara.Framework.Controls.NButton btnSelect;
        private Tortara.Framework.Controls.NSimpleTextBox nTxtBatchNumber;
        private Tortara.Framework.Controls.NSimpleTextBox nTxtCheckNumber;
        private Tortara.Framework.Controls.NButton btnClose;

		/// <summary>
		/// Only builds the controls. Payers and grid columns are loaded when Display is called.
		/// </summary>
		public BatchSelection()
		{
			InitializeComponent();
		}

        #region "Database interation routiens"
        /// <summary>
        /// This overload receives no caller screen, so it leaves billingBatchPayments as it is.
        /// Apart from that it shows and loads the form the same way as the object overload.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string METHOD_NAME = "Display()";


            try
            {
                // The form is shown before the combos and grid are loaded, so a load failure
                // leaves the dialog open. The finally block keeps the main panel visible even in
                // that case.
                Show();
                pnlMain.Visible = true;

                // InitForm runs before InitGrid. InitForm also disables Select, so nothing can be
                // chosen before the first successful search.
                InitForm();
                // This has to run before any search, because BindGrid indexes grdMain.Columns by
                // name and would fail if the columns were missing.
                InitGrid();
            }
            catch (TortaraException netEx)
            {
                // A framework exception is passed up with this method added to its call stack. SQL
                // and other errors are wrapped once here, so callers only ever see
                // TortaraException.
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
            finally
            {
                this.pnlMain.Visible = true;
            }
        }
        /// <summary>
        /// The second argument must be the BillingBatchPayments screen that opened this dialog,
        /// because Select hands the chosen batch ID back to it. The first argument is not read
        /// here. A short array or a wrong type ends up in the generic catch and is rethrown as a
        /// TortaraException.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string METHOD_NAME = "Display()";


            try
            {
                billingBatchPayments = (BillingBatchPayments)arguments[1];
                // The cast above runs before Show, so an argument of the wrong type fails before
                // the form appears.
                Show();
                pnlMain.Visible = true;

                // The same order as the string overload: load the payers and disable Select, then
                // build the columns.
                InitForm();
                InitGrid();
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
            finally
            {
                this.pnlMain.Visible = true;
            }
        }
        #endregion

        #region Form And Grdi Initialization
        /// <summary>
        /// Creates nine unbound columns, named after the fields of the search rows, and adds no
        /// data. The grid stays empty until BindGrid assigns a data source.
        /// </summary>
        private void InitGrid()
        {
            string METHOD_NAME = "InitGrid";

            try
            {
                //Clear All before load
                grdMain.DataBindings.Clear();
                // Rows and columns are cleared first so that calling InitGrid again does not add
                // duplicate columns.
                grdMain.DataRows.Clear();
                grdMain.Columns.Clear();

                //Grid Template
                this.grdMain.FixedHeaderRows.Clear();
                // The designer adds a group-by row and a column header row, but after this line
                // only the column header stays in the fixed header area.
                this.grdMain.FixedHeaderRows.Add(columnManagerRow1); //Column Header

                //Create Columns
                {
                    // Each column key here must match the string that BindGrid uses for it.
                    // Renaming a column in one place without the other makes BindGrid throw on the
                    // lookup.
                    Xceed.Grid.DataBoundColumn dataBoundColumnBatchId = new Xceed.Grid.DataBoundColumn("BatchId");
                    grdMain.Columns.Add(dataBoundColumnBatchId);

                    Xceed.Grid.DataBoundColumn dataBoundColumnPayerName = new Xceed.Grid.DataBoundColumn("PayerName");
                    grdMain.Columns.Add(dataBoundColumnPayerName);

                    Xceed.Grid.DataBoundColumn dataBoundColumnServiceFrom = new Xceed.Grid.DataBoundColumn("ServiceFrom");
                    grdMain.Columns.Add(dataBoundColumnServiceFrom);

                    Xceed.Grid.DataBoundColumn dataBoundColumnServiceTo = new Xceed.Grid.DataBoundColumn("ServiceTo");
                    grdMain.Columns.Add(dataBoundColumnServiceTo);

                    Xceed.Grid.DataBoundColumn dataBoundColumnBatchNumber = new Xceed.Grid.DataBoundColumn("BatchNumber");
                    grdMain.Columns.Add(dataBoundColumnBatchNumber);

                    Xceed.Grid.DataBoundColumn dataBoundColumnCheckNumber = new Xceed.Grid.DataBoundColumn("CheckNumber");
                    grdMain.Columns.Add(dataBoundColumnCheckNumber);

                    Xceed.Grid.DataBoundColumn dataBoundColumnCheckAmount = new Xceed.Grid.DataBoundColumn("CheckAmount");
                    grdMain.Columns.Add(dataBoundColumnCheckAmount);

                    Xceed.Grid.DataBoundColumn dataBoundColumnBillingPaymentSourceTypeDescription = new Xceed.Grid.DataBoundColumn("BillingPaymentSourceTypeDescription");
                    grdMain.Columns.Add(dataBoundColumnBillingPaymentSourceTypeDescription);

                    Xceed.Grid.DataBoundColumn dataBoundColumnEntryDate = new Xceed.Grid.DataBoundColumn("EntryDate");
                    grdMain.Columns.Add(dataBoundColumnEntryDate);
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }
        private void InitForm()
        {
            string METHOD_NAME = "InitForm";

            try
            {
                // The wait cursor covers the payer lookup, and the finally block restores the
                // default cursor whether or not the lookup fails.
                this.Cursor = Cursors.WaitCursor;

                // Any failure while filling the payer combo is passed up from here, so Select is
                // not disabled and InitGrid does not run.
                LoadListAndCombos();

                // Select stays disabled until a search returns rows.
                btnSelect.Enabled = false;

            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        //Load list of items for combo boxes
        private void LoadListAndCombos()
        {
            string METHOD_NAME = "LoadListAndCombos";

            try
            {
                // The combo value is natural_id and the display text is payer_name, both read from
                // billing_payers_v and ordered by payer_name.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "natural_id", "payer_name", "billing_payers_v", cboPayer,
                        null, false, true, "payer_name");
                // This selects the first item that FillBoundCombo placed in the list. If the list
                // comes back empty, this line throws and the error is wrapped like any other
                // failure.
                cboPayer.SelectedIndex = 0;
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }
        #endregion


        #region Data Operations
        /// <summary>
        /// After a search that finds nothing, batchPaymentSelectionRows holds that empty list.
        /// Clear then empties the grid, while Select stays disabled from that search.
        /// </summary>
        private void ClearAll()
        {
            string METHOD_NAME = "ClearAll";

            try
            {
                // Clear only rebinds the grid to the rows from the last search. It does not reset
                // the criteria fields.
                BindGrid();
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }
        /// <summary>
        /// This binds the grid to the rows from the last search, then sets which columns show,
        /// their order, titles and widths. It requires InitGrid to have created the columns it
        /// names.
        /// </summary>
        private void BindGrid()
        {
            string METHOD_NAME = "BindGrid";

            try
            {
                // BeginInit and EndInit bracket the rebinding and column setup so the grid applies
                // the changes in one pass.
                grdMain.BeginInit();
                // Any bindings are cleared before the list is assigned, so nothing from an earlier
                // setup affects the new data source.
                grdMain.DataBindings.Clear();

                // The grid is given the list object itself. Later replacing the field in Search
                // changes nothing on screen until BindGrid runs again.
                grdMain.DataSource = batchPaymentSelectionRows;

                // Every column is hidden first, so only the columns configured below appear,
                // whatever other properties the row type exposes.
                foreach (Xceed.Grid.Column column in grdMain.Columns)
                {
                    column.Visible = false;
                }

                // Visible order runs 1 to 10 with 5 unused. Batch Number and Check Number sit at 6
                // and 7, so the two can trade places by swapping these indexes.
                grdMain.Columns["BatchId"].VisibleIndex = 1;
                grdMain.Columns["BatchId"].Visible = true;
                grdMain.Columns["BatchId"].Title = "Batch ID";
                // Widths are in pixels. The nine visible columns add up to
                // 55+180+80+80+80+80+80+170+80 = 885.
                grdMain.Columns["BatchId"].Width = 55;
                
                grdMain.Columns["PayerName"].VisibleIndex = 2;
                grdMain.Columns["PayerName"].Visible = true;
                grdMain.Columns["PayerName"].Title = "Payer Name";
                grdMain.Columns["PayerName"].Width = 180;
                
                grdMain.Columns["ServiceFrom"].VisibleIndex = 3;
                grdMain.Columns["ServiceFrom"].Visible = true;
                grdMain.Columns["ServiceFrom"].Title = "Service From";
                grdMain.Columns["ServiceFrom"].Width = 80;
                
                grdMain.Columns["ServiceTo"].VisibleIndex = 4;
                grdMain.Columns["ServiceTo"].Visible = true;
                grdMain.Columns["ServiceTo"].Title = "Service To";
                grdMain.Columns["ServiceTo"].Width = 80;

                grdMain.Columns["BatchNumber"].VisibleIndex = 6; //Swap with Check Num
                grdMain.Columns["BatchNumber"].Visible = true;
                grdMain.Columns["BatchNumber"].Title = "Batch Number";
                grdMain.Columns["BatchNumber"].Width = 80;

                grdMain.Columns["CheckNumber"].VisibleIndex = 7; //Swap with Batch Num
                grdMain.Columns["CheckNumber"].Visible = true;
                grdMain.Columns["CheckNumber"].Title = "Check Number";
                grdMain.Columns["CheckNumber"].Width = 80;

                grdMain.Columns["CheckAmount"].VisibleIndex = 8;
                grdMain.Columns["CheckAmount"].Visible = true;
                grdMain.Columns["CheckAmount"].Title = "Check Amount";
                grdMain.Columns["CheckAmount"].Width = 80;
                // The amount shows up to three decimals and trims trailing zeros. For example,
                // 125.50 shows as "125.5", 100 as "100" and 12.3456 as "12.346".
                grdMain.Columns["CheckAmount"].FormatSpecifier = "0.###";
                
                grdMain.Columns["BillingPaymentSourceTypeDescription"].VisibleIndex = 9;
                grdMain.Columns["BillingPaymentSourceTypeDescription"].Visible = true;
                grdMain.Columns["BillingPaymentSourceTypeDescription"].Title = "Source Description";
                grdMain.Columns["BillingPaymentSourceTypeDescription"].Width = 170;

                grdMain.Columns["EntryDate"].VisibleIndex = 10;
                grdMain.Columns["EntryDate"].Visible = true;
                grdMain.Columns["EntryDate"].Title = "Entry Date";
                grdMain.Columns["EntryDate"].Width = 80;

                // With no rows there is nothing to select, and currentRow keeps its previous
                // value.
                if (grdMain.DataRows.Count > 0)
                {
                    // Clearing first leaves exactly one row selected, the first row, even if a row
                    // from the previous binding was selected.
                    grdMain.SelectedRows.Clear();
                    grdMain.SelectedRows.Add(grdMain.DataRows[0]);
                    // The cast assumes the grid's current row is a data row. btnSelect_Click reads
                    // grdMain.CurrentRow directly rather than this field.
                    currentRow = (Xceed.Grid.DataRow)grdMain.CurrentRow;
                }
                // EndInit comes after the selection code, so the rebinding, the column setup and
                // the first-row selection are applied together.
                grdMain.EndInit();
                grdMain.Refresh();
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }
        /// <summary>
        /// This builds the search criteria from the form fields, fetches the matching batches, and
        /// enables Select only when at least one row comes back.
        /// </summary>
        private void Search()
        {
            string METHOD_NAME = "Search";

            try
            {
                decimal nCheckAmound;
                // An empty amount box becomes 0. Otherwise, after currency formatting is stripped,
                // the text is parsed with the current culture's number rules.
                if (nTxtCheckAmount.Text == null || nTxtCheckAmount.Text == "")
                {
                    // Convert.ToDecimal(0.00) gives 0m, so an empty box and a typed 0 send the
                    // same amount.
                    nCheckAmound = Convert.ToDecimal(0.00);
                }
                else
                {
                    // The currency symbols and separators are removed before conversion. For
                    // example, if the stripped text is "1250.50", the amount sent is 1250.50m.
                    // Text that still is not a number makes Convert throw, and the generic catch
                    // wraps it.
                    nCheckAmound = Convert.ToDecimal(CommonMethods.RemoveCurrencyFormating(nTxtCheckAmount.Text));
                }

                int nPayerId;
                // The "no payer" entry carries DBNull and is sent as 0. Any other value must be a
                // boxed int, or the cast fails.
                if (cboPayer.SelectedValue == DBNull.Value)
                {
                    nPayerId = 0;
                }
                else
                {
                    // The value comes from the natural_id column that LoadListAndCombos bound to
                    // the combo.
                    nPayerId = (int)cboPayer.SelectedValue;
                }

                string strBatchNumber;
                string strCheckNumber;
                // An empty or null batch number is sent as an empty string, never null. The check
                // number below follows the same rule.
                if (nTxtBatchNumber.Text == null || nTxtBatchNumber.Text == "")
                {
                    strBatchNumber = "";
                }
                else
                {
                    strBatchNumber = nTxtBatchNumber.Text;
                }

                if (nTxtCheckNumber.Text == null || nTxtCheckNumber.Text == "")
                {
                    strCheckNumber = "";
                }
                else
                {
                    strCheckNumber = nTxtCheckNumber.Text;
                }


                System.DateTime? entryFrom;
                // A cleared date box reports DBNull and is sent as null, so each end of the entry
                // and service ranges can be left open on its own.
                if (dteEntryFrom.BindableValue == DBNull.Value)
                {
                    entryFrom = null;
                }
                else
                {
                    // Convert.ToDateTime accepts the control's boxed DateTime value as it is.
                    entryFrom = Convert.ToDateTime(dteEntryFrom.BindableValue);
                }

                System.DateTime? entryTo;
                if (dteEntryTo.BindableValue == DBNull.Value)
                {
                    entryTo = null;
                }
                else
                {
                    entryTo = Convert.ToDateTime(dteEntryTo.BindableValue);
                }

                System.DateTime? serviceFrom;
                if (dteServiceFrom.BindableValue == DBNull.Value)
                {
                    serviceFrom = null;
                }
                else
                {
                    serviceFrom = Convert.ToDateTime(dteServiceFrom.BindableValue);
                }

                System.DateTime? serviceTo;
                if (dteServiceTo.BindableValue == DBNull.Value)
                {
                    serviceTo = null;
                }
                else
                {
                    serviceTo = Convert.ToDateTime(dteServiceTo.BindableValue);
                }


                // The DTO carries all eight criteria. Empty text fields arrive as "", an empty
                // amount as 0, no payer as 0, and each empty date as null.
                BatchPaymentSelectionDTO batchPaymentSelectionDTO = new BatchPaymentSelectionDTO();
                batchPaymentSelectionDTO.PayerNaturalId = nPayerId;
                batchPaymentSelectionDTO.BatchNumber = strBatchNumber;
                batchPaymentSelectionDTO.CheckNumber = strCheckNumber;
                batchPaymentSelectionDTO.CheckAmount = nCheckAmound;
                batchPaymentSelectionDTO.EntryFrom = entryFrom;
                batchPaymentSelectionDTO.EntryTo = entryTo;
                batchPaymentSelectionDTO.ServiceFrom = serviceFrom;
                batchPaymentSelectionDTO.ServiceTo = serviceTo;


                // The service call runs on a pool thread while the UI thread blocks on Result, so
                // the form does not respond until the rows arrive. A failure inside the task
                // arrives as an AggregateException and is handled by the generic catch, not the
                // SqlException one.
                batchPaymentSelectionRows = Task.Run(() =>
                {
                    // The DTO is captured by the lambda and read on the pool thread. No form
                    // control is touched inside the task.
                    return BillingPaymentsServiceWrapper.GetBatchSelectionRows(batchPaymentSelectionDTO);
                }).Result;

                // When nothing matches, the grid is not rebound and keeps showing the rows from
                // the previous search, but Select is disabled so none of them can be picked.
                if (batchPaymentSelectionRows.Count > 0)
                {
                    // The field already holds the new rows at this point, so BindGrid binds this
                    // search's result.
                    btnSelect.Enabled = true;
                    BindGrid();
                }
                else
                {
                    btnSelect.Enabled = false;
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }
        #endregion


        /// <summary>
        /// Click handlers are the top of the call chain, so they show errors to the user instead of
        /// rethrowing them.
        /// </summary>
        private void btnClear_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnSearch_Click";

            try
            {
                // The cursor is reset in the finally block, whether ClearAll succeeds or its error
                // is shown.
                this.Cursor = Cursors.WaitCursor;

                ClearAll();
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // The handler adds its own call-stack entry before the error is shown.
                Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// The wait cursor covers the whole blocking search and is reset in the finally block even
        /// when an error is shown.
        /// </summary>
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnSearch_Click";

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Search either rebinds the grid or, when nothing matches, only disables Select.
                // Its errors arrive here already wrapped.
                Search();
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        private void btnUndo_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnUndo_Click";

            try
            {
                this.Cursor = Cursors.WaitCursor;
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// This handler has no try/catch, so a failure in the cell conversion or in the callback is
        /// not routed through Error.Show the way the Clear and Search errors are.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // This reads the grid's current row directly. Select is only enabled after a search
            // has returned at least one row, and BindGrid selects the first row whenever the grid
            // has data.
            Int32 nBatchId = Convert.ToInt32(grdMain.CurrentRow.Cells["BatchId"].Value);

            //Send info back to base form
            billingBatchPayments.UpdateFromBatchSelection(nBatchId);
            
            //Close this form
            this.ParentForm.DialogResult = DialogResult.OK;
            // DialogResult is set on the hosting form before Close, so code that showed that form
            // modally gets OK for a selection and Cancel from btnClose_Click.
            this.ParentForm.Close();
        }
        /// <summary>
        /// Cancel closes the hosting form without calling back into the batch payment screen.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
		{
			// Neither billingBatchPayments nor the search results are touched here. Only the
			// hosting form's result and visibility change.
			this.ParentForm.DialogResult = DialogResult.Cancel;
			this.ParentForm.Close();
		}


		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer components are released only on an explicit Dispose, not from a
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class runs whatever the disposing flag is, so its own cleanup always
			// happens.
			base.Dispose( disposing );
		}

        /// <summary>
        /// Builds and lays out every control and wires the Clear, Search, Select and Close click
        /// handlers. The base class's panels are sized to fill an 800 by 450 surface: 7 + 786 + 7 =
        /// 800 across, with pnlMain between the two side panels, and 1 + 448 + 1 = 450 down,
        /// between the top and bottom panels. The four date boxes start as null dates with no
        /// spinner. The grid is made read-only with single-row selection, and Select and Close are
        /// anchored to the bottom right so they follow a resized form.
        /// </summary>
        private void InitializeComponent()
        {
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchSelection));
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
			this.lblPayer = new Tortara.Framework.Controls.NLabel();
			this.cboPayer = new Tortara.Framework.Controls.NStandardCombo();
			this.grpItems = new Tortara.Framework.Controls.NGroupBox();
			this.grdMain = new Tortara.Framework.Controls.NGrid();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.btnSelect = new Tortara.Framework.Controls.NButton();
			this.btnClose = new Tortara.Framework.Controls.NButton();
			this.pnlMain.SuspendLayout();
			this.grpSearchCriteria.SuspendLayout();
			this.pnlSearchCriteria.SuspendLayout();
			this.grpItems.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlLeftSizable
			// 
			this.pnlLeftSizable.Size = new System.Drawing.Size(7, 448);
			// 
			// pnlRightSizable
			// 
			this.pnlRightSizable.Location = new System.Drawing.Point(793, 1);
			this.pnlRightSizable.Size = new System.Drawing.Size(7, 448);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.btnClose);
			this.pnlMain.Controls.Add(this.btnSelect);
			this.pnlMain.Controls.Add(this.grpItems);
			this.pnlMain.Controls.Add(this.grpSearchCriteria);
			this.pnlMain.Location = new System.Drawing.Point(7, 1);
			this.pnlMain.Size = new System.Drawing.Size(786, 448);
			// 
			// pnlTopSizable
			// 
			this.pnlTopSizable.Size = new System.Drawing.Size(800, 1);
			// 
			// pnlBottomSizable
			// 
			this.pnlBottomSizable.Location = new System.Drawing.Point(0, 449);
			this.pnlBottomSizable.Size = new System.Drawing.Size(800, 1);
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
			this.nTxtCheckNumber.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
			this.nTxtCheckNumber.UnderlineYOffset = 0;
			// 
			// nTxtBatchNumber
			// 
			this.nTxtBatchNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.nTxtBatchNumber.AssociatedLabel = null;
			this.nTxtBatchNumber.HiddenText = "";
			this.nTxtBatchNumber.IsDirty = false;
			this.nTxtBatchNumber.Location = new System.Drawing.Point(97, 34);
			this.nTxtBatchNumber.Name = "nTxtBatchNumber";
			this.nTxtBatchNumber.Required = true;
			this.nTxtBatchNumber.ShowCutCopyPasteContextMenu = false;
			this.nTxtBatchNumber.Size = new System.Drawing.Size(122, 21);
			this.nTxtBatchNumber.TabIndex = 3;
			this.nTxtBatchNumber.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
			this.nTxtBatchNumber.UnderlineYOffset = 0;
			// 
			// btnClear
			// 
			this.btnClear.AssociatedLabel = null;
			this.btnClear.AssociatedMenuName = null;
			this.btnClear.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
			this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClear.Location = new System.Drawing.Point(662, 35);
			this.btnClear.Name = "btnClear";
			this.btnClear.Required = false;
			this.btnClear.Size = new System.Drawing.Size(84, 22);
			this.btnClear.TabIndex = 19;
			this.btnClear.Text = "Clear";
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// btnSearch
			// 
			this.btnSearch.AssociatedLabel = null;
			this.btnSearch.AssociatedMenuName = null;
			this.btnSearch.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
			this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSearch.Location = new System.Drawing.Point(662, 7);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Required = false;
			this.btnSearch.Size = new System.Drawing.Size(84, 22);
			this.btnSearch.TabIndex = 18;
			this.btnSearch.Text = "Search";
			this.btnSearch.UseVisualStyleBackColor = true;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// dteServiceTo
			// 
			this.dteServiceTo.AssociatedLabel = null;
			this.dteServiceTo.BindableValue = resources.GetObject("dteServiceTo.BindableValue");
			// 
			// dteServiceTo.DropDownCalendar
			// 
			this.dteServiceTo.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteServiceTo.DropDownCalendar.Name = "";
			this.dteServiceTo.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteServiceTo.DropDownCalendar.TabIndex = 0;
			this.dteServiceTo.EditStyle = Janus.Windows.CalendarCombo.EditStyle.NoSpinner;
			this.dteServiceTo.IsDirty = false;
			this.dteServiceTo.IsNullDate = true;
			this.dteServiceTo.Location = new System.Drawing.Point(662, 62);
			this.dteServiceTo.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteServiceTo.Name = "dteServiceTo";
			this.dteServiceTo.Nullable = true;
			this.dteServiceTo.Required = false;
			this.dteServiceTo.Size = new System.Drawing.Size(84, 20);
			this.dteServiceTo.TabIndex = 17;
			// 
			// dteServiceFrom
			// 
			this.dteServiceFrom.AssociatedLabel = null;
			this.dteServiceFrom.BindableValue = resources.GetObject("dteServiceFrom.BindableValue");
			// 
			// dteServiceFrom.DropDownCalendar
			// 
			this.dteServiceFrom.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteServiceFrom.DropDownCalendar.Name = "";
			this.dteServiceFrom.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteServiceFrom.DropDownCalendar.TabIndex = 0;
			this.dteServiceFrom.EditStyle = Janus.Windows.CalendarCombo.EditStyle.NoSpinner;
			this.dteServiceFrom.IsDirty = false;
			this.dteServiceFrom.IsNullDate = true;
			this.dteServiceFrom.Location = new System.Drawing.Point(494, 62);
			this.dteServiceFrom.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteServiceFrom.Name = "dteServiceFrom";
			this.dteServiceFrom.Nullable = true;
			this.dteServiceFrom.Required = false;
			this.dteServiceFrom.Size = new System.Drawing.Size(84, 20);
			this.dteServiceFrom.TabIndex = 16;
			// 
			// lblServiceTo
			// 
			this.lblServiceTo.AssociatedLabel = null;
			this.lblServiceTo.AutoSize = true;
			this.lblServiceTo.IsDataLabel = false;
			this.lblServiceTo.Location = new System.Drawing.Point(587, 65);
			this.lblServiceTo.Name = "lblServiceTo";
			this.lblServiceTo.Required = false;
			this.lblServiceTo.Size = new System.Drawing.Size(62, 13);
			this.lblServiceTo.TabIndex = 15;
			this.lblServiceTo.Text = "Service To:";
			// 
			// lblSrvFrom
			// 
			this.lblSrvFrom.AssociatedLabel = null;
			this.lblSrvFrom.AutoSize = true;
			this.lblSrvFrom.IsDataLabel = false;
			this.lblSrvFrom.Location = new System.Drawing.Point(423, 65);
			this.lblSrvFrom.Name = "lblSrvFrom";
			this.lblSrvFrom.Required = false;
			this.lblSrvFrom.Size = new System.Drawing.Size(72, 13);
			this.lblSrvFrom.TabIndex = 14;
			this.lblSrvFrom.Text = "Service From:";
			// 
			// dteEntryTo
			// 
			this.dteEntryTo.AssociatedLabel = null;
			this.dteEntryTo.BindableValue = resources.GetObject("dteEntryTo.BindableValue");
			// 
			// dteEntryTo.DropDownCalendar
			// 
			this.dteEntryTo.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteEntryTo.DropDownCalendar.Name = "";
			this.dteEntryTo.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteEntryTo.DropDownCalendar.TabIndex = 0;
			this.dteEntryTo.EditStyle = Janus.Windows.CalendarCombo.EditStyle.NoSpinner;
			this.dteEntryTo.IsDirty = false;
			this.dteEntryTo.IsNullDate = true;
			this.dteEntryTo.Location = new System.Drawing.Point(494, 35);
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
			this.dteEntryFrom.BindableValue = resources.GetObject("dteEntryFrom.BindableValue");
			// 
			// dteEntryFrom.DropDownCalendar
			// 
			this.dteEntryFrom.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteEntryFrom.DropDownCalendar.Name = "";
			this.dteEntryFrom.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteEntryFrom.DropDownCalendar.TabIndex = 0;
			this.dteEntryFrom.EditStyle = Janus.Windows.CalendarCombo.EditStyle.NoSpinner;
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
			this.lblEntryTo.Location = new System.Drawing.Point(423, 38);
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
			this.lblEntryFrom.Location = new System.Drawing.Point(423, 12);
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
			this.nTxtCheckAmount.Location = new System.Drawing.Point(293, 34);
			this.nTxtCheckAmount.MaxValue = 2147483647D;
			this.nTxtCheckAmount.MinValue = 0D;
			this.nTxtCheckAmount.Name = "nTxtCheckAmount";
			this.nTxtCheckAmount.NumberOfDecimalDigits = 2;
			this.nTxtCheckAmount.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Currency;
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
			this.lblCheckAmount.Location = new System.Drawing.Point(227, 37);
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
			this.lblCheckNumber.Size = new System.Drawing.Size(81, 13);
			this.lblCheckNumber.TabIndex = 6;
			this.lblCheckNumber.Text = "Check Number:";
			// 
			// lblBatchNumber
			// 
			this.lblBatchNumber.AssociatedLabel = null;
			this.lblBatchNumber.AutoSize = true;
			this.lblBatchNumber.IsDataLabel = false;
			this.lblBatchNumber.Location = new System.Drawing.Point(3, 37);
			this.lblBatchNumber.Name = "lblBatchNumber";
			this.lblBatchNumber.Required = false;
			this.lblBatchNumber.Size = new System.Drawing.Size(78, 13);
			this.lblBatchNumber.TabIndex = 4;
			this.lblBatchNumber.Text = "Batch Number:";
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
			this.grpItems.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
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
			this.grpItems.Size = new System.Drawing.Size(770, 276);
			this.grpItems.TabIndex = 1;
			this.grpItems.TabStop = false;
			this.grpItems.Text = "Batch Payments";
			this.grpItems.WidthFactor = 1D;
			// 
			// grdMain
			// 
			this.grdMain.AllowCellNavigation = false;
			this.grdMain.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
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
			this.grdMain.Size = new System.Drawing.Size(758, 243);
			this.grdMain.TabIndex = 0;
			this.grdMain.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// groupByRow1
			// 
			this.groupByRow1.Visible = false;
			// 
			// btnSelect
			// 
			this.btnSelect.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnSelect.AssociatedLabel = null;
			this.btnSelect.AssociatedMenuName = null;
			this.btnSelect.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
			this.btnSelect.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSelect.Location = new System.Drawing.Point(527, 413);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Required = false;
			this.btnSelect.Size = new System.Drawing.Size(118, 22);
			this.btnSelect.TabIndex = 4;
			this.btnSelect.Text = "Select Batch ID";
			this.btnSelect.UseVisualStyleBackColor = true;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnClose.AssociatedLabel = null;
			this.btnClose.AssociatedMenuName = null;
			this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(653, 413);
			this.btnClose.Name = "btnClose";
			this.btnClose.Required = false;
			this.btnClose.Size = new System.Drawing.Size(118, 22);
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "Cancel / Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// BatchSelection
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "BatchSelection";
			this.Size = new System.Drawing.Size(800, 450);
			this.pnlMain.ResumeLayout(false);
			this.grpSearchCriteria.ResumeLayout(false);
			this.pnlSearchCriteria.ResumeLayout(false);
			this.pnlSearchCriteria.PerformLayout();
			this.grpItems.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
