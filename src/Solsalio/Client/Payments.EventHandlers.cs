/*
 * Event handlers for the Payments form. Every handler runs its work inside the same try/catch
 * pattern: a TortaraException gets this class and method added to its call stack, and a
 * SqlException or any other exception is wrapped in a new TortaraException. Either way the result
 * goes to Error.Show, so the event returns normally. Charge editing is a small state machine on
 * gridMode. The Add and Edit buttons set the mode and lock the grid, save and delete controls.
 * Enter dispatches to AddCharge or EditCharge by mode, and Cancel unlocks the controls. Typing a
 * payment amount recalculates the balance and doses covered, and a change to doses covered
 * recalculates the discount. The eligibility check chains three web calls and blocks on each one.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Threading.Tasks;

using Microsoft.Data.SqlClient;
using Xceed.Grid;
using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Shared;
using Xceed.Grid.Data;
using Xceed.Grid.Interfaces;
using Solsalio.Integration;

namespace Solsalio.Client
{
	public partial class Payments : MethCenteredSDIChildDoc, ISolsalioForm
	{

		// EventHandlers


		#region
		private void btnShowFlags_Click(object sender, System.EventArgs e)
		{
			// This literal is the name recorded in the call stack and in wrapped exceptions, so it
			// must be renamed along with the method.
			String methodName = "btnShowFlags_Click";

			try
			{
				// The three calls run in this order, and an exception in any of them skips the
				// rest and goes to the catches below.
				RetrieveData();
				LoadData();
				showFlags();
			}
			catch (TortaraException ne)
			{
				// The existing exception is rethrown to the user unchanged apart from this added
				// frame, so its original message and inner details are kept.
				ne.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(ne);
			}
			catch (SqlException sqlExceptionObj)
			{
				// SqlException has to be caught before the general Exception clause, or this more
				// specific clause would never be reached.
				Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlExceptionObj));
			}
			catch (Exception exceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, exceptionObj));
			}
		}
		#endregion

#region 
/// Add text to txtFlagNotes if Index of cboFlag greater than zero.
		private void cboFlag_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			String methodName = "cboFlag_SelectedIndexChanged";

			try
			{
				// Index 0 clears the notes and any higher index copies the shown text into them.
				// An index of -1, meaning no selection, matches neither branch and leaves the
				// notes as they were.
				if (Convert.ToInt32(cboFlag.SelectedIndex) > 0)
					this.txtFlagNotes.Text = cboFlag.Text;
				else if (Convert.ToInt32(cboFlag.SelectedIndex) == 0)
					this.txtFlagNotes.Text = "";
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(ne);
			}
			catch (SqlException sqlExceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlExceptionObj));
			}
			catch (Exception exceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, exceptionObj));
			}
		}
		#endregion

#region
		private void txtDosesCovered_TextChanged(object sender, System.EventArgs e)
		{
			String methodName = "txtDosesCovered_TextChanged";

			try
			{			
              if (this.txtPaymentAmount.Text != "")
                    CalculateDiscountAmount((Convert.ToDouble(this.txtPaymentAmount.Text.
                                            TrimStart(System.Globalization.CultureInfo.CurrentCulture.
                                                   NumberFormat.CurrencySymbol.ToCharArray(0, 1)))));
               else 
                     CalculateDiscountAmount(0.0);
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(ne);
			}
			catch (SqlException SqlExceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, SqlExceptionObj));
			}
			catch (Exception ExceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, ExceptionObj));
			}
		}
		#endregion

#region
		private void cboBalanceType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			String methodName = "cboBalanceType_SelectedIndexChanged";

			try
			{
				// The balance type is changed first, then focus moves to the payment box so the
				// user can type the amount straight away.
				ChangeBalanceType();
				this.txtPaymentAmount.Focus();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(ne);
			}
			catch (SqlException SqlExceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, SqlExceptionObj));
			}
			catch (Exception ExceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, ExceptionObj));
			}
		}
		#endregion

#region 
		private void cboChargeType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			String methodName = "cboChargeType_SelectedIndexChanged";

			try
			{
				// The charge amount is recomputed for the newly chosen charge type.
				this.SetAdditionalChargeAmount();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(ne);
			}
			catch (SqlException SqlExceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, SqlExceptionObj));
			}
			catch (Exception ExceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, ExceptionObj));
			}
		}
		#endregion

		#region 
		private void btnUndo_Click(object sender, System.EventArgs e)
		{
			String methodName = "btnUndo_Click"; 

			try
			{
				 // The dialog arguments are strings: the patient ID and the selected balance type
				 // ID. A null SelectedValue converts to 0, because Convert.ToInt32 returns 0 for
				 // null.
				 MainSDIForm.ShowDialogDoc("Solsalio.Client.UndoPayment", "Undo Accounting Transaction",
					 132, false, 0, 0, new String[]{this.PatientID.ToString(), Convert.ToInt32(this.cboBalanceType.SelectedValue).ToString()});		
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(ne);
			}
			catch (SqlException sqlExceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlExceptionObj));
			}
			catch (Exception exceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, exceptionObj));
			}
		}
		#endregion

#region 
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			String methodName = "btnSave_Click()";

			try
			{
				this.CallSave(false);
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(ne);
			}
			catch (SqlException sqlExceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlExceptionObj));
			}
			catch (Exception exceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, exceptionObj));
			}

		}
		#endregion

		#region 
		private void btnAddCharge_Click(object sender, System.EventArgs e)
		{
			String methodName = "btnAddCharge_Click";

			try
			{
				// Add mode activates the charge fields, and Enter then calls AddCharge. The grid
				// and the save and delete buttons stay disabled until Enter or Cancel ends the
				// edit.
				this.ActivateAdditionalChargeFields();
				this.gridMode = (int)gridModes.add;
				this.grdCharges.Enabled = false;
				// The amount box is filled in for whatever charge type is already selected.
				this.SetAdditionalChargeAmount();
				this.btnSave.Enabled = false;
				this.btnSaveReceipt.Enabled = false;
				this.tsbtnDelete.Enabled = false;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(ne);
			}
			catch (SqlException sqlExceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlExceptionObj));
			}
			catch (Exception exceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, exceptionObj));
			}
		}
		#endregion
	
		#region 
		private void btnEditCharge_Click(object sender, System.EventArgs e)
		{
			String methodName = "btnEditCharge_Click";

			try
			{
				// The grid is disabled even when the loop below finds no selected row.
				this.grdCharges.Enabled = false;

				int rows = grdCharges.DataRows.Count;


				Xceed.Grid.DataRow  selectedRow = null;
				
				// If several rows are selected, the last one wins. If none are selected,
				// selectedRow stays null and the fields are not activated.
				for(int row = 0; row < rows; row++)
				{

                    if (grdCharges.DataRows[row].IsSelected)

                        selectedRow = grdCharges.DataRows[row];
				
				}
								
				if (selectedRow != null)
				{
					this.ActivateAdditionalChargeFields();
					// Cells[3] holds the amount and Cells[0] the charge type ID. Setting
					// SelectedValue can raise the charge type handler, which calls
					// SetAdditionalChargeAmount and may replace the amount. The second identical
					// assignment below restores the row's own amount.
					this.txtChargeAmount.Text = ((CellRow)selectedRow).Cells[3].Value.ToString();
					this.cboChargeType.SelectedValue = Convert.ToInt32(((CellRow)selectedRow).Cells[0].Value);
					this.txtChargeAmount.Text = ((CellRow)selectedRow).Cells[3].Value.ToString();
					this.gridMode = (int)gridModes.edit;
					this.btnSave.Enabled = false;
					this.btnSaveReceipt.Enabled = false;
					this.tsbtnDelete.Enabled = false;
				}

                // The form is marked dirty whether or not a row was found.
                this.isDirty = true;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(ne);
			}
			catch (SqlException sqlExceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlExceptionObj));
			}
			catch (Exception exceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, exceptionObj));
			}
		}
		#endregion

#region
		private void btnEnterCharge_Click(object sender, System.EventArgs e)
		{
			String methodName = "btnEnterCharge_Click";

			try
			{

				// In mode none, pressing Enter does nothing.
				if (this.gridMode == (int)gridModes.add)
				{
					this.AddCharge();
				} 
				else if (this.gridMode == (int)gridModes.edit)
				{
					this.EditCharge();
				}
			}

			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(ne);
			}
			catch (SqlException SqlExceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, SqlExceptionObj));
			}
			catch (Exception ExceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, ExceptionObj));
			}
		}
		#endregion
	
		#region 
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			String methodName = "btnCancel_Click";

			try
			{
				// These controls are the ones that Add and Edit disabled. Re-enabling them returns
				// the form to normal saving.
				this.CancelCharge();
				this.btnSave.Enabled = true;
				this.btnSaveReceipt.Enabled = true;
				this.grdCharges.Enabled = true;
				this.tsbtnDelete.Enabled = true;
			}

			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(ne);
			}
			catch (SqlException sqlExceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlExceptionObj));
			}
			catch (Exception exceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, exceptionObj));
			}
		}
		#endregion

		#region
/// <remarks> 
/// Calculates the new balance whenever the payment text box has changed.
/// </remarks>
		private void txtPaymentAmount_TextChanged(object sender, System.EventArgs e)
		{
			String methodName = "txtPaymentAmount_TextChanged";

			try
			{
				// newBalance is zeroed and CalculateNewBalance runs before any parsing, so it
				// still runs when the box is emptied or holds only ".".
				double paymentAmount = 0.0;
				this.newBalance = 0.0;
				this.CalculateNewBalance();
                
				if (this.txtPaymentAmount.Text != "" && this.txtPaymentAmount.Text != ".")
				{
					paymentAmount = Convert.ToDouble(this.txtPaymentAmount.Text.
						            TrimStart(System.Globalization.CultureInfo.CurrentCulture.
							        NumberFormat.CurrencySymbol.ToCharArray(0, 1)));

					this.CalculateDosesCovered(paymentAmount);
			
					// Only an amount that parsed marks the form dirty.
					this.isDirty = true;
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(ne);
			}
			catch (SqlException SqlExceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, SqlExceptionObj));
			}
			catch (Exception ExceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, ExceptionObj));
			}
		}

		#endregion

#region 
		private void tsbtnCheckEligibility_Click(object sender, System.EventArgs e)
		{
			// The name comes from reflection, so it stays correct if the method is renamed.
			String methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
			try
			{
				// The button is disabled to stop repeat clicks while the calls run. The finally
				// block re-enables it on every exit path, including the returns and the catches.
				tsbtnCheckEligibility.Enabled = false;
				// Task.Run moves each await onto the thread pool, and .Result blocks the UI thread
				// until it finishes. That avoids resuming on the blocked UI context. Failures
				// arrive wrapped in AggregateException and land in the general catch.
				BillingEpisode billingEpisode = Task.Run(async () =>
					{
						return await BillingEpisodeWrapper.GetCurrentPrimaryBillingEpisode(MainSDIForm.Server, PatientID);
					}).Result;

				// A null episode means the patient has no current primary billing episode, and the
				// else branch tells the user so.
				if (billingEpisode != null)
				{
					BillingPayer payer = Task.Run(async () =>
						{
							return await BillingPayerWrapper.GetPayer(MainSDIForm.Server, billingEpisode.PayerId);
						}).Result;

					// An inquiry is sent only for a payer whose validation level is Advanced. Any
					// other level shows a setup message.
					if (payer.ValidationLevel == PayerValidationLevels.Advanced)
					{
						// The payer also needs a receiver format before the inquiry is sent.
						if (payer.ReceiverFormatNaturalId.HasValue)
						{
							var eligibilityCheckRequestId = Task.Run(async () =>
							{
								return await BillingEligibilityWrapper.SendEligibiltyInquiry(MainSDIForm.Server, PatientID, ((App)MainSDIForm.appObject).UserID);
							}).Result;

							// The reply is asynchronous, so the user is told to watch the Messages
							// pane rather than waiting here.
							MessageBox.Show("An eligibility check request has been sent. A notification will appear in the Messages pane when a response is received.", "Eligibility Check Request Sent", System.Windows.Forms.MessageBoxButtons.OK);	
						}
						else 
						{
							MessageBox.Show("The payer associated with this patient's current primary billing episode is not associated with a receiver format. Please edit the payer and try again.", "Billing Setup Required", System.Windows.Forms.MessageBoxButtons.OK);
						}
					} 
					else 
					{
						MessageBox.Show("This patient's current primary billing episode is not associated with an advanced payer. Please change the billing episode and try again.", "Billing Setup Required", System.Windows.Forms.MessageBoxButtons.OK);
					}
				}
				else 
				{
					MessageBox.Show("This patient does not have a current primary billing episode. Please add a billing episode and try again.", "Billing Setup Required", System.Windows.Forms.MessageBoxButtons.OK);
				}
				
				return;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(ne);
				return;
			}
			catch (SqlException SqlExceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, SqlExceptionObj));
				return;
			}
			catch (Exception ExceptionObj)
			{
				Error.Show(new TortaraException("", CLASS_NAME, methodName, ExceptionObj));
				return;
			}
			finally
			{
				tsbtnCheckEligibility.Enabled = true;
			}
		}
#endregion
		/// <summary>
		/// These are the charge editing modes, kept in gridMode as int. The value none is 0, the
		/// default, and in that mode Enter has no effect.
		/// </summary>
		enum gridModes
		{
			none,
			add,
			edit
		};
	}
}
