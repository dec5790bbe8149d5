/*
 * Runs the import button's flow. It reads three preferences and uses them to open an import
 * dialog. If the user confirms, it picks one of three loaders from the chosen option, and each
 * loader fills the controls under pnlMain from a linked document, a CCD file or a PDF file. A PDF
 * import also stores the user's link choices in form fields. LoadPdfData wraps each failure in a
 * TortaraException carrying its own call-stack entry, and the click handler adds its entry and
 * shows the error.
 */
using System;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;

using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Solsalio.Common;
using Tortara.Framework.Common.Forms;
using FileImportOptions = Solsalio.Common.MethEnumerators.FileImportOptions;

namespace Solsalio.Client
{
    /// <summary>
    /// Class for DosingInformation doc import.
    /// </summary>
    public partial class DosingInformation
    {
        private void btnImport_Click(object sender, System.EventArgs e)
        {
            String DOMAIN = "btnImport_Click";

            try
            {
                // These preferences set the dialog's starting values for linking and for the
                // default document type and subtype; the values the user confirms are read back
                // from the dialog afterwards.
                bool linkImportDoc = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("LinkImportDoc");
                int docType = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("LinkImportDocDefaultType");
                int docSubtype = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("LinkImportDocDefaultSubtype");
                ImportFileDialog importFileDialog = new ImportFileDialog(MainSDIForm.Server, ((App)MainSDIForm.appObject).UserID, ((App)MainSDIForm.appObject).SiteID, linkImportDoc, docType, docSubtype);
                // Any result other than OK leaves the form and the link fields unchanged.
                if (importFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // An option that matches none of the three branches does nothing.
                    if (importFileDialog.importOption == FileImportOptions.linkedDocImport)
                    {
                        LoadLinkedDocumentData(importFileDialog.DocumentId);
                    }
                    else if (importFileDialog.importOption == FileImportOptions.ccdImport)
                    {
                        LoadCcdData(importFileDialog.FilePath);
                    }
                    else if (importFileDialog.importOption == FileImportOptions.pdfImport)
                    {
                        LoadPdfData(importFileDialog.FilePath);
                        // The link flag is written on every PDF import, so a false choice clears
                        // an earlier true one; the type, subtype and file name are written only
                        // when it is true, so otherwise they keep earlier values.
                        _linkPdfDocument = importFileDialog.LinkImported;
                        if (_linkPdfDocument)
                        {
                            _linkPdfDocType = importFileDialog.DocType;
                            _linkPdfDocSubtype = importFileDialog.DocSubtype;
                            _linkPdfFileName = importFileDialog.FileName;
                        }
                    }
                }
            }
            catch (TortaraException ne)
            {
                // Pushing this entry adds the handler to the call stack that LoadPdfData may
                // already have extended, so the shown error traces both frames.
                ne.CallStack.Push(CLASS_NAME, DOMAIN);
                Error.Show(ne);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, DOMAIN, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, DOMAIN, ex));
            }
        }

        /// <summary>
        /// Loads by document id through the server connection instead of from a file; it has no
        /// catch of its own, so failures reach btnImport_Click's handlers unwrapped.
        /// </summary>
        private void LoadLinkedDocumentData(int documentId)
        {
            PDFFileImport pDFImport = new PDFFileImport(documentId, MainSDIForm.Server);
            pDFImport.ImportToFields(pnlMain);
        }

        /// <summary>
        /// Sets no path field, unlike LoadPdfData, and lets exceptions go straight to the caller.
        /// </summary>
        private void LoadCcdData(string filePath)
        {
            CCDFileImport ccdImport = new CCDFileImport(filePath);
            ccdImport.ImportToFields(pnlMain);
        }

        private void LoadPdfData(string filePath)
        {
            String DOMAIN = "LoadPdfData";
            try
            {
                PDFFileImport pDFImport = new PDFFileImport(filePath);
                // The path is recorded only after the constructor succeeds, but before the fields
                // are filled, so it remains set even if ImportToFields then throws.
                _pdfFilePath = filePath;
                pDFImport.ImportToFields(pnlMain);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, DOMAIN);
                // The exception is rethrown rather than shown, so the click handler reports it
                // once.
                throw ne;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, DOMAIN, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, DOMAIN, ex);
            }
        }
    }
}
