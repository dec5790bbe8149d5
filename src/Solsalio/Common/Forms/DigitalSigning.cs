/*
 * Static helpers for a PDF form and signing workflow. They build signing-status icon lists, look
 * up document records through RemoteDataAccessServiceWrapper, copy the stored file into a local
 * work folder, and fill PDF form fields from patient lookup mappings or from encrypted FDF data.
 * They also draw a signature summary page, merge it behind the document, then flatten or upload
 * the result and delete the work files. Two parallel flows exist, one carrying its paths in a
 * CustomDocumentInfo and one in a PDFDocumentInfo; calls share no fields, only files on disk.
 * Every method except MergeDocuments wraps failures in a TortaraException carrying this class and
 * method name.
 */
#region

    using System;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using Solsalio.Common;

    using Microsoft.Data.SqlClient;

    using Tortara.Framework.App.Resource;
    using Tortara.Framework.Common;
    using Tortara.Framework.Common.Printing;
    using static Tortara.Framework.Common.Forms.Grid;
    using static Solsalio.Common.MethEnumerators;
    using Tortara.Framework.Cryptography;
    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.Forms;
    using Tortara.Framework.Resource;
    using Tortara.Framework.WebAPI.Client.ServiceWrappers;
    using Tortara.Framework.WebAPI.Shared.DocumentManagement;

    using O2S.Components.PDF4NET;
    using O2S.Components.PDF4NET.Graphics;
    using O2S.Components.PDFView4NET;
    using O2S.Components.PDFView4NET.Forms;

    using PDFDocument = O2S.Components.PDFView4NET.PDFDocument;

#endregion

namespace Solsalio.Common.Forms
{
    /// <summary>
    /// The digital signing.
    /// </summary>
    public class DigitalSigning
    {
        /// <summary>
        ///  Class name
        /// </summary>
        private static string CLASS_NAME = "DigitalSigning";

