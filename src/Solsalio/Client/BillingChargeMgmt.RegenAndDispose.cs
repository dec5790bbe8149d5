/*
 * Handles the Regenerate Selected button and tears down the charge management form. The click
 * handler first checks MainSDIForm.AllowChange for the current charge's NaturalId and then
 * ValidateCriteria. If both pass, it regenerates the selected charges, refreshes security and
 * writes an audit entry with code 4, and any exception is shown through Error.Show. Dispose
 * detaches event handlers and data bindings and clears Charges before the base class disposes.
 */
namespace Solsalio.Client ;

using System ;
using System.Windows.Forms ;
using Microsoft.Data.SqlClient ;
using Tortara.Framework.Common ;
using Tortara.Framework.ExceptionManagement ;

public partial class BillingChargeMgmt : MethCenteredSDIChildDoc, ISolsalioForm
{
    private void btnRegenSelected_Click(object sender, EventArgs e)
    {
        string methodName = nameof(btnRegenSelected_Click) ;
        try
        {
            // The && short-circuits, so ValidateCriteria runs only after AllowChange returns true.
            if (MainSDIForm.AllowChange(0, 0, 0, 0, 0, this.CurrentCharge.NaturalId, DateTime.Now, decimal.One, true, true) && ValidateCriteria())
            {
                // SetSecurity and AuditCharges run only if RegenerateSelected returns without
                // throwing, so a failed regeneration skips both.
                RegenerateSelected() ;
                SetSecurity() ;
                AuditCharges(4) ;
            }
        } catch (TortaraException ex)
        {
            // A TortaraException is not wrapped again; this method's frame is pushed onto its
            // existing call stack before display.
            ex.CallStack.Push(CLASS_NAME, methodName) ;
            Error.Show(ex) ;
        } catch (SqlException ex)
        {
            // SQL errors are wrapped with an empty message plus this class and method name, the
            // same as the general case below.
            Error.Show(new TortaraException("", CLASS_NAME, methodName, ex)) ;
        } catch (Exception ex)
        {
            Error.Show(new TortaraException("", CLASS_NAME, methodName, ex)) ;
        } finally
        {
            // Runs on success and failure alike, so the cursor is reset even after an error
            // dialog.
            this.Cursor = Cursors.Default ;
        }
    }

    protected override void Dispose(bool disposing)
    {
        try
        {
            // Removal with a new delegate instance works because delegates compare by target and
            // method, so this detaches the handler attached earlier.
            this.ntxtPayerResponsibility.Leave -= new System.EventHandler(this.ntxtPayerResponsibility_Leave) ;
            this.ntxtPatientResponsibility.Leave -= new System.EventHandler(this.ntxtPatientResponsibility_Leave) ;

            this.btnPatientSearch.Click -= new System.EventHandler(this.btnPatientSearch_Click) ;
            this.btnClose.Click -= new System.EventHandler(this.btnClose_Click) ;
            this.btnChargeStatus.Click -= new System.EventHandler(this.btnChargeStatus_Click) ;
            this.btnRegenAll.Click -= new System.EventHandler(this.btnRegenAll_Click) ;
            this.btnRegenSelected.Click -= new System.EventHandler(this.btnRegenSelected_Click) ;
            this.btnDeleteAll.Click -= new System.EventHandler(this.btnDeleteAll_Click) ;
            this.btnDeleteSelected.Click -= new System.EventHandler(this.btnDeleteSelected_Click) ;
            this.btnEdit.Click -= new System.EventHandler(this.btnEdit_Click) ;
            this.btnSave.Click -= new System.EventHandler(this.btnSave_Click) ;
            this.rbtnCategory.CheckedChanged -= new System.EventHandler(this.payerCatChanged) ;
            this.rbtnPayer.CheckedChanged -= new System.EventHandler(this.payerCatChanged) ;
            this.cboPayer.SelectedIndexChanged -= new System.EventHandler(this.cboPayer_SelectedIndexChanged) ;

            this.btnUnSelectAll.Click -= new System.EventHandler(this.btnUnselectAll_Click) ;
            this.btnViewExisting.Click -= new System.EventHandler(this.btnViewExisting_Click) ;
            this.btnClear.Click -= new System.EventHandler(this.btnClear_Click) ;
            this.btnGenerateNew.Click -= new System.EventHandler(this.btnGenerateNew_Click) ;
            this.btnSelectAll.Click -= new System.EventHandler(this.btnSelectAll_Click) ;

            this.dteToDate.BindableValueChanged -= new System.EventHandler(this.dteToDate_BindableValueChanged) ;
            this.dteFromDate.BindableValueChanged -= new System.EventHandler(this.dteFromDate_BindableValueChanged) ;
            this.clbServices.SelectedIndexChanged -= new System.EventHandler(this.Control_ValueChanged) ;

            this.cboPayer.SelectedIndexChanged -= new System.EventHandler(this.cboPayer_SelectedIndexChanged) ;
            this.cboPayer.SelectedIndexChanged -= new System.EventHandler(this.cboPayer_SelectedIndexChanged) ;

            if (this.CurrentBinding is not null)
            {
                // The handler is detached before DataSource is cleared, so any CurrentChanged
                // raised by the reset does not reach bs_CurrentChanged during teardown.
                this.CurrentBinding.CurrentChanged -= new System.EventHandler(this.bs_CurrentChanged) ;

                this.CurrentBinding.DataSource = null ;

                this.CurrentBinding = null ;
            }

            // The grid is unbound before Charges is cleared.
            this.grdMain.DataSource = null ;

            this.Charges.Clear() ;

            // Runs after the form's own cleanup, so the controls still exist while their handlers
            // are removed.
            base.Dispose(disposing) ;

            GC.Collect() ;
        }
        catch (Exception) { throw ; }
    }
}
