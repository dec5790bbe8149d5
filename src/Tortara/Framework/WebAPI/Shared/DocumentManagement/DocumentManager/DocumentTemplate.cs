/*
 * Holds a document template's database metadata together with its PDF bytes in MemoryStream.
 * Document.FdfStream opens those bytes as the base for each form merge, and Document.Dispose calls
 * this class's Dispose when the stream is present. The private FromDataRow fills the current
 * instance in place from a query row rather than returning a new object.
 */
using System;
using System.Data;
using System.IO;
using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Forms;

namespace Tortara.Framework.WebAPI.Shared.DocumentManagement.DocumentManager
{
    public class DocumentTemplate
    {
        #region Constants
        private const string CLASS_NAME = "DocumentTemplate";
        #endregion Constants

        #region Properties

        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// DocumentAssociationTypeId
        /// </summary>
        public int DocumentAssociationTypeId { get; set; }

        /// <summary>
        /// PatientId
        /// </summary>
        public int PatientId { get; set; }

        /// <summary>
        /// PatientDisplayId
        /// </summary>
        public string PatientDisplayId { get; set; }

        /// <summary>
        /// DocumentName
        /// </summary>
        public string DocumentName { get; set; }

        /// <summary>
        /// MimeType
        /// </summary>
        public string MimeType { get; set; }

        /// <summary>
        /// DocumentDescription
        /// </summary>
        public string DocumentDescription { get; set; }

        /// <summary>
        /// LinkedById
        /// </summary>
        public int LinkedById { get; set; }

        /// <summary>
        /// DocumentTypeId
        /// </summary>
        public int DocumentTypeId { get; set; }

        /// <summary>
        /// CreateDate
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// ModifiedDate
        /// </summary>
        public DateTime ModifiedDate { get; set; }

        /// <summary>
        /// ModifiedById
        /// </summary>
        public int ModifiedById { get; set; }

        /// <summary>
        /// Active
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// DocumentStorageTypeId
        /// </summary>
        public int DocumentStorageTypeId { get; set; }

        /// <summary>
        /// Deleted
        /// </summary>
        public bool Deleted { get; set; }

        /// <summary>
        /// DocumentSubtypeId
        /// </summary>
        public int DocumentSubtypeId { get; set; }

        /// <summary>
        /// DocumentStorageDbName
        /// </summary>
        public string DocumentStorageDbName { get; set; }

        /// <summary>
        /// DocumentStorageDocumentId
        /// </summary>
        public int DocumentStorageDocumentId { get; set; }

        /// <summary>
        /// DocumentStorageSqlInstanceName
        /// </summary>
        public string DocumentStorageSqlInstanceName { get; set; }


        /// <summary>
        /// DocumentTemplateId
        /// </summary>
        public int DocumentTemplateId { get; set; }

        /// <summary>
        /// MemoryStream
        /// </summary>
        public MemoryStream MemoryStream { get; set; }
        #endregion Properties

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public DocumentTemplate()
        {
        }
        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Reads fifteen columns into the matching properties and leaves Id, PatientId,
        /// PatientDisplayId, DocumentStorageSqlInstanceName, DocumentTemplateId and MemoryStream as
        /// they were. Unlike Document.FromDataRow there are no DBNull checks, so the integer, date
        /// and boolean columns, modified_by and modified_date included, need values for Convert to
        /// succeed, while the four columns read with ToString turn DBNull into an empty string.
        /// </summary>
        private void FromDataRow(DataRow dr)
        {

            try
            {
                DocumentAssociationTypeId = Convert.ToInt32(dr["document_association_type_id"]);
                DocumentName = dr["doc_name"].ToString();
                MimeType = dr["doc_mime_type"].ToString();
                DocumentDescription = dr["doc_description"].ToString();
                LinkedById = Convert.ToInt32(dr["linked_by"]);
                DocumentTypeId = Convert.ToInt32(dr["document_type_id"]);
                CreateDate = Convert.ToDateTime(dr["create_date"]);
                ModifiedDate = Convert.ToDateTime(dr["modified_date"]);
                ModifiedById = Convert.ToInt32(dr["modified_by"]);
                Active = Convert.ToBoolean(dr["active"]);
                // Read from the row here, whereas Document.FromDataRow fixes its StorageTypeId at
                // 2.
                DocumentStorageTypeId = Convert.ToInt32(dr["document_storage_type_id"]);
                Deleted = Convert.ToBoolean(dr["deleted"]);
                DocumentSubtypeId = Convert.ToInt32(dr["document_subtype_id"]);
                DocumentStorageDocumentId = Convert.ToInt32(dr["document_storage_document_id"]);
                DocumentStorageDbName = dr["document_storage_db_name"].ToString();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Document.Dispose calls this when MemoryStream is non-null; the body has no statements,
        /// so calling it does not touch MemoryStream.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion Public Methods

    }

}
