using Tortara.Framework.Forms;

namespace Solsalio.Client
{
    /// <summary>
    /// File Export (menu mnuExport). The export file is the one the billing export dialog writes
    /// (export_retrieve_p, format chosen in the dialog); this opens that dialog on the main form's
    /// server, as mnuBillingExport does.
    /// </summary>
    internal class AATODBillingExport
    {
        private SdiForm MainSDIForm;

        public AATODBillingExport(SdiForm mainSDIForm)
        {
            MainSDIForm = mainSDIForm;
        }

        public void ShowDialog()
        {
            new BillingExport(MainSDIForm).Display(MainSDIForm.Server);
        }
    }
}
