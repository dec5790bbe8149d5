/*
 * Views, downloads and deletes the documents listed in the form's grid, and keeps the detail
 * labels, bound controls and buttons in step with the selected row. GridRowChanged stores the
 * selected grid row in _currentRow, and the view, download and delete methods read their cell
 * values from it. Viewing checks a secure flag and a permission. PDFs then go to a viewer form
 * after an optional re-save, and other types are either downloaded and opened or shown through a
 * web viewer URL. Deleting asks for confirmation and checks signatures, permissions and claims
 * before calling delete procedures, then voids signatures and charges for some document types.
 */
#region Using Statements

using System;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using System.IO;
using System.Threading.Tasks;  
using System.Reflection;  

using Microsoft.Data.SqlClient;

using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared.DocumentManagement;
using Tortara.Framework.WebAPI.Billing.Shared;

using Xceed.Editors;
using Xceed.Grid;

using Solsalio.Integration.ASAM_Continuum;

using Solsalio.Client.Extensions;
using Document = Tortara.Framework.Common.Forms.Document;

#endregion Using Statements

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for DocumentManager.
	/// </summary>
	public partial class DocumentManager :  MethCenteredSDIChildDoc, ISolsalioForm
	{
        #region UI Layout and Data Handling			
	
        /// <summary>
        /// Entry point for viewing the selected row; it decides whether a permission check is
        /// needed before handing off to ViewDocumentAFTERSecurityCheck.
        /// </summary>
        private void ViewDocumentWithClinicLevelCheck()
        {
            string METHOD_NAME = "ViewDocumentWithClinicLevelCheck";
            try
            {
                // The permission check applies only when the row is marked secure and was linked
                // by someone other than the current user. For example, with is_secure true,
                // linked_by_display_id "AB01" and a user display id of "CD02", the check runs. If
                // the same user linked the document, or is_secure is false, viewing goes straight
                // ahead.
                if (Convert.ToBoolean(_currentRow.Cells["is_secure"].Value) == true && _currentRow.Cells["linked_by_display_id"].Value.ToString() != ((App)MainSDIForm.appObject).UserDisplayID.ToString())
                {
                    // Without permission the method shows a message and returns without viewing,
                    // so no download or viewer form is opened.
                    if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(7, 12) == true)
                    {
                        ViewDocumentAFTERSecurityCheck();
                    }
                    else
                    {
                        MessageBox.Show("This document cannot be displayed because you do not have security to view secure documents.", "Unable to view secure documents");
                        return;
                    }
                }
                else
                {
                    ViewDocumentAFTERSecurityCheck();
                }
                return;
            }
            catch (TortaraException nEx)
            {
                // A framework exception gets this method pushed onto its call stack and is
                // rethrown. SQL and other exceptions are wrapped in a new framework exception that
                // names this class and method, so the caller's handler shows a single error type.
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        /// <summary>
        /// Routing depends only on the doc_mime_type text. The comparison is exact, so only ".pdf"
        /// reaches ViewPdf, and ".PDF" or any other value goes to ViewOtherDocument. A null
        /// _currentRow does nothing.
        /// </summary>
        private void ViewDocumentAFTERSecurityCheck()
        {
            if (_currentRow != null)
            {
                if (_currentRow.Cells["doc_mime_type"].Value.ToString() == ".pdf")
                {
                    ViewPdf();
                }
                else
                {
                    ViewOtherDocument();
                }
            }
        }

        /// <summary>
        /// Re-saves the document before it is viewed when the row's create_date is on or before the
        /// "ReFinalizeBeforeDate" preference. Documents created after that date are left untouched.
        /// </summary>
        private void RefinalizeIfNeeded(int documentId)
        {
            // Both sides go through Convert.ToDateTime, so the preference text must parse as a
            // date and the cell must hold a date. Otherwise a FormatException or
            // InvalidCastException reaches the caller's catch and is wrapped there.
            if (Convert.ToDateTime(((App)MainSDIForm.appObject).Preferences.GetPreference("ReFinalizeBeforeDate")) >=
                Convert.ToDateTime(_currentRow.Cells["create_date"].Value))
            {
                // The Document is built from the server, the id and three document-storage
                // preferences, and the using block disposes it right after Save.
                using (Document document = new Document(MainSDIForm.Server, documentId, ((App)MainSDIForm.appObject).Preferences.GetPreference("DocumentSqlInstanceName"),
                                        ((App)MainSDIForm.appObject).Preferences.GetPreference("CurrentDocumentDBName"), ((App)MainSDIForm.appObject).Preferences.GetDoublePreference("LinkDocumentDatabaseSizeLimit"),
                                        ((App)MainSDIForm.appObject).UserID))
                {
                    document.Save();
                }
            }
        }

        /// <summary>
        /// Views other documents
        /// </summary>
        private void ViewOtherDocument()
        {
            string METHOD_NAME = "ViewOtherDocument";
            try
            {
                string newLocationPath = "";
               
                // Because && binds tighter than ||, the download branch is taken in two cases:
                // when database storage is on and document_storage_document_id is set, or whenever
                // the other storage-id cell is non-null, whatever storeDocumentsInDB holds. All
                // other rows fall through to the web viewer path.
                if (storeDocumentsInDB == true && _currentRow.Cells["document_storage_document_id"].Value != DBNull.Value || _currentRow.Cells["azure_storage_id"].Value != DBNull.Value)
                {

                    // The true argument sends the file to the application's TempDocuments folder,
                    // and the returned full path is what DisplayDocument opens.
                    newLocationPath = DownloadCurrentRowDocument(true);

                    // Open this document with whatever program they use for this document type
                    DisplayDocument(newLocationPath);
                   
                }
                else
                {
                    // Create new distinct path for each patient
                    string newPath = linkedDocumentPath + ((_currentRow.Cells["patient_id"].Value != DBNull.Value) ? "PT_" : (_currentRow.Cells["patient_or_clinic"].Value).ToString()) +
                       _currentRow.Cells["patient_id"].Value.ToString() + "/" + _currentRow.Cells["doc_name"].Value.ToString() + _currentRow.Cells["doc_mime_type"].Value.ToString();

                    // Appending the current time makes each request URL differ from the last, even
                    // for the same document.
                    string urlpath = ((App)MainSDIForm.appObject).Server + "/LinkedDocumentViewer.aspx?docLocation=" + newPath + "?RN=" + System.DateTime.Now.ToString();

                    // The viewer form receives its arguments as an object array: the URL first,
                    // then the URL type.
                    object[] parms = { urlpath, NetWebControl.urlType.Help };
                    MainSDIForm.ShowDoc("Solsalio.Client.NetWebControl", "Document (READ ONLY) - " + _currentRow.Cells["doc_name"].Value.ToString(), PatientID.ToString(), "0", false, parms);
                  
                    Cursor = Cursors.WaitCursor;
                }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Displays the doc.
        /// </summary>
        /// <param name="fullFilePath">The full file path.</param>
        private void DisplayDocument(string fullFilePath)
        {
            try
            {
                // The mime type comes from grdDocuments.CurrentRow. GridRowChanged sets
                // _currentRow from that same property, so both normally refer to the same row.
                string mimeType = ((Xceed.Grid.DataRow)grdDocuments.CurrentRow).Cells["doc_mime_type"].Value.ToString();

                // The comparison is case-sensitive. ".JPG" is listed explicitly, but ".PNG",
                // ".TXT" and other upper-case forms are not, so those go to Process.Start.
                if (mimeType == ".txt" || mimeType == ".xml" || mimeType == ".config" || mimeType == ".jpg" || mimeType == ".JPG"
                    || mimeType == ".bmp" || mimeType == ".gif" || mimeType == ".png")
                {
                    object[] p = { "file:///" + fullFilePath, NetWebControl.urlType.Help };
                    MainSDIForm.ShowDoc("Solsalio.Client.NetWebControl", "Document (READ ONLY) - " + _currentRow.Cells["doc_name"].Value.ToString(), PatientID.ToString(), "0", false, p);
                }
                else
                {
                    // Every other extension is handed to the operating system, which opens the
                    // file with the program associated with its type.
                    System.Diagnostics.Process.Start(fullFilePath);
                }
            }
            catch (Exception)
            {
                // A bare throw rethrows the same exception with its stack trace kept. The caller's
                // handlers do the wrapping.
                throw;
            }
        }

        /// <summary>
        /// Downloads the curent row document to where a windows process or Solsalio can access it.
        /// </summary>
        /// <returns></returns>
        private string DownloadCurrentRowDocument(bool downloadToTempDir, string spicificDir = null)
        {
            try
            {
                // download document data
                byte[] data = Task.Run(() =>
                {
                    // Task.Run moves the download onto a thread-pool thread, and .Result blocks
                    // the calling UI thread until the bytes arrive. Exceptions from the download
                    // surface wrapped in an AggregateException.
                    return DocumentManagementServiceWrapper.DownloadDocumentFromDB(MainSDIForm.Server, Convert.ToInt32(_currentRow.Cells["id"].Value));
                }).Result;

                // The path stays empty unless one of the two branches below sets it.
                string downloadPath = "";

                if (downloadToTempDir)
                {
                    // Download to application TempDocuments directory
                    string path = Assembly.GetExecutingAssembly().CodeBase;
                    // The search upper-cases the path first, so the executable name is found
                    // regardless of case. If it is not found, pos is -1 and the Substring call
                    // below throws ArgumentOutOfRangeException.
                    int pos = path.ToUpper().LastIndexOf("SOLSALIO.CLIENT.EXE");
                    path = path.Substring(0, pos - 1) + @"/TempDocuments";
                    path = path.Remove(0, 8);

                    //Check that machine has proper directory.  
                    if (!Directory.Exists(path))
                    {
                        // CreateDirectory also creates any missing parent folders. The existence
                        // check skips it on later downloads.
                        Directory.CreateDirectory(path);
                    }

                    // Only the file-name part of the row's name is appended, so the file always
                    // lands directly in TempDocuments. WriteAllBytes overwrites an existing file
                    // of the same name.
                    downloadPath = path + "/" + GetCurrentRowFileName();
                }
                else if (spicificDir != null)
                {
                    // Download to specific directory
                    downloadPath = spicificDir + "/" + GetCurrentRowFileName();
                }

                // Save binary data to file
                System.IO.File.WriteAllBytes(downloadPath, data);

                return downloadPath;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Download document to selected directory on user's HDD.
        /// </summary>
        /// <param name="downloadPath">User selected directory.</param>
        /// <returns>The full file path for the downloaded document.</returns>

        private string DownloadDocData(string downloadPath)
        {
            // Saves the current row's document into a directory the user chose and returns the
            // full file path. The download is blocked on in the same way as
            // DownloadCurrentRowDocument.
            try
            {
                // download document data
                byte[] data = Task.Run(() =>
                {
                    return DocumentManagementServiceWrapper.DownloadDocumentFromDB(MainSDIForm.Server, Convert.ToInt32(_currentRow.Cells["id"].Value));
                }).Result;

                // Any existing file with the same name in that directory is replaced by
                // WriteAllBytes below.
                downloadPath = downloadPath + "/" + GetCurrentRowFileName();

                // Save binary data to file
                System.IO.File.WriteAllBytes(downloadPath, data);

                return downloadPath;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the file name of the current row document, without any directory part.
        /// </summary>
        private string GetCurrentRowFileName()
        {
            // The file name is built from grid cells: doc_name followed by doc_mime_type, which
            // already carries its leading dot.
            Xceed.Grid.DataRow row = (Xceed.Grid.DataRow)grdDocuments.CurrentRow;
            // Path.GetFileName keeps only the text after the last directory separator. A doc_name
            // of "reports/intake" with ".pdf" gives "intake.pdf", so the callers cannot write
            // outside their target directory.
            string fileName = Path.GetFileName(row.Cells["doc_name"].Value.ToString() + row.Cells["doc_mime_type"].Value.ToString());

            // Rejects names that are not usable as a file. An empty doc_name and mime type give
            // "", and a doc_name "." with mime "." gives "..", both of which would point at a
            // directory instead of a file.
            if (string.IsNullOrEmpty(fileName) || fileName == "." || fileName == "..")
            {
                throw new InvalidOperationException("The document name is not a valid file name.");
            }

            return fileName;
        }

        private void ViewPdf()
        {
            string METHOD_NAME = "ViewPdf";
            try
            {
                // The id cell must convert to Int32, or the exception is wrapped by the catch
                // blocks below.
                int docId = Convert.ToInt32(_currentRow.Cells["id"].Value);

                // The re-save runs before the viewer opens, so the viewer loads the document in
                // its re-saved state.
                RefinalizeIfNeeded(docId);

                // The PDF viewer form receives "3", the patient id and the document id in this
                // order.
                object[] parms = { "3", PatientID.ToString(), docId };

                // The window title uses doc_description when it is non-empty and falls back to
                // doc_name otherwise.
                MainSDIForm.ShowDoc(
                    "Solsalio.Client.PDFViewer",
                    "Document (READ ONLY) - " + (_currentRow.Cells["doc_description"].Value.ToString().Length > 0 ?
                                                    _currentRow.Cells["doc_description"].Value.ToString() : _currentRow.Cells["doc_name"].Value.ToString()),
                                                    "", "0", false, parms);
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #endregion UI Layout and Data Handling		

        //==================== CurrencyManager row change function primary control of this form and responsible for moving around in grid =================
        public void cm_PositionChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "cm_PositionChanged";
            try
            {
                // Changes raised while the form is loading are ignored, and so is an empty grid.
                if (!isLoading)
                {
                    if (this.grdDocuments.DataRows.Count > 0)
                    {
                        // Clears the grid's selected rows on every position change.
                        this.grdDocuments.SelectedRows.Clear();

                        // A position of -1 means the currency manager has no current item, so
                        // currentRowView keeps its previous value in that case.
                        if (cm.Position >= 0)
                        {
                            this.currentRowView = (DataRowView)cm.Current;
                        }

                        if (cm != null)
                        {
                            if (cm.Position >= 0)
                            {
                                this.currentRowView = (DataRowView)cm.Current;
                            }
                        }

                        //Load all infomation into nText Boxes and such			
                        BindControls();
                        //Set the buttons that can take action on a initial or changed document selection
                        SetButtonState();
                    }
                }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #region Event Handlers
        /// <summary>
        /// Delete the current highlighted document. Refresh document grid afterwards.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteDoc_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnDeleteDoc_Click";
            bool deleteFlag = true;

            // Both checks run before the try block and read the id cell through an (int) cast,
            // which needs the cell to hold a boxed Int32.
            bool isSigned = DocumentIsSigned((int)((Xceed.Grid.DataRow)grdDocuments.CurrentRow).Cells["id"].Value);
            bool mappedDocument = Solsalio.Integration.ASAM_Continuum.ASAMHelper.CheckForMappedAssessment((int)((Xceed.Grid.DataRow)grdDocuments.CurrentRow).Cells["id"].Value);

            Document dpl = null;
            try
            {
                string id = _currentRow.Cells["id"].Value.ToString();

                // The retrieval runs on a thread-pool thread. Each ds.Result access below blocks
                // until that single task finishes, and later accesses reuse its result.
                Task<DataSet> ds = Task.Run(() =>
                {
                    return RemoteDataAccessServiceWrapper.GetData("document_data_information_retrieve_p", false, new object[] { id });
                });


                // Type, subtype and finalized-document ids are read from the first row before the
                // user is asked anything. If the procedure returns no rows, Rows[0] throws and the
                // error is shown through the catch blocks.
                int documentTypeId = Convert.ToInt32(ds.Result.Tables[0].Rows[0]["document_type_id"]);
                int documentSubtypeId = Convert.ToInt32(ds.Result.Tables[0].Rows[0]["document_subtype_id"]);
                int finalizedDocumentId = Convert.ToInt32(ds.Result.Tables[0].Rows[0]["finalized_document_id"]);

                // Nothing is changed unless the user answers Yes here.
                if (MessageBox.Show("Are you SURE you want to continue to delete this document?", "Delete Document?",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // A signed document needs permission (7, 31) and a second Yes. Either a
                    // missing permission or a No clears deleteFlag, which skips every later step.
                    if (isSigned)
                    {
                        if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(7, 31) == false)
                        {
                            MessageBox.Show("This Form is signed and you do not currently have permission to delete signed Linked Documents.", "Cannot Delete Signed Linked Documents", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            deleteFlag = false;
                        }
                        else
                        {
                            if (MessageBox.Show("This Form has been signed by one or more parties.  Are you SURE you want to continue to delete this document?", "Delete Signed Form?",
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                deleteFlag = false;
                            }
                        }

                    }//==== IsSigned ====

                    if (deleteFlag == true)
                    {
                        // For document type 10005 a Document object is built for the finalized
                        // document id. It is used here to check for claims and is kept in dpl for
                        // the charge deletion after the delete.
                        if (documentTypeId == 10005)
                        {
                            dpl = new Document(MainSDIForm.Server, finalizedDocumentId, ((App)MainSDIForm.appObject).Preferences.GetPreference("DocumentSqlInstanceName"),
                                                    ((App)MainSDIForm.appObject).Preferences.GetPreference("CurrentDocumentDBName"), ((App)MainSDIForm.appObject).Preferences.GetDoublePreference("LinkDocumentDatabaseSizeLimit"),
                                                    ((App)MainSDIForm.appObject).UserID);

                            // Existing claims block the delete entirely, including the unmapping
                            // below.
                            if (dpl.CompletedDocumentHasClaims(MainSDIForm.Server, BS_HDR_DOCUMENT))
                            {
                                MessageBox.Show("Warning: document has claims against it and cannot be deleted until claims have been removed.", "Delete Document", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                deleteFlag = false;
                            }
                        }

                        if (deleteFlag == true)
                        {
                            //Unmap if mapped document
                            if (mappedDocument == true)
                            {
                                // Unmapping happens before DeleteDocument, while the document row
                                // still exists.
                                ASAMHelper.UnmapReportDoc(Convert.ToInt32(id));
                            }

                            // DeleteDocument deletes the rows and refreshes the grid. If it
                            // throws, the signature and charge steps below are skipped and the
                            // error is shown by the handler's catch blocks.
                            DeleteDocument();

                            if (documentTypeId == 10005)
                            {
                                // Charges are deleted only when both a billing episode and its
                                // payer exist and both have a non-zero NaturalId.
                                BillingEpisode billingEpisode = dpl.GetBillingEpisode(MainSDIForm.Server);
                                BillingPayer billingpayer = null;
                                if (billingEpisode != null)
                                {
                                    billingpayer = billingEpisode.GetBillingPayer(MainSDIForm.Server);
                                }

                                if (billingEpisode != null && billingEpisode.NaturalId != 0 && billingpayer != null && billingpayer.NaturalId != 0)
                                {
                                    dpl.DeleteCharges(MainSDIForm.Server, BS_HDR_DOCUMENT, billingEpisode, billingpayer, ((App)MainSDIForm.appObject).UserID);
                                }

                                // Signatures on the finalized document are voided with a signature
                                // document type that depends on the branch: 7 for type 10005, 8
                                // for types 10006 and 10007, and 10 for subtypes with ConstrainPdf
                                // set.
                                int signatureDocTypeId = 7;
                                //voiding signatures
                                Tortara.Framework.Common.DigitalSigning.VoidSignatures(MainSDIForm.Server, 0, signatureDocTypeId, documentSubtypeId,
                                                             finalizedDocumentId, ((App)MainSDIForm.appObject).UserID, true);
                            }
                            else if (documentTypeId == 10006 || documentTypeId == 10007)
                            {
                                int signatureDocTypeId = 8;

                                //voiding signatures
                                Tortara.Framework.Common.DigitalSigning.VoidSignatures(MainSDIForm.Server, 0, signatureDocTypeId, documentSubtypeId,
                                                             finalizedDocumentId, ((App)MainSDIForm.appObject).UserID, true);
                            }
                            else if (Task.Run(() => { return DocumentManagementServiceWrapper.GetDocumentSubtype(MainSDIForm.Server, documentSubtypeId); }).Result.ConstrainPdf == true)
                            {
                                int signatureDocTypeId = 10;
                                //voiding signatures
                                Tortara.Framework.Common.DigitalSigning.VoidSignatures(MainSDIForm.Server, 0, signatureDocTypeId, documentSubtypeId, finalizedDocumentId, ((App)MainSDIForm.appObject).UserID, true);
                            }
                        }
                    }//end if deleteFlag == true
                }
            }
            catch (TortaraException nex)
            {
                // As a UI event handler, this method shows errors to the user instead of
                // rethrowing them.
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// This method deletes the document, data, both at the linked document database and
        /// the physician database. 
        /// </summary>
        public void DeleteDocument()
        {
            // Deletes the current row's document through the delete procedure and then reloads the
            // grid. For some types the original document is deleted first.
            string METHOD_NAME = "DeleteDocument()";
            try
            {
                // First get the document path for physical deletion of file
                string docLocation = linkedDocumentLocation;

                // Association type 2 gives the "CLINIC\" folder and 4 gives "TEMPLATES\". Any
                // other type gives a patient folder, so patient 42 gives the base location
                // followed by "PT_42\".
                if (Convert.ToInt32(_currentRow.Cells["document_association_type_id"].Value) == 2)
                {
                    docLocation = docLocation + "CLINIC\\";
                }
                else if (Convert.ToInt32(_currentRow.Cells["document_association_type_id"].Value) == 4)
                {
                    docLocation = docLocation + "TEMPLATES\\";
                }
                else
                {
                    docLocation = docLocation + "PT_" + ((Xceed.Grid.DataRow)grdDocuments.CurrentRow).Cells["patient_id"].Value.ToString() + "\\";
                }

                ArrayList parms = new ArrayList();

                if (grdDocuments.CurrentRow != null)
                {
                    // First test if the doc is a template being used as DATA for another template. Will Fail otherwise
                    //
                    if (Convert.ToInt32(_currentRow.Cells["document_association_type_id"].Value) == 4)
                    {
                        parms.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@template_document_id", SqlDbType.Int, 5, ParameterDirection.Input,
                                ((Xceed.Grid.DataRow)grdDocuments.CurrentRow).Cells["id"].Value));
                        // Only the count from the first row of the first table is used.
                        using (DataSet ds = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("document_check_for_data_use_count_p", false, parms); }).Result)
                        {
                            int numRelatedDocs = Convert.ToInt32(ds.Tables[0].Rows[0]["data_use_count"]);
                            if (numRelatedDocs > 0)
                            {
                                throw new TortaraAppException("This template is used as data by other templates and cannot be deleted.");
                            }
                        }
                    }

                    // The document information is fetched again here because this method is also
                    // public and reads nothing from the click handler.
                    using (DataSet ds = Task.Run(() =>
                    {
                        return RemoteDataAccessServiceWrapper.GetData("document_data_information_retrieve_p", false, new object[] { _currentRow.Cells["id"].Value.ToString() });
                    }).Result)
                    {

                        int documentId = Convert.ToInt32(ds.Tables[0].Rows[0]["document_id"]);
                        int originalDocumentId = Convert.ToInt32(ds.Tables[0].Rows[0]["original_document_id"]);
                        int documentTypeId = Convert.ToInt32(ds.Tables[0].Rows[0]["document_type_id"]);

                        // A fresh list makes sure the template parameter does not travel into the
                        // delete calls.
                        parms = new ArrayList();

                        // docSubtype is a field, and the lambda below reads that field when the
                        // task runs.
                        docSubtype = Convert.ToInt32(ds.Tables[0].Rows[0]["document_subtype_id"]);
                        DocumentSubtype documentSubtype = Task.Run(() => { return DocumentManagementServiceWrapper.GetDocumentSubtype(MainSDIForm.Server, docSubtype); }).Result;


                        // All finalized documents, physician or library, reference the original document
                        // stored at the WLL. You must delete both to delete the finalized document entirely.
                        if (documentTypeId == 10007 ||
                            documentTypeId == 10006 ||
                            documentSubtype.ConstrainPdf == true)
                        {
                            // The original document is deleted first. Note that deleted_by is
                            // passed as text although the parameter is declared Int.
                            parms.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@id", SqlDbType.Int, 5, ParameterDirection.Input, originalDocumentId));
                            parms.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@deleted_by", SqlDbType.Int, 5, ParameterDirection.Input, ((App)MainSDIForm.appObject).UserID.ToString()));
                            using (DataSet result = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("document_manager_delete_p", false, parms); }).Result)
                            { }

                            // Clearing the list leaves only the finalized document's own two
                            // parameters for the next call.
                            parms.Clear();
                        }

                        parms.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@id", SqlDbType.Int, 5, ParameterDirection.Input, documentId));
                        parms.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@deleted_by", SqlDbType.Int, 5, ParameterDirection.Input, ((App)MainSDIForm.appObject).UserID.ToString()));

                        // The returned DataSet is only disposed; nothing in it is read.
                        using (DataSet result = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("document_manager_delete_p", false, parms); }).Result)
                        { }

                        needsRefresh = true;
                    }//end using
                }//end outer-if

                // RefreshDocList runs whether or not a current row existed, with needsRefresh
                // already set.
                needsRefresh = true;
                RefreshDocList(false);
            }
            catch (TortaraException nEx)
            {
                // The pattern in this file: TortaraExceptions get this method added to their call
                // stack and are rethrown. SQL and other exceptions are wrapped in a
                // TortaraException that names this class and method.
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void chkShowColumnGroup_CheckedChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "chkShowColumnGroup_CheckedChanged";
            try
            {
                // The group-by row simply follows the checkbox state.
                groupByRow1.Visible = chkShowColumnGroup.Checked;
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Fills the detail labels from the selected grid row and then checks the document
        /// in method 'CheckDocumentForSecurity'.
        /// </summary>
        private void GridRowChanged()
        {
            string METHOD_NAME = "GridRowChanged";
            try
            {
                if (!isLoading)
                {
                    // Get current data row
                    _currentRow = (Xceed.Grid.DataRow)grdDocuments.CurrentRow;

                    if (_currentRow != null && this.grdDocuments.DataRows.Count > 0)
                    {
                        string worker = _currentRow.Cells["doc_name"].Value.ToString();

                        // Names longer than 25 characters are cut to 25 and given "...". A
                        // 30-character name becomes 28 characters.
                        if (worker.Length > 25)
                        {
                            worker = worker.Substring(0, 25) + "...";
                        }

                        this.dlblDescription.Text = _currentRow.Cells["doc_description"].Value.ToString();

                        this.dlblDocAssociationType.Text = _currentRow.Cells["doc_association_type_desc"].Value.ToString();
                        this.dlblLinkedBy.Text = _currentRow.Cells["linked_by_display_id"].Value.ToString();
                        this.dlblMimeType.Text = _currentRow.Cells["doc_mime_type"].Value.ToString();
                        this.lblDocumentTypeVal.Text = _currentRow.Cells["document_type_description"].Value.ToString();
                        this.dlblDocumentSubtype.Text = _currentRow.Cells["document_subtype_description"].Value.ToString();

                        // The security check runs only after every label shows the new row.
                        CheckDocumentForSecurity();
                    }
                }

            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }

        }

        private void CloseForm()
        {
            string METHOD_NAME = "Close";
            try
            {
                // The exact type comparison means only a PopupDialog host, not a type derived from
                // it, gets closed directly. Any other host closes this document through Close with
                // its Tag, and a null Tag throws there and is wrapped.
                if ((this.ParentForm.GetType() == typeof(PopupDialog)))
                {
                    this.ParentForm.Close();
                }
                else
                {
                    this.Close(this.Tag.ToString());
                }

            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void cboDocType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "cboDocType_SelectedIndexChanged";
            try
            {
                if (!isLoading)
                {
                    // needsRefresh is cleared both before and after the subtype combo is reloaded,
                    // so the reload does not leave a refresh pending.
                    needsRefresh = false;
                    this.DocumentTypesLoaded = true;

                    object[] parms = new object[1];
                    // No selection, whether null or DBNull, is sent to the subtype procedure as 0.
                    if (cboDocType.SelectedValue == null || cboDocType.SelectedValue == DBNull.Value)
                    {
                        parms[0] = 0;
                    }
                    else
                    {
                        parms[0] = cboDocType.SelectedValue;
                    }

                    // Reloads the subtype combo from document_subtypes_retrieve_p, showing
                    // "description" and binding "id" for the chosen document type.
                    Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(cboDocSubtype, MainSDIForm.Server, "document_subtypes_retrieve_p", "description", "id", true, true, parms);

                    needsRefresh = false;
                }

            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnDownload_Click";
            try
            {
                // Any error from the download is shown to the user here instead of being rethrown.
                DownloadDocument();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion Event Handlers

    }



}
