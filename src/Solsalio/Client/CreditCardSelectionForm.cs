/*
 * Lists the payment profiles whose method type matches a given id, each stored as a
 * DictionaryEntry of profile id and card number. OK copies the chosen entry into
 * SelectedPaymentProfile and closes the form, while Cancel only closes it. Callers read
 * SelectedPaymentProfile once the dialog returns. Exceptions in either handler are passed to
 * Error.Show rather than rethrown.
 */
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Solsalio.Client
{
    public partial class CreditCardSelectionForm : Form
    {
        private const String CLASS_NAME = "CreditCardSelectionForm";
        public DictionaryEntry SelectedPaymentProfile { get; set; }

        public CreditCardSelectionForm(List<PaymentProfile> paymentProfiles, int paymentMethodId)
        {
            InitializeComponent();
            // The list shows each entry's Value (the card number), while its Key keeps the profile
            // id.
            lstCards.DisplayMember = "Value";
            foreach (Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing.PaymentProfile pp in paymentProfiles)
            {
                // If no profile matches paymentMethodId, the list stays empty.
                if (pp.PaymentMethodTypeID == paymentMethodId)
                    lstCards.Items.Add(new DictionaryEntry(pp.PaymentProfileID, ((PaymentProfile)pp).CreditCard.CardNumber));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnOK_Click";
            try
            {
                // With no selection, SelectedItem is null and this unboxing throws, which lands in
                // the general catch below.
                long key = (long)((DictionaryEntry)lstCards.SelectedItem).Key;
                string value = (string)((DictionaryEntry)lstCards.SelectedItem).Value;
                // Until OK succeeds, SelectedPaymentProfile keeps its default value with a null
                // Key.
                SelectedPaymentProfile = new DictionaryEntry(key, value);
                Close();
            }
            catch (TortaraException exc)
            {
                // Adds this frame to the exception's call stack before it is shown.
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
            catch (Exception exc)
            {
                // Other exceptions are wrapped with the class and method names so Error.Show
                // always receives a TortaraException.
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnCancel_Click";
            try
            {
                Close();
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
            }
        }
    }
}
