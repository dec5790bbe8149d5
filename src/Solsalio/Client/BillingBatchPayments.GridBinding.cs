/*
 * Rebuilds the main grid of the batch payments form for whichever payment mode is current: patient
 * statements, claims, service lines, or the two 835 modes that share one layout. BindGrid detaches
 * the selection and current-item handlers, clears the grid's bindings, rows, columns, header rows
 * and grouping, and rebinds it to gridRows through the binding source bs. It then hides every
 * generated column and shows, titles, sizes and formats a subset chosen by currentPaymentMode,
 * grouping by Match only in the 835 modes. Handlers are reattached after EndInit and after the
 * selection is cleared, and CaptureGridEvents runs last. The method shares the fields grdMain, bs,
 * gridRows, currentPaymentMode, cellImageViewer, groupByRow1 and columnManagerRow1 with the rest
 * of the class.
 */
using System;
using System.Globalization;
using Microsoft.Data.SqlClient;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Controls;
using Solsalio.Integration.Forms;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Shared.Enumerators;
using Xceed.Grid;
using Column = Xceed.Grid.Column;
using Group = Xceed.Grid.Group;
using HorizontalAlignment = Xceed.Grid.HorizontalAlignment;
using SortDirection = Xceed.Grid.SortDirection;

namespace Solsalio.Client
{
    public partial class BillingBatchPayments : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Methodss



        /// <summary>
        /// Rebuilds the grid from scratch for the current payment mode. Columns come from binding
        /// to gridRows, so each column name looked up here must exist on the row type, or the
        /// indexer finds no column and the next property access throws. Every failure is rethrown
        /// as a TortaraException with this class and method pushed onto its call stack.
        /// </summary>
        private void BindGrid()
        {
            // The name is paired with CLASS_NAME in both the pushed CallStack frame and each new
            // TortaraException, so a failure report names this method.
            string METHOD_NAME = "BindGrid";
            try
            {

                #region Remove any handles
                // Detaching first keeps the clears and rebinding below from firing
                // grdMain_SelectedRowsChanged and bs_CurrentChanged against a grid that is half
                // built. Removing a delegate that was never added does nothing in C#, so this also
                // holds on the first call.
                grdMain.SelectedRowsChanged -= new EventHandler(grdMain_SelectedRowsChanged);
                this.bs.CurrentChanged -= new EventHandler(bs_CurrentChanged);
                #endregion

                // Dropping the old bindings, rows and columns means no column from the previous
                // mode survives, and the columns looked up later come only from the new binding to
                // gridRows.
                grdMain.DataBindings.Clear();
                grdMain.DataRows.Clear();
                grdMain.Columns.Clear();
                // Clearing the fixed header rows also removes the group-by row and the
                // column-manager row, so both are added back right away, in this order.
                grdMain.FixedHeaderRows.Clear();
                grdMain.FixedHeaderRows.Add(groupByRow1);
                grdMain.FixedHeaderRows.Add(columnManagerRow1);


                // Opens the initialization bracket that is closed by EndInit after all
                // mode-specific column settings have been applied.
                grdMain.BeginInit();

                // The grid reads gridRows only through bs, so bs_CurrentChanged follows the
                // position in this binding source rather than in the list itself.
                bs.DataSource = this.gridRows;

                grdMain.DataBindings.Clear();
                // Assigning bs as the grid's data source is what generates the columns, one for
                // each bindable property of the row type, that the branches below look up by name.
                grdMain.DataSource = bs;

                // This removes any group template left from an earlier call, such as the Match
                // grouping added in the 835 branch. The other modes therefore come up ungrouped,
                // and only the 835 branch adds grouping back.
                grdMain.GroupTemplates.Clear();
                grdMain.UpdateGrouping();

                grdMain.Refresh();

                // A newly constructed DateTimeFormatInfo is culture-independent, so with this
                // pattern and the "d" specifier the service dates show as two-digit month, day and
                // year separated by slashes, whatever the user's regional settings are.
                DateTimeFormatInfo dtfi = new DateTimeFormatInfo();
                dtfi.ShortDatePattern = "MM/dd/yy";

                // Every generated column starts hidden, so a property on the row type that a
                // branch doesn't name stays out of view. If currentPaymentMode matches none of the
                // branches, the grid shows no columns at all.
                foreach (Column col in grdMain.Columns)
                    col.Visible = false;


                // The patient statement layout has six visible columns, from DisplayId at index 1
                // to Remaining at index 7, with no status image, dates or claim ID.
                if (currentPaymentMode == paymentModes.PatientStatement)
                {
                    grdMain.Columns["DisplayId"].VisibleIndex = 1;
                    grdMain.Columns["DisplayId"].Visible = true;
                    grdMain.Columns["DisplayId"].Title = "Patient ID";
                    grdMain.Columns["DisplayId"].Width = 100;

                    grdMain.Columns["Name"].VisibleIndex = 2;
                    grdMain.Columns["Name"].Visible = true;
                    grdMain.Columns["Name"].Title = "Name";
                    grdMain.Columns["Name"].Width = 285;

                    // The same Outstanding property is titled "Balance" in this mode and
                    // "Outstanding" in the claim-based modes; only the header text differs.
                    grdMain.Columns["Outstanding"].VisibleIndex = 3;
                    grdMain.Columns["Outstanding"].Visible = true;
                    grdMain.Columns["Outstanding"].Title = "Balance";
                    grdMain.Columns["Outstanding"].Width = 70;
                    // SetGridColumnNumberFormat takes a column position rather than a name, so
                    // IndexOf turns the name into an index before monetary USD formatting is
                    // applied. The same pattern repeats for every money column below.
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("Outstanding"), NumberFormats.Monetary_USD);

                    grdMain.Columns["Payments"].VisibleIndex = 4;
                    grdMain.Columns["Payments"].Visible = true;
                    grdMain.Columns["Payments"].Title = "Payments";
                    grdMain.Columns["Payments"].Width = 70;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("Payments"), NumberFormats.Monetary_USD);

                    grdMain.Columns["Discounts"].VisibleIndex = 5;
                    grdMain.Columns["Discounts"].Visible = true;
                    grdMain.Columns["Discounts"].Title = "Adj./Disc.";
                    grdMain.Columns["Discounts"].Width = 70;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("Discounts"), NumberFormats.Monetary_USD);

