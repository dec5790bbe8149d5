/*
 * Defines the descriptor for a kind of processing queue and a static holder for two built-in
 * descriptors with fixed IDs. ProcessingQueue.Equals calls this type's Equals, so a change here
 * also changes when queues, and their items, compare equal. Equality covers every field, with
 * names compared without regard to case, while the hash uses only the ID. Like the other entities,
 * each instance doubles as an IEqualityComparer. ToString renders the name with its status, and
 * ProcessingQueue places that text in brackets.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.ProcessingQueues
{
    /// <summary>
    /// Lazily created, shared descriptors for the built-in queue types, with fixed IDs. The null
    /// check is not synchronized, so concurrent first access can create two instances; these still
    /// compare equal by value.
    /// </summary>
    public static class SystemProcessingQueueTypes
    {
        /// <summary>
        /// Backing fields start null and are filled on first read of the matching property; nothing
        /// resets them.
        /// </summary>
        private static ProcessingQueueType _ftpServersQueueType;
        private static ProcessingQueueType _835837filesQueueType;

        public static ProcessingQueueType FtpConnections
        {
            get
            {
                if (_ftpServersQueueType == null)
                {
                    // Built as active, system and not deleted. The instance is shared and its
                    // properties have public setters, so a change made through it is seen by every
                    // later caller.
                    _ftpServersQueueType = new ProcessingQueueType(new Guid("10000001-6C44-4C11-A8AE-000000000001"), "FTP Connection Information", true, true, false);
                }
                return _ftpServersQueueType;
            }
        }

        public static ProcessingQueueType BatchPayment_835_837_Files
        {
            get
            {
                if (_835837filesQueueType == null)
                {
                    // Same pattern as FtpConnections: active, system and not deleted, created once
                    // and then reused.
                    _835837filesQueueType = new ProcessingQueueType(new Guid("10000001-3F82-431C-89B9-6AE16CB4544C"), "835/837 Files", true, true, false);
                }
                return _835837filesQueueType;
            }
        }
    }

    public class ProcessingQueueType : IEqualityComparer<ProcessingQueueType>
    {
        /// <summary>
        /// Both GetHashCode overloads use only this ID, so value-equal descriptors always land in
        /// the same hash bucket.
        /// </summary>
        public Guid ProcessingQueueTypeId { get; set; }
        public String Name { get; set; }
        public Boolean Active { get; set; }
        public Boolean System { get; set; }
        public Boolean Deleted { get; set; }

        public ProcessingQueueType()
        {

        }

        public ProcessingQueueType(Guid id, String name, Boolean isActive, Boolean isSystem, Boolean deleted)
            : this()
        {
            this.ProcessingQueueTypeId = id;
            this.Name = name;
            this.Active = isActive;
            this.System = isSystem;
            this.Deleted = deleted;
        }

        public override bool Equals(Object obj)
        {
            return Equals(obj as ProcessingQueueType);
        }

        /// <summary>
        /// Returns false for null before reaching the two-argument overload.
        /// </summary>
        public Boolean Equals(ProcessingQueueType pqType)
        {
            Boolean retValue = false;
            if (pqType != null)
            {
                retValue = Equals(this, pqType);
            }
            return retValue;
        }

        /// <summary>
        /// Compares every field, including Deleted; Name ignores case.
        /// </summary>
        public Boolean Equals(ProcessingQueueType a, ProcessingQueueType b)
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
                // Unlike ProcessingQueue, Deleted is compared here. A queue whose type is marked
                // deleted therefore no longer equals a copy that holds the live type.
                retValue = a.ProcessingQueueTypeId.Equals(b.ProcessingQueueTypeId) &&
                            String.Equals(a.Name, b.Name, StringComparison.InvariantCultureIgnoreCase) &&
                            a.Active == b.Active &&
                            a.System == b.System &&
                            a.Deleted == b.Deleted;
            }
            return retValue;
        }

        /// <summary>
        /// Hash of the ID, so value-equal instances hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ProcessingQueueTypeId.GetHashCode();
        }

        /// <summary>
        /// Comparer form: throws for null rather than hashing it.
        /// </summary>
        public int GetHashCode(ProcessingQueueType pqType)
        {
            if (pqType == null)
            {
                throw new ArgumentNullException("pqType");
            }
            return pqType.GetHashCode();
        }

        public override String ToString()
        {
            StringBuilder descBuilder = new StringBuilder();

            // Example: Name "835/837 Files" with Active and System true and Deleted false gives
            // "835/837 Files (Active; System)". With Deleted true the text is "835/837 Files
            // (Deleted)", whatever Active and System hold.
            if (!String.IsNullOrWhiteSpace(this.Name))
            {
                descBuilder.Append(this.Name);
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
                // A blank or whitespace-only name falls back to object.ToString, which gives the
                // type name.
                descBuilder.Append(base.ToString());
            }
            return descBuilder.ToString();
        }
    }
}
