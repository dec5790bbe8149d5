using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Tortara.Framework.WebAPI.Shared.Classes.Notifications.SubscriptionNotifications;

namespace Solsalio.Client.WPF
{
    /// <summary>
    /// The WPF view NotificationWindowDocked hosts: the subscribed notifications that have hits,
    /// each with its name and description.
    /// </summary>
    public class NotificationControl : UserControl
    {
        public MainForm MainSDIForm { get; private set; }

        public NotificationControl(MainForm mainForm, List<SubscriptionNotification> subscribedNotifications)
        {
            MainSDIForm = mainForm;

            StackPanel list = new StackPanel { Margin = new Thickness(8) };
            foreach (SubscriptionNotification notification in subscribedNotifications)
            {
                list.Children.Add(new TextBlock { Text = notification.Name, FontWeight = FontWeights.Bold, Margin = new Thickness(0, 6, 0, 0) });
                list.Children.Add(new TextBlock { Text = notification.Description, TextWrapping = TextWrapping.Wrap });
            }
            Content = new ScrollViewer { Content = list, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        }
    }
}
