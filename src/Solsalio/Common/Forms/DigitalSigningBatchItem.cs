using System;

using Tortara.Framework.WebAPI.Shared;

namespace Solsalio.Common.Forms
{
    /// <summary>
    /// One entry in a batch of objects waiting for a digital signature, holding the user's action
    /// on it and the details needed to open and sign it.
    /// </summary>
    public class DigitalSigningBatchItem
    {
        #region Constructors
        public DigitalSigningBatchItem()
        {
        }
        #endregion

        public int Index { get; set; }
        public SignatureObjectTypes ObjectType { get; set; }
        public int ObjectTypeID { get; set; }

        /// <summary>
        /// The numeric values may be stored or compared as integers, so they should not be
        /// renumbered.
        /// </summary>
        public enum UserAction { None = 0, Signed = 1, Cancelled = 2, Refused = 3, Ignored = 4};
        public UserAction Action { get; set; }
        public string Comment { get; set; }
        public MethEnumerators.DigitalSigningCommentTypes CommentTypeID { get; set; }
        public string FullTypeName { get; set; }
        public string FormTitle { get; set; }
        public int MenuID { get; set; }
        public int ObjectKeyID { get; set; }
        public int ObjectSubTypeID { get; set; }
        public int PatientID { get; set; }
        public int TxPlanID { get; set; }
        public int TxPlanTypeID { get; set; }
        public string URL { get; set; }
        public int FinalizedDocumentID { get; set; }
        public int SignatureTypeID { get; set; }
        public int SignedByUserPatient { get; set; }
        public int ToBeSignedBy { get; set; }
        public int SigneeTypeID { get; set; }
        public bool Signable { get; set; }
        public int SignatureObjectDetailID { get; set; }
        public DateTime DueDate { get; set; }
        public string PatientDisplayID { get; set; }
        public string PatientDisplayName { get; set; }
        public int SignaturePadTypeID { get; set; }
        public int SignatureID { get; set; }
        public int SignatureSequenceTypeID { get; set; }
        public int SignatureObjectID { get; set; }

        /// <summary>
        /// The checks run in order and the first match decides. A SignedByUserPatient value of 1
        /// allows anyone to sign; 2 limits signing to ToBeSignedBy unless the signee type is 3;
        /// type 3 then requires Signable. Every other combination is allowed.
        /// </summary>
        public bool IsSignableByUser(int userID)
        {
            //if the signature is required by anyone, it's signable
            if (SignedByUserPatient == 1) {
                return true;
            }
            //if the signature is required by the user and the workspaceItem is owned by
            //someone else or if the sign is required by a designated supervisor, it can't be signed by the user
            else if (SignedByUserPatient == 2 && ToBeSignedBy != userID && SigneeTypeID != 3) {
                return false;
            }
            //if the sign is required by a designated supervisor and the user is not a designated supervisor
            //it can't be signed
            else if (SigneeTypeID == 3 && Signable == false) {
                return false;
            }
            return true;
        }
    }

}
