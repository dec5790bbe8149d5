/*
 * Represents one stored document: its database metadata, Azure storage references and PDF content
 * held in memory streams. An instance comes either from the six-argument constructor, which also
 * keeps server and storage-database settings, or from FromDataRow, which maps one query row onto
 * the properties. Assigning FdfStream opens the PDF bytes in Template.MemoryStream, imports the
 * FDF form values when TypeId is 10005, and saves the result into a new stream exposed as
 * MemoryStream. Dispose closes the content stream, the template and the FDF stream, so the owner
 * calls it once the content is no longer read.
 */
using System;
using System.Data;
using System.IO;

using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Forms;

namespace Tortara.Framework.WebAPI.Shared.DocumentManagement
{
    public class Document : IDisposable
    {

        #region Constants
        private const string CLASS_NAME = "Document";
        #endregion Constants

        private const int PDF_DPI = 72;

        private const string SIGNATURE_LINE = "_________________________________________________";
        private const string DATE_LINE = "__________________________";
        #region Properties

        [Newtonsoft.Json.JsonIgnore]
        private MemoryStream _fdfStream;
        /// <summary>
        /// Current PDF content: both constructors start it as an empty stream, the FdfStream setter
        /// replaces it with the merged PDF, and the MemoryStream setter can swap it directly.
        /// </summary>
        private MemoryStream _memoryStream;
        /// <summary>
        /// These four values are set only by the six-argument constructor, so instances from the
        /// parameterless constructor or FromDataRow have them as null or 0.
        /// </summary>
        private string _server;
        private string _currentDocumentSqlInstanceName;
        private string _currentDocumentDBName;
        private double _currentDocumentDBMaxSize;

        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// AssociationTypeId
        /// </summary>
        public int AssociationTypeId { get; set; }

        /// <summary>
        /// PatientId
        /// </summary>
        public int PatientId { get; set; }

