/*
 * Runs a document list screen. Display loads the combos, grid and preferences through InitForm,
 * sets the date range from a preference, marks the list stale and reloads it; RefreshDocList
 * reloads only when needsRefresh says so. Grid row changes refresh the detail labels and button
 * state, double-clicks and the view button open the current document, and the link button runs the
 * LinkDocument dialog, then LinkDocumentToSolsalio uploads the file and saves its relationship and
 * expiration date. The fields isLoading, needsRefresh and _currentRow are shared by all of these.
 * Event handlers report errors through Error.Show, while helper methods push their frame and
 * rethrow.
 */
#region using

using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using static Tortara.Framework.Common.Forms.Grid;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Telerik.WinControls.UI;
using Janus.Windows.Schedule;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.ButtonGroup;
using DataRow = Xceed.Grid.DataRow;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
#endregion

#pragma warning disable IDE0051
namespace Solsalio.Client
{
    public partial class DocumentManager : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Database Constructed Methods

        /// <summary>
        /// Sets the fileDirectory and docAssociationType fields from the grid's current row. For
        /// storage types 2 and 3 it then asks for a folder and downloads the file there. It reads
        /// both grdDocuments.CurrentRow and _currentRow, the field BindControls assigns from the
        /// grid, so the two must point at the same row.
        /// </summary>
        private void DownloadDocument()
        {
            // This name becomes the frame pushed onto a TortaraException's call stack, or the
            // method name given to a new one.
            string CALLING_METHOD = "DownloadDocument";
            try
            {
                String strFileLocation = "";
                bool useLocalFilePath = false;


                // The branches are tested in order and only the first match applies, so a document
                // type match wins over the association type. For example, a row with
                // document_type_id 10004 and document_association_type_id 1 ends up with
                // "TEMPLATES" and association 2, not a patient folder.
                if (((DataRow)grdDocuments.CurrentRow).Cells["document_type_id"].Value.ToString() == "10003")
                {
                    fileDirectory = "BILLING";
                    docAssociationType = 3;
                }
                else if (((DataRow)grdDocuments.CurrentRow).Cells["document_type_id"].Value.ToString() == "10004")
                {
                    fileDirectory = "TEMPLATES";
                    docAssociationType = 2;
                }
                else if (((DataRow)grdDocuments.CurrentRow).Cells["document_type_id"].Value.ToString() == "10005")
                {
                    // For this document type no directory is set. The row id goes to
                    // RefinalizeIfNeeded, and fileDirectory and docAssociationType keep the values
                    // they already held.
                    RefinalizeIfNeeded(Convert.ToInt32(this._currentRow.Cells["id"].Value));
                }
                else if (((DataRow)grdDocuments.CurrentRow).Cells["document_association_type_id"].Value.ToString() == "1")
                {
                    // The patient folder name is "PT_" followed by PatientID, so a PatientID of 42
                    // gives "PT_42". The id is also copied into the patientID field.
                    fileDirectory = "PT_" + PatientID;
                    docAssociationType = 1;
                    patientID = PatientID;
                }
                else if (((DataRow)grdDocuments.CurrentRow).Cells["document_association_type_id"].Value.ToString() == "2")
                {
                    fileDirectory = "CLINIC";
                    docAssociationType = 2;
                }

                // A download dialog appears only for storage types 2 and 3. With any other value
                // the method ends after setting the directory fields, without showing a message.
                if (Convert.ToInt32(_currentRow.Cells["document_storage_type_id"].Value) == 2 || Convert.ToInt32(_currentRow.Cells["document_storage_type_id"].Value) == 3)
                    {
                    DialogResult result = DialogResult.None;
                        // If the folder browser is cancelled, nothing is downloaded and no message
                        // is shown.
                        result = fldSaveLoc.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            strFileLocation = fldSaveLoc.SelectedPath;
                            MemoryStream stream = new MemoryStream();

                            if (result == DialogResult.OK)
                            {

                                // The name checked is the folder, a backslash, doc_name and then
                                // doc_mime_type appended directly. For example, "C:\Docs",
                                // "Intake" and ".pdf" give "C:\Docs\Intake.pdf".
                                if (!File.Exists(strFileLocation + "\\" + ((DataRow)grdDocuments.CurrentRow).Cells["doc_name"].Value.ToString() + ((DataRow)grdDocuments.CurrentRow).Cells["doc_mime_type"].Value.ToString()))
                                {
                                    // DownloadCurrentRowDocument receives the chosen folder and
                                    // useLocalFilePath, which is still false at this point.
                                    DownloadCurrentRowDocument(useLocalFilePath, strFileLocation);
                                    MessageBox.Show("The document was downloaded successfully.", "Download", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    // An existing file is never overwritten; the user is asked to
                                    // pick another folder and must start the download again.
                                    MessageBox.Show("A document with this name already exists in this location.  Please save to a different location.", "Download", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    useLocalFilePath = false;
                                }
                            }
                        }
                    }


                if (useLocalFilePath)
                {
                    MessageBox.Show("The document was downloaded successfully.", "Download", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (TortaraException nex)
            {
                // A TortaraException already carries a call stack, so this frame is pushed onto
                // it and the same exception is rethrown. Any other exception is wrapped in a new
                // TortaraException with this class and method name.
                nex.CallStack.Push(CLASS_NAME, CALLING_METHOD);
                throw nex;
            }
            catch (SqlException SQLex)
            {
                throw new TortaraException("", CLASS_NAME, CALLING_METHOD, SQLex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CALLING_METHOD, ex);
            }
            finally
            {
                // Runs on success and on failure, so the cursor is reset even when an exception
                // leaves the method.
                Cursor = Cursors.Default;
            }
        }

        #endregion

        #region Events


        /// <summary>
        /// Entering the group box does nothing.
        /// </summary>
        private void grpDocumentInfo_Enter(object sender, EventArgs e)
        {

        }

        private void grdDocuments_DoubleClick(object sender, EventArgs e)
        {
            #region Method Description
            //	Utilizes double clicking to open document
            #endregion

            string CALLING_METHOD = "grdDocuments_DoubleClick";
            try
            {

                // ViewDocument does nothing while _currentRow is null, so double-clicking an empty
                // grid has no effect.
                ViewDocument();

            }
            catch (TortaraException nex)
            {
                // Handlers end the error path here: they add their frame and show the error to the
                // user instead of rethrowing it, as the helper methods do.
                nex.CallStack.Push(CLASS_NAME, CALLING_METHOD);
                Error.Show(nex);
            }
            catch (SqlException SQLex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, SQLex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, ex));
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            #region Method Description
            //	Refreshes the screen
            #endregion
            string CALLING_METHOD = "btnRefresh_Click";
            try
            {
                // PromptForLongOperation is switched on only when PatientID is 0, and this handler
                // never switches it back off.
                if (PatientID == 0)
                {
                    PromptForLongOperation = true;
                }
                // RefreshScreen leaves the list unchanged unless needsRefresh is set first.
                needsRefresh = true;
                RefreshScreen();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CALLING_METHOD);
                Error.Show(nex);
            }
            catch (SqlException SQLex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, SQLex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, ex));
            }
        }

