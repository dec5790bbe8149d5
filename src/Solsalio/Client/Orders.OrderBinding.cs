/*
 * Loads one order from the order service and shows it on the Orders form. RetrieveOrder fetches
 * objOrder by mlOrderId and works out miOrderType. Outside Add mode it then sets the top-level
 * order combo and calls BindControls. BindControls first calls LoadTabControl, which rebuilds the
 * details tab strip so that only the page for miOrderType is shown, and then copies the order's
 * fields into that page and into the shared doctor, verbal, reason and recommendation controls.
 * Each method pushes its own name onto a TortaraException's call stack, or wraps any other
 * exception in a new TortaraException, before rethrowing.
 */
using Janus.Windows.CalendarCombo;
using System;
using System.Linq;
using System.Threading.Tasks;
using Solsalio.Common;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders;
using Tortara.Framework.Common.Forms;
using WinControl = System.Windows.Forms.Control;
using CommonMethods = Tortara.Framework.Common.CommonMethods;

namespace Solsalio.Client
{
    public partial class Orders : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Copies objOrder into the controls for the current miOrderType. It relies on
        /// RetrieveOrder having set objOrder and miOrderType first. Date strings go through
        /// Convert.ToDateTime, so an empty or unparsable date throws a FormatException, which is
        /// rethrown wrapped in a TortaraException.
        /// </summary>
        private void BindControls()
        {
            string sProcName = "BindControls";

            try
            {

                // The tab page must be rebuilt before binding, because LoadTabControl resets some
                // combo selections to -1 and the switch below then overwrites them with the
                // order's values.
                LoadTabControl();

                // When sCreateDate is empty, txtOrderDate keeps whatever text it already had.
                if (objOrder.sCreateDate.Length > 0)
                {
                    txtOrderDate.Text = Convert.ToDateTime(objOrder.sCreateDate).ToShortDateString();

                }

                switch (miOrderType)
                {
                    case OrderTypes.DoseChange:
                        // Row 0 is read with no count check, so a dose-change order is expected to
                        // carry at least one detail row. Only row 0 supplies the entry doses shown
                        // in txt1 to txt4.
                        txt1.Text = objOrder.oOrderDoseChangeDtlCollection[0].dblEntryDose1Amount.ToString();
                        txt2.Text = objOrder.oOrderDoseChangeDtlCollection[0].dblEntryDose2Amount.ToString();
                        txt3.Text = objOrder.oOrderDoseChangeDtlCollection[0].dblEntryDose3Amount.ToString();
                        txt4.Text = objOrder.oOrderDoseChangeDtlCollection[0].dblEntryDose4Amount.ToString();
                        dteDC1ProcessDate.BindableValue = Convert.ToDateTime(objOrder.oOrderDoseChangeDtlCollection[0].sProcessingDate);
                        txtDC1NewDose1.Text = objOrder.oOrderDoseChangeDtlCollection[0].dblDose1Amount.ToString();
                        txtDC1NewDose2.Text = objOrder.oOrderDoseChangeDtlCollection[0].dblDose2Amount.ToString();
                        txtDC1NewDose3.Text = objOrder.oOrderDoseChangeDtlCollection[0].dblDose3Amount.ToString();
                        txtDC1NewDose4.Text = objOrder.oOrderDoseChangeDtlCollection[0].dblDose4Amount.ToString();

                        // Rows 1 to 3 fill the DC2 to DC4 sections only when they exist. A fifth
                        // or later row is never shown, and sections with no row keep their
                        // previous values.
                        if (objOrder.oOrderDoseChangeDtlCollection.Count > 1)
                        {
                            dteDC2ProcessDate.BindableValue = Convert.ToDateTime(objOrder.oOrderDoseChangeDtlCollection[1].sProcessingDate);
                            txtDC2NewDose1.Text = objOrder.oOrderDoseChangeDtlCollection[1].dblDose1Amount.ToString();
                            txtDC2NewDose2.Text = objOrder.oOrderDoseChangeDtlCollection[1].dblDose2Amount.ToString();
                            txtDC2NewDose3.Text = objOrder.oOrderDoseChangeDtlCollection[1].dblDose3Amount.ToString();
                            txtDC2NewDose4.Text = objOrder.oOrderDoseChangeDtlCollection[1].dblDose4Amount.ToString();
                        }
                        if (objOrder.oOrderDoseChangeDtlCollection.Count > 2)
                        {
                            dteDC3ProcessDate.BindableValue = Convert.ToDateTime(objOrder.oOrderDoseChangeDtlCollection[2].sProcessingDate);
                            txtDC3NewDose1.Text = objOrder.oOrderDoseChangeDtlCollection[2].dblDose1Amount.ToString();
                            txtDC3NewDose2.Text = objOrder.oOrderDoseChangeDtlCollection[2].dblDose2Amount.ToString();
                            txtDC3NewDose3.Text = objOrder.oOrderDoseChangeDtlCollection[2].dblDose3Amount.ToString();
                            txtDC3NewDose4.Text = objOrder.oOrderDoseChangeDtlCollection[2].dblDose4Amount.ToString();
                        }
                        if (objOrder.oOrderDoseChangeDtlCollection.Count > 3)
                        {
                            dteDC4ProcessDate.BindableValue = Convert.ToDateTime(objOrder.oOrderDoseChangeDtlCollection[3].sProcessingDate);
                            txtDC4NewDose1.Text = objOrder.oOrderDoseChangeDtlCollection[3].dblDose1Amount.ToString();
                            txtDC4NewDose2.Text = objOrder.oOrderDoseChangeDtlCollection[3].dblDose2Amount.ToString();
                            txtDC4NewDose3.Text = objOrder.oOrderDoseChangeDtlCollection[3].dblDose3Amount.ToString();
                            txtDC4NewDose4.Text = objOrder.oOrderDoseChangeDtlCollection[3].dblDose4Amount.ToString();
                        }

                        break;
                    case OrderTypes.Custom:

                        // For Custom orders sMiscInfo holds an expiry date string, whereas the
                        // titrate types below store a semicolon list in the same field.
                        dteCustomProcessDate.BindableValue = Convert.ToDateTime(objOrder.sNextProcessingDate);

                        if (objOrder.sMiscInfo != "")
                        {
                            dteCustomExpiryDate.BindableValue = Convert.ToDateTime(objOrder.sMiscInfo);
                        }

                        txtSummary.Text = objOrder.sReason; //summary

                        // A null CustomOrderType is treated as 1, so the "else" (custom) branch
                        // below runs.
                        cboCustomOrderType.SelectedValue = objOrder.CustomOrderType ?? 1;

                        // The two branches differ only in the codeType set on ctCodeTables: 217
                        // when the custom order type is 2, and 34 otherwise.
                        if ((int)cboCustomOrderType.SelectedValue == 2)
                        {
                            //detox
                            ctCodeTables.codeType = 217;

                            if (objOrder.sReason.Length > 0)
                            {
                                // FindStringExact returns -1 when sReason matches no entry
                                // exactly. In that case the first entry (index 0) is selected
                                // instead. An empty sReason clears the selection.
                                cboPreselectedOrders.SelectedIndex = cboPreselectedOrders.FindStringExact(objOrder.sReason);
                                if (cboPreselectedOrders.SelectedIndex == -1)
                                {
                                    cboPreselectedOrders.SelectedIndex = 0;
                                }
                            }

                            else { cboPreselectedOrders.SelectedIndex = -1; }
                        }

                        else
                        {
                            //custom
                            ctCodeTables.codeType = 34;

                            if (objOrder.sReason.Length > 0)
                            {
                                cboPreselectedOrders.SelectedIndex = cboPreselectedOrders.FindStringExact(objOrder.sReason);
                                if (cboPreselectedOrders.SelectedIndex == -1)
                                {
                                    cboPreselectedOrders.SelectedIndex = 0;
                                }
                            }

                            else { cboPreselectedOrders.SelectedIndex = -1; }
                        }


                        chkDisplayDaily.Checked = Convert.ToBoolean(objOrder.DisplayDaily); 
						chkAutoRenew.Checked = Convert.ToBoolean(objOrder.AutoRenew);

						// If IntervalDays is null, 0 or negative, the "Automatic Renewal Order"
						// integer preference is shown instead. For example, a null interval with a
						// preference of 30 shows "30".
						if (objOrder.IntervalDays != null && objOrder.IntervalDays > 0)
                        {
                            txtInterval.Text = Convert.ToString(objOrder.IntervalDays);
						}
                        else
                        {
							txtInterval.Text = Convert.ToString(((App)(this.MainSDIForm.appObject)).Preferences.GetIntPreference("Automatic Renewal Order"));
						}
                        break;
                    // These four order types share the titrate/detox page. The up/down combo is
                    // set to the raw order type ID.
                    case OrderTypes.DecreaseControl:
                    case OrderTypes.IncreaseControl:
                    case OrderTypes.FastDetox:
                    case OrderTypes.IncreasePharmacoDrug:
                        //titrate/detox
                        cboTitrateUpDownType.SelectedValue = objOrder.eOrderTypeID;
                        dteTDProcessDate.BindableValue = Convert.ToDateTime(objOrder.sNextProcessingDate);
                        // The generate-schedule box is checked only when a schedule string is
                        // stored, and only then are the change-by and stop-at fields refilled.
                        chkGenerateSchedule.Checked = objOrder.sMiscInfo.Length > 0;
                        double[] arTitInfo = null;

                        if (objOrder.sMiscInfo.Length > 0)
                        {
                            // Slots 0 to 7 are change-by/stop-at pairs, slot 8 selects amount or
                            // percentage, and slot 9 is the interval. For example,
                            // "5;40;2;20;0;0;0;0;0;7" shows 5 and 40 in the first pair and 2 and
                            // 20 in the second, leaves pairs 3 and 4 blank, checks fixed amount
                            // and sets the interval to 7.
                            arTitInfo = splitTitrateInfoString(objOrder.sMiscInfo);
                            txtChangeBy1.Text = arTitInfo[0].ToString();
                            txtStopDoseAt1.Text = arTitInfo[1].ToString();

                            // A zero in pairs 2 to 4 is shown as a blank box rather than "0". Pair
                            // 1 always shows its number, even when that number is 0.
                            if (arTitInfo[2].ToString() == "0")
                            {
                                txtChangeBy2.Text = "";
                            }

                            else
                            {
                                txtChangeBy2.Text = arTitInfo[2].ToString();
                            }

                            if (arTitInfo[3].ToString() == "0")
                            {
                                txtStopDoseAt2.Text = "";
                            }

                            else
                            {
                                txtStopDoseAt2.Text = arTitInfo[3].ToString();
                            }

                            if (arTitInfo[4].ToString() == "0")
                            {
                                txtChangeBy3.Text = "";
                            }

                            else
                            {
                                txtChangeBy3.Text = arTitInfo[4].ToString();
                            }

                            if (arTitInfo[5].ToString() == "0")
                            {
                                txtStopDoseAt3.Text = "";
                            }
                            else
                            {
                                txtStopDoseAt3.Text = arTitInfo[5].ToString();
                            }

                            if (arTitInfo[6].ToString() == "0")
                            {
                                txtChangeBy4.Text = "";
                            }

                            else
                            {
                                txtChangeBy4.Text = arTitInfo[6].ToString();
                            }

                            if (arTitInfo[7].ToString() == "0")
                            {
                                txtStopDoseAt4.Text = "";
                            }

                            else
                            {
                                txtStopDoseAt4.Text = arTitInfo[7].ToString();
                            }

                            txtFixedInterval.Text = arTitInfo[9].ToString();
                            // A flag of 0 selects fixed amount, and any other value selects fixed
                            // percentage, so exactly one option ends up checked.
                            optFixedAmount.Checked = (arTitInfo[8] == 0);
                            optFixedPercentage.Checked = !optFixedAmount.Checked;

                        }



                        txtReason.Text = objOrder.sReason;
                        txtRecommendations.Text = objOrder.sRecommendations;
                        // Runs after the checkbox and all schedule fields are filled, so it sees
                        // the order's final state.
                        LockDetoxGenerateScheduleFields();
                        break;

                    // Reduce-dose orders use the same page but never parse sMiscInfo. When the
                    // up/down value is 9, the schedule option is disabled.
                    case OrderTypes.ReduceDose:
                        cboTitrateUpDownType.SelectedValue = objOrder.eOrderTypeID;
                        dteTDProcessDate.BindableValue = Convert.ToDateTime(objOrder.sNextProcessingDate);
                        txtReason.Text = objOrder.sReason;
                        txtRecommendations.Text = objOrder.sRecommendations;

                        if (Convert.ToInt32(cboTitrateUpDownType.SelectedValue) == 9)
                        {
                            chkGenerateSchedule.Enabled = false;
                        }
                        break;
                    case OrderTypes.DrugType:
                        cboNewDrugType.SelectedValue = objOrder.oOrderDrugTypeChangeDtl.iNewDrugTypeID;
                        cboNewDoseType.SelectedValue = objOrder.oOrderDrugTypeChangeDtl.iNewDoseTypeID;
                        dteDoseTypeProcessDate.BindableValue = Convert.ToDateTime(objOrder.sNextProcessingDate);
                        // The current drug and dose types are shown as descriptions, looked up by
                        // code ID in the application's code tables, while the new types are set as
                        // combo values.
                        txtCurrentDrugType.Text = ((App)(this.MainSDIForm.appObject)).CodeTables.GetCodeDescFromID(objOrder.oOrderDrugTypeChangeDtl.iEntryDrugTypeID, (int)MethEnumerators.CodeTableTypes.ctDrugTypes);
                        txtCurrentDoseType.Text = ((App)(this.MainSDIForm.appObject)).CodeTables.GetCodeDescFromID(objOrder.oOrderDrugTypeChangeDtl.iEntryDoseTypeID, (int)MethEnumerators.CodeTableTypes.ctDoseTypes);

                        break;
                    case OrderTypes.PhaseChange:
                    case OrderTypes.Scheduled:
                    case OrderTypes.TriSchedule:
                        dtePhaseChangeProcessDate.BindableValue = Convert.ToDateTime(objOrder.sNextProcessingDate);
                        // This branch looks up the current phase in the form's own ctCodeTables
                        // instead of the application's code tables.
                        txtCurrentPhase.Text = ctCodeTables.GetCodeDescFromID(objOrder.oOrderSchedulePhaseChangeDtl.iEntryPhaseTypeID, (int)MethEnumerators.CodeTableTypes.ctPhaseTypes);
                        cboPhaseType.SelectedValue = objOrder.oOrderSchedulePhaseChangeDtl.iNewPhaseTypeID;
                        cboScheduleType.SelectedValue = objOrder.oOrderSchedulePhaseChangeDtl.iScheduleTypeID;
                        txtDoseFrequency.Text = objOrder.oOrderSchedulePhaseChangeDtl.iXXDays.ToString();
                        cboSunday.SelectedValue = objOrder.oOrderSchedulePhaseChangeDtl.iSundayDrugTypeID;
                        cboMonday.SelectedValue = objOrder.oOrderSchedulePhaseChangeDtl.iMondayDrugTypeID;
                        cboTuesday.SelectedValue = objOrder.oOrderSchedulePhaseChangeDtl.iTuesdayDrugTypeID;
                        cboWednesday.SelectedValue = objOrder.oOrderSchedulePhaseChangeDtl.iWednesdayDrugTypeID;
                        cboThursday.SelectedValue = objOrder.oOrderSchedulePhaseChangeDtl.iThursdayDrugTypeID;
                        cboFriday.SelectedValue = objOrder.oOrderSchedulePhaseChangeDtl.iFridayDrugTypeID;
                        cboSaturday.SelectedValue = objOrder.oOrderSchedulePhaseChangeDtl.iSaturdayDrugTypeID;
                        // The day checkboxes are set only when the schedule type ID is positive
                        // and its entry in scheduleTypeCollection has day_selection. Single throws
                        // if that ID matches no entry or more than one entry. Otherwise the
                        // checkboxes keep their prior state.
                        if (objOrder.oOrderSchedulePhaseChangeDtl.iScheduleTypeID > 0 &&
                            MainSDIForm.scheduleTypeCollection
                            .Where(s => s.id == objOrder.oOrderSchedulePhaseChangeDtl.iScheduleTypeID)
                            .Single().day_selection)
                        {
                            chkSunday.Checked = objOrder.oOrderSchedulePhaseChangeDtl.bDDSunday;
                            chkMonday.Checked = objOrder.oOrderSchedulePhaseChangeDtl.bDDMonday;
                            chkTuesday.Checked = objOrder.oOrderSchedulePhaseChangeDtl.bDDTuesday;
                            chkWednesday.Checked = objOrder.oOrderSchedulePhaseChangeDtl.bDDWednesday;
                            chkThursday.Checked = objOrder.oOrderSchedulePhaseChangeDtl.bDDThursday;
                            chkFriday.Checked = objOrder.oOrderSchedulePhaseChangeDtl.bDDFriday;
                            chkSaturday.Checked = objOrder.oOrderSchedulePhaseChangeDtl.bDDSaturday;
                        }
                        break;
                    case OrderTypes.SpecialTakeout:
                        dteProcessDate.BindableValue = Convert.ToDateTime(objOrder.sNextProcessingDate);
                        txtTotalTakeouts.Text = objOrder.oOrderSpecialTakeoutsDtl.iTotalTakeouts.ToString();
                        txtSpecialTakeouts.Text = objOrder.oOrderSpecialTakeoutsDtl.iSpecialTakeouts.ToString();
                        // The scheduled return date is shown as a short date string in a text box,
                        // not as a date control.
                        txtReturnDate.Text = (Convert.ToDateTime(objOrder.oOrderSpecialTakeoutsDtl.dteScheduledReturnDate)).ToShortDateString();
                        txtVerification.Text = objOrder.oOrderSpecialTakeoutsDtl.sVerification;
                        break;
                }

                // These fields apply to every order type, so they are set after the type-specific
                // switch.
                chkVerbal.Checked = objOrder.Verbal;
                cboDoctor.SelectedValue = objOrder.DoctorID;
                // Custom orders are skipped here because their reason is bound to txtSummary and
                // the preselected-order combo, and LoadTabControl disables txtReason for them.
                if (objOrder.eOrderTypeID != (int)OrderTypes.Custom)
                {
                    txtReason.Text = objOrder.sReason;
                }
                txtRecommendations.Text = objOrder.sRecommendations;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                // A framework exception already carries a call stack, so this method's frame is
                // added to it and the same exception is rethrown.
                ex.CallStack.Push(CLASS_NAME, sProcName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                // SQL and all other exceptions are wrapped in a new TortaraException with an empty
                // message, the class name and this procedure name, keeping the original as the
                // inner cause.
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sProcName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sProcName, ex);
            }

        }

