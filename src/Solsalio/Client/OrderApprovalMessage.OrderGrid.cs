/*
 * Loads a patient's order headers from a stored procedure, filtered by the form's date, type,
 * status and mode controls, then shows them in a master-detail grid with one nested detail table
 * per order. The path runs RetrieveAllOrders, then createOrderCollection, then BindGrid, which
 * calls hideGridColumns and SetButtonState. SetButtonState then calls RetrieveOrder for whichever
 * row is current. Later row changes come through the currency manager's PositionChanged event into
 * cmPositionChanged, which repeats the selection, button and detail steps. State shared across
 * these methods lives in fields such as dsAllOrders, orderItemsCollection, cm, currentRowView,
 * mlOrderId, mlOrderStatusId and miOrderType. The private methods wrap failures in
 * TortaraException and rethrow them, while the event handler shows them to the user.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Threading.Tasks;

using Janus.Windows.CalendarCombo;
using Janus.Windows.EditControls;

using Solsalio.Common;
using static Solsalio.Common.MethEnumerators;
using Solsalio.Integration;
using Solsalio.Controls;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;

using Xceed.Grid;


using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using CommonMethods = Tortara.Framework.Common.CommonMethods;

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for OrderApprovalMessage.
	/// </summary>
	public partial class OrderApprovalMessage : System.Windows.Forms.Form
	{
        #region Body

        #region Private Methods




        //******************************************** 
        // This method retrieves and assembles all 
        // types of orders into one collection
        //********************************************
        private void RetrieveAllOrders()
        {
            // The method name is pushed onto, or wrapped into, every exception leaving this
            // method, so the caller sees the path the error took.
            string METHOD_NAME = "RetrieveAllOrders";
            try
            {
                // The wait cursor covers the blocking remote calls below, and the finally block
                // restores the default cursor even when a call throws.
                Cursor = Cursors.WaitCursor;

                // Setup parameters
                ArrayList arrayParameters = new ArrayList();					

                // Each filter adds its parameter in both branches, passing null when there is no
                // value, so the call always sends the same seven parameters in the same order.
                if (tsDate.MonthCalendarControl.BindableValue != null)
                {
                    arrayParameters.Add(CommonMethods.CreateParamObject("@process_date", SqlDbType.DateTime, 4, ParameterDirection.Input, tsDate.MonthCalendarControl.BindableValue));
                }
                else
                {
                    arrayParameters.Add(CommonMethods.CreateParamObject("@process_date", SqlDbType.DateTime, 4, ParameterDirection.Input, null));
                }

                // The patient id is sent as is, with no null or zero check.
                arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id", SqlDbType.Int, 4, ParameterDirection.Input, mlPatientId));

                // A SelectedValue of -1 or 0 becomes a null filter. Convert.ToInt32 turns a null
                // SelectedValue into 0, so an empty combo also sends null. For example, a selected
                // value of 5 sends 5.
                if (Convert.ToInt32(cboOrder.ComboBox.SelectedValue) != -1 && Convert.ToInt32(cboOrder.ComboBox.SelectedValue) != 0)
                {
                    arrayParameters.Add(CommonMethods.CreateParamObject("@order_type_id", SqlDbType.Int, 4, ParameterDirection.Input, cboOrder.ComboBox.SelectedValue));
                }
                else
                {
                    arrayParameters.Add(CommonMethods.CreateParamObject("@order_type_id", SqlDbType.Int, 4, ParameterDirection.Input, null));
                }

                if (Convert.ToInt32(cboStatus.ComboBox.SelectedValue) != -1 && Convert.ToInt32(cboStatus.ComboBox.SelectedValue) != 0)
                {
                    arrayParameters.Add(CommonMethods.CreateParamObject("@order_status_id", SqlDbType.Int, 4, ParameterDirection.Input, cboStatus.ComboBox.SelectedValue));
                }
                else
                {
                    arrayParameters.Add(CommonMethods.CreateParamObject("@order_status_id", SqlDbType.Int, 4, ParameterDirection.Input, null));
                }


                if (tsEntryDate.MonthCalendarControl.BindableValue != null)
				{
                    arrayParameters.Add(CommonMethods.CreateParamObject("@entry_date", SqlDbType.DateTime, 4, ParameterDirection.Input, tsEntryDate.MonthCalendarControl.BindableValue));
				}
				else
				{
                    arrayParameters.Add(CommonMethods.CreateParamObject("@entry_date", SqlDbType.DateTime, 4, ParameterDirection.Input, null));
				}
				
                // The exact-date flag comes from the include-approved checkbox, so ticking that
                // box sends 1 and leaving it clear sends 0.
                arrayParameters.Add(CommonMethods.CreateParamObject("@use_exact_date", SqlDbType.Bit, 1, ParameterDirection.Input, chkIncludeApprovedOrders.Checked));
				// The approval mode bit is 0 only in APPROVED_ORDERS mode, and 1 in every other
				// screen mode, including PRESCRIPTIONS.
				if (miOrderMode == OrderScreenTypes.APPROVED_ORDERS) {
					arrayParameters.Add(CommonMethods.CreateParamObject("@approval_mode", SqlDbType.Bit, 1, ParameterDirection.Input, 0));
				}
				else {
					arrayParameters.Add(CommonMethods.CreateParamObject("@approval_mode", SqlDbType.Bit, 1, ParameterDirection.Input, 1));
				}

                // Task.Run moves the call to the thread pool, but .Result blocks the UI thread
                // until it finishes. A failure arrives as an AggregateException, which the general
                // catch below wraps.
                this.dsAllOrders = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("ord_retrieve_order_hdrs_p", true, arrayParameters)).Result;
                

                // Make id as the primary key in the first table
                DataColumn[] dtcPK = new DataColumn[1];
                // The first column of the header table becomes its primary key. Setting it fails
                // if loaded ids repeat. The negative seed and step make rows added in memory take
                // ids -1, -2, -3 and so on.
                dtcPK[0] = dsAllOrders.Tables[0].Columns[0];
                dsAllOrders.Tables[0].Columns[0].AutoIncrement = true;
                dsAllOrders.Tables[0].Columns[0].AutoIncrementSeed = -1;
                dsAllOrders.Tables[0].Columns[0].AutoIncrementStep = -1;
                dsAllOrders.Tables[0].PrimaryKey = dtcPK;

                // Create OrderCollection objects  
                createOrderCollection();
             
                //fill the order grid
                BindGrid();

                // Returning from inside try still runs the finally block, which resets the cursor.
                return;
            }
            catch (TortaraException nex)
            {
                // The exception is already a TortaraException, so this method is only added to its
                // call stack before it is rethrown.
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqle)
            {
                // Database errors are wrapped with an empty message, keeping the original as the
                // inner exception along with the class and method names.
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
            finally
            {
                Cursor = Cursors.Default;
            }


        }


        //***************************************************
        // This method loads the grid up
        //***************************************************
        private void BindGrid()
        {
            string METHOD_NAME = "BindGrid";
            try
            {
                // A new settings array is built on every bind. Every index set below must be less
                // than gridColumnsForOrdersCount, so the count must be at least 15, or an index
                // error is wrapped and thrown.
                columnInfo = new ColumnInfo[gridColumnsForOrdersCount];

                columnInfo[0].columnVisible = false; // id

                columnInfo[1].columnVisible = false; // prescribed_by

                // The display indexes order the visible columns as Patient Id 1, Type 2, Status 3,
                // Process On 4, Approved 5 and Reason 6, with Full Name last at 13.
                columnInfo[2].columnDisplayIndex = 1;
                columnInfo[2].columnLabel = "Patient Id";
                columnInfo[2].columnVisible = true;
                columnInfo[2].columnDisplayWidth = 80;
                // A percent width of 0, together with the fixed width, is what ResizeGridColumns
                // reads when it sizes this column.
                columnInfo[2].columnDisplayWidthPercent = 0;
                columnInfo[3].columnVisible = false; //patient id

                columnInfo[4].columnDisplayIndex = 2;
                columnInfo[4].columnLabel = "Type";
                columnInfo[4].columnVisible = true;
                columnInfo[4].columnDisplayWidthPercent = 0;
                columnInfo[5].columnVisible = false; //order type

                columnInfo[6].columnDisplayIndex = 3;
                columnInfo[6].columnLabel = "Status";
                columnInfo[6].columnVisible = true;
                columnInfo[6].columnDisplayWidthPercent = 0;

                columnInfo[7].columnDisplayIndex = 4;
                columnInfo[7].columnLabel = "Process On";
                columnInfo[7].columnVisible = true; //process date

                columnInfo[8].columnDisplayIndex = 5;
                columnInfo[8].columnLabel = "Approved";
                columnInfo[8].columnVisible = true;
                // Column 10 is hidden alongside column 8's settings. Each index is configured on
                // its own, so the order of these assignments does not matter.
                columnInfo[10].columnVisible = false; //order status id

                columnInfo[9].columnDisplayIndex = 6;
                columnInfo[9].columnLabel = "Reason";
                columnInfo[9].columnVisible = true;
                columnInfo[9].columnDisplayWidth = 252;
                columnInfo[9].columnDisplayWidthPercent = 0;
                columnInfo[11].columnVisible = false; //order status


                // A display index of 13 places Full Name after every other visible column.
                columnInfo[12].columnDisplayIndex = 13;
                columnInfo[12].columnLabel = "Full Name";
                columnInfo[12].columnVisible = true;//patient Full Name
                columnInfo[12].columnDisplayWidth = 130;
                columnInfo[12].columnDisplayWidthPercent = 0;
                columnInfo[13].columnVisible = false; // message date
                columnInfo[14].columnVisible = false; // message text


                //setup relation
                dsAllOrders.Relations.Clear();
                DataRelation drl = dsAllOrders.Relations.Add("PatientRelation", dsAllOrders.Tables[0].Columns[0], dsAllOrders.Tables[1].Columns[0]);
                drl.Nested = true;



                // BeginInit and EndInit batch the data source and layout changes so the grid
                // rebuilds once, at EndInit.
                grdDetails.BeginInit();
                grdDetails.DataBindings.Clear();

                // The detail grid takes no source of its own and resolves its rows through the
                // relation name. That name must match the one added above, or no detail rows
                // appear.
                detailGrid.DataSource = null;
                detailGrid.DataMember = "PatientRelation";
                grdDetails.AllowCellNavigation = false;
                detailGrid.AllowCellNavigation = false;



                // Header rows are cleared before one new column manager row is added, so repeated
                // binds do not stack extra header rows.
                detailGrid.HeaderRows.Clear();

                columnManagerRow = new Xceed.Grid.ColumnManagerRow();
                detailGrid.HeaderRows.Add(columnManagerRow);
                detailGrid.Collapsed = true;
                
                

                // Binding happens at the header table, so the master rows follow table row order
                // and each one gets a nested detail grid through PatientRelation.
                grdDetails.DataSource = dsAllOrders.Tables[0];
                grdDetails.EndInit();

                // With no rows, currentRowView is cleared, so SetButtonState below does nothing
                // and the buttons keep whatever state they had.
                if (dsAllOrders.Tables[0].Rows.Count == 0)
                {
                    currentRowView = null;
                }

                // Format and Position Columns
                for (int count = 0; count < columnInfo.Length; count++)
                {
                    grdDetails.Columns[count].Visible = columnInfo[count].columnVisible;
                    grdDetails.Columns[count].Title = columnInfo[count].columnLabel;
                    grdDetails.Columns[count].VisibleIndex = columnInfo[count].columnDisplayIndex;

                }

                // Detail columns can only be hidden and titled after EndInit, because the detail
                // grids exist only once data rows are created.
                hideGridColumns();

                // The position handler is detached from the previous currency manager before it
                // is attached again, so each bind leaves exactly one subscription.
                if (cm != null)
                {
                    cm.PositionChanged -= new System.EventHandler(this.cm_PositionChanged);
                }
                // The binding context gives the currency manager for this table, and its position
                // is what the grid selection and the current row follow.
                cm = (CurrencyManager)this.BindingContext[dsAllOrders.Tables[0]];
                cm.PositionChanged -= new System.EventHandler(this.cm_PositionChanged);
                cm.PositionChanged += new System.EventHandler(this.cm_PositionChanged);

                // Widths are applied after visibility and ordering, so the sizing only counts the
                // columns actually shown.
                Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(columnInfo, grdDetails);

                // The range check keeps DataRows indexing valid, for example when the position is
                // -1 or the grid holds fewer rows than the manager.
                if (cm.Position >= 0
                        && grdDetails.DataRows.Count > 0
                        && cm.Position < grdDetails.DataRows.Count)
                {
                    grdDetails.SelectedRows.Add(grdDetails.DataRows[cm.Position]);
                }

                // currentRowView must be set before SetButtonState, which reads the id, status and
                // type of the current row from it.
                if (cm != null && cm.Position >= 0)
                {
                    currentRowView = (DataRowView)cm.Current;
                }

                // SetButtonState also calls RetrieveOrder, so each bind ends by loading the detail
                // of the current order.
                SetButtonState();

            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqle)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        //*******************************************************
        // This method hides and sets columns on the grid
        //*******************************************************
        private void hideGridColumns()
        {
            String METHOD_NAME = "hideGridColumns";

            try
            {
                // Get DrugType records to view in the grid
                using (DataSet dsDrugScreen = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("drug_screen_retrieve_drug_types_p", false)).Result)
                {
                    // Each master row's first detail grid is configured on its own. Index 42 is
                    // used, so the detail table needs at least 43 columns.
                    for (int i = 0; i < grdDetails.DataRows.Count; i++)
                    {
                        // Hide columns
                        grdDetails.DataRows[i].DetailGrids[0].Columns[0].Visible = false; //id
                        grdDetails.DataRows[i].DetailGrids[0].Columns[3].Visible = false; //drug_screen_method text
                        grdDetails.DataRows[i].DetailGrids[0].Columns[39].Visible = false; //decline
                        grdDetails.DataRows[i].DetailGrids[0].Columns[42].Visible = false; //inventory_type_id
                        grdDetails.DataRows[i].DetailGrids[0].Columns[1].Visible = false; //created_by
                        grdDetails.DataRows[i].DetailGrids[0].Columns[40].Visible = false; //entry_date
                        grdDetails.DataRows[i].DetailGrids[0].Columns[41].Visible = false; //observed


                        // Columns 4, 5 and 6 keep fixed titles and widths ahead of the drug
                        // columns, which start at index 7.
                        grdDetails.DataRows[i].DetailGrids[0].Columns[5].Title = "Observed";
                        grdDetails.DataRows[i].DetailGrids[0].Columns[5].Width = 60;
                        grdDetails.DataRows[i].DetailGrids[0].Columns[37].Visible = false; //view_results
                        grdDetails.DataRows[i].DetailGrids[0].Columns[42].Visible = false; //inventory_type_id

                        grdDetails.DataRows[i].DetailGrids[0].Columns[38].Title = "Other";
                        grdDetails.DataRows[i].DetailGrids[0].Columns[38].Width = 80;
                        grdDetails.DataRows[i].DetailGrids[0].Columns[2].Visible = false; //drug_screen_method_id

                        grdDetails.DataRows[i].DetailGrids[0].Columns[4].Title = "Test Date";
                        grdDetails.DataRows[i].DetailGrids[0].Columns[4].Width = 60;

                        grdDetails.DataRows[i].DetailGrids[0].Columns[6].Title = "None";
                        grdDetails.DataRows[i].DetailGrids[0].Columns[6].Width = 40;

                        // Loop through drug screen list for columns
                        int y = 7;
                        int iCount = 0;
                        foreach (System.Data.DataRow dr in dsDrugScreen.Tables[0].Rows)
                        {
                            // Each drug type row titles the next column with its short
                            // description. For example, 10 drug types title columns 7 through 16.
                            grdDetails.DataRows[i].DetailGrids[0].Columns[y].Title = dr["short_description"].ToString();
                            grdDetails.DataRows[i].DetailGrids[0].Columns[y].Width = 40;
                            y += 1;
                            iCount += 1;
                        }


                        //hide unused columns for Drug Screening(max 31)
                        for (int x = iCount; x < 31; x++)
                        {
                            grdDetails.DataRows[i].DetailGrids[0].Columns[y].Visible = false;
                            y += 1;
                        }
                    }
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqle)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }

        }




        //*******************************************************
        // This method creates a collection object
        // for the grid click event
        //*******************************************************
        private void createOrderCollection()
        {
            string METHOD_NAME = "createOrderCollection";
            try
            {

                // The collection is replaced on every load, so it only holds orders from the
                // latest header query.
                orderItemsCollection = new OrderCollection();


                for (int rowCount = 0; rowCount < dsAllOrders.Tables[0].Rows.Count; rowCount++)
                {
                    // One remote call is made per header row. The lambda captures rowCount, but
                    // .Result waits before the loop moves on, so each call reads the intended row.
                    Order order = Task.Run(() => OrderServiceWrapper.GetOrder(Convert.ToInt32(dsAllOrders.Tables[0].Rows[rowCount]["id"]))).Result;


                    // The action comes from the row. An approved row gets UNAPPROVE, an unapproved
                    // ADMINISTER_MEDICATION row gets ADMIN_MESSAGE, and any other unapproved row
                    // gets APPROVE. A DBNull approved value makes Convert throw, and that error is
                    // wrapped.
                    if (Convert.ToBoolean(dsAllOrders.Tables[0].Rows[rowCount]["approved"]))
                    {
                        order.Action = OrderActions.UNAPPROVE;

                    }
                    else
                    {
                        if (Convert.ToInt32(dsAllOrders.Tables[0].Rows[rowCount]["order_type_id"]) == (int)OrderTypes.ADMINISTER_MEDICATION)
                        {
                            order.Action = OrderActions.ADMIN_MESSAGE;
                        }
                        else
                        {
                            order.Action = OrderActions.APPROVE;
                        }
                    }

                    // Orders are added in table row order, so collection index n matches header
                    // row n.
                    orderItemsCollection.Add(order);
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqle)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }


        //********************************************************
        // Set buttons state
        //********************************************************
        private void SetButtonState()
        {
            string METHOD_NAME = "SetButtonState";
            try
            {
                // Without a current row or any grid rows, nothing below runs, and neither buttons
                // nor detail fields change.
                if (currentRowView != null && grdDetails.DataRows.Count > 0)
                {

                    // These fields hold the current order's id, status and type. RetrieveOrder
                    // reads mlOrderId, and the button rules below read the status and type.
                    mlOrderId = Convert.ToInt32(currentRowView["id"]);
                    mlOrderStatusId = Convert.ToInt32(currentRowView["order_status_id"]);
                    miOrderType = (OrderTypes)Convert.ToInt32(currentRowView["order_type_id"]);



                    // In PRESCRIPTIONS mode, the second button toggles between Approve and
                    // Unapprove based on the row's approved flag. Both buttons follow the edit
                    // permission, and status 3 then disables the second button after that
                    // permission check.
                    if (miOrderMode == OrderScreenTypes.PRESCRIPTIONS)
                    {
                        if ((bool)currentRowView["approved"])
                        {
                            btn2.Text = "&Unapprove";
                            tsbtn2.Text = "&Unapprove";
                        }
                        else
                        {
                            btn2.Text = "&Approve";
                            tsbtn2.Text = "&Approve";
                        }

                        tsbtn2.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(SecurityModules.MEDICATION_DISPENSING, (int)Solsalio.Common.MethEnumerators.AccessRightsTypes.ADMIN_CHARTING);

                        tsbtn1.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(SecurityModules.MEDICATION_DISPENSING, (int)Solsalio.Common.MethEnumerators.AccessRightsTypes.ADMIN_CHARTING);

                        if (Convert.ToInt32(currentRowView["order_status_id"]) == 3)
                        {
                            tsbtn2.Enabled = false;
                        }
                    }

                    // In APPROVED_ORDERS mode, the second button is enabled without a permission
                    // check unless the status is 3 or the type is ADMINISTER_MEDICATION.
                    if (miOrderMode == OrderScreenTypes.APPROVED_ORDERS)
                    {
                        if ((mlOrderStatusId == 3) || (miOrderType == OrderTypes.ADMINISTER_MEDICATION))
                        {
                            tsbtn2.Enabled = false;
                        }
                        else
                        {
                            tsbtn2.Enabled = true;
                        }
                    }


                    // Determine state of Cancel Button
                    if (cm.Position >= 0)
                    {
                        if ((mlOrderStatusId == 4) || (mlOrderStatusId == 3))
                        {
                            tsbtnCancel.Enabled = false;
                        }
                        else
                        {
                            tsbtnCancel.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(SecurityModules.MEDICATION_DISPENSING, (int)Solsalio.Common.MethEnumerators.AccessRightsTypes.ADMIN_CHARTING);
                        }
                    }

                    // Determine state of Edit Button
                    if (mlOrderStatusId == 1 && (miOrderType != OrderTypes.VACCINE_ORDER
                        && miOrderType != OrderTypes.TITRATE_UP_DOWN_MED
                        && miOrderType != OrderTypes.LAB_ORDER
                        && miOrderType != OrderTypes.REFERRAL
                        )
                        )
                    {
                        tsbtnEdit.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(SecurityModules.MEDICATION_DISPENSING, (int)Solsalio.Common.MethEnumerators.AccessRightsTypes.ADMIN_CHARTING);
                    }
                    else
                    {
                        tsbtnEdit.Enabled = false;
                    }

                    // Determine state of Delete Button
                    if (mlOrderStatusId == 4
                        || mlOrderStatusId == 5
                        || mlOrderStatusId == 1
                        || mlOrderStatusId == 8
                        || mlOrderStatusId == 2)
                    {
                        tsbtnDelete.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission(SecurityModules.MEDICATION_DISPENSING, (int)Solsalio.Common.MethEnumerators.AccessRightsTypes.ADMIN_CHARTING);
                    }
                    else
                    {
                        tsbtnDelete.Enabled = false;
                    }


                    // Retrieve the order details
                    RetrieveOrder();
                    detailGrid.Collapsed = true;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqle)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }


        //*************************************************************
        // This method is executed when the Current Manager 
        // bound to the grid changes position
        //*************************************************************
        protected void cm_PositionChanged(object sender, System.EventArgs e)
        {
            // As an event handler this has no caller to rethrow to, so errors are shown to the
            // user instead of being thrown.
            string METHOD_NAME = "cm_PositionChanged()";

            try
            {
                cmPositionChanged();

            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nex);

            }
            catch (Microsoft.Data.SqlClient.SqlException sqle)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqle));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }


        //*************************************************************
        // This method handles the grid's CurrentManager position change
        //*************************************************************
        private void cmPositionChanged()
        {
            string METHOD_NAME = "cmPositionChanged";

            try
            {
                if (cm != null)
                {
                    // The selection is cleared first so that at most the one row at the new
                    // position is selected.
                    grdDetails.SelectedRows.Clear();

                    if (cm.Position >= 0
                        && grdDetails.DataRows.Count > 0
                        && cm.Position < grdDetails.DataRows.Count)
                    {
                        grdDetails.SelectedRows.Add(grdDetails.DataRows[cm.Position]);
                    }

                    // A negative position means there is no current row. In that case the tabs are
                    // emptied, every action button is disabled and the reason and recommendation
                    // text is cleared.
                    if (cm != null && cm.Position >= 0)
                    {
                        currentRowView = (DataRowView)cm.Current;
                        SetButtonState();
                    }
                    else
                    {
                        tabDetails.TabPages.Clear();
                        tsbtn1.Enabled = false;
                        tsbtn2.Enabled = false;
                        tsbtnEdit.Enabled = false;
                        tsbtnCancel.Enabled = false;
                        tsbtnDelete.Enabled = false;
                        txtReason.Text = txtRecommendations.Text = "";
                    }
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqle)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        #endregion
        #region Public Methods

        //***********************************************
        // This method retrieves the order record
        //***********************************************
        public void RetrieveOrder()
        {
            string METHOD_NAME = "RetrieveOrder";
            try
            {
                Cursor = Cursors.WaitCursor;

                // clear() resets the detail controls before the selected order's data is bound
                // into them.
                clear();

                // Setup parameters
                ArrayList arrayParameters = new ArrayList();
                arrayParameters.Clear();

                arrayParameters.Add(CommonMethods.CreateParamObject("@order_id", SqlDbType.Int, 4, ParameterDirection.Input, mlOrderId));

                // The detail query runs with mlOrderId, which SetButtonState sets from the current
                // grid row.
                this.dsOrderDetail = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("ord_retrieve_order_p", false, arrayParameters)).Result;


                // When a detail row exists, its id and type replace the values taken from the grid
                // row, and the type decides how the controls are loaded.
                if (dsOrderDetail.Tables[0].Rows.Count > 0)
                {
                    mlOrderDetailId = Convert.ToInt32(dsOrderDetail.Tables[0].Rows[0]["id"].ToString());

                    miOrderType = (OrderTypes)Convert.ToInt32(dsOrderDetail.Tables[0].Rows[0]["order_type_id"]);
                    // Standing orders and the titrate, vaccine, lab, referral and note types
                    // rebuild the tab control before binding. Any other type only binds, with
                    // bBinding set true while BindControls runs.
                    if (miOrderType == OrderTypes.STANDING_ORDER)
                    {
                        LoadTabControl();
                        BindControls();
                    }
                    else
                    {
                        if (miOrderType == OrderTypes.TITRATE_UP_DOWN_MED
                            || miOrderType == OrderTypes.VACCINE_ORDER
                            || miOrderType == OrderTypes.LAB_ORDER
                            || miOrderType == OrderTypes.REFERRAL
                            || miOrderType == OrderTypes.NOTE)
                        {
                            LoadTabControl();
                            BindControls();
                        }
                        else
                        {
                            bBinding = true;
                            BindControls();
                            bBinding = false;
                        }
                    }
                }
                else
                {
                    // With no detail row, miOrderType still holds the type read from the grid row
                    // in SetButtonState. The fallback below reads grdDetails.CurrentRow, so that
                    // row must be a data row.
                    LoadTabControl();
                    if (miOrderType == OrderTypes.TITRATE_UP_DOWN_MED
                        || miOrderType == OrderTypes.VACCINE_ORDER
                        || miOrderType == OrderTypes.LAB_ORDER
                        || miOrderType == OrderTypes.REFERRAL
                        || miOrderType == OrderTypes.NOTE)
					{
                        // This is a HACK because the dataset doesn't get refreshed
                        // after 'Add Prescription' Screen saves (records are saved by original data set
                        // never updated)
                        cboTitrateUpDownType.SelectedValue = Convert.ToInt32(((Xceed.Grid.DataRow)grdDetails.CurrentRow).Cells["order_type_id"].Value);
                        dteTDProcessDate.Value = Convert.ToDateTime(((Xceed.Grid.DataRow)grdDetails.CurrentRow).Cells["next_processing_date"].Value);
                        txtReason.Text = "";
                        txtRecommendations.Text = "";
					}                 
                }
                // The return still passes through the finally block, which restores the default
                // cursor.
                return;

            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqle)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion

        #endregion
    }
}
