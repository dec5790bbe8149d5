/*
 * Builds a PDF from a document template, fills it with FDF form data when TypeId is 10005, and
 * stamps signature records onto it before it is opened or saved. The constructor fetches the
 * metadata, the template and the decrypted form data through remote service wrappers. It renders
 * the result into the private _memoryStream, which most methods share. Open and Save both pass
 * that stream through ConstructDocumentWithSignatures, which draws placeable signatures onto their
 * pages and appends a generated page for the rest. Save also flattens form fields, checks the
 * document database size, uploads the bytes, and records the form data and the template link.
 */
using System;
using System.IO;
using System.Data;

using Microsoft.Data.SqlClient;

using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Cryptography;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.Graphics.Fonts;
using O2S.Components.PDF4NET.Utilities;
using O2S.Components.PDFView4NET;
using O2S.Components.PDFView4NET.Forms;

using System.Threading.Tasks;

namespace Tortara.Framework.Common.Forms
{
    /// <summary>
    /// Holds document metadata plus three in-memory streams: the rendered PDF in _memoryStream, the
    /// FDF data in FdfStream, and the template's stream inside Template. Dispose releases all
    /// three. Every service call blocks on its task result, so all methods run synchronously on the
    /// calling thread.
    /// </summary>
    public class Document : IDisposable
    {
        #region Constants
        /// <summary>
        /// Recorded with the method name on each TortaraException call-stack entry; the constructor
        /// also uses it as its own method name.
        /// </summary>
        private const string CLASS_NAME = "Document";

        /// <summary>
        /// Used in AddSignatures to turn stored x/y positions into PDF points, e.g. an x_position
        /// of 1.5 becomes 72 * 1.5 = 108 points.
        /// </summary>
        private const int PDF_DPI = 72; //Standard DPI for PDF generation

        /// <summary>
        /// Drawn under each signature, both on document pages in AddSignatures and on the appended
        /// page in CreateSignatureDocument; DATE_LINE is drawn only on the appended page, in the
        /// date column.
        /// </summary>
        private const string SIGNATURE_LINE = "_________________________________________________";
        private const string DATE_LINE = "__________________________";

        private const string PDF4NET_SERIAL = "<PDF4NET_SERIAL>";
        private const string PDFVIEW4NET_SERIAL = "<PDFVIEW4NET_SERIAL>";
        #endregion

        #region Properties
        public int Id { get; set; }
        public int AssociationTypeId { get; set; }
        public int PatientId { get; set; }
        public string PatientDisplayId { get; set; }
        public string Name { get; set; }
        public string MimeType { get; set; }
        public string Description { get; set; }
        public int LinkedById { get; set; }
        public int TypeId { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime ModifiedDate { get; set; }
        public int ModifiedById { get; set; }
        public bool Active { get; set; }
        public int StorageTypeId { get; set; }
        public bool Deleted { get; set; }
        public int SubtypeId { get; set; }
        public string StorageDatabaseName { get; set; }
        public int StorageDocumentId { get; set; }
        public int TemplateId { get; set; }
        public int UserId { get; set; }

        public DateTime? CompletedOn { get; set; }
        public int CompletedBy { get; set; }

        /// <summary>
        /// Set by LoadTemplate or by a caller. Save, Load and the FdfStream setter all read its
        /// MemoryStream, so it must be populated before any of them runs, and Dispose disposes it.
        /// </summary>
        public DocumentTemplate Template { get; set; }

        /// <summary>
        /// Read from the same document_storage_document_id column as StorageDocumentId, but kept as
        /// text and left null when that column is null.
        /// </summary>
        public string AzureStorageID { get; set; }
        /// <summary>
        /// Holds the expiration_date column's text, or an empty string when that column is null,
        /// and is sent unchanged to the service by Save.
        /// </summary>
        public string ExpiresOn { get; set; }



        //PDF Viewer Document & PDF Forms data
        private MemoryStream _memoryStream;
        /// <summary>
        /// Decrypted FDF form data, loaded and imported only when TypeId is 10005; for other types
        /// it stays null unless a caller assigns it.
        /// </summary>
        private MemoryStream _fdfStream;
        public MemoryStream FdfStream
        {
            get
            {
                return _fdfStream;
            }
            // Assigning new form data also re-renders _memoryStream from a fresh load of the
            // template, importing the data only when TypeId is 10005, and replaces any earlier
            // render. Template must already be set, because its stream is read here.
            set
            {
                _fdfStream = value;

                PDFDocument pdfviewdocument = new PDFDocument();
                pdfviewdocument.Load(Template.MemoryStream);
                if (this.TypeId == 10005)
                {
                    pdfviewdocument.Form.ImportData(FdfStream, PDFFormDataFormat.FDF);
                }

                this._memoryStream = new MemoryStream();
                pdfviewdocument.Save(this._memoryStream);
            }
        }

        /// <summary>
        /// Passed as the server argument to the document-management wrapper calls and to
        /// DocumentTemplate.
        /// </summary>
        private string _server;
        private string _currentDocumentSqlInstanceName;
        private string _currentDocumentDBName;
        /// <summary>
        /// Compared in Save against the size the service reports for the current document database;
        /// at or above this limit, Save shows a notice and uploads nothing.
        /// </summary>
        private double _currentDocumentDBMaxSize;

        public bool IsComplete
        {
            // Both checks matter: a caller may leave the property null, while loaded data carries
            // DateTime.MinValue instead.
            get { return this.CompletedOn.HasValue && this.CompletedOn.Value != DateTime.MinValue; }
        }
        #endregion


        /// <summary>
        /// Stores the storage settings used by later service calls and, when documentId is
        /// positive, loads metadata, template and form data at once. With 0 or a negative id
        /// nothing is fetched: Template stays null and _memoryStream is empty. A caller building a
        /// new document therefore must supply Template before calling Save or assigning FdfStream.
        /// </summary>
        public Document(
            string server,
            int documentId,
            string currentDocumentSqlInstanceName,
            string currentDocumentDBName,
            double currentDocumentDBMaxSize,
            int userId
            )
        {
            string methodName = CLASS_NAME;
            try
            {
                this.Id = documentId;
                this.UserId = userId;
                this.StorageDocumentId = 0;

                this._server = server;
                this._currentDocumentSqlInstanceName = currentDocumentSqlInstanceName;
                this._currentDocumentDBName = currentDocumentDBName;
                this._currentDocumentDBMaxSize = currentDocumentDBMaxSize;

                //Need contructor for simple metadata operations
                this._memoryStream = new MemoryStream();
                if (documentId > 0) { Load(); }

            }
            catch (TortaraException TortaraException)
            {
                // A TortaraException already carries its origin, so only this frame is added
                // before it is rethrown; SQL and other exceptions are wrapped in a new
                // TortaraException with an empty message.
                TortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw TortaraException;
            }
            catch (SqlException SqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, Exception);
            }
        }


