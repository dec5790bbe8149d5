/*
 * Models a case note cancellation reason whose equality and hash depend only on its Description,
 * trimmed and compared case-insensitively with the invariant culture, so Id plays no part in
 * either.
 */
namespace Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Also serves as its own comparer, so any instance can be passed where an IEqualityComparer is
    /// needed.
    /// </summary>
    public class CaseNoteCancellationReason : IEqualityComparer<CaseNoteCancellationReason>
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public CaseNoteCancellationReason() { }

        public CaseNoteCancellationReason(int id, string description) : this()
        {
            Id = id;
            // Null or blank text becomes an empty string here, but the Description setter stores
            // text as given, which is why the comparisons trim again.
            Description = string.IsNullOrWhiteSpace(description) ? string.Empty : description.Trim();
        }

        public override bool Equals(object obj)
        {
            var other = obj as CaseNoteCancellationReason;
            return other != null && this.Equals(this, other);
        }

        public bool Equals(CaseNoteCancellationReason obj)
        {
            return this.Equals(this, obj);
        }

        public bool Equals(CaseNoteCancellationReason a, CaseNoteCancellationReason b)
        {
            if (a == null && b == null)
            {
                return true;
            }

            // Example: " Late " and "late" match even with Ids 1 and 2, while a null Description
            // does not match an empty one.
            return a != null
                   && b != null
                   && string.Equals(a.Description?.Trim(), b.Description?.Trim(), StringComparison.InvariantCultureIgnoreCase);
        }

        public override int GetHashCode()
        {
            return this.Description == null ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(this.Description.Trim());
        }

        public int GetHashCode(CaseNoteCancellationReason obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            return obj.GetHashCode();
        }

        public override string ToString()
        {
            if (!string.IsNullOrWhiteSpace(this.Description))
            {
                return this.Description.Trim();
            }

            return base.ToString();
        }
    }
}
