/*
 * Models one client in the queue and an observable list of clients. Each settable property stores
 * its value in a private field and raises PropertyChanged with its own name through
 * OnPropertyChanged. LastModified is an auto-property and raises nothing. NameForDisplay has no
 * setter and reads the same field as Display_ID. Dispose forwards to a virtual Dispose(bool) that
 * subclasses can override, and the base version does no work.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;





namespace Tortara.QueueView.Shared
{
    public class Client : INotifyPropertyChanged, IDisposable
    {
        private int client_id;
        private int queue_status;
        private string display_id;
        private string first_name;
        private string last_name;
        private string name_abrev;
        private string cid;
        private byte[] pt_photo;
        private string name_for_display;

        /// <summary>
        /// Returns display_id, the same value as Display_ID. Setting Display_ID raises a change for
        /// "Display_ID" only, not for this property.
        /// </summary>
        public string NameForDisplay
        {
            get { return display_id; }
        }


        public string CID
        {
            get { return cid; }
            set
            {
                cid = value;
                OnPropertyChanged();
            }
        }

        public int Client_ID
        {
            get { return client_id; }
            set
            {
                client_id = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Newtonsoft.Json skips this property when serializing or deserializing, so JSON copies of
        /// a client carry no photo bytes.
        /// </summary>
        [JsonIgnore]
        public byte[] PtPhoto
        {
            get { return pt_photo; }
            set
            {
                pt_photo = value;
                OnPropertyChanged();
            }
        }

        public string Display_ID
        {
            get { return display_id; }
            set
            {
                display_id = value;
                OnPropertyChanged();
            }
        }

        public string FirstName
        {
            get { return first_name; }
            set
            {
                first_name = value;
                OnPropertyChanged();
            }
        }

        public string LastName
        {
            get { return last_name; }
            set
            {
                last_name = value;
                OnPropertyChanged();
            }
        }


        public string NameAbrev
        {
            get { return name_abrev; }
            set
            {
                name_abrev = value;
                OnPropertyChanged();
            }
        }

        public int QueueStatus
        {
            get { return queue_status; }
            set
            {
                queue_status = value;
                OnPropertyChanged();
            }
        }

        public DateTime LastModified { get; set; }
        public Client()
        {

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
    /// As an ObservableCollection, this raises CollectionChanged on each add or remove, unlike the
    /// List-based collections of queue items, windows and announcements.
    /// </summary>
    public class ClientCollection : ObservableCollection<Client>
    {
        public ClientCollection()
        { }
        /// <summary>
        /// Uses nothing from the instance it is called on: it builds a new collection and adds the
        /// list's clients in order, as the same object references. For example, a list of three
        /// clients gives a new collection with Count 3. A null list throws when iterated, and the
        /// catch rethrows it unchanged.
        /// </summary>
        public ClientCollection FromList(List<Client> list)
        {
            try
            {
                var c1 = new ClientCollection();
                foreach (var c in list)
                {
                    c1.Add(c);
                }
                return c1;
            }
            catch
            {
                throw;
            }
        }
    }

}
