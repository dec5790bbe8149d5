/*
 * Describes a processing queue and acts as its own IEqualityComparer. Equality compares
 * ProcessingQueueId, Name (ignoring case under the invariant culture), Active, System and
 * QueueType. Deleted is not compared, so a deleted queue equals an otherwise identical live one.
 * GetHashCode uses the ID alone, which every pair of equal instances shares. ToString builds a
 * readable label from the name, type and flags.
 */
using System;
using System.Text;
using System.Collections.Generic;

using Tortara.Framework.WebAPI.Shared.Extensions;

namespace Tortara.Framework.WebAPI.Shared.ProcessingQueues
{
    public class ProcessingQueue : IEqualityComparer<ProcessingQueue>
    {
        public Guid ProcessingQueueId { get; set; }
        public ProcessingQueueType QueueType { get; set; }
        public String Name { get; set; }
        public Boolean Active { get; set; }
        public Boolean System { get; set; }
        public Boolean Deleted { get; set; }


        public ProcessingQueue()
        {

        }

        public ProcessingQueue(Guid id, ProcessingQueueType type, String name, Boolean isActive, Boolean isSystem, Boolean deleted)
            : this()
        {
            this.ProcessingQueueId = id;
            this.QueueType = type;
            this.Name = name;
            this.Active = isActive;
            this.System = isSystem;
            this.Deleted = deleted;
        }

        public override bool Equals(Object obj)
        {
            return Equals(obj as ProcessingQueue);
        }

        /// <summary>
        /// A null argument returns false here without reaching the two-argument comparer; a
        /// non-null one is compared against this instance.
        /// </summary>
        public Boolean Equals(ProcessingQueue pQueue)
        {
            Boolean retValue = false;
            if (pQueue != null)
            {
                retValue = Equals(this, pQueue);
            }
            return retValue;
        }

        /// <summary>
        /// Two nulls are equal and one null is not; otherwise the ID, name and flags must match
        /// before QueueType is looked at.
        /// </summary>
        public Boolean Equals(ProcessingQueue a, ProcessingQueue b)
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
                retValue = a.ProcessingQueueId.Equals(b.ProcessingQueueId) &&
                            String.Equals(a.Name, b.Name, StringComparison.InvariantCultureIgnoreCase) &&
                            a.Active == b.Active &&
                            a.System == b.System;
                // QueueType is checked only when the other fields already match; when both
                // QueueTypes are null the result stays true.
                if (retValue)
                {
                    if (a.QueueType != null && b.QueueType != null)
                    {
                        // Equality of the types is left to ProcessingQueueType.Equals.
                        retValue = a.QueueType.Equals(b.QueueType);
                    }
                    else if (a.QueueType != null && b.QueueType == null || a.QueueType == null && b.QueueType != null)
                    {
                        retValue = false;
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Hashes the ID only, which every pair of equal instances shares.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ProcessingQueueId.GetHashCode();
        }

        /// <summary>
        /// Throws on a null argument, while the Equals overloads accept null.
        /// </summary>
        public int GetHashCode(ProcessingQueue pQueue)
        {
            if (pQueue == null)
            {
                throw new ArgumentNullException("pQueue");
            }
            return pQueue.GetHashCode();
        }

        /// <summary>
        /// For example Name "Intake", a QueueType whose ToString gives "Dosing", Active and System
        /// set gives "Intake [Dosing] (Active; System)". The same queue marked Deleted gives
        /// "Intake [Dosing] (Deleted)", with the active and system flags left out.
        /// </summary>
        public override String ToString()
        {
            StringBuilder descBuilder = new StringBuilder();

            if (!String.IsNullOrWhiteSpace(this.Name))
            {
                descBuilder.Append(this.Name);
                if (this.QueueType != null)
                {
                    descBuilder.Append(" [");
                    descBuilder.Append(this.QueueType.ToString());
                    descBuilder.Append("]");
                }
                descBuilder.Append(" (");
                if (this.Deleted)
                {
                    descBuilder.Append("Deleted");
                }
                else
                {
                    descBuilder.Append(this.Active ? "Active" : "Inactive");
                    if (this.System)
                    {
                        descBuilder.Append("; System");
                    }
                }
                descBuilder.Append(")");
            }
            else
            {
                // A null or whitespace name drops every flag and yields the type's full name from
                // object.ToString.
                descBuilder.Append(base.ToString());
            }
            return descBuilder.ToString();
        }
    }
}
