/*
 * Part of the case-notes form that creates, edits, cancels and deletes case notes bound through bs
 * to grdDetails, and moves the form between InitialMode, AddMode and EditMode. NewRow and EditRow
 * set currentMode, call setFormState and SetButtonState to enable controls for that mode, then
 * LockForm; CancelAddorEdit goes back to InitialMode and calls UnlockForm. The shared state is
 * currentMode, isDirty, bs and _currentTemplate. Server calls go through Task.Run(...).Result,
 * which blocks the UI thread until they finish. Every method rethrows its errors wrapped as
 * TortaraException, except DeleteRow, which shows them to the user.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Janus.Windows.CalendarCombo;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Integration;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Controls.GridColumns;
using Tortara.Framework.Controls.NSmartNoteWidgets;
using Tortara.Framework.Controls.StandardControls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.Report;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Assessments;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Security;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes;
using Xceed.Grid;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
using App = Tortara.Framework.Common.Forms.App;
using Enumerators = Tortara.Framework.Remote.Shared.Enumerators;

namespace Solsalio.Client{

	public partial class CaseNotesAdvanced : MethCenteredSDIChildDoc, ISolsalioForm, IDisposable
	{
        private void setFormState()
        {
            // Each method here pushes CLASS_NAME and this name onto a TortaraException's CallStack
            // before rethrowing it, and wraps any other exception in a new TortaraException that
            // carries the same pair.
            string strMethodName = "setFormState";
            try
            {
                // If the grid has a column-manager header row at index 1, cmr is that row, so
                // sorting can be turned off during add and edit and back on in InitialMode.
                ColumnManagerRow cmr = new ColumnManagerRow();
                if (grdDetails.FixedHeaderRows[1] != null)
                {
                    cmr = (ColumnManagerRow)grdDetails.FixedHeaderRows[1];
                }

                // Call this only after currentMode has been assigned, because each case reads the
                // mode that is current at the time of the call. A mode not listed here leaves
                // every control as it was.
                switch (currentMode)
                {
                    case Enumerators.FormModes.AddMode:
                        // Disabling the grid stops the user from selecting a different row while
                        // the row bound to bs is being added.
                        grdDetails.Enabled = false;
                        tabNoteText.Enabled = true;
                        // LockControls(pnlDetails, false) opens the detail panel for input. The
                        // service-provider combo is then set again from the override permission,
                        // so it stays disabled without that permission even after the panel is
                        // unlocked.
                        CommonMethods.LockControls(pnlDetails, false);
                        cboServiceProvidedBy.Enabled = CanChangeServiceProvider();

                        if (cmr != null)
                        {
                            cmr.AllowSort = false;
                        }

                        // Billable units can be edited only when both flags are true. For example,
                        // AllowBillingUnitsEdit true and AllowChangeDefaultUnits false leave the
                        // box disabled.
                        ntxtBillableUnits.Enabled = AllowBillingUnitsEdit && AllowChangeDefaultUnits;
                        timeEnd.Enabled = AllowEndTimeEdit;
                        cmdEndTime.Enabled = AllowEndTimeEdit;

                        LockUnlockTabs(false);
                        EnableFilterControls(false);
                        // Only AddMode enables the note date explicitly after the panel is
                        // unlocked. EditMode leaves it as LockControls set it.
                        dteNoteDate.Enabled = true;
                        break;

                    case Enumerators.FormModes.EditMode:
                        grdDetails.Enabled = false;
                        tabNoteText.Enabled = true;
                        CommonMethods.LockControls(pnlDetails, false);
                        cboServiceProvidedBy.Enabled = CanChangeServiceProvider();


                        if (cmr != null)
                        {
                            cmr.AllowSort = false;
                        }

                        ntxtBillableUnits.Enabled = AllowBillingUnitsEdit && AllowChangeDefaultUnits;
                        timeEnd.Enabled = AllowEndTimeEdit;
                        cmdEndTime.Enabled = AllowEndTimeEdit;

                        LockUnlockTabs(false);
                        EnableFilterControls(false);
                        break;

                    case Enumerators.FormModes.InitialMode:
                        // In InitialMode the grid is browsable again, the panel is locked, note
                        // tabs are read-only and the filters are usable.
                        grdDetails.Enabled = true;
                        tabNoteText.Enabled = true;
                        CommonMethods.LockControls(pnlDetails, true);
                        if (cmr != null)
                        {
                            cmr.AllowSort = true;
                        }

                        LockUnlockTabs(true);
                        EnableFilterControls(true);
                        break;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }
        private bool CanChangeServiceProvider()
        {
            string strMethodName = "CanChangeServiceProvider";
            try
            {
                // Checks the AllowChangeRenderingProvider code under the Overrides subsystem, not
                // under Counseling. setFormState uses the result to enable cboServiceProvidedBy in
                // add and edit modes.
                return ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(SecuritySubSystems.SubSystem.Overrides, (int)PermissionCodes.AllowChangeRenderingProvider);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }
        private void EnableFilterControls(bool enabled)
        {
            string strMethodName = "";
            try
            {
                // The three filters are turned off during add and edit, so the grid's filtering
                // cannot change while a row is being edited.
                cboNoteTypeFilter.Enabled = enabled;
                cboEnteredByFilter.Enabled = enabled;
                chkBillableFilter.Enabled = enabled;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }
        private void LockUnlockTabs(bool doLock)
        {
            string strMethodName = "LockUnlockTabs";
            try
            {
                // Every tab page must contain an NSimpleTextBox named "txtNote1". A page without
                // one makes the cast result null, and the NullReferenceException reaches the
                // caller wrapped as a TortaraException. The box is enabled in every mode; only
                // ReadOnly follows doLock.
                for (int i = 0; i < tabNoteText.TabPages.Count; i++)
                {
                    ((NSimpleTextBox)(tabNoteText.TabPages[i].Controls["txtNote1"])).Enabled = true;
                    ((NSimpleTextBox)(tabNoteText.TabPages[i].Controls["txtNote1"])).ReadOnly = doLock;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }
        private void SetButtonState()
        {
            string strMethodName = "SetButtonState";
            try
            {
                // Like setFormState, this reads currentMode, so callers assign the mode first. The
                // ampersand in the Cancel/Close text sets the button's keyboard mnemonic.
                switch (currentMode)
                {
                    case Enumerators.FormModes.AddMode:
                        // In AddMode and EditMode, Save is shown and enabled, New and Print are
                        // disabled, and the SmartNote button is labelled for editing.
                        btnSmartNote.Text = "Edit SmartNote";
                        btnNew.Enabled = false;

                        SetEditButton();

                        SetDeleteButton();

                        btnSave.Enabled = true;
                        btnSave.Visible = true;
                        btnCancel.Enabled = true;
                        btnCancel.Text = "&Cancel";
                        btnPrint.Enabled = false;
                        break;

                    case Enumerators.FormModes.EditMode:
                        SetEditButton();

                        SetDeleteButton();

                        btnSave.Enabled = true;
                        btnSave.Visible = true;
                        btnCancel.Enabled = true;
                        btnCancel.Text = "&Cancel";
                        btnPrint.Enabled = false;
                        btnSmartNote.Text = "Edit SmartNote";
                        btnNew.Enabled = false;

                        break;

                    case Enumerators.FormModes.InitialMode:

                        // In InitialMode the New, Delete and Print buttons follow the user's
                        // Counseling permissions for this form's SecurityObjectID. Save is hidden
                        // and the Cancel button becomes Close.
                        if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(SecuritySubSystems.SubSystem.Counseling, base.SecurityObjectID))
                            btnNew.Enabled = true; else btnNew.Enabled = false;

                        // SetEditButton runs whichever way the edit-permission check comes out, so
                        // the edit button's state here depends only on SetEditButton.
                        if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(SecuritySubSystems.SubSystem.Counseling, base.SecurityObjectID))
                            SetEditButton(); else SetEditButton();

                        if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission(SecuritySubSystems.SubSystem.Counseling, base.SecurityObjectID))
                            SetDeleteButton(); else btnDelete.Enabled = false;

                        btnPrint.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasPrintPermission(SecuritySubSystems.SubSystem.Counseling, base.SecurityObjectID);


                        btnSave.Enabled = false;
                        btnSave.Visible = false;
                        btnCancel.Text = "&Close";
                        btnSmartNote.Text = "View SmartNote";

                        // SetSmartNoteButton runs only in InitialMode from this method; EditRow
                        // calls it itself after SetButtonState.
                        SetSmartNoteButton();

                        break;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }
        private void CancelAddorEdit()
		{
            string strMethodName = "CancelAddorEdit";
            try
			{
                // Undoes label changes in the detail panel and hides the required-field label
                // before the pending binding edit is discarded.
                CommonMethods.RestoreLabels(pnlDetails, Color.Empty);
                lblRequired.Visible = false;
				bs.CancelEdit();
                // The grid index is read after CancelEdit, so it reflects the list as it is once
                // the edit has been discarded.
                int currentRowIndex = grdDetails.DataRows.IndexOf(grdDetails.CurrentRow);
                grdDetails.SelectedRows.Clear();
				// After cancelling an edit, the same grid index is selected again. After
				// cancelling an add, the last data row is selected. When the grid has no rows,
				// nothing is selected.
				if(grdDetails.DataRows.Count > 0 && currentMode == Enumerators.FormModes.EditMode)
				{
                    grdDetails.SelectedRows.Add(grdDetails.DataRows[currentRowIndex]);
                    grdDetails.CurrentRow = grdDetails.DataRows[currentRowIndex];
				}
				else if(grdDetails.DataRows.Count > 0 && currentMode == Enumerators.FormModes.AddMode)
				{
                    grdDetails.SelectedRows.Add(grdDetails.DataRows[grdDetails.DataRows.Count - 1]);
                    grdDetails.CurrentRow = grdDetails.DataRows[grdDetails.DataRows.Count - 1];
				}
                // The mode is reset before setFormState, so that call re-enables the grid, sorting
                // and filters and makes the note tabs read-only.
                currentMode = Enumerators.FormModes.InitialMode;
                setFormState();
                // ResetBindings(false) makes the bound controls reread bs, so they show the values
                // as they are after the cancel. The false argument marks the item schema as
                // unchanged.
                bs.ResetBindings(false);
                UnlockForm();
                isDirty = false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
		}
        /// <summary>
        /// Deletes the current note after permission and confirmation checks. Unlike the other
        /// methods, it shows errors through Error.Show instead of rethrowing them, and the finally
        /// block always restores the cursor.
        /// </summary>
        private void DeleteRow()
        {
            string strMethodName = "DeleteRow";
            try
            {
                Cursor = Cursors.WaitCursor;

                // The type, header ID and signed state are copied before anything is removed,
                // because bs.Current points to another item once RemoveCurrent runs.
                if (bs.Current != null)
                {
                    int noteTypeID = ((AdvancedCaseNote)bs.Current).NoteTypeID;
                    int noteHeaderID = ((AdvancedCaseNote)bs.Current).NoteHeaderID;
                    int signed = ((AdvancedCaseNote)bs.Current).Signed;

                    // A Signed value from 1 to 4 counts as signed here. Deleting such a note needs
                    // the DeleteSignedObjects override. For example, Signed = 3 without that
                    // permission shows the warning and returns. That return skips SetDeleteButton,
                    // but the finally block still resets the cursor.
                    if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(SecuritySubSystems.SubSystem.Overrides, (int)PermissionCodes.DeleteSignedObjects) && (signed > 0 && signed < 5))
                    {
                        MessageBox.Show("This case note is signed and you do not currently have permission to delete signed objects.", "Cannot Delete Signed Objects", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        DialogResult dr;
                        // Signed notes get their own confirmation text, which warns that the
                        // signature is removed as well. Any other value, 0 or 5 and above, gets
                        // the plain prompt.
                        if (signed > 0 && signed < 5)
                        {
                            dr = MessageBox.Show("case note is signed, are you sure you'd like to delete it and remove the associated signature?", "Please confirm delete.", MessageBoxButtons.YesNo);
                        }
                        else
                        {
                            dr = MessageBox.Show("Are you sure you want to delete this item?", "Please confirm delete.", MessageBoxButtons.YesNo);
                        }

                        if (dr == DialogResult.Yes)
                        {
                            // After the user confirms, a cancellation reason must still be given.
                            // Closing the reason form with anything other than OK leaves the note
                            // untouched.
                            BaseCancellationReasonForm f = new BaseCancellationReasonForm(MainSDIForm.Server, "Case Note Cancellation", "Case Note", MainSDIForm.CurrentPatientID, ((App)MainSDIForm.appObject).UserID);

                            f.ShowDialog();
                            if (f.DialogResult == DialogResult.OK)
                            {
                                ((AdvancedCaseNote)bs.Current).CancellationReasonId = f.ReasonId;
                                ((AdvancedCaseNote)bs.Current).CancellationCommentsId = f.CommentsId;
                                // A linked assessment instance, one with a nonzero
                                // AssessInstanceID, is deleted first. Each .Result waits for its
                                // server call, and a failure surfaces as an AggregateException
                                // that the catch block below reports.
                                if (((AdvancedCaseNote)bs.Current).AssessInstanceID != 0)
                                {
                                    _ = Task.Run(() => AssessmentServiceWrapper.DeleteAssessmentInstance(((AdvancedCaseNote)bs.Current).AssessInstanceID)).Result;
                                }
                                // The item and its ID are held in locals so the later charge
                                // deletions still have caseNoteId after the row leaves bs.
                                var itemToDelete = (AdvancedCaseNote)bs.Current;
                                var caseNoteId = itemToDelete.NoteHeaderID;
                                itemToDelete.ModifiedBy = ((App)MainSDIForm.appObject).UserID;
                                _ = Task.Run(() => CaseNotesServiceWrapper.DeleteAdvancedCaseNote(MainSDIForm.Server, itemToDelete)).Result;

                                // Signatures are voided with the noteTypeID and noteHeaderID
                                // copied at the start of the method.
                                DigitalSigning.VoidSignatures(MainSDIForm.Server, 0, 1, noteTypeID, noteHeaderID, ((App)MainSDIForm.appObject).UserID);
                                // The note is removed from the collection's unfiltered list and
                                // from bs, so the two lists stay in step. BeginInit and EndInit
                                // bracket the removal from bs.
                                _advancedCaseNoteCollection.unfilteredListValue.Remove(itemToDelete);
                                grdDetails.BeginInit();
                                bs.RemoveCurrent();
                                grdDetails.EndInit();

                                // Charges are deleted for caseNoteId under two different type
                                // codes, 2 and 12. This happens after the note itself has been
                                // deleted on the server.
                                _ = Task.Run(() => BillingChargesWrapper.DeleteChargeForServiceInstance(MainSDIForm.Server, caseNoteId, 2, ((App)MainSDIForm.appObject).UserID)).Result;
                                _ = Task.Run(() => BillingChargesWrapper.DeleteChargeForServiceInstance(MainSDIForm.Server, caseNoteId, 12, ((App)MainSDIForm.appObject).UserID)).Result;

                                // Once the last row is gone, the detail controls are cleared by
                                // hand, because no current item remains to bind them to.
                                if (grdDetails.DataRows.Count == 0)
                                {
                                    ClearDetails();
                                }
                            }
                        }

                    }
                }

                SetDeleteButton();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, strMethodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, strMethodName, ex));
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        private void ClearDetails()
        {
            string strMethodName = "ClearDetails";
            try
            {
                // Removes every note tab and blanks the date, times, template, session flag,
                // units, group and attendance. The template reference is dropped as well, so
                // _currentTemplate is null afterwards.
                tabNoteText.TabPages.Clear();
                dteNoteDate.BindableValue = DBNull.Value;
                timeStart.Time = "";
                timeEnd.Time = "";
                lblTemplateDesc.Text = "";
                _currentTemplate = null;
                chkCountAsSession.Checked = false;
                ntxtBillableUnits.Text = "0";
                cboGroupName.SelectedIndex = -1;
                chkAttended.Checked = false;

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }
        private void NewRow()
        {
            string strMethodName = "NewRow";
            try
            {
                var proceed = true;
                // The template comes either from the selection dialog or, for a review note, from
                // the one entry in templateCollection with TemplateTypeID 8. Single throws if that
                // entry is missing or appears more than once, and the caller gets the exception as
                // a TortaraException.
                if (!doNewReviewNote)
                {
                    var _templateDialog = new CaseNotesSelectTemplateDialog(MainSDIForm);
                    if (_templateDialog.ShowDialog() == DialogResult.OK)
                    {
                        _currentTemplate = _templateDialog.SelectedTemplate;
                        var id = _templateDialog.SelectedTemplate.TemplateTypeID;
                        lblTemplateDesc.Text = _templateDialog.SelectedTemplate.Description;
                    }
                    else
                    {
                        // Cancelling the dialog leaves the mode, the bindings and the grid
                        // unchanged and only returns focus to the New button.
                        proceed = false;
                    }
                }
                else
                {
                    var rev = templateCollection.Where(t => t.TemplateTypeID == 8).Single();
                    _currentTemplate = rev;
                    lblTemplateDesc.Text = rev.Description;

                }

                if (proceed)
                {

                    // The mode and control states are set before AddNew, so the grid is already
                    // disabled when the new row appears in it.
                    isDirty = true;
                    currentMode = Enumerators.FormModes.AddMode;
                    setFormState();
                    SetButtonState();

                    tabNoteText.TabPages.Clear();
                    // bBindingOnNew is true only while AddNew runs, the position moves and the
                    // note date is set, and is cleared right after.
                    bBindingOnNew = true;

                    bs.AddNew();
                    bs.Position = bs.Count - 1; // .NET's AddNew makes the new item current, Mono's leaves the position


                    dteNoteDate.BindableValue = DateTime.Now;

                    bBindingOnNew = false;

                    ((AdvancedCaseNote)bs.Current).PatientID = PatientID;
                    ((AdvancedCaseNote)bs.Current).UserID = ((App)MainSDIForm.appObject).UserID;
                    ((AdvancedCaseNote)bs.Current).UserName = ((App)MainSDIForm.appObject).UserName;

                    // This selects the grid row at the same index as bs.Position, so the grid's
                    // data rows must stay in the same order as bs.
                    int index = bs.Position;
                    grdDetails.SelectedRows.Clear();
                    grdDetails.SelectedRows.Add(grdDetails.DataRows[index]);

                    // Count-as-session starts true on both the checkbox and the item.
                    // ChangeTemplateType runs after the template has been chosen and the item
                    // exists.
                    chkCountAsSession.Checked = true;
                    ((AdvancedCaseNote)bs.Current).CountAsSession = true;
                    ChangeTemplateType();

                    LockForm();
                }
                else
                {
                    btnNew.Focus();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }

        }
        private void EditRow()
        {
            string strMethodName = "EditRow";
            try
            {
                // bs.Current must not be null here. With no current row, reading Signed throws,
                // and the caller gets the error wrapped.
                int isSigned = ((AdvancedCaseNote)bs.Current).Signed;
                bVoidSignatures = false;

                // Editing needs the Counseling edit permission and an enabled Edit button. If
                // either is missing, the method does nothing and the mode does not change.
                if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(SecuritySubSystems.SubSystem.Counseling, base.SecurityObjectID) && btnEdit.Enabled)
                {

                    // For a note whose Signed value is 1 to 4, the same DeleteSignedObjects
                    // override that DeleteRow checks is required, and the user must then confirm.
                    // Answering No leaves the form in its current mode.
                    if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(SecuritySubSystems.SubSystem.Overrides, (int)PermissionCodes.DeleteSignedObjects) && (isSigned > 0 && isSigned < 5))
                    {
                        MessageBox.Show("This Case Note is signed and you do not currently have permission to edit signed objects.", "Cannot Edit Signed Objects", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        return;
                    }

                    if (isSigned > 0 && isSigned < 5)
                    {
                        if (MessageBox.Show("This Case Note is signed so, if you edit and then save the note, it will need ALL required signatures again.  Do you want to continue with your Edit?",
                            "Edit Signed Note?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }

                    // The order is mode, form state, buttons and then the SmartNote button,
                    // because SetButtonState does not call SetSmartNoteButton in EditMode.
                    isDirty = true;
                    currentMode = Enumerators.FormModes.EditMode;
                    setFormState();
                    SetButtonState();
                    SetSmartNoteButton();

                    var current = (AdvancedCaseNote)bs.Current;
                    // The provider combo is reloaded with true when the note has no provider
                    // (ServiceProvidedBy is 0) or when IsUserActive returns true for the stored
                    // provider.
                    var noLongerActive = IsUserActive(current.ServiceProvidedBy);
                    if (current.ServiceProvidedBy == 0 || noLongerActive)
                    {
                        LoadRenderingProviderCombo(true);
                    }

                    LockForm();
                    SetFocus();

                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }
        private bool IsUserActive(int user_id)
        {
            string strMethodName = "IsUserActive";
            try
            {
                // Runs the is_user_active_P stored procedure through the remote wrapper and reads
                // its "@is_active" output. Convert.ToBoolean turns 1 into true and 0 into false. A
                // DBNull value throws InvalidCastException, which is rethrown wrapped.
                return Convert.ToBoolean(Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("is_user_active_P", user_id, 0)).Result["@is_active"].Value);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }
        private bool IsUserARenderingProvider(int user_id)
        {
            string strMethodName = "IsUserARenderingProvider";
            try
            {
                // Uses the same output-parameter pattern as IsUserActive, reading
                // "@is_rendering_provider" for the given user ID.
                return Convert.ToBoolean(Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("is_user_a_rendering_provider_p", user_id, 0)).Result["@is_rendering_provider"].Value);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }
        private bool CaseNoteHasMatchingBillableService(int patient_id, int case_note_type_id, System.DateTime service_date)
        {
            string strMethodName = "CaseNoteHasMatchingBillableService";
            try
            {
                // Passes the patient, case note type and service date to the stored procedure and
                // reads the "@has_match" output as a boolean.
                return Convert.ToBoolean(Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("case_note_has_matching_billable_service_p", patient_id, case_note_type_id, service_date, 0)).Result["@has_match"].Value);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }
        private void UnlockForm()
        {
            string strMethodName = "UnlockForm";
            try
            {
                // Does nothing unless the base document is locked.
                if (base.IsLocked)
                {
                    // The document name is the active document's text up to the first '-'. For
                    // example, "Notes-1" gives "Notes"; text without a dash is used whole.
                    UnlockDocEventArgs args = new UnlockDocEventArgs(MainSDIForm.dwManager.ActiveDocument.Text.Split('-')[0]);

                    MainSDIForm.toolPatientSearch.Enabled = true;
                    MainSDIForm.toolRefreshList.Enabled = true;
                    MainSDIForm.toolSearchBy.Enabled = true;

                    // The unlock event is raised unless the parent form's type is exactly
                    // PopupDialog. The toolbar items above are re-enabled in both cases.
                    if (base.ParentForm.GetType() != typeof(PopupDialog))
                        MainSDIForm.OnUnlockDoc(this, args);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, strMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, ex);
            }
        }
#pragma warning disable 1591
    }
#pragma warning restore 1591
}
