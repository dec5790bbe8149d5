/*
 * Computes and displays a patient's projected balance on the payments screen, and manages the
 * charge grid, screen refresh and saving. CalculateNewBalance is the hub. It starts from the
 * stored balance for the selected balance type and applies the grid's charges, the typed payment
 * and the discount label. It stores the result in the shared newBalance field, formats the label,
 * and then setCRDB colors it. CalculateDiscountAmount, UpdateNewBalance and EditCharge all call
 * CalculateNewBalance, so the balance is recomputed from the controls rather than kept as a
 * running total. RefreshScreen reloads the screen when one of the Needs...Refresh flags is set,
 * and CallSave parses the displayed new balance back out of its label, applies payment-size and
 * balance-limit checks, saves and resets the form.
 */
using Solsalio.Common;
using Solsalio.Common.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid;

namespace Solsalio.Client
{
	public partial class Payments : MethCenteredSDIChildDoc, ISolsalioForm
	{
		/// <summary>
		/// Rebuilds the projected balance from scratch on each call: the stored balance for the
		/// selected type, plus every charge row, minus the typed payment, minus the discount label.
		/// Example: stored 50.00, rows "$10.00" and "($5.00)", payment "20" and discount "$3.00"
		/// give 50 + 10 − 5 − 20 − 3 = 32.00, shown as a currency string with a DB marker.
		/// </summary>
		public void CalculateNewBalance()
		{
			string METHOD_NAME = "CalculateNewBalance";
			try
			{
				double newBal = 0;		//always in db
				string strVal;				//Trim everything but '.' and numbers in case there is a ')' or some other character at the end
				string strVal2;				//Since the currency string could have a '(' '-' or number at the front
				// Types 1, 2 and 3 select the regular, insurance and deposit balance; any other
				// value leaves the starting balance at 0.
				int iBalanceType = Convert.ToInt32(cboBalanceType.SelectedValue);
				switch (iBalanceType)
				{
					case 1:
						newBal = payment.current_balance;
						break;
					case 2:
						newBal = payment.current_ins_balance;
						break;
					case 3:
						newBal = payment.current_deposit_balance;
						break;
				}

				strVal = "";

				// Column 3 holds each row's amount as a formatted currency string with credits
				// wrapped in parentheses, so the sign comes from the text and not from a numeric
				// value.
				foreach (Xceed.Grid.DataRow dr in grdCharges.DataRows)
				{
					//If it starts with a ( it is a credit and should be subtracted
					if (((string)dr.Cells[3].Value).StartsWith("("))
					{
						// TrimStart removes any leading '(' and first currency-symbol characters
						// as a set, not as a fixed prefix, so "($5.00)" becomes "5.00)" and the
						// TrimEnd below leaves "5.00"; the parse uses the current culture.
						strVal = ((string)dr.Cells[3].Value).TrimStart(("(" + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol).ToCharArray(0, 2));
						strVal = strVal.TrimEnd(")".ToCharArray());
						newBal = newBal - Convert.ToDouble(strVal);
					}
					else
					{
						// Only the first character of the currency symbol is stripped; the rest
						// must parse as a number in the current culture, otherwise the generic
						// catch wraps the error.
						strVal = ((string)dr.Cells[3].Value).TrimStart(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray(0,1));
						newBal = newBal + Convert.ToDouble(strVal);
					}
				}

				//Check if a new payment is being entered
				if ((txtPaymentAmount.Text != "") && (txtPaymentAmount.Text != "."))
				{
					// A lone "." is skipped because it would not parse; any other text is parsed
					// after a leading currency-symbol character is removed, and it is subtracted
					// as the payment.
					strVal = txtPaymentAmount.Text.TrimStart(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray(0, 1));
					//Check payment amount
					newBal = newBal - Convert.ToDouble(strVal);
				}

				//Only adjust so far as NET charged to the patient is recorded.
				strVal2 = "";
				if (lblDiscountAmountValue.Text != "")
				{
					// The discount label is written by CalculateDiscountAmount; it is trimmed the
					// same way as credit rows, and the number is subtracted whether or not it was
					// parenthesized.
					strVal2 = lblDiscountAmountValue.Text.TrimStart(("(" + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol).ToCharArray(0, 2));
					strVal2 = strVal2.TrimEnd(")".ToCharArray());
				}
				//Record NET amount charged to patient.
				newBal = newBal - Convert.ToDouble(strVal2);

				// Rounding to cents keeps floating-point residue out of newBalance, which setCRDB
				// compares with zero; without it a sum such as 0.1 + 0.2 − 0.3 would be slightly
				// above zero and show DB.
				newBal = System.Math.Round(newBal, 2);
				// newBalance is the shared field that setCRDB and UpdateNewBalance read, so it
				// must be assigned before setCRDB runs.
				newBalance = newBal;

				lblNewBalanceVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(newBal);
				setCRDB();

				//Update recommendation
				CalculateBalanceCurrent();
			}
			catch (TortaraException ne) 
			{
				// Every method here uses this error pattern: a TortaraException raised further
				// down gets this method's class and name pushed onto its CallStack and is
				// rethrown, while SQL and all other exceptions are wrapped in a new
				// TortaraException carrying the same names.
				ne.CallStack.Push( CLASS_NAME, METHOD_NAME );
				throw ne;
			}
			catch (SqlException se1) 
			{
				throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, se1 ) );
			}
			catch (Exception e)
			{
				throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, e ) );
			}
		}

		/// <summary>
		/// Acts only when the charge option for the selected balance type is 1. In that case the
		/// discount label shows doses × daily charge − payment, floored at zero, and the balance is
		/// then recalculated. Example: 3 doses at 12.00 with a 20.00 payment gives 16.00; a 40.00
		/// payment gives −4.00, so the label shows the currency symbol with 0.00.
		/// </summary>
		public void CalculateDiscountAmount(double newPayment)
		{
			string METHOD_NAME = "CalculateDiscountAmount";
			try
			{
				int iDoses = 0;
				double dCharge = 0;
				int iChargeOption = 0;

				// Balance type 3, or any other value, leaves iChargeOption at 0, so the method
				// then changes nothing and does not recalculate.
				if (Convert.ToInt32(cboBalanceType.SelectedValue) == 1)
				{
					dCharge = payment.charge_per_day;
					iChargeOption = payment.charge_option_id;
				}
				else if (Convert.ToInt32(cboBalanceType.SelectedValue) == 2)
				{
					dCharge = payment.insurance_charge_per_day;
					iChargeOption = payment.insurance_charge_option_id;
				}

				//Chages will only be "Per Dose" if the patient has visits today.
				if (iChargeOption == 1)
				{
					// An empty doses box counts as zero doses; non-numeric text makes
					// Convert.ToInt32 throw, and the generic catch wraps that error.
					if (txtDosesCovered.Text != "")
					{
						iDoses = Convert.ToInt32(txtDosesCovered.Text);
					}

					//What is actually charged to the client per day, because payment was made, can not be greater than what the client was already charged.
					double budgetCharge = ((((double)iDoses) * dCharge) - newPayment);

					if (budgetCharge > 0)
					{
						lblDiscountAmountValue.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(budgetCharge);
					}
					else
					{
						lblDiscountAmountValue.Text = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol + ("0.00");
					}

					// Recalculating here picks up the discount label just written; under other
					// charge options both the label and the balance stay as they were.
					CalculateNewBalance();
				}
			}
			catch (TortaraException ne) 
			{
				ne.CallStack.Push( CLASS_NAME, METHOD_NAME );
				throw ne;
			}
			catch (SqlException se1) 
			{
				throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, se1 ) );
			}
			catch (Exception e)
			{
				throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, e ) );
			}
		}

		/// <summary>
		/// Adds an extra amount on top of a fresh calculation without storing it anywhere else, so
		/// the next CalculateNewBalance call from any path drops it. Example: a computed 32.00 with
		/// amount 5 gives a label and newBalance of 37.00 until the next recalculation.
		/// </summary>
		public void UpdateNewBalance( double amount)
		{
		 string METHOD_NAME = "UpdateNewBalance";
		   try
		   {
			  CalculateNewBalance();
			  // The amount is applied after CalculateNewBalance because that call overwrites
			  // newBalance; the label and marker are then redrawn from the adjusted value.
			  newBalance += amount;
			  lblNewBalanceVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(newBalance);

			  setCRDB();
		   }
		   catch (TortaraException ne) 
		   {
			ne.CallStack.Push( CLASS_NAME, METHOD_NAME );
			throw ne;
		   }
		   catch (SqlException se1) 
		   {
			throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, se1 ) );
		   }
		   catch (Exception e)
		   {
			throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, e ) );
		   }
		}


		/// <summary>
		/// Sets the DB/CR marker and color for both the new and the current balance. Above zero
		/// shows DB in red, below zero shows CR in blue, and exactly zero shows no marker but stays
		/// blue. currentBalance is only read here.
		/// </summary>
		private void setCRDB( )
		{
			string METHOD_NAME = "setCRDB";
            try
            {
				if (newBalance > 0 )		//balance is greater than ZERO so it is a DEBIT
				{
					lblNBCRDB.Text = "(DB)";
					lblNBCRDB.ForeColor = Color.Red;
					lblNewBalanceVal.ForeColor = Color.Red;
				}
				else if (newBalance < 0)
				{
					lblNBCRDB.Text = "(CR)";
					lblNBCRDB.ForeColor = Color.Blue;
					lblNewBalanceVal.ForeColor = Color.Blue;
				}
				else
				{
					lblNBCRDB.Text = "";
					lblNBCRDB.ForeColor =  Color.Blue;
					lblNewBalanceVal.ForeColor= Color.Blue;
				}


				if (currentBalance > 0 )		//balance is greater than ZERO so it is a DEBIT
				{
					lblCBCRDB.Text = "(DB)";
					lblCBCRDB.ForeColor = Color.Red;
					lblCurrentBalanceVal.ForeColor = Color.Red;
				}
				else if (currentBalance < 0)
				{
					lblCBCRDB.Text = "(CR)";
					lblCBCRDB.ForeColor = Color.Blue;
					lblCurrentBalanceVal.ForeColor = Color.Blue;
				}
				else
				{
					lblCBCRDB.Text = "";
					lblCBCRDB.ForeColor =  Color.Blue;
					lblCurrentBalanceVal.ForeColor= Color.Blue;
				}
			}
			catch (TortaraException ne) 
			{
				ne.CallStack.Push( CLASS_NAME, METHOD_NAME );
				throw ne;
			}
			catch (SqlException se1) 
			{
				throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, se1 ) );
			}
			catch (Exception e)
			{
				throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, e ) );
			}
		}

		public void CancelCharge()
		{
			string METHOD_NAME = "CancelCharge";
            try
            {
				// Resetting gridMode to 0 ends the pending grid operation before the charge
				// controls are cleared and locked.
				gridMode = 0;
				ClearAdditionalChargeFields();
			}
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se1)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, se1));
            }
            catch (Exception e)
            {
                throw (new TortaraException("", CLASS_NAME, METHOD_NAME, e));
            }
        }

		/// <summary>
		/// Applies the charge-entry controls to the selected grid row. If several rows are selected
		/// the loop keeps the last one, and with none selected nothing happens.
		/// </summary>
		public void EditCharge()
		{
			string METHOD_NAME = "EditCharge";
			try
			{
				int rows = grdCharges.DataRows.Count;
				Xceed.Grid.DataRow editRow = null;
				// This is the fallback amount used when the charge box is empty.
				string fixedAmount = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol + "0.00";

				for (int i = 0; i < rows; i++)
				{
					if (grdCharges.DataRows[i].IsSelected)
					{
						editRow = grdCharges.DataRows[i];
					}
				}
                if (editRow != null)
                {
					//Check and see if the textbox has the correct format.
					if (txtChargeAmount.Text != "")
					{
						// Text starting with '(' or the currency symbol is treated as already
						// formatted and is stripped to a plain number; anything else is taken as
						// typed.
						if ((txtChargeAmount.Text.StartsWith("(")) || (txtChargeAmount.Text.StartsWith(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol)))
						{
							fixedAmount = Tortara.Framework.Common.CommonMethods.RemoveCurrencyFormating(txtChargeAmount.Text).ToString();
						}
						else
						{
							fixedAmount = txtChargeAmount.Text;
						}
					}

					string oldStringVal = Tortara.Framework.Common.CommonMethods.RemoveCurrencyFormating(editRow.Cells[3].Value.ToString()).ToString();
					double oldVal = Convert.ToDouble(oldStringVal);
					string newStringVal = Tortara.Framework.Common.CommonMethods.RemoveCurrencyFormating(fixedAmount).ToString();
					double newVal = Convert.ToDouble(newStringVal);

					// When credits are not allowed, a negative amount shows a message and returns
					// before the row is touched, which leaves the entry controls active.
					if (!AllowCredits)
					{
						if (newVal < 0)
						{
							System.Windows.Forms.MessageBox.Show("Preferences do not alow you to enter credits for patients.");
							return;
						}
					}

					// Update the Dosing Record amount charged value.
					editRow.BeginEdit();
					// Column 0 stores the charge type's value and column 2 its display text.
					// Column 3 gets the amount formatted back to currency, so CalculateNewBalance
					// parses it with the same rules as the other rows.
					editRow.Cells[0].Value = cboChargeType.SelectedValue.ToString();
					editRow.Cells[2].Value = cboChargeType.Text;
					editRow.Cells[3].Value = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(Convert.ToDouble(fixedAmount));
					editRow.EndEdit();

					// The balance is recomputed after EndEdit so that the edited column 3 is
					// included.
					CalculateNewBalance();

					ClearAdditionalChargeFields();

					// After a successful edit, the delete and save buttons and the grid are
					// re-enabled and the form is marked dirty.
					tsbtnDelete.Enabled = true;
					btnSave.Enabled = true;
                    btnSaveReceipt.Enabled = true;
                    grdCharges.Enabled = true;
					isDirty = true;
					CalculateRecommendedPayment();
					setCRDB();
				}
			}
			catch (TortaraException ne) 
			{
				ne.CallStack.Push( CLASS_NAME, METHOD_NAME );
				throw ne;
			}
			catch (SqlException se1) 
			{
				throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, se1 ) );
			}
			catch (Exception e)
			{
				throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, e ) );
			}
		}

		/// <summary>
		/// Returns the charge area to its idle state. The amount and type controls are cleared and
		/// locked along with their enter and cancel buttons, and the add and edit buttons become
		/// available; ActivateAdditionalChargeFields sets the opposite states.
		/// </summary>
		public void ClearAdditionalChargeFields()
		{
			string METHOD_NAME = "ClearAdditionalChargeFields";
			try
			{
				txtChargeAmount.Text = "";

				cboChargeType.SelectedIndex = -1;
				txtChargeAmount.Enabled = false;
				cboChargeType.Enabled = false;
				btnEnterCharge.Enabled = false;
				tsbtnEnter.Enabled = false;
				btnCancel.Enabled = false;
				tsbtnCancel.Enabled = false;

				btnAddCharge.Enabled = true;
				tsbtnAdd.Enabled = true;
				btnEditCharge.Enabled = true;
				tsbtnEdit.Enabled = true;
			}
			catch (TortaraException ne) 
			{
				ne.CallStack.Push( CLASS_NAME, METHOD_NAME );
				throw ne;
			}
			catch (SqlException se1) 
			{
				throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, se1 ) );
			}
			catch (Exception e)
			{
				throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, e ) );
			}
		}

		/// <summary>
		/// Puts the charge area into entry mode by clearing the amount, unlocking the amount, type,
		/// enter and cancel controls, and locking add and edit. Unlike ClearAdditionalChargeFields,
		/// it keeps the charge type selection.
		/// </summary>
		public void ActivateAdditionalChargeFields()
		{
			string METHOD_NAME = "ClearAdditionalChargeFields";
			try
			{
				txtChargeAmount.Text = "";
				txtChargeAmount.Enabled = true;
				cboChargeType.Enabled = true;
				btnEnterCharge.Enabled = true;
				tsbtnEnter.Enabled = true;
				btnCancel.Enabled = true;
				tsbtnCancel.Enabled = true;

				btnAddCharge.Enabled = false;
				tsbtnAdd.Enabled = false;
				btnEditCharge.Enabled = false;
				tsbtnEdit.Enabled = false;
			}
			catch (TortaraException ne) 
			{
				ne.CallStack.Push( CLASS_NAME, METHOD_NAME );
				throw ne;
			}
			catch (SqlException se1) 
			{
				throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, se1 ) );
			}
			catch (Exception e)
			{
				throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, e ) );
			}
		}

		/// <summary>
		/// Reloads the patient only when the patient, payment-info or dose-info refresh flag is
		/// set. Otherwise it only runs the base refresh and resets focus, the accept button and
		/// security.
		/// </summary>
		public override void RefreshScreen() 
		{
            string METHOD_NAME = "RefreshScreen";
            try 
			{			
				if (NeedsPatientRefresh || NeedsPaymentInfoRefresh || NeedsDoseInfoRefresh)
				{
					isRefreshing = true;

					// The labels are cleared and unbound before the current patient's data is
					// retrieved and loaded.
					ClearLabelsAndUnbind();

					if (MainSDIForm.CurrentPatientID != 0)
					{
						PatientID = MainSDIForm.CurrentPatientID;
						EnableControls();

						ClearLabels();
						// The balance type is reset to the first entry before the data is
						// retrieved and loaded.
						cboBalanceType.SelectedIndex = 0;

						// payment is assigned here, before LoadData and the later setup steps run.
						payment = RetrieveData();

						LoadData();
						
						// Flags are shown only when the form is not in its initial load.
						if (!isLoading)
						{
							_showFlags = true;
							showFlags();
						}
						
						InitFields ();	
						LoadListsAndCombos();

						// The dose-receipt box is checked only when both auto-check and dose
						// receipts are enabled.
						if (autoCheckDoseReceipt && useDoseReceipts) 
						{
							chkGiveDoseReceipt.Checked = true;
						}
						
						// Clearing the flags and isDirty here means the freshly loaded data does
						// not count as an unsaved change.
						NeedsPatientRefresh = false;
						NeedsPaymentInfoRefresh = false;
						NeedsDoseInfoRefresh = false;
						isDirty = false;

						// An inactive patient is still loaded and displayed, but the controls are
						// then locked.
						if (MainSDIForm.isInactive)
						{
							DisableControls();
						}
					}
					else
					{
						// With no current patient the screen is cleared and locked, including the
						// balance type selector, which DisableControls does not touch.
						PatientID = 0;
						DisableControls();
						ClearLabels();
						cboBalanceType.Enabled = false;
					}
				}

				// The refresh flags are cleared both before and after base.RefreshScreen, so they
				// end false whatever the base call sets; NeedsInventoryRefresh is cleared as well.
				NeedsPatientRefresh = false;
				NeedsPaymentInfoRefresh = false;
				NeedsDoseInfoRefresh = false;

				base.RefreshScreen();

				NeedsDoseInfoRefresh = false;
				NeedsInventoryRefresh = false;
				NeedsPatientRefresh = false;
				NeedsPaymentInfoRefresh = false;
				isRefreshing = false;
			
				txtPaymentAmount.Focus();
				// Making btnSave the main form's AcceptButton lets the Enter key trigger Save
				// while the cursor is in the payment amount box.
				MainSDIForm.AcceptButton = btnSave;

				SetSecurity();
				MapButtonsForUpsell(this);
			}
			catch (TortaraException ne) 
			{
                ne.CallStack.Push( CLASS_NAME, METHOD_NAME );
                throw ne;
			}
			catch (SqlException se1) 
			{
                throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, se1 ) );
			}
			catch (Exception e)
			{
                throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, e ) );
			}
		}

		/// <summary>
		/// Blanks the display labels and resets the entry fields to their defaults: the payment
		/// method goes back to defaultPaymentMethod and the dose receipt box to the auto-check
		/// setting. Data bindings are left in place.
		/// </summary>
		private void ClearLabels()
		{
			string METHOD_NAME = "ClearLabels";
			try
			{
				lblPaymentTypeVal.Text = "";
				lblCurrentBalanceVal.Text = "";
				lblNewBalanceVal.Text = "";
				lblCurrentPhaseVal.Text = "";
				lblLastPaymentVal.Text = "";
				lblLastPaymentDateVal.Text = "";
                lblReturnDateVal.Text = "";
				lblChargeOptionVal.Text = "";
				lblChargeAmountVal.Text = "";
				lblChargeDayVal.Text = "";
				lblRecommendedPaymentVal.Text = "";
				lblBalanceCurrentVal.Text = "";
				lblLastDoseReceiptVal.Text = "";
				lblDrugTypeVal.Text = "";
				lblDoseTypeVal.Text = "";
				txtDosesCovered.Text = "";
				txtPaymentMethodInfo.Text = "";
				cboFlag.SelectedIndex = -1;
				txtFlagNotes.Text = "";
				cboSeverity.SelectedIndex = -1;
				cboPaymentMethod.SelectedValue = defaultPaymentMethod;
				chkGiveDoseReceipt.Checked = autoCheckDoseReceipt;
			}
			catch (TortaraException ne) 
			{
				ne.CallStack.Push( CLASS_NAME, METHOD_NAME );
				throw ne;
			}
			catch (SqlException se1) 
			{
				throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, se1 ) );
			}
			catch (Exception e)
			{
				throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, e ) );
			}
		}

		/// <summary>
		/// Blanks the same display labels as ClearLabels, plus the DB/CR markers, and removes each
		/// label's data bindings; the text boxes and combos are not touched.
		/// </summary>
		private void ClearLabelsAndUnbind()
		{
			string METHOD_NAME = "ClearLabelsAndUnbind";
			try
			{
				lblPaymentTypeVal.Text = "";
				lblPaymentTypeVal.DataBindings.Clear();
				lblCurrentBalanceVal.Text = "";
				lblCurrentBalanceVal.DataBindings.Clear();
				lblNewBalanceVal.Text = "";
				lblNewBalanceVal.DataBindings.Clear();
				lblCurrentPhaseVal.Text = "";
				lblCurrentPhaseVal.DataBindings.Clear();
				lblLastPaymentVal.Text = "";
				lblLastPaymentVal.DataBindings.Clear();
				lblLastPaymentDateVal.Text = "";
				lblLastPaymentDateVal.DataBindings.Clear();
				lblReturnDateVal.Text = "";
				lblReturnDateVal.DataBindings.Clear();
				lblChargeOptionVal.Text = "";
				lblChargeOptionVal.DataBindings.Clear();
				lblChargeAmountVal.Text = "";
				lblChargeAmountVal.DataBindings.Clear();
				lblChargeDayVal.Text = "";
				lblChargeDayVal.DataBindings.Clear();
				lblRecommendedPaymentVal.Text = "";
				lblRecommendedPaymentVal.DataBindings.Clear();
				lblBalanceCurrentVal.Text = "";
				lblBalanceCurrentVal.DataBindings.Clear();
				lblLastDoseReceiptVal.Text = "";
				lblLastDoseReceiptVal.DataBindings.Clear();
				lblCBCRDB.Text = "";
				lblNBCRDB.Text = "";
			}
			catch (TortaraException ne) 
			{
				ne.CallStack.Push( CLASS_NAME, METHOD_NAME );
				throw ne;
			}
			catch (SqlException se1) 
			{
				throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, se1 ) );
			}
			catch (Exception e)
			{
				throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, e ) );
			}
		}

		
		/// <summary>
		/// Validates and saves the payment and charges, and can print a receipt. A stop-check-in
		/// flag or a declined large-payment prompt returns before anything is saved. A declined
		/// maximum-balance prompt skips the save but lets the method continue with savingAllowed
		/// false. In that case saveQuickFlag still runs, while the receipt, form reset, change
		/// notification and popup close are skipped.
		/// </summary>
		private void CallSave(bool printReciept)
		{
			string METHOD_NAME = "CallSave";
			try
			{
				bool savingAllowed = true;
				string strVal = "";
				double newBal;
				double amount = 0;
				double maxAmount = 0;

				if (!string.IsNullOrWhiteSpace(txtPaymentAmount.Text))
				{
					// An empty payment box counts as 0; otherwise the first currency-symbol
					// character is stripped before parsing.
					amount = Convert.ToDouble(txtPaymentAmount.Text.TrimStart(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray(0, 1)));
				}
				
				//get Large Amount Warning message
				maxAmount = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetDoublePreference( "PaymentWarningAmount" );
                //------stop checkin if patient has has a flag which prevents him from checking in-----------		
                if (Solsalio.Common.Common.HasStopCheckInFlag(FlagMessages) && chkGiveDoseReceipt.Checked && chkGiveDoseReceipt.Visible)
                {

                        // The stop-check-in flag blocks the save only when the dose receipt box is
                        // both checked and visible; unchecking the box allows a payment-only save.
                        MessageBox.Show("This patient has one or more flags that prevent them from being checked in." + Environment.NewLine + "If you need to enter a payment please uncheck the 'Give Dose Receipt check box.'"
							+ Environment.NewLine + "Then save the payment again. ", "Unable to Check in.");
                        return;
               }
				//First check the payment amount to see if it is more than the Large payment warning amount
				if (maxAmount < amount && maxAmount != 0)
				{
					// A threshold of 0 turns this warning off. Example: a threshold of 500 and a
					// payment of 650 give a message saying the payment exceeds the threshold by
					// 150.
					DialogResult result = MessageBox.Show("Payment exceeds large payment threshold by $" + (System.Math.Round((amount - maxAmount), 2)).ToString() + ".\nWould you like to save this payment anyway?", "Unusually Large Payment", MessageBoxButtons.YesNo);

					if (result == DialogResult.No )
					{
						return;
					}
				}

				//trim the new balance of the currency formatting so it can be checked and stored in the database
				//First check if the balance is negative.

				if (lblNewBalanceVal.Text.StartsWith("("))
				{
					// The balance is read back from the label that CalculateNewBalance formatted,
					// so the parenthesized form is turned negative here: "($12.50)" becomes
					// −12.50.
					strVal = lblNewBalanceVal.Text.TrimStart(("(" + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol).ToCharArray(0, 2));
					strVal = strVal.TrimEnd(")".ToCharArray());
					newBal = -1 * Convert.ToDouble(strVal);
				}
				else
				{
					strVal = lblNewBalanceVal.Text.TrimStart(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray(0, 1));
					newBal = Convert.ToDouble(strVal);
				}

				// With OverrideBalanceLocking, the patient's own MaxBalanceAllowed applies, and it
				// is checked only when LockBalancesOverMax is set. Otherwise the form-level
				// maxBalance applies when lockOverdue is set. In both cases only balance type 1 is
				// checked, and other types save without a prompt.
				if (paymentInfo.OverrideBalanceLocking)
				{
					if (paymentInfo.LockBalancesOverMax)
					{
						if ((newBal > paymentInfo.MaxBalanceAllowed) && (Convert.ToInt32(cboBalanceType.SelectedValue) == 1))
						{
							if (MessageBox.Show("This patient's new balance will be greater than the maximum balance that the patient is allowed to carry.\nThis patient will not be able to dose at the dosing window.\nDo you still want to save this payment and/or charges?","Maximum Balance Alert!", MessageBoxButtons.YesNo) == DialogResult.Yes)
							{
								SaveData();
								isDirty = false;
								DisableControls();
								savingAllowed = true;
							}
							else
							{
								// Declining leaves the data unsaved and the controls enabled.
								savingAllowed = false;
							}
						}
						else
						{
							SaveData();
							isDirty = false;
							DisableControls();
						}
					}
					else
					{
						SaveData();
						isDirty = false;
						DisableControls();
					}
				}
				else if (newBal > maxBalance && (Convert.ToInt32(cboBalanceType.SelectedValue) == 1) && lockOverdue)
				{
					if (MessageBox.Show("This patient's new balance will be greater than the maximum balance that the patient is allowed to carry.\nThis patient will not be able to dose at the dosing window.\nDo you still want to save this payment and/or charges?","Maximum Balance Alert!", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						SaveData();
						isDirty = false;
						DisableControls();
						savingAllowed = true;
					}
					else
					{
						savingAllowed = false;
					}
				}
				else
				{
					SaveData();
					isDirty = false;
					DisableControls();
				}

				saveQuickFlag();

				if (printReciept == true) 
				{
                    if (savingAllowed)
                    { 
                        PrintPaymentReceipt();
                    }
                }
				
				if (savingAllowed) 
				{
					ClearForm();
					if (clearPatientAfterSave)
					{
						// Setting the main form's patient to 0 clears the current patient and
						// moves focus to the patient search; NeedsPaymentInfoRefresh is reset
						// afterwards.
						MainSDIForm.SetPatient(0);
                        MainSDIForm.cboPatientSearch.Focus();
                        NeedsPaymentInfoRefresh = false;
					}
					

					// The main form is notified only after a successful save.
					MainSDIForm.OnPaymentInfoChanged();

					isDirty = false;
				}
				//used to close a popup window
                if ( this.ParentForm.GetType() == typeof( PopupDialog ) ) 
				{
                    if ( savingAllowed )
                    {
                        // When hosted in a popup dialog, the form closes itself after a successful
                        // save.
                        this.CloseForm();
                    }
                }
			}
			catch (TortaraException ne) 
			{
				ne.CallStack.Push( CLASS_NAME, METHOD_NAME );
				throw ne;
			}
			catch (SqlException se1) 
			{
				throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, se1 ) );
			}
			catch (Exception e)
			{
				throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, e ) );
			}
		}

		/// <summary>
		/// Locks the toolbars, information frames and save buttons. This runs after a save, when
		/// there is no patient, and for an inactive patient; RefreshScreen re-enables the controls
		/// through EnableControls when a patient is loaded.
		/// </summary>
		private void DisableControls()
		{
			string METHOD_NAME = "DisableControls";
			try
			{
				toolStrip1.Enabled = false;
                
				tsbtnAddEvent.Enabled = false;
                tsbtnShowFlags.Enabled = false;

				tsbtnUndo.Enabled = false;
                tsPaymentInfo.Enabled = false;
				tsReconcileBalances.Enabled = false;
				
				fraCurrentInformation.Enabled = false;
				fraPayments.Enabled = false;
				fraDosingFlag.Enabled = false;

				btnSave.Enabled = false;
                btnSaveReceipt.Enabled = false;
				pnlSave.Enabled = false;
			}
			catch (TortaraException ne) 
			{
				ne.CallStack.Push( CLASS_NAME, METHOD_NAME );
				throw ne;
			}
			catch (SqlException se1) 
			{
				throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, se1 ) );
			}
			catch (Exception e)
			{
				throw ( new TortaraException( "", CLASS_NAME, METHOD_NAME, e ) );
			}
		}

	}
}
