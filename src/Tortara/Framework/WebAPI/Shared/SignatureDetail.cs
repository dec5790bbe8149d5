/*
 * Holds one signature-detail row as auto-properties with empty-string and zero defaults, and
 * provides a BindingList of such rows for data binding.
 */
using System;
using System.ComponentModel;

namespace Tortara.Framework.WebAPI.Shared
{
    /**********************SIGNATURE DETAIL***************************/
    public class SignatureDetail
    {
        private const string CLASS_NAME = "SignatureDetail";

        /// <summary>
        /// Sets strings to "" rather than null and numbers to 0, so bound fields show blanks.
        /// signatureTypeId and signatureTypeDescription are not assigned here, so they keep 0 and
        /// null.
        /// </summary>
        public SignatureDetail()
        {
            this.detailId = 0;
            this.signatureObjectId = 0;
            this.sequenceNumber = 0;
            this.securityJobRoleId = 0;
            this.securityJobRoleDescription = "";
            this.description = "";
            this.signatureSigneeTypeId = 0;
            this.signatureSigneeTypeDescription = "";
            this.specificUserId = 0;
            this.specificUserDisplayId = "";
            this.specificUserLastFirstName = "";
            this.daysToSign = 0;
            this.signaturePadTypeId = 0;
            this.padTypeDescription = "";
            this.required = false;
            this.active = false;

        }


        public int detailId { get; set; }
        public int signatureObjectId { get; set; }
        public int sequenceNumber { get; set; }
        public int securityJobRoleId { get; set; }
        public string securityJobRoleDescription { get; set; }
        public string description { get; set; }
        public int signatureSigneeTypeId { get; set; }
        public string signatureSigneeTypeDescription { get; set; }
        public int signatureTypeId { get; set; }        
        public string signatureTypeDescription { get; set; }
        public int specificUserId { get; set; }
        public string specificUserDisplayId { get; set; }
        public string specificUserLastFirstName { get; set; }
        public int daysToSign { get; set; }
        public int signaturePadTypeId { get; set; }
        public string padTypeDescription { get; set; }
        public Boolean required { get; set; }        
        public Boolean active { get; set; }        
        

    }

    /// <summary>
    /// BindingList raises list-change notifications that bound controls use to refresh. This
    /// subclass adds nothing else.
    /// </summary>
    public class SignatureDetailCollection : BindingList<SignatureDetail>
    {
        private const string CLASS_NAME = "SignatureDetailCollection";

        public SignatureDetailCollection() : base() { }
    }

}
