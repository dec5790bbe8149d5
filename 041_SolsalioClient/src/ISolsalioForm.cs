namespace Solsalio.Client
{
    /// <summary>
    /// A Solsalio screen in the main window's workspace. MainForm hands it the current patient
    /// and, by the aware flags, tells it which changes (patient, dose, inventory, payment) it
    /// refreshes on.
    /// </summary>
    public interface ISolsalioForm
    {
        int PatientID { get; set; }

        bool IsPatientAware { get; }

        bool IsDoseInfoAware { get; }

        bool IsInventoryAware { get; }

        bool IsPaymentInfoAware { get; }
    }
}
