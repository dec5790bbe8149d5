/*
 * Builds and shows a patient's order-approval dialog, and holds the checks that decide which
 * orders are processed and which still need the user. Display sets up the form and shows it
 * modally. DisplayForDosing does the same setup, then checks dates, processes approved orders and
 * shows the dialog only when something is left for the user. The methods share form fields:
 * dsAllOrders, whose first table's DefaultView is filtered for display; orderItemsCollection of
 * order objects; the filter text sFilter, which FilterOrders builds and CheckForNeedProcessing
 * extends; and flags such as showForm and bIsLoading. All methods but the closing handler push
 * their name onto an incoming TortaraException or wrap other exceptions in one, while the closing
 * handler shows errors.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Solsalio.Client;
using Solsalio.Common;
using static Solsalio.Common.MethEnumerators;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using System.Data;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Xceed.Grid;
using Janus.Windows.GridEX;
using Solsalio.Integration.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.DoseTypes;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    public partial class OrderApprovalMessage : Form
    {
        /// <summary>
        /// Wires both date pickers so a new calendar value runs the same handler as a change of the
        /// order combo, reads the arguments, builds the form and blocks in ShowDialog until the
        /// user closes it. The value returned is OrderProcessed as it stands once the dialog has
        /// closed.
        /// </summary>
        public bool Display(params Object[] arguments)
        {
            string MethodName = "Display()";
            try
            {
                this.toolStrip1.Items.Add( this.tsDate);
                tsDate.MonthCalendarControl.ValueChanged += new EventHandler(this.cboOrder_SelectedIndexChanged);
                tsDate.Width = 90; 
                // This entry point places toolStripLabel5 between the two pickers;
                // DisplayForDosing adds the pickers alone.
                this.toolStrip1.Items.Add(this.toolStripLabel5);
                toolStripLabel5.Width = 120; 
                this.toolStrip1.Items.Add(this.tsEntryDate);
                tsEntryDate.MonthCalendarControl.ValueChanged += new EventHandler(this.cboOrder_SelectedIndexChanged);
                tsEntryDate.Width = 90; 

                // The arguments are expected in this order: patient id, order screen mode as an
                // integer, and the main form. A missing or wrongly typed argument is rethrown as a
                // TortaraException.
                mlPatientId = System.Convert.ToInt32(arguments[0]);
                // Any integer casts to the enum without a range check; InitForm compares the mode
                // only with OT_ORDER_FROM_EHR, so every other value gets the approval layout.
                miOrderMode = (OrderScreenTypes)System.Convert.ToInt32(arguments[1]);
                MainSDIForm = (MainForm)arguments[2];

                this.Text = "Order Approval";

                // InitForm has to run after the fields above are set, because it reads MainSDIForm
                // for permissions and preferences and miOrderMode for the layout.
                InitForm();
                               
                this.ShowDialog();

                return OrderProcessed;
            }
            catch (TortaraException rExc)
            {
                rExc.CallStack.Push(CLASS_NAME, MethodName);
                throw rExc;
            }
            catch (SqlException sqlExc)
            {

                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlExc);
            }
            catch (Exception exc)
            {

                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exc);
            }
        }

        /// <summary>
        /// Sets up the same form as Display, then checks dates, processes approved orders and shows
        /// the dialog only if CheckForNeedProcessing found work for the user. When the dialog is
        /// skipped, the caller gets OrderProcessed straight away.
        /// </summary>
        public bool DisplayForDosing(params Object[] arguments)
        {
            string MethodName = "DisplayForDosing";
            try
            {
                // The closing prompt about orders with no chosen action is hooked only on this
                // path.
                this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OrderApprovalMessage_FormClosing);

                // The collection is replaced before InitForm, so orders from an earlier use of
                // this form instance do not reach the checks below.
                orderItemsCollection = new Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderCollection();

                this.toolStrip1.Items.Add(this.tsDate);
                tsDate.Width = 90;
                tsDate.MonthCalendarControl.ValueChanged += new EventHandler(this.cboOrder_SelectedIndexChanged);

                this.toolStrip1.Items.Add(this.tsEntryDate);
                tsEntryDate.Width = 90;
                tsEntryDate.MonthCalendarControl.ValueChanged += new EventHandler(this.cboOrder_SelectedIndexChanged);
                mlPatientId = System.Convert.ToInt32(arguments[0]);
                miOrderMode = (OrderScreenTypes)System.Convert.ToInt32(arguments[1]);
                MainSDIForm = (MainForm)arguments[2];

                InitForm();
                // CheckOrderDates runs before CheckForNeedProcessing, so an order it unapproves is
                // neither processed there nor hidden by the grid filter, which keeps unapproved
                // rows.
                CheckOrderDates();
                CheckForOrders((int)mlPatientId);
                CheckForNeedProcessing();

                this.Text = "Pending Orders";

                // CheckForNeedProcessing sets showForm when an order still needs approval or a
                // daily ACA order must be shown; this method never sets it back to false.
                if(showForm == true)
                {
                    this.ShowDialog();
                }
                
                return OrderProcessed;
            }
            catch (TortaraException rExc)
            {
                rExc.CallStack.Push(CLASS_NAME, MethodName);
                throw rExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exc);
            }
        }


        /// <summary>
        /// Check if there are orders that are earlier than today that are approved and not supposed to be processed.
        /// Only check if the preference "ProcessPastDueApprovedOrders" is set to false
        /// </summary>
        public void CheckOrderDates()
        {
            string MethodName = "CheckOrderDates";

            try
            {
                // The main form's current date, not the machine clock, is the reference day.
                System.DateTime dtCurrentDate = this.MainSDIForm.CurrentDate;


                if (orderItemsCollection.Count > 0)
                {
                    foreach (Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order order in orderItemsCollection)
                    {
                        // Reset for each order, so a past-due order does not carry its ID into the
                        // next one.
                        long lOrderID = 0;
                        switch (order.eOrderTypeID)
                        {
                            // For detail-based types, the first detail whose processing day is
                            // before today marks the order; the break inside the loop leaves only
                            // the foreach, and the case's own break follows.
                            case (int)OrderTypeIds.DOSE_CHANGE:
                            case (int)OrderTypeIds.PRN:
                            case (int)OrderTypeIds.PRN_DOSE_CHANGE:
                            case (int)OrderTypeIds.VARIABLE_DOSING:
                            case (int)OrderTypeIds.RANDOM_DOSE_CHANGE:
                                //Check the Detail's process date.  If it's before today we show a message.
                                foreach (Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl detail in order.oOrderDoseChangeDtlCollection)
                                {
                                    // Each side goes through ToShortDateString and back to drop
                                    // the time of day. A detail due at 23:00 yesterday compared
                                    // with 08:00 today becomes yesterday 00:00 against today 00:00
                                    // and is flagged, while one due at 06:00 today is not.
                                    if (Convert.ToDateTime(Convert.ToDateTime(detail.sProcessingDate).ToShortDateString()) < Convert.ToDateTime(dtCurrentDate.ToShortDateString()))
                                    {
                                        lOrderID = order.lOrderID;
                                        long lOrderDetailID = detail.lOrderDetailID;
                                        break;
                                    }
                                }
                                break;
                            case (int)OrderTypeIds.CYCLICAL_FLAT_RATE:
                                //Check the Detail's process date.  If it's before today we show a message.
                                foreach (Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl detail in order.oOrderDoseChangeDtlCollection)
                                {
                                    if (Convert.ToDateTime(Convert.ToDateTime(detail.sProcessingDate).ToShortDateString()) < Convert.ToDateTime(dtCurrentDate.ToShortDateString()))
                                    {
                                        lOrderID = order.lOrderID;
                                        long lOrderDetailID = detail.lOrderDetailID;
                                        break;
                                    }
                                }


                                break;
                            // These types carry a single next processing date on the order itself,
                            // compared by day in the same way.
                            case (int)OrderTypeIds.WEEKLY_TAKEHOME:
                                //Check the Next Processing Date.  If it's before today we show a message.
                                if (Convert.ToDateTime(Convert.ToDateTime(order.sNextProcessingDate).ToShortDateString()) < Convert.ToDateTime(dtCurrentDate.ToShortDateString()))
                                {
                                    lOrderID = order.lOrderID;
                                }
                                break;
                            case (int)OrderTypeIds.ANTABUSE:
                            case (int)OrderTypeIds.TIMED_PATCH:
                            case (int)OrderTypeIds.NALTREXONE_VIVITROL:
                                //Check the Next Processing Date.  If it's before today we show a message.
                                if (Convert.ToDateTime(Convert.ToDateTime(order.sNextProcessingDate).ToShortDateString()) < Convert.ToDateTime(dtCurrentDate.ToShortDateString()))
                                {
                                    lOrderID = order.lOrderID;
                                }
                                break;
                            case (int)OrderTypeIds.SPECIAL_TAKEOUT:
                                //Check if the Next Processing Date if it's before today we show a message.
                                if (Convert.ToDateTime(Convert.ToDateTime(order.sNextProcessingDate).ToShortDateString()) < Convert.ToDateTime(dtCurrentDate.ToShortDateString()))
                                {
                                    lOrderID = order.lOrderID;

                                }

                                break;

                        } //switch

                        // Types not listed in the switch, such as ACA_CLIENT, keep lOrderID at 0
                        // and are never unapproved here.
                        if (lOrderID > 0)
                        {
                            // The preference is read once per flagged order; when it is true,
                            // past-due orders keep their approval.
                            if (((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).Preferences.GetBoolPreference("ProcessPastDueApprovedOrders") == false)
                            {
                                // The order object and its dataset row are both unapproved, so
                                // CheckForNeedProcessing will not process it and the grid filter
                                // will show it.
                                order.bApproved = false;
                                //Show the lblPastWarning
                                this.lblPastWarning.Visible = true;

                                unapproveOrderInDataset(lOrderID);

                            }
                        }
                    }
                }
            }
            catch (TortaraException rExc)
            {
                rExc.CallStack.Push(CLASS_NAME, MethodName);
                throw rExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exc);
            }
        }
       

        /// <summary>
        /// Scans every row of the first table and sets approved to false on each row whose ID
        /// matches, duplicates included; with no match nothing changes.
        /// </summary>
        public void unapproveOrderInDataset(long ID)
        {
            string MethodName = "unapproveOrderInDataset";

            try
            {
                    //Now find the row in the dataset that matches so we can
                    //keep the displayed orders up to date.
                    foreach (System.Data.DataRow row in dsAllOrders.Tables[0].Rows)
                    {
                        // The ID column is converted to Int32 before the comparison with the long
                        // argument. A row whose ID is DBNull throws here and is wrapped as a
                        // TortaraException.
                        if (Convert.ToInt32(row["ID"]) == ID)
                        {
                            // A row changed here meets the "approved = false" branch of the row
                            // filter that CheckForNeedProcessing sets, so it shows in the grid.
                            row["approved"] = false;
                        }
                    }
                
            }
            catch (TortaraException rExc)
            {
                rExc.CallStack.Push(CLASS_NAME, MethodName);
                throw rExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exc);
            }
        }

        /// <summary>
        /// Counts orders whose Action is still ACTION_SELECT; if any exist, asks whether to go back
        /// and choose actions before the form closes.
        /// </summary>
        private void OrderApprovalMessage_FormClosing(object sender, FormClosingEventArgs e)
        {
            string MethodName = "OrderApprovalMessage_FormClosing";

            try
            {
                bool bResult = true;

                foreach (Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order order in orderItemsCollection)
                {
                    if (order.Action == Tortara.Framework.WebAPI.Pharmacy.Shared.OrderActions.ACTION_SELECT)
                    {
                        bResult = false;
                    }
                }

                if (bResult == false)
                {
                    ///prompt the user additionally
                    DialogResult dialogResult = MessageBox.Show("One or more orders have not had an action selected.\nIf you do not select an item these orders will not be processed at this time.\n" +
                    "Do you wish to Select an action for these orders at this time?", "Some orders need action", MessageBoxButtons.YesNo);
                    // Yes cancels the close and keeps the dialog open; No lets it close, leaving
                    // those orders unprocessed for now.
                    if (dialogResult == DialogResult.Yes)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (TortaraException rExc)
            {
                // Errors are shown, not rethrown, so they stay inside the closing event; e.Cancel
                // is left unchanged and the form closes.
                rExc.CallStack.Push(CLASS_NAME, MethodName);
                Tortara.Framework.Common.Error.Show(rExc);
            }
            catch (SqlException sqlExc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlExc));
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, MethodName, exc));
            }
        }

        /// <summary>
        /// Looks only at orders with status APPROVED, SUSPENDED or TAKEHOME_EXPIRED. Approved
        /// orders are processed at once, except special takeouts. Unapproved ones, and daily ACA
        /// orders, mark the dialog as needed. It then filters and binds the grid.
        /// </summary>
        private bool CheckForNeedProcessing()
        {
            string MethodName = "CheckForNeedProcessing";

            try
            {
                bool bResult = false;


                foreach (Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order order in orderItemsCollection)
                {
                    if ((Convert.ToInt32(order.eOrderStatusID) == (int)OrderStatusTypes.APPROVED || Convert.ToInt32(order.eOrderStatusID) == (int)OrderStatusTypes.SUSPENDED || Convert.ToInt32(order.eOrderStatusID) == (int)OrderStatusTypes.TAKEHOME_EXPIRED))
                    {
                        // ACA_CLIENT orders are never processed here; one can only force the
                        // dialog open when its DisplayDaily flag is set.
                        if(order.eOrderTypeID == (int)OrderTypeIds.ACA_CLIENT)
                        {
                            if(order.DisplayDaily)
                            {
                                showForm = true;
                            }
                        }
                        else
                        {
                            if (order.bApproved == true)
                            {
                                bResult = true;
                                //Don't process take-outs here
                                if (order.eOrderTypeID != (int)OrderTypeIds.SPECIAL_TAKEOUT && order.eOrderTypeID != (int)OrderTypeIds.ACA_CLIENT)
                                {
                                    // The next processing date is converted from the order, and
                                    // the patient ID comes from the order rather than the form's
                                    // mlPatientId.
                                    ProcessOrder(order.lOrderID, Convert.ToInt32(order.eOrderTypeID), Convert.ToDateTime(order.sNextProcessingDate), order.iPatientID);
                                }
                                else
                                {
                                    // Special takeouts are only flagged through
                                    // HasSpecialTakeoutOrder, whether approved or not.
                                    HasSpecialTakeoutOrder = true;
                                }
                            }
                            else
                            {
                                if (order.eOrderTypeID == (int)OrderTypeIds.SPECIAL_TAKEOUT)
                                {
                                    HasSpecialTakeoutOrder = true;
                                }
                                // An unapproved order among these statuses always makes
                                // DisplayForDosing show the dialog.
                                showForm = true;
                            }

                        }
                    }
                }

                // sFilter is whatever FilterOrders last built; when it is non-empty, " and " joins
                // it to the visibility rule.
                if (sFilter != "")
                {
                    dsAllOrders.Tables[0].DefaultView.RowFilter = sFilter + " and (approved = false and order_type_id <> 10) or (display_daily = true and order_type_id = 10)";
                }
                else
                {
                    // With no filter, only the rule remains: unapproved rows of any type except
                    // 10, or type-10 rows with display_daily set.
                    dsAllOrders.Tables[0].DefaultView.RowFilter = sFilter + " (approved = false and order_type_id <> 10) or (display_daily = true and order_type_id = 10)";
                }

                // The grid is bound after the row filter is set, so it opens on the filtered rows.
                BindGrid();

                // True when at least one order outside ACA_CLIENT with one of the three statuses
                // was approved, even if it was only a flagged special takeout.
                return bResult;
            }
            catch (TortaraException rExc)
            {
                rExc.CallStack.Push(CLASS_NAME, MethodName);
                throw rExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exc);
            }
        }

        /// <summary>
        /// Configures the form from permissions, preferences and screen mode, loads lists, combos
        /// and dose types, sets up the detail grid and retrieves the orders into dsAllOrders.
        /// </summary>
        private void InitForm()
        {
            string MethodName = "InitForm";
            
            try
            {
                this.Icon = Tortara.Framework.App.Resource.ResourceManagment.GetIcon("app_icon");
                // 1045: this screen's menu row (mnuOrderMesgApproval), its security object id.
                this.btnDelete.Enabled = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission((short)SecurityModules.PHARMACY_MODULE, 1045);
                btnPrint.Image = Tortara.Framework.App.Resource.ResourceManagment.GetIcon("Print_Order").ToBitmap();

                this.btnPrintApproved.Image = Tortara.Framework.App.Resource.ResourceManagment.GetIcon("Print_All_Orders").ToBitmap();
                // Both print buttons use the same print permission on the pharmacy module.
                this.btnPrintApproved.Enabled = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).SecurityAccessCollection.HasPrintPermission((short)SecurityModules.PHARMACY_MODULE, 1045);
                this.btnPrint.Enabled = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).SecurityAccessCollection.HasPrintPermission((short)SecurityModules.PHARMACY_MODULE, 1045);

                CommonMethods.LockControls(this.txtReason, true);
                CommonMethods.LockControls(this.txtRecommendations, true);

                this.tsbtn1.Image = Tortara.Framework.App.Resource.ResourceManagment.GetIcon("OrderToolbarapprove_all").ToBitmap();
                this.tsbtn2.Image = Tortara.Framework.App.Resource.ResourceManagment.GetIcon("OrderToolbarapprove").ToBitmap();
                this.tsbtnDelete.Image = Tortara.Framework.App.Resource.ResourceManagment.GetIcon("OrderToolbarDelete").ToBitmap();
                this.tsbtnCancel.Image = Tortara.Framework.App.Resource.ResourceManagment.GetIcon("OrderToolbarcancel").ToBitmap();                
                this.tsbtnEdit.Image = Tortara.Framework.App.Resource.ResourceManagment.GetIcon("OrderToolbarEdit").ToBitmap();

                allowSplitDosing = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).Preferences.GetBoolPreference("AllowSplitDosing");

       
                // The service call runs on a thread pool thread and this UI thread blocks on
                // Result until the dose types arrive; a failure comes back as an
                // AggregateException and is wrapped by the general catch.
                doseTypeCollection = Task.Run(() => DoseTypeCollectionServiceWrapper.GetDoseTypes(0)).Result;

                // With split dosing off, dose fields 2 to 4 are disabled in all four dose-change
                // rows and their placeholder text is " -- ".
                if (!allowSplitDosing)
                {
                    lblNote.Visible = false;
                    this.txtDC1NewDose2.Enabled = this.txtDC1NewDose3.Enabled = this.txtDC1NewDose4.Enabled = false;
                    this.txtDC2NewDose2.Enabled = this.txtDC2NewDose3.Enabled = this.txtDC2NewDose4.Enabled = false;
                    this.txtDC3NewDose2.Enabled = this.txtDC3NewDose3.Enabled = this.txtDC3NewDose4.Enabled = false;
                    this.txtDC4NewDose2.Enabled = this.txtDC4NewDose3.Enabled = this.txtDC4NewDose4.Enabled = false;
                    this.lbl2.Text = this.lblDC12.Text = this.lblDC22.Text = this.lblDC32.Text = this.lblDC42.Text = "2";
                    this.lbl3.Text = this.lblDC13.Text = this.lblDC23.Text = this.lblDC33.Text = this.lblDC43.Text = "3";
                    this.lbl4.Text = this.lblDC14.Text = this.lblDC24.Text = this.lblDC34.Text = this.lblDC44.Text = "4";
                    this.txt2.Text = this.txt3.Text = this.txt4.Text = " -- ";
                }
                else
                {
                    int maxNumberOfSplits = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).Preferences.GetIntPreference("MaxSplitDoses");
                    // For example, MaxSplitDoses 2 disables fields 3 and 4 and 3 disables field 4,
                    // while any other value, such as 4, leaves all four enabled.
                    switch(maxNumberOfSplits)
                    {
                        case 2:
                            this.txtDC1NewDose3.Enabled = this.txtDC1NewDose4.Enabled = false;
                            this.txtDC2NewDose3.Enabled = this.txtDC2NewDose4.Enabled = false;
                            this.txtDC3NewDose3.Enabled = this.txtDC3NewDose4.Enabled = false;
                            this.txtDC4NewDose3.Enabled = this.txtDC4NewDose4.Enabled = false;
                            break;
                        case 3:
                            this.txtDC1NewDose4.Enabled = this.txtDC2NewDose4.Enabled = this.txtDC3NewDose4.Enabled = this.txtDC4NewDose4.Enabled = false;
                            break;
                    }
                }
                                
                // bIsLoading stays true only while the lists and combos load, so code that reads
                // the flag can tell these changes from the user's.
                bIsLoading = true;

                LoadListsAndCombos();

                bIsLoading = false;

                // EHR mode locks the filters and hides printing and Approve All, leaving one
                // button relabelled to process the order.
                if (miOrderMode == OrderScreenTypes.OT_ORDER_FROM_EHR)
                {                    
                    tsEntryDate.Enabled = tsDate.Enabled = false;
                    this.cboOrder.Enabled = this.cboStatus.Enabled = this.txtPatientID.Enabled = false;
                    this.btnPrintApproved.Visible = false;
                    this.btnPrint.Visible = false;
                    this.chkIncludeApprovedOrders.Visible = false;

                    //Hide the Approve All button
                    tsbtn1.Visible = false;

                    tsbtn2.Text = "Proc. &Order";
                    tsbtn2.Visible = true;
                }
                else
                {
                    this.bIsLoading = true;
                    // A value of 0 is what FilterOrders treats as no filter for both combos, and
                    // it is set under bIsLoading.
                    this.cboOrder.ComboBox.SelectedValue = this.cboStatus.ComboBox.SelectedValue = 0;
                    this.bIsLoading = false;
                    this.btn1.Text = "Approve A&ll";
                    this.tsbtn1.Text = "Approve A&ll";
                    this.tsbtn1.Visible = true;
                    this.btn2.Text = "&Approve";
                    this.tsbtn2.Text = "&Approve";
                    this.tsbtn2.Visible = true;
                    this.chkIncludeApprovedOrders.Visible = true;
                    // Empty picker text means FilterOrders adds no date clause.
                    tsDate.MonthCalendarControl.TextBox.Text = "";
                    tsEntryDate.MonthCalendarControl.TextBox.Text = "";
                }
                

                //Set up grid to show details. 
                grdDetails.BeginInit();
                // The DetailGrid template is added between BeginInit and EndInit, and FilterOrders
                // later collapses this same detailGrid.
                detailGrid = new DetailGrid();
                this.grdDetails.DetailGridTemplates.Add(detailGrid);

                grdDetails.EndInit();
                               
                RetrieveAllOrders();

                // When no orders come back, all detail tab pages are removed.
                if (dsAllOrders.Tables[0].Rows.Count == 0)
                {
                    this.tabDetails.TabPages.Clear();
                }




            }
            catch (TortaraException rExc)
            {
                rExc.CallStack.Push(CLASS_NAME, MethodName);
                throw rExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exc);
            }
        }

        /// <summary>
        /// Returns true when any order in orderItemsCollection is unapproved; an empty collection
        /// gives false.
        /// </summary>
        public bool CheckForOrders(int patientID)
        {
            string MethodName = "CheckForOrders";

            try
            {
                bool bResult = false;

                if (orderItemsCollection.Count > 0)
                {
                    foreach (Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order order in orderItemsCollection)
                    {
                        if (order.bApproved == false)
                        {
                            bResult = true;
                        }
                    }
                }

                return bResult;
            }//try
            catch (TortaraException rExc)
            {
                rExc.CallStack.Push(CLASS_NAME, MethodName);
                throw rExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exc);
            }
        }
        /// <summary>
        /// Rebuilds sFilter from the order-type combo, the status combo and both date pickers,
        /// joining clauses with " and " and applying the result to the first table's DefaultView. A
        /// combo with no selection or a value of 0, or a picker with empty text, adds no clause.
        /// </summary>
        private void FilterOrders()
        {
            string MethodName = "FilterOrders";

            try
            {
                bool bFilterAdded = false;

                // The field is the table's own DefaultView, not a new view, so the filter set here
                // is the one CheckForNeedProcessing later overwrites.
                dvGrifOrdersFilter = dsAllOrders.Tables[0].DefaultView;
                sFilter = "";

                if (this.cboOrder.SelectedIndex > -1 && Convert.ToInt32(this.cboOrder.ComboBox.SelectedValue) != 0)
                {
                    // Choosing RANDOM_DOSE_CHANGE widens the filter to four dose-change types:
                    // DOSE_CHANGE, PRN_DOSE_CHANGE, VARIABLE_DOSING and RANDOM_DOSE_CHANGE.
                    if (Convert.ToInt32(this.cboOrder.ComboBox.SelectedValue) == Convert.ToInt32(OrderTypeIds.RANDOM_DOSE_CHANGE))
                    {
                        sFilter = "(order_type_id = " + (int)Solsalio.Common.MethEnumerators.OrderTypeIds.DOSE_CHANGE + " or order_type_id = "
                            + (int)Solsalio.Common.MethEnumerators.OrderTypeIds.PRN_DOSE_CHANGE + " or order_type_id = "
                            + (int)Solsalio.Common.MethEnumerators.OrderTypeIds.VARIABLE_DOSING + " or order_type_id = "
                            + (int)Solsalio.Common.MethEnumerators.OrderTypeIds.RANDOM_DOSE_CHANGE + ")";
                    }
                    else
                    {
                        sFilter = "order_type_id = " + Convert.ToInt32(this.cboOrder.ComboBox.SelectedValue);
                    }
                    bFilterAdded = true;
                }



                // For example, the random dose change entry plus a status gives "(order_type_id =
                // … or …) and order_status_id = <status>".
                if (this.cboStatus.SelectedIndex > -1 && Convert.ToInt32(this.cboStatus.ComboBox.SelectedValue) != 0)
                {
                    if (bFilterAdded)
                    {
                        sFilter = sFilter + " and order_status_id = " + Convert.ToInt32(this.cboStatus.ComboBox.SelectedValue);
                    }
                    else
                    {
                        sFilter = sFilter + "order_status_id = " + Convert.ToInt32(this.cboStatus.ComboBox.SelectedValue);
                        bFilterAdded = true;
                    }

                }


                if (this.tsDate.MonthCalendarControl.Text.Length > 0)
                {
                    if (bFilterAdded)
                    {
                        // The opening quote goes before the date and the closing quote is added
                        // once after the if/else, giving "next_processing_date <= '<short date>'".
                        sFilter = sFilter + " and next_processing_date <= '" + Convert.ToDateTime(this.tsDate.MonthCalendarControl.Text).ToShortDateString();
                    }
                    else
                    {
                        sFilter = sFilter + "next_processing_date <= '" + Convert.ToDateTime(this.tsDate.MonthCalendarControl.Text).ToShortDateString();
                        bFilterAdded = true;
                    }

                    sFilter = sFilter + "'";
                }
                
                if (this.tsEntryDate.MonthCalendarControl.Text.Length > 0)
                {
                    if (bFilterAdded)
                    {
                        sFilter = sFilter + " and create_date <= '" + Convert.ToDateTime(this.tsEntryDate.MonthCalendarControl.Text).ToShortDateString();
                    }
                    else
                    {
                        sFilter = sFilter + "create_date <= '" + Convert.ToDateTime(this.tsEntryDate.MonthCalendarControl.Text).ToShortDateString();
                        bFilterAdded = true;
                    }

                    sFilter = sFilter + "'";
                }

                // Collapsing the detail rows keeps expanded details from rows that the new filter
                // may have hidden.
                dvGrifOrdersFilter.RowFilter = sFilter;
                this.detailGrid.Collapsed = true;
            }//try

            catch (TortaraException rExc)
            {
                rExc.CallStack.Push(CLASS_NAME, MethodName);
                throw rExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exc);
            }
        }

        /// <summary>
        /// Processes every approved row in the dataset except ACA_CLIENT orders, reading the ID,
        /// type, next processing date and patient from each row.
        /// </summary>
        private void ProcessApprovedOrders()
        {
            string MethodName = "ProcessApprovedOrders";

            try
            {
                //Making a copy to avoid changing the dataset in the loop
                using (System.Data.DataSet dsApprovedOrders = dsAllOrders.Copy())
                {
                    foreach (System.Data.DataRow row in dsApprovedOrders.Tables[0].Rows)
                    {
                        // approved, order_type_id and patient_id are unboxed directly, so these
                        // columns must hold exactly bool and int; a DBNull there throws and is
                        // wrapped. The id column goes through Convert.ToInt32 and accepts other
                        // numeric types.
                        if ((bool)row["approved"] && (int)row["order_type_id"] != (int)OrderTypeIds.ACA_CLIENT)
                        {
                            ProcessOrder(Convert.ToInt32(row["id"]), (int)row["order_type_id"], (System.DateTime)row["next_processing_date"], (int)row["patient_id"]);
                        }

                    }//foreach row 
                }//using
            }
            catch (TortaraException rExc)
            {
                rExc.CallStack.Push(CLASS_NAME, MethodName);
                throw rExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, MethodName, exc);
            }
        }


    }
}
