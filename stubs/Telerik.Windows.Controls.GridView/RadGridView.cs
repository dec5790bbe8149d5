// Stand-in for the Telerik WPF grid (no registry serves it), written from the project's callers
// (Solsalio.Client ThirdPartyDrugDoseMappings.xaml: a grid under the vendor's XAML namespace whose ItemsSource
// is set to a list). WPF's own DataGrid does the work: it makes a column of each property.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls
{
    public class RadGridView : System.Windows.Controls.DataGrid
    {
    }
}
