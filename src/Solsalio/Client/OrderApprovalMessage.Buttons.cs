/*
 * Handles the order approval window's buttons and list controls: approving or unapproving the
 * current order, editing, deleting and printing orders, and opening dose and order history for the
 * current patient. The handlers share form state. currentRowView and the grid's current row
 * identify the order, orderItemsCollection holds per-order approval flags and actions keyed by
 * order id, dsAllOrders holds the loaded rows, and miOrderMode selects summary or details
 * behaviour. Most actions change data first and then call BindGrid so the grid shows the result.
 * Event handlers show errors to the user and reset the cursor, while helpers such as DeleteOrder,
 * PrintOrder and clear wrap failures in TortaraException and rethrow them to the handler that
 * called them.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Tortara.Framework.Remote.Shared;
using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Report;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.Remote.Client;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Xceed.Grid;
using Janus.Windows.Schedule;
using Microsoft.Data.SqlClient;
using Solsalio.Client;
using CommonMethods = Tortara.Framework.Common.CommonMethods;


namespace Solsalio.Client
{
    public partial class OrderApprovalMessage : System.Windows.Forms.Form
    {
        /// <summary>
        /// Status codes compared with the row's order_status_id column after casting to int;
        /// btn2_Click uses enuCanceled (4) to refuse approval of a canceled order.
        /// </summary>
        private enum OrderStatuses
        {
            enuPending = 1,
            enuInProgress = 2,
            enuProcessed = 3,
            enuCanceled = 4,
            enuOverdue = 5,
            enuHolding = 6,
            enuPartialCompleted = 7,
            enuScheduled = 8,
        }

        /// <summary>
        /// Zero-based tab positions for the order kinds; the values are explicit, so reordering the
        /// members does not change them.
        /// </summary>
        private enum OrderTabs
        {
            enuCustomOrder = 0,
            enuCustomTitrate = 1,
            enuDoseChange = 2,
            enuDrugType = 3,
            enuPhaseSchedule = 4,
            enuSpecials = 5,
        }

        /// <summary>
        /// Explicit zero-based column positions, with the thirty-one drug columns numbered 6 to 36
        /// in sequence.
        /// </summary>
        private enum gridColumns
        {
            colOrderHeaderIrd = 0,
            colID = 1,
            colPatientID = 2,
            colSiteID = 3,
            colTestDate = 4,
            colObserved = 5,
            colDrug1 = 6,
            colDrug2 = 7,
            colDrug3 = 8,
            colDrug4 = 9,
            colDrug5 = 10,
            colDrug6 = 11,
            colDrug7 = 12,
            colDrug8 = 13,
            colDrug9 = 14,
            colDrug10 = 15,
            colDrug11 = 16,
            colDrug12 = 17,
            colDrug13 = 18,
            colDrug14 = 19,
            colDrug15 = 20,
            colDrug16 = 21,
            colDrug17 = 22,
            colDrug18 = 23,
            colDrug19 = 24,
            colDrug20 = 25,
            colDrug21 = 26,
            colDrug22 = 27,
            colDrug23 = 28,
            colDrug24 = 29,
            colDrug25 = 30,
            colDrug26 = 31,
            colDrug27 = 32,
            colDrug28 = 33,
            colDrug29 = 34,
            colDrug30 = 35,
            colDrug31 = 36,
            colDrugTestType = 37,
            colOther = 38,
            colEventID = 39,
            colModifiedBy = 40,
            colModifiedDate = 41,
            colDrugTypesList = 42,
        }

        /// <summary>
        /// Explicit zero-based positions for the order list columns, numbered 0 to 14.
        /// </summary>
        private enum gridColumnsForOrders
        {
            colOrderId = 0,
            colPatientId = 1,
            colDisplayId = 2,
            colOrderTypeId = 3,
            colOrderTypeDesc = 4,
            colOrderStatusId = 5,
            colOrderStatusDesc = 6,
            colNextProcessingDate = 7,
            colApproved = 8,
            colReason = 9,
            colChangeCtr = 10,
            colModifiedBy = 11,
            colFullName = 12,
            colDisplayDaily = 13,
            colCreateDate = 14
        }

		/// <summary>
		/// Grants or toggles approval of the current order. In the details screen an approved row
		/// is unapproved and saved with Action Update, while an unapproved row is approved with
		/// Action Immediate and saved unless its status is canceled. In the summary screen the
		/// order is marked Immediate and passed to ProcessOrder, with no canceled check and no
		/// SaveOrders. Afterwards the grid is rebound and the previous row position restored, or
		/// the form closes if no rows remain.
		/// </summary>
		private void btn2_Click(object sender, System.EventArgs e)
		{
            const string METHOD_NAME = "btn2_Click";

			try
			{
				this.Cursor = Cursors.WaitCursor;

                // Starts at -1; each branch that finds a current row stores that row's grid
                // position here before BindGrid rebuilds the rows.
                int index = -1;

                //To check weather for the order summary or the order details window is open
                if (miOrderMode == Common.MethEnumerators.OrderScreenTypes.OrderDetailsScreen)
                {
                    if (currentRowView != null)
                    {
                        if ((bool)currentRowView["approved"])
                        {
                            // We have to uncheck the approved field
                            currentRowView["approved"] = false;
                            // Both the row view and the orderItemsCollection entry are updated,
                            // the entry being found by the row's id converted to int; the row also
                            // records the current user in modified_by.
                            currentRowView["modified_by"] = ((App)MainSDIForm.appObject).UserID;

                            // We should set the action flag to delete
                            orderItemsCollection[Convert.ToInt32(currentRowView["id"])].bApproved = false;
                            // Unapproving marks the entry Update, whereas approving marks it
                            // Immediate.
                            orderItemsCollection[Convert.ToInt32(currentRowView["id"])].Action = OrderActions.Update;

                            cm.EndCurrentEdit();

                            // Get the current row so that we can set it back to it when we bind the grid
                            index = grdDetails.DataRows.IndexOf(grdDetails.CurrentRow);

                            SaveOrders();
                        }
                        else
                        {
                            // Approval is refused only for status 4 (enuCanceled); every other
                            // status can be approved here.
                            if (Convert.ToInt32(currentRowView["order_status_id"]) != (int)OrderStatuses.enuCanceled)
                            {
                                currentRowView["approved"] = true;
                                currentRowView["modified_by"] = ((App)MainSDIForm.appObject).UserID;

                                orderItemsCollection[Convert.ToInt32(currentRowView["id"])].bApproved = true;
                                orderItemsCollection[Convert.ToInt32(currentRowView["id"])].Action = OrderActions.Immediate;

                                cm.EndCurrentEdit();

                                int orderTypeID = Convert.ToInt32(currentRowView["order_type_id"]);

                                // Get the current row so that we can set it back to it when we bind the grid
                                index = grdDetails.DataRows.IndexOf(grdDetails.CurrentRow);

                                SaveOrders();
                            }
                            else
                            {
                                // Get the current row so that we can set it back to it when we bind the grid
                                index = grdDetails.DataRows.IndexOf(grdDetails.CurrentRow);
                                // Nothing is changed or saved for a canceled order, but the grid
                                // is still rebound below.
                                MessageBox.Show("This order is marked canceled, canceled orders may not be approved.");
                            }
                        }
                    }
                }
                else
                {
                    if (currentRowView != null)
                    {
                        // Summary mode sets the flags without first checking approved or
                        // order_status_id.
                        orderItemsCollection[Convert.ToInt32(currentRowView["id"])].bApproved = true;
                        orderItemsCollection[Convert.ToInt32(currentRowView["id"])].Action = OrderActions.Immediate;

                        cm.EndCurrentEdit();

                        int orderTypeID = Convert.ToInt32(currentRowView["order_type_id"]);

                        // order_type_id and patient_id are unboxed with a direct (int) cast, so
                        // those columns must hold Int32 values, whereas id goes through
                        // Convert.ToInt32. The approved column is set only after ProcessOrder
                        // returns, so an exception there leaves the row unapproved while the
                        // collection entry is already marked approved.
                        ProcessOrder(Convert.ToInt32(currentRowView["id"]), (int)currentRowView["order_type_id"], MainSDIForm.CurrentDate, (int)currentRowView["patient_id"]);

                        currentRowView["approved"] = true;

                        // Get the current row so that we can set it back to it when we bind the grid
                        index = grdDetails.DataRows.IndexOf(grdDetails.CurrentRow);
                    }
                }
                // Rebinding happens on every path, including when no row was current or the order
                // was canceled.
                BindGrid();

                // Need to set the current row back so that the focus is retained.
                if (grdDetails.DataRows.Count > 0)
                {
                    // The index was taken before rebinding. If the rebind removed rows so the
                    // index is now past the end, the last row is used instead.
                    if (index >= grdDetails.DataRows.Count)
                        index = grdDetails.DataRows.Count - 1;
                    // FirstVisibleRow is set as well so the restored row is scrolled into view.
                    // Example: the order was at index 4 and the rebind leaves 3 rows, so index
                    // becomes 2 and the last row is selected.
                    grdDetails.CurrentRow = grdDetails.DataRows[index];
                    grdDetails.FirstVisibleRow = grdDetails.DataRows[index];
                }
                else
                    this.Close();
            }
            catch (TortaraException ne)
            {
                // A framework exception keeps its details and only gains this method on its call
                // stack; SQL and other exceptions are wrapped in a new TortaraException with an
                // empty message before being shown.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                // Restores the cursor on every path, including after an error.
                this.Cursor = Cursors.Default;
            }
		}

		/// <summary>
		/// Opens the Orders editor for the current order, then reloads and refilters all orders so
		/// the grid shows any changes made there. The patient id comes from the grid's current row
		/// cell, while the order passed is the form's mlOrderId and miOrderType rather than values
		/// read from currentRowView.
		/// </summary>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnEdit_Click";

			try
			{
				this.Cursor = Cursors.WaitCursor;

				if (currentRowView != null)
				{
					int piPatientID = Convert.ToInt32(((Xceed.Grid.CellRow)grdDetails.CurrentRow).Cells["patient_id"].Value);

                    MainSDIForm.ShowDialogDoc("Solsalio.Client.Orders", "Orders", 25, false, 0, 0, new object[] 
                    { piPatientID, mlOrderId, MethEnumerators.OrderMode.enuEdit, (int)miOrderType});
                    
                    // The reload runs after ShowDialogDoc returns, whether or not anything was
                    // edited.
                    RetrieveAllOrders();
                    FilterOrders();
                    if (miOrderMode == Common.MethEnumerators.OrderScreenTypes.OrderSummaryScreen)
                    {
                        // In summary mode this replaces the RowFilter left by FilterOrders.
                        // Because and binds tighter than or in DataView filter expressions, a row
                        // passes when it matches sFilter, is unapproved and has an order_type_id
                        // other than 10, or when it has display_daily true and order_type_id 10,
                        // whatever sFilter says. Example: with sFilter "patient_id = 7", an
                        // unapproved type 3 order of patient 7 shows, an approved one does not,
                        // and a daily type 10 order shows for any patient.
                        if (sFilter != "")
                            dsAllOrders.Tables[0].DefaultView.RowFilter = sFilter + " and (approved = false and order_type_id <> 10) or (display_daily = true and order_type_id = 10)";
                        else
                            dsAllOrders.Tables[0].DefaultView.RowFilter = sFilter + " (approved = false and order_type_id <> 10) or (display_daily = true and order_type_id = 10)";
                    }
					BindGrid();
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ne);
			}
			catch (SqlException sqlEx)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Deletes the current order on the server, voids its signatures, then removes the row from
		/// dsAllOrders and rebinds the grid to the table. The steps run in this order because
		/// VoidSignatures still reads id and order_type_id from currentRowView, and Delete and
		/// AcceptChanges then remove that row. Callers must ensure currentRowView is not null.
		/// </summary>
		private void DeleteOrder()
		{
			const string METHOD_NAME = "DeleteOrder";
			const int ORDER_SIGNATURE_DOCUMENT_TYPE = 4;

			try
			{
                //need to delete the order from the grid, so take it out of the ordersCollection first
                if (miOrderMode == Common.MethEnumerators.OrderScreenTypes.OrderSummaryScreen)
                {
                    if (orderItemsCollection.Count > 0)
                    {
                        // In summary mode the collection entry is removed first, looked up by the
                        // id as a long; an entry is removed only when Contains finds it.
                        if (orderItemsCollection.Contains(Convert.ToInt64(currentRowView["id"])))
                        {
                            orderItemsCollection.Remove(Convert.ToInt64(currentRowView["id"]));
                        }
                    }
                }

				ArrayList Parameters = new ArrayList();
				Parameters.Add(CommonMethods.CreateParamObject("@order_id", SqlDbType.Int, 4, "id", ParameterDirection.Input, Convert.ToInt32(currentRowView["id"])));

                int piOrderId = Convert.ToInt32(currentRowView["id"]);
                int piUserID = ((App)MainSDIForm.appObject).UserID;
                // Task.Run puts the remote call on a worker thread, but reading Result blocks this
                // thread until it finishes. A failure inside the task arrives as an
                // AggregateException and is handled by the general catch below. The returned
                // DataSet is only disposed.
                Task<DataSet> dataTask = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("ord_delete_order_p", false, piOrderId, piUserID));
                using (DataSet dataSetResult = dataTask.Result)
                {
                    
                }

                DigitalSigning.VoidSignatures(MainSDIForm.Server, 0, ORDER_SIGNATURE_DOCUMENT_TYPE, (int)currentRowView["order_type_id"], Convert.ToInt32(currentRowView["id"]), ((App)MainSDIForm.appObject).UserID);

				// Delete followed by AcceptChanges removes the row from the table outright rather
				// than leaving it as a pending deletion; the server delete has already been done.
				currentRowView.Delete();
				dsAllOrders.AcceptChanges();
				// The grid's bindings are cleared and its data source reset to the table between
				// BeginInit and EndInit, so the rebinding is applied as one batch.
				grdDetails.BeginInit();
				grdDetails.DataBindings.Clear();
				grdDetails.DataSource = dsAllOrders.Tables[0];
				grdDetails.EndInit();

			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException sqlEx)
			{
				// RejectChanges discards every pending change in dsAllOrders, not only this row's,
				// before the wrapped exception is rethrown.
				dsAllOrders.RejectChanges();
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Deletes the current order only when the user's security access grants delete permission
		/// for the pair (1, 76), a row is current and the user answers Yes. Without permission
		/// nothing is shown. Errors from DeleteOrder reach this handler as TortaraException and are
		/// shown here.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnDelete_Click";

			try
			{				
				this.Cursor = Cursors.WaitCursor;

				if (((App) MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission((short)1, (short)76))
				{
					if (currentRowView != null)
					{
                        if (MessageBox.Show("Are you sure you want to delete this order?", "Delete Order", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            DeleteOrder();
                            BindGrid();
                        }
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ne);
			}
			catch (SqlException sqlEx)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Reloads the order list when the order combo changes. bIsLoading suppresses this while
		/// the form fills its controls, so loading does not set off its own clear and retrieve.
		/// </summary>
		private void cboOrder_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "cboOrder_SelectedIndexChanged";
			try
			{
				if (!bIsLoading)
                {
                    // clear runs before RetrieveAllOrders so the editing fields do not keep values
                    // from the previous selection.
                    clear();
                    RetrieveAllOrders();
                }
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ne);
			}
			catch (SqlException sqlEx)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		/// <summary>
		/// Exposes _orderWasProcessed with no extra logic.
		/// </summary>
		public bool OrderProcessed
		{
			get
			{
				return _orderWasProcessed;
			}
			set
			{
				_orderWasProcessed = value;
			}
		}

        /// <summary>
        /// Resets the order editing inputs of each tab: combos to SelectedIndex -1 (no selection),
        /// date pickers to null, text boxes to empty and checkboxes to unchecked. It touches
        /// neither the grid nor the loaded data, so its callers follow it with RetrieveAllOrders.
        /// </summary>
        private void clear()
        {
            const string METHOD_NAME = "clear";

            try
            {
                //titration type                
                cboTitrateUpDownType.SelectedIndex = -1;

                //process date
                dteTDProcessDate.BindableValue = null;

                //generate schedule
                chkGenerateSchedule.Checked = false;

                //Change by
                txtChangeBy1.Text = "";
                txtChangeBy2.Text = "";
                txtChangeBy3.Text = "";
                txtChangeBy4.Text = "";

                //Stop dose at
                txtStopDoseAt1.Text = "";
                txtStopDoseAt2.Text = "";
                txtStopDoseAt3.Text = "";
                txtStopDoseAt4.Text = "";

                //fixed Interval
                txtFixedInterval.Text = "";

                txtReason.Text = "";
                txtRecommendations.Text = "";

                /////Custom order
                //process date
                dteCustomProcessDate.BindableValue = null;

                //expiry date
                dteCustomExpiryDate.BindableValue = null;

                chkDisplayDaily.Checked = false;

                cboPreselectedOrders.SelectedIndex = -1;

                //custom summary
                txtSummary.Text = "";

                txtReason.Text = "";
                txtRecommendations.Text = "";

                //Dose Change
                //process date
                dteDC1ProcessDate.BindableValue = null;
                dteDC2ProcessDate.BindableValue = null;
                dteDC3ProcessDate.BindableValue = null;
                dteDC4ProcessDate.BindableValue = null;

                //new dose
                txtDC1NewDose1.Text = "";
                txtDC1NewDose2.Text = "";
                txtDC1NewDose3.Text = "";
                txtDC1NewDose4.Text = "";

                txtDC2NewDose1.Text = "";
                txtDC2NewDose2.Text = "";
                txtDC2NewDose3.Text = "";
                txtDC2NewDose4.Text = "";

                txtDC3NewDose1.Text = "";
                txtDC3NewDose2.Text = "";
                txtDC3NewDose3.Text = "";
                txtDC3NewDose4.Text = "";

                txtDC4NewDose1.Text = "";
                txtDC4NewDose2.Text = "";
                txtDC4NewDose3.Text = "";
                txtDC4NewDose4.Text = "";

                txtReason.Text = "";
                txtRecommendations.Text = "";

                //Drug Type
                //process date
                dteDoseTypeProcessDate.BindableValue = null;

                //drug type
                cboNewDrugType.SelectedIndex = -1;

                //dose type
                cboNewDoseType.SelectedIndex = -1;

                txtReason.Text = "";
                txtRecommendations.Text = "";


                //Phase Change
                //process date
                dtePhaseChangeProcessDate.BindableValue = null;

                //phase
                cboPhaseType.SelectedIndex = -1;

                //schedule
                cboScheduleType.SelectedIndex = -1;

                //Dose freq
                txtDoseFrequency.Text = "";

                //chk box for days of the week
                chkSunday.Checked = false;
                chkMonday.Checked = false;
                chkTuesday.Checked = false;
                chkWednesday.Checked = false;
                chkThursday.Checked = false;
                chkFriday.Checked = false;
                chkSaturday.Checked = false;

                //doses for each day
                cboSunday.SelectedIndex = -1;
                cboMonday.SelectedIndex = -1;
                cboTuesday.SelectedIndex = -1;
                cboWednesday.SelectedIndex = -1;
                cboThursday.SelectedIndex = -1;
                cboFriday.SelectedIndex = -1;
                cboSaturday.SelectedIndex = -1;


                txtReason.Text = "";
                txtRecommendations.Text = "";

                // Special TakeOuts
                //total takeouts
                txtTotalTakeouts.Text = "";

                //Special Takeouts
                txtSpecialTakeouts.Text = "";

                //Date of takeouts
                dteProcessDate.BindableValue = null;

                //Return date
                txtReturnDate.Text = "";

                //Verification
                txtVerification.Text = "";

                txtReason.Text = "";
                txtRecommendations.Text = "";
            }
            catch (TortaraException ne)
            {
                // A failure partway leaves the later controls unreset; it is wrapped and rethrown
                // for the calling handler to show.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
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
        /// Prints the endorsement report for the grid's current row. All three checks must pass:
        /// rows exist, a current row is set, and at least one row is selected. The id printed is
        /// the current row's, even if the selection is a different row.
        /// </summary>
        private void btnPrintOrder_Click(object sender, System.EventArgs e)
        {
            const string METHOD_NAME = "btnPrintOrder_Click";

            try
            {
                if (grdDetails.DataRows.Count > 0)
                {
                    if (grdDetails.CurrentRow != null)
                    {
                        if (grdDetails.SelectedRows.Count > 0)
                        {
                            int iOrderID = Convert.ToInt32(((Xceed.Grid.CellRow)grdDetails.CurrentRow).Cells["id"].Value);
                            PrintOrder(iOrderID);
                        }
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Prints one report per approved row, in grid order, each through its own PrintOrder call.
        /// The catch is outside the loop, so the first failure stops printing of the remaining
        /// rows. Example: rows that are approved, unapproved, approved give two reports.
        /// </summary>
        private void btnPrintOrders_Click(object sender, System.EventArgs e)
        {
            const string METHOD_NAME = "btnPrintOrders_Click";

            try
            {
                int piOrderID;
                for (int i = 0; i < grdDetails.DataRows.Count; i++)
                {
                    // Convert.ToBoolean treats a null cell value as false, so such a row is
                    // skipped.
                    if (Convert.ToBoolean(((Xceed.Grid.CellRow)grdDetails.DataRows[i]).Cells["approved"].Value))
                    {
                        piOrderID = Convert.ToInt32(((Xceed.Grid.CellRow)grdDetails.DataRows[i]).Cells["id"].Value);
                        PrintOrder(piOrderID);
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Builds the parameter list for the OrdEndorsements report and prints it as PDF. The
        /// site's global parameters come first, then eight parameters named dynamicParam1 to
        /// dynamicParam8; only the fifth carries the order id and the eighth is false, while the
        /// rest are null.
        /// </summary>
        private void PrintOrder(int orderID)
        {
            const string METHOD_NAME = "PrintOrder";
            try
            {
                int iReportId = (int)MethEnumerators.Reports.OrdEndorsements;
                List<ReportParameterInfo> oReportParams = ReportRenderingHelperMethods.GetGlobalReportParameters(
                    MainSDIForm.Server,
                    ((App)MainSDIForm.appObject).SiteID,
                    iReportId,
                    "",
                    null);

                // Each position is Count + 1 at the moment of adding, so the positions continue
                // after the global list. Example: if three global parameters come back,
                // dynamicParam1 gets position 4 and dynamicParam8 gets position 11.
                oReportParams.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 1), null, oReportParams.Count + 1));
                oReportParams.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 2), null, oReportParams.Count + 1));
                oReportParams.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 3), null, oReportParams.Count + 1));
                oReportParams.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 4), null, oReportParams.Count + 1));
                oReportParams.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 5), orderID, oReportParams.Count + 1));
                oReportParams.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 6), null, oReportParams.Count + 1));
                oReportParams.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 7), null, oReportParams.Count + 1));
                oReportParams.Add(new ReportParameterInfo(string.Format("dynamicParam{0}", 8), false, oReportParams.Count + 1));

                // The UsePDFPrintForReports preference is passed along with the PDF format; the
                // using block disposes the selector after Print returns.
                using (PrintReportSelector oPrintReportSelector = new PrintReportSelector((Tortara.Framework.Forms.SdiForm)MainSDIForm, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("UsePDFPrintForReports"), iReportId, (int)MethEnumerators.ReportFormats.enuPDF, oReportParams))
                {
                    oPrintReportSelector.Print();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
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
        /// Opens Dosing History for the patient on the grid's current row; nothing happens when no
        /// row is current.
        /// </summary>
        private void btnDoseHistory_Click(object sender, System.EventArgs e)
        {
            const string METHOD_NAME = "btnDoseHistory_Click";

            try
            {
                if (grdDetails.CurrentRow != null)
                {
                    int piPatientID = Convert.ToInt32(((Xceed.Grid.CellRow)grdDetails.CurrentRow).Cells["patient_id"].Value);
                    // The patient id is passed as a string array, while the Orders editor receives
                    // an object array.
                    // 1033: the Dosing History menu row (the screen's security object id); 76 below: Order History's own rights id.
                    MainSDIForm.ShowDialogDoc("Solsalio.Client.DosingHistory", "Dosing History", 1033, false, 0, 0, new string[] { piPatientID.ToString()});
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Opens Order History for the current row's patient, passing the id as a string, as the
        /// dosing history screen does.
        /// </summary>
        private void btnOrderHistory_Click(object sender, System.EventArgs e)
        {
            const string METHOD_NAME = "btnOrderHistory_Click";

            try
            {
                if (grdDetails.CurrentRow != null)
                {
                    int piPatientID = Convert.ToInt32(((Xceed.Grid.CellRow)grdDetails.CurrentRow).Cells["patient_id"].Value);
                    MainSDIForm.ShowDialogDoc("Solsalio.Client.OrderHistory", "Order History", 76, false, 0, 0, new string[] { piPatientID.ToString()});
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Same reload as the order combo: unless the form is loading, the inputs are cleared and
        /// all orders are retrieved again.
        /// </summary>
        private void chkIncludeApprovedOrders_CheckedChanged(object sender, EventArgs e)
        {
            const string METHOD_NAME = "chkIncludeApprovedOrders_CheckedChanged";

            try
            {
                if (!bIsLoading)
                {
                    clear();
                    RetrieveAllOrders();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
    }
}
