/*
 * Describes a patient status whose equality is by value: two instances match when Description and
 * OtherCode agree ignoring case under the invariant culture and System is the same, while Id, Guid
 * and CountAsAbsent play no part. The class is its own IEqualityComparer, so an instance can be
 * passed to hash-based collections as the comparer. The object Equals funnels into the typed
 * overload and then into the two-argument comparer, and GetHashCode hashes the same three fields
 * so equal instances share a hash.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.Patient
{
    public class PatientStatus : IEqualityComparer<PatientStatus>
    {

        public int Id { get; set; }
        public Guid? Guid { get; set; }
        public string Description { get; set; }
        public bool CountAsAbsent { get; set; }
        public bool System { get; set; }
        public string OtherCode { get; set; }

        public PatientStatus()
        {
        }

        public PatientStatus(int id, Guid? guid, String description, bool countAsAbsent, bool system, string otherCode)
            : this()
        {
            this.Id = id;
            this.Guid = guid;
            this.Description = description;
            this.CountAsAbsent = countAsAbsent;
            this.System = system;
            this.OtherCode = otherCode;
        }

        public override bool Equals(Object obj)
        {
            return Equals(obj as PatientStatus);
        }

        public bool Equals(PatientStatus obj)
        {
            return Equals(this, obj);
        }

        /// <summary>
        /// Two nulls are equal and a null against an instance is not; for example Descriptions
        /// "Absent" and "ABSENT" with the same OtherCode and System compare equal even when their
        /// Ids differ.
        /// </summary>
        public bool Equals(PatientStatus a, PatientStatus b)
        {
            bool retValue = (a == null && b == null);
            if (!retValue && a != null && b != null)
            {
                retValue = String.Equals(a.Description, b.Description, StringComparison.InvariantCultureIgnoreCase) &&
                           String.Equals(a.OtherCode, b.OtherCode, StringComparison.InvariantCultureIgnoreCase) &&
                           a.System == b.System;
            }
            return retValue;
        }

        /// <summary>
        /// Value hash over Description, OtherCode (both ignoring case) and System, so it agrees with the value Equals.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // A null string contributes 0, and multiplying by 31 before each addition keeps
                // the position of each field significant in the combined value.
                int hash = (this.Description == null ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(this.Description));
                hash = hash * 31 + (this.OtherCode == null ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(this.OtherCode));
                return hash * 31 + this.System.GetHashCode();
            }
        }

        /// <summary>
        /// Unlike Equals, which accepts null, this comparer hash throws on a null argument.
        /// </summary>
        public int GetHashCode(PatientStatus obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            return obj.GetHashCode();
        }

        public override String ToString()
        {
            // A null or whitespace Description falls back to object.ToString, which yields the
            // type's full name.
            if (!String.IsNullOrWhiteSpace(this.Description))
            {
                return this.Description;
            }
            return base.ToString();
        }
    }
}
