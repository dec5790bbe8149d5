/*
 * Implements the event handlers and helpers of a four-tab wizard for recording a dosing exception.
 * The Next and Back handlers move the shared iCurrentTab counter one step at a time and redraw
 * with ShowHideTabs. Tab 1 picks the exception type. Tab 2 builds the comment, label choice and
 * new return date, then validates. The last tab closes with OK, after a pharmacist check if a
 * preference requires it. AutoSwitchToBulkForReturnedEarly groups the single doses by amount, asks
 * the server for matching units, and re-adds per-dose-tracked doses whose amounts have too few
 * units. Private helpers wrap and rethrow errors as TortaraException, while event handlers show
 * them.
 */
namespace Solsalio.Client
{
    public partial class DosingExceptions : System.Windows.Forms.Form
    {
        /// <summary>
        /// Only acts when inventoryDispense.Auto_Switch_To_Bulk is set. It changes
        /// singleDoseCollection in place: matching doses are removed and rebuilt through
        /// AddSingleDose, and bHasSplitDose replaces each dose's own split flag in the rebuilt
        /// entry.
        /// </summary>
        private void AutoSwitchToBulkForReturnedEarly(bool bHasSplitDose)
        {
            string CLASS_METHOD = "AutoSwitchToBulkForReturnedEarly";

            try
            {
                if (inventoryDispense.Auto_Switch_To_Bulk)
                {
                    // The preference goes into the iUnitTrackingPreference field, not a local, so
                    // the value stays on the form after this call returns.
                    iUnitTrackingPreference = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetIntPreference("UnitTrackingLevel");
                    System.Data.DataSet ds = new System.Data.DataSet();
                    // The form's drug and dose type fields are converted once here and reused for
                    // every dose amount queried below.
                    int iDrugTypeId = System.Convert.ToInt32(iDrugType);
                    int iDoseTypeId = System.Convert.ToInt32(iDoseType);
                    int iPatientId = MainSDIForm.CurrentPatientID;

                    // Maps each distinct dose amount to the number of doses that need it. Keys are
                    // compared with boxed Equals, so two amounts only share an entry when both
                    // type and value match.
                    System.Collections.Hashtable htDoseUnits = new System.Collections.Hashtable();
                    foreach (Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose sd in singleDoseCollection)
                    {
                        // Skipped doses are never counted. With Package dispensing, only take-out
                        // doses are counted. Because of this early continue, the checks in the
                        // else branch below always pass, so every counted dose that is new to the
                        // table starts at 1.
                        if (sd.SkipDose || (!sd.TakeOut && inventoryDispense.iInhouseDispenseUnitType == (int)Tortara.Framework.WebAPI.Inventory.Shared.InhouseDispenseUnitType.Package))
                            continue;
                        // Track multiple doses of the same dose amount.
                        if (htDoseUnits.Contains(sd.DoseAmount))
                        {
                            // Replaces the entry with the count plus one. For example, three doses
                            // of the same amount end with a value of 3.
                            int count = System.Convert.ToInt32(htDoseUnits[sd.DoseAmount]);
                            htDoseUnits.Remove(sd.DoseAmount);
                            htDoseUnits.Add(sd.DoseAmount, count + 1);
                        }
                        else
                        {
                            //Retrieve Dispensing Unit
                            if (inventoryDispense.iInhouseDispenseUnitType == (int)Tortara.Framework.WebAPI.Inventory.Shared.InhouseDispenseUnitType.Package)
                            {
                                if (sd.TakeOut && !sd.SkipDose)
                                    htDoseUnits.Add(sd.DoseAmount, 1);
                            }
                            else
                            {
                                if (!sd.SkipDose)
                                    htDoseUnits.Add(sd.DoseAmount, 1);
                            }
                        }
                    }

                    // Each distinct amount costs one blocking server call. Hashtable enumeration
                    // order is not defined, so amounts are not handled in collection order.
                    foreach (System.Collections.DictionaryEntry item in htDoseUnits)
                    {
                        double pdblDoseAmount = System.Convert.ToDouble(item.Key);
                        int iTakeoutCount = System.Convert.ToInt32(item.Value);


                        // The four branches differ only in the patient argument. ByProvider and
                        // ByProviderWithDetails pass the current patient ID. SameAcrossSite and
                        // any other preference value pass 0.
                        if (iUnitTrackingPreference == (int)Tortara.Framework.WebAPI.Inventory.Shared.UnitTrackingLevel.ByProvider)
                        {
                            // Task.Run runs the async call away from the WinForms synchronization
                            // context, so blocking on Result here does not deadlock the UI thread.
                            // A fault surfaces as an AggregateException, which reaches the general
                            // catch below.
                            ds = System.Threading.Tasks.Task.Run(async () => await Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("inv_retrieve_select_units_p",
                                false,
                                ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteID,
                                iDrugTypeId,
                                iDoseTypeId,
                                pdblDoseAmount,
                                iPatientId,
                                null)).Result;

                        }
                        else if (iUnitTrackingPreference == (int)Tortara.Framework.WebAPI.Inventory.Shared.UnitTrackingLevel.ByProviderWithDetails)
                        {
                            ds = System.Threading.Tasks.Task.Run(async () => await Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("inv_retrieve_select_units_p",
                                false,
                                ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteID,
                                iDrugTypeId,
                                iDoseTypeId,
                                pdblDoseAmount,
                                iPatientId,
                                null)).Result;
                        }
                        else if (iUnitTrackingPreference == (int)Tortara.Framework.WebAPI.Inventory.Shared.UnitTrackingLevel.SameAcrossSite)
                        {
                            ds = System.Threading.Tasks.Task.Run(async () => await Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("inv_retrieve_select_units_p",
                                false,
                                ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteID,
                                iDrugTypeId,
                                iDoseTypeId,
                                pdblDoseAmount,
                                0,
                                null)).Result;
                        }

                        else
                        {
                            ds = System.Threading.Tasks.Task.Run(async () => await Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("inv_retrieve_select_units_p",
                                false,
                                ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteID,
                                iDrugTypeId,
                                iDoseTypeId,
                                pdblDoseAmount,
                                0,
                                null)).Result;
                        }

                        // A null result leaves this amount's doses untouched. A non-null result is
                        // assumed to hold at least one table.
                        if (ds != null)
                        {
                            double dDoseAmount = System.Convert.ToDouble(item.Key);
                            // The row count is taken as the number of available units. Only two
                            // cases change doses: some rows but fewer than the dose count, or no
                            // rows at all. Enough rows, for example 5 rows for 3 doses, changes
                            // nothing.
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                if (ds.Tables[0].Rows.Count < iTakeoutCount)
                                {
                                    int iReceivedUnits = ds.Tables[0].Rows.Count;
                                    // Shortfall, for example 5 doses and 3 units gives 2. The loop
                                    // still handles at least one matching dose before it checks
                                    // the count; equal counts (3 and 3) do not reach this branch.
                                    int iShortfallCount = System.Math.Abs(iTakeoutCount - iReceivedUnits);

                                    // Walks from the end of the list (i = 1 is the last element),
                                    // so when units run short the replaced doses are the latest
                                    // matching ones. For example, 5 doses and 3 units replace the
                                    // last two matches and keep the first three.
                                    for (int i = 1; i <= singleDoseCollection.Count; i++)
                                    {
                                        // A dose matches only if it is tracked per dose
                                        // (InventoryUnitTypeId equals Dose) and its amount is
                                        // exactly equal as a double to the grouped amount.
                                        if (((System.Collections.Generic.List<Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose>)singleDoseCollection)[((System.Collections.Generic.List<Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose>)singleDoseCollection).Count - i].InventoryUnitTypeId == (int)Tortara.Framework.WebAPI.Inventory.Shared.InhouseDispenseUnitType.Dose
                                            && ((System.Collections.Generic.List<Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose>)singleDoseCollection)[((System.Collections.Generic.List<Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose>)singleDoseCollection).Count - i].DoseAmount == dDoseAmount)
                                        {
                                            // The clone is taken before Remove so the dose's
                                            // values survive the removal and can be passed to
                                            // AddSingleDose.
                                            Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose sd = (Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose)((System.Collections.Generic.List<Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose>)singleDoseCollection)[((System.Collections.Generic.List<Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose>)singleDoseCollection).Count - i].Clone();
                                            ((System.Collections.Generic.List<Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose>)singleDoseCollection).Remove(((System.Collections.Generic.List<Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose>)singleDoseCollection)[((System.Collections.Generic.List<Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose>)singleDoseCollection).Count - i]);
                                            // Rebuilds the dose with a fixed 1 as the fourth
                                            // argument. DoseDate is passed through ToString and
                                            // TakeOnDate through ToShortDateString, so both are
                                            // formatted with the current culture.
                                            AddSingleDose(
                                                sd.DoseAmount,
                                                sd.DrugTypeId, //New chosen DrugTypeId
                                                sd.PrimaryDoseTypeId,
                                                1,
                                                sd.PatientID,
                                                sd.DoseNumber,
                                                sd.DoseDate.ToString(),
                                                sd.TakeOnDate.ToShortDateString(),
                                                sd.Void,
                                                sd.CurrentPhase,
                                                sd.DosedBy,
                                                sd.SpecialTakeout,
                                                sd.DosesReturned,
                                                sd.EmptiesReturned,
                                                bHasSplitDose,
                                                sd.SkipDose,
                                                sd.ExceptionTypeID,
                                                sd.TakeOut);
                                            // Decrements the shortfall once per replaced dose and
                                            // stops when it reaches zero, leaving remaining
                                            // matches as they are.
                                            iShortfallCount -= 1;
                                            if (iShortfallCount <= 0)
                                                break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // No units at all for this amount, so every matching dose is
                                // replaced. The list is walked front to back.
                                for (int i = 0; i < singleDoseCollection.Count; i++)
                                {
                                    // Same match rule as the shortfall loop: per-dose tracking and
                                    // an exactly equal amount.
                                    if (((System.Collections.Generic.List<Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose>)singleDoseCollection)[i].InventoryUnitTypeId == (int)Tortara.Framework.WebAPI.Inventory.Shared.InhouseDispenseUnitType.Dose
                                        && ((System.Collections.Generic.List<Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose>)singleDoseCollection)[i].DoseAmount == dDoseAmount)
                                    {
                                        Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose sd = (Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose)((System.Collections.Generic.List<Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose>)singleDoseCollection)[i].Clone();
                                        ((System.Collections.Generic.List<Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose>)singleDoseCollection).Remove(((System.Collections.Generic.List<Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose>)singleDoseCollection)[i]);
                                        // Same rebuild as in the shortfall branch, again with
                                        // bHasSplitDose in place of the dose's own flag.
                                        AddSingleDose(
                                           sd.DoseAmount,
                                            sd.DrugTypeId, //New chosen DrugTypeId
                                            sd.PrimaryDoseTypeId,
                                            1,
                                            sd.PatientID,
                                            sd.DoseNumber,
                                            sd.DoseDate.ToString(),
                                            sd.TakeOnDate.ToShortDateString(),
                                            sd.Void,
                                            sd.CurrentPhase,
                                            sd.DosedBy,
                                            sd.SpecialTakeout,
                                            sd.DosesReturned,
                                            sd.EmptiesReturned,
                                            bHasSplitDose,
                                            sd.SkipDose,
                                            sd.ExceptionTypeID,
                                            sd.TakeOut);
                                        // Remove shifts later elements down by one. Stepping back
                                        // re-checks this index; without it, the element after a
                                        // removed dose would be skipped. For example, with matches
                                        // at 0 and 1, the second match moves to 0 after the first
                                        // removal.
                                        i--;
                                    }
                                }
                            }

                        }

                    }

                }

            }

            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                // Adds this method to the exception's call stack and passes it up. SQL and other
                // exceptions are wrapped in a new TortaraException with an empty message and this
                // class and method name.
                nex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CLASS_METHOD, sqlex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CLASS_METHOD, ex);
            }

        }

