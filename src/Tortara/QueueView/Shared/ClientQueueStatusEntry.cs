/*
 * Pairs a queue item with the status change it went through; the constructor sets both, and both
 * stay publicly settable.
 */
namespace Tortara.QueueView.Shared
{
    public class ClientQueueStatusEntry
    {
        public QueueItem Queueitem { get; set; }
        public Enumerators.StatusChange StatusChange { get; set; }
        public ClientQueueStatusEntry(QueueItem item,Enumerators.StatusChange statusChange)
        {
            this.Queueitem = item;
            this.StatusChange = statusChange;
        }
    }
}
