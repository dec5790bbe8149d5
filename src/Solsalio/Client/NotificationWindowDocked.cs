using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared.Classes.Notifications.SubscriptionNotifications;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Solsalio.Client.WPF;

namespace Solsalio.Client
{
    public partial class NotificationWindowDocked : PriroNixChildDoc
    {
        private const string CLASS_NAME = "NotificationWindowDocked";
        /// <summary>
        /// Starts empty, so the view can still be built before a list has been passed in.
        /// </summary>
        List<SubscriptionNotification> _subscribedNotifications = new List<SubscriptionNotification>();
        NotificationControl NotificationDisplay;

        public NotificationWindowDocked()
        {
            InitializeComponent();
        } //end constructor

        /// <summary>
        /// Called when the child is docked to the SDIDock.
        /// Set the properties of the child here which constitute 
        /// the options to display it as docked
        /// </summary>
        /// <param name="arguments"></param>
        public override void Display(params object[] arguments)
        {
            string METHOD_NAME = "Display";
            try
            {
                // arguments[0] must be the MainForm. It is stored before the notification view is
                // built, because that view is constructed from it.
                MainSDIForm = (MainForm)arguments[0];//NEW v3.5.0
                // arguments[1] must be a List<SubscriptionNotification>, not just any sequence, or
                // the cast throws. Fewer than two arguments throws as well, and both cases reach
                // the caller wrapped.
                _subscribedNotifications = (List<SubscriptionNotification>)arguments[1];//NEW v3.5.0

                InitWPFNotifications();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        } //end Display

        /// <summary>
        /// Called when the child is docked to the SDIDock.
        /// Set the properties of the child here which constitute 
        /// the options to display it as docked
        /// </summary>
        /// <param name="arguments"></param>
        public override void Display(params string[] arguments)
        {
            string METHOD_NAME = "Display";
            try
            {                
                // Neither the form nor the list is set here. The view is built from whatever was
                // stored before: the empty list from construction, or values from an earlier
                // object-argument call.
                InitWPFNotifications();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        } //end Display

        private void InitWPFNotifications()
        {
            string METHOD_NAME = "InitWPFNotifications";
            try
            {
                // Each call replaces the hosted view with a new control, so calling Display again
                // rebuilds it from the current form and list.
                NotificationDisplay = new NotificationControl(MainSDIForm, _subscribedNotifications);
                elementHost1.Child = NotificationDisplay;
           
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        } //end method Init Notifications

        private void elementHost1_ChildChanged(object sender, System.Windows.Forms.Integration.ChildChangedEventArgs e)
        {

        }
    } //end class NotificationWindowDocked
} //end namespace Solsalio.Client
