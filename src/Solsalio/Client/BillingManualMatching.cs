/*
 * Lets a user pick the service line that an unmatched payment service line should be matched to.
 * Display stores the unmatched line, the transaction id and the owning BillingBatchPayments, then
 * InitForm loads the patient list into the combo and copies the line's patient name, service
 * dates, procedure code and modifier into the search fields. Search sends those criteria, together
 * with the unmatched line, to the billing payments service. It drops any result the owner's grid
 * already shows as matched and binds the rest through BindGrid. btnMatch_Click hands the chosen
 * row back to the owner and closes the parent form with OK. Internal methods rethrow failures as
 * TortaraException with the call stack, while the button handlers show them through Error.Show.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Text;
using System.Threading.Tasks;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.WebAPI.Billing;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

using Solsalio.Common;

using Janus;

namespace Solsalio.Client
{
    public partial class BillingManualMatching : PriroNixChildDoc
    {
        #region "Constructors"

        public BillingManualMatching()
        {
            InitializeComponent();
        }

        #endregion

        #region "Private Variables"

        /// <summary>
        /// Data source of grdMain. It stays null until a search with status 1 returns rows, and
        /// each such search replaces it with the new result list. btnClear_Click and btnMatch_Click
        /// read it.
        /// </summary>
        private List<Payment835ServiceLine> GridRows;
        /// <summary>
        /// Passed into every TortaraException and call-stack push in this class.
        /// </summary>
        private string CLASS_NAME = "BillingManualMatching";
        /// <summary>
        /// Starts as the unmatched line given to Display and goes into every search request.
        /// btnMatch_Click overwrites it with the chosen match before passing it to the owner.
        /// </summary>
        private Payment835ServiceLine Payment835SL;
        /// <summary>
        /// Copied into each search request as its TransactionId.
        /// </summary>
        private int TransactionId;
        /// <summary>
        /// Owning screen. Search reads its gridRows to hide lines already matched, and
        /// btnMatch_Click gives it the chosen line.
        /// </summary>
        private BillingBatchPayments billingBatchPayments;
        /// <summary>
        /// Patient list from RetrievePatientData. Its first table feeds cboPatientId after
        /// LoadPatientSearch adds a blank row.
        /// </summary>
        private DataSet patientData;
        #endregion

        #region "Form Events"

        /// <summary>
        /// arguments must be, in order, the unmatched Payment835ServiceLine, the transaction id as
        /// int, and the owning BillingBatchPayments. Any other shape fails the casts and is
        /// rethrown as a TortaraException.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            // Pushed onto the call stack or stored in the wrapped exception, so an error shows
            // which method failed.
            string METHOD_NAME = "Display()";

            try
            {
                // The designer makes the combo a DropDownList. Switching to DropDown with
                // SuggestAppend lets the user type a display id. Typed text that matches no item
                // leaves SelectedValue null, and Search rejects that.
                cboPatientId.DropDownStyle = ComboBoxStyle.DropDown;
                cboPatientId.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                // These casts fix the argument order. A wrong type or too few arguments throws,
                // and the general catch wraps the error.
                Payment835SL = (Payment835ServiceLine)arguments[0];
                TransactionId = (int)arguments[1];
                billingBatchPayments = (BillingBatchPayments)arguments[2];
                Show();
                pnlMain.Visible = true;
                InitForm();
            }
            catch (TortaraException nex)
            {
                // The frame is added before the rethrow so that outer handlers see each method the
                // error passed through.
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }


        /// <summary>
        /// This overload only sets IsPatientAware to false and shows the form. It does not run
        /// InitForm or set the fields that Search and Match read.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string METHOD_NAME = "Display()";

            try
            {
                this.IsPatientAware = false;
                this.Show();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion

        #region "Common Procedures"

        /// <summary>
        /// Order matters here. RetrievePatientData calls Clear on patientData, so the DataSet must
        /// exist first. LoadPatientSearch needs the retrieved table, and fillFilterDetails needs
        /// the unmatched line stored by Display.
        /// </summary>
        private void InitForm()
        {
            const string METHOD_NAME = "InitForm";

            try
            {
                // Close caption and a disabled Match button are the state before any search.
                // Search and btnClear_Click switch between this state and the post-search state.
                btnCancel.Text = "Close";
                btnMatch.Enabled = false;
                // RetrievePatientData starts with patientData.Clear(), which would throw on a null
                // field, so an empty DataSet is created first.
                patientData = new DataSet();
                RetrievePatientData();
                LoadPatientSearch();
                fillFilterDetails(Payment835SL);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void LoadPatientSearch()
        {
            const string METHOD_NAME = "LoadPatientSearch";

            try
            {
                //bind data source after clearing the data bindings
                cboPatientId.DataBindings.Clear();
                // The blank row has patient_id 0 and empty display text. Choosing it leaves the
                // combo text empty, so Search sends PatientId 0. Its empty sort name places it
                // ahead of every row with a non-empty name, and btnClear_Click selects index 0.
                DataRow newRow = patientData.Tables[0].NewRow();
                newRow["patient_id"] = 0;
                newRow["display_id"] = "";
                newRow["name"] = "";
                newRow["active"] = 0;
                newRow["cid"] = null;
                newRow["display_name"] = "";
                newRow["modified_date"] = DateTime.Now;
                newRow["last_retrieved_date"] = DateTime.Now;
                newRow["combo_display_name"] = "";
                newRow["patient_search_display_id"] = "";
                newRow["patient_search_name"] = "";
                // deleted is 0, so the view's deleted=false filter keeps this row visible.
                newRow["deleted"] = 0;
                newRow["bio_id"] = null;
                patientData.Tables[0].Rows.Add(newRow);

                // A read-only view sorted by search name. Rows flagged deleted are filtered out
                // and never appear in the combo.
                DataView dvPatients = new DataView(patientData.Tables[0]);
                dvPatients.RowFilter = "deleted=false";
                dvPatients.AllowDelete = false;
                dvPatients.AllowEdit = false;
                dvPatients.AllowNew = false;
                dvPatients.Sort = "patient_search_name";
                cboPatientId.DataSource = dvPatients;
                // The user sees the display id, and patient_id becomes SelectedValue, which Search
                // casts to int.
                cboPatientId.DisplayMember = "patient_search_display_id";
                cboPatientId.ValueMember = "patient_id";
                // The combo starts with no selection after binding instead of the first sorted
                // row.
                cboPatientId.SelectedItem = null;
                // Runs after DataSource is set, so Items already holds the DataRowViews whose text
                // is measured.
                this.cboPatientId.DropDownWidth = GetDropDownWidth(cboPatientId);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Replaces patientData with the list returned by the remote call for the user's active
        /// sites, as a delimited string. Task.Run(...).Result blocks the UI thread until the call
        /// finishes. A failure inside the task arrives as an AggregateException and is caught by
        /// the general catch.
        /// </summary>
        private void RetrievePatientData()
        {
            const string METHOD_NAME = "RetrievePatientData";

            try
            {
                patientData.Clear();
                patientData = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("patient_retrieve_list_p", true,
                                                                                        1, DBNull.Value,
                                                                                        null, 0,
                                                                                        Solsalio.Common.Common.GetDelimetedCurrentSites(((App)MainSDIForm.appObject).SiteList.UserActiveSites)))
                                                                                        .Result;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Returns a drop-down width: the widest display text plus 10 pixels, rounded, then limited
        /// by the screen working area and the combo width. For example, widest text 213.4 gives
        /// 223.4, then 223, which is kept for a 186-wide combo. Widest text 150.2 gives 160, which
        /// is raised to 186.
        /// </summary>
        private int GetDropDownWidth(Tortara.Framework.Controls.NStandardCombo comboControl)
        {
            const string METHOD_NAME = "GetDropDownWidth";
            try
            {
                Graphics g = CreateGraphics();

                float maxWidth = 0;
                // Measuring happens only when items are DataRowViews, as in the bound case.
                // Otherwise maxWidth stays 0, the sum is 10, and the result is raised to the combo
                // width.
                if (comboControl.Items.Count > 0 && comboControl.Items[0].GetType() == typeof(DataRowView))
                {
                    foreach (DataRowView item in comboControl.Items)
                    {
                        // TrimEnd stops trailing spaces in padded display ids from widening the
                        // list.
                        maxWidth = Math.Max(maxWidth, g.MeasureString(item[comboControl.DisplayMember].ToString().TrimEnd(), comboControl.Font).Width);
                    }
                }
                maxWidth += 10;
                // decimal.Round rounds a midpoint to even, so 222.5 becomes 222 and 223.5 becomes
                // 224.
                int DropDownWidth = (int)decimal.Round((decimal)maxWidth, 0);
                // The upper limit is the working area of the screen that holds the combo. The
                // lower limit is applied last, so the list is never narrower than the combo
                // itself.
                if (DropDownWidth > Screen.GetWorkingArea(comboControl).Width)
                    DropDownWidth = (int)Screen.GetWorkingArea(comboControl).Width;
                if (DropDownWidth < comboControl.Width)
                    DropDownWidth = comboControl.Width;

                g.Dispose();
                return DropDownWidth;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Rebuilds grdMain from GridRows on every call. Search and btnClear_Click call it after
        /// emptying or replacing the list. Bound columns come from the list items' properties, so
        /// each column name below must match a Payment835ServiceLine property.
        /// </summary>
        private void BindGrid()
        {
            const string METHOD_NAME = "BindGrid";

            try
            {
                grdMain.DataBindings.Clear();
                grdMain.DataRows.Clear();
                grdMain.Columns.Clear();
                // Clearing FixedHeaderRows and re-adding the designer's group-by and
                // column-manager rows keeps each header row present exactly once across repeated
                // rebinds.
                grdMain.FixedHeaderRows.Clear();
                grdMain.FixedHeaderRows.Add(groupByRow1);
                grdMain.FixedHeaderRows.Add(columnManagerRow1);

                // BeginInit and EndInit bracket the data source change and all column setup below.
                grdMain.BeginInit();

                grdMain.DataBindings.Clear();
                grdMain.DataSource = GridRows;
                grdMain.GroupTemplates.Clear();
                grdMain.UpdateGrouping();
                grdMain.Refresh();

                // A new DateTimeFormatInfo has '/' as its date separator. With the "d" specifier,
                // service dates show with two-digit month and day and a four-digit year, whatever
                // the user's culture.
                DateTimeFormatInfo dtf = new DateTimeFormatInfo();
                dtf.ShortDatePattern = "MM/dd/yyyy";
                // Every bound column is hidden first, so only the seven columns set below are
                // shown, in VisibleIndex order from 1 to 7.
                foreach (Xceed.Grid.Column col in grdMain.Columns)
                    col.Visible = false;

                grdMain.Columns["PatientName"].VisibleIndex = 1;
                grdMain.Columns["PatientName"].Visible = true;
                grdMain.Columns["PatientName"].Title = "Name";
                grdMain.Columns["PatientName"].Width = 165;

                grdMain.Columns["ServiceFrom"].VisibleIndex = 2;
                grdMain.Columns["ServiceFrom"].Visible = true;
                grdMain.Columns["ServiceFrom"].Title = "Service From";
                grdMain.Columns["ServiceFrom"].Width = 75;
                grdMain.Columns["ServiceFrom"].FormatSpecifier = "d";
                grdMain.Columns["ServiceFrom"].FormatProvider = dtf;

                grdMain.Columns["ServiceTo"].VisibleIndex = 3;
                grdMain.Columns["ServiceTo"].Visible = true;
                grdMain.Columns["ServiceTo"].Title = "Service To";
                grdMain.Columns["ServiceTo"].Width = 75;
                grdMain.Columns["ServiceTo"].FormatSpecifier = "d";
                grdMain.Columns["ServiceTo"].FormatProvider = dtf;

                grdMain.Columns["ProcedureCodesString"].VisibleIndex = 4;
                grdMain.Columns["ProcedureCodesString"].Visible = true;
                grdMain.Columns["ProcedureCodesString"].Title = "Proc Code";
                grdMain.Columns["ProcedureCodesString"].Width = 95;

                grdMain.Columns["Modifier"].VisibleIndex = 5;
                grdMain.Columns["Modifier"].Visible = true;
                grdMain.Columns["Modifier"].Title = "Modifier";
                grdMain.Columns["Modifier"].Width = 50;

                grdMain.Columns["ClaimedAmount"].VisibleIndex = 6;
                grdMain.Columns["ClaimedAmount"].Visible = true;
                grdMain.Columns["ClaimedAmount"].Title = "Claimed Amount";
                grdMain.Columns["ClaimedAmount"].Width = 105;
                // No FormatProvider is set here, so the currency symbol and separators follow the
                // current culture.
                grdMain.Columns["ClaimedAmount"].FormatSpecifier = "C";

                grdMain.Columns["ClaimId"].VisibleIndex = 7;
                grdMain.Columns["ClaimId"].Visible = true;
                grdMain.Columns["ClaimId"].Title = "Claim Id";
                grdMain.Columns["ClaimId"].Width = 75;

                // btnMatch_Click reads the ServiceLineJournalId and ClaimId cells by these names
                // from the current row.
                grdMain.Columns["ServiceLineJournalId"].VisibleIndex = 8;
                grdMain.Columns["ServiceLineJournalId"].Visible = true;
                grdMain.Columns["ServiceLineJournalId"].Title = "Service Line Id";
                grdMain.Columns["ServiceLineJournalId"].Width = 100;
                grdMain.EndInit();

            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Expects PatientName as "Last,First ...". For "DOE,JOHN A" this gives last name "DOE" and
        /// first name "JOHN". A name without a comma makes patientName[1] throw, and the error
        /// surfaces from Display as a TortaraException.
        /// </summary>
        private void fillFilterDetails(Payment835ServiceLine payment835ServiceLine)
        {
            const string METHOD_NAME = "fillDetails";

            try
            {
                // The parsed name goes into the name boxes, so the first search looks for the same
                // patient by default.
                string[] patientName = payment835ServiceLine.PatientName.Split(',');
                string lastName = patientName[0];
                // Only the text up to the first space after the comma is kept. For "DOE, JOHN" the
                // part after the comma starts with a space, so the first name comes out empty.
                string firstName = patientName[1].Split(' ')[0];
                
                txtFirstName.Text = firstName;
                txtLastName.Text = lastName;
                // Service dates from the unmatched line fill the date filters. Search reads them
                // back through BindableValue.
                dteServiceFrom.Value = payment835ServiceLine.ServiceFrom;
                dteServiceTo.Value = payment835ServiceLine.ServiceTo;
                txtProcCode.Text = payment835ServiceLine.ProcedureCodesString;
                txtModifier.Text = payment835ServiceLine.Modifier;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion

        #region "Control Events"
        /// <summary>
        /// Builds MatchingValueParamsDTO from the search controls and the stored line and
        /// transaction id, then calls the service. It returns the service's GeneralStatus, or 0
        /// when the patient entry is rejected before any remote call.
        /// </summary>
        private int Search()
        {
            const string METHOD_NAME = "search";
            try
            {
                var matchingValues = new MatchingValueParamsDTO();
                matchingValues.Payment835ServiceLines = new List<Payment835ServiceLine>();
                List<Payment835ServiceLine> removeItems = null;
                // A blank or single-space combo text counts as no patient and sends PatientId 0.
                // Other text must resolve to a list item, or the user is told and the method
                // returns 0.
                if (cboPatientId.Text != "" && cboPatientId.Text != " ")
                {
                    if (cboPatientId.SelectedValue != null)
                    {
                        matchingValues.PatientId = (int)cboPatientId.SelectedValue;
                    }
                    else
                    {
                        matchingValues.PatientId = 0;
                        MessageBox.Show("Please select a valid patient.", "Invalid Patient ID");
                        return 0;
                    }
                }
                else
                {
                    matchingValues.PatientId = 0;
                }
                matchingValues.PatientFirstName = txtFirstName.Text;
                matchingValues.PatientLastName = txtLastName.Text;
                // A cleared date control reports DBNull, which becomes a null date in the request.
                if (dteServiceFrom.BindableValue == DBNull.Value)
                    matchingValues.FromDate = null;
                else
                    matchingValues.FromDate = Convert.ToDateTime(dteServiceFrom.BindableValue);

                if (dteServiceTo.BindableValue == DBNull.Value)
                    matchingValues.ToDate = null;
                else
                    matchingValues.ToDate = Convert.ToDateTime(dteServiceTo.BindableValue);

                matchingValues.ProcedureCode = txtProcCode.Text;
                matchingValues.Modifier = txtModifier.Text;
                
                

                // The unmatched line is sent as the only entry in Payment835ServiceLines.
                matchingValues.Payment835ServiceLines.Add(Payment835SL);
                matchingValues.TransactionId = TransactionId;

                // Blocks the UI thread until the rematch call returns.
                Payment835ServiceLinesInfo matchServiceLines = Task.Run(() => BillingPaymentsServiceWrapper.Get835ManualRematchServiceLines(MainSDIForm.Server, matchingValues)).Result;

                // Only status 1 leads to filtering and binding results. Any other status goes to
                // the deleted-lines check below.
                if (matchServiceLines.GeneralStatus == 1)
                {
                    foreach (Payment835ServiceLine payment835ServiceLine in matchServiceLines.Payment835ServiceLines)
                    {
                        // Loop through the grid rows to see if this service has already been matched
                        if(billingBatchPayments.gridRows.Any(gridRow => gridRow.ServiceLineJournalId == payment835ServiceLine.ServiceLineJournalId && gridRow.Match == "YES"))
                        {
                            // The list is created only when at least one already-matched line is
                            // found, so it stays null in the common case.
                            if(removeItems == null)
                            {
                                removeItems = new List<Payment835ServiceLine>();
                            }
                            removeItems.Add(payment835ServiceLine);
                        }
                    }

                    // Remove the service lines that already have been matched
                    if (removeItems != null)
                    {
                        // Removal happens after the scan because removing from a list while
                        // enumerating it with foreach throws InvalidOperationException.
                        foreach (Payment835ServiceLine serviceLine in removeItems)
                        {
                            matchServiceLines.Payment835ServiceLines.Remove(serviceLine);
                        }
                    }

                    // Clearing and rebinding first means a search with no remaining results shows
                    // an empty grid instead of the previous rows. For example, 3 rows from one
                    // search followed by 0 from the next leaves an empty grid, and GridRows still
                    // refers to the now-empty old list.
                    if (GridRows != null)
                    {
                        GridRows.Clear();
                        BindGrid();
                    }

                    // GridRows is replaced only when rows remain, so the previous list object is
                    // kept when the filtered result is empty.
                    if (matchServiceLines.Payment835ServiceLines.Count > 0)
                    {
                        GridRows = matchServiceLines.Payment835ServiceLines;
                        BindGrid();
                    }

                    // The Cancel/Close caption mirrors whether a search with status 1 has run, and
                    // the Match button whether it left rows to match. btnClear_Click resets both
                    // to the state InitForm leaves.
                    btnCancel.Text = "Cancel";
                    btnMatch.Enabled = GridRows != null && GridRows.Count > 0;
                }
                else
                {
                    // Another blocking call asks whether the criteria match service lines that
                    // were deleted. The answer picks which of the two messages below is shown.
                    bool withDeletedMatches = Task.Run(() => BillingPaymentsServiceWrapper.Get835RematchDeletedServiceLines(matchingValues)).Result;
                    if (withDeletedMatches)
                    {
                        StringBuilder strBldr = new StringBuilder();
                        strBldr
                            .AppendLine("There are Matching Service Lines that have been Deleted in Solsalio.")
                            .AppendLine("These Deleted Service Lines match with one or more remaining No Match lines in the grid.")
                            .AppendLine("These deleted service lines can be regenerated in Claims Generator")
                            .AppendLine("and then rematched here.")
                            .AppendLine("Here are some hints on how to do this in the best way if")
                            .AppendLine("continued processing of this claim/service line is expected")
                            .AppendLine("to occur with the payer:")
                            .AppendLine()
                            .AppendLine("Close the Manual Matching dialog to get back to the")
                            .AppendLine("Batch Payments screen.")
                            .AppendLine("On the Batch Payments Screen focus on the Service Line that you tried")
                            .AppendLine("to match from the No Match row.")
                            .AppendLine("Scroll to the right, look at the Claim and Service Line numbers.")
                            .AppendLine("Notice how Service Lines are grouped into a Claim if not one to one.")
                            .AppendLine("The goal will be to maintain this grouping on new claims/service lines")
                            .AppendLine("after you go to the Claims Generator screen and regenerate.")
                            .AppendLine("By keeping the Claim to Service Line groupings in tact,")
                            .AppendLine("this will simplify future interactions with the payer on this service.")
                            .AppendLine()
                            .AppendLine("If assistance is needed in using the Claims Generator to group the")
                            .AppendLine("service lines into claims, please contact Solsalio Customer Support.");
                        MessageBox.Show(strBldr.ToString(), "Deleted Matching Service Lines Found", MessageBoxButtons.OK);
                    }
                    else
                    {
                        MessageBox.Show("No Matching Service Lines Found", "No Matching Service Lines Found", MessageBoxButtons.OK);
                    }
                }

                return matchServiceLines?.GeneralStatus ?? 0;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Shows a wait cursor during the blocking search. Errors are shown instead of rethrown,
        /// and finally restores the cursor on every path.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnSearch_Click";

            try
            {
                Cursor = Cursors.WaitCursor;
                Search();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnClear_Click";

            try
            {
                // The grid is rebuilt only when there is something to remove.
                if (GridRows != null && GridRows.Count > 0)
                {
                    GridRows.Clear();
                    BindGrid();
                }
                // Both dates are emptied as well, so the next search sends no date range unless
                // the user enters one.
                dteServiceFrom.BindableValue = null;
                dteServiceTo.BindableValue = null;
                txtFirstName.Text = "";
                txtLastName.Text = "";
                txtProcCode.Text = "";
                txtModifier.Text = "";
                // Index 0 selects the first row of the sorted view, where the blank patient row
                // sorts ahead of named patients.
                cboPatientId.SelectedIndex = 0;
                btnCancel.Text = "Close";
                btnMatch.Enabled = false;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Identifies the selected grid row by its service line journal id and claim id, finds that
        /// line in GridRows, passes it to the owner and closes the host form with OK.
        /// </summary>
        private void btnMatch_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnMatch_Click";

            try
            {
                Xceed.Grid.Row currentRow = grdMain.CurrentRow;
                // The casts expect int cell values. The same two columns are made visible in
                // BindGrid.
                int serviceLineJournalId = (int)((Xceed.Grid.CellRow)currentRow).Cells["ServiceLineJournalId"].Value;
                int claimId = (int)((Xceed.Grid.CellRow)currentRow).Cells["ClaimId"].Value;

                // SingleOrDefault returns null when no entry has both ids and throws when more
                // than one does. Either way the result goes straight to the owner.
                Payment835SL = GridRows.Where(gridRow => gridRow.ServiceLineJournalId == serviceLineJournalId && gridRow.ClaimId == claimId)
                                            .SingleOrDefault<Payment835ServiceLine>();
                // The owner is updated before the form closes, so the match is already applied
                // when the caller sees OK.
                billingBatchPayments.UpdateFromManualMatching(Payment835SL);

                // This control sits on ParentForm, so the result is set and the form closed there.
                // A caller showing it as a dialog gets OK here and Cancel from btnCancel_Click.
                ParentForm.DialogResult = DialogResult.OK;
                ParentForm.Close();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnCancel_Click";

            try
            {
                // Closes without calling the owner, so no match is applied.
                ParentForm.DialogResult = DialogResult.Cancel;
                ParentForm.Close();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion
    }
}