        /// <summary>
        /// PatientDisplayId
        /// </summary>
        public string PatientDisplayId { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// MimeType
        /// </summary>
        public string MimeType { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// LinkedById
        /// </summary>
        public int LinkedById { get; set; }

        /// <summary>
        /// TypeId
        /// </summary>
        public int TypeId { get; set; }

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
        /// StorageTypeId
        /// </summary>
        public int StorageTypeId { get; set; }

        /// <summary>
        /// Deleted
        /// </summary>
        public bool Deleted { get; set; }

        /// <summary>
        /// SubtypeId
        /// </summary>
        public int SubtypeId { get; set; }

        /// <summary>
        /// StorageDatabaseName
        /// </summary>
        public string StorageDatabaseName { get; set; }

        /// <summary>
        /// StorageDocumentId
        /// </summary>
        public int StorageDocumentId { get; set; }

        /// <summary>
        /// TemplateId
        /// </summary>
        public int TemplateId { get; set; }

        /// <summary>
        /// UserId
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// DirectoryPath
        /// </summary>
        public string DirectoryPath { get; set; }

        /// <summary>
        /// FileName
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Secure
        /// </summary>
        public bool Secure { get; set; }

        /// <summary>
        /// SQLInstanceName
        /// </summary>
        public string SQLInstanceName { get; set; }


        /// <summary>
        /// Template
        /// </summary>
        public DocumentManager.DocumentTemplate Template { get; set; }

        /// <summary>
        /// RawData
        /// </summary>
        public byte[] RawData { get; set; }


        /// <summary>
        /// FdfStream
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public System.IO.MemoryStream FdfStream
        {
            get { return _fdfStream; }
            // Order matters: Template, with its MemoryStream, and TypeId must be set before this
            // assignment, because the setter reads both at once and a null Template throws here.
            set
            {
                _fdfStream = value;
                // Opens the template's bytes rather than the current MemoryStream, so each
                // assignment starts again from the template instead of stacking onto an earlier
                // merge.
                PDFFixedDocument swfdDocument = new PDFFixedDocument(Template.MemoryStream);
                // Only a TypeId of 10005 imports the FDF field values; for any other type the
                // template is saved back unchanged and the FDF stream is only stored.
                if (this.TypeId == 10005)
                {
                    swfdDocument.Form.ImportData(FdfStream, PDFFormDataFormat.FDFFormData);
                }

                // A new stream replaces _memoryStream, so a reference taken earlier from
                // MemoryStream no longer tracks this document's content.
                _memoryStream = new MemoryStream();
                swfdDocument.Save(_memoryStream);
            }
        }

        /// <summary>
        /// MemoryStream
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public System.IO.MemoryStream MemoryStream
        {
            get { return _memoryStream; }
            set { _memoryStream = value; }
        }

        /// <summary>
        /// FromDataRow fills these three from azure_storage_id, azure_storage_account_id and
        /// expiration_date; a DBNull gives null, 0 and null respectively.
        /// </summary>
        public string AzureStorageID { get; set; }
        public int AzureStorageAccountID { get; set; }
        public string ExpiresOn { get; set; }

        #endregion Properties

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public Document(string server, int documentId, string currentDocumentSqlInstanceName, string currentDocumentDBName, double currentDocumentDBMaxSize, int userId)
        {
            try
            {
                Id = documentId;
                UserId = userId;
                // Explicit 0, the same value FromDataRow uses when document_storage_document_id is
                // DBNull.
                StorageDocumentId = 0;
                _server = server;
                _currentDocumentSqlInstanceName = currentDocumentSqlInstanceName;
                _currentDocumentDBName = currentDocumentDBName;
                _currentDocumentDBMaxSize = currentDocumentDBMaxSize;
                // Created here so a freshly constructed instance has a non-null MemoryStream
                // before any FdfStream assignment.
                _memoryStream = new MemoryStream();

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public Document()
        {
            // Gives the same empty stream as the full constructor; FromDataRow builds through this
            // constructor, so its instances start with one too.
            _memoryStream = new MemoryStream();
        }


        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Disposes managed and unmanaged resources
        /// </summary>
        public void Dispose()
        {

            // Fields are not cleared after closing, so a second Dispose call repeats these calls
            // on streams already disposed, which MemoryStream accepts.
            if (_memoryStream != null)
            {
                _memoryStream.Close();
                _memoryStream.Dispose();
            }

            // The template is disposed only when it exists and still holds a MemoryStream.
            if (Template != null && Template.MemoryStream != null)
            {
                Template.Dispose();
            }

            // Read through the getter, which has no side effects, unlike the setter that rebuilds
            // the PDF.
            if (this.FdfStream != null)
            {
                this.FdfStream.Close();
                this.FdfStream.Dispose();
            }
        }

        /// <summary>
        /// Maps one row onto a new Document made by the parameterless constructor. Columns id,
        /// active, document_association_type_id, create_date, deleted, linked_by and is_secure get
        /// no DBNull check, so a null there makes Convert throw InvalidCastException; the checked
        /// columns fall back to 0, an empty string or null. Text columns read with ToString turn
        /// DBNull into an empty string, a missing column name throws ArgumentException from the
        /// DataRow indexer, and the catch only rethrows, so callers see the original exception.
        /// </summary>
        public static Document FromDataRow(DataRow row)
        {
            try
            {
                // Name and FileName both come from doc_name, UserId repeats linked_by, and
                // StorageTypeId is fixed at 2 whatever the row holds. A DBNull modified_date falls
                // back to a parsed 1900 date rather than DateTime.MinValue, and ExpiresOn keeps
                // the expiration_date value's ToString text rather than a parsed date.
                return new Document
                {
                    Id = Convert.ToInt32(row["id"]),
                    Active = Convert.ToBoolean(row["active"]),
                    AssociationTypeId = Convert.ToInt32(row["document_association_type_id"]),
                    CreateDate = Convert.ToDateTime(row["create_date"]),
                    Deleted = Convert.ToBoolean(row["deleted"]),
                    Description = row["doc_description"].ToString(),
                    FileName = row["doc_name"].ToString(),
                    LinkedById = Convert.ToInt32(row["linked_by"]),
                    MimeType = row["doc_mime_type"].ToString(),
                    ModifiedById = row["modified_by"] != DBNull.Value ? Convert.ToInt32(row["modified_by"]) : 0,
                    ModifiedDate = row["modified_date"] != DBNull.Value ? Convert.ToDateTime(row["modified_date"]) : DateTime.Parse("01/01/1900"),
                    Name = row["doc_name"].ToString(),
                    PatientId = row["patient_id"] != DBNull.Value ? Convert.ToInt32(row["patient_id"]) : 0,
                    Secure = Convert.ToBoolean(row["is_secure"]),
                    StorageDatabaseName = row["document_storage_db_name"] != DBNull.Value ? row["document_storage_db_name"].ToString() : "",
                    StorageDocumentId = row["document_storage_document_id"] != DBNull.Value ? Convert.ToInt32(row["document_storage_document_id"]) : 0,
                    StorageTypeId = 2,
                    SubtypeId = row["document_subtype_id"] != DBNull.Value ? Convert.ToInt32(row["document_subtype_id"]) : 0,
                    TypeId = row["document_type_id"] != DBNull.Value ? Convert.ToInt32(row["document_type_id"]) : 0,
                    UserId = Convert.ToInt32(row["linked_by"]),
                    AzureStorageID = row["azure_storage_id"] != DBNull.Value ? row["azure_storage_id"].ToString() : null,
                    AzureStorageAccountID = row["azure_storage_account_id"] != DBNull.Value ? Convert.ToInt32(row["azure_storage_account_id"]) : 0,
                    ExpiresOn = row["expiration_date"] != DBNull.Value ? row["expiration_date"].ToString() : null
                };
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion Public Methods

    }
}
