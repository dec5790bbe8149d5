/*
 * Saves a patient payment and keeps the payment screen's derived figures up to date. SaveData may
 * first run an electronic card payment. It then joins the additional-charge grid rows into
 * semicolon-separated type and amount strings, picks the balance that matches the chosen balance
 * type, and sends a PaymentDTO to the payment service. After that it links any card transaction to
 * the new journal entry and either records a dose receipt or queues the patient for dosing.
 * InitGrid lays out the charge grid and AddCharge fills it; SaveData and sumAdditionalCharges read
 * it back. The calculation methods read the shared payment record and label texts, so
 * CalculateReturnDate must fill lblReturnDateVal before CalculateRecommendedPayment can show
 * anything, and every service call blocks through Task.Run(...).Result.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Forms;

using AuthorizeNet;
using Solsalio.Common;
using Solsalio.Controls;
using Solsalio.Integration.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing;
using Tortara.Framework.WebAPI.Accounting.Shared;
using Solsalio.Client.Pump;

using static Tortara.Framework.Common.CommonMethods;
using static Tortara.Framework.Common.Forms.Grid;
using static Tortara.Framework.WebAPI.Client.ServiceWrappers.CreditCardPaymentProcessingServiceWrapper;
using static Tortara.Framework.WebAPI.Client.ServiceWrappers.PaymentServiceWrapper;
using static Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper;

namespace Solsalio.Client
{
    public partial class Payments : MethCenteredSDIChildDoc, ISolsalioForm
    {
        public bool SaveData()
        {
            string methodname = "SaveData()";
            DateTime? EffectiveDateToSave;
            // Stays null unless the effective-date picker holds a value, in which case the DTO
            // sends that date.
            EffectiveDateToSave = null;

            try
            {

                bool returnValue = false;

                // The finally block restores the default cursor, so it is reset whether the save
                // succeeds or throws.
                Cursor = Cursors.WaitCursor;

                string pipeDelimitedChargeTypes = "";
                string pipeDelimitedChargeAmounts = "";

                // A blank payment box leaves the amount at 0 rather than failing the save.
                double paymentAmount = 0;

                int rowCount = grdCharges.DataRows.Count;

                if (txtPaymentAmount.Text != "")
                {
                    paymentAmount = Convert.ToDouble(txtPaymentAmount.Text.TrimStart(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray(0, 1)));
                }

                // Defaults to true so a save goes ahead when card processing is off or the chosen
                // payment method is not electronic.
                bool cardPaymentSavedOrNotNeeded = true;
                int paymentMethodId = Convert.ToInt32(cboPaymentMethod.SelectedValue);
                // Short-circuit evaluation means the payment method is fetched only when card
                // processing is on; if SaveElectronicPayment returns false, nothing else is saved
                // and SaveData returns false.
                if (UseCreditCardProcessing && Task.Run(async () => await GetPaymentMethodById(MainSDIForm.Server, paymentMethodId)).Result.Electronic)
                {
                    cardPaymentSavedOrNotNeeded = SaveElectronicPayment(paymentMethodId, paymentAmount);
                }

                if (cardPaymentSavedOrNotNeeded)
                {
                    // Cell 0 holds the charge type id that AddCharge stored and cell 3 holds the
                    // amount text exactly as shown in the grid.
                    for (int i = 0; i < rowCount; i++)
                    {
                        Xceed.Grid.DataRow dr = grdCharges.DataRows[i];
                        string val = "";

                        // The first row starts both strings and later rows append with a ";"
                        // before them, so neither string starts with a separator and the types and
                        // amounts stay in the same order.
                        if (pipeDelimitedChargeTypes == "")
                        {
                            pipeDelimitedChargeTypes = dr.Cells[0].Value.ToString();

                            // Amounts in parentheses are credits: "($5.00)" has its "(" and first
                            // currency character trimmed to "5.00)", then the ")" is removed and a
                            // minus sign added, giving "-5.00".
                            if (dr.Cells[3].Value.ToString().StartsWith("("))
                            {
                                val = dr.Cells[3].Value.ToString().TrimStart(("(" + CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol).ToCharArray(0, 2));
                                val = val.TrimEnd(")".ToCharArray());
                                val = "-" + val;

                                pipeDelimitedChargeAmounts = val;
                            }
                            else
                            {
                                // Positive amounts only lose the currency symbol, so "$12.50"
                                // becomes "12.50"; group separators such as the comma in
                                // "1,200.00" remain.
                                pipeDelimitedChargeAmounts = dr.Cells[3].Value.ToString().Replace(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol, "");
                            }
                        }
                        else
                        {
                            pipeDelimitedChargeTypes += ";" + dr.Cells[0].Value.ToString();

                            if (dr.Cells[3].Value.ToString().StartsWith("("))
                            {
                                val = dr.Cells[3].Value.ToString().TrimStart(("(" + CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol).ToCharArray(0, 2));
                                val = val.TrimEnd(")".ToCharArray());
                                val = "-" + val;

                                pipeDelimitedChargeAmounts += ";" + val;
                            }
                            else
                            {
                                pipeDelimitedChargeAmounts += ";" + dr.Cells[3].Value.ToString().Replace(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol, "");
                            }
                        }
                    }

                    // The balance sent with the payment depends on the balance type: patient,
                    // third party and deductible each have their own field, and any other selected
                    // value falls back to the deposit balance.
                    double currentBalance = 0;

                    if (Convert.ToInt32(cboBalanceType.SelectedValue) == (int)BalanceTypes.enuPatient)
                    {
                        currentBalance = payment.current_balance;
                    }
                    else if (Convert.ToInt32(cboBalanceType.SelectedValue) == (int)BalanceTypes.enu3rdParty)
                    {
                        currentBalance = payment.current_ins_balance;
                    }

                    else if (Convert.ToInt32(cboBalanceType.SelectedValue) == Convert.ToInt32(BalanceTypes.enuDeductible))
                    {
                        currentBalance = payment.current_deductible_balance;
                    }
                    else
                    {
                        currentBalance = payment.current_deposit_balance;
                    }

                    // DBNull from the date control means no date was chosen, so
                    // EffectiveDateToSave stays null.
                    if (dteEffectiveDate.BindableValue != DBNull.Value)
                    {
                        EffectiveDateToSave = (DateTime)dteEffectiveDate.BindableValue;
                    }


                    // PaymentAmount and amount carry the same value. Discount is parsed from the
                    // discount label after trimming the first currency character, so an
                    // unparseable label makes the save throw.
                    PaymentDTO savePaymentsDto = new PaymentDTO
                    {
                        patientID = MainSDIForm.CurrentPatientID,
                        siteID = ((App)MainSDIForm.appObject).SiteID,
                        balanceType = Convert.ToInt16(cboBalanceType.SelectedValue),
                        CurrentBalance = currentBalance,
                        PaymentAmount = paymentAmount,
                        amount = paymentAmount,
                        paymentMethodID = Convert.ToInt16(cboPaymentMethod.SelectedValue),
                        paymentMethodInfo = txtPaymentMethodInfo.Text,
                        ChargeTypes = pipeDelimitedChargeTypes,
                        ChargeAmounts = pipeDelimitedChargeAmounts,
                        Flag = Convert.ToInt16(cboFlag.SelectedValue),
                        Severity = Convert.ToInt16(cboSeverity.SelectedValue),
                        FlagNotes = txtFlagNotes.Text,
                        Discount = Convert.ToDouble(lblDiscountAmountValue.Text.TrimStart(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray(0, 1))),
                        UserID = ((App)MainSDIForm.appObject).UserID,
                        EffectiveDate = EffectiveDateToSave

                    };


                    // Blocks until the service answers; the response's Journal_id is needed to
                    // link a card transaction below.
                    var savePaymentsResp = Task.Run(async () => await SavePayments(MainSDIForm.Server, savePaymentsDto)).Result;

                    // tran is a form field. When it holds a transaction with a positive id, it is
                    // tied to the balance journal entry just created and marked as a trust
                    // collection before being sent back to the service.
                    if (UseCreditCardProcessing && (tran != null) && tran.TransactionId > 0 )
                    {
                        tran.BalanceJournalId = savePaymentsResp.Journal_id;
                        tran.TransactionType = TransactionType.TrustCollection;
                        var result = Task.Run(async () => await UpdateTransaction(MainSDIForm.Server, tran)).Result;
                    }

                    // Checkbox visibility converts to 0 or 1. When hidden, the patient goes
                    // straight to the dosing queue. When shown and ticked, SaveDoseReceipt saves
                    // the receipt and queues the patient. When shown and unticked, the user is
                    // asked, and answering No leaves the patient neither receipted nor queued.
                    switch (Convert.ToInt32(chkGiveDoseReceipt.Visible))
                    {
                        case 0:
                            {
                                AddPatientToDosingQueue();
                                break;
                            }
                        case 1:
                            {
                                if (chkGiveDoseReceipt.Visible && chkGiveDoseReceipt.Checked)
                                {
                                    SaveDoseReceipt();
                                }

                                else if (chkGiveDoseReceipt.Visible && !chkGiveDoseReceipt.Checked)
                                {
                                    // Patients whose flag messages include a stop check-in flag
                                    // get no prompt, so they receive no receipt and are not
                                    // queued.
                                    if (!Common.Common.HasStopCheckInFlag(FlagMessages))
                                    {
                                        if (MessageBox.Show("You did not select to give this patient a dose receipt.  The clinic requires dose receipts in order to dose the patient.  The patient will not be able to dose without a Dose Receipt. \n\r\n\rDo you wish to give the patient a dose receipt?", "Give dose Receipt?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                        {
                                            chkGiveDoseReceipt.Checked = true;
                                            SaveDoseReceipt();
                                        }
                                    }
                                }
                                break;
                            }
                    }

                    // Reached only on the save path; returnValue stays false when the electronic
                    // payment step reports failure.
                    returnValue = true;
                }

                return returnValue;
            }
            catch (TortaraException e)
            {
                // This catch pattern repeats in every method. A TortaraException gets this
                // method added to its call stack and is rethrown. Any other exception is wrapped
                // with this class and method name.
                e.CallStack.Push(CLASS_NAME, methodname);
                throw e;
            }
            catch (SqlException e)
            {

                throw new TortaraException("", CLASS_NAME, methodname, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodname, e);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Records a dose receipt for the current patient with the server's system date and the
        /// site id through a stored procedure, then queues the patient for dosing.
        /// </summary>
        private void SaveDoseReceipt()
        {
            string methodName = "SaveDoseReceipt";
            try
            {
                // The using block disposes the returned result at once, since only the save itself
                // is needed. A failure here throws before the patient is queued.
                using (Task.Run(() => GetData("dose_Receipt_save_p", false,
                new object[]
                {
                    MainSDIForm.CurrentPatientID,
                    Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server),
                    ((App)MainSDIForm.appObject).SiteID
                })).Result)
                {
                }

                AddPatientToDosingQueue();
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, methodName);
                throw e;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }
        /// <summary>
        /// Loads the additional-charge table before binding the combos so SetAdditionalChargeAmount
        /// can later look up amounts. It fills the payment methods for this patient and binds the
        /// flag, severity and balance-type code tables.
        /// </summary>
        private void LoadListsAndCombos()
        {
            string methodname = "LoadListsAndCombos()";
            try
            {
                LoadAdditionalCharges();

                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboChargeType, ((int)MethEnumerators.CodeTableTypes.ctAdditionalCharges), true);
                {
                    // The payment-method procedure takes the patient id plus a second argument
                    // passed as DBNull.
                    object[] param = new object[2] { PatientID, DBNull.Value };
                    Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(this.cboPaymentMethod, MainSDIForm.Server, "payment_methods_retrieve_p", "description", "id", false, param);
                }

                
                
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboFlag, (int)MethEnumerators.CodeTableTypes.ctPreselectedFlags);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboSeverity, (int)MethEnumerators.CodeTableTypes.ctSeverityTypes);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboBalanceType, (int)MethEnumerators.CodeTableTypes.ctBalanceTypes);

                // Detaching before attaching keeps exactly one balance-type handler even when this
                // method runs more than once.
                cboBalanceType.SelectedIndexChanged -= new EventHandler(cboBalanceType_SelectedIndexChanged);
                cboBalanceType.SelectedIndexChanged += new EventHandler(cboBalanceType_SelectedIndexChanged);

                // The preferred default payment method is applied only after the combo is filled,
                // so the value can match one of its items.
                cboPaymentMethod.SelectedValue = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("DefaultPaymentMethodID");
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, methodname);
                throw e;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, methodname, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodname, e);
            }
        }

        /// <summary>
        /// Scans the additional-charge table loaded by LoadAdditionalCharges for the row whose id
        /// matches the selected charge type and shows its amount as currency. With no match the
        /// amount box is left as it was; if several rows share the id, the last one wins.
        /// </summary>
        private void SetAdditionalChargeAmount()
        {
            string methodname = "SetAdditionalChargeAmount()";
            try
            {
                int rowCount = addCharges.Tables[0].Rows.Count;

                for (int i = 0; i < rowCount; i++)
                {
                    DataRow dr = addCharges.Tables[0].Rows[i];

                    if (Convert.ToInt32(dr["id"]) == Convert.ToInt32(cboChargeType.SelectedValue))
                    {
                        txtChargeAmount.Text = FormatCurrencyString(Convert.ToDouble(dr["amount"]));
                    }
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, methodname);
                throw e;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, methodname, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodname, e);
            }
        }

        /// <summary>
        /// Replaces the form's addCharges data set with the stored procedure result, blocking until
        /// it returns.
        /// </summary>
        private void LoadAdditionalCharges()
        {
            string methodname = "LoadAdditionalCharges()";
            try
            {
                addCharges = Task.Run(() => GetData("additional_charges_retrieve_p", false)).Result;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, methodname);
                throw e;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, methodname, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodname, e);
            }
        }

        /// <summary>
        /// Defines the charge grid between BeginInit and EndInit so the column changes apply
        /// together, then applies currency formatting to column 3. Column 0 is hidden and holds the
        /// charge type id that SaveData sends. Column 3 holds the amount text that SaveData and
        /// sumAdditionalCharges parse.
        /// </summary>
        public void InitGrid()
        {
            string methodName = "InitGrid";
            try
            {
                grdCharges.BeginInit();

                grdCharges.Columns.Add(new Xceed.Grid.Column("charge_id"));
                grdCharges.Columns.Add(new Xceed.Grid.Column("patient_id"));
                grdCharges.Columns.Add(new Xceed.Grid.Column("charge_type"));

                grdCharges.Columns[0].Visible = false;
                grdCharges.Columns[0].Title = "Charge ID";
                grdCharges.Columns[0].VisibleIndex = 0;

                // AddCharge puts the patient's display name in this column.
                grdCharges.Columns[1].Visible = true;
                grdCharges.Columns[1].Title = "Patient Name";
                grdCharges.Columns[1].VisibleIndex = 1;
                grdCharges.Columns[1].Width = 250;

                grdCharges.Columns[2].Visible = true;
                grdCharges.Columns[2].Title = "Charge Type";
                grdCharges.Columns[2].VisibleIndex = 2;
                grdCharges.Columns[2].Width = 320;

                grdCharges.Columns[3].Visible = true;
                grdCharges.Columns[3].Title = "Charge Amount";
                grdCharges.Columns[3].VisibleIndex = 3;
                grdCharges.Columns[3].Width = 100;

                grdCharges.EndInit();

                SetGridColumnNumberFormat(grdCharges, 3, Tortara.Framework.Remote.Shared.Enumerators.NumberFormats.Currency);
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, methodName);
                throw e;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }

        /// <summary>
        /// Adds one row to the charge grid from the charge type combo and amount box, then
        /// refreshes the balance and recommended payment. A selected value of 0 or -1 counts as no
        /// charge type.
        /// </summary>
        public void AddCharge()
        {
            string methodName = "AddCharge";
            try
            {
                double chargeAmount = 0;

                if (Convert.ToInt32(cboChargeType.SelectedValue) != 0 && Convert.ToInt32(cboChargeType.SelectedValue) != -1)
                {
                    // A blank amount box adds a zero charge shown as the currency symbol followed
                    // by 0.00.
                    string chargeAmountStr = CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol + "0.00";
                    if (txtChargeAmount.Text != "")
                    {

                        // Text that already looks formatted, starting with "(" or the currency
                        // symbol, is stored verbatim. A plain number such as "12.5" is formatted
                        // through FormatCurrencyString, and non-numeric text throws.
                        if (txtChargeAmount.Text.StartsWith("(") || txtChargeAmount.Text.StartsWith(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol))
                        {
                            chargeAmountStr = txtChargeAmount.Text;
                        }
                        else
                        {
                            chargeAmountStr = FormatCurrencyString(Convert.ToDouble(txtChargeAmount.Text));
                        }
                    }



                    // The numeric value is used only for the credit check; the grid stores the
                    // string, which later readers parse again.
                    chargeAmount = RemoveCurrencyFormating(chargeAmountStr);
                    // When credits are not allowed, a negative amount such as "($5.00)" shows a
                    // message and nothing is added.
                    if (!AllowCredits)
                    {
                        if (chargeAmount < 0)
                        {
                            MessageBox.Show("Preferences do not alow you to enter credits for patients.");
                            return;
                        }
                    }

                    // Cell order matches the columns set up in InitGrid.
                    Xceed.Grid.DataRow dr = grdCharges.DataRows.AddNew();
                    dr.Cells[0].Value = cboChargeType.SelectedValue.ToString();
                    dr.Cells[1].Value = MainSDIForm.CurrentPatientDisplayName;
                    dr.Cells[2].Value = cboChargeType.Text.ToString();
                    dr.Cells[3].Value = chargeAmountStr;
                    dr.EndEdit();

                    // The balance is recalculated before the entry fields are cleared. The
                    // recommended payment runs after the new row exists, so sumAdditionalCharges
                    // includes it.
                    CalculateNewBalance();
                    ClearAdditionalChargeFields();

                    tsbtnDelete.Enabled = true;
                    btnSave.Enabled = true;
                    btnSaveReceipt.Enabled = true;
                    grdCharges.Enabled = true;
                    isDirty = true;

                    CalculateRecommendedPayment();
                    setCRDB();
                }
                else
                {
                    MessageBox.Show("You must select a charge type", "Charge Type Needed");
                    cboChargeType.Focus();
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, methodName);
                throw e;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }

        /// <summary>
        /// Resets the payment box, labels, balance type and charge grid, then moves focus to the
        /// main window's patient search.
        /// </summary>
        public void ClearForm()
        {
            string methodName = "ClearForm";
            try
            {
                txtPaymentAmount.Text = "";

                ClearLabels();
                // The balance type is cleared to no selection while isLoading is true, and the
                // flag goes back to false right after.
                this.isLoading = true;
                cboBalanceType.SelectedIndex = -1;
                this.isLoading = false;
                // With the grid emptied, sumAdditionalCharges returns 0 until new charges are
                // added.
                grdCharges.DataRows.Clear();

                MainSDIForm.cboPatientSearch.Focus();
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, methodName);
                throw e;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }

        /// <summary>
        /// Fills the doses-covered box only while it is enabled. For the Jumbo charge option the
        /// payment is divided by the per-dose charge shown in lblChargeAmountVal, and the discount
        /// is then recalculated.
        /// </summary>
        public void CalculateDosesCovered(double newPayment)
        {
            string methodName = "CalculateDosesCovered";
            try
            {
                if (txtDosesCovered.Enabled)
                {
                    if (payment.charge_option_id == (int)Tortara.Framework.WebAPI.Accounting.Shared.ChargeOptions.Jumbo)
                    {
                        int dosesCovered;

                        double chargeAmount = 0.00;
                        // Every currency-symbol character is trimmed here. If the label still does
                        // not parse, neither the doses box nor the discount is changed.
                        if (double.TryParse(lblChargeAmountVal.Text.TrimStart(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray()), out chargeAmount))
                        {
                            if (chargeAmount != 0)
                            {
                                // The cast truncates toward zero: a payment of 100 at 15 per dose
                                // gives 6.67, shown as 6.
                                dosesCovered = (int)(newPayment / chargeAmount);
                            }
                            else
                                dosesCovered = 0;

                            // A zero per-dose charge gives 0 doses instead of dividing by zero.
                            txtDosesCovered.Text = dosesCovered.ToString();

                            CalculateDiscountAmount(newPayment);
                        }
                    }
                    else
                    {
                        // Non-Jumbo charge options leave the doses box empty.
                        txtDosesCovered.Text = "";
                    }
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, methodName);
                throw e;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }

        }

        /// <summary>
        /// Shows "Yes" or "No" for whether the balance in lblCurrentBalanceVal is current, judged
        /// against the maxBalance threshold.
        /// </summary>
        public void CalculateBalanceCurrent()
        {
            string methodName = "CalculateBalanceCurrent";
            try
            {
                double balanceCurrent;

                // A leading "(" marks the balance as negative; the parentheses and first currency
                // character are removed before parsing, so "($12.00)" parses as 12.00.
                bool isNeg = false;
                char[] balanceAmt = lblCurrentBalanceVal.Text.ToCharArray();
                if (balanceAmt.Length != 0)
                {
                    if (balanceAmt[0].ToString() == "(")
                    {
                        isNeg = true;
                    }
                }
                string tempBalanceCurrentVal = lblCurrentBalanceVal.Text.TrimStart(("(" + CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol).ToCharArray(0, 2));

                tempBalanceCurrentVal = tempBalanceCurrentVal.TrimEnd(")".ToCharArray());

                balanceCurrent = 0;

                if (tempBalanceCurrentVal != "")
                {
                    balanceCurrent = Convert.ToDouble(tempBalanceCurrentVal);
                }

                // With maxBalance at 50, "$75.00" shows a red "No", while "($75.00)" and "$20.00"
                // show a blue "Yes".
                if (balanceCurrent >= maxBalance && !isNeg)
                {
                    lblBalanceCurrentVal.Text = "No";
                    lblBalanceCurrentVal.ForeColor = Color.Red;
                }
                else
                {
                    lblBalanceCurrentVal.Text = "Yes";
                    lblBalanceCurrentVal.ForeColor = Color.Blue;

                }

                // A zero or empty balance always shows "Yes", even when maxBalance is zero or
                // negative.
                if (balanceCurrent == 0)
                {
                    lblBalanceCurrentVal.Text = "Yes";
                    lblBalanceCurrentVal.ForeColor = Color.Blue;
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, methodName);
                throw e;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }

        /// <summary>
        /// With no patient the label is cleared. A stored return date later than
        /// MainSDIForm.CurrentDate is shown as it is; a date on or before it is replaced by
        /// payment.CalculatedReturnDate. A null or empty stored date leaves the label unchanged.
        /// </summary>
        public void CalculateReturnDate()
        {
            string methodName = "CalculateReturnDate";
            try
            {
                if (PatientID != 0)
                {
                    if (payment.return_date != "" && payment.return_date != null)
                    {
                        if (Convert.ToDateTime(payment.return_date) > MainSDIForm.CurrentDate)
                        {
                            lblReturnDateVal.Text = Convert.ToDateTime(payment.return_date).ToShortDateString();
                        }
                        else
                        {
                            lblReturnDateVal.Text = Convert.ToDateTime(payment.CalculatedReturnDate).ToShortDateString();
                        }
                    }
                }
                else
                {
                    lblReturnDateVal.Text = "";
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, methodName);
                throw e;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }

        /// <summary>
        /// Suggests what the patient should pay from the return date label, the payment record and
        /// the grid charges, and shows it in red when positive or blue otherwise. The label is
        /// cleared first and stays blank when there is no return date.
        /// </summary>
        public void CalculateRecommendedPayment()
        {
            string methodName = "CalculateRecommendedPayment";
            try
            {
                double calPayment = 0;

                double newBalance = payment.charge_per_day;

                lblRecommendedPaymentVal.Text = "";

                if (lblReturnDateVal.Text != "")
                {
                    DateTime retDate = Convert.ToDateTime(lblReturnDateVal.Text);

                    DateTime cur = MainSDIForm.CurrentDate;
                    // ts.Days counts whole days, so a return date 5 days ahead gives 5.
                    TimeSpan ts = retDate.Subtract(cur);

                    // For Jumbo, days remaining are charged ahead: 5 days at a charge_per_day of
                    // 10 plus a current_balance of 20 gives 70. With no days left, only a positive
                    // balance is suggested.
                    if (payment.charge_option_id == (int)Tortara.Framework.WebAPI.Accounting.Shared.ChargeOptions.Jumbo)
                    {
                        if (ts.Days <= 0)
                        {
                            if (payment.current_balance <= 0)
                            {
                                calPayment = 0;
                            }
                            else
                            {
                                calPayment = payment.current_balance;
                            }
                        }
                        else
                        {
                            calPayment = payment.charge_per_day * ts.Days + payment.current_balance;
                        }
                    }
                    else
                    {
                        // For other charge options only a zero or positive balance is suggested; a
                        // credit balance leaves the figure at 0.
                        if (payment.current_balance >= 0)
                        {
                            calPayment = payment.current_balance;
                        }
                    }

                    // The clamp runs before grid charges are added, so a credit balance never
                    // offsets those charges. Negative grid amounts can still push the total below
                    // zero, which shows in blue.
                    if (calPayment < 0)
                    {
                        calPayment = 0;
                    }

                    calPayment = calPayment + sumAdditionalCharges();

                    lblRecommendedPaymentVal.Text = FormatCurrencyString(calPayment);

                    if (calPayment > 0)
                    {
                        lblRecommendedPaymentVal.ForeColor = Color.Red;
                    }
                    else
                    {
                        lblRecommendedPaymentVal.ForeColor = Color.Blue;
                    }
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, methodName);
                throw e;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }

        /// <summary>
        /// Adds up the amount column of every grid row, parsed through RemoveCurrencyFormating; an
        /// empty grid gives 0.
        /// </summary>
        private double sumAdditionalCharges()
        {
            string methodName = "sumAdditionalCharges";
            try
            {
                // This local total is separate from the form's addCharges data set, which this
                // method never reads or changes.
                double addCharges = 0;

                if (grdCharges.DataRows.Count > 0)
                {
                    double curAddCharge = 0.0;
                    foreach (Xceed.Grid.DataRow addChargeDr in grdCharges.DataRows)
                    {
                        curAddCharge = RemoveCurrencyFormating(addChargeDr.Cells[3].Value.ToString());

                        addCharges = addCharges + curAddCharge;
                    }
                }

                return addCharges;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, methodName);
                throw e;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }
    }
}