        /// <summary>
        /// Persists the document through the document-management service, then records the form
        /// data and the template link. The order is required: ConstructDocumentWithSignatures reads
        /// _memoryStream, so that stream must already hold the flattened render when it is called.
        /// </summary>
        public void Save()
        {
            string methodName = "Save";

            try
            {
                // Rebuilds the filled form from the template on every call. The result replaces
                // _memoryStream only for a new document (Id 0); an existing document keeps the
                // render made by Load or by the FdfStream setter.
                PDFDocument pdfViewDocument = new PDFDocument();
                pdfViewDocument.Load(Template.MemoryStream);

                if (this.TypeId == 10005)
                {
                    pdfViewDocument.Form.ImportData(_fdfStream, PDFFormDataFormat.FDF);
                }

                if (this.Id == 0)
                {
                    this._memoryStream = new MemoryStream();
                    pdfViewDocument.Save(this._memoryStream);
                }

                // Flattening turns form fields into fixed page content, so the uploaded PDF no
                // longer carries editable fields; the flattened copy replaces _memoryStream.
                PDFFixedDocument document = new PDFFixedDocument(_memoryStream);
                document.Form.FlattenFields();

                _memoryStream = new MemoryStream();
                document.Save(_memoryStream);

                // The stream from ConstructDocumentWithSignatures is disposed when this block
                // ends, so its bytes are copied out with GetByteArrayFromStream inside the block.
                using (var constructedDocumentStream = ConstructDocumentWithSignatures())
                {
                    // Blocks on the size query. Any fault arrives as an AggregateException, so the
                    // general catch wraps it rather than the TortaraException catch.
                    double currentDocumentDBSize = Task.Run(() => DocumentManagementServiceWrapper.CurrentDocumentDBSize(_server, _currentDocumentDBName, _currentDocumentSqlInstanceName)).Result;

                    // When the reported size reaches the limit, a notice is shown and no upload
                    // happens. Id then keeps its prior value, which is 0 for a new document, for
                    // the calls after this block.
                    if (currentDocumentDBSize >= _currentDocumentDBMaxSize)
                    {
                        System.Windows.Forms.MessageBox.Show("Your current document database has reached its upper size limit. Please contact Solsalio Support to resolve this issue."
                             , "Notice", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        // A document stored earlier keeps the database it was saved in; one with
                        // an empty StorageDatabaseName goes to the current document database.
                        string documentDatabaseName = !string.IsNullOrEmpty(this.StorageDatabaseName) ? this.StorageDatabaseName : _currentDocumentDBName;

                        // The service returns the document's id, which replaces Id so that a new
                        // document carries its assigned id into the follow-up calls. LinkedById is
                        // sent as the current UserId, not the loaded LinkedById.
                        this.Id = Task.Run(() => DocumentManagementServiceWrapper.LinkDocumentsToSolsalioAndSaveInDB(_server, new Framework.WebAPI.Shared.DocumentManagement.Document
                        {
                            Id = this.Id,
                            RawData = GetByteArrayFromStream(constructedDocumentStream),
                            DirectoryPath = "",
                            Active = true,
                            FileName = this.Name,
                            Name = this.Name,
                            AssociationTypeId = this.AssociationTypeId,
                            Deleted = false,
                            Description = this.Description,
                            LinkedById = this.UserId,
                            MimeType = this.MimeType,
                            PatientId = this.PatientId,
                            PatientDisplayId = this.PatientDisplayId,
                            Secure = false,
                            SQLInstanceName = _currentDocumentSqlInstanceName,
                            StorageDatabaseName = documentDatabaseName,
                            StorageDocumentId = this.StorageDocumentId,
                            StorageTypeId = 2,
                            SubtypeId = this.SubtypeId,
                            TypeId = this.TypeId,
                            UserId = this.UserId,
                            ExpiresOn = this.ExpiresOn
                        }, null)).Result;
                    }
                }

                // The FDF bytes are encrypted before storage, mirroring the decryption in
                // LoadFdfStream. GetByteArrayFromStream reads them from position 0 and restores
                // the stream's position afterwards.
                if (this.TypeId == 10005)
                    Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_data_details_save_p", false, 0, this.Id, this.Template.Id, CryptoService.EncryptByteArray(GetByteArrayFromStream(FdfStream)))).Wait();

                // Runs for every document type after the upload, so it links the template to the
                // Id the service returned.
                Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_relationship_save_p", false, this.Id, this.Template.Id, 1)).Wait();

            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw TortaraException;
            }
            catch (SqlException SqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, Exception);
            }
        }

