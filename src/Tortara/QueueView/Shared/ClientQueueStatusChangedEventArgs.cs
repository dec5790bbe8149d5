/*
 * Event data pairing per-item status changes with the clients removed from the queue; both public
 * fields start null until set.
 */
using System;
using System.Collections.Generic;

namespace Tortara.QueueView.Shared
{
    public class ClientQueueStatusChangedEventArgs:EventArgs
    {
        public List<ClientQueueStatusEntry>clientStatusHash;
        public ClientCollection removedClients;
        public ClientQueueStatusChangedEventArgs()
        {
             
        }
    }
}
