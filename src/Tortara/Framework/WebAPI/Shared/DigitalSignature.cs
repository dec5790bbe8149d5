/*
 * Holds one digital signature's data as auto-properties that have no logic of their own. The
 * constructor is the only code that runs, giving each instance a fresh GUID identifier.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared
{
    public class DigitalSignature
    {
        public int SignatureId { get; set; }
        public int ObjectId { get; set; }
        public int ObjectDetailId { get; set; }
        public int ObjectTypeId { get; set; }
        public int ObjectSubtypeId { get; set; }
        public int KeyId { get; set; }
        
        public int SigneeTypeId { get; set; }        
        public int SignatureTypeId { get; set; }
        public int SecurityJobRoleId { get; set; }
        public int SequenceNumber { get; set; }
        public int SpecificUserId { get; set; }
        public int SignaturePadTypeID { get; set; }
        public DateTime DueDate { get; set; }
        public string SigneeDescription { get; set; }
        public int SequenceTypeId { get; set; }
        public string SignedById { get; set; }
        public DateTime SignedDate { get; set; }
        public bool Signed { get; set; }
        public bool Cancelled { get; set; }
        public DateTime CancelledDate { get; set; }
        public int CancelledById { get; set; }
        public string CancelledByDisplayId { get; set; } 
        public string CancelledReason { get; set; }
        public int OverrideId { get; set; }
        public bool Void { get; set; }
        public int VoidedById { get; set; }
        public DateTime VoidDate { get; set; }
        public Guid GIdentifier { get; set; }

        public DigitalSignature()
        {
            // Guid.NewGuid makes each constructed instance start with a distinct GIdentifier, even
            // before any numeric id is assigned. Dates stay at DateTime.MinValue and flags at
            // false until they are set.
            this.GIdentifier = Guid.NewGuid();
        }
    }
}