                    grdMain.Columns["Transfers"].VisibleIndex = 6;
                    grdMain.Columns["Transfers"].Visible = true;
                    grdMain.Columns["Transfers"].Title = "Transfers";
                    grdMain.Columns["Transfers"].Width = 70;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("Transfers"), NumberFormats.Monetary_USD);

                    grdMain.Columns["Remaining"].VisibleIndex = 7;
                    grdMain.Columns["Remaining"].Visible = true;
                    grdMain.Columns["Remaining"].Title = "Remaining";
                    grdMain.Columns["Remaining"].Width = 70;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("Remaining"), NumberFormats.Monetary_USD);
                }
                else if (currentPaymentMode == paymentModes.Claims)
                {
                    grdMain.Columns["Status"].VisibleIndex = 1;
                    grdMain.Columns["Status"].Visible = true;
                    grdMain.Columns["Status"].Title = "Status";
                    grdMain.Columns["Status"].Width = 38;
                    grdMain.Columns["Status"].HorizontalAlignment = HorizontalAlignment.Center;

                    grdMain.Columns["ClaimId"].VisibleIndex = 2;
                    grdMain.Columns["ClaimId"].Visible = true;
                    grdMain.Columns["ClaimId"].Title = "Claim ID";
                    grdMain.Columns["ClaimId"].Width = 53;

                    grdMain.Columns["Name"].VisibleIndex = 3;
                    grdMain.Columns["Name"].Visible = true;
                    grdMain.Columns["Name"].Title = "Name";
                    grdMain.Columns["Name"].Width = 105;

                    grdMain.Columns["ServiceFrom"].VisibleIndex = 4;
                    grdMain.Columns["ServiceFrom"].Visible = true;
                    grdMain.Columns["ServiceFrom"].Title = "Srv From";
                    grdMain.Columns["ServiceFrom"].Width = 54;
                    // Both service-date columns use the "d" short-date specifier together with
                    // dtfi, so they render with the fixed pattern set above.
                    grdMain.Columns["ServiceFrom"].FormatSpecifier = "d";
                    grdMain.Columns["ServiceFrom"].FormatProvider = dtfi;

                    grdMain.Columns["ServiceTo"].VisibleIndex = 5;
                    grdMain.Columns["ServiceTo"].Visible = true;
                    grdMain.Columns["ServiceTo"].Title = "Srv To";
                    grdMain.Columns["ServiceTo"].Width = 54;
                    grdMain.Columns["ServiceTo"].FormatSpecifier = "d";
                    grdMain.Columns["ServiceTo"].FormatProvider = dtfi;

                    grdMain.Columns["ClaimedAmt"].VisibleIndex = 6;
                    grdMain.Columns["ClaimedAmt"].Visible = true;
                    grdMain.Columns["ClaimedAmt"].Title = "Claimed";
                    grdMain.Columns["ClaimedAmt"].Width = 60;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("ClaimedAmt"), NumberFormats.Monetary_USD);

                    grdMain.Columns["UnclaimedAmt"].VisibleIndex = 7;
                    grdMain.Columns["UnclaimedAmt"].Visible = true;
                    grdMain.Columns["UnclaimedAmt"].Title = "Unclaimed";
                    grdMain.Columns["UnclaimedAmt"].Width = 60;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("UnclaimedAmt"), NumberFormats.Monetary_USD);

                    grdMain.Columns["Outstanding"].VisibleIndex = 8;
                    grdMain.Columns["Outstanding"].Visible = true;
                    grdMain.Columns["Outstanding"].Title = "Outstanding";
                    grdMain.Columns["Outstanding"].Width = 69;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("Outstanding"), NumberFormats.Monetary_USD);

                    grdMain.Columns["Payments"].VisibleIndex = 9;
                    grdMain.Columns["Payments"].Visible = true;
                    grdMain.Columns["Payments"].Title = "Payments";
                    grdMain.Columns["Payments"].Width = 60;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("Payments"), NumberFormats.Monetary_USD);

                    grdMain.Columns["Discounts"].VisibleIndex = 10;
                    grdMain.Columns["Discounts"].Visible = true;
                    grdMain.Columns["Discounts"].Title = "Adj/Disc.";
                    grdMain.Columns["Discounts"].Width = 60;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("Discounts"), NumberFormats.Monetary_USD);

                    grdMain.Columns["Transfers"].VisibleIndex = 11;
                    grdMain.Columns["Transfers"].Visible = true;
                    grdMain.Columns["Transfers"].Title = "Transfers";
                    grdMain.Columns["Transfers"].Width = 60;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("Transfers"), NumberFormats.Monetary_USD);

                    grdMain.Columns["Remaining"].VisibleIndex = 12;
                    grdMain.Columns["Remaining"].Visible = true;
                    grdMain.Columns["Remaining"].Title = "Remaining";
                    grdMain.Columns["Remaining"].Width = 60;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("Remaining"), NumberFormats.Monetary_USD);

                    // The Amount property is shown under the title "Charged" in all three
                    // claim-based layouts.
                    grdMain.Columns["Amount"].VisibleIndex = 13;
                    grdMain.Columns["Amount"].Visible = true;
                    grdMain.Columns["Amount"].Title = "Charged";
                    grdMain.Columns["Amount"].Width = 60;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("Amount"), NumberFormats.Monetary_USD);

                    grdMain.Columns["ProcedureCodes"].VisibleIndex = 14;
                    grdMain.Columns["ProcedureCodes"].Visible = true;
                    grdMain.Columns["ProcedureCodes"].Title = "Procedure Codes";
                    grdMain.Columns["ProcedureCodes"].Width = 300;

                    // PayerAbbreviation gets a title and width but stays hidden. Its settings are
                    // kept while it remains out of view, like the columns that no branch names.
                    grdMain.Columns["PayerAbbreviation"].VisibleIndex = 15;
                    grdMain.Columns["PayerAbbreviation"].Visible = false;
                    grdMain.Columns["PayerAbbreviation"].Title = "Payer";
                    grdMain.Columns["PayerAbbreviation"].Width = 200;

                    // The image viewer is attached after the column's other settings;
                    // cellImageViewer is a field of the form that is reused on every rebind.
                    grdMain.Columns["Status"].CellViewer = cellImageViewer;
                }
                else if (currentPaymentMode == paymentModes.ServiceLines)
                {
                    grdMain.Columns["Status"].VisibleIndex = 1;
                    grdMain.Columns["Status"].Visible = true;
                    grdMain.Columns["Status"].Title = "Status";
                    grdMain.Columns["Status"].Width = 38;
                    grdMain.Columns["Status"].HorizontalAlignment = HorizontalAlignment.Center;

                    grdMain.Columns["ClaimId"].VisibleIndex = 2;
                    grdMain.Columns["ClaimId"].Visible = true;
                    grdMain.Columns["ClaimId"].Title = "Claim ID";
                    grdMain.Columns["ClaimId"].Width = 53;

                    grdMain.Columns["Name"].VisibleIndex = 3;
                    grdMain.Columns["Name"].Visible = true;
                    grdMain.Columns["Name"].Title = "Name";
                    grdMain.Columns["Name"].Width = 95;

                    grdMain.Columns["ServiceFrom"].VisibleIndex = 4;
                    grdMain.Columns["ServiceFrom"].Visible = true;
                    grdMain.Columns["ServiceFrom"].Title = "Srv From";
                    grdMain.Columns["ServiceFrom"].Width = 54;
                    grdMain.Columns["ServiceFrom"].FormatSpecifier = "d";
                    grdMain.Columns["ServiceFrom"].FormatProvider = dtfi;

                    grdMain.Columns["ServiceTo"].VisibleIndex = 5;
                    grdMain.Columns["ServiceTo"].Visible = true;
                    grdMain.Columns["ServiceTo"].Title = "Srv To";
                    grdMain.Columns["ServiceTo"].Width = 54;
                    grdMain.Columns["ServiceTo"].FormatSpecifier = "d";
                    grdMain.Columns["ServiceTo"].FormatProvider = dtfi;

                    grdMain.Columns["ProcedureCodes"].VisibleIndex = 6;
                    grdMain.Columns["ProcedureCodes"].Visible = true;
                    grdMain.Columns["ProcedureCodes"].Title = "P Code";
                    grdMain.Columns["ProcedureCodes"].Width = 50;

                    grdMain.Columns["ClaimedAmt"].VisibleIndex = 7;
                    grdMain.Columns["ClaimedAmt"].Visible = true;
                    grdMain.Columns["ClaimedAmt"].Title = "Claimed";
                    grdMain.Columns["ClaimedAmt"].Width = 55;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("ClaimedAmt"), NumberFormats.Monetary_USD);

                    grdMain.Columns["UnclaimedAmt"].VisibleIndex = 8;
                    grdMain.Columns["UnclaimedAmt"].Visible = true;
                    grdMain.Columns["UnclaimedAmt"].Title = "Unclaimed";
                    grdMain.Columns["UnclaimedAmt"].Width = 60;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("UnclaimedAmt"), NumberFormats.Monetary_USD);

                    grdMain.Columns["Outstanding"].VisibleIndex = 9;
                    grdMain.Columns["Outstanding"].Visible = true;
                    grdMain.Columns["Outstanding"].Title = "Outstanding";
                    grdMain.Columns["Outstanding"].Width = 69;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("Outstanding"), NumberFormats.Monetary_USD);

                    grdMain.Columns["Payments"].VisibleIndex = 10;
                    grdMain.Columns["Payments"].Visible = true;
                    grdMain.Columns["Payments"].Title = "Payments";
                    grdMain.Columns["Payments"].Width = 58;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("Payments"), NumberFormats.Monetary_USD);

                    grdMain.Columns["Discounts"].VisibleIndex = 11;
                    grdMain.Columns["Discounts"].Visible = true;
                    grdMain.Columns["Discounts"].Title = "Adj/Disc";
                    grdMain.Columns["Discounts"].Width = 54;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("Discounts"), NumberFormats.Monetary_USD);

                    grdMain.Columns["Transfers"].VisibleIndex = 12;
                    grdMain.Columns["Transfers"].Visible = true;
                    grdMain.Columns["Transfers"].Title = "Transfers";
                    grdMain.Columns["Transfers"].Width = 56;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("Transfers"), NumberFormats.Monetary_USD);

                    grdMain.Columns["Remaining"].VisibleIndex = 13;
                    grdMain.Columns["Remaining"].Visible = true;
                    grdMain.Columns["Remaining"].Title = "Remaining";
                    grdMain.Columns["Remaining"].Width = 60;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("Remaining"), NumberFormats.Monetary_USD);

                    grdMain.Columns["Amount"].VisibleIndex = 14;
                    grdMain.Columns["Amount"].Visible = true;
                    grdMain.Columns["Amount"].Title = "Charged";
                    grdMain.Columns["Amount"].Width = 60;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("Amount"), NumberFormats.Monetary_USD);

                    // ServiceLineJournalId is shown under the title "Service Line ID" here and in
                    // the 835 layout, with a narrower width there.
                    grdMain.Columns["ServiceLineJournalId"].VisibleIndex = 15;
                    grdMain.Columns["ServiceLineJournalId"].Visible = true;
                    grdMain.Columns["ServiceLineJournalId"].Title = "Service Line ID";
                    grdMain.Columns["ServiceLineJournalId"].Width = 160;

                    grdMain.Columns["GroupCode"].VisibleIndex = 16;
                    grdMain.Columns["GroupCode"].Visible = true;
                    grdMain.Columns["GroupCode"].Title = "Group Code";
                    grdMain.Columns["GroupCode"].Width = 68;

                    grdMain.Columns["ReasonCode"].VisibleIndex = 17;
                    grdMain.Columns["ReasonCode"].Visible = true;
                    grdMain.Columns["ReasonCode"].Title = "Reason Code";
                    grdMain.Columns["ReasonCode"].Width = 75;

                    grdMain.Columns["PayerAbbreviation"].VisibleIndex = 18;
                    grdMain.Columns["PayerAbbreviation"].Visible = false;
                    grdMain.Columns["PayerAbbreviation"].Title = "Payer";
                    grdMain.Columns["PayerAbbreviation"].Width = 200;

                    grdMain.Columns["Status"].CellViewer = cellImageViewer;
                }
                else if (currentPaymentMode == paymentModes.EightThreeFiveFile
                    || currentPaymentMode == paymentModes.EightThreeFiveDB)
                {
                    grdMain.Columns["Status"].VisibleIndex = 1;
                    grdMain.Columns["Status"].Visible = true;
                    grdMain.Columns["Status"].Title = "Status";
                    grdMain.Columns["Status"].Width = 36;
                    grdMain.Columns["Status"].HorizontalAlignment = HorizontalAlignment.Center;

                    grdMain.Columns["Name"].VisibleIndex = 2;
                    grdMain.Columns["Name"].Visible = true;
                    grdMain.Columns["Name"].Title = "Name";
                    grdMain.Columns["Name"].Width = 125;

                    grdMain.Columns["ServiceFrom"].VisibleIndex = 3;
                    grdMain.Columns["ServiceFrom"].Visible = true;
                    grdMain.Columns["ServiceFrom"].Title = "Srv From";
                    grdMain.Columns["ServiceFrom"].Width = 54;
                    grdMain.Columns["ServiceFrom"].FormatSpecifier = "d";
                    grdMain.Columns["ServiceFrom"].FormatProvider = dtfi;

                    grdMain.Columns["ServiceTo"].VisibleIndex = 4;
                    grdMain.Columns["ServiceTo"].Visible = true;
                    grdMain.Columns["ServiceTo"].Title = "Srv To";
                    grdMain.Columns["ServiceTo"].Width = 54;
                    grdMain.Columns["ServiceTo"].FormatSpecifier = "d";
                    grdMain.Columns["ServiceTo"].FormatProvider = dtfi;

                    // Procedure codes sit right after the service dates in this layout, as they do
                    // in the service-line layout, rather than at the end as in claims.
                    grdMain.Columns["ProcedureCodes"].VisibleIndex = 5;
                    grdMain.Columns["ProcedureCodes"].Visible = true;
                    grdMain.Columns["ProcedureCodes"].Title = "P Code";
                    grdMain.Columns["ProcedureCodes"].Width = 50;

                    grdMain.Columns["ClaimedAmt"].VisibleIndex = 6;
                    grdMain.Columns["ClaimedAmt"].Visible = true;
                    grdMain.Columns["ClaimedAmt"].Title = "Claimed";
                    grdMain.Columns["ClaimedAmt"].Width = 54;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("ClaimedAmt"), NumberFormats.Monetary_USD);

                    grdMain.Columns["UnclaimedAmt"].VisibleIndex = 7;
                    grdMain.Columns["UnclaimedAmt"].Visible = true;
                    grdMain.Columns["UnclaimedAmt"].Title = "Unclaimed";
                    grdMain.Columns["UnclaimedAmt"].Width = 60;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("UnclaimedAmt"), NumberFormats.Monetary_USD);

                    grdMain.Columns["Outstanding"].VisibleIndex = 8;
                    grdMain.Columns["Outstanding"].Visible = true;
                    grdMain.Columns["Outstanding"].Title = "Outstanding";
                    grdMain.Columns["Outstanding"].Width = 69;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("Outstanding"), NumberFormats.Monetary_USD);

                    grdMain.Columns["Payments"].VisibleIndex = 9;
                    grdMain.Columns["Payments"].Visible = true;
                    grdMain.Columns["Payments"].Title = "Payments";
                    grdMain.Columns["Payments"].Width = 59;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("Payments"), NumberFormats.Monetary_USD);

                    grdMain.Columns["Discounts"].VisibleIndex = 10;
                    grdMain.Columns["Discounts"].Visible = true;
                    grdMain.Columns["Discounts"].Title = "Adj/Disc";
                    grdMain.Columns["Discounts"].Width = 57;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("Discounts"), NumberFormats.Monetary_USD);

                    grdMain.Columns["Transfers"].VisibleIndex = 11;
                    grdMain.Columns["Transfers"].Visible = true;
                    grdMain.Columns["Transfers"].Title = "Transfers";
                    grdMain.Columns["Transfers"].Width = 56;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("Transfers"), NumberFormats.Monetary_USD);

                    grdMain.Columns["Remaining"].VisibleIndex = 12;
                    grdMain.Columns["Remaining"].Visible = true;
                    grdMain.Columns["Remaining"].Title = "Remaining";
                    grdMain.Columns["Remaining"].Width = 60;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("Remaining"), NumberFormats.Monetary_USD);

                    grdMain.Columns["Amount"].VisibleIndex = 13;
                    grdMain.Columns["Amount"].Visible = true;
                    grdMain.Columns["Amount"].Title = "Charged";
                    grdMain.Columns["Amount"].Width = 60;
                    Grid.SetGridColumnNumberFormat(grdMain, grdMain.Columns.IndexOf("Amount"), NumberFormats.Monetary_USD);

                    // ClaimId comes after the money columns here, while the claims and
                    // service-line layouts place it second.
                    grdMain.Columns["ClaimId"].VisibleIndex = 14;
                    grdMain.Columns["ClaimId"].Visible = true;
                    grdMain.Columns["ClaimId"].Title = "Claim ID";
                    grdMain.Columns["ClaimId"].Width = 53;

                    grdMain.Columns["GroupCode"].VisibleIndex = 16;
                    grdMain.Columns["GroupCode"].Visible = true;
                    grdMain.Columns["GroupCode"].Title = "Group Code";
                    grdMain.Columns["GroupCode"].Width = 68;

                    grdMain.Columns["ReasonCode"].VisibleIndex = 17;
                    grdMain.Columns["ReasonCode"].Visible = true;
                    grdMain.Columns["ReasonCode"].Title = "Reason Code";
                    grdMain.Columns["ReasonCode"].Width = 75;

                    grdMain.Columns["ServiceLineJournalId"].VisibleIndex = 15;
                    grdMain.Columns["ServiceLineJournalId"].Visible = true;
                    grdMain.Columns["ServiceLineJournalId"].Title = "Service Line ID";
                    grdMain.Columns["ServiceLineJournalId"].Width = 140;

                    // Match is the only column given an explicit sort direction. It is sorted
                    // descending and also serves as the grouping key added just below.
                    grdMain.Columns["Match"].VisibleIndex = 16;
                    grdMain.Columns["Match"].Visible = true;
                    grdMain.Columns["Match"].Title = "Match";
                    grdMain.Columns["Match"].Width = 40;
                    grdMain.Columns["Match"].SortDirection = SortDirection.Descending;

                    // As in the other claim-based layouts, Status is drawn with the shared image
                    // viewer.
                    grdMain.Columns["Status"].CellViewer = cellImageViewer;

                    Group group = new Group("Match");
                    grdMain.GroupTemplates.Add(group);
                    grdMain.UpdateGrouping();
                }

                grdMain.EndInit();
                grdMain.SelectedRows.Clear();

                #region add handles
                // Removing each handler just before adding it means that repeated calls of
                // BindGrid do not pile up extra subscriptions, because removing a delegate that is
                // absent does nothing.
                grdMain.SelectedRowsChanged -= new EventHandler(grdMain_SelectedRowsChanged);
                this.bs.CurrentChanged -= new EventHandler(bs_CurrentChanged);


                // Handlers are attached only now, after the grid is fully configured, so the first
                // selection or position change the user makes is handled against the final layout.
                grdMain.SelectedRowsChanged += new EventHandler(grdMain_SelectedRowsChanged);
                this.bs.CurrentChanged += new EventHandler(bs_CurrentChanged);
                #endregion

                // Called last, once the columns, grouping and handlers are all in place.
                CaptureGridEvents();

            }
            catch (TortaraException ex)
            {
                // A TortaraException that is already wrapped gets this frame added to its call
                // stack and is passed up, not wrapped a second time. Because of "throw ex", the
                // .NET stack trace starts again from here, so the pushed CallStack is what records
                // the path.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                // A SqlException is wrapped in the same way as any other exception, with an empty
                // message, this class and method name, and the original exception passed along.
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                // This branch also catches the NullReferenceException thrown when a column name
                // looked up above has no matching property on the row type.
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion
    }
}