        private double[] splitTitrateInfoString(string sMiscInfo)
        {
            string sProcName = "splitTitrateInfoString";
            try
            {
                string sTemp = "";
                // The array has 60 slots, but only indices 0 to 9 are ever written, and every
                // other slot stays 0.
                double[] arTemp = new double[60];
                CommonMethods.stringCount(sMiscInfo, ';');
                int j = 0;

                // i and j always differ by one, so field 1 lands in index 0 and field 10 in index
                // 9. Fields after the tenth are ignored.
                for (int i = 1; i <= 10; i++)
                {
                    sTemp = CommonMethods.ParseString(sMiscInfo, ";", i);
                    if (sTemp != "")
                    {
                        arTemp[j] = Convert.ToDouble(sTemp);
                    }

                    j++;
                }

                return arTemp;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, sProcName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sProcName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sProcName, ex);
            }
        }

        /// <summary>
        /// Clears the details tab strip and adds the single page that matches miOrderType. It also
        /// sets each page's initial enabled state and selections, then decides whether batch save
        /// is offered. An order type with no case here leaves the tab strip empty.
        /// </summary>
        private void LoadTabControl()
        {
            string sProcName = "LoadTabControl";
            bool hasAccessPermission = false;

            try
            {
                tabDetails.TabPages.Clear();

                switch (miOrderType)
                {
                    case OrderTypes.Custom:
                        // The reason box is disabled for Custom orders because their reason is
                        // edited through the custom page instead.
                        txtReason.Enabled = false;
                        tabDetails.TabPages.Add(tabCustom);
                        break;
                    case OrderTypes.IncreaseControl:
                    case OrderTypes.DecreaseControl:
                    case OrderTypes.ReduceDose:
                    case OrderTypes.FastDetox:
                    case OrderTypes.IncreasePharmacoDrug:
                        txtReason.Enabled = true;
                        // The interval and change-by groups start disabled and are left for later
                        // code to enable.
                        grpIntervalSchedule.Enabled = grpChangeDoseBy.Enabled = false;
                        tabDetails.TabPages.Add(tabTitrateDetox);
                        // Selections are cleared to -1 so that nothing appears chosen until
                        // BindControls or the user sets a value.
                        cboTitrateUpDownType.SelectedIndex = -1;
                        break;
                    case OrderTypes.DoseChange:
                        txtReason.Enabled = true;
                        tabDetails.TabPages.Add(tabDoseChange);
                        break;
                    case OrderTypes.DrugType:
                        txtReason.Enabled = true;
                        tabDetails.TabPages.Add(tabDoseTypeChange);
                        // Drug and dose type selections are cleared only when adding a new order.
                        // In edit or view mode, BindControls sets them from the order.
                        if (miOrderMode == MethEnumerators.OrderMode.Add)
                        {
                            cboNewDoseType.SelectedIndex = -1;
                            cboNewDrugType.SelectedIndex = -1;
                        }
                        break;
                    case OrderTypes.PhaseChange:
                    case OrderTypes.Scheduled:
                    case OrderTypes.TriSchedule:
                        txtReason.Enabled = true;
                        cboScheduleType.Enabled = true;
                        grpPhase.Enabled = true;
                        tabDetails.TabPages.Add(tabPhaseChange);
                        cboScheduleType.SelectedIndex = -1;
                        // All seven day combos are cleared together, and the days group starts
                        // disabled.
                        cboSunday.SelectedIndex = cboMonday.SelectedIndex = cboTuesday.SelectedIndex = cboWednesday.SelectedIndex = cboThursday.SelectedIndex = cboFriday.SelectedIndex = cboSaturday.SelectedIndex = -1;
                        grpDays.Enabled = false;
                        break;
                    case OrderTypes.SpecialTakeout:
                        txtReason.Enabled = true;
                        tabDetails.TabPages.Add(tabSpecialTakeouts);
                        break;
                }

                tabDetails.Enabled = true;
                // Batch save is enabled only if miOrderType is a key in
                // OrderTypesBatchOrderSupport, its value is true and the security check passes.
                // Because of short-circuiting, an unknown type gives false without calling
                // HasAccessPermission.
                SetBatchOrderAvailabilityForOrderType(OrderTypesBatchOrderSupport.TryGetValue(miOrderType, out hasAccessPermission) && hasAccessPermission && ((App)(this.MainSDIForm.appObject)).SecurityAccessCollection.HasAccessPermission(0x07, 57));
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, sProcName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sProcName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sProcName, ex);
            }
        }

        /// <summary>
        /// Sets whether batch save can be used. It is virtual, so a derived form can change what
        /// enabling means.
        /// </summary>
        protected virtual void SetBatchOrderAvailabilityForOrderType(bool enabled)
        {
            btnBatchSave.Enabled = enabled;
        }

        /// <summary>
        /// Loads the order identified by mlOrderId into objOrder. Outside Add mode it also fills
        /// the form and locks what cannot be changed. A wait cursor is shown throughout and
        /// restored in the finally block, even when an exception is thrown.
        /// </summary>
        public void RetrieveOrder()
        {
            string sProcName = "RetrieveOrder";

            try
            {
                Cursor = System.Windows.Forms.Cursors.WaitCursor;


                // The service call runs on the thread pool, and .Result blocks the calling thread
                // until it returns. A failure there arrives as an AggregateException, which the
                // general catch wraps.
                objOrder = Task.Run(() => OrderServiceWrapper.GetOrder(Convert.ToInt32(mlOrderId))).Result;

                // bBinding is set before any control is filled. It is cleared again only on the
                // non-Add path below, so in Add mode it stays true after this method returns.
                bBinding = true;
                cboOrder.Enabled = true;
                cboDoctor.Enabled = true;

                // In Add mode the order is fetched, but no controls are bound or locked.
                if (miOrderMode != MethEnumerators.OrderMode.Add)
                {

                    // A type of 0 means none was chosen yet, so the type is taken from the stored
                    // order.
                    if (miOrderType == 0)
                    {
                        miOrderType = (OrderTypes)objOrder.eOrderTypeID;
                        cboOrder.SelectedValue = (int)miOrderType;
                    }

                    // Several detailed order types share one entry in cboOrder. For example,
                    // FastDetox, ReduceDose and the control types all select UpDown, and Scheduled
                    // and TriSchedule select PhaseChange.
                    if (miOrderType == OrderTypes.DoseChange)
                    {
                        cboOrder.SelectedValue = (int)MethEnumerators.OrderType.DoseChange;
                    }
                    else if (miOrderType == OrderTypes.DecreaseControl || miOrderType == OrderTypes.ReduceDose || miOrderType == OrderTypes.IncreaseControl || miOrderType == OrderTypes.IncreasePharmacoDrug || miOrderType == OrderTypes.FastDetox)
                    {
                        cboOrder.SelectedValue = (int)MethEnumerators.OrderType.UpDown;
                    }
                    else if (miOrderType == OrderTypes.Custom)
                    {
                        cboOrder.SelectedValue = (int)MethEnumerators.OrderType.Custom;
                    }
                    else if (miOrderType == OrderTypes.DrugType)
                    {
                        cboOrder.SelectedValue = (int)MethEnumerators.OrderType.DrugType;
                    }
                    else if (miOrderType == OrderTypes.PhaseChange || miOrderType == OrderTypes.Scheduled || miOrderType == OrderTypes.TriSchedule)
                    {
                        cboOrder.SelectedValue = (int)MethEnumerators.OrderType.PhaseChange;
                    }
                    else if (miOrderType == OrderTypes.SpecialTakeout)
                    {
                        cboOrder.SelectedValue = (int)MethEnumerators.OrderType.SpecialTakeout;
                    }

                    BindControls();
                    // Runs after BindControls. For example, a dose of 35 entered shows "35 mgs.".
                    txtDoseWhenEntered.Text = objOrder.dblDoseWhenEntered + " mgs.";

                    cboOrder.Enabled = false; //other valid order types are not shown, so changing orders form order type is not allowed when editing

                    // The doctor can still be changed in edit mode, but not in view mode.
                    if (miOrderMode == MethEnumerators.OrderMode.View)
                    {
                        cboDoctor.Enabled = false;
                    }

                    bBinding = false;

                    // Status 3 disables every section. Print and Close are re-enabled afterwards,
                    // so this order of calls keeps those two buttons usable.
                    if (objOrder.eOrderStatusID == 3)
                    {
                        //Order is closed so disable controls
                        EnableSections(false);
                        btnPrint.Enabled = true;
                        btnClose.Enabled = true;
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, sProcName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sProcName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, sProcName, ex);
            }
            finally
            {
                Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
    }
}
