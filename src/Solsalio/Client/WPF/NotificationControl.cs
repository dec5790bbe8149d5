using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Tortara.Framework.WebAPI.Shared.Classes.Notifications.SubscriptionNotifications;

namespace Solsalio.Client.WPF
{
    /// <summary>
    /// The WPF view NotificationWindowDocked hosts: the subscribed notifications that have hits,
    /// each with its name and description. A notification with a target (the page its check
    /// answered, NotificationTarget) shows its name as a link that opens that page in a web view
    /// tab, as the links side bar opens a link.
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
                TextBlock name = new TextBlock { FontWeight = FontWeights.Bold, Margin = new Thickness(0, 6, 0, 0) };
                if (string.IsNullOrEmpty(notification.NotificationTarget))
                    name.Text = notification.Name;
                else
                {
                    Hyperlink link = new Hyperlink(new Run(notification.Name)) { Tag = notification };
                    link.Click += Link_Click;
                    name.Inlines.Add(link);
                }
                list.Children.Add(name);
                list.Children.Add(new TextBlock { Text = notification.Description, TextWrapping = TextWrapping.Wrap });
            }
            Content = new ScrollViewer { Content = list, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        }

        private void Link_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SubscriptionNotification notification = (SubscriptionNotification)((Hyperlink)sender).Tag;
                MainSDIForm.ShowDoc("Tortara.Framework.Forms.GenericWebView2Host", notification.Name, null, "0", false, new string[] { notification.NotificationTarget });
            }
            catch (System.Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", "NotificationControl", "Link_Click", ex));
            }
        }
    }
}
