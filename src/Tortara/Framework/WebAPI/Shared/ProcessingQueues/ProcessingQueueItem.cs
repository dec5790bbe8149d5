/*
 * Holds one entry of a processing queue: its payload bytes, file metadata, audit fields and a
 * reference to its parent ProcessingQueue. Equality first compares the item's own fields, then
 * defers to ProcessingQueue equality for the parent, while hashing uses only ItemId. Because the
 * type implements IEqualityComparer over itself, any instance can act as the comparer for other
 * items. ToString builds a label from the item name followed by the queue's own ToString text.
 */
using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;

using Tortara.Framework.WebAPI.Shared.Extensions;

namespace Tortara.Framework.WebAPI.Shared.ProcessingQueues
{
    /// <summary>
    /// Item entity that also serves as its own equality comparer.
    /// </summary>
    public class ProcessingQueueItem : IEqualityComparer<ProcessingQueueItem>
    {
        /// <summary>
        /// ProcessingQueueItemCollection stores items under this value when they are added, so
        /// changing it afterwards leaves the entry under its old key.
        /// </summary>
        public Guid ItemId { get; set; }
        /// <summary>
        /// Parent queue. It takes part in Equals through ProcessingQueue.Equals, which does not
        /// compare the queue's Deleted flag.
        /// </summary>
        public ProcessingQueue Queue { get; set; }
        public String ItemName { get; set; }
        /// <summary>
        /// Payload bytes; null when the constructor receives null data.
        /// </summary>
        public Byte[] ItemData { get; set; }
        public String Filename { get; set; }
        public String MIME { get; set; }
        public Boolean Active { get; set; }
        public Boolean Deleted { get; set; }
        public String CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public String ModifiedBy { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public String Comments { get; set; }
        public DateTime? ProcessedDate { get; set; }
        public String ProcessedBy { get; set; }

        public ProcessingQueueItem()
        {

        }

        /// <summary>
        /// The argument order differs from the property order: processedBy and processedDate come
        /// before modifiedBy and modifiedDate. Positional callers must follow this list, not the
        /// property list.
        /// </summary>
        public ProcessingQueueItem(Guid id, ProcessingQueue parentQueue, String name, IEnumerable<Byte> data, String filename, String mimeType, Boolean isActive, Boolean isDeleted, String comments, String createdBy, DateTime createdDate, String processedBy, DateTime? processedDate, String modifiedBy, DateTime? modifiedDate)
            : this()
        {
            this.ItemId = id;
            this.Queue = parentQueue;
            this.ItemName = name;
            // Copies the input into a new array, so later changes to the source sequence do not
            // affect the item.
            this.ItemData = data == null ? null : data.ToArray();
            this.MIME = mimeType;
            this.Active = isActive;
            this.Deleted = isDeleted;
            this.CreatedBy = createdBy;
            this.CreatedDate = createdDate;
            this.ProcessedBy = processedBy;
            this.ProcessedDate = processedDate;
            this.ModifiedBy = modifiedBy;
            this.ModifiedDate = modifiedDate;
            this.Comments = comments;
            this.Filename = filename;
        }

        public override bool Equals(Object obj)
        {
            return Equals(obj as ProcessingQueueItem);
        }

        /// <summary>
        /// Returns false for null before reaching the two-argument overload, so no instance equals
        /// null even though Equals(null, null) is true.
        /// </summary>
        public bool Equals(ProcessingQueueItem pqItem)
        {
            Boolean retValue = false;
            if (pqItem != null)
            {
                retValue = Equals(this, pqItem);
            }
            return retValue;
        }

        /// <summary>
        /// Compares every field. Strings ignore case, and a null date is treated as
        /// DateTime.MinValue, so null and MinValue count as equal. CreatedDate uses a
        /// project-specific Equals overload with an extra argument, and ItemData uses SpansEqual.
        /// </summary>
        public Boolean Equals(ProcessingQueueItem a, ProcessingQueueItem b)
        {
            Boolean retValue = false;
            if (a == null && b == null)
            {
                retValue = true;
            }
            else if (a == null && b != null || a != null && b == null)
            {
                retValue = false;
            }
            else
            {
                // The && chain stops at the first differing field. With ItemId first, items with
                // different IDs fail without comparing their payload bytes.
                retValue = a.ItemId.Equals(b.ItemId) &&
                            a.Active == b.Active &&
                            String.Equals(a.Comments, b.Comments, StringComparison.InvariantCultureIgnoreCase) &&
                            String.Equals(a.CreatedBy, b.CreatedBy, StringComparison.InvariantCultureIgnoreCase) &&
                            a.CreatedDate.Equals(b.CreatedDate, true) &&
                            a.Deleted == b.Deleted &&
                            String.Equals(a.Filename, b.Filename, StringComparison.InvariantCultureIgnoreCase) &&
                            a.ItemData.SpansEqual(b.ItemData) &&
                            String.Equals(a.ItemName, b.ItemName, StringComparison.InvariantCultureIgnoreCase) &&
                            String.Equals(a.MIME, b.MIME, StringComparison.InvariantCultureIgnoreCase) &&
                            String.Equals(a.ModifiedBy, b.ModifiedBy, StringComparison.InvariantCultureIgnoreCase) &&
                            DateTime.Equals(a.ModifiedDate.HasValue ? a.ModifiedDate.Value : DateTime.MinValue, b.ModifiedDate.HasValue ? b.ModifiedDate.Value : DateTime.MinValue) &&
                            String.Equals(a.ProcessedBy, b.ProcessedBy, StringComparison.InvariantCultureIgnoreCase) &&
                            DateTime.Equals(a.ProcessedDate.HasValue ? a.ProcessedDate.Value : DateTime.MinValue, b.ProcessedDate.HasValue ? b.ProcessedDate.Value : DateTime.MinValue)
                            ;
                if (retValue)
                {
                    // Queues are compared with ProcessingQueue equality; one null queue makes the
                    // items unequal.
                    if (a.Queue != null && b.Queue != null)
                    {
                        retValue = a.Queue.Equals(b.Queue);
                    }
                    else
                    {
                        // Reached when at least one queue is null; true only when both are null.
                        retValue = a.Queue == null && b.Queue == null;
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Hash of ItemId, which agrees with the field-based Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ItemId.GetHashCode();
        }

        /// <summary>
        /// Comparer form: throws for a null argument instead of returning a hash, so a hashed
        /// collection that uses an instance as its comparer cannot hold null items.
        /// </summary>
        public int GetHashCode(ProcessingQueueItem pqItem)
        {
            if (pqItem == null)
            {
                throw new ArgumentNullException("pqItem");
            }
            return pqItem.GetHashCode();
        }

        public override String ToString()
        {
            StringBuilder descBuilder = new StringBuilder();

            // A whitespace-only name counts as blank. Example: ItemName "Remit.835" in queue
            // "Claims" of the built-in 835/837 type, active and not a system queue, gives
            // "Remit.835 -- Claims [835/837 Files (Active; System)] (Active)".
            if (!String.IsNullOrWhiteSpace(this.ItemName))
            {
                descBuilder.Append(this.ItemName);
                if (this.Queue != null)
                {
                    descBuilder.Append(" -- ");
                    descBuilder.Append(this.Queue.ToString());
                }
            }
            else
            {
                // Without a usable name, the queue is left out and object.ToString supplies the
                // type name.
                descBuilder.Append(base.ToString());
            }
            return descBuilder.ToString();
        }
    }
}
