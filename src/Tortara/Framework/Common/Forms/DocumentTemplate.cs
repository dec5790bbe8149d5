using System;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Tortara.Framework.Common.Forms
{
    /// <summary>
    /// The blank form a Document is filled on. A template is itself a stored document, so Load reads
    /// its bytes by Id from the document store the same way Document.GetFromDatabase does.
    /// </summary>
    public class DocumentTemplate : IDisposable
    {
        private const string CLASS_NAME = "DocumentTemplate";

        private readonly string _server;

        public int Id { get; set; }

        public MemoryStream MemoryStream { get; private set; }

        public string MimeType { get; private set; }

        public string DocumentName { get; private set; }

        public int DocumentSubtypeId { get; private set; }

        public DocumentTemplate(string server, int id, string sqlInstanceName)
        {
            this._server = server;
            this.Id = id;
        }

        public void Load()
        {
            string methodName = "Load";
            try
            {
                byte[] data = Task.Run(() => DocumentManagementServiceWrapper.DownloadDocumentFromDB(_server, Id)).Result;
                this.MemoryStream = new MemoryStream(data);

                // The template's own metadata, read as Document.LoadDocumentMetadata reads a document's.
                DataSet templateInformation = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_information_retrieve_p", false, Id)).Result;
                this.MimeType = templateInformation.Tables[0].Rows[0]["doc_mime_type"].ToString();
                this.DocumentName = templateInformation.Tables[0].Rows[0]["doc_name"].ToString();
                this.DocumentSubtypeId = Convert.ToInt32(templateInformation.Tables[0].Rows[0]["document_subtype_id"]);
            }
            catch (TortaraException TortaraException)
            {
                TortaraException.CallStack.Push(CLASS_NAME, methodName);
                throw TortaraException;
            }
            catch (Exception Exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, Exception);
            }
        }

        /// <summary>
        /// The values that prefill the template's fields for a patient (document_field_name, lookup_value).
        /// </summary>
        public DataSet RetrieveLookupFields(int patientId)
        {
            return Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_lookup_field_mappings_retrieve_p", false, patientId.ToString())).Result;
        }

        /// <summary>
        /// Returns a new stream over the template's bytes. The caller must dispose it.
        /// </summary>
        public MemoryStream Open()
        {
            return new MemoryStream(this.MemoryStream.ToArray());
        }

        public void Dispose()
        {
            if (this.MemoryStream != null)
                this.MemoryStream.Dispose();
        }
    }
}