        #region IDispose Members
        /// <summary>
        /// Releases the rendered stream, the template and the FDF stream; the template is disposed
        /// only when its stream is loaded. Streams returned by Open or GetFromDatabase are separate
        /// objects, and the caller must dispose them.
        /// </summary>
        public void Dispose()
        {
            if (this._memoryStream != null)
            {
                this._memoryStream.Close();
                this._memoryStream.Dispose();
            }

            if (this.Template != null && this.Template.MemoryStream != null)
            {
                this.Template.Dispose();
            }

            if (this.FdfStream != null)
            {
                this.FdfStream.Close();
                this.FdfStream.Dispose();
            }
        }
        #endregion

        #region Methods

        #region General Methods
        /// <summary>
        /// Returns a new stream holding the document with signatures applied. Each call also
        /// replaces _memoryStream with a copy that has the on-page signatures drawn in.
        /// </summary>
        public MemoryStream Open()
        {
            string methodName = "Open";

            try
            {
                return ConstructDocumentWithSignatures();
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw TortaraException;
            }
            catch (SqlException SqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, Exception);
            }
        }

        /// <summary>
        /// Reloads Template from TemplateId on every call, replacing any template already held,
        /// then returns what the template's Open gives back.
        /// </summary>
        public MemoryStream OpenTemplate()
        {
            string methodName = "OpenTemplate";

            try
            {
                LoadTemplate();
                return Template.Open();
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw TortaraException;
            }
            catch (SqlException SqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, Exception);
            }
        }

        /// <summary>
        /// Downloads the stored bytes by Id and copies them into a new stream. After the copy the
        /// stream's position equals data.Length, so callers must rewind it before reading.
        /// </summary>
        public MemoryStream GetFromDatabase()
        {
            string methodName = "GetFromDatabase";

            try
            {
                MemoryStream retValue = new MemoryStream();
                string database = string.IsNullOrEmpty(this.StorageDatabaseName) ? this._currentDocumentDBName : this.StorageDatabaseName;

                // An empty download yields an empty stream.
                byte[] data = Task.Run(() => DocumentManagementServiceWrapper.DownloadDocumentFromDB(_server, Id)).Result;

                for (int i = 0; i < data.Length; i++)
                    retValue.WriteByte(data[i]);

                return retValue;
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw TortaraException;
            }
            catch (SqlException SqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, Exception);
            }
        }
        #endregion

        #region Private Methods
        #region Load/Save Methods
        /// <summary>
        /// Order matters here. Metadata supplies TemplateId and TypeId, which LoadTemplate and the
        /// form-data branch depend on, and the template stream must be loaded before form data is
        /// imported into it.
        /// </summary>
        private void Load()
        {
            string methodName = "Load";
            try
            {
                LoadDocumentMetadata();
                LoadTemplate();

                PDFDocument pdfViewDocument = new PDFDocument();
                pdfViewDocument.Load(Template.MemoryStream);

                if (this.TypeId == 10005)
                {
                    // LoadFdfStream assigns through the FdfStream setter, which already renders
                    // once; the render saved below replaces that one.
                    this.LoadFdfStream();
                    pdfViewDocument.Form.ImportData(this.FdfStream, PDFFormDataFormat.FDF);
                }

                this._memoryStream = new MemoryStream();
                pdfViewDocument.Save(this._memoryStream);
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw TortaraException;
            }
            catch (SqlException SqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, Exception);
            }
        }

        /// <summary>
        /// Builds a DocumentTemplate for TemplateId and loads it immediately. Failures are recorded
        /// on the call stack under the name LoadTemplateDocument, not under this method's name.
        /// </summary>
        private void LoadTemplate()
        {
            string methodName = "LoadTemplateDocument";
            try
            {
                this.Template = new DocumentTemplate(
                    this._server,
                    this.TemplateId,
                    this._currentDocumentSqlInstanceName);

                this.Template.Load();
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw TortaraException;
            }
            catch (SqlException SqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, Exception);
            }
        }

        /// <summary>
        /// Fills the properties from the first row of the first table returned by
        /// document_information_retrieve_p. An empty result throws and surfaces as a
        /// TortaraException recorded under the name GetDocumentMetadata.
        /// </summary>
        private void LoadDocumentMetadata()
        {
            string methodName = "GetDocumentMetadata";
            try
            {
                DataSet documentInformation = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_information_retrieve_p", false, Id)).Result;

                // Columns converted directly must be non-null, because Convert.ToInt32,
                // Convert.ToDateTime and Convert.ToBoolean throw on DBNull; the nullable columns
                // below are checked first.
                this.AssociationTypeId = Convert.ToInt32(documentInformation.Tables[0].Rows[0]["document_association_type_id"]);
                this.Name = documentInformation.Tables[0].Rows[0]["doc_name"].ToString();
                this.MimeType = documentInformation.Tables[0].Rows[0]["doc_mime_type"].ToString();
                this.Description = documentInformation.Tables[0].Rows[0]["doc_description"].ToString();
                this.LinkedById = Convert.ToInt32(documentInformation.Tables[0].Rows[0]["linked_by"]);
                this.TypeId = Convert.ToInt32(documentInformation.Tables[0].Rows[0]["document_type_id"]);
                this.CreateDate = Convert.ToDateTime(documentInformation.Tables[0].Rows[0]["create_date"]);
                this.ModifiedDate = Convert.ToDateTime(documentInformation.Tables[0].Rows[0]["modified_date"]);
                this.ModifiedById = Convert.ToInt32(documentInformation.Tables[0].Rows[0]["modified_by"]);
                this.Active = Convert.ToBoolean(documentInformation.Tables[0].Rows[0]["active"]);
                this.StorageTypeId = Convert.ToInt32(documentInformation.Tables[0].Rows[0]["document_storage_type_id"]);
                this.Deleted = Convert.ToBoolean(documentInformation.Tables[0].Rows[0]["deleted"]);
                this.SubtypeId = Convert.ToInt32(documentInformation.Tables[0].Rows[0]["document_subtype_id"]);

                // A null completed_on is stored as DateTime.MinValue, not null, which IsComplete
                // reads as not completed.
                this.CompletedOn = (DateTime?)((documentInformation.Tables[0].Rows[0]["completed_on"] == DBNull.Value) ? DateTime.MinValue : Convert.ToDateTime(documentInformation.Tables[0].Rows[0]["completed_on"]));
                this.CompletedBy = (documentInformation.Tables[0].Rows[0]["completed_by"] == DBNull.Value) ? 0 : Convert.ToInt32(documentInformation.Tables[0].Rows[0]["completed_by"]);
                // StorageDocumentId and AzureStorageID both come from this column. When the column
                // is null, the int form defaults to 0 and the string form to null.
                this.StorageDocumentId = documentInformation.Tables[0].Rows[0]["document_storage_document_id"] != DBNull.Value ? Convert.ToInt32(documentInformation.Tables[0].Rows[0]["document_storage_document_id"]) : 0;
                this.AzureStorageID = documentInformation.Tables[0].Rows[0]["document_storage_document_id"] != DBNull.Value ? documentInformation.Tables[0].Rows[0]["document_storage_document_id"].ToString() : null;
                // DBNull.ToString gives an empty string, so a missing database name becomes empty,
                // and Save then falls back to the current document database.
                this.StorageDatabaseName = documentInformation.Tables[0].Rows[0]["document_storage_db_name"].ToString();
                // The template id is read from the original_document_id column.
                this.TemplateId = Convert.ToInt32(documentInformation.Tables[0].Rows[0]["original_document_id"]);
                this.PatientDisplayId = documentInformation.Tables[0].Rows[0]["patient_display_id"].ToString();
                this.PatientId = documentInformation.Tables[0].Rows[0]["patient_id"] == DBNull.Value ? 0 : Convert.ToInt32(documentInformation.Tables[0].Rows[0]["patient_id"]);
                this.ExpiresOn = documentInformation.Tables[0].Rows[0]["expiration_date"] == DBNull.Value ? "" : documentInformation.Tables[0].Rows[0]["expiration_date"].ToString();
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw TortaraException;
            }
            catch (SqlException SqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, Exception);
            }
        }

        /// <summary>
        /// Fetches the stored form data for Id, decrypts it and assigns it through the FdfStream
        /// setter, which re-renders _memoryStream. When document_data is null, FdfStream keeps its
        /// previous value. Only Load calls this, after Template is set, which the setter requires.
        /// </summary>
        private void LoadFdfStream()
        {
            string methodName = "LoadFDFData";
            try
            {
                DataSet documentData = new DataSet();
                // Load is called only from the constructor and only for a positive id, so this
                // branch is taken whenever the method runs.
                if (this.Id > 0)
                {
                    documentData = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_data_information_retrieve_p", false, Id)).Result;
                }
                if (documentData.Tables[0].Rows[0]["document_data"] != DBNull.Value)
                {
                    this.FdfStream = new MemoryStream(CryptoService.DecryptByteArray((byte[])documentData.Tables[0].Rows[0]["document_data"]));
                }
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw TortaraException;
            }
            catch (SqlException SqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, Exception);
            }
        }
        #endregion

        #region Document creation with Signatures
        /// <summary>
        /// Fetches the signature rows and draws those with a valid page onto _memoryStream. It then
        /// appends a generated signature page for the remaining rows. Returns a new stream the
        /// caller owns, while _memoryStream is left holding the stamped pages.
        /// </summary>
        private MemoryStream ConstructDocumentWithSignatures()
        {
            string methodName = "ConstructDocumentWithSignatures";
            int signatureObjectTypeId;

            try
            {
                MemoryStream ms = new MemoryStream();

                // The id passed to the signature query depends only on the type: JavaScriptForm
                // gives 7, WebControlForm and MappedDocument give 8, and every other type gives
                // 10.
                switch (this.TypeId)
                {
                    case (int)Constants.DocumentType.JavaScriptForm://Form
                        signatureObjectTypeId = 7;
                        break;
                    case (int)Constants.DocumentType.WebControlForm://Web form
                        signatureObjectTypeId = 8;
                        break;
                    case (int)Constants.DocumentType.MappedDocument://Mapped document
                        signatureObjectTypeId = 8;
                        break;
                    default:
                        signatureObjectTypeId = 10;
                        break;
                }

                //According to the document type, get all signatures associated with this document (or subtypes)
                DataSet signatureDetails = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("rpt_signature_subreport_retrieve_p", false, signatureObjectTypeId, this.SubtypeId, this.Id)).Result;

                // AddSignatures must run first. It returns the page count that decides which rows
                // go on the extra page, and it replaces _memoryStream with the stamped copy merged
                // below.
                int pdfPageCount = AddSignatures(signatureDetails);
                using (MemoryStream pdfSignatureBlock = CreateSignatureDocument(pdfPageCount, signatureDetails))
                {
                    // A null block means every row had a page in range, so the stamped document is
                    // copied as is. Otherwise the signature page is appended after the document's
                    // own pages.
                    if (pdfSignatureBlock != null)
                    {
                        MemoryStream[] bundleStreams = { _memoryStream, pdfSignatureBlock };
                        PDFMerger merger = new PDFMerger();

                        foreach (MemoryStream currentDocumentStream in bundleStreams)
                        {
                            merger.AppendFile(currentDocumentStream, null);
                        }

                        merger.Save(ms);
                    }
                    else
                        _memoryStream.WriteTo(ms);
                }

                return ms;
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw TortaraException;
            }
            catch (SqlException SqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, Exception);
            }
        }

        /// <summary>
        /// Draws the signatures that have a valid page number onto the current document.
        /// </summary>
        /// <param name="signatureDetails">DataSet with all signatures</param>
        /// <returns>Number of pages on the current document</returns>
        private int AddSignatures(DataSet signatureDetails)
        {
            // Loads the current render and draws each row whose page_number lies within the page
            // count, then saves the result as the new _memoryStream. Rows outside that range are
            // left for CreateSignatureDocument. Example: with 3 pages, a row for page 2 is drawn
            // here, while rows for page 0, page 4 or a null page are not.
            string methodName = "AddSignatures";

            int pdfPageCount = 0;
            try
            {
                PDFFixedDocument pdfDocument = new PDFFixedDocument(this._memoryStream);
                PDFPage currentPage;
                PDFImage currentPageImage;
                PDFRgbColor pdfColor = new PDFRgbColor();
                PDFStandardFont pdfTextFieldFont = new PDFStandardFont(PDFStandardFontFace.Helvetica, 11);
                PDFBrush pdfBrush = new PDFBrush(pdfColor);

                pdfPageCount = pdfDocument.Pages.Count;

                foreach (DataRow rowSignature in signatureDetails.Tables[0].Rows)
                {
                    if (rowSignature["page_number"] != DBNull.Value && (Int32)rowSignature["page_number"] != 0 && (Int32)rowSignature["page_number"] <= pdfPageCount)
                    {
                        // page_number counts from 1 and Pages is indexed from 0, so page 1 maps to
                        // Pages[0].
                        currentPage = pdfDocument.Pages[(Int32)rowSignature["page_number"] - 1];
                        // With x_position 2 and y_position 3, left is 144 and top is 216; every
                        // item below is offset from top.
                        double left = (PDF_DPI * Convert.ToDouble(rowSignature["x_position"]));
                        double top = (PDF_DPI * Convert.ToDouble(rowSignature["y_position"]));
                        string text = rowSignature["sig_description"].ToString();

                        if (rowSignature["signed_by"] != null && rowSignature["signed_by"].ToString().Length > 0)
                        {
                            if (Convert.ToBoolean(rowSignature["digitally_signed"]))
                            {
                                DrawText(String.Format("Digitally Signed with {0} validation by", rowSignature["validation"].ToString()), currentPage, left, top - 15, 11, false, true, PDFTextAlign.TopLeft);
                                DrawText(rowSignature["signed_by"].ToString(), currentPage, left, top, 11, true, false, PDFTextAlign.TopLeft);
                            }
                            else if (rowSignature["image_data"] != null)
                            {
                                currentPageImage = new PDFImage(new System.Drawing.Bitmap(Imaging.LoadImageFromByteArray((byte[])rowSignature["image_data"])));
                                currentPage.Canvas.DrawImage(currentPageImage, left, top - 20, currentPageImage.Width * 0.65, currentPageImage.Height * 0.65, 0);
                                text += " (electronic signature)";
                            }
                        }

                        // Every placed row, signed or not, gets the signature line at top + 5 and
                        // its caption at top + 25. When signed_date has text, it is appended to
                        // the caption after " - ".
                        DrawText(SIGNATURE_LINE, currentPage, left, top + 5, 11, false, false, PDFTextAlign.TopLeft);
                        text += (rowSignature["signed_date"].ToString().Length == 0 ? string.Empty : " - " + rowSignature["signed_date"].ToString());
                        DrawText(text, currentPage, left, top + 25, 11, false, false, PDFTextAlign.TopLeft);
                    }
                }

                // Replacing _memoryStream here means the stamped pages are what
                // ConstructDocumentWithSignatures merges or copies.
                this._memoryStream = new MemoryStream();
                pdfDocument.Save(this._memoryStream);

                // The count is taken before any drawing, and no pages are added here, so it
                // matches the stamped document.
                return pdfPageCount;
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw TortaraException;
            }
            catch (SqlException SqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, Exception);
            }
        }

        /// <summary>
        /// Create a new PDF document that has all signatures that do not have a
        /// valid page number.  
        /// </summary>
        /// <param name="pdfPageCount">Number of pages on the current document (not
        /// including signature record)</param>
        /// <param name="signatureDetails">DataSet with all signatures</param>
        /// <returns>A memory stream that contains the PDF file or null if there is
        /// no need for a signature block.</returns>
        private MemoryStream CreateSignatureDocument(int pdfPageCount, DataSet signatureDetails)
        {
            // Returns null when no row falls outside the page range. Otherwise builds a one-page
            // PDF with a centered heading, one block for each out-of-range row, and a footer of
            // document details, all placed on that single page.
            string methodName = "CreateSignatureDocument";
            try
            {
                bool foundInvalidSignature = false;
                foreach (DataRow rowSignature in signatureDetails.Tables[0].Rows)
                {
                    if (rowSignature["page_number"] == DBNull.Value || (Int32)rowSignature["page_number"] == 0 || (Int32)rowSignature["page_number"] > pdfPageCount)
                    {
                        foundInvalidSignature = true;
                        break;
                    }
                }

                // Only create the document if there is at least one signature that could
                // not be placed on the pages of the current document.
                if (!foundInvalidSignature)
                    return null;

                // Set per row to add the electronic-signature suffix to that row's caption, then
                // reset at the end of the row so it does not carry into the next block.
                bool isElectronicSignature = false;
                PDFStandardFont pdfHeaderFont = new PDFStandardFont(PDFStandardFontFace.Helvetica, 18);
                PDFStandardFont pdfTextFieldFont = new PDFStandardFont(PDFStandardFontFace.Helvetica, 11);
                PDFBrush pdfBrush = new PDFBrush(new PDFRgbColor());

                // Create a new document to put all signatures on
                MemoryStream msDoc = new MemoryStream();
                PDFFixedDocument pdfDocument = new PDFFixedDocument();
                PDFPage currentPage = pdfDocument.Pages.Add();
                pdfHeaderFont.Bold = true;
                pdfHeaderFont.Italic = false;
                // Uses two columns: signature content at x 50 and date content at x 400. Rows
                // start at y 90 and each advances by 75, so the third listed row sits at 90 + 150
                // = 240.
                int positionX = 50;
                int positionX2 = 400;
                int positionY = 90;
                string text = "";

                // Write signature block
                currentPage.Canvas.DrawText("Required Signature(s)", pdfHeaderFont, null, pdfBrush, currentPage.Width / 2, 35,
                    0, PDFTextAlign.Center);

                for (int i = 0; i < signatureDetails.Tables[0].Rows.Count; i++)
                {
                    // Mirrors the AddSignatures test for null, zero and too-large page numbers, so
                    // those rows appear here instead of on a document page.
                    if (signatureDetails.Tables[0].Rows[i]["page_number"] == DBNull.Value || (Int32)signatureDetails.Tables[0].Rows[i]["page_number"] == 0 || (Int32)signatureDetails.Tables[0].Rows[i]["page_number"] > pdfPageCount)
                    {
                        // Signed rows show either the digital-signature text with signer and date,
                        // or the signature image with its date. Unsigned rows add text only when
                        // cancelled; otherwise they get just the blank lines and caption.
                        if (signatureDetails.Tables[0].Rows[i]["signed_by"] != null && signatureDetails.Tables[0].Rows[i]["signed_by"].ToString().Length > 0)
                        {
                            // If the signature was a digital signature
                            if (Convert.ToBoolean(signatureDetails.Tables[0].Rows[i]["digitally_signed"]))
                            {
                                isElectronicSignature = false;
                                // The one shared font's Italic and Bold flags are switched around
                                // each draw and switched back afterwards, since every later line
                                // reuses the same font object.
                                pdfTextFieldFont.Italic = true;
                                text = "Digitally Signed with " + signatureDetails.Tables[0].Rows[i]["validation"].ToString() +
                                    " validation by";
                                currentPage.Canvas.DrawText(text, pdfTextFieldFont, null, pdfBrush, positionX, positionY - 15,
                                    0, PDFTextAlign.TopLeft);
                                pdfTextFieldFont.Italic = false;
                                pdfTextFieldFont.Bold = true;
                                text = signatureDetails.Tables[0].Rows[i]["signed_by"].ToString();
                                currentPage.Canvas.DrawText(text, pdfTextFieldFont, null, pdfBrush, positionX, positionY,
                                    0, PDFTextAlign.TopLeft);
                                text = signatureDetails.Tables[0].Rows[i]["signed_date"].ToString();
                                currentPage.Canvas.DrawText(text, pdfTextFieldFont, null, pdfBrush, positionX2, positionY,
                                    0, PDFTextAlign.TopLeft);
                                pdfTextFieldFont.Bold = false;
                            }
                            else
                            {
                                // If the signature was an image signature
                                if (signatureDetails.Tables[0].Rows[i]["image_data"] != null)
                                {
                                    isElectronicSignature = true;
                                    PDFImage currentPageImage = new PDFImage(new System.Drawing.Bitmap(Imaging.LoadImageFromByteArray((byte[])signatureDetails.Tables[0].Rows[i]["image_data"])));
                                    currentPage.Canvas.DrawImage(currentPageImage, positionX, positionY - 20,
                                        currentPageImage.Width * 0.65, currentPageImage.Height * 0.65, 0);
                                    pdfTextFieldFont.Bold = true;
                                    text = signatureDetails.Tables[0].Rows[i]["signed_date"].ToString();
                                    currentPage.Canvas.DrawText(text, pdfTextFieldFont, null, pdfBrush,
                                        positionX2, positionY, 0, PDFTextAlign.TopLeft);
                                    pdfTextFieldFont.Bold = false;
                                }
                            }
                        }
                        else
                        {
                            // Cancelled rows print "Signature <description> by <name>" in italics,
                            // with the cancellation date in the date column.
                            if (Convert.ToBoolean(signatureDetails.Tables[0].Rows[i]["cancelled"]))
                            {
                                isElectronicSignature = false;
                                string cancelDescription = signatureDetails.Tables[0].Rows[i]["cancelled_description"].ToString();
                                pdfTextFieldFont.Italic = true;
                                text = "Signature " + cancelDescription + " by " +
                                    signatureDetails.Tables[0].Rows[i]["cancelled_by"].ToString();
                                currentPage.Canvas.DrawText(text, pdfTextFieldFont, null, pdfBrush, positionX, positionY,
                                    0, PDFTextAlign.TopLeft);
                                pdfTextFieldFont.Italic = false;
                                text = signatureDetails.Tables[0].Rows[i]["cancelled_date"].ToString();
                                currentPage.Canvas.DrawText(text, pdfTextFieldFont, null, pdfBrush,
                                    positionX2, positionY, 0, PDFTextAlign.TopLeft);
                                pdfTextFieldFont.Bold = false;
                            }
                        }

                        currentPage.Canvas.DrawText(SIGNATURE_LINE, pdfTextFieldFont, null, pdfBrush, positionX, positionY + 5,
                            0, PDFTextAlign.TopLeft);
                        currentPage.Canvas.DrawText(DATE_LINE, pdfTextFieldFont, null, pdfBrush, positionX2, positionY + 5,
                            0, PDFTextAlign.TopLeft);
                        if (isElectronicSignature)
                        {
                            text = signatureDetails.Tables[0].Rows[i]["sig_description"].ToString() + "(electronic signature)";
                        }
                        else
                        {
                            text = signatureDetails.Tables[0].Rows[i]["sig_description"].ToString();
                        }
                        currentPage.Canvas.DrawText(text, pdfTextFieldFont, null, pdfBrush, positionX, positionY + 25,
                            0, PDFTextAlign.TopLeft);
                        text = "Date/Time";
                        currentPage.Canvas.DrawText(text, pdfTextFieldFont, null, pdfBrush, positionX2, positionY + 25,
                            0, PDFTextAlign.TopLeft);
                        positionY += 75;
                        isElectronicSignature = false;
                    }
                }

                // Add additional information about this document.
                pdfTextFieldFont.Italic = true;
                // The patient line is skipped for web-control forms. The name and description
                // lines follow 15 and 30 points below the y where a next row would have started.
                if (TypeId != (int)Constants.DocumentType.WebControlForm)//Web forms
                {
                    currentPage.Canvas.DrawText("Document associated with Patient: " + PatientDisplayId, pdfTextFieldFont,
                    null, pdfBrush, positionX, positionY, 0, PDFTextAlign.TopLeft);
                }
                currentPage.Canvas.DrawText("Document Name: " + Name, pdfTextFieldFont, null, pdfBrush, positionX,
                    positionY + 15, 0, PDFTextAlign.TopLeft);
                currentPage.Canvas.DrawText("Document Description: " + Description, pdfTextFieldFont, null,
                    pdfBrush, positionX, positionY + 30, 0, PDFTextAlign.TopLeft);

                // ConstructDocumentWithSignatures disposes the returned stream after merging it.
                pdfDocument.Save(msDoc);

                return msDoc;
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw TortaraException;
            }
            catch (SqlException SqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, Exception);
            }
        }
        #endregion

        #region General Functions
        /// <summary>
        /// Copies a whole stream into an array. A seekable stream is read from the start and its
        /// position is put back afterwards, even on failure; a non-seekable stream is read from its
        /// current position.
        /// </summary>
        private byte[] GetByteArrayFromStream(Stream stream)
        {
            long originalPosition = 0;

            if (stream.CanSeek)
            {
                originalPosition = stream.Position;
                stream.Position = 0;
            }

            try
            {
                // The buffer starts at 4096 bytes and doubles when it fills while more data
                // remains. The single ReadByte below tells a full buffer apart from the end of the
                // stream.
                byte[] readBuffer = new byte[4096];

                int bytesRead;
                int totalBytesRead = 0;

                while ((bytesRead = stream.Read(readBuffer, totalBytesRead, readBuffer.Length - totalBytesRead)) > 0)
                {
                    totalBytesRead += bytesRead;

                    // For a 5000-byte stream: the first read fills 4096 bytes, and ReadByte finds
                    // a 4097th. The buffer then grows to 8192 holding 4097 bytes, and the next
                    // read adds the last 903.
                    if (totalBytesRead == readBuffer.Length)
                    {
                        int lastByte = stream.ReadByte();
                        if (lastByte != -1)
                        {
                            byte[] buffer = new byte[readBuffer.Length * 2];
                            Buffer.BlockCopy(readBuffer, 0, buffer, 0, readBuffer.Length);
                            Buffer.SetByte(buffer, totalBytesRead, (byte)lastByte);
                            readBuffer = buffer;
                            totalBytesRead++;
                        }
                    }
                }

                byte[] buffer2 = readBuffer;
                // The result is trimmed to the bytes actually read. A stream of exactly 4096 bytes
                // returns the buffer itself, and an empty stream returns an empty array.
                if (readBuffer.Length != totalBytesRead)
                {
                    buffer2 = new byte[totalBytesRead];
                    Buffer.BlockCopy(readBuffer, 0, buffer2, 0, totalBytesRead);
                }
                return buffer2;
            }
            finally
            {
                if (stream.CanSeek) { stream.Position = originalPosition; }
            }
        }

        /// <summary>
        /// Draws text on a page with a Helvetica font of the given size and style.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="page"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="fontSize"></param>
        /// <param name="bold"></param>
        /// <param name="italic"></param>
        /// <param name="alignment"></param>
        private void DrawText(string text, PDFPage page, double x, double y, double fontSize, bool bold, bool italic, PDFTextAlign alignment)
        {
            // Builds a new Helvetica font per call, so the bold and italic flags never carry over
            // to other text, unlike the shared font in CreateSignatureDocument.
            string methodName = "DrawText";

            try
            {
                PDFStandardFont pdfTextFieldFont = new PDFStandardFont(PDFStandardFontFace.Helvetica, fontSize);
                pdfTextFieldFont.Bold = bold;
                pdfTextFieldFont.Italic = italic;
                page.Canvas.DrawText(text, pdfTextFieldFont, new PDFBrush(new PDFRgbColor()), x, y, 0, alignment);
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw TortaraException;
            }
            catch (SqlException SqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, Exception);
            }
        }

        /// <summary>
        /// Draws text on a page with the given font.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="page"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="font"></param>
        /// <param name="alignment"></param>
        private void DrawText(string text, PDFPage page, double x, double y, PDFFont font, PDFTextAlign alignment)
        {
            // Uses the caller's font as given, so any size, bold or italic setting comes from that
            // font object.
            string methodName = "DrawText";

            try
            {
                page.Canvas.DrawText(text, font, new PDFBrush(new PDFRgbColor()), x, y, 0, alignment);
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw TortaraException;
            }
            catch (SqlException SqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, SqlException);
            }
            catch (Exception Exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, Exception);
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
