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

        bool IsPatientAware { get; set; }

        bool IsDoseInfoAware { get; set; }

        bool IsInventoryAware { get; set; }

        bool IsPaymentInfoAware { get; set; }

        bool NeedsPatientRefresh { get; set; }

        bool NeedsDoseInfoRefresh { get; set; }

        bool NeedsInventoryRefresh { get; set; }

        bool NeedsPaymentInfoRefresh { get; set; }

        void Display(params string[] arguments);
    }
}
