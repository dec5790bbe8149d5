/*
 * Models one client's place in the queue at a workstation, and a list type for sets of them.
 * QueueItem setters store the value and raise PropertyChanged, some with a literal property name
 * and some through CallerMemberName. Equals treats two items as the same entry when they hold the
 * same client ID at the same workstation. List lookups such as Contains, IndexOf and Remove on a
 * QueueItemCollection therefore match by that pair rather than by reference. Both types implement
 * Dispose through a virtual Dispose(bool) whose base version does no work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace Tortara.QueueView.Shared
{
    public class QueueItem : INotifyPropertyChanged, IDisposable
    {
        DateTime queue_date;
        string workstation_id;
        DateTime start_in_queue_time;
        DateTime start_at_window;
        int dosing_queue_status_id;
        string window_description;
        bool show_window_desc;
        bool show_queue_status;
        /// <summary>
        /// Starts as an empty Client, so Client is non-null unless a caller sets it to null. Equals
        /// returns false when either side's client is null.
        /// </summary>
        Client client = new Client();
        public QueueItem()
        {
             
        }

        /// <summary>
        /// The value is kept in dosing_queue_status_id. Setting Client.QueueStatus does not change
        /// it, and setting this does not change the client's.
        /// </summary>
        public int QueueStatus
        {
            get { return dosing_queue_status_id; }
            set
            {
                dosing_queue_status_id = value;
                OnPropertyChanged("QueueStatus");
            }
        }
        public Client Client
        {
            get { return client; }
            set
            {
                client = value;
                OnPropertyChanged();
            }
        }

        public  DateTime QueueDate
        {
            get { return queue_date; }
            set
            {
                queue_date = value;
                OnPropertyChanged();
            }
        }
        public string WorkStationID
        {
            get { return workstation_id; }
            set
            {
                workstation_id = value;
                OnPropertyChanged("WorkstationID");
            }
        }
        public DateTime StartInQueueTime
        {
            get { return start_in_queue_time; }
            set
            {
                start_in_queue_time = value;
                OnPropertyChanged("StartInQueueTime");
            }
        }
        public  DateTime StartAtWindow
        {
            get { return start_at_window; }
            set
            {
                start_at_window = value;
                OnPropertyChanged("StartAtWindow");
            }
        }
        public string WindowDescription
        {
            get { return window_description; }
            set
            {
                window_description = value;
                OnPropertyChanged("WindowDescription");
            }
        }
        public bool ShowWindowDesc
            {
                get { return show_window_desc; }
                set
                {
                    show_window_desc = value;
                    OnPropertyChanged("ShowWindowDesc");
                }
            }
        public bool ShowQueueStatus
        {
            get { return show_queue_status; }
            set
            {
                show_queue_status = value;
                OnPropertyChanged("ShowQueueStatus");
            }
        }

        /// <summary>
        /// Only an object whose runtime type is exactly QueueItem can match; a subclass instance
        /// returns false. Times, window text and flags are ignored: an item with client 42 at "W1"
        /// equals another with client 42 at "W1" whatever their dates. WorkStationID is compared
        /// with string ==, so case matters. A null argument throws NullReferenceException from
        /// GetType, which the catch rethrows.
        /// </summary>
        public override bool Equals(object obj)
        {
            try
            {
                if (obj.GetType() == typeof(QueueItem))
                {
                    var x = (QueueItem)obj;
                    if (this.client != null && x.client != null)
                    {
                        if (this.Client.Client_ID == x.client.Client_ID && this.WorkStationID == x.WorkStationID)
                            return true;
                        else return false;
                    }
                    else return false;
                }
                else return false;
            }
            catch
            {
                throw;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged([CallerMemberName]string caller = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(caller));
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        protected virtual void Dispose(bool disposing)
        {
            try
            {

            }
            catch
            {
                throw;
            }
        }
    }


    /// <summary>
    /// A List, so adding or removing items raises no notification.
    /// IQueueViewDataService.GetCurrentQueue returns this type.
    /// </summary>
    public class QueueItemCollection : List<QueueItem>, INotifyPropertyChanged, IDisposable
    {
        public QueueItemCollection()
        { }

        /// <summary>
        /// Ignores the instance it is called on and returns a new collection holding the list's
        /// items in order, as the same references. A null list throws on iteration and is rethrown.
        /// </summary>
        public QueueItemCollection FromList(List<QueueItem>list)
        {
            try
            {
                var q1 = new QueueItemCollection();
                foreach (var c in list)
                {
                    q1.Add(c);
                }
                return q1;
            }
            catch
            {
                throw;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged([CallerMemberName]string caller = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(caller));
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        protected virtual void Dispose(bool disposing)
        {
            try
            {

            }
            catch
            {
                throw;
            }
        }
    }

}
