/*
 * Picks a WPF data template by item type: a TablesOverviewModel gets the "TablesOverviewTemplate"
 * resource, and every other item gets "DefaultTemplate".
 */
using System.Windows;
using System.Windows.Controls;

namespace Solsalio.Client.DashboardWPF
{
    public class ContainerTemplateSelector : DataTemplateSelector
        {
            public override DataTemplate SelectTemplate(object item, DependencyObject container)
            {
                // FindResource searches this element, its ancestors and application resources, and
                // throws when the key is missing.
                FrameworkElement element = container as FrameworkElement;

                if (item is TablesOverviewModel)
                    return element.FindResource("TablesOverviewTemplate") as DataTemplate;

            return element.FindResource("DefaultTemplate") as DataTemplate;
            }
        }
    }