        /// <summary>
        /// Fetches dose types from the service and returns them. The same collection is also stored
        /// in the doseTypeCollection field, so other code on the form sees the latest fetch.
        /// </summary>
        private Tortara.Framework.WebAPI.Inventory.Shared.DoseTypeCollection RetrieveDoseTypeCollectionData()
        {
            string CLASS_METHOD = "RetrieveDoseTypeCollectionData()";

            try
            {
                // Shows a wait cursor during the blocking call. The finally block restores it even
                // when the fetch throws.
                Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // Blocks the UI thread until GetDoseTypes(0) completes. The Task.Run wrapper
                // avoids a deadlock on the UI context, and failures arrive as AggregateException.
                doseTypeCollection = System.Threading.Tasks.Task.Run(async() => await Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.DoseTypes.DoseTypeCollectionServiceWrapper.GetDoseTypes(0)).Result;


                Cursor = System.Windows.Forms.Cursors.Default;
                return doseTypeCollection;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CLASS_METHOD, sqlex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CLASS_METHOD, ex);
            }
            finally
            {
                Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Hides the split-dose label and text box pairs beyond the allowed number of split doses.
        /// The A-suffixed controls follow the same rule as the plain ones.
        /// </summary>
        private void PreferenceSetting()
        {
            string CLASS_METHOD = "PreferenceSetting()";

            try
            {
                // Defaults to 1 when split dosing is off, so only the first dose pair stays
                // visible. MaxSplitDoses is read only when split dosing is allowed.
                int iMaxSplitDose = 1;
                if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("AllowSplitDosing"))
                {
                    iMaxSplitDose = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetIntPreference("MaxSplitDoses");
                }
                // Example: MaxSplitDoses = 3 hides only lblDose4/txtDose4 and lblDose4A/txtDose4A,
                // and 2 also hides the Dose3 pairs.
                switch (iMaxSplitDose)
                {
                    case 1:
                        lblDose2.Visible = false;
                        txtDose2.Visible = false;

                        lblDose3.Visible = false;
                        txtDose3.Visible = false;

                        lblDose4.Visible = false;
                        txtDose4.Visible = false;

                        lblDose2A.Visible = false;
                        txtDose2A.Visible = false;

                        lblDose3A.Visible = false;
                        txtDose3A.Visible = false;

                        lblDose4A.Visible = false;
                        txtDose4A.Visible = false;

                        break;
                    case 2:

                        lblDose3.Visible = false;
                        txtDose3.Visible = false;

                        lblDose4.Visible = false;
                        txtDose4.Visible = false;

                        lblDose3A.Visible = false;
                        txtDose3A.Visible = false;

                        lblDose4A.Visible = false;
                        txtDose4A.Visible = false;

                        break;
                    case 3:

                        lblDose4.Visible = false;
                        txtDose4.Visible = false;

                        lblDose4A.Visible = false;
                        txtDose4A.Visible = false;

                        break;
                    // Any other value, such as 4, 0 or a negative number, hides nothing. Because
                    // this method only ever sets Visible to false, a later call with a larger
                    // value will not re-show controls.
                    default:
                        break;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CLASS_METHOD, sqlex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CLASS_METHOD, ex);
            }

        }
        // Return new return date
        public string NewReturnDate
        {
            get { return _NewReturnDate; }
            set { _NewReturnDate = value; }
        }

