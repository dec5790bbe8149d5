/*
 * Holds the ids, names and working-area paths of one stored document. The parameterless
 * constructor leaves everything at defaults for the caller to set. The other fetches the
 * document's record from the remote data service by id and fills every field from it, deriving
 * three PDF paths under the application's Templates\WorkArea folder.
 */
using System;
using System.Linq;
using System.Data;

using System.Windows.Forms;
using Tortara.Framework.Remote.Shared;

using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

using System.Threading.Tasks;

namespace Solsalio.Common.Forms
{
    public class PDFDocumentInfo
    {
        #region Public Members
        public int originalDocumentId { get; set; }
        public int finalizedDocumentId { get; set; }
        public int documentTypeId { get; set; }
        public int documentSubtypeId { get; set; }
        public string documentName { get; set; }
        public string documentDescription { get; set; }
        public string documentFullPath { get; set; }
        public string signaturePageFullPath { get; set; }
        public string mergedDocumentFullPath { get; set; }
        public bool patientDocument { get; set; }
        public int patientId { get; set; }
        public string documentStorageDbName { get; set; }
        public int documentStorageDocumentId { get; set; }
        public int documentStorageTypeId { get; set; }
        public string patientDisplayId { get; set; }
        #endregion
        #region Constructors
        public PDFDocumentInfo()
        {
        }
        // Creates a document object from the document information retrieved for the given id
        public PDFDocumentInfo(SdiForm sdiForm, int documentId)
        {
            // Ends in a backslash so file names can be appended directly.
            string path = Application.StartupPath + "\\Templates\\WorkArea\\";

            DataSet ds = new DataSet();
            // The remote call runs on the thread pool and the constructor blocks on Result until
            // the DataSet arrives, so a failure in the call surfaces here.
            ds = Task<DataSet>.Run(() => RemoteDataAccessServiceWrapper.GetData("document_information_retrieve_p", false, new object[] { documentId })).Result;

            // Only the first row of the first table is read, and the int casts expect these
            // columns to hold non-null integers.
            originalDocumentId = (int)ds.Tables[0].Rows[0]["original_document_id"];
            finalizedDocumentId = (int)ds.Tables[0].Rows[0]["document_id"];
            documentTypeId = (int)ds.Tables[0].Rows[0]["document_type_id"];
            documentSubtypeId = (int)ds.Tables[0].Rows[0]["document_subtype_id"];
            documentName = ds.Tables[0].Rows[0]["doc_name"].ToString();
            documentDescription = ds.Tables[0].Rows[0]["doc_description"].ToString();
            // For doc_name "Consent" and original id 40 the three paths end in "Consent_40.pdf",
            // "Consent_40_Signatures.pdf" and "Consent_40_Merged.pdf", all keyed by the original
            // rather than the finalized id.
            documentFullPath = path + documentName + "_" + originalDocumentId.ToString() + ".pdf";
            signaturePageFullPath = path + documentName + "_" + originalDocumentId.ToString() + "_Signatures.pdf";
            mergedDocumentFullPath = path + documentName + "_" + originalDocumentId.ToString() + "_Merged.pdf";
            documentStorageDbName = ds.Tables[0].Rows[0]["document_storage_db_name"].ToString();
            documentStorageDocumentId = (int)ds.Tables[0].Rows[0]["document_storage_document_id"];
            patientDisplayId = ds.Tables[0].Rows[0]["patient_display_id"].ToString();
            // A null patient_id marks a document not tied to a patient; patientId is then left at
            // 0.
            if (ds.Tables[0].Rows[0]["patient_id"] == DBNull.Value)
            {
                patientDocument = false;
            }
            else
            {
                patientId = (int)ds.Tables[0].Rows[0]["patient_id"];
                patientDocument = true;
            }
        }
        #endregion
    }
}