        // ===== Constructor =============================================================
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalSigning"/> class.
        /// </summary>
        public DigitalSigning()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Create the treeview image list.
        /// </summary>
        /// <returns>
        /// The System.Windows.Forms.ImageList.
        /// </returns>
        public static ImageList CreateTreeViewImageListForChart()
        {
            // The method name is only used to label the call-stack entry or wrapped exception in
            // the catch blocks below, the same pattern every wrapped method in this class follows.
            var methodName = "CreateTreeViewImageListForChart";
            var retValue = new ImageList();

            // found patient icon is 32 x 32... flag icon is 16 x 16
            var iconSize = new Size(16, 16);

            // Any failure while loading the icons ends up as a TortaraException, so callers only
            // need to handle that one exception type.
            try
            {
                // Starting from the signing list keeps its string keys "-5", "-1" and "0" to "5"
                // with the same icons, so nodes keyed for the plain signing tree show the same
                // pictures here; the only addition is key "-4" for the profile icon.
                var il = CreateTreeViewSigningImageList();

                // Add the flag.  Doesn't use the typical localized version of the Resource Management method for picking up images.
                // that's because this image resource is on the RESOURCE project and that seems to be OK w/ a string path.
                il.Images.Add("-4", new Icon(ResourceManagement.GetIcon("profile"), iconSize));

                // The returned list holds keys "-5", "-4", "-1", "0", "1", "2", "3", "4" and "5",
                // nine images in all.
                return il;
            }
            catch (TortaraException ex)
            {
                // A TortaraException already holds the details of where it started, so this frame
                // is only pushed onto its call stack and the same object is rethrown.
                ex.CallStack.Push(CLASS_NAME, methodName);
                // A bare throw keeps the original stack trace; throw ex would reset it to this
                // line.
                throw;
            }
            catch (SqlException dbex)
            {
                // Database errors get their own catch but are wrapped the same way as any other
                // exception, with an empty message and this class and method as the origin.
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, dbex);
            }
            catch (Exception ex)
            {
                // Anything else, such as a missing icon resource or a bad Icon size, is wrapped
                // here with the original exception kept as the inner exception.
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Creates the TreeView image list with edit icon
        /// </summary>
        /// <returns>
        /// </returns>
        public static ImageList CreateTreeViewSigningImageListWithEdit()
        {
            var methodName = string.Empty;
            try
            {
                // found patient icon is 32 x 32... flag icon is 16 x 16
                var il = new ImageList();
                // The Icon(Icon, Size) constructor picks the closest 16 x 16 image inside each
                // icon resource, so every entry in the list has the same size.
                var iconSize = new Size(16, 16);
                // Keys "-5" and "-1" use the same icons as CreateTreeViewSigningImageList, and
                // keys "0" to "5" use the WithEdit versions of the same names. Swapping one list
                // for the other changes only the pictures, not the keys a tree uses.
                il.Images.Add("-5", new Icon(ResourceManagement.GetIcon("mostlyblank"), iconSize));
                il.Images.Add("-1", new Icon(ResourceManagment.GetIcon("Dash"), iconSize));
                il.Images.Add("0", new Icon(ResourceManagment.GetIcon("UserUnsignedWithEdit"), iconSize));
                il.Images.Add("1", new Icon(ResourceManagment.GetIcon("UserSignedWithEdit"), iconSize));
                il.Images.Add("2", new Icon(ResourceManagment.GetIcon("UsersSignedWithEdit"), iconSize));
                il.Images.Add("3", new Icon(ResourceManagment.GetIcon("UsersPartSignedWithEdit"), iconSize));
                il.Images.Add("4", new Icon(ResourceManagment.GetIcon("DashRedWithEdit"), iconSize));
                il.Images.Add("5", new Icon(ResourceManagment.GetIcon("UsersUnsignedWithEdit"), iconSize));
                // The list is built fresh on each call, so each caller owns its own ImageList
                // instance.
                return il;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw;
            }
            catch (SqlException dbex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, dbex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Creates the TreeView SigningImageList
        /// </summary>
        /// <returns>
        /// </returns>
        public static ImageList CreateTreeViewSigningImageList()
        {
            // This method is the base list that CreateTreeViewImageListForChart extends, so
            // changing a key here changes that list too.
            var methodName = "CreateTreeViewSigningImageList";
            try
            {
                // found patient icon is 32 x 32... flag icon is 16 x 16
                var il = new ImageList();
                var iconSize = new Size(16, 16);
                // Key "-4" is not in this list; only CreateTreeViewImageListForChart adds it. A
                // node asking for "-4" against this list finds no image.
                il.Images.Add("-5", new Icon(ResourceManagement.GetIcon("mostlyblank"), iconSize));
                il.Images.Add("-1", new Icon(ResourceManagment.GetIcon("Dash"), iconSize));
                // Keys "0" to "5" are strings, not indexes: "0" is the seventh image added only if
                // counted after "-5" and "-1", so callers have to select by key, not by position.
                il.Images.Add("0", new Icon(ResourceManagment.GetIcon("UserUnsigned"), iconSize));
                il.Images.Add("1", new Icon(ResourceManagment.GetIcon("UserSigned"), iconSize));
                il.Images.Add("2", new Icon(ResourceManagment.GetIcon("UsersSigned"), iconSize));
                il.Images.Add("3", new Icon(ResourceManagment.GetIcon("UsersPartSigned"), iconSize));
                il.Images.Add("4", new Icon(ResourceManagment.GetIcon("DashRed"), iconSize));
                il.Images.Add("5", new Icon(ResourceManagment.GetIcon("UsersUnsigned"), iconSize));
                return il;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw;
            }
            catch (SqlException dbex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, dbex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Unlike the tree lists, which use string keys, this viewer is keyed by the integers 0, 1,
        /// 2, 3 and -1 and uses its own icon set, so grid cells carry numeric status values that
        /// match these keys.
        /// </summary>
        public static ImageViewer InitSigningCellViewer()
        {
            var methodName = "InitSigningCellViewer";
            try
            {
                // The viewer is created with (0, 0) and then filled; every image is scaled to 16 x
                // 16 like the tree lists.
                var iv = new ImageViewer(0, 0);
                var iconSize = new Size(16, 16);
                iv.addImage(0, new Icon(ResourceManagement.GetIcon("no_access"), iconSize));
                iv.addImage(1, new Icon(ResourceManagement.GetIcon("Person"), iconSize));
                iv.addImage(2, new Icon(ResourceManagement.GetIcon("_2persons"), iconSize));
                iv.addImage(3, new Icon(ResourceManagement.GetIcon("_2persons_revoked"), iconSize));
                // Key -1 is added last; lookups are by key, so the order of addImage calls does
                // not change which icon a value shows.
                iv.addImage(-1, new Icon(ResourceManagement.GetIcon("Report"), iconSize));

                return iv;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw;
            }
            catch (SqlException dbex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, dbex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Method for setting up the special object for PDF preparation
        /// </summary>
        /// <param name="sdiForm">
        /// The SDI form.
        /// </param>
        /// <param name="workFolder">
        /// The work folder.
        /// </param>
        /// <param name="finalizedDocumentID">
        /// The finalized document ID.
        /// </param>
        /// <returns>
        /// The Tortara.Framework.Common.CustomDocumentInfo.
        /// </returns>
        public static CustomDocumentInfo GetDocInfoObject(SdiForm sdiForm, string workFolder, int finalizedDocumentID)
        {
            var methodName = "GetDocInfoObject";
            // The info object is filled from two lookups, the finalized record and the template it
            // was made from, and returned; no files or folders are touched.
            var retValue = new CustomDocumentInfo();

            try
            {
                // make the call back to the Solsalio database to get all of the document to be manipulated
                var task = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("document_data_information_retrieve_p", false, new object[] { finalizedDocumentID.ToString() }));
                // Task.Run runs the remote call on a pool thread and Result blocks the caller
                // until it finishes. A failure inside arrives as an AggregateException, so it
                // always falls into the general catch below, even when the inner error was a
                // SqlException or TortaraException.
                var dsFinalizedDocumentInfo = task.Result;

                var dsTemplateDocumentInfo = new DataSet();
                // The template is found through the finalized row's original_document_id. If the
                // finalized lookup returns no rows, the template DataSet stays empty, and the
                // Rows[0] read just below throws; the error is then wrapped as a TortaraException.
                if (dsFinalizedDocumentInfo.Tables[0].Rows.Count > 0)
                {
                    // The same stored procedure is called twice, first with the finalized id and
                    // then with the original id taken from the finalized row.
                    task = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("document_data_information_retrieve_p", false, new object[] { dsFinalizedDocumentInfo.Tables[0].Rows[0]["original_document_id"].ToString() }));
                    dsTemplateDocumentInfo = task.Result;

                }

                // The path ends in a separator, e.g. workFolder "C:\Temp" gives
                // "C:\Temp\WorkArea\". Unlike PrepareSavedDocument, this method does not create
                // the folder.
                retValue.WorkingAreaPath = workFolder + @"\WorkArea\";
                retValue.FinalizedDocumentID = finalizedDocumentID;
                // File names are doc_name followed by doc_mime_type, e.g. "Intake" and ".pdf" give
                // "Intake.pdf"; the stored type is used as the file extension.
                retValue.FinalizedFileName = dsFinalizedDocumentInfo.Tables[0].Rows[0]["doc_name"].ToString()
                                             + dsFinalizedDocumentInfo.Tables[0].Rows[0]["doc_mime_type"].ToString();
                // The description comes from the finalized record, not from the template record,
                // even though it is stored in TemplateDocumentDescription.
                retValue.TemplateDocumentDescription = dsFinalizedDocumentInfo.Tables[0].Rows[0]["doc_description"].ToString();
                // Convert.ToInt32 throws InvalidCastException when a column holds DBNull, so
                // document_id and document_type_id must be present on the template row.
                retValue.TemplateDocumentID = Convert.ToInt32(dsTemplateDocumentInfo.Tables[0].Rows[0]["document_id"]);
                retValue.TemplateDocumentExtension = dsTemplateDocumentInfo.Tables[0].Rows[0]["doc_mime_type"].ToString();
                retValue.TemplateDocumentType = Convert.ToInt32(dsTemplateDocumentInfo.Tables[0].Rows[0]["document_type_id"]);
                retValue.TemplateDocumentName = dsTemplateDocumentInfo.Tables[0].Rows[0]["doc_name"].ToString()
                                       + dsTemplateDocumentInfo.Tables[0].Rows[0]["doc_mime_type"].ToString();
                // The template path sits directly in workFolder, not in the WorkArea subfolder,
                // e.g. "C:\Temp" and "Intake.pdf" give "C:\Temp\Intake.pdf".
                retValue.TemplateDocumentFullPath = workFolder + "\\" + retValue.TemplateDocumentName;
                // patient_id must be non-null on the finalized row; a DBNull here throws and the
                // whole lookup fails.
                retValue.patientID = Convert.ToInt32(dsFinalizedDocumentInfo.Tables[0].Rows[0]["patient_id"]);

                // A DataRow column value is never null; a missing value is DBNull, so the
                // test is made against DBNull before calling Convert.ToInt32.
                if (dsFinalizedDocumentInfo.Tables[0].Rows[0]["document_detail_id"] != DBNull.Value)
                {
                    // When document_detail_id is DBNull, FDFDetailID is not assigned by this
                    // method.
                    retValue.FDFDetailID = Convert.ToInt32(dsFinalizedDocumentInfo.Tables[0].Rows[0]["document_detail_id"]);
                }

                // TemplateDocumentSubtype is not set here, unlike PrepareSavedDocument, so code
                // that needs the subtype must use that method's result.
                return retValue;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw;
            }
            catch (SqlException dbex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, dbex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Method to prepare PDF for signing
        /// </summary>
        /// <param name="sdiForm">
        /// The SDI Form
        /// </param>
        /// <param name="docInfo">
        /// The Document info.
        /// </param>
        /// <param name="appObject">
        /// The application object.
        /// </param>
        public static void PrepareSavedPdf(SdiForm sdiForm, PDFDocumentInfo docInfo, App appObject)
        {
            var methodName = "PrepareSavedPdf";
            try
            {
                // form does not have qmlFilesWorkAreaPath but executable does
                // so this is a hack to get it for now.
                var qmlWorkArea = System.Windows.Forms.Application.StartupPath + @"\Templates\WorkArea\";
                // The templates folder is the stored-document root with "TEMPLATES" appended and
                // no separator added, so the preference must end in one: "\\server\docs\" gives
                // "\\server\docs\TEMPLATES".
                var serverRootPath = string.Empty;
                var preference = sdiForm.appObject.Preferences.GetPreference((int)PreferenceType.FormManagement_StoredDocumentRootFolder);
                var method = sdiForm.appObject.Preferences.GetPreference((int)PreferenceType.Common_DefaultStorageMethod);
                // With the root used as-is, a preference without a trailing separator would give a
                // sibling folder name such as "docsTEMPLATES".
                serverRootPath = preference + "TEMPLATES";
                // A local copy that already exists is reused as-is and never refreshed from the
                // server; DownloadTemplate makes the same check again.
                if (!File.Exists(docInfo.documentFullPath))
                {
                    // The file lands at docInfo.documentFullPath; qmlWorkArea is only the folder
                    // DownloadTemplate creates if it is missing. documentStorageDocumentId is
                    // passed both as documentDBID and as documentID, and the database download
                    // uses documentID.
                    DownloadTemplate(qmlWorkArea.ToString(), docInfo.documentName, docInfo.documentFullPath, serverRootPath, sdiForm.Server, appObject, docInfo.documentStorageDocumentId, docInfo.documentStorageDbName.ToString(), docInfo.documentStorageDocumentId);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw;
            }
            catch (SqlException dbex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, dbex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Method to prepare saved. PDF document
        /// </summary>
        /// <param name="sdiForm">
        /// The SDI Form
        /// </param>
        /// <param name="finalizedDocumentID">
        /// The finalized Document ID.
        /// </param>
        /// <param name="workFolder">
        /// The work Folder.
        /// </param>
        /// <param name="appObject">
        /// The application object.
        /// </param>
        /// <returns>
        /// CustomDocumentInfo object
        /// </returns>
        public static CustomDocumentInfo PrepareSavedDocument(SdiForm sdiForm, int finalizedDocumentID, string workFolder, App appObject)
        {
            var methodName = "PrepareSavedDocument";
            // The result gets paths, ids and type details for the saved document and its template;
            // for type 10004 it also gets a prepared PDF with the saved form data filled in.
            var retValue = new CustomDocumentInfo();
            var dsFinalizedDocumentInfo = new DataSet();
            var dsTemplateDocumentInfo = new DataSet();
            var serverRootPath = string.Empty;
            var templateDocumentFullPath = string.Empty;
            var templateDocumentName = string.Empty;
            var finalizedDocumentName = string.Empty;
            var combinedString = new MemoryStream();

            try
            {
                // Create the Document Path

                // Find the root path for the server
                var preference = sdiForm.appObject.Preferences.GetPreference((int)PreferenceType.FormManagement_StoredDocumentRootFolder);
                // Only the stored-document root preference is used below, as the base of the
                // TEMPLATES folder passed to DownloadTemplate.
                var method = sdiForm.appObject.Preferences.GetPreference((int)PreferenceType.Common_DefaultStorageMethod);

                // Get the information from Server for the Working on Template Document
                var task = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("document_data_information_retrieve_p", false, new object[] { finalizedDocumentID.ToString() }));
                // The finalized record is read first because its original_document_id is the key
                // for the template lookup.
                dsFinalizedDocumentInfo = task.Result;
                // If the finalized lookup returns no rows, the template DataSet stays empty. The
                // Tables[0] access below then throws, and the error is wrapped as a
                // TortaraException.
                if (dsFinalizedDocumentInfo.Tables[0].Rows.Count > 0)
                {
                    // The lambda reads the finalized DataSet captured above, so this call cannot
                    // start before the first one has returned.
                    task = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("document_data_information_retrieve_p", false, new object[] { dsFinalizedDocumentInfo.Tables[0].Rows[0]["original_document_id"].ToString() }));
                    dsTemplateDocumentInfo = task.Result;
                }


                // Template name and finalized name are built the same way, doc_name plus
                // doc_mime_type, but from different rows, so they can differ.
                templateDocumentName = dsTemplateDocumentInfo.Tables[0].Rows[0]["doc_name"].ToString()
                                       + dsTemplateDocumentInfo.Tables[0].Rows[0]["doc_mime_type"].ToString();
                templateDocumentFullPath = workFolder + "\\" + templateDocumentName;

                finalizedDocumentName = dsFinalizedDocumentInfo.Tables[0].Rows[0]["doc_name"].ToString()
                                        + dsFinalizedDocumentInfo.Tables[0].Rows[0]["doc_mime_type"].ToString();

                var signedFullPathName = workFolder + @"\" + finalizedDocumentName;

                // structure the retValue object
                retValue.WorkingAreaPath = workFolder + @"\WorkArea\";
                // Both the work folder and its WorkArea subfolder must exist before
                // DownloadTemplate and the FDF write below put files there.
                if (!Directory.Exists(workFolder))
                    Directory.CreateDirectory(workFolder);

                if (!Directory.Exists(retValue.WorkingAreaPath))
                    Directory.CreateDirectory(retValue.WorkingAreaPath);

                // FinalizedDocumentID is the id passed in, not one read back from the database.
                retValue.FinalizedDocumentID = finalizedDocumentID;
                retValue.FinalizedFileName = finalizedDocumentName;

                // As in GetDocInfoObject, the description is taken from the finalized row.
                retValue.TemplateDocumentDescription = dsFinalizedDocumentInfo.Tables[0].Rows[0]["doc_description"].ToString();

                retValue.TemplateDocumentID = Convert.ToInt32(dsTemplateDocumentInfo.Tables[0].Rows[0]["document_id"]);
                retValue.TemplateDocumentExtension = dsTemplateDocumentInfo.Tables[0].Rows[0]["doc_mime_type"].ToString();
                retValue.TemplateDocumentType = Convert.ToInt32(dsTemplateDocumentInfo.Tables[0].Rows[0]["document_type_id"]);
                // The subtype is read here, unlike GetDocInfoObject; CreateSignatureDocument
                // passes it to the signature lookup for this kind of info object.
                retValue.TemplateDocumentSubtype = Convert.ToInt32(dsTemplateDocumentInfo.Tables[0].Rows[0]["document_subtype_id"]);
                retValue.TemplateDocumentName = templateDocumentName;
                retValue.TemplateDocumentFullPath = templateDocumentFullPath;
                // patient_id must be present on the finalized row; DBNull here throws
                // InvalidCastException and the call fails as a TortaraException.
                retValue.patientID = Convert.ToInt32(dsFinalizedDocumentInfo.Tables[0].Rows[0]["patient_id"]);

                // document_detail_id is read only for type 10004, and only when it holds a value
                // (a database NULL comes back as DBNull).
                if (dsFinalizedDocumentInfo.Tables[0].Rows[0]["document_detail_id"] != DBNull.Value && retValue.TemplateDocumentType == 10004)
                {
                    retValue.FDFDetailID = Convert.ToInt32(dsFinalizedDocumentInfo.Tables[0].Rows[0]["document_detail_id"]);
                }

                // A DBNull storage id stays 0 and a DBNull storage database name stays empty; the
                // empty name makes DownloadTemplate read from the file server folder instead of
                // the document database.
                var documentStorageDocumentId = 0;

                if (dsTemplateDocumentInfo.Tables[0].Rows[0]["document_storage_document_id"] != DBNull.Value)
                {
                    documentStorageDocumentId = Convert.ToInt32(dsTemplateDocumentInfo.Tables[0].Rows[0]["document_storage_document_id"]);
                }

                var documentStorageDbname = string.Empty;
                if (dsTemplateDocumentInfo.Tables[0].Rows[0]["document_storage_db_name"] != DBNull.Value)
                {
                    documentStorageDbname = dsTemplateDocumentInfo.Tables[0].Rows[0]["document_storage_db_name"].ToString();
                }

                // Only type 10004 downloads the template and builds a filled PDF; for any other
                // type only the folders are created and the info object is returned.
                if (retValue.TemplateDocumentType == 10004)
                {
                    // The template file goes to templateDocumentFullPath in workFolder, fetched
                    // from the database or from the root's TEMPLATES folder; an existing local
                    // copy is reused.
                    DownloadTemplate(workFolder, templateDocumentName, templateDocumentFullPath, preference + "TEMPLATES", sdiForm.Server, appObject,
                        documentStorageDocumentId, documentStorageDbname, documentStorageDocumentId);

                    // The template is loaded from TemplateDocumentFullPath, which is the same path
                    // DownloadTemplate just wrote.
                    var template = new PDFDocument();
                    template.Load(retValue.TemplateDocumentFullPath);

                    // FDFFullPathName is computed by CustomDocumentInfo; GetPDFData and
                    // CleanUpDocuments use the same property, so they meet at the same file.
                    var fullPathName = retValue.FDFFullPathName;
                    // FileMode.Create replaces any FDF file already at that path, so a leftover
                    // file from an earlier run does not stay in front of the new bytes.
                    var newFile = new FileStream(fullPathName, FileMode.Create, FileAccess.Write);
                    // document_data holds the saved form data encrypted; the cast to byte[] throws
                    // InvalidCastException if the column is DBNull.
                    var decryptedtSignatureBytes = CryptoService.DecryptByteArray((byte[])dsFinalizedDocumentInfo.Tables[0].Rows[0]["document_data"]);
                    // The whole decrypted array is written, from offset 0 to its length.
                    newFile.Write(decryptedtSignatureBytes, 0, decryptedtSignatureBytes.Length);
                    // Closing flushes the bytes to disk before ImportData opens the file by path
                    // on the next step.
                    newFile.Close();

                    // The form fields of the loaded template take the FDF values; the result is
                    // saved to PreparedFullPathName, so the downloaded template file on disk stays
                    // unfilled.
                    template.Form.ImportData(fullPathName, PDFFormDataFormat.FormData);
                    template.Save(retValue.PreparedFullPathName);
                }

                // The same object is returned for every type, with FDFDetailID set only for type
                // 10004 rows that have a detail id.
                return retValue;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw;
            }
            catch (SqlException dbex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, dbex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Method to create new PDF document
        /// </summary>
        /// <param name="newDocumentFullPath">
        /// The new Document Full Path.
        /// </param>
        /// <param name="templateDocumentFullPath">
        /// The template Document Full Path.
        /// </param>
        /// <returns>
        /// The null.
        /// </returns>
        private static PDFDocument CreatePDFDocument(string newDocumentFullPath, string templateDocumentFullPath)
        {
            var methodName = "CreatePDFDocument";
            try
            {
                // create the new document object based off the information send in the object.
                if (File.Exists(newDocumentFullPath))
                {
                    // The old file is removed first, so a failed Save below leaves no file at that
                    // path rather than an older copy.
                    File.Delete(newDocumentFullPath);
                }

                // The template is loaded and immediately saved under the new path, so the new file
                // starts as an exact copy of the template.
                var document = new PDFDocument();
                document.Load(templateDocumentFullPath);
                // Save writes to newDocumentFullPath while the loaded document stays in memory.
                document.Save(newDocumentFullPath);

                // The returned document is still the loaded object, not bound to the new path;
                // changes made to it only reach disk with another Save, as PrepareNewDocument
                // does.
                return document;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw;
            }
            catch (SqlException dbex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, dbex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Method to create signature document
        /// </summary>
        /// <param name="sdiForm">
        /// The SDI Form
        /// </param>
        /// <param name="docInfo">
        /// The document info.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public static bool CreateSignatureDocument(SdiForm sdiForm, PDFDocumentInfo docInfo)
        {
            var methodName = "CreateSignatureDocument";
            try
            {
                // retValue turns true as soon as one signature row is drawn, so an empty result
                // gives false and the caller skips the merge and upload.
                var retValue = false;
                var isElectronicSignature = false;
                var signatureObjectTypeId = 0;
                var objectKeyId = 0;

                // The signature lookup takes an object type, a subtype and an object key; this
                // overload always uses type 8 keyed by the original document id.
                signatureObjectTypeId = 8;
                // The key is the original document, not the finalized copy, so signatures are
                // looked up against the document they were requested on.
                objectKeyId = docInfo.originalDocumentId;

                // create PDF document, page, fonts and brushes for drawing out the text in the document.
                var titleFont = new PDFStandardFont(PDFStandardFontFace.Helvetica, 18.0);
                var font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 11.0);
                var brush = new PDFBrush(new PDFRgbColor());

                var signatureDocument = new PDFFixedDocument();
                var page = signatureDocument.Pages.Add();

                // place Required Signatures Title centered
                titleFont.Bold = true;
                titleFont.Italic = false;
                // The title is centered horizontally by anchoring it at half the page width with
                // HCenter alignment, 35 points from the top.
                page.Canvas.DrawText("Required Signature(s)", titleFont, null, brush, page.Width / 2, 35.0, 0.0, PDFTextAlign.Top | PDFTextAlign.HCenter);

                // place individual signatures
                var xPosition = 50;
                // Names and images go in a column at x 50 and dates in a column at x 400.
                var xPosition2 = 400;
                // The first row has its text baseline at y 90 and each later row is 75 lower, so
                // three rows sit at 90, 165 and 240 and the footer text starts at 315.
                var yPosition = 90;
                string line;

                // draw the body of the signatures.
                font.Bold = false;
                // The same font object is used for every line, so each branch below turns Bold and
                // Italic back off after drawing to keep the next line plain.
                font.Italic = false;

                // get all signatures from author onRevoked.  Only the needed signatures are requested, not distributed or
                // reviewed ones.
                var task = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("rpt_signature_subreport_retrieve_p",
                                                                                             false,
                                                                                             new object[]
                                                                                                 {
                                                                                                     signatureObjectTypeId,
                                                                                                     docInfo.documentSubtypeId,
                                                                                                     objectKeyId
                                                                                                 }));
                // The arguments are passed as their own types here, while the CustomDocumentInfo
                // overload passes the subtype and key as strings.
                var dsSignatures = task.Result;

                // Every returned row gets one block: the signature details if signed, then a line,
                // a description and a "Date/Time" label, whether or not it is signed.
                for (var index = 0; index < dsSignatures.Tables[0].Rows.Count; index++)
                {
                    // check to se if it has been signed or not (case when it has been revoked).
                    if (dsSignatures.Tables[0].Rows[index]["signed_by"] != null && dsSignatures.Tables[0].Rows[index]["signed_by"].ToString().Length > 0)
                    {
                        // digitally_signed picks a text signature over an image; Convert.ToBoolean
                        // throws if the column is DBNull.
                        if (Convert.ToBoolean(dsSignatures.Tables[0].Rows[index]["digitally_signed"]))
                        {
                            isElectronicSignature = false;
                            // The italic "Digitally Signed with ... validation by" line is drawn
                            // 15 points above the row baseline, with the signer's name and date in
                            // bold on the baseline.
                            font.Italic = true;
                            line = "Digitally Signed with " + dsSignatures.Tables[0].Rows[index]["validation"] + " validation by";
                            page.Canvas.DrawText(line, font, null, brush, xPosition, (yPosition - 15), 0.0, PDFTextAlign.Baseline);

                            font.Italic = false;
                            font.Bold = true;
                            line = dsSignatures.Tables[0].Rows[index]["signed_by"].ToString();
                            page.Canvas.DrawText(line, font, null, brush, xPosition, yPosition, 0.0, PDFTextAlign.Baseline);

                            line = dsSignatures.Tables[0].Rows[index]["signed_date"].ToString();
                            page.Canvas.DrawText(line, font, null, brush, xPosition2, yPosition, 0.0, PDFTextAlign.Baseline);
                            font.Bold = false;
                        }
                        else if (dsSignatures.Tables[0].Rows[index]["image_data"] != null)
                        {
                            // Rows that are signed but not digitally signed draw the stored
                            // signature image, and the flag adds the electronic signature note to
                            // the description below.
                            isElectronicSignature = true;
                            // image_data is cast to a byte array and turned into a Bitmap; a
                            // DBNull value throws InvalidCastException here.
                            var image = new PDFImage(new Bitmap(Imaging.LoadImageFromByteArray((byte[])dsSignatures.Tables[0].Rows[index]["image_data"])));
                            // The image is drawn at its own size with its top 60 points above the
                            // baseline, so it sits over the signature line.
                            page.Canvas.DrawImage(image, xPosition, yPosition - 60, image.Width, image.Height);

                            font.Bold = true;
                            line = dsSignatures.Tables[0].Rows[index]["signed_date"].ToString();
                            page.Canvas.DrawText(line, font, null, brush, xPosition2, yPosition, 0.0, PDFTextAlign.Baseline);
                            font.Bold = false;
                        }
                    }

                    // draw the bottom lines and names
                    page.Canvas.DrawText("_________________________________________________", font, null, brush, xPosition, yPosition + 5, 0.0, PDFTextAlign.Baseline);

                    // The long line under the name column and the short line under the date column
                    // are both drawn 5 points below the baseline.
                    page.Canvas.DrawText("__________________________", font, null, brush, xPosition2, yPosition + 5, 0.0, PDFTextAlign.Baseline);
                    // The flag is only true when this row's image branch ran, so the description
                    // suffix matches the kind of signature drawn above it.
                    if (isElectronicSignature)
                    {
                        // No space is put before the suffix: a description "Physician" prints as
                        // "Physician(electronic signature)".
                        line = dsSignatures.Tables[0].Rows[index]["sig_description"] + "(electronic signature)";
                    }
                    else
                    {
                        line = dsSignatures.Tables[0].Rows[index]["sig_description"].ToString();
                    }

                    // The description and the "Date/Time" label sit 25 points below the baseline,
                    // under their lines.
                    page.Canvas.DrawText(line, font, null, brush, xPosition, yPosition + 25, 0.0, PDFTextAlign.Baseline);

                    line = "Date/Time";
                    page.Canvas.DrawText(line, font, null, brush, xPosition2, yPosition + 25, 0.0, PDFTextAlign.Baseline);

                    // Each row uses 75 points of height, so the next block starts well clear of
                    // this row's labels.
                    yPosition = yPosition + 75;
                    // Resetting the flag keeps an image row from marking the next row as
                    // electronic.
                    isElectronicSignature = false;

                    // Set inside the loop, so the result is true only when at least one row was
                    // returned.
                    retValue = true;
                }

                // print out the file name / id for future reference
                font.Italic = true;
                // Type 10006 prints a clinic-level line instead of the patient display id; all
                // other types print the patient line.
                if (docInfo.documentTypeId == 10006)
                {
                    page.Canvas.DrawText("Document associated at the clinic level", font, null, brush, xPosition, yPosition, 0.0, PDFTextAlign.Baseline);
                }
                else
                {
                    page.Canvas.DrawText("Document associated with Patient: " + docInfo.patientDisplayId, font, null, brush, xPosition, yPosition, 0.0, PDFTextAlign.Baseline);
                }
                page.Canvas.DrawText("Document Name: " + docInfo.documentName, font, null, brush, xPosition, (yPosition + 15), 0.0, PDFTextAlign.Baseline);
                page.Canvas.DrawText("Document Description: " + docInfo.documentDescription, font, null, brush, xPosition, yPosition + 30, 0.0, PDFTextAlign.Baseline);
                // The page is saved even when no rows were drawn; the caller uses the return
                // value, not the file, to decide whether to merge.
                signatureDocument.Save(docInfo.signaturePageFullPath);

                // A false result still leaves a saved page at signaturePageFullPath, which
                // CleanUpDocuments removes.
                return retValue;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw;
            }
            catch (SqlException dbex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, dbex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Method to create signature document.  This is method is
        /// used by the Issue package that uses older methodologies.
        /// </summary>
        /// <param name="sdiForm">
        /// The SDI Form
        /// </param>
        /// <param name="docInfo">
        /// The document info.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public static bool CreateSignatureDocument(SdiForm sdiForm, CustomDocumentInfo docInfo)
        {
            var methodName = "CreateSignatureDocument";
            try
            {
                var retValue = false;
                var isElectronicSignature = false;
                // Types other than 10004, 10006 and 10007 keep the defaults, object type 7 and key
                // 0, so the lookup is made against key "0".
                var signatureObjectTypeId = 7;
                var objectKeyId = 0;

                // The template document type picks which object the signatures belong to: the
                // finalized document for 10004, the template for 10006 and 10007.
                switch (docInfo.TemplateDocumentType)
                {
                    case 10004: // finalized document
                        signatureObjectTypeId = 7;
                        objectKeyId = docInfo.FinalizedDocumentID;
                        break;
                    // 10006 and 10007 fall through to the same case, so both look up type 8
                    // signatures on the template id.
                    case 10006: // not finalized - order sheet
                    case 10007: // not finalized - billing sheet
                        signatureObjectTypeId = 8;
                        objectKeyId = docInfo.TemplateDocumentID;
                        break;
                }

                // create PDF document, page, fonts and brushes for drawing out the text in the document.
                var titleFont = new PDFStandardFont(PDFStandardFontFace.Helvetica, 18.0);
                var font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 11.0);
                var brush = new PDFBrush(new PDFRgbColor());

                var signatureDocument = new PDFFixedDocument();
                var page = signatureDocument.Pages.Add();

                // place Required Signatures Title centered
                titleFont.Bold = true;
                titleFont.Italic = false;
                page.Canvas.DrawText("Required Signature(s)", titleFont, null, brush, page.Width / 2, 35.0, 0.0, PDFTextAlign.Top | PDFTextAlign.HCenter);

                // place individual signatures
                var xPosition = 50;
                // The layout matches the PDFDocumentInfo overload: x 50 and 400 for the columns,
                // first baseline 90.
                var xPosition2 = 400;
                var yPosition = 90;
                string line;

                // draw the body of the signatures.
                font.Bold = false;
                font.Italic = false;

                // get all signatures from author onRevoked.  Only the needed signatures are requested, not distributed or
                // reviewed ones.
                var task = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("rpt_signature_subreport_retrieve_p",
                                                                                             false,
                                                                                             new object[]
                                                                                                 {
                                                                                                     signatureObjectTypeId,
                                                                                                     docInfo.TemplateDocumentSubtype.ToString(),
                                                                                                     objectKeyId.ToString()
                                                                                                 }));
                // Subtype and key go to the procedure as strings, taken from
                // TemplateDocumentSubtype and the key chosen above.
                var dsSignatures = task.Result;
                for (var index = 0; index < dsSignatures.Tables[0].Rows.Count; index++)
                {
                    // check to se if it has been signed or not (case when it has been revoked).
                    if (dsSignatures.Tables[0].Rows[index]["signed_by"] != null && dsSignatures.Tables[0].Rows[index]["signed_by"].ToString().Length > 0)
                    {
                        // As in the other overload, a text signature is drawn when
                        // digitally_signed is true; otherwise a signature image is drawn when
                        // image_data is present.
                        if (Convert.ToBoolean(dsSignatures.Tables[0].Rows[index]["digitally_signed"]))
                        {
                            isElectronicSignature = false;
                            font.Italic = true;
                            line = "Digitally Signed with " + dsSignatures.Tables[0].Rows[index]["validation"] + " validation by";
                            page.Canvas.DrawText(line, font, null, brush, xPosition, (yPosition - 15), 0.0, PDFTextAlign.Baseline);

                            font.Italic = false;
                            font.Bold = true;
                            line = dsSignatures.Tables[0].Rows[index]["signed_by"].ToString();
                            page.Canvas.DrawText(line, font, null, brush, xPosition, yPosition, 0.0, PDFTextAlign.Baseline);

                            line = dsSignatures.Tables[0].Rows[index]["signed_date"].ToString();
                            page.Canvas.DrawText(line, font, null, brush, xPosition2, yPosition, 0.0, PDFTextAlign.Baseline);
                            font.Bold = false;
                        }
                        else if (dsSignatures.Tables[0].Rows[index]["image_data"] != null)
                        {
                            isElectronicSignature = true;
                            var image =
                                new PDFImage(new Bitmap(Imaging.LoadImageFromByteArray((byte[])dsSignatures.Tables[0].Rows[index]["image_data"])));
                            // This overload scales the image to 65 percent and places its top only
                            // 20 points above the baseline, e.g. a 100 x 40 image is drawn at 65 x
                            // 26.
                            page.Canvas.DrawImage(image, xPosition, yPosition - 20, (image.Width * .65), (image.Height * .65), 0.0f);

                            font.Bold = true;
                            line = dsSignatures.Tables[0].Rows[index]["signed_date"].ToString();
                            page.Canvas.DrawText(line, font, null, brush, xPosition2, yPosition, 0.0, PDFTextAlign.Baseline);
                            font.Bold = false;
                        }
                    }

                    // draw the bottom lines and names
                    page.Canvas.DrawText("_________________________________________________", font, null, brush, xPosition, yPosition + 5, 0.0, PDFTextAlign.Baseline);

                    page.Canvas.DrawText("__________________________", font, null, brush, xPosition2, yPosition + 5, 0.0, PDFTextAlign.Baseline);
                    if (isElectronicSignature)
                    {
                        line = dsSignatures.Tables[0].Rows[index]["sig_description"] + "(electronic signature)";
                    }
                    else
                    {
                        line = dsSignatures.Tables[0].Rows[index]["sig_description"].ToString();
                    }

                    page.Canvas.DrawText(line, font, null, brush, xPosition, yPosition + 25, 0.0, PDFTextAlign.Baseline);

                    line = "Date/Time";
                    page.Canvas.DrawText(line, font, null, brush, xPosition2, yPosition + 25, 0.0, PDFTextAlign.Baseline);

                    yPosition = yPosition + 75;
                    isElectronicSignature = false;

                    retValue = true;
                }

                // print out the file name / id for future reference
                font.Italic = true;

                // The patient line is printed for every document type and uses the application's
                // current client display id, not a value from docInfo.
                page.Canvas.DrawText("Document associated with Patient: " + sdiForm.appObject.currentClientDisplayID, font, null, brush, xPosition, yPosition, 0.0, PDFTextAlign.Baseline);
                page.Canvas.DrawText("Document Name: " + docInfo.FinalizedDocumentName, font, null, brush, xPosition, (yPosition + 15), 0.0, PDFTextAlign.Baseline);
                page.Canvas.DrawText("Document Description: " + docInfo.TemplateDocumentDescription, font, null, brush, xPosition, yPosition + 30, 0.0, PDFTextAlign.Baseline);
                // The page is written to SignatureFullPathName, the path FinalizeDocument then
                // merges behind the filled document.
                signatureDocument.Save(docInfo.SignatureFullPathName);

                // As in the other overload, true means at least one signature row was drawn.
                return retValue;

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw;
            }
            catch (SqlException dbex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, dbex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Merge the documents
        /// </summary>
        /// <param name="firstDocFullPath">
        /// The first doc full path.
        /// </param>
        /// <param name="secondDocFullPath">
        /// The second doc full path.
        /// </param>
        /// <param name="finalDocFullPath">
        /// The final doc full path.
        /// </param>
        public static void MergeDocuments(string firstDocFullPath, string secondDocFullPath, string finalDocFullPath)
        {
            // Each input is checked separately, giving four cases: HTML+HTML, HTML+PDF, PDF+PDF,
            // and PDF+HTML, which is refused.
            var firstDocIsHTML = Tortara.Framework.Common.Printing.PrintHelper.IsHtmlPDFDocument(firstDocFullPath);
            var secondDocIsHTML = Tortara.Framework.Common.Printing.PrintHelper.IsHtmlPDFDocument(secondDocFullPath);
            // The paper type is used only where HTML has to be rendered; the PDF+PDF merge does
            // not take it.
            var paperOption = PrintHelper.GetDefaultPdfPaperType();

            // In both HTML-first cases the first document is read as text and its closing body and
            // html tags are stripped.
            if (firstDocIsHTML)
            {
                // Replace removes every occurrence of "</body>" and "</html>", not just the last
                // ones.
                var template1 = System.IO.File.ReadAllText(firstDocFullPath);
                template1 = template1.Replace("</body>", "");
                template1 = template1.Replace("</html>", "");

                // Only when both are HTML are the texts merged directly; otherwise the stripped
                // first text is written to a new file.
                if (secondDocIsHTML)
                {
                    // Two html pages
                    var template2 = System.IO.File.ReadAllText(secondDocFullPath);

                    // replace the headers and footers with nothing so it
                    // doesn't conflict with the existing header and footers left on the HTML document
                    template2 = template2.Replace(@"<header class=""full-width"">", @"<div style=""visibility: hidden"">");
                    // Only the exact opening tag text is replaced, so a header written with
                    // different attributes or spacing is left visible.
                    template2 = template2.Replace("</header>", "</div>");
                    // Every "page-top-space" string in the second document is removed, wherever it
                    // appears.
                    template2 = template2.Replace("page-top-space", "");

                    // The footer is hidden the same way as the header; its matching close tag is
                    // swapped on the next line.
                    template2 = template2.Replace(@"<footer class=""full-width"">", @"<div style=""visibility: hidden"">");
                    template2 = template2.Replace("</footer>", "</div>");
                    // Every "patient-footer" string is removed from the second document's text.
                    template2 = template2.Replace("patient-footer", "");

                    // The merged output is written straight to finalDocFullPath; neither source
                    // file is changed.
                    new PdfService().MergeHtmlFilesToFile(1, new[] { template1, template2 }, finalDocFullPath, paperOption);
                }
                else
                {
                    // HTML followed by Improved PDF (Needs conversion)
                    var convertedFirstHtmlDocFullPath = firstDocFullPath.Replace(".html", ".2.html");
                    // The stripped text goes to a sibling file, e.g. "form.html" becomes
                    // "form.2.html". A path without ".html" is left unchanged, so the stripped
                    // text is written over the first document itself.
                    System.IO.File.WriteAllText(convertedFirstHtmlDocFullPath, template1);
                    // The HTML file is rendered and the second PDF appended into finalDocFullPath.
                    new PdfService().MergeHtmlFileAndPDFToFile(convertedFirstHtmlDocFullPath, secondDocFullPath, finalDocFullPath, paperOption);
                }
            }
            else
            {

                // This method has no try/catch of its own, so this exception and any merge failure
                // reach the caller unwrapped by this frame.
                if (secondDocIsHTML)
                {
                    // The PDF+HTML order is rejected outright; no output file is written.
                    throw new TortaraException("Pitfall Alert!", CLASS_NAME, "MergeDocuments", new Exception("Bad idea to have the second document HTML and the first PDF"));
                }
                else
                {
                    // PDF followed by PDF ... this is ideal and is now the desired steady state
                    new PdfService().Merge(new[] { firstDocFullPath, secondDocFullPath }, finalDocFullPath);
                }
            }
        }

        /// <summary>
        /// Method to download template
        /// </summary>
        /// <param name="workFolder">
        /// The work Folder.
        /// </param>
        /// <param name="documentFileName">
        /// The document File Name.
        /// </param>
        /// <param name="documentFullPath">
        /// The document Full Path.
        /// </param>
        /// <param name="serverFilePath">
        /// The server File Path.
        /// </param>
        /// <param name="serverURL">
        /// The server URL.
        /// </param>
        /// <param name="appObject">
        /// The application object.
        /// </param>
        /// <param name="documentDBID">
        /// The document DB ID.
        /// </param>
        /// <param name="documentDBName">
        /// The document DB Name.
        /// </param>
        /// <param name="documentID">
        /// The document ID.
        /// </param>
        /// <exception cref="TortaraException">
        /// </exception>
        /// <exception cref="Exception">
        /// </exception>
        /// <exception cref="SqlException">
        /// </exception>
        private static void DownloadTemplate(string workFolder, string documentFileName, string documentFullPath, string serverFilePath, string serverURL, App appObject, int documentDBID, string documentDBName, int documentID)
        {
            // The method does nothing when documentFullPath already exists, so a stale local copy
            // is kept until something deletes it.
            var methodName = "DownloadTemplate";
            byte[] imageData = null;
            try
            {
                // Everything below is skipped for an existing file, including the preference
                // reads.
                if (!File.Exists(documentFullPath))
                {
                    // Only workFolder is created; documentFullPath may point into a subfolder that
                    // must already exist.
                    if (!Directory.Exists(workFolder))
                    {
                        Directory.CreateDirectory(workFolder);
                    }

                    // Of these preferences only storeInDB is used in this method.
                    var currentLocalDocsDBSQLInstance = appObject.Preferences.GetPreference("DocumentSqlInstanceName");
                    var currentDocumentDBName = appObject.Preferences.GetPreference("CurrentDocumentDBName");
                    var storeInDB = appObject.Preferences.GetBoolPreference("StoreLinkDocumentsInDB");
                    var sizeLimit = appObject.Preferences.GetDoublePreference("LinkDocumentDatabaseSizeLimit");

                    // The file is fetched from the document database only when the
                    // StoreLinkDocumentsInDB preference is on and a storage database name is
                    // known. Otherwise it is read from the file server folder.
                    if (storeInDB && documentDBName.Length > 0)
                    {
                        // connect to the document database and retrieve the file
                        var task = Task.Run<byte[]>(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.DocumentManagementServiceWrapper.DownloadDocumentFromDB(serverURL, documentID));
                        // The database copy is fetched by documentID from the web API at
                        // serverURL; callers pass the document storage id as documentID.
                        imageData = task.Result;
                    }
                    else
                    {
                        // The file-server path is the folder plus a separator plus the file name,
                        // e.g. "\\server\docs\TEMPLATES" and "Intake.pdf" give
                        // "\\server\docs\TEMPLATES\Intake.pdf"; a missing file throws and is
                        // wrapped.
                        imageData = File.ReadAllBytes(serverFilePath + @"\" + documentFileName);
                    }

                    // The downloaded bytes are copied into a MemoryStream one at a time before
                    // being written out.
                    var combinedString = new MemoryStream();

                    // A null array from the service makes Length throw here, and the error is
                    // wrapped as a TortaraException.
                    for (var i = 0; i < imageData.Length; i++)
                    {
                        combinedString.WriteByte(imageData[i]);
                    }

                    // FileMode.Create makes a new file or truncates an existing one at
                    // documentFullPath.
                    var newFile = new FileStream(documentFullPath, FileMode.Create, FileAccess.Write);
                    // GetBuffer returns the stream's whole internal array, which can be larger
                    // than the data, so the write is limited to Length bytes.
                    newFile.Write(combinedString.GetBuffer(), 0, (int)combinedString.Length);
                    // The file is closed before returning so later loads by path can open it.
                    newFile.Close();
                    combinedString.Close();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw;
            }
            catch (SqlException dbex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, dbex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Method to prepar Edit document
        /// </summary>
        /// <param name="sdiForm">
        /// The SDI Form
        /// </param>
        /// <param name="documentID">The document.</param>
        /// <param name="tempFolder">The serverRootPath.</param>
        /// <param name="appObject">The application object.</param>
        /// <returns>The <see cref="CustomDocumentInfo"/>.</returns>
        public static CustomDocumentInfo PrepareViewDocument(SdiForm sdiForm, int documentID, string tempFolder, App appObject)
        {
            var methodName = "PrepareViewDocument";
            var dsDocument = new DataSet();
            var documentFullPath = string.Empty;
            var documentName = string.Empty;
            var serverFilePath = string.Empty;
            var preference = string.Empty;
            var retValue = new CustomDocumentInfo();
            try
            {
                // Find the root path for the server
                preference = sdiForm.appObject.Preferences.GetPreference((int)PreferenceType.FormManagement_StoredDocumentRootFolder);
                var method = sdiForm.appObject.Preferences.GetPreference((int)PreferenceType.Common_DefaultStorageMethod);

                // Get the information from Server for the Working on Template Document
                var task = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("document_information_retrieve_p", false, new object[] { documentID.ToString() }));
                // This lookup uses document_information_retrieve_p on a single document, with no
                // finalized/template pair as in the saved-document methods.
                dsDocument = task.Result;
                // The local file name is doc_name plus doc_mime_type, as in the other prepare
                // methods.
                documentName = dsDocument.Tables[0].Rows[0]["doc_name"].ToString()
                               + dsDocument.Tables[0].Rows[0]["doc_mime_type"].ToString();

                // The association type picks the server folder under the stored-document root. Any
                // value not listed leaves serverFilePath empty, so a file-server read would look
                // for "\" plus the file name.
                switch (Convert.ToInt32(dsDocument.Tables[0].Rows[0]["document_association_type_id"]))
                {
                    case (int)DocumentAssociationTypes.enuPatient:
                        // Patient documents live in a per-patient folder, e.g. root
                        // "\\server\docs\" and patient 42 give "\\server\docs\PT_42".
                        serverFilePath = preference + "PT_" + Convert.ToInt32(dsDocument.Tables[0].Rows[0]["patient_id"]);
                        // patientID is set only for the two patient cases; clinic, billing and
                        // template documents leave it unassigned.
                        retValue.patientID = Convert.ToInt32(dsDocument.Tables[0].Rows[0]["patient_id"]);
                        break;
                    case (int)DocumentAssociationTypes.enuClinic:
                        // Clinic and billing documents use fixed folder names under the root.
                        serverFilePath = preference + "CLINIC";
                        break;
                    case (int)DocumentAssociationTypes.enuBilling:
                        serverFilePath = preference + "BILLING";
                        break;
                    case (int)DocumentAssociationTypes.enuClinicCustomForms:
                        // Clinic custom forms come from the same TEMPLATES folder the prepare
                        // methods use for templates.
                        serverFilePath = preference + "TEMPLATES";
                        break;
                    case (int)DocumentAssociationTypes.enuPatientCustomForms:
                        serverFilePath = preference + "PT_" + Convert.ToInt32(dsDocument.Tables[0].Rows[0]["patient_id"]);
                        retValue.patientID = Convert.ToInt32(dsDocument.Tables[0].Rows[0]["patient_id"]);
                        break;
                }

                // As in the other prepare methods, DBNull storage values become 0 and an empty
                // name, which sends DownloadTemplate to the file server.
                var documentStorageDocumentId = 0;

                if (dsDocument.Tables[0].Rows[0]["document_storage_document_id"] != DBNull.Value)
                {
                    documentStorageDocumentId = Convert.ToInt32(dsDocument.Tables[0].Rows[0]["document_storage_document_id"]);
                }

                var documentStorageDbname = string.Empty;

                if (dsDocument.Tables[0].Rows[0]["document_storage_db_name"] != DBNull.Value)
                {
                    documentStorageDbname = dsDocument.Tables[0].Rows[0]["document_storage_db_name"].ToString();
                }

                // structure the retValue object
                retValue.WorkingAreaPath = tempFolder + @"\WorkArea\";
                // Unlike the other prepare methods, the document for viewing goes into the
                // WorkArea subfolder. DownloadTemplate creates only tempFolder, so WorkArea is
                // created here.
                if (!Directory.Exists(retValue.WorkingAreaPath))
                    Directory.CreateDirectory(retValue.WorkingAreaPath);

                // WorkingAreaPath already ends in a separator, so the name is appended directly,
                // e.g. "C:\Temp\WorkArea\Intake.pdf".
                documentFullPath = retValue.WorkingAreaPath + documentName;
                retValue.TemplateDocumentDescription = dsDocument.Tables[0].Rows[0]["doc_description"].ToString();
                retValue.TemplateDocumentID = Convert.ToInt32(dsDocument.Tables[0].Rows[0]["document_id"]);
                retValue.TemplateDocumentExtension = dsDocument.Tables[0].Rows[0]["doc_mime_type"].ToString();
                retValue.TemplateDocumentType = Convert.ToInt32(dsDocument.Tables[0].Rows[0]["document_type_id"]);

                // Here FinalizedFileName holds the viewed document's own name;
                // TemplateDocumentName and TemplateDocumentFullPath are not set by this method.
                retValue.FinalizedFileName = documentName;
                // tempFolder is passed as the folder to create, while the file itself goes to
                // documentFullPath inside WorkArea.
                DownloadTemplate(tempFolder, documentName, documentFullPath, serverFilePath, sdiForm.Server, appObject,
                    documentStorageDocumentId, documentStorageDbname, documentStorageDocumentId);

                return retValue;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw;
            }
            catch (SqlException dbex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, dbex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Method to prepare new document
        /// </summary>
        /// <param name="sdiForm">
        /// The SDI Form
        /// </param>
        /// <param name="documentID">
        /// The document ID.
        /// </param>
        /// <param name="tempFolder">
        /// The temp folder.
        /// </param>
        /// <param name="patientID">
        /// The patient ID.
        /// </param>
        /// <param name="documentDescription">
        /// The document description.
        /// </param>
        /// <param name="appObject">
        /// The application object.
        /// </param>
        /// <returns>
        /// The Tortara.Framework.Common.CustomDocumentInfo.
        /// </returns>
        public static CustomDocumentInfo PrepareNewDocument(SdiForm sdiForm, int documentID, string tempFolder, int patientID, string documentDescription, App appObject)
        {
            var methodName = "PrepareNewDocument";
            DataSet dsDocument;
            DataSet dsMappings = new DataSet();
            var documentName = string.Empty;
            var templateDocumentFullPath = string.Empty;
            var serverFilePath = string.Empty;
            var filterExpression = string.Empty;
            DataView dataView;
            var multipleChoice = string.Empty;

            var retValue = new CustomDocumentInfo();
            try
            {
                // Find the root path for the server
                var preference = sdiForm.appObject.Preferences.GetPreference((int)PreferenceType.FormManagement_StoredDocumentRootFolder);
                var method = sdiForm.appObject.Preferences.GetPreference((int)PreferenceType.Common_DefaultStorageMethod);

                // Get the information from Server for the Working on Template Document
                var task = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("document_information_retrieve_p", false, new object[] { documentID.ToString() }));
                // The template record must have at least one row; an empty result makes the
                // Rows[0] read below throw and the call fails.
                dsDocument = task.Result;
                documentName = dsDocument.Tables[0].Rows[0]["doc_name"].ToString() + dsDocument.Tables[0].Rows[0]["doc_mime_type"].ToString();
                // The template copy goes directly into tempFolder, e.g. "C:\Temp\Intake.pdf".
                templateDocumentFullPath = tempFolder + "\\" + documentName;

                // New documents always come from the TEMPLATES folder, whatever the template's
                // association type.
                serverFilePath = preference + "TEMPLATES";

                // values are moved to structure the object
                retValue.WorkingAreaPath = tempFolder + @"\WorkArea\";
                // Both folders are created before the download and before CreatePDFDocument writes
                // the prepared file.
                if (!Directory.Exists(tempFolder))
                    Directory.CreateDirectory(tempFolder);

                if (!Directory.Exists(retValue.WorkingAreaPath))
                    Directory.CreateDirectory(retValue.WorkingAreaPath);

                // An empty description falls back to the template's own; a null description throws
                // on Length and is wrapped.
                if (documentDescription.Length == 0)
                {
                    retValue.TemplateDocumentDescription = dsDocument.Tables[0].Rows[0]["doc_description"].ToString();
                }
                else
                {
                    retValue.TemplateDocumentDescription = documentDescription;
                }

                retValue.TemplateDocumentID = Convert.ToInt32(dsDocument.Tables[0].Rows[0]["document_id"]);
                retValue.TemplateDocumentExtension = dsDocument.Tables[0].Rows[0]["doc_mime_type"].ToString();
                retValue.TemplateDocumentType = Convert.ToInt32(dsDocument.Tables[0].Rows[0]["document_type_id"]);
                retValue.TemplateDocumentSubtype = Convert.ToInt32(dsDocument.Tables[0].Rows[0]["document_subtype_id"]);
                retValue.TemplateDocumentName = documentName;
                retValue.TemplateDocumentFullPath = templateDocumentFullPath;
                // The patient id comes from the caller, not from the template record, and is also
                // the key for the field mappings below.
                retValue.patientID = patientID;

                var documentStorageDocumentId = 0;

                if (dsDocument.Tables[0].Rows[0]["document_storage_document_id"] != DBNull.Value)
                {
                    documentStorageDocumentId = Convert.ToInt32(dsDocument.Tables[0].Rows[0]["document_storage_document_id"]);
                }

                var documentStorageDbname = string.Empty;
                if (dsDocument.Tables[0].Rows[0]["document_storage_db_name"] != DBNull.Value)
                {
                    documentStorageDbname = dsDocument.Tables[0].Rows[0]["document_storage_db_name"].ToString();
                }

                // Copy the file down to create a new PDF document
                DownloadTemplate(tempFolder, documentName, templateDocumentFullPath, serverFilePath, sdiForm.Server, appObject,
                    documentStorageDocumentId, documentStorageDbname, documentStorageDocumentId);
                // CreatePDFDocument removes any old prepared file, copies the downloaded template
                // to PreparedFullPathName and returns the loaded document for filling.
                var document = CreatePDFDocument(retValue.PreparedFullPathName, templateDocumentFullPath);

                // The mappings for this patient give, per row, a document_field_name and the
                // lookup_value to put in that field.
                task = Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("document_lookup_field_mappings_retrieve_p", false, new object[] { patientID.ToString() }));
                dsMappings = task.Result;

                // A form with no field collection is saved unchanged below.
                if (document.Form.Fields != null)
                {
                    foreach (PDFField field in document.Form.Fields)
                    {
                        // Single quotes are doubled so a field name ends up as a valid RowFilter
                        // literal, e.g. O'Neil becomes 'O''Neil'.
                        filterExpression = "document_field_name = '" + field.Name.Replace("'", "''") + "'";

                        // DefaultView is the table's shared view, so each new RowFilter replaces
                        // the one set for the previous field.
                        dataView = dsMappings.Tables[0].DefaultView;
                        dataView.RowFilter = filterExpression;
                        // With several rows for one field name, the first row of the filtered view
                        // supplies the value.
                        if (dataView.Count > 0)
                        {
                            // Only text fields are filled; check boxes, lists and other field
                            // types keep their template values.
                            if (field.Type == PDFFieldType.TextField)
                            {
                                field.Value = dataView[0]["lookup_value"].ToString();
                            }
                        }
                    }
                }

                // The filled document is saved over the copy CreatePDFDocument wrote, so
                // PreparedFullPathName ends up holding the filled form.
                document.Save(retValue.PreparedFullPathName);

                return retValue;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw;
            }
            catch (SqlException dbex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, dbex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// The get l pdf data.
        /// </summary>
        /// <param name="docInfo">
        /// The doc info.
        /// </param>
        /// <returns>
        /// The System.Byte[].
        /// </returns>
        public static byte[] GetPDFData(CustomDocumentInfo docInfo)
        {
            var methodName = "GetPDFData";
            try
            {
                var pdfDocument = new PDFDocument();
                // The filled PDF must already exist at FilledFullPathName; its form data is
                // exported next.
                pdfDocument.Load(docInfo.FilledFullPathName);

                // All form data is exported as FDF to FDFFullPathName, the same format
                // PrepareSavedDocument decrypts from document_data and imports into the template.
                pdfDocument.Form.ExportData(docInfo.FDFFullPathName, PDFFormDataFormat.FormData, PDFExportDataOptions.All, docInfo.FilledFullPathName);
                // The FDF file is read back by path right after the export writes it.
                var fileStream = new FileStream(docInfo.FDFFullPathName, FileMode.Open, FileAccess.Read);
                // The buffer is sized to the file length, so the returned array holds the whole
                // FDF file.
                var bytes = new byte[fileStream.Length];
                fileStream.Read(bytes, 0, bytes.Length);
                fileStream.Close();

                // The FDF file is left on disk; CleanUpDocuments removes it.
                return bytes;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw;
            }
            catch (SqlException dbex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, dbex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Method to finalize document
        /// </summary>
        /// <param name="sdiForm">
        /// The SDI Form
        /// </param>
        /// <param name="docInfo">
        /// The document info.
        /// </param>
        /// <param name="appObject">
        /// The application object.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public static bool FinalizeDocument(SdiForm sdiForm, PDFDocumentInfo docInfo, App appObject)
        {
            var methodName = "FinalizeDocument";
            try
            {
                var savedWithSignatures = false;
                var retValue = false;
                // The signature page is only built when the include-signature-document preference
                // is on.
                if (sdiForm.appObject.Preferences.GetBoolPreference((int)PreferenceType.FormManagement_IncludeSignatureDocument))
                {
                    savedWithSignatures = CreateSignatureDocument(sdiForm, docInfo);
                }
                else
                {
                    savedWithSignatures = false;
                }

                // The merge and upload only happen when at least one signature row was drawn; with
                // the preference off or no rows, nothing is saved.
                if (savedWithSignatures)
                {
                    // The merged file at mergedDocumentFullPath is what SaveLinkedPdfDocument
                    // reads and uploads.
                    MergeDocuments(docInfo.documentFullPath, docInfo.signaturePageFullPath, docInfo.mergedDocumentFullPath);
                    // This must come after the merge, since the upload reads the merged file from
                    // disk.
                    SaveLinkedPdfDocument(sdiForm, docInfo, appObject);
                }

                return retValue;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw;
            }
            catch (SqlException dbex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, dbex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Method to finalize document
        /// </summary>
        /// <param name="sdiForm">The SDI Form</param>
        /// <param name="docInfo">The document info.</param>
        /// <returns>The System.Boolean.</returns>
        public static bool FinalizeDocument(SdiForm sdiForm, CustomDocumentInfo docInfo)
        {
            var methodName = "FinalizeDocument";
            try
            {
                var signaturePageCreated = false;

                // As in the other overload, the page depends on the include-signature-document
                // preference and on at least one signature row.
                if (sdiForm.appObject.Preferences.GetBoolPreference((int)PreferenceType.FormManagement_IncludeSignatureDocument))
                {
                    signaturePageCreated = CreateSignatureDocument(sdiForm, docInfo);
                }
                else
                {
                    signaturePageCreated = false;
                }

                // The merge writes MergedFullPathName, which the next step loads in place of the
                // filled file.
                if (signaturePageCreated)
                {
                    MergeDocuments(docInfo.FilledFullPathName, docInfo.SignatureFullPathName, docInfo.MergedFullPathName);
                }

                PDFFixedDocument document = null;
                // The merged file is the source only when a signature page was made; otherwise the
                // filled file is flattened on its own.
                if (signaturePageCreated)
                {
                    document = new PDFFixedDocument(docInfo.MergedFullPathName);
                }
                else
                {
                    document = new PDFFixedDocument(docInfo.FilledFullPathName);
                }

                // flatten off the form so the document cannot be modified later
                document.Form.FlattenFields();
                // The flattened copy goes to FinalizedFullPathName; the filled and merged files
                // stay until CleanUpDocuments removes them.
                document.Save(docInfo.FinalizedFullPathName);

                // Success is always true; any failure throws a TortaraException instead of
                // returning false.
                return true;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw;
            }
            catch (SqlException dbex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, dbex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Method to clean up documents
        /// </summary>
        /// <param name="docInfo">
        /// The document info.
        /// </param>
        public static void CleanUpDocuments(CustomDocumentInfo docInfo)
        {
            var methodName = "CleanUpDocuments";
            try
            {
                // Each of the six work files is checked first, so missing files are skipped. A
                // Delete failure stops the method, leaving the later files in the list in place.
                if (System.IO.File.Exists(docInfo.FilledFullPathName))
                {
                    System.IO.File.Delete(docInfo.FilledFullPathName);
                }

                if (System.IO.File.Exists(docInfo.PreparedFullPathName))
                {
                    System.IO.File.Delete(docInfo.PreparedFullPathName);
                }

                if (System.IO.File.Exists(docInfo.FinalizedFullPathName))
                {
                    System.IO.File.Delete(docInfo.FinalizedFullPathName);
                }

                if (System.IO.File.Exists(docInfo.MergedFullPathName))
                {
                    System.IO.File.Delete(docInfo.MergedFullPathName);
                }

                if (System.IO.File.Exists(docInfo.SignatureFullPathName))
                {
                    System.IO.File.Delete(docInfo.SignatureFullPathName);
                }

                // The FDF file written by GetPDFData or PrepareSavedDocument is removed last.
                if (System.IO.File.Exists(docInfo.FDFFullPathName))
                {
                    System.IO.File.Delete(docInfo.FDFFullPathName);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw;
            }
            catch (SqlException dbex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, dbex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// This removes the signature page, the merged file and the working document for the
        /// PDFDocumentInfo workflow. A failure to delete any one of them is wrapped as a
        /// TortaraException.
        /// </summary>
        public static void CleanUpDocuments(PDFDocumentInfo docInfo)
        {
            var methodName = "CleanUpDocuments";
            try
            {
                if (System.IO.File.Exists(docInfo.signaturePageFullPath))
                {
                    System.IO.File.Delete(docInfo.signaturePageFullPath);
                }

                if (System.IO.File.Exists(docInfo.mergedDocumentFullPath))
                {
                    System.IO.File.Delete(docInfo.mergedDocumentFullPath);
                }
                // Deleting the local document also means a later PrepareSavedPdf finds no file and
                // downloads it again.
                if (System.IO.File.Exists(docInfo.documentFullPath))
                {
                    System.IO.File.Delete(docInfo.documentFullPath);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw;
            }
            catch (SqlException dbex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, dbex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Uploads the merged PDF to the document database as a patient or clinic document, stores
        /// the returned id in docInfo, and, when the document was not yet finalized separately,
        /// links it to the original and generates signatures for both.
        /// </summary>
        public static void SaveLinkedPdfDocument(SdiForm sdiForm, PDFDocumentInfo docInfo, App appObject)
        {
            string methodName = "SaveLinkedPdfDocument";
            // The document database instance and name come from string-keyed preferences and are
            // sent with the upload.
            string currentDocumentSQLInstanceName = "", currentDocumentDBName = "";

            try
            {
                currentDocumentSQLInstanceName = appObject.Preferences.GetPreference("DocumentSqlInstanceName");
                currentDocumentDBName = appObject.Preferences.GetPreference("CurrentDocumentDBName");
                double sizeLimit = appObject.Preferences.GetDoublePreference("LinkDocumentDatabaseSizeLimit");

                // Documents are linked to the patient unless patientDocument is false, which
                // switches to clinic association.
                int associationTypeId = (int)DocumentAssociationTypes.enuPatient;
                int documentId = 0;

                // When finalizedDocumentId equals originalDocumentId, Id 0 is sent and
                // relationships are saved afterwards; otherwise the existing finalized id is sent
                // and that step is skipped. Ids 12 and 12 give Id 0; 12 and 30 give Id 30.
                bool saveRelationships = true;
                if (docInfo.finalizedDocumentId != docInfo.originalDocumentId)
                {
                    documentId = docInfo.finalizedDocumentId;
                    saveRelationships = false;
                }

                if (!docInfo.patientDocument)
                {
                    associationTypeId = (int)DocumentAssociationTypes.enuClinic;
                }

                // The file bytes are read inside the task, so a missing merged file fails on the
                // pool thread and comes back as an AggregateException from Result.
                var task = Task.Run<int>(() => DocumentManagementServiceWrapper.LinkDocumentsToSolsalioAndSaveInDB(appObject.Server, new Document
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
                        SQLInstanceName = currentDocumentSQLInstanceName,
                        StorageDatabaseName = currentDocumentDBName,
                        StorageTypeId = (int)DocumentStorageTypes.Database,
                        SubtypeId = docInfo.documentSubtypeId,
                        TypeId = docInfo.documentTypeId,
                        UserId = sdiForm.appObject.UserID
                    }, null));

                // The id returned by the service replaces finalizedDocumentId, and the
                // relationship and signature calls below use it.
                docInfo.finalizedDocumentId = task.Result;

                // Only the first save of a document links it to its original and generates
                // signatures.
                if (saveRelationships)
                {
                    // The relationship is saved between the new finalized id and the original id.
                    UpdateDocumentRelationships(sdiForm, docInfo);

                    // letting the signature be universal along with harvest and issue.
                    Tortara.Framework.Common.DigitalSigning.GenerateSignatures(sdiForm.Server, (int)DigitalSigningObjectTypes.Document, docInfo.documentSubtypeId, docInfo.originalDocumentId);
                    // Signatures are generated for both the original and the new finalized
                    // document, so each record gets its own signature rows.
                    Tortara.Framework.Common.DigitalSigning.GenerateSignatures(sdiForm.Server, (int)DigitalSigningObjectTypes.Document, docInfo.documentSubtypeId, docInfo.finalizedDocumentId);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw;
            }
            catch (SqlException dbex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, dbex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Update the document relationships
        /// </summary>
        /// <param name="sdiForm">
        /// The SDI form.
        /// </param>
        /// <param name="docInfo">
        /// The document info.
        /// </param>
        private static void UpdateDocumentRelationships(SdiForm sdiForm, PDFDocumentInfo docInfo)
        {
            var methodName = "UpdateDocumentRelationships";
            try
            {
                var dsResults = new DataSet();
                // The relationship procedure takes the finalized id, the original id and 1; the
                // returned DataSet is only disposed, and nothing from it is used.
                using (Task.Run<DataSet>(() => RemoteDataAccessServiceWrapper.GetData("document_relationship_save_p", false, new object[] { docInfo.finalizedDocumentId, docInfo.originalDocumentId, 1 })).Result)
                {
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw;
            }
            catch (SqlException dbex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, dbex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }

        #endregion
    }
}