        /// <summary>
        /// Set to Cancel by btnCancel_Click and to OK when the last tab completes. Code that opens
        /// the form reads it after Close to decide whether to apply the exception.
        /// </summary>
        public System.Windows.Forms.DialogResult ButtonPressed
        {
            get { return drButtonPressed; }
            set { drButtonPressed = value; }
        }
        /// <summary>
        /// btnNext_Click fills this through its backing field when leaving tab 2, so the setter is
        /// not used there.
        /// </summary>
        public string DosingComment
        {
            get { return _DosingComment; }
            set { _DosingComment = value; }
        }

        /// <summary>
        /// Copied from chkPrintLabels when leaving tab 2.
        /// </summary>
        public bool PrintLabels
        {
            get { return _PrintLabels; }
            set { _PrintLabels = value; }
        }

        /// <summary>
        /// Holds one of the ExceptionTypes values cast to int, set by the radio choice on tab 1.
        /// </summary>
        public int ExceptionType
        {
            get { return _ExceptionType; }
            set { _ExceptionType = value; }
        }

        public bool ChargeForDoses
        {
            get { return _ChargeForDoses; }
            set { _ChargeForDoses = value; }
        }

        public int DoseReturns
        {
            get { return _DoseReturns; }
            set { _DoseReturns = value; }
        }