        private void grdDocuments_GridRowChanged(object sender, EventArgs e)
        {
            #region Method Description
            //	Updates the screen if the selected row changes.
            #endregion
            string CALLING_METHOD = "grdDocuments_GridRowChanged";
            try
            {
                // The row's details are updated before the button state is set.
                GridRowChanged();
                SetButtonState();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CALLING_METHOD);
                Error.Show(nex);
            }
            catch (SqlException SQLex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, SQLex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, ex));
            }
            }
        /// <summary>
        /// Chooses which signing cell viewer cellImageViewer holds, based on the edit-signing
        /// permission flag. Errors are pushed and rethrown to the caller.
        /// </summary>
        private void InitCellImageViewer()
        {
            string CALLING_METHOD = "InitCellImageViewer";

            try
            {
                // With the edit-signing permission the viewer allows editing; without it, the
                // read-only signing viewer is used.
                if (_hasEditSigningPermission)
                {
                    cellImageViewer = Common.Forms.Common.InitSigningCellViewerWithEdit();
                }
                else
                {
                    cellImageViewer = Common.Forms.Common.InitSigningCellViewer();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CALLING_METHOD);
                throw nex;
            }
            catch (SqlException SQLex)
            {
                throw new TortaraException("", CLASS_NAME, CALLING_METHOD, SQLex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CALLING_METHOD, ex);
            }
            }
        #region Button Events

        private void btnClose_Click(object sender, EventArgs e)
        {
            #region Method Description
            //	Closes the form.
            #endregion
            string CALLING_METHOD = "btnClose_Click";
            try
            {
                // Any error raised while closing is shown to the user, not passed upward.
                CloseForm();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CALLING_METHOD);
                Error.Show(nex);
            }
            catch (SqlException SQLex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, SQLex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, ex));
            }
        }


        #endregion

        #region Combo Events

        private void cboDocAssociationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region Method Description
            //	This event loads the document type options based on the association type
            #endregion
            string CALLING_METHOD = "cboDocAssociationType_SelectedIndexChanged";
            try
            {
                // isLoading is true while combos are being filled by code, both here and in
                // LoadListAndCombos, so selection changes made during a fill are ignored.
                if (!isLoading)
                {
                    needsRefresh = true;

                    // The procedure receives the association id, or 0 when none is selected,
                    // followed by a fixed 1. Selecting association 2 sends {2, 1}; clearing the
                    // selection sends {0, 1}.
                    object[] parameterValues = new object[2];

                    if (cboDocAssociationType.SelectedValue == null || cboDocAssociationType.SelectedValue == DBNull.Value)
                    {
                        parameterValues[0] = 0;
                        parameterValues[1] = 1;
                    }
                    else
                    {
                        parameterValues[0] = cboDocAssociationType.SelectedValue;
                        parameterValues[1] = 1;
                    }

                    // isLoading is raised around the refill, so handlers here that check it do
                    // nothing while cboDocType is rebuilt.
                    this.isLoading = true;
                    CommonMethods.FillBoundCombo(this.cboDocType, MainSDIForm.Server, "document_types_retrieve_p", "description", "id", true, true, parameterValues);

                    // Association 2 preselects the document type stored in the
                    // DefaultClinicLvlDocType preference. A null SelectedValue converts to 0 and
                    // skips this default.
                    if (cboDocAssociationType.SelectedValue != DBNull.Value && Convert.ToInt32(cboDocAssociationType.SelectedValue) == 2)
                    {
                        this.cboDocType.SelectedValue = ((App)this.MainSDIForm.appObject).Preferences.GetIntPreference("DefaultClinicLvlDocType");
                    }

                    this.isLoading = false;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CALLING_METHOD);
                Error.Show(nex);
            }
            catch (SqlException SQLex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, SQLex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, ex));
            }
        }

        private void cboDocSubtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region Method Description
            //	This event listens to the doc sub type combo to refresh the document list.
            #endregion
            string CALLING_METHOD = "cboDocSubtype_SelectedIndexChanged";
            try
            {
                if (!isLoading)
                {
                    // needsRefresh is cleared first. RefreshDocList is then called with a flag
                    // that is true when DocumentTypesLoaded or NeedsPatientRefresh is set.
                    needsRefresh = false;
                    RefreshDocList(DocumentTypesLoaded || NeedsPatientRefresh);
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CALLING_METHOD);
                Error.Show(nex);
            }
            catch (SqlException SQLex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, SQLex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, ex));
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit Dispose call,
            // not from a finalizer; the base class is disposed in both cases.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void btnFillForm_Click(object sender, EventArgs e)
        {
            #region Method Description
            //	This event listens to btn for Document and opens form fill
            #endregion
            string CALLING_METHOD = "btnFillForm_Click";
            try
            {
                // A new fill-form dialog is created on each click and shown for the main form and
                // the current PatientID.
                FillFormDialog dlgFillForm = new FillFormDialog();

                dlgFillForm.Display(this.MainSDIForm, this.PatientID);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CALLING_METHOD);
                Error.Show(nex);
            }
            catch (SqlException SQLex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, SQLex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, ex));
            }
        }

        /// <summary>
        /// Event handler for the Edit button.
        /// </summary>
        /// <param name="sender">The object which triggered this event.</param>
        /// <param name="e">A set of arguments passed along by the event which triggered this handler.</param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            #region Method Description
            //	This event listens to btn  Edit for Document and opens PDF editor
            #endregion
            string CALLING_METHOD = "btnEdit_Click";
            try
            {
                //Check if we are editing a form
                if ((int)((DataRow)grdDocuments.CurrentRow).Cells["document_type_id"].Value == 10005)
                {
                    // Whether the form is signed is looked up once and used both for the
                    // permission check and for the confirmation prompt.
                    bool isSigned = DocumentIsSigned((int)((DataRow)grdDocuments.CurrentRow).Cells["id"].Value);
                    // A signed form is blocked unless HasAccessPermission(7, 23) is granted. An
                    // unsigned form passes whatever that permission says.
                    if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)7, 23) && isSigned)
                    {
                        MessageBox.Show("This Form is signed and you do not currently have permission to edit signed objects.", "Cannot Edit Signed Objects", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    string formDataInformationId = this._currentRow.Cells["id"].Value.ToString();
                    // The data retrieval runs on a worker task, and the UI thread waits on Result
                    // until it finishes.
                    Task<DataSet> saveFormUsage = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("document_data_information_retrieve_p", false, formDataInformationId); });
                    DataSet ds = saveFormUsage.Result;
                    if (isSigned)
                    {
                        // A signed form still needs the user's confirmation even with permission,
                        // because saving the edit clears its signatures; answering No stops before
                        // the viewer opens.
                        if (MessageBox.Show("This document has been signed. If you edit and save the document, it will need ALL required signatures again. Do you want to continue with your Edit?", "Edit Signed Document?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }

                    // The viewer is titled "Document - " plus the document name. It receives the
                    // patient id twice, along with the fixed arguments "0", true and "2" and the
                    // document id.
                    MainSDIForm.ShowDoc("Solsalio.Client.PDFViewer", "Document - " + this._currentRow.Cells["doc_name"].Value.ToString(), PatientID.ToString(), "0", true, "2", PatientID.ToString(), this._currentRow.Cells["id"].Value.ToString());
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CALLING_METHOD);
                Error.Show(nex);
            }
            catch (SqlException SQLex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, SQLex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, ex));
            }
        }

        /// <summary>
        /// Event handler for the Expiration Date button.
        /// </summary>
        /// <param name="sender">The object which triggered this event.</param>
        /// <param name="e">A set of arguments passed along by the event which triggered this handler.</param>
        private void btnExpirationDate_Click(object sender, EventArgs e)
        {
            #region Method Description
            //	This event listens to btn for Document and opens expiration dialog
            #endregion
            string CALLING_METHOD = "";
            try
            {
                // Errors from the dialog or the save come back wrapped by ChangeExpirationDate and
                // are shown here.
                ChangeExpirationDate();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CALLING_METHOD);
                Error.Show(nex);
            }
            catch (SqlException SQLex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, SQLex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, ex));
            }
        }

        #endregion

        #region Private Methods


        /// <summary>
        /// Shows the current row's expiration date in a dialog, saves the new value when OK is
        /// chosen, then reloads the list. Errors are pushed and rethrown.
        /// </summary>
        private void ChangeExpirationDate()
        {
            const string CALLING_METHOD = "ChangeExpirationDate";
            try
            {
                object expirationDate;
                // DBNull.Value turns into an empty string, so a document without a date opens the
                // dialog with null rather than DBNull.
                if (((object)(this._currentRow.Cells["expiration_date"].Value)).ToString().Length > 0)
                {
                    expirationDate = this._currentRow.Cells["expiration_date"].Value;
                }
                else
                {
                    expirationDate = null;
                }
                ExpirationDateDialog dlgExpirationDate = new ExpirationDateDialog(expirationDate);
                dlgExpirationDate.ShowDialog();
                // Any result other than OK leaves the stored date unchanged and skips the reload.
                if (dlgExpirationDate.DialogResult != DialogResult.OK) return;
                expirationDate = dlgExpirationDate.ExpirationDate;
                // The row id is unboxed straight to int before the save.
                UpdateDocumentExpirationDate((int)this._currentRow.Cells["id"].Value, expirationDate);
                // The list is marked stale so that RefreshScreen reloads it and the grid shows the
                // new date.
                needsRefresh = true;
                RefreshScreen();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CALLING_METHOD);
                throw nex;
            }
            catch (SqlException SQLex)
            {
                throw new TortaraException("", CLASS_NAME, CALLING_METHOD, SQLex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CALLING_METHOD, ex);
            }
            finally
            {
                // Runs whether or not an error occurred, so the cursor is always back to the
                // default afterwards.
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Saves a relationship between a document and a template through
        /// document_relationship_save_p, with a fixed third argument of 1.
        /// </summary>
        private void UpdateDocumentRelationships(int documentId, int templateId)
        {
            const string CALLING_METHOD = "UpdateDocumentRelationships";
            try
            {
                DataSet ds = new DataSet();
                // The call runs on a worker task and is waited on, so the caller goes on only
                // after the save has finished.
                Task<DataSet> getTask = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("document_relationship_save_p", false, documentId, templateId, 1); });
                ds = getTask.Result;

            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CALLING_METHOD);
                throw nex;
            }
            catch (SqlException SQLex)
            {
                throw new TortaraException("", CLASS_NAME, CALLING_METHOD, SQLex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CALLING_METHOD, ex);
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Event handler for the Expiration Status Combo. If the selection changes, we need to refresh our information.
        /// </summary>
        /// <param name="sender">The object which triggered this event.</param>
        /// <param name="e">A set of arguments passed along by the event which triggered this handler.</param>
        private void CboExpirationStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region Method Description
            //	This event listens to the expiration status combo to refresh the document list.
            #endregion
            string CALLING_METHOD = "CboExpirationStatus_SelectedIndexChanged";
            try
            {
                if (!isLoading)
                {
                    // The list is reloaded with a false flag, unlike the subtype handler, which
                    // passes its loaded-state flags.
                    needsRefresh = false;
                    RefreshDocList(false);
                }
                // needsRefresh ends false whether or not the list was reloaded during a load.
                needsRefresh = false;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CALLING_METHOD);
                Error.Show(nex);
            }
            catch (SqlException SQLex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, SQLex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, ex));
            }
        }
        #endregion

        #region Opening, binding and viewing

        public override void Display(params string[] arguments)
        {
            #region Method Description
            //	Opens the screen (the menu hands it the current patient): the rights of the menu row
            //	it was opened by (ShowDoc sets SecurityObjectID; the buttons read securityObjectID),
            //	the combos, grid and preferences (InitForm), the date range of the Document
            //	Manager's preference (as ASAMAssessmentManager reads it), then the current
            //	patient's documents.
            #endregion
            string CALLING_METHOD = "Display";
            try
            {
                // The security id must be copied before InitForm, because the buttons read the
                // field.
                securityObjectID = SecurityObjectID;
                InitForm();
                // The search starts the preference's number of days before today; a value of 30
                // sets the from date 30 days back.
                dteFromDate.Value = DateTime.Today.AddDays(-MainSDIForm.appObject.Preferences.GetIntPreference("DefaultDateRangeForDocumentManager"));
                // The range ends at the start of tomorrow, one day past today.
                dteToDate.Value = DateTime.Today.AddDays(1);
                // The list is marked stale first; without this, RefreshDocList would skip the
                // first load.
                needsRefresh = true;
                RefreshDocList();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CALLING_METHOD);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CALLING_METHOD, ex);
            }
        }

        public override void RefreshScreen()
        {
            #region Method Description
            //	The menu again, a changed patient, a linked document or a new expiration date: the
            //	list is reloaded when one of them marked it stale (RefreshDocList's check).
            #endregion
            RefreshDocList();
        }

        private void LoadListAndCombos()
        {
            #region Method Description
            //	Fills the search combos in dependency order, as LinkDocument does: association types,
            //	the document types of the selected association, then the subtypes of no type.
            #endregion
            string CALLING_METHOD = "LoadListAndCombos";
            try
            {
                // Raising isLoading keeps the combo handlers from reacting while the three combos
                // are filled.
                isLoading = true;
                // This overload takes its arguments in a different order from the two fills below:
                // server, value and display columns, table, combo, then flags and a sort column.
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "document_association_types_t", cboDocAssociationType, "", false, false, "id");

                object[] parameterValues = new object[2];
                // The document types are fetched for the association that the first fill left
                // selected, or 0 when none is selected, followed by a fixed 1.
                parameterValues[0] = cboDocAssociationType.SelectedValue == null || cboDocAssociationType.SelectedValue == DBNull.Value ? 0 : cboDocAssociationType.SelectedValue;
                parameterValues[1] = 1;
                CommonMethods.FillBoundCombo(this.cboDocType, MainSDIForm.Server, "document_types_retrieve_p", "description", "id", true, true, parameterValues);
                // Subtypes are always loaded with 0 as their only parameter here.
                CommonMethods.FillBoundCombo(cboDocSubtype, MainSDIForm.Server, "document_subtypes_retrieve_p", "description", "id", true, true, new object[] { 0 });
                // isLoading is lowered only after all three fills have succeeded.
                isLoading = false;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CALLING_METHOD);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CALLING_METHOD, ex);
            }
        }

        private void CaptureGridEvents()
        {
            #region Method Description
            //	Wires the grid's row change and double click (view the document) once.
            #endregion
            grdDocuments.CurrentRowChanged -= new EventHandler(grdDocuments_GridRowChanged);
            grdDocuments.CurrentRowChanged += new EventHandler(grdDocuments_GridRowChanged);
            grdDocuments.DoubleClick -= new EventHandler(grdDocuments_DoubleClick);
            grdDocuments.DoubleClick += new EventHandler(grdDocuments_DoubleClick);
        }

        private void BindGrid()
        {
            #region Method Description
            //	Shows the documents RetrieveData read (its first table) in the grid; the row the grid
            //	makes current is handled as any row change (its details and buttons). The columns are
            //	titled as Document Select Dialog titles the same document columns, with the expiration
            //	date this screen sets; the others (ids and codes) stay hidden.
            #endregion
            string CALLING_METHOD = "BindGrid";
            try
            {
                // With no data set or no tables, the grid is unbound instead of showing the
                // previous list.
                if (dsMain != null && dsMain.Tables.Count > 0)
                {
                    grdDocuments.DataSource = dsMain.Tables[0];
                    // The array holds pairs: each even entry is a column name and the entry after
                    // it is that column's title.
                    string[] shown = { "create_date", "Linked Date", "document_type_description", "Document Type", "document_subtype_description", "Document Subtype",
                        "doc_description", "Description", "doc_name", "Name", "linked_by_display_id", "Linked By", "is_secure", "Secure",
                        "document_storage_db_name", "Database Name", "expiration_date", "Expiration Date" };
                    // BeginInit and EndInit bracket the column changes, so they are applied as one
                    // batch.
                    grdDocuments.BeginInit();
                    // Every column is hidden first, so only the listed ones end up visible.
                    foreach (Xceed.Grid.Column column in grdDocuments.Columns)
                        column.Visible = false;
                    // i moves two places at a time, and VisibleIndex is i / 2 + 1. create_date (i
                    // = 0) gets 1 and expiration_date (i = 16) gets 9, giving nine visible
                    // columns.
                    for (int i = 0; i < shown.Length; i += 2)
                    {
                        grdDocuments.Columns[shown[i]].Title = shown[i + 1];
                        grdDocuments.Columns[shown[i]].VisibleIndex = i / 2 + 1;
                        grdDocuments.Columns[shown[i]].Visible = true;
                    }
                    grdDocuments.EndInit();
                    ResizeGridColumns(grdDocuments, "Description");
                }
                else
                    grdDocuments.DataSource = null;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CALLING_METHOD);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CALLING_METHOD, ex);
            }
        }

        private void BindControls()
        {
            #region Method Description
            //	Shows the current document's details (the labels GridRowChanged fills, with the name
            //	and expiration date).
            #endregion
            string CALLING_METHOD = "BindControls";
            try
            {
                // The current row is cast directly to a data row, so a current row of any other
                // row type throws, and the error is wrapped and rethrown.
                _currentRow = (Xceed.Grid.DataRow)grdDocuments.CurrentRow;
                if (_currentRow == null)
                {
                    // With no current row, the labels are emptied and _currentRow stays null.
                    ClearDetails();
                    return;
                }
                dlblDocumentName.Text = _currentRow.Cells["doc_name"].Value.ToString();
                dlblDescription.Text = _currentRow.Cells["doc_description"].Value.ToString();
                dlblDocAssociationType.Text = _currentRow.Cells["doc_association_type_desc"].Value.ToString();
                dlblLinkedBy.Text = _currentRow.Cells["linked_by_display_id"].Value.ToString();
                dlblMimeType.Text = _currentRow.Cells["doc_mime_type"].Value.ToString();
                lblDocumentTypeVal.Text = _currentRow.Cells["document_type_description"].Value.ToString();
                dlblDocumentSubtype.Text = _currentRow.Cells["document_subtype_description"].Value.ToString();
                object expirationDate = _currentRow.Cells["expiration_date"].Value;
                // A null or DBNull date shows as an empty label; any other value is converted and
                // shown as a short date in the current culture.
                dlblExpirationDate.Text = expirationDate == null || expirationDate == DBNull.Value ? "" : Convert.ToDateTime(expirationDate).ToShortDateString();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CALLING_METHOD);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CALLING_METHOD, ex);
            }
        }

        private void ClearDetails()
        {
            #region Method Description
            //	Empties the detail labels when no document is listed.
            #endregion
            _currentRow = null;
            dlblDocumentName.Text = "";
            dlblDescription.Text = "";
            dlblDocAssociationType.Text = "";
            dlblLinkedBy.Text = "";
            dlblMimeType.Text = "";
            lblDocumentTypeVal.Text = "";
            dlblDocumentSubtype.Text = "";
            dlblExpirationDate.Text = "";
        }

        private void ViewDocument()
        {
            #region Method Description
            //	Opens the current document after the secure-document check.
            #endregion
            if (_currentRow != null)
                ViewDocumentWithClinicLevelCheck();
        }

        private void UpdateDocumentExpirationDate(int documentId, object expirationDate)
        {
            #region Method Description
            //	Saves the document's expiration date (none is sent as NULL), as PDFViewer does.
            #endregion
            string CALLING_METHOD = "UpdateDocumentExpirationDate";
            try
            {
                // A null date is sent as DBNull.Value, so the procedure receives a database NULL
                // and the date is cleared.
                object expDate = expirationDate ?? DBNull.Value;
                // The call is waited on, and the returned data set is disposed as soon as the
                // using block ends.
                using (DataSet documents_update_expiration_date_p = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("documents_update_expiration_date_p", false, new object[] { documentId, expDate })).Result)
                {
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CALLING_METHOD);
                throw nex;
            }
            catch (SqlException SQLex)
            {
                throw new TortaraException("", CLASS_NAME, CALLING_METHOD, SQLex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CALLING_METHOD, ex);
            }
        }

        private void btnViewDoc_Click(object sender, EventArgs e)
        {
            string CALLING_METHOD = "btnViewDoc_Click";
            try
            {
                // Errors are shown to the user, the same as for a double-click.
                ViewDocument();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CALLING_METHOD);
                Error.Show(nex);
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, ex));
            }
        }

        private void btnLinkDoc_Click(object sender, EventArgs e)
        {
            #region Method Description
            //	Links a new document with the association, type and subtype chosen in the search
            //	combos (the file the dialog picked is stored), then reloads the list.
            #endregion
            string CALLING_METHOD = "btnLinkDoc_Click";
            try
            {
                // Each combo with no selection, null or DBNull, is passed as 0; leaving the
                // subtype unselected, for example, gives docSubtype 0.
                int associationType = cboDocAssociationType.SelectedValue == null || cboDocAssociationType.SelectedValue == DBNull.Value ? 0 : Convert.ToInt32(cboDocAssociationType.SelectedValue);
                int docType = cboDocType.SelectedValue == null || cboDocType.SelectedValue == DBNull.Value ? 0 : Convert.ToInt32(cboDocType.SelectedValue);
                int docSubtype = cboDocSubtype.SelectedValue == null || cboDocSubtype.SelectedValue == DBNull.Value ? 0 : Convert.ToInt32(cboDocSubtype.SelectedValue);
                // The dialog is disposed when the block ends, after its values have been copied by
                // LinkDocumentToSolsalio.
                using (LinkDocument linkDocument = new LinkDocument())
                {
                    // Only OK stores the document and reloads the list; any other result does
                    // nothing.
                    if (linkDocument.Display(MainSDIForm, associationType, docType, docSubtype) == DialogResult.OK)
                    {
                        LinkDocumentToSolsalio(linkDocument);
                        // The list is marked stale so that RefreshScreen picks up the new
                        // document.
                        needsRefresh = true;
                        RefreshScreen();
                    }
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CALLING_METHOD);
                Error.Show(nex);
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CALLING_METHOD, ex));
            }
        }

        /// <summary>
        /// Copies the dialog's values into the form's fields, builds the document, saves it through
        /// DocumentManagementServiceWrapper, then records its relationship and, if one was chosen,
        /// its expiration date. Errors are pushed and rethrown.
        /// </summary>
        private void LinkDocumentToSolsalio(LinkDocument linkDocument)
        {
            #region Method Description
            //	Stores the file the dialog picked (LinkDocument leaves the upload to its caller) with
            //	the name, type, subtype and expiration chosen there, for the patient when it is a
            //	patient document; the document is its own original, as a report saved from the
            //	preview is related to its copy.
            #endregion
            string CALLING_METHOD = "LinkDocumentToSolsalio";
            try
            {
                // These fields are shared with the rest of the form, so they keep the values of
                // the last linked document after this call.
                filePath = linkDocument.filePath;
                fileName = linkDocument.fileName;
                docName = linkDocument.docName;
                docMIMEType = linkDocument.docMIMEType;
                docDescription = linkDocument.docDesc;
                isSecure = linkDocument.secureChecked;
                docAssociationType = linkDocument.docAssociationType;
                docType = linkDocument.docType;
                docSubtype = linkDocument.docSubtype;
                expirationDate = linkDocument.expirationDate;
                linkedBy = MainSDIForm.appObject.UserID;
                // The whole file is read into memory; a missing or unreadable path throws here,
                // before anything is saved. PatientId is the current patient only for association
                // 1, otherwise 0.
                Tortara.Framework.WebAPI.Shared.DocumentManagement.Document document = new Tortara.Framework.WebAPI.Shared.DocumentManagement.Document
                {
                    RawData = File.ReadAllBytes(filePath),
                    FileName = fileName,
                    Name = docName,
                    MimeType = docMIMEType,
                    Description = docDescription,
                    Secure = isSecure,
                    AssociationTypeId = docAssociationType,
                    PatientId = docAssociationType == 1 ? PatientID : 0,
                    TypeId = docType,
                    SubtypeId = docSubtype,
                    LinkedById = linkedBy,
                    UserId = linkedBy,
                    CreateDate = DateTime.Now,
                    Active = true,
                    Deleted = false,
                    DirectoryPath = "",
                    StorageTypeId = 2,
                    StorageDatabaseName = CurrentDocumentDBName,
                    SQLInstanceName = documentSQLInstanceName
                };
                // The save runs on a worker task and is waited on; its result is the new
                // document's id.
                int documentId = Task.Run(() => DocumentManagementServiceWrapper.LinkDocumentsToSolsalioAndSaveInDB(MainSDIForm.Server, document, null)).Result;
                // The document is recorded as related to itself, with the same id passed as both
                // document and template.
                UpdateDocumentRelationships(documentId, documentId);
                // The expiration date is saved only when one was chosen, and only after the
                // document exists, because the update needs its id.
                if (expirationDate != null && expirationDate != DBNull.Value)
                    UpdateDocumentExpirationDate(documentId, expirationDate);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, CALLING_METHOD);
                throw nex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CALLING_METHOD, ex);
            }
        }

        #endregion
    }
}
#pragma warning restore IDE0051
