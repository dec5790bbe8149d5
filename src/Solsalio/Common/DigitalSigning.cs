/*
 * Prepares, signs, finalizes and stores PDF form documents for a WinForms client, and builds the
 * icon sets that the signing tree views and grid cells use. Record data comes from stored
 * procedures through RemoteDataAccessServiceWrapper, and each call is awaited by blocking on
 * Task.Run(...).Result. DownloadTemplate fetches a template into a local work folder, from the
 * document database or a file-server folder, and skips the fetch when the file is already there.
 * New documents are copied from the template and prefilled from field mappings. Saved documents
 * are rebuilt by importing decrypted FDF data, and GetPDFData exports the filled form as FDF
 * bytes. FinalizeDocument draws a signature page from the signing records, merges it after the
 * document, then either flattens the result locally (CustomDocumentInfo path) or uploads it
 * (PDFDocumentInfo path), and CleanUpDocuments deletes the temporary files.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Resources;
using System.Threading.Tasks;

using Microsoft.Win32;
using System.Windows.Forms;

using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Report;
using Tortara.Framework.Common.Grid;
using Tortara.Framework.Biometrics;
using Tortara.Framework.Common;
using Tortara.Framework.Remote;
using Tortara.Framework.App;
using Tortara.Framework.Resource;
using Tortara.Framework.Cryptography;

using O2S.Components.PDF4NET;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.Graphics.Shapes;
using O2S.Components.PDF4NET.Graphics.Fonts;
using O2S.Components.PDFView4NET;
using O2S.Components.PDFView4NET.Forms;

using Tortara.Framework.WebAPI.Shared.DocumentManagement;
using Tortara.Framework.WebAPI.Shared.DataAccess;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared.Core;
using Tortara.Framework.WebAPI.Client;

namespace Solsalio.Common
{
    #region *-------- DigitalSigning Class --------*

    /// <summary>
    /// This class prepares, signs, finalizes and saves PDF documents.
    /// </summary>
    public class DigitalSigning
    {
        /// <summary>
        /// Passed with each method's own METHOD_NAME to every TortaraException raised or re-thrown
        /// here, so the error's call stack names this class.
        /// </summary>
        private static string CLASS_NAME = "DigitalSigning";

        #region *-------- Constructor --------*

        /// <summary>
        /// Constructor
        /// </summary>
        public DigitalSigning() { }

        #endregion

        #region *-------- Document Signing Functions --------*
        #region *** Create Signing TreeView Imagelist ***

        /// <summary>
        /// This function creates an Imagelist that can be used in Document Signature
        /// releated Treeviews.
        /// </summary>
        /// <returns></returns>
        public static ImageList CreateTreeViewImageListForChart()
        {
            // Returns the plain signing image list with one more icon, key "-4", added to it, so a
            // chart tree can use every signing key as well as this one.
            string METHOD_NAME = "CreateTreeViewImageListForChart";
            ImageList tvImageList = new ImageList();
            Size imageSize = new Size(16, 16);
            try
            {
                // Starting from CreateTreeViewSigningImageList keeps the chart list's keys in step
                // with the signing list, so a key added there shows up here too.
                tvImageList = CreateTreeViewSigningImageList();

                // doc  
                tvImageList.Images.Add("-4", new System.Drawing.Icon(Tortara.Framework.Resource.ResourceManagement.GetIcon("profile"), imageSize));

                return tvImageList;
            }
            catch (TortaraException ne)
            {
                // A TortaraException raised lower down already carries a call stack; this class
                // and method are pushed onto it and the same object is thrown again, so the stack
                // gains one frame per level it passes. SqlException and any other exception are
                // instead wrapped in a new TortaraException with an empty message, which is given
                // the original exception.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// This function creates an Imagelist that can be used in the Signings
        /// treeview, including an Edit Icon.
        /// </summary>
        /// <returns></returns>
        public static ImageList CreateTreeViewSigningImageListWithEdit()
        {
            // Builds the same string keys as CreateTreeViewSigningImageList ("-5", "-1", "0" to
            // "5"). Keys "0" to "5" get the WithEdit icon variants and "-5" and "-1" get the same
            // icons as the plain list, so a tree can switch between the two lists without changing
            // any node's key.
            string METHOD_NAME = "CreateTreeViewSigningImageListWithEdit";
            try
            {
                ImageList tvImageList = new ImageList();
                Size imageSize = new Size(16, 16);

                // default picture - no signings
                tvImageList.Images.Add("-5", new System.Drawing.Icon(Tortara.Framework.Resource.ResourceManagement.GetIcon("mostlyblank"), imageSize));

                // non-signatory node
                tvImageList.Images.Add("-1", new System.Drawing.Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("Dash"), imageSize));

                // signatures - variable counts/names
                tvImageList.Images.Add("0", new System.Drawing.Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("UserUnsignedWithEdit"), imageSize));
                // Keys are strings, not indexes, so a TreeNode picks its icon through ImageKey and
                // the order of these Add calls does not matter.
                tvImageList.Images.Add("1", new System.Drawing.Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("UserSignedWithEdit"), imageSize));
                tvImageList.Images.Add("2", new System.Drawing.Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("UsersSignedWithEdit"), imageSize));
                tvImageList.Images.Add("3", new System.Drawing.Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("UsersPartSignedWithEdit"), imageSize));
                tvImageList.Images.Add("4", new System.Drawing.Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("DashRedWithEdit"), imageSize));
                tvImageList.Images.Add("5", new System.Drawing.Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("UsersUnsignedWithEdit"), imageSize));

                return tvImageList;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// This function creates an Imagelist that can be used in the Signings
        /// treeview.
        /// </summary>
        /// <returns></returns>
        public static ImageList CreateTreeViewSigningImageList()
        {
            // The key is the signing state of a node, written as a string: "-5" for no signings,
            // "-1" for a node that is not a signatory, and "0" to "5" for the signature states
            // named by each icon. Every icon is requested at 16 by 16, and the Icon(Icon, Size)
            // constructor picks the image in the icon closest to that size.
            string METHOD_NAME = "CreateTreeViewSigningImageList";
            try
            {
                ImageList tvImageList = new ImageList();
                Size imageSize = new Size(16, 16);

                // default picture - no signings
                tvImageList.Images.Add("-5", new System.Drawing.Icon(Tortara.Framework.Resource.ResourceManagement.GetIcon("mostlyblank"), imageSize));

                // non-signatory node
                tvImageList.Images.Add("-1", new System.Drawing.Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("Dash"), imageSize));

                // signatures - variable counts/names
                tvImageList.Images.Add("0", new System.Drawing.Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("UserUnsigned"), imageSize));
                // The blank icon above comes from Tortara.Framework.Resource.ResourceManagement,
                // while this one and the other signature icons come from
                // Tortara.Framework.App.Resource.ResourceManagment, so a new icon must be
                // requested from the class that holds it.
                tvImageList.Images.Add("1", new System.Drawing.Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("UserSigned"), imageSize));
                tvImageList.Images.Add("2", new System.Drawing.Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("UsersSigned"), imageSize));
                tvImageList.Images.Add("3", new System.Drawing.Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("UsersPartSigned"), imageSize));
                tvImageList.Images.Add("4", new System.Drawing.Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("DashRed"), imageSize));
                tvImageList.Images.Add("5", new System.Drawing.Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("UsersUnsigned"), imageSize));

                return tvImageList;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// This function creates an ImageViewer object that specifies the 
        /// various types of signature I/O that can be used on a cell.
        /// </summary>
        /// <returns></returns>
        public static ImageViewer InitSigningCellViewer()
        {
            string METHOD_NAME = "InitSigningCellViewer";
            try
            {
                // Unlike the tree lists, the grid viewer keys its images by integer, registering
                // 0, 1, 2, 3 and -1 below, so a cell value selects an image by number.
                Tortara.Framework.Common.Grid.ImageViewer iv = new ImageViewer(0, 0);
                Size imageSize = new Size(16, 16);

                iv.addImage(0, new System.Drawing.Icon(Tortara.Framework.Resource.ResourceManagement.GetIcon("no_access"), imageSize));
                iv.addImage(1, new System.Drawing.Icon(Tortara.Framework.Resource.ResourceManagement.GetIcon("Person"), imageSize));
                iv.addImage(2, new System.Drawing.Icon(Tortara.Framework.Resource.ResourceManagement.GetIcon("_2persons"), imageSize));
                iv.addImage(3, new System.Drawing.Icon(Tortara.Framework.Resource.ResourceManagement.GetIcon("_2persons_revoked"), imageSize));
                // Key -1 is registered after the non-negative keys; with integer keys the order of
                // the addImage calls does not change which number maps to which icon.
                iv.addImage(-1, new System.Drawing.Icon(Tortara.Framework.Resource.ResourceManagement.GetIcon("Report"), imageSize));

                return iv;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
        #endregion
        #region *** CustomDocumentInfo Class Functions ***

        /// <summary>
        /// This function builds a document information object for a 
        /// finalized document and its original template.
        /// </summary>
        /// <param name="sdiForm"></param>
        /// <param name="workFolder"></param>
        /// <param name="finalizedDocumentID"></param>
        /// <returns></returns>
        public static CustomDocumentInfo GetDocInfoObject(SdiForm sdiForm, string workFolder, int finalizedDocumentID)
        {
            // Reads the finalized document's record and its template's record and copies their
            // fields into a new CustomDocumentInfo. Unlike PrepareSavedDocument, it creates no
            // folders, downloads nothing and does not set TemplateDocumentSubtype; it only fills
            // metadata.
            string METHOD_NAME = "GetDocInfoObject";
            CustomDocumentInfo docInfo = new CustomDocumentInfo();

            try
            {
                // Task.Run starts the remote call on a thread-pool thread, and .Result blocks this
                // thread until the call finishes. An error inside the call arrives as an
                // AggregateException and is wrapped by the general catch below.
                DataSet dsFinalizedDocumentInfo = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_data_information_retrieve_p", false, finalizedDocumentID.ToString())).Result;
                DataSet dsTemplateDocumentInfo = new DataSet();
                // When the finalized lookup returns no rows the template DataSet stays empty, and
                // the row reads below throw; the error is then wrapped as a TortaraException.
                if (dsFinalizedDocumentInfo.Tables[0].Rows.Count > 0)
                    dsTemplateDocumentInfo = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_data_information_retrieve_p", false, dsFinalizedDocumentInfo.Tables[0].Rows[0]["original_document_id"].ToString())).Result;
                // workFolder is expected without a trailing separator, because "\\WorkArea\\" is
                // appended directly. For example, C:\\Temp gives C:\\Temp\\WorkArea\\.
                docInfo.WorkingAreaPath = workFolder + "\\WorkArea\\";
                docInfo.FinalizedDocumentID = finalizedDocumentID;
                // Each file name is doc_name followed by doc_mime_type with nothing between them.
                // For example, "Consent" and ".pdf" give "Consent.pdf", so the mime column must
                // hold the extension with its dot.
                docInfo.FinalizedFileName = dsFinalizedDocumentInfo.Tables[0].Rows[0]["doc_name"].ToString() + dsFinalizedDocumentInfo.Tables[0].Rows[0]["doc_mime_type"].ToString();
                // The description is taken from the finalized row, while the id, extension, type
                // and name below come from the template row fetched through original_document_id.
                docInfo.TemplateDocumentDescription = dsFinalizedDocumentInfo.Tables[0].Rows[0]["doc_description"].ToString();
                docInfo.TemplateDocumentID = Convert.ToInt32(dsTemplateDocumentInfo.Tables[0].Rows[0]["document_id"]);
                docInfo.TemplateDocumentExtension = dsTemplateDocumentInfo.Tables[0].Rows[0]["doc_mime_type"].ToString();
                docInfo.TemplateDocumentType = Convert.ToInt32(dsTemplateDocumentInfo.Tables[0].Rows[0]["document_type_id"]);
                docInfo.TemplateDocumentName = dsTemplateDocumentInfo.Tables[0].Rows[0]["doc_name"].ToString() + dsTemplateDocumentInfo.Tables[0].Rows[0]["doc_mime_type"].ToString();
                // The template path is directly under workFolder, not under WorkArea. This matches
                // where PrepareSavedDocument downloads the template, so both methods point at the
                // same cached file.
                docInfo.TemplateDocumentFullPath = workFolder + "\\" + docInfo.TemplateDocumentName;
                // Convert.ToInt32 throws InvalidCastException on DBNull, so a finalized row
                // without a patient fails here and is wrapped as a TortaraException.
                docInfo.patientID = Convert.ToInt32(dsFinalizedDocumentInfo.Tables[0].Rows[0]["patient_id"]);
                // A database NULL comes back as DBNull.Value, so the detail id is read only when
                // the field holds a value.
                if (dsFinalizedDocumentInfo.Tables[0].Rows[0]["document_detail_id"] != DBNull.Value)
                    docInfo.FDFDetailID = Convert.ToInt32(dsFinalizedDocumentInfo.Tables[0].Rows[0]["document_detail_id"]);
                return docInfo;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        #region *** Saved Document Previewing ***

        /// <summary>
        /// This function downloads the linked PDF document if it does not
        /// already exist locally.
        /// </summary>
        /// <param name="sdiForm"></param>
        /// <param name="docInfo"></param>
        /// <param name="appObject"></param>
        public static void PrepareSavedPdf(SdiForm sdiForm, PDFDocumentInfo docInfo, App appObject)
        {
            // Makes sure the linked PDF named by docInfo exists locally before it is previewed,
            // downloading it only when docInfo.documentFullPath is missing.
            string METHOD_NAME = "PrepareSavedPdf";
            try
            {
                // The download folder is fixed under the application's startup directory, whatever
                // the work folder is elsewhere, and DownloadTemplate creates it if it is missing.
                string currentTemplateFolder = Application.StartupPath + "\\Templates\\WorkArea\\";
                string tempFileName = "";

                string CurrentFileServerDocPath = sdiForm.appObject.Preferences.GetPreference("CurrentFileServerDocPath");
                string CurrentDocumentPath = sdiForm.appObject.Preferences.GetPreference("CurrentDocumentPath");

                // The file-server source is the TEMPLATES folder under the
                // CurrentFileServerDocPath preference. Because "TEMPLATES" is appended directly,
                // the preference must end with a path separator.
                tempFileName = CurrentFileServerDocPath + "TEMPLATES";

                // The same storage document id goes to both id parameters of DownloadTemplate, and
                // the storage database name decides whether the bytes come from the database or
                // from the TEMPLATES folder.
                if (!File.Exists(docInfo.documentFullPath))
                    DownloadTemplate(currentTemplateFolder.ToString(),
                                     docInfo.documentName,
                                     docInfo.documentFullPath,
                                     tempFileName,
                                     sdiForm.Server, appObject,
                                     docInfo.documentStorageDocumentId,
                                     docInfo.documentStorageDbName.ToString(),
                                     docInfo.documentStorageDocumentId);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// This function downloads the linked PDF template and fills in the 
        /// actual data from the downloaded FDF informtion.
        /// </summary>
        /// <param name="sdiForm"></param>
        /// <param name="finalizedDocumentID"></param>
        /// <param name="workFolder"></param>
        /// <returns></returns>
        public static CustomDocumentInfo PrepareSavedDocument(SdiForm sdiForm, int finalizedDocumentID, string workFolder, App appObject)
        {
            // Rebuilds a previously saved document. It looks up the finalized record and its
            // template, creates the work folders, and fills a CustomDocumentInfo. For template
            // type 10004 it then downloads the template and imports the stored, decrypted FDF data
            // into it, which produces the prepared PDF. For any other type, it only returns the
            // metadata.
            string METHOD_NAME = "PrepareSavedDocument";
            CustomDocumentInfo docInfo = new CustomDocumentInfo();
            DataSet dsFinalizedDocumentInfo = new DataSet();
            DataSet dsTemplateDocumentInfo = new DataSet();
            string currentTemplateFolder = "";
            string tempTemplateName = "";
            string tempTemplateFullPath = "";
            string tempFinalDocumentName = "";
            MemoryStream outStream = new MemoryStream();

            try
            {
                string CurrentFileServerDocPath = sdiForm.appObject.Preferences.GetPreference("CurrentFileServerDocPath");
                string DocumentSqlInstanceName = sdiForm.appObject.Preferences.GetPreference("DocumentSqlInstanceName");

                // Retrieve FDF file information from requested document
                dsFinalizedDocumentInfo = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_data_information_retrieve_p", false, finalizedDocumentID.ToString())).Result;
                // This is a two-step lookup with the same procedure: the finalized document's row
                // supplies original_document_id, which is then used to fetch the template's row.
                if (dsFinalizedDocumentInfo.Tables[0].Rows.Count > 0)
                    dsTemplateDocumentInfo = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_data_information_retrieve_p", false, dsFinalizedDocumentInfo.Tables[0].Rows[0]["original_document_id"].ToString())).Result;

                // Only the first row of each result is used. If either lookup returns no rows,
                // this first read throws and the error is wrapped as a TortaraException.
                tempTemplateName = dsTemplateDocumentInfo.Tables[0].Rows[0]["doc_name"].ToString() + dsTemplateDocumentInfo.Tables[0].Rows[0]["doc_mime_type"].ToString();
                tempTemplateFullPath = workFolder + "\\" + tempTemplateName;
                tempFinalDocumentName = dsFinalizedDocumentInfo.Tables[0].Rows[0]["doc_name"].ToString() + dsFinalizedDocumentInfo.Tables[0].Rows[0]["doc_mime_type"].ToString();

                // WorkArea holds the working copies whose paths come from CustomDocumentInfo, so
                // both it and its parent are created before any file is written.
                docInfo.WorkingAreaPath = workFolder + "\\WorkArea\\";
                if (!Directory.Exists(workFolder))
                    Directory.CreateDirectory(workFolder);
                if (!Directory.Exists(docInfo.WorkingAreaPath))
                    Directory.CreateDirectory(docInfo.WorkingAreaPath);

                docInfo.FinalizedDocumentID = finalizedDocumentID;
                docInfo.FinalizedFileName = tempFinalDocumentName;
                docInfo.TemplateDocumentDescription = dsFinalizedDocumentInfo.Tables[0].Rows[0]["doc_description"].ToString();
                docInfo.TemplateDocumentID = Convert.ToInt32(dsTemplateDocumentInfo.Tables[0].Rows[0]["document_id"]);
                docInfo.TemplateDocumentExtension = dsTemplateDocumentInfo.Tables[0].Rows[0]["doc_mime_type"].ToString();
                docInfo.TemplateDocumentType = Convert.ToInt32(dsTemplateDocumentInfo.Tables[0].Rows[0]["document_type_id"]);
                // This method reads document_subtype_id and GetDocInfoObject does not.
                // CreateSignatureDocument passes the subtype to the signature lookup, so a record
                // rebuilt here can produce a signature page.
                docInfo.TemplateDocumentSubtype = Convert.ToInt32(dsTemplateDocumentInfo.Tables[0].Rows[0]["document_subtype_id"]);
                docInfo.TemplateDocumentName = tempTemplateName;
                docInfo.TemplateDocumentFullPath = tempTemplateFullPath;
                docInfo.patientID = Convert.ToInt32(dsFinalizedDocumentInfo.Tables[0].Rows[0]["patient_id"]);
                // The FDF detail id is kept only for type 10004 documents, the only type rebuilt
                // from FDF data below, and only when it holds a value (a database NULL is DBNull).
                if (dsFinalizedDocumentInfo.Tables[0].Rows[0]["document_detail_id"] != DBNull.Value && docInfo.TemplateDocumentType == 10004)
                    docInfo.FDFDetailID = Convert.ToInt32(dsFinalizedDocumentInfo.Tables[0].Rows[0]["document_detail_id"]);

                // A NULL storage id or name leaves 0 and an empty string. An empty name makes
                // DownloadTemplate read from the file server instead of the document database.
                int tempStorageDocumentId = 0;
                string tempStorageDbName = "";
                if (dsTemplateDocumentInfo.Tables[0].Rows[0]["document_storage_document_id"] != DBNull.Value)
                    tempStorageDocumentId = Convert.ToInt32(dsTemplateDocumentInfo.Tables[0].Rows[0]["document_storage_document_id"]);
                if (dsTemplateDocumentInfo.Tables[0].Rows[0]["document_storage_db_name"] != DBNull.Value)
                    tempStorageDbName = dsTemplateDocumentInfo.Tables[0].Rows[0]["document_storage_db_name"].ToString();

                if (docInfo.TemplateDocumentType == 10004)
                {
                    // The template goes into workFolder itself, at tempTemplateFullPath. That
                    // matches the TemplateDocumentFullPath loaded just below.
                    currentTemplateFolder = workFolder;
                    string tempFileName = CurrentFileServerDocPath + "TEMPLATES";

                    DownloadTemplate(currentTemplateFolder,
                                    tempTemplateName,
                                    tempTemplateFullPath,
                                    tempFileName,
                                    sdiForm.Server, appObject,
                                    tempStorageDocumentId,
                                    tempStorageDbName,
                                    tempStorageDocumentId);

                    // The template is opened with the PDFView4NET document class, which exposes
                    // the form for data import. The template file on disk is not modified, because
                    // the result is saved under a different path.
                    O2S.Components.PDFView4NET.PDFDocument docx = new O2S.Components.PDFView4NET.PDFDocument(); docx.SerialNumber = "PDFVIEW4NET-SERIAL-NUMBER";
                    docx.Load(docInfo.TemplateDocumentFullPath);

                    // The FDF path is a property of docInfo, so the file lands wherever
                    // CustomDocumentInfo places it. It is overwritten on each rebuild.
                    String fdfDocumentPath = docInfo.FDFFullPathName;
                    // FileMode.Create replaces any FDF file left at this path, so a file from an
                    // earlier run is not read along with the new data.
                    FileStream fs = new FileStream(fdfDocumentPath, FileMode.Create, FileAccess.Write);
                    // The stored document_data bytes are decrypted before they are written, so the
                    // FDF file on disk holds plain form data that ImportData can read.
                    byte[] file = CryptoService.DecryptByteArray((byte[])dsFinalizedDocumentInfo.Tables[0].Rows[0]["document_data"]);
                    fs.Write(file, 0, file.Length);
                    fs.Close();

                    // ImportData fills the form fields from the FDF file. Saving to
                    // PreparedFullPathName gives the caller a filled copy and leaves the
                    // downloaded template clean for the next rebuild.
                    docx.Form.ImportData(fdfDocumentPath, PDFFormDataFormat.FDF);
                    docx.Save(docInfo.PreparedFullPathName);
                }
                // For types other than 10004, no prepared PDF is produced, so a caller must not
                // expect a file at PreparedFullPathName for them.
                return docInfo;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
        #endregion

        /// <summary>
        /// This function copies a PDF to make a new template-based form.
        /// </summary>
        /// <param name="newDocumentFullPath"></param>
        /// <param name="templateDocumentFullPath"></param>
        private static O2S.Components.PDFView4NET.PDFDocument CreatePDFDocument(string newDocumentFullPath, string templateDocumentFullPath)
        {
            // Makes a fresh copy of a template at a new path and returns the loaded document, so
            // the caller can change fields and save it again to the same path.
            string METHOD_NAME = "CreatePDFDocument";
            try
            {
                // if file already exists, delete it.
                if (File.Exists(newDocumentFullPath))
                    File.Delete(newDocumentFullPath);

                // The template is loaded, then saved under the new name. The old file was deleted
                // first, so the copy never mixes with an earlier prepared file.
                O2S.Components.PDFView4NET.PDFDocument doc = new O2S.Components.PDFView4NET.PDFDocument(); doc.SerialNumber = "PDFVIEW4NET-SERIAL-NUMBER";
                doc.Load(templateDocumentFullPath);

                doc.Save(newDocumentFullPath);
                // The returned object still holds the template's content. Changes made by the
                // caller are written only when the caller saves again, as PrepareNewDocument does.
                return doc;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// This function creates a signature page for document signing.
        /// </summary>
        /// <param name="sdiForm"></param>
        /// <param name="docInfo"></param>
        /// <returns></returns>
        public static bool CreateSignatureDocument(SdiForm sdiForm, PDFDocumentInfo docInfo)
        {
            // Draws a one-page signature summary for a linked PDF and saves it to
            // signaturePageFullPath. Signing rows are looked up with object type 8, keyed by
            // originalDocumentId. The result is true when at least one signing row exists;
            // FinalizeDocument uses it to decide whether to merge and save.
            string METHOD_NAME = "CreateSignatureDocument";
            try
            {
                bool bSignatureExists = false;
                bool digitalSignature = false;

                int objectKeyId = 0;
                objectKeyId = docInfo.originalDocumentId;

                // Both fonts are created once and their Bold and Italic flags are switched between
                // draw calls. Each DrawText uses whatever flags are set at that moment, so the
                // order of flag changes and draws sets each line's style.
                PDFFont font18 = new PDFFont(PDFFontFace.Helvetica, 18);
                PDFFont font11 = new PDFFont(PDFFontFace.Helvetica, 11);

                PDFBrush brush = new PDFBrush(new PDFRgbColor());

                O2S.Components.PDF4NET.PDFDocument doc = new O2S.Components.PDF4NET.PDFDocument();
                doc.SerialNumber = "PDF4NET-SERIAL-NUMBER";
                O2S.Components.PDF4NET.PDFPage page = doc.AddPage();

                font18.Bold = true;
                font18.Italic = false;
                // The title is centred on half the page width at y 35. PDFTextAlign.BaseCenter
                // centres the text on that point.
                page.Canvas.DrawText("Required Signature(s)", font18, null, brush, page.Width / 2, 35, 0, PDFTextAlign.BaseCenter);

                // Each signing row is one block. Description text starts at x 50, the date column
                // at x 400, and the first row's baseline is at y 90. With three rows, the
                // baselines fall at 90, 165 and 240, and the footer starts at 315.
                int titleDescXPos = 50;
                int titleCredsXPos = 400;
                int titleDescYPos = 90;
                string textDescription = "";
                font11.Bold = false;
                font11.Italic = false;
                // The arguments are object type 8, the document's subtype id and the original
                // document id, passed as numbers, unlike the other overload, which passes the ids
                // as strings.
                DataSet dsSigningData = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("rpt_signature_subreport_retrieve_p", false, 8, docInfo.documentSubtypeId, objectKeyId)).Result;
                // Each row is one signature slot and is drawn whether signed or not. With no rows
                // the loop does not run, digitalSignature stays false and only the title and
                // footer are drawn.
                for (int iIndex = 0; iIndex < dsSigningData.Tables[0].Rows.Count; iIndex++)
                {
                    if (dsSigningData.Tables[0].Rows[iIndex]["signed_by"] != null && dsSigningData.Tables[0].Rows[iIndex]["signed_by"].ToString().Length > 0)
                    {
                        // Convert.ToBoolean throws InvalidCastException on DBNull, so a signed row
                        // must carry a digitally_signed value.
                        if (Convert.ToBoolean(dsSigningData.Tables[0].Rows[iIndex]["digitally_signed"]))
                        {
                            bSignatureExists = false;
                            font11.Italic = true;

                            // The validation label goes 15 units above the baseline, for example
                            // at y 75 for the first row, so it sits over the signer's name.
                            textDescription = "Digitally Signed with " + dsSigningData.Tables[0].Rows[iIndex]["validation"].ToString() + " validation by";
                            page.Canvas.DrawText(textDescription, font11, null, brush, titleDescXPos, titleDescYPos - 15, 0, PDFTextAlign.BottomLeft);

                            font11.Italic = false;
                            font11.Bold = true;
                            textDescription = dsSigningData.Tables[0].Rows[iIndex]["signed_by"].ToString();
                            page.Canvas.DrawText(textDescription, font11, null, brush, titleDescXPos, titleDescYPos, 0, PDFTextAlign.BottomLeft);
                            textDescription = dsSigningData.Tables[0].Rows[iIndex]["signed_date"].ToString();
                            page.Canvas.DrawText(textDescription, font11, null, brush, titleCredsXPos, titleDescYPos, 0, PDFTextAlign.BottomLeft);
                            font11.Bold = false;
                        }
                        else if (dsSigningData.Tables[0].Rows[iIndex]["image_data"] != null)
                        {
                            // Setting this flag makes the description line below get the
                            // "(electronic signature)" suffix. It is cleared again at the end of
                            // each row.
                            bSignatureExists = true;

                            // Create PDF image
                            PDFImage imageX = new PDFImage(new System.Drawing.Bitmap(Imaging.LoadImageFromByteArray((byte[])dsSigningData.Tables[0].Rows[iIndex]["image_data"])));

                            // The image is drawn at its natural size with its top 60 units above
                            // the baseline, for example at y 30 for the first row. A tall image
                            // can therefore reach up into the title area on the first row.
                            page.Canvas.DrawImage(imageX, titleDescXPos, titleDescYPos - 60, imageX.Width, imageX.Height);
                            font11.Bold = true;
                            textDescription = dsSigningData.Tables[0].Rows[iIndex]["signed_date"].ToString();
                            page.Canvas.DrawText(textDescription, font11, null, brush, titleCredsXPos, titleDescYPos, 0, PDFTextAlign.BottomLeft);
                            font11.Bold = false;
                        }
                    }
                    // The two underscore rules sit 5 units under the baseline, for the name and
                    // the date, and are drawn for every row. An unsigned slot therefore still
                    // shows empty lines to sign on.
                    page.Canvas.DrawText("_________________________________________________", font11, null, brush, titleDescXPos, titleDescYPos + 5, 0, PDFTextAlign.BottomLeft);
                    page.Canvas.DrawText("__________________________", font11, null, brush, titleCredsXPos, titleDescYPos + 5, 0, PDFTextAlign.BottomLeft);

                    // The suffix is joined with no space, so a sig_description of "Reviewer"
                    // prints as "Reviewer(electronic signature)".
                    if (bSignatureExists)
                    {
                        textDescription = dsSigningData.Tables[0].Rows[iIndex]["sig_description"].ToString() + "(electronic signature)";
                    }
                    else
                    {
                        textDescription = dsSigningData.Tables[0].Rows[iIndex]["sig_description"].ToString();
                    }
                    page.Canvas.DrawText(textDescription, font11, null, brush, titleDescXPos, titleDescYPos + 25, 0, PDFTextAlign.BottomLeft);

                    textDescription = "Date/Time";
                    page.Canvas.DrawText(textDescription, font11, null, brush, titleCredsXPos, titleDescYPos + 25, 0, PDFTextAlign.BottomLeft);

                    // Each slot takes 75 units. Resetting the flag keeps one row's image state
                    // from adding the suffix to the next row.
                    titleDescYPos += 75;
                    bSignatureExists = false;
                    // This becomes true on the first loop pass and is never cleared, so the return
                    // value means "at least one signing row", not that a digital signature was
                    // found.
                    digitalSignature = true;
                }

                // The footer is drawn in italics at the y reached after the last row. Document
                // type 10006 prints a clinic-level line instead of the patient display id.
                font11.Italic = true;
                if (docInfo.documentTypeId == 10006)
                {
                    page.Canvas.DrawText("Document associated at the clinic level", font11, null, brush, titleDescXPos, titleDescYPos, 0, PDFTextAlign.BottomLeft);
                }
                else
                {
                    page.Canvas.DrawText("Document associated with Patient: " + docInfo.patientDisplayId.ToString(), font11, null, brush, titleDescXPos, titleDescYPos, 0, PDFTextAlign.BottomLeft);
                }
                page.Canvas.DrawText("Document Name: " + docInfo.documentName, font11, null, brush, titleDescXPos, titleDescYPos + 15, 0, PDFTextAlign.BottomLeft);
                page.Canvas.DrawText("Document Description: " + docInfo.documentDescription, font11, null, brush, titleDescXPos, titleDescYPos + 30, 0, PDFTextAlign.BottomLeft);

                // The saved page is the second input that FinalizeDocument passes to
                // MergeDocuments, so it must be written before the merge runs.
                doc.Save(docInfo.signaturePageFullPath);
                return digitalSignature;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// This function creates a signature page for document signing.
        /// </summary>
        /// <param name="sdiForm"></param>
        /// <param name="docInfo"></param>
        /// <returns></returns>
        public static bool CreateSignatureDocument(SdiForm sdiForm, CustomDocumentInfo docInfo)
        {
            // Draws the signature page for a document described by CustomDocumentInfo. Unlike the
            // linked-PDF overload, it picks the signature object type and key by template type,
            // scales signature images, and takes the patient display id from the application
            // object.
            string METHOD_NAME = "CreateSignatureDocument";
            try
            {
                bool bSignatureExists = false;
                bool digitalSignature = false;

                int signatureObjectTypeId = 7;
                int objectKeyId = 0;
                // For type 10004 the lookup uses object type 7 keyed by FinalizedDocumentID. For
                // 10006 and 10007 it uses type 8 keyed by TemplateDocumentID. Any other type keeps
                // type 7 with key 0.
                switch (docInfo.TemplateDocumentType)
                {
                    case 10004:
                        signatureObjectTypeId = 7;
                        objectKeyId = docInfo.FinalizedDocumentID;
                        break;
                    case 10006:
                        signatureObjectTypeId = 8;
                        objectKeyId = docInfo.TemplateDocumentID;
                        break;
                    case 10007:
                        signatureObjectTypeId = 8;
                        objectKeyId = docInfo.TemplateDocumentID;
                        break;
                }

                PDFFont font18 = new PDFFont(PDFFontFace.Helvetica, 18);
                PDFFont font11 = new PDFFont(PDFFontFace.Helvetica, 11);

                PDFBrush brush = new PDFBrush(new PDFRgbColor());

                O2S.Components.PDF4NET.PDFDocument doc = new O2S.Components.PDF4NET.PDFDocument();
                doc.SerialNumber = "PDF4NET-SERIAL-NUMBER";
                O2S.Components.PDF4NET.PDFPage page = doc.AddPage();

                font18.Bold = true;
                font18.Italic = false;
                page.Canvas.DrawText("Required Signature(s)", font18, null, brush, page.Width / 2, 35, 0, PDFTextAlign.BaseCenter);

                int titleDescXPos = 50;
                int titleCredsXPos = 400;
                int titleDescYPos = 90;
                string textDescription = "";
                font11.Bold = false;
                font11.Italic = false;
                // The subtype and key are passed as strings here. Any type not matched in the
                // switch above sends key "0".
                DataSet dsSigningData = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("rpt_signature_subreport_retrieve_p", false, signatureObjectTypeId, docInfo.TemplateDocumentSubtype.ToString(), objectKeyId.ToString())).Result;
                for (int iIndex = 0; iIndex < dsSigningData.Tables[0].Rows.Count; iIndex++)
                {
                    if (dsSigningData.Tables[0].Rows[iIndex]["signed_by"] != null && dsSigningData.Tables[0].Rows[iIndex]["signed_by"].ToString().Length > 0)
                    {
                        if (Convert.ToBoolean(dsSigningData.Tables[0].Rows[iIndex]["digitally_signed"]))
                        {
                            bSignatureExists = false;
                            font11.Italic = true;

                            textDescription = "Digitally Signed with " + dsSigningData.Tables[0].Rows[iIndex]["validation"].ToString() + " validation by";
                            page.Canvas.DrawText(textDescription, font11, null, brush, titleDescXPos, titleDescYPos - 15, 0, PDFTextAlign.BottomLeft);

                            font11.Italic = false;
                            font11.Bold = true;
                            textDescription = dsSigningData.Tables[0].Rows[iIndex]["signed_by"].ToString();
                            page.Canvas.DrawText(textDescription, font11, null, brush, titleDescXPos, titleDescYPos, 0, PDFTextAlign.BottomLeft);
                            textDescription = dsSigningData.Tables[0].Rows[iIndex]["signed_date"].ToString();
                            page.Canvas.DrawText(textDescription, font11, null, brush, titleCredsXPos, titleDescYPos, 0, PDFTextAlign.BottomLeft);
                            font11.Bold = false;
                        }
                        else if (dsSigningData.Tables[0].Rows[iIndex]["image_data"] != null)
                        {
                            bSignatureExists = true;

                            // Create PDF image
                            PDFImage imageX = new PDFImage(new System.Drawing.Bitmap(Imaging.LoadImageFromByteArray((byte[])dsSigningData.Tables[0].Rows[iIndex]["image_data"])));

                            // The image is scaled to 65 percent and placed 20 units above the
                            // baseline. For example, a 200 by 80 image is drawn into a 130 by 52
                            // box, with KeepAspectAndCover keeping its proportions.
                            page.Canvas.DrawImage(imageX, titleDescXPos, titleDescYPos - 20, imageX.Width * 0.65, imageX.Height * 0.65, 0, O2S.Components.PDF4NET.Graphics.Shapes.PDFKeepAspectRatio.KeepAspectAndCover);

                            font11.Bold = true;
                            textDescription = dsSigningData.Tables[0].Rows[iIndex]["signed_date"].ToString();
                            page.Canvas.DrawText(textDescription, font11, null, brush, titleCredsXPos, titleDescYPos, 0, PDFTextAlign.BottomLeft);
                            font11.Bold = false;
                        }
                    }
                    page.Canvas.DrawText("_________________________________________________", font11, null, brush, titleDescXPos, titleDescYPos + 5, 0, PDFTextAlign.BottomLeft);
                    page.Canvas.DrawText("__________________________", font11, null, brush, titleCredsXPos, titleDescYPos + 5, 0, PDFTextAlign.BottomLeft);

                    if (bSignatureExists)
                    {
                        textDescription = dsSigningData.Tables[0].Rows[iIndex]["sig_description"].ToString() + "(electronic signature)";
                    }
                    else
                    {
                        textDescription = dsSigningData.Tables[0].Rows[iIndex]["sig_description"].ToString();
                    }
                    page.Canvas.DrawText(textDescription, font11, null, brush, titleDescXPos, titleDescYPos + 25, 0, PDFTextAlign.BottomLeft);

                    textDescription = "Date/Time";
                    page.Canvas.DrawText(textDescription, font11, null, brush, titleCredsXPos, titleDescYPos + 25, 0, PDFTextAlign.BottomLeft);

                    titleDescYPos += 75;
                    bSignatureExists = false;
                    digitalSignature = true;
                }

                font11.Italic = true;
                // The patient shown comes from the application's current client, not from docInfo,
                // so it is correct only while that client is the document's patient.
                page.Canvas.DrawText("Document associated with Patient: " + sdiForm.appObject.currentClientDisplayID, font11, null, brush, titleDescXPos, titleDescYPos, 0, PDFTextAlign.BottomLeft);
                // FinalizedDocumentName is read here, while the loaders in this class set
                // FinalizedFileName, so the printed name depends on how CustomDocumentInfo fills
                // this property.
                page.Canvas.DrawText("Document Name: " + docInfo.FinalizedDocumentName, font11, null, brush, titleDescXPos, titleDescYPos + 15, 0, PDFTextAlign.BottomLeft);
                page.Canvas.DrawText("Document Description: " + docInfo.TemplateDocumentDescription, font11, null, brush, titleDescXPos, titleDescYPos + 30, 0, PDFTextAlign.BottomLeft);

                // FinalizeDocument merges the file at SignatureFullPathName after the filled
                // document.
                doc.Save(docInfo.SignatureFullPathName);
                return digitalSignature;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// This function downloads the required Template if it does not already exist
        /// in the temporary working directory.
        /// </summary>
        /// <param name="workFolder"></param>
        /// <param name="documentFileName"></param>
        /// <param name="documentFullPath"></param>
        /// <param name="serverFilePath"></param>
        /// <param name="serverURL"></param>
        /// <param name="appObject"></param>
        /// <param name="documentDBID"></param>
        /// <param name="documentDBName"></param>
        /// <param name="documentID"></param>
        private static void DownloadTemplate(string workFolder,
                                              string documentFileName,
                                              string documentFullPath,
                                              string serverFilePath,
                                              string serverURL,
                                              App appObject,
                                              int documentDBID,
                                              string documentDBName,
                                              int documentID)
        {
            // Writes a document's bytes to documentFullPath unless a file already exists there. An
            // existing local copy is reused as is, and no newer copy is fetched, so deleting the
            // local file is what forces a fresh download.
            string METHOD_NAME = "DownloadTemplate";
            byte[] docData = null;

            try
            {
                if (!File.Exists(documentFullPath))
                {
                    // The target folder is created before the write, because FileStream does not
                    // create missing directories.
                    if (!Directory.Exists(workFolder))
                        Directory.CreateDirectory(workFolder);

                    string tempDocumentSqlInstanceName = appObject.Preferences.GetPreference("DocumentSqlInstanceName");
                    string tempCurrentDocumentDBName = appObject.Preferences.GetPreference("CurrentDocumentDBName");
                    bool tempStoreLinkDocumentsInDB = appObject.Preferences.GetBoolPreference("StoreLinkDocumentsInDB");
                    double tempLinkDocumentDatabaseSizeLimit = appObject.Preferences.GetDoublePreference("LinkDocumentDatabaseSizeLimit");

                    // docData comes from the document database when database storage is enabled
                    // and a storage database name is known; otherwise from the file server folder.
                    if (tempStoreLinkDocumentsInDB && documentDBName.Length > 0)
                        docData = Task.Run(() => DocumentManagementServiceWrapper.DownloadDocumentFromDB(serverURL, documentID)).Result;
                    else
                        docData = File.ReadAllBytes(serverFilePath + "\\" + documentFileName);

                    // The downloaded bytes are copied one at a time into a MemoryStream, which
                    // then supplies the buffer written to disk.
                    MemoryStream outStream = new MemoryStream();
                    for (int i = 0; i < docData.Length; i++)
                        outStream.WriteByte(docData[i]);

                    // FileMode.Create makes a new file or truncates an existing one. Because of
                    // the existence check above, this only happens when no file was there.
                    FileStream fs = new FileStream(documentFullPath, FileMode.Create, FileAccess.Write);
                    // GetBuffer returns the stream's whole internal array, which can be longer
                    // than the data. Writing only outStream.Length bytes keeps unused capacity out
                    // of the file; for example, 10 bytes in a larger buffer still write a 10-byte
                    // file.
                    fs.Write(outStream.GetBuffer(), 0, (int)outStream.Length);
                    fs.Close();
                    outStream.Close();                    
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
        #region *** Document Preparation and Saving ***
        /// <summary>
        /// This function creates a temporary copy of the selected
        /// document to be filled, signed, and saved.
        /// </summary>
        /// <param name="sdiForm"></param>
        /// <param name="documentID"></param>
        /// <param name="tempFolder"></param>
        /// <returns></returns>
        public static CustomDocumentInfo PrepareViewDocument(SdiForm sdiForm, int documentID, string tempFolder, App appObject)
        {
            // Downloads an existing document into the WorkArea folder for viewing and fills a
            // CustomDocumentInfo. It makes no prepared copy and reads no FDF data; the viewed file
            // is the downloaded one under WorkArea.
            string METHOD_NAME = "PrepareViewDocument";
            DataSet dsDocumentInfo = new DataSet();
            string tempTemplateName = "";
            string tempTemplateFullPath = "";
            string tempTemplateFullWorkingPath = "";
            string tempCurrentTemplateFolder = "";

            CustomDocumentInfo docInfo = new CustomDocumentInfo();

            try
            {
                string CurrentDocumentPath = sdiForm.appObject.Preferences.GetPreference("CurrentDocumentPath");
                string CurrentFileServerDocPath = sdiForm.appObject.Preferences.GetPreference("CurrentFileServerDocPath");

                // This procedure looks up a document directly by id, unlike
                // document_data_information_retrieve_p, which the saved-document methods use.
                dsDocumentInfo = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_information_retrieve_p", false, documentID.ToString())).Result;
                tempTemplateName = dsDocumentInfo.Tables[0].Rows[0]["doc_name"].ToString() + dsDocumentInfo.Tables[0].Rows[0]["doc_mime_type"].ToString();

                // The association type picks the file-server folder that DownloadTemplate reads
                // from. Types 1 and 5 use a per-patient folder and record the patient. Types 2, 3
                // and 4 use fixed folders. Any other value leaves the folder empty, so the read
                // path becomes just "\\" plus the file name.
                switch (Convert.ToInt32(dsDocumentInfo.Tables[0].Rows[0]["document_association_type_id"]))
                {
                    case 1:                                                                   //patient
                        // With the preference value P and patient 42, the folder is P + "PT_42"
                        // and the file is read from P + "PT_42\\" + name. P must end with a
                        // separator.
                        tempTemplateFullPath = CurrentFileServerDocPath + "PT_" + (Convert.ToInt32(dsDocumentInfo.Tables[0].Rows[0]["patient_id"]).ToString());
                        docInfo.patientID = Convert.ToInt32(dsDocumentInfo.Tables[0].Rows[0]["patient_id"]);
                        break;
                    case 2:                                                                   //clinic
                        tempTemplateFullPath = CurrentFileServerDocPath + "CLINIC";
                        break;
                    case 3:                                                                   //billing
                        tempTemplateFullPath = CurrentFileServerDocPath + "BILLING";
                        break;
                    case 4:                                                                   //templates 
                        tempTemplateFullPath = CurrentFileServerDocPath + "TEMPLATES";
                        break;
                    case 5:                                                                   //forms
                        tempTemplateFullPath = CurrentFileServerDocPath + "PT_" + (Convert.ToInt32(dsDocumentInfo.Tables[0].Rows[0]["patient_id"]).ToString());
                        docInfo.patientID = Convert.ToInt32(dsDocumentInfo.Tables[0].Rows[0]["patient_id"]);
                        break;
                }

                int tempStorageDocumentId = 0;
                string tempStorageDbName = "";
                if (dsDocumentInfo.Tables[0].Rows[0]["document_storage_document_id"] != DBNull.Value)
                    tempStorageDocumentId = Convert.ToInt32(dsDocumentInfo.Tables[0].Rows[0]["document_storage_document_id"]);
                if (dsDocumentInfo.Tables[0].Rows[0]["document_storage_db_name"] != DBNull.Value)
                    tempStorageDbName = dsDocumentInfo.Tables[0].Rows[0]["document_storage_db_name"].ToString();

                // tempFolder is expected without a trailing separator. For example, C:\\Temp gives
                // C:\\Temp\\WorkArea\\, and the document is saved there under its own name.
                docInfo.WorkingAreaPath = tempFolder + "\\WorkArea\\";
                tempTemplateFullWorkingPath = docInfo.WorkingAreaPath + tempTemplateName;

                docInfo.TemplateDocumentDescription = dsDocumentInfo.Tables[0].Rows[0]["doc_description"].ToString();
                docInfo.TemplateDocumentID = Convert.ToInt32(dsDocumentInfo.Tables[0].Rows[0]["document_id"]);
                docInfo.TemplateDocumentExtension = dsDocumentInfo.Tables[0].Rows[0]["doc_mime_type"].ToString();
                docInfo.TemplateDocumentType = Convert.ToInt32(dsDocumentInfo.Tables[0].Rows[0]["document_type_id"]);
                // FinalizedFileName is set to the downloaded document's own name.
                // TemplateDocumentName and TemplateDocumentFullPath are left unset here.
                docInfo.FinalizedFileName = tempTemplateName;

                // The download target is inside WorkArea, so WorkArea is the folder that gets
                // created when missing.
                DownloadTemplate(docInfo.WorkingAreaPath,                                               //workFolder -> work area folder.
                                 tempTemplateName,                                                      //documentFileName        
                                 tempTemplateFullWorkingPath,                                           //documentFullPath -> main folder + filename.
                                 tempTemplateFullPath,                                                  //serverFilePath                                    
                                 sdiForm.Server,                                                        //serverURL
                                 appObject,
                                 tempStorageDocumentId,
                                 tempStorageDbName,
                                 tempStorageDocumentId);

                return docInfo;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// This function creates a temporary Copy of the selected
        /// document to be filled, signed, and saved.
        /// </summary>
        /// <param name="sdiForm"></param>
        /// <param name="documentID"></param>
        /// <param name="tempFolder"></param>
        /// <param name="patientID"></param>
        /// <param name="documentDescription"></param>
        /// <returns></returns>
        public static CustomDocumentInfo PrepareNewDocument(SdiForm sdiForm, int documentID, string tempFolder, int patientID, string documentDescription, App appObject)
        {
            // Starts a new document from a template. It downloads the template into tempFolder,
            // copies it to the prepared path, and fills text fields whose names match the
            // patient's lookup field mappings. The returned CustomDocumentInfo then drives
            // filling, GetPDFData, FinalizeDocument and CleanUpDocuments.
            string METHOD_NAME = "PrepareNewDocument";
            DataSet dsDocumentInfo;
            DataSet dsFieldMappingValues = new DataSet();
            string tempTemplateName = "";
            string tempTemplateFullWorkingPath = "";
            string tempCurrentTemplateFolder = "";
            string dsStatement = "";
            DataView dsWorking;
            string tempString = "";

            CustomDocumentInfo docInfo = new CustomDocumentInfo();

            try
            {
                string CurrentLocalDocPath = sdiForm.appObject.Preferences.GetPreference("CurrentDocumentPath");
                string CurrentFileServerDocPath = sdiForm.appObject.Preferences.GetPreference("CurrentFileServerDocPath");

                dsDocumentInfo = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_information_retrieve_p", false, documentID.ToString())).Result;
                tempTemplateName = dsDocumentInfo.Tables[0].Rows[0]["doc_name"].ToString() + dsDocumentInfo.Tables[0].Rows[0]["doc_mime_type"].ToString();
                // The template is cached directly in tempFolder, not in WorkArea. DownloadTemplate
                // skips the download when it is already there.
                tempTemplateFullWorkingPath = tempFolder + "\\" + tempTemplateName;

                // New documents always come from the TEMPLATES folder, whatever the document's
                // association type.
                tempCurrentTemplateFolder = CurrentFileServerDocPath + "TEMPLATES";
                docInfo.WorkingAreaPath = tempFolder + "\\WorkArea\\";
                if (!Directory.Exists(tempFolder))
                    Directory.CreateDirectory(tempFolder);
                if (!Directory.Exists(docInfo.WorkingAreaPath))
                    Directory.CreateDirectory(docInfo.WorkingAreaPath);

                // An empty description argument falls back to the template's stored description. A
                // null argument would throw here on .Length.
                if (documentDescription.Length == 0)
                {
                    docInfo.TemplateDocumentDescription = dsDocumentInfo.Tables[0].Rows[0]["doc_description"].ToString();
                }
                else
                {
                    docInfo.TemplateDocumentDescription = documentDescription;
                }
                docInfo.TemplateDocumentID = Convert.ToInt32(dsDocumentInfo.Tables[0].Rows[0]["document_id"]);
                docInfo.TemplateDocumentExtension = dsDocumentInfo.Tables[0].Rows[0]["doc_mime_type"].ToString();
                docInfo.TemplateDocumentType = Convert.ToInt32(dsDocumentInfo.Tables[0].Rows[0]["document_type_id"]);
                docInfo.TemplateDocumentSubtype = Convert.ToInt32(dsDocumentInfo.Tables[0].Rows[0]["document_subtype_id"]);
                docInfo.TemplateDocumentName = tempTemplateName;
                docInfo.TemplateDocumentFullPath = tempTemplateFullWorkingPath;
                // The patient is taken from the argument, not from the template row. The same id
                // keys the field-mapping lookup below.
                docInfo.patientID = patientID;

                int tempStorageDocumentId = 0;
                string tempStorageDbName = "";
                if (dsDocumentInfo.Tables[0].Rows[0]["document_storage_document_id"] != DBNull.Value)
                    tempStorageDocumentId = Convert.ToInt32(dsDocumentInfo.Tables[0].Rows[0]["document_storage_document_id"]);
                if (dsDocumentInfo.Tables[0].Rows[0]["document_storage_db_name"] != DBNull.Value)
                    tempStorageDbName = dsDocumentInfo.Tables[0].Rows[0]["document_storage_db_name"].ToString();

                DownloadTemplate(tempFolder,
                                 tempTemplateName,
                                 tempTemplateFullWorkingPath,
                                 tempCurrentTemplateFolder,
                                 sdiForm.Server, appObject,
                                 tempStorageDocumentId,
                                 tempStorageDbName,
                                 tempStorageDocumentId);

                // The prepared file starts as an exact copy of the template. The returned document
                // is filled below and then saved back over that same path.
                O2S.Components.PDFView4NET.PDFDocument doc = CreatePDFDocument(docInfo.PreparedFullPathName, tempTemplateFullWorkingPath);

                // Mappings are fetched once per call and filtered in memory for each form field,
                // not fetched field by field.
                dsFieldMappingValues = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_lookup_field_mappings_retrieve_p", false, patientID.ToString())).Result;

                // A form without fields is still saved, as an unchanged copy of the template.
                if (doc.Form.Fields != null)
                {
                    foreach (PDFField field in doc.Form.Fields)
                    {
                        // The field name is put inside single quotes in a DataView filter
                        // expression, so it must not itself contain a single quote.
                        dsStatement = "document_field_name = '" + field.Name + "'";
                        dsWorking = dsFieldMappingValues.Tables[0].DefaultView;
                        dsWorking.RowFilter = dsStatement;
                        // Only text fields are filled, and only from the first matching mapping
                        // row. Fields with no match, or of other types, keep the template's value.
                        if (dsWorking.Count > 0 && field.Type == PDFFieldType.Text)
                        {
                            tempString = dsWorking[0]["lookup_value"].ToString();
                            field.Value = tempString;
                        }
                    }
                }

                // Saving over the prepared path replaces the unfilled copy that CreatePDFDocument
                // wrote.
                doc.Save(docInfo.PreparedFullPathName);

                return docInfo;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// This function returns the exported FDF form data of the filled
        /// PDF to be stored in the database. 
        /// </summary>
        /// <param name="docInfo"></param>
        /// <returns></returns>
        public static byte[] GetPDFData(CustomDocumentInfo docInfo)
        {
            // Exports the filled form's field data as FDF and returns the bytes. The FDF file is
            // written to disk first and then read back, and it stays at FDFFullPathName until
            // CleanUpDocuments deletes it.
            string METHOD_NAME = "GetPDFData";

            try
            {
                O2S.Components.PDFView4NET.PDFDocument doc = new O2S.Components.PDFView4NET.PDFDocument(); doc.SerialNumber = "PDFVIEW4NET-SERIAL-NUMBER";
                doc.Load(docInfo.FilledFullPathName);
                // The filled PDF at FilledFullPathName must already exist. Its form data is
                // exported to FDFFullPathName, replacing the file read just below.
                doc.Form.ExportData(docInfo.FDFFullPathName, PDFFormDataFormat.FDF, PDFExportDataOptions.FlatNonHiddenReadonlyFields, docInfo.FilledFullPathName);

                FileStream li = new FileStream(docInfo.FDFFullPathName, FileMode.Open, FileAccess.Read);
                // The array is sized from the file length and filled by a single Read call.
                byte[] lib = new byte[li.Length];
                li.Read(lib, 0, lib.Length);
                li.Close();
                return lib;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
        #endregion
        #endregion

        #region *** Document Finalizing and Saving ***

        /// <summary>
        /// This function creates the signature page, merges it with the
        /// document and saves the linked document.
        /// </summary>
        /// <param name="sdiForm"></param>
        /// <param name="docInfo"></param>
        /// <returns></returns>
        public static bool FinalizeDocument(SdiForm sdiForm, PDFDocumentInfo docInfo, App appObject)
        {
            // Finalizes a linked PDF. When the CreateSignaturePage preference is on and at least
            // one signing row exists, it draws the signature page, merges it after the document,
            // and uploads the merged file with SaveLinkedPdfDocument. Otherwise nothing is merged
            // or saved.
            string METHOD_NAME = "FinalizeDocument";
            try
            {
                bool digitalSignature = false;
                bool shouldReplaceLinkedFile = false;

                // With the preference off, no signature page is drawn and digitalSignature stays
                // false, which skips the merge and the save.
                if (sdiForm.appObject.Preferences.GetBoolPreference("CreateSignaturePage"))
                    digitalSignature = CreateSignatureDocument(sdiForm, docInfo);
                else
                    digitalSignature = false;

                if (digitalSignature)
                {
                    // The merge writes mergedDocumentFullPath, and SaveLinkedPdfDocument then
                    // reads that same file, so the merge must finish first.
                    MergeDocuments(docInfo.documentFullPath, docInfo.signaturePageFullPath, docInfo.mergedDocumentFullPath);
                    SaveLinkedPdfDocument(sdiForm, docInfo, appObject);
                }

                return shouldReplaceLinkedFile;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// This function creates the signature page, merges it with the
        /// filled document and saves a flattened finalized document.
        /// </summary>
        /// <param name="sdiForm"></param>
        /// <param name="docInfo"></param>
        /// <returns></returns>
        public static bool FinalizeDocument(SdiForm sdiForm, CustomDocumentInfo docInfo)
        {
            // Finalizes a filled CustomDocumentInfo document. It expects the filled PDF to already
            // exist at FilledFullPathName, optionally adds the signature page, flattens the form
            // fields and writes the result to FinalizedFullPathName.
            string METHOD_NAME = "FinalizeDocument";
            try
            {
                bool digitalSignature = false;

                // The signature page is drawn only when the CreateSignaturePage preference is on.
                // It is merged only when the signing lookup returned at least one row.
                if (sdiForm.appObject.Preferences.GetBoolPreference("CreateSignaturePage"))
                    digitalSignature = CreateSignatureDocument(sdiForm, docInfo);
                else
                    digitalSignature = false;

                if (digitalSignature)
                {
                    // The filled document comes first and the signature page second, so the
                    // signature page is last in the merged file.
                    MergeDocuments(docInfo.FilledFullPathName, docInfo.SignatureFullPathName, docInfo.MergedFullPathName);
                }

                O2S.Components.PDF4NET.PDFDocument finalDoc = null;
                // The merged file is used when a signature page was added, and the filled file
                // otherwise. In both cases FinalizedFullPathName gets a complete document.
                if (digitalSignature)
                    finalDoc = new O2S.Components.PDF4NET.PDFDocument(docInfo.MergedFullPathName);
                else
                    finalDoc = new O2S.Components.PDF4NET.PDFDocument(docInfo.FilledFullPathName);
                finalDoc.SerialNumber = "PDF4NET-SERIAL-NUMBER";
                // Flattening turns the form fields into fixed page content, so the finalized file
                // no longer holds editable fields.
                finalDoc.Form.FlattenFormFields();
                finalDoc.Save(docInfo.FinalizedFullPathName);

                // This overload always returns true once the finalized file is written; any
                // failure reaches the caller as a TortaraException.
                return true;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// This function merges two PDF documents.
        /// </summary>
        /// <param name="firstDocFullPath"></param>
        /// <param name="secondDocFullPath"></param>
        /// <param name="finalDocFullPath"></param>
        public static void MergeDocuments(string firstDocFullPath, string secondDocFullPath, string finalDocFullPath)
        {
            // Merges two PDF files, in the given order, into a third file.
            string METHOD_NAME = "MergeDocuments";
            try
            {
                // The serial number is set on the static PDFFile before MergeFiles is called.
                O2S.Components.PDF4NET.PDFFile.PDFFile.SerialNumber = "PDF4NET-SERIAL-NUMBER";
                // The output path is the first argument, and the inputs follow in array order. The
                // first document's pages come before the second's.
                O2S.Components.PDF4NET.PDFFile.PDFFile.MergeFiles(finalDocFullPath, new string[] { firstDocFullPath, secondDocFullPath });
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// This function saves the relationship between the finalized
        /// document and its original document.
        /// </summary>
        /// <param name="sdiForm"></param>
        /// <param name="docInfo"></param>
        private static void UpdateDocumentRelationships(SdiForm sdiForm, PDFDocumentInfo docInfo)
        {
            // Records that the finalized document derives from the original document by calling
            // document_relationship_save_p with the finalized id, the original id and 1.
            string METHOD_NAME = "UpdateDocumentRelationships";
            try
            {
                DataSet ds = new DataSet();
                // The DataSet returned by the save call is not read; the using block only disposes
                // it.
                using (Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_relationship_save_p", false, docInfo.finalizedDocumentId, docInfo.originalDocumentId, 1)).Result) { }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// This function saves the linked document information.
        /// </summary>
        /// <param name="sdiForm"></param>
        /// <param name="docInfo"></param>
        public static void SaveLinkedPdfDocument(SdiForm sdiForm, PDFDocumentInfo docInfo, App appObject)
        {
            // Uploads the merged PDF as a linked document, and writes the returned id into
            // docInfo.finalizedDocumentId. When the document is new, it also records the parent
            // relationship and generates signatures for both the original and the new id.
            string METHOD_NAME = "SaveLinkedPdfDocument";
            int documentId;
            int associationTypeId;

            try
            {
                string CurrentDocumentSQLInstanceName = appObject.Preferences.GetPreference("DocumentSqlInstanceName");
                string CurrentDocumentDBName = appObject.Preferences.GetPreference("CurrentDocumentDBName");
                double LinkDocumentDatabaseSizeLimit = appObject.Preferences.GetDoublePreference("LinkDocumentDatabaseSizeLimit");

                // Association type 1 is the patient default, and id 0 is sent when no finalized
                // record exists yet.
                associationTypeId = 1;
                documentId = 0;

                bool shouldAddParentRelationship = true;

                // When the finalized id differs from the original, that record already exists. Its
                // id is sent so the save targets it, and no parent relationship is added. For
                // example, original 50 and finalized 77 send Id 77.
                if (docInfo.finalizedDocumentId != docInfo.originalDocumentId)
                {
                    documentId = docInfo.finalizedDocumentId;
                    shouldAddParentRelationship = false;
                }
                // Documents not marked as patient documents are saved with association type 2
                // instead.
                if (!docInfo.patientDocument)
                    associationTypeId = 2;

                // The file content is read from mergedDocumentFullPath, so this method needs a
                // completed merge. The id the call returns replaces finalizedDocumentId before the
                // relationship and signature calls below read it. For example, original 50 and
                // finalized 50 send Id 0 and then hold the returned id.
                docInfo.finalizedDocumentId = Task.Run(() => DocumentManagementServiceWrapper.LinkDocumentsToSolsalioAndSaveInDB(appObject.Server, new Tortara.Framework.WebAPI.Shared.DocumentManagement.Document()
                {
                    Id = documentId,
                    Active = true,
                    AssociationTypeId = associationTypeId,
                    Deleted = false,
                    Description = docInfo.documentDescription,
                    DirectoryPath = "",
                    FileName = "",
                    LinkedById = sdiForm.appObject.UserID,
                    MimeType = ".pdf",
                    Name = docInfo.documentName,
                    PatientId = docInfo.patientId,
                    PatientDisplayId = docInfo.patientDisplayId,
                    Secure = false,
                    RawData = File.ReadAllBytes(docInfo.mergedDocumentFullPath),
                    SQLInstanceName = CurrentDocumentSQLInstanceName,
                    StorageDatabaseName = CurrentDocumentDBName,
                    StorageTypeId = 2,
                    SubtypeId = docInfo.documentSubtypeId,
                    TypeId = docInfo.documentTypeId,
                    UserId = sdiForm.appObject.UserID
                })).Result;
                // Only a newly created record gets a parent link and signatures. The relationship
                // is saved with the id just returned, so this order must stay.
                if (shouldAddParentRelationship)
                {
                    UpdateDocumentRelationships(sdiForm, docInfo);

                    // The full namespace is needed because DigitalSigning here would resolve to
                    // this class. The framework's method is called once for the original id and
                    // once for the new finalized id.
                    Tortara.Framework.Common.DigitalSigning.GenerateSignatures(sdiForm.Server, 8, docInfo.documentSubtypeId, docInfo.originalDocumentId);
                    Tortara.Framework.Common.DigitalSigning.GenerateSignatures(sdiForm.Server, 8, docInfo.documentSubtypeId, docInfo.finalizedDocumentId);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// This function deletes the temporary documents created
        /// during document filling, signing and saving.
        /// </summary>
        /// <param name="docInfo"></param>
        public static void CleanUpDocuments(CustomDocumentInfo docInfo)
        {
            // Deletes each temporary file named by a CustomDocumentInfo, skipping any that do not
            // exist, so calling it twice is harmless. The downloaded template at
            // TemplateDocumentFullPath is not deleted, so DownloadTemplate can reuse it.
            string METHOD_NAME = "CleanUpDocuments";
            try
            {
                // Files are deleted one after another. If a deletion fails, for example because
                // the file is still open, the rest are skipped and the error is wrapped as a
                // TortaraException.
                if (File.Exists(docInfo.FilledFullPathName))
                    File.Delete(docInfo.FilledFullPathName);

                if (File.Exists(docInfo.PreparedFullPathName))
                    File.Delete(docInfo.PreparedFullPathName);

                if (File.Exists(docInfo.FinalizedFullPathName))
                    File.Delete(docInfo.FinalizedFullPathName);

                if (File.Exists(docInfo.MergedFullPathName))
                    File.Delete(docInfo.MergedFullPathName);

                if (File.Exists(docInfo.SignatureFullPathName))
                    File.Delete(docInfo.SignatureFullPathName);

                if (File.Exists(docInfo.FDFFullPathName))
                    File.Delete(docInfo.FDFFullPathName);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// This function deletes the temporary documents created
        /// during document filling, signing and saving.
        /// </summary>
        /// <param name="docInfo"></param>
        public static void CleanUpDocuments(PDFDocumentInfo docInfo)
        {
            // Deletes the signature page, the merged file and the local linked document of a
            // PDFDocumentInfo, skipping any that are missing.
            string METHOD_NAME = "CleanUpDocuments";
            try
            {
                if (File.Exists(docInfo.signaturePageFullPath))
                    File.Delete(docInfo.signaturePageFullPath);

                if (File.Exists(docInfo.mergedDocumentFullPath))
                    File.Delete(docInfo.mergedDocumentFullPath);

                // Removing documentFullPath means the next PrepareSavedPdf call for this document
                // finds no local file and downloads it again.
                if (File.Exists(docInfo.documentFullPath))
                    File.Delete(docInfo.documentFullPath);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
        #endregion
        #endregion
    }
    #endregion
}