        /// <summary>
        /// Ends the wizard without applying anything. Like the other event handlers, it shows
        /// errors instead of rethrowing, because nothing above it can catch them.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            string CLASS_METHOD = "btnCancel_Click";
            try
            {
                ButtonPressed = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CLASS_METHOD, sqlex));
            }
            catch (System.Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CLASS_METHOD, ex));
            }
        }

        /// <summary>
        /// Caps the days box at four characters. A four-character numeric value always fits the
        /// Int16 conversion in btnNext_Click, whose maximum is 32767.
        /// </summary>
        private void txtDays_Type(object sender, System.EventArgs e)
        {
            int iSelectionStart = txtDays.SelectionStart;

            if (txtDays.Text.Length >= 4)
            {
                txtDays.Text = txtDays.Text.Substring(0, 4);
                // Assigning Text moves the caret, so the earlier position is put back to keep
                // typing in place. For example, typing a fifth digit into "1234" leaves "1234".
                txtDays.SelectionStart = iSelectionStart;
            }
        }

        /// <summary>
        /// Each click advances at most one tab, based on iCurrentTab. Tab 2 only advances if
        /// validation passes, and tab 4 closes the form.
        /// </summary>
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            string CLASS_METHOD = "btnNext_Click";
            try
            {
                if (iCurrentTab == 1)
                {
                    // With no type chosen, the wizard stays on tab 1 and shows a message. All four
                    // checks below run in turn, so if more than one were checked, the last one
                    // tested would set ExceptionType.
                    if (radVomitIntake.Checked || radTODoseIncrease.Checked || radReDose.Checked || radReturnedEarly.Checked)
                    {
                        iCurrentTab = 2;

                        if (radVomitIntake.Checked)
                        {
                            ExceptionType = (int)Solsalio.Common.MethEnumerators.ExceptionTypes.enuVomitIntake;
                        }
                        if (radTODoseIncrease.Checked)
                        {
                            ExceptionType = (int)Solsalio.Common.MethEnumerators.ExceptionTypes.enuTODoseIncrease;
                        }
                        if (radReDose.Checked)
                        {
                            ExceptionType = (int)Solsalio.Common.MethEnumerators.ExceptionTypes.enuReDose;
                        }
                        if (radReturnedEarly.Checked)
                        {
                            ExceptionType = (int)Solsalio.Common.MethEnumerators.ExceptionTypes.enuReturnedEarly;
                        }
                        ShowHideTabs(iCurrentTab);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(
                            "Please select an exception type before pressing 'Next'.",
                            "Select Exception Type First", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    }
                }
                else if (iCurrentTab == 2)
                {
                    // Adds a fixed prefix for the intake and vomit choices. For example, empty
                    // additional comments with radIntakePatient give "Intake Patient - ".
                    if (radIntakePatient.Checked)
                    {
                        _DosingComment = "Intake Patient - " + txtAdditionalComments.Text;
                    }
                    else if (radVomit.Checked)
                    {
                        _DosingComment = "Patient Vomitted Dose - " + txtAdditionalComments.Text;
                    }
                    else
                    {
                        _DosingComment = txtAdditionalComments.Text;
                    }
                    _PrintLabels = chkPrintLabels.Checked;

                    // Return return date
                    if (iCurrentDetailTab == (int)Solsalio.Common.MethEnumerators.ExceptionTypes.enuReDose)
                    {
                        // Needs both a start date and non-empty days text. Otherwise NewReturnDate
                        // keeps its previous value. Example: days "7" gives the start date plus 7
                        // days, formatted by DateTime.ToString. Non-numeric text makes
                        // Convert.ToInt16 throw, the error is shown, and the wizard stays on tab
                        // 2.
                        if (!dteStartOn.IsNullDate && txtDays.Text.Length > 0)
                        {
                            System.DateTime StartDate = System.Convert.ToDateTime(dteStartOn.BindableValue);
                            StartDate = StartDate.AddDays(System.Convert.ToInt16(txtDays.Text));
                            NewReturnDate = StartDate.ToString();
                        }
                    }
                    // The return-date branches test iCurrentDetailTab against the exception type
                    // values, not ExceptionType. For a returned-early exception, the date picker's
                    // display text is used as is.
                    if (iCurrentDetailTab == (int)Solsalio.Common.MethEnumerators.ExceptionTypes.enuReturnedEarly)
                    {
                        NewReturnDate = dteReturnDate.Text;
                    }

                    // Resets the form's labels with Color.Empty before the two validators run.
                    Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(this, System.Drawing.Color.Empty);

                    // ValidateFields only runs if ValidateDetails passes. On failure the wizard
                    // stays on tab 2, but ShowHideTabs still redraws it.
                    if (ValidateDetails() && ValidateFields())
                    {
                        iCurrentTab = 3;
                    }
                    else
                    {
                        iCurrentTab = 2;
                    }
                    ShowHideTabs(iCurrentTab);

                }
                else if (iCurrentTab == 3)
                {
                    // Tab 3 has no checks. Next always moves on to tab 4.
                    iCurrentTab = 4;
                    ShowHideTabs(iCurrentTab);
                }
                else if (iCurrentTab == 4)
                {
                    // Dosing Exceptions should only be added or deleted by Pharmacist. 
                    if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("SecondUserValidationForDoseExceptions"))
                    {
                        // When the second-user preference is on, the form closes with OK only
                        // after a successful pharmacist validation. A failed or cancelled
                        // validation shows a message and leaves the wizard on tab 4.
                        if (SecondUserValidationCheck())
                        {
                            ButtonPressed = System.Windows.Forms.DialogResult.OK;
                            Close();
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Unable to validate dosing exceptions using a second user.");
                        }
                    }
                    else
                    {
                        ButtonPressed = System.Windows.Forms.DialogResult.OK;
                        Close();
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException(
                    "", CLASS_NAME, CLASS_METHOD, sqlex));
            }
            catch (System.Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException(
                    "", CLASS_NAME, CLASS_METHOD, ex));
            }

        }

        // Dosing Exceptions should only be added or deleted by Pharmacist.  This method validates 2nd user. 
        private bool SecondUserValidationCheck()
        {
            // Opens a modal validation dialog requiring the Pharmacist role with password
            // validation, and passes the current user's ID and display ID. The using block
            // disposes the dialog after it is read.
            string CLASS_METHOD = "SecondUserValidationCheck";

            try
            {
                using (Solsalio.Common.Forms.BaseValidationForm mysteryUserValidation = new Solsalio.Common.Forms.BaseValidationForm(
                    "Please Validate Unit Inventory Reconcile", false, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID,
                    ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserDisplayID, (int)Tortara.Framework.Remote.Shared.Enumerators.eRoles.Pharmacist, string.Empty, MainSDIForm.Server, 
                    (Tortara.Framework.Common.Forms.App)MainSDIForm.appObject, (int)Tortara.Framework.Remote.Shared.Enumerators.EnumValidationType.Password, -1))
                {
                    System.Windows.Forms.DialogResult validationAnswer = mysteryUserValidation.ShowDialog();
                    Tortara.Framework.Remote.Shared.Enumerators.ValidationResults valResult = mysteryUserValidation.validationResult;
                    long validatedUserID = mysteryUserValidation.ValidatedUserID;

                    // Returns true only when the dialog returned OK and the validation result is
                    // Success. Any other combination, such as closing the dialog, returns false.
                    if (validationAnswer == System.Windows.Forms.DialogResult.OK && valResult == Tortara.Framework.Remote.Shared.Enumerators.ValidationResults.Success)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CLASS_METHOD, sqlex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CLASS_METHOD, ex);
            }
        }

        /// <summary>
        /// Moves back exactly one tab per click. From tab 2 it also resets the comment group's fore
        /// colour.
        /// </summary>
        private void btnBack_Click(object sender, System.EventArgs e)
        {
            string CLASS_METHOD = "btnBack_Click()";
            try
            {
                // These are separate ifs, not else-ifs. Each one lowers iCurrentTab, so a later
                // check never matches the new value. For example, from 3 the tab becomes 2 and the
                // check for 4 is false. Reversing their order would let one click fall through
                // several tabs.
                if (iCurrentTab == 2)
                {
                    iCurrentTab = 1;
                    grpComment.ForeColor = System.Drawing.Color.Empty;
                    ShowHideTabs(iCurrentTab);
                }

                if (iCurrentTab == 3)
                {
                    iCurrentTab = 2;
                    ShowHideTabs(iCurrentTab);
                }

                if (iCurrentTab == 4)
                {
                    iCurrentTab = 3;

                    // Restores the Next button's caption when leaving the last tab.
                    this.btnNext.Text = "&Next ->>";
                    ShowHideTabs(iCurrentTab);
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException(
                    "", CLASS_NAME, CLASS_METHOD, sqlex));
            }
            catch (System.Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException(
                    "", CLASS_NAME, CLASS_METHOD, ex));
            }
        }

        /// <summary>
        /// Form-level key handler that forwards keys to the hot key helper and shows any error.
        /// </summary>
        private void DosingExceptions_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            string CLASS_METHOD = "DosingExceptions_KeyDown";
            try
            {
                CheckUserScreenHotkeys(e);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException(
                    "", CLASS_NAME, CLASS_METHOD, sqlex));
            }
            catch (System.Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException(
                    "", CLASS_NAME, CLASS_METHOD, ex));
            }
        }

        private void CheckUserScreenHotkeys(System.Windows.Forms.KeyEventArgs e)
        {
            string CLASS_METHOD = "CheckUserScreenHotkeys";
            try
            {
                // Does nothing when the user has no hot keys or no control has focus.
                if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserHotKeys != null && this.ActiveControl != null)
                {
                    // Passes the text after the first '-' in the patient display name. For
                    // example, "X-Y" gives "Y", and a name without a dash gives an empty string.
                    string[] arrPatInfo = MainSDIForm.CurrentPatientDisplayName.Split('-');
                    Tortara.Framework.Common.Forms.HotKeys.SetText(
                        this.ActiveControl,
                        e,
                        ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserHotKeys,
                        MainSDIForm.CurrentDisplayID,
                        (arrPatInfo.Length < 2) ? "" : arrPatInfo[1]);
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CLASS_METHOD, sqlex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CLASS_METHOD, ex);
            }

        }

        private void radReturnedEarly_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            
        }


        //Patient is checked in at the window.
        private void chkPatientDosingAtWindow_CheckedChanged(object sender, System.EventArgs e)
        {
            string CLASS_METHOD = "";

            try
            {
                // Mirrors the check box into DoseInClinicToday: checked sets true and unchecked
                // sets false.
                if (this.chkPatientDosingAtWindow.Checked)
                {
                    DoseInClinicToday = true;
                }
                else
                {
                    DoseInClinicToday = false;
                }

            }

            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CLASS_METHOD, sqlex));
            }
            catch (System.Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, CLASS_METHOD, ex));
            }
        }
    }
}
