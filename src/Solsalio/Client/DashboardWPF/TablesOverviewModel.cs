namespace Solsalio.Client.DashboardWPF
{
    /// <summary>
    /// The dashboard item that shows the tables overview; ContainerTemplateSelector gives it the
    /// TablesOverviewTemplate.
    /// </summary>
    public class TablesOverviewModel
    {
    }
}
