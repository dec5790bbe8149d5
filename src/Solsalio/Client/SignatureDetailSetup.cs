/*
 * Shows a grid of the required-signature detail entries for one signature object, with a detail
 * panel for adding and editing them. Display stores the object and InitForm builds the grid
 * columns, fetches the entries through the service wrapper, binds them to one BindingSource shared
 * by the grid and the detail controls, and then fills the combos. currentMode (View, New or Edit)
 * drives setFormState and SetButtonState. New and Edit move the form out of View, Save validates
 * the current row, sends it to the service, then reloads and rebinds, and Cancel reloads to drop
 * pending changes. editLock decides whether combo change events may clear dependent fields, and
 * every method wraps its errors in a TortaraException that records the class and method name.
 */
using System;
using System.Drawing;
using System.Windows.Forms; 
using Xceed.Grid;
using Xceed.Utils;
using Xceed.Grid.Collections;
using System.ComponentModel;
using System.Data;
using Tortara.Framework.Common.Forms;  
using Tortara.Framework.WebAPI.Shared;
using System.Threading.Tasks;
using Tortara.Framework.Common;
using Solsalio.Common.Forms;
using FormModes = Tortara.Framework.Remote.Shared.Enumerators.FormModes;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
using App = Tortara.Framework.Common.Forms.App;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.DigitalSigning;

namespace Solsalio.Client
{
    #region SignatureDetailSetup
    /// <summary>
    /// Members used here but not declared in this class, such as pnlMain and SecurityObjectID, come
    /// from the base type MethCenteredSDIChildDoc.
    /// </summary>
    public class SignatureDetailSetup : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Private Data Members
        /// <summary>
        /// Set only by Display(object[]). It supplies the object id for every fetch and save, the
        /// type id that picks the signee list, and the sequence_type_id and has_been_signed flags
        /// that SetButtonState reads.
        /// </summary>
        private SignatureObject sigObject = null;
        /// <summary>
        /// Recorded in every TortaraException this class creates or passes on, together with the
        /// method name.
        /// </summary>
        private String CLASS_NAME = "SignatureDetailSetup";
        /// <summary>
        /// True from the start of InitForm until its last step succeeds.
        /// </summary>
        private bool isLoading = true;
        /// <summary>
        /// Set by InitForm, newRow, btnEdit_Click, btnSave_Click and CancelAddorEdit. setFormState,
        /// SetButtonState, SaveData and the Cancel handler all branch on it.
        /// </summary>
        private FormModes currentMode;
        /// <summary>
        /// Holds the entries shown in the grid. RetrieveData replaces the whole list on each call,
        /// so the BindingSource has to be rebuilt afterwards, which BindControls does.
        /// </summary>
        private SignatureDetailCollection _signatureDetailCollection;
        /// <summary>
        /// Holds every entry for the object, inactive ones included. Only GetMaxSequence reads it,
        /// when a new entry is numbered.
        /// </summary>
        private SignatureDetailCollection _signatureDetailCollectionAll;
        /// <summary>
        /// Created again by each BindControls call. Many methods cast its Current to
        /// SignatureDetail, so they depend on a row being current.
        /// </summary>
        private System.Windows.Forms.BindingSource bs;
        /// <summary>
        /// Signee type id, copied from the combo by btnEdit_Click and by the signee type change
        /// handler. SetButtonState uses it to decide which of the job role and user combos is
        /// enabled. While it still holds its starting 0, none of its branches match.
        /// </summary>
        private int signeeTypeMode;
        /// <summary>
        /// Signature type id, written only by the signature type change handler. A value of 3
        /// enables the pad type combo.
        /// </summary>
        private int signatureTypeMode;
        /// <summary>
        /// Starts true, so selection changes raised while the form binds and fills its combos are
        /// ignored. New and Edit clear it, and Save and Cancel set it again before they reload.
        /// </summary>
        private bool editLock = true;
        /// <summary>
        /// True only for the span of the bs.AddNew call in newRow.
        /// </summary>
        private bool bBindingOnNew;
        /// <summary>
        /// Row index recorded when New or Edit begins. ResetPosition returns to it after a save.
        /// </summary>
        private int bsCurrentPosition;
        protected Tortara.Framework.Controls.NPanel pnlEnterCancel;
        protected Tortara.Framework.Controls.NLabel lblRequired;
        protected Tortara.Framework.Controls.NButton btnSave;
        protected Tortara.Framework.Controls.NNicePanel pnlDetails;
        private Tortara.Framework.Controls.NGroupBox grpSessionDetails;
        private Tortara.Framework.Controls.NStandardCombo cboJobRole;
        private Tortara.Framework.Controls.NLabel lblJobRole;
        private Tortara.Framework.Controls.NLabel lblSpecificUser;
        private Tortara.Framework.Controls.NStandardCombo cboSpecificUser;
        private Tortara.Framework.Controls.NLabel lblActive;
        private Tortara.Framework.Controls.NLabel lblSigneeType;
        private Tortara.Framework.Controls.NCheckBox chkActive;
        private Tortara.Framework.Controls.NStandardCombo cboSigneeType;
        protected Tortara.Framework.Controls.NPanel pnlNewEditDelete;
        protected Tortara.Framework.Controls.NButton btnEdit;
        protected Tortara.Framework.Controls.NButton btnNew;
        protected Tortara.Framework.Controls.NPanel pnlGrid;
        protected Tortara.Framework.Controls.NGrid grdDetails;
        protected Xceed.Grid.DataRow dataRow2;
        protected Xceed.Grid.GroupByRow groupByRow3;
        protected Xceed.Grid.ColumnManagerRow columnManagerRow3;
        protected Tortara.Framework.Controls.NPanel pnlTop;
        protected Tortara.Framework.Controls.NCheckBox chkIncludeInactive;
        protected System.Windows.Forms.TextBox txtBaseCompanyID;
        protected System.Windows.Forms.TextBox txtBaseSiteID;
        protected System.Windows.Forms.TextBox txtBaseUserID;
        protected System.Windows.Forms.TextBox txtBasePatientID;
         private Tortara.Framework.Controls.NLabel lblSignatureSequence;
        /// <summary>
        /// Bound to sequenceNumber. btnNew_Click fills it with the next free number.
        /// </summary>
        private Tortara.Framework.Controls.NNumericUpDown nudSequence;
        private Tortara.Framework.Controls.NLabel lblDaysToSign;
        /// <summary>
        /// Bound as text to daysToSign. ValidateDetails parses this text to check that the value is
        /// not negative.
        /// </summary>
        private Tortara.Framework.Controls.NNumericTextBox ntxtDaysToSign;
        private Tortara.Framework.Controls.NLabel lblSignaturePadType;
        private Tortara.Framework.Controls.NStandardCombo cboSignaturePadType;
        private Tortara.Framework.Controls.NLabel lblSignatureType;
        private Tortara.Framework.Controls.NStandardCombo cboSignatureType;
        private Tortara.Framework.Controls.NSimpleTextBox txtDescription;
        private Tortara.Framework.Controls.NLabel lblObjectTypeDescription;
        private Tortara.Framework.Controls.NLabel lblDescription;
        private Tortara.Framework.Controls.NLabel lblReq;
        /// <summary>
        /// Bound to the required field but hidden by the designer, so users never change it here.
        /// newRow sets the value to true.
        /// </summary>
        private Tortara.Framework.Controls.NCheckBox chkRequired;
        protected Tortara.Framework.Controls.NButton btnCancel;
        #endregion

        #region Form Inherited Events

        /// <summary>
        /// Only builds the controls. Nothing is loaded until Display runs.
        /// </summary>
        public SignatureDetailSetup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Intentionally empty. Only InitForm, Save, Cancel and the Include Inactive box fetch data
        /// again.
        /// </summary>
        public override void RefreshScreen()
        {
        }

        /// <summary>
        /// Reads arguments[0] as the signature object. An empty array or an object of another type
        /// throws, and the general catch wraps that exception.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string METHOD_NAME = "Display";
            try
            {
                // The first argument must be the SignatureObject whose required signatures this
                // screen maintains. Every later step reads its ids and flags.
                sigObject = (SignatureObject)arguments[0];
                InitForm();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                // Framework exceptions get this method pushed onto their call stack and are
                // rethrown. Any other exception is wrapped with the class and method name.
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); throw n;
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Runs InitForm without setting sigObject, so it works with whatever object this instance
        /// already holds.
        /// </summary>
        public override void Display(params string[] arguments)
        {

            string METHOD_NAME = "Display";
            try
            {
                InitForm();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); throw n;
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        private void InitForm()
        {

            string METHOD_NAME = "InitForm";
            try
            {
                // isLoading brackets the whole setup. Grid columns must exist before the data is
                // bound, and the combos are filled after binding.
                isLoading = true;
                // The form starts in View mode, which locks the detail panel and enables the grid
                // before any data appears.
                currentMode = FormModes.View;
                setFormState();
                SetButtonState();
                // The header names the object type and subtype that these signature entries belong
                // to.
                String lblText = "Required signatures for: " + sigObject.object_type_description.ToString() + " - " + sigObject.object_subtype_description.ToString();
                lblObjectTypeDescription.Text = lblText.ToString();
                InitGrid();
                // The designer leaves Include Inactive unchecked, so the first load shows active
                // entries only.
                RetrieveData(sigObject.object_id, chkIncludeInactive.Checked);
                BindControls();
                LoadListsAndCombos();
                // With no rows there is nothing for Edit to bind to, so the button is turned off
                // after SetButtonState may have enabled it.
                if (_signatureDetailCollection.Count == 0)
                {
                    btnEdit.Enabled = false;
                }
                isLoading = false;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); throw n;
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Builds one DataBoundColumn for each SignatureDetail field. Each column name must equal
        /// the bound property name, or the column stays empty. Ten of the columns are shown, and
        /// the ids and helper fields are hidden.
        /// </summary>
        private void InitGrid()
        {
            string METHOD_NAME = "InitGrid";
            try
            {
                DataBoundColumn detailId = new DataBoundColumn("detailId");
                DataBoundColumn signatureObjectId = new DataBoundColumn("signatureObjectId");
                DataBoundColumn sequenceNumber = new DataBoundColumn("sequenceNumber");
                DataBoundColumn securityJobRoleId = new DataBoundColumn("securityJobRoleId");
                DataBoundColumn securityJobRoleDescription = new DataBoundColumn("securityJobRoleDescription");
                DataBoundColumn description = new DataBoundColumn("description");
                DataBoundColumn signatureSigneeTypeId = new DataBoundColumn("signatureSigneeTypeId");
                DataBoundColumn signatureSigneeTypeDescription = new DataBoundColumn("signatureSigneeTypeDescription");
                DataBoundColumn signatureTypeId = new DataBoundColumn("signatureTypeId");
                DataBoundColumn signatureTypeDescription = new DataBoundColumn("signatureTypeDescription");
                DataBoundColumn specificUserId = new DataBoundColumn("specificUserId");
                DataBoundColumn specificUserDisplayId = new DataBoundColumn("specificUserDisplayId");
                DataBoundColumn specificUserLastFirstName = new DataBoundColumn("specificUserLastFirstName");
                DataBoundColumn daysToSign = new DataBoundColumn("daysToSign");
                DataBoundColumn signaturePadTypeId = new DataBoundColumn("signaturePadTypeId");
                DataBoundColumn padTypeDescription = new DataBoundColumn("padTypeDescription");
                DataBoundColumn required = new DataBoundColumn("required");
                DataBoundColumn active = new DataBoundColumn("active");

                // VisibleIndex sets the display order, from 0 for the sequence to 9 for Active. It
                // does not depend on the order of the Add calls further down.
                sequenceNumber.Visible = true;
                sequenceNumber.VisibleIndex = 0;
                sequenceNumber.Width = 40;
                sequenceNumber.Title = "Seq #";

                description.Visible = true;
                description.VisibleIndex = 1;
                description.Width = 100;
                description.Title = "Description"; 

                signatureSigneeTypeDescription.Visible = true;
                signatureSigneeTypeDescription.VisibleIndex = 2;
                signatureSigneeTypeDescription.Width = 80;
                signatureSigneeTypeDescription.Title = "Signee Type";

                securityJobRoleDescription.Visible = true;
                securityJobRoleDescription.VisibleIndex = 3;
                securityJobRoleDescription.Width = 80;
                securityJobRoleDescription.Title = "Job Role";

                specificUserDisplayId.Visible = true;
                specificUserDisplayId.VisibleIndex = 4;
                specificUserDisplayId.Width = 95;
                specificUserDisplayId.Title = "User";

                signatureTypeDescription.Visible = true;
                signatureTypeDescription.VisibleIndex = 5;
                signatureTypeDescription.Width = 175;
                signatureTypeDescription.Title = "Signature Type";

                padTypeDescription.Visible = true;
                padTypeDescription.VisibleIndex = 6;
                padTypeDescription.Width = 100;
                padTypeDescription.Title = "Pad Type";

                daysToSign.Visible = true;
                daysToSign.VisibleIndex = 7;
                daysToSign.Width = 50;
                daysToSign.Title = "Days";

                // Required is bound to a hidden checkbox and a hidden column. New rows default it
                // to true.
                required.Visible = false;
                required.VisibleIndex = 8;
                required.Width = 30;
                required.Title = "Required";

                active.Visible = true;
                active.VisibleIndex = 9;
                active.Width = 30;
                active.Title = "Active";

                // Hidden id columns are still added so that each grid row carries the keys of its
                // bound object.
                detailId.Visible = false;
                signatureObjectId.Visible = false;
                securityJobRoleId.Visible = false;
                signatureSigneeTypeId.Visible = false;
                signatureTypeId.Visible = false;
                specificUserId.Visible = false;
                specificUserLastFirstName.Visible = false;
                signaturePadTypeId.Visible = false;

                grdDetails.Columns.Add(sequenceNumber);
                grdDetails.Columns.Add(description);
                grdDetails.Columns.Add(signatureSigneeTypeDescription);
                grdDetails.Columns.Add(securityJobRoleDescription);
                grdDetails.Columns.Add(specificUserDisplayId);
                grdDetails.Columns.Add(signatureTypeDescription);
                grdDetails.Columns.Add(padTypeDescription);
                grdDetails.Columns.Add(daysToSign);
                grdDetails.Columns.Add(required);
                grdDetails.Columns.Add(active);
                grdDetails.Columns.Add(securityJobRoleId);
                grdDetails.Columns.Add(signatureSigneeTypeId);
                grdDetails.Columns.Add(signatureTypeId);
                grdDetails.Columns.Add(specificUserId);
                grdDetails.Columns.Add(specificUserLastFirstName);
                grdDetails.Columns.Add(signaturePadTypeId);
                grdDetails.Columns.Add(detailId);
                grdDetails.Columns.Add(signatureObjectId);

                // Runs after all the columns exist, because it hooks the cells of the row
                // template.
                CaptureGridEvents();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); throw n;
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Fills every lookup combo. The signee list comes from a code table or from a database
        /// table, depending on the object type, and the other four combos each use a fixed
        /// code-table number.
        /// </summary>
        private void LoadListsAndCombos()
        {
            string METHOD_NAME = "LoadListsAndCombos";
            try
            {
                // Code tables are taken from the running application object, shared through
                // MainSDIForm.
                Tortara.Framework.Common.CodeTable ct = ((App)(MainSDIForm.appObject)).CodeTables;

                // BIND THE LISTING COMBOS --------------------------------
                if (sigObject.object_type_id == 1 || sigObject.object_type_id == 4)
                {
                    ct.BindComboBox(new CodeTableItemCollection(), cboSigneeType, 141, true);
                }
                else
                {
                    CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "common_signature_signee_types_t", cboSigneeType, "id <> 7",  false, true); 
                }

                ct.BindComboBox(new CodeTableItemCollection(), cboJobRole, 109, true);
                ct.BindComboBox(new CodeTableItemCollection(), cboSpecificUser, 62, true);
                ct.BindComboBox(new CodeTableItemCollection(), cboSignatureType, 150, true);
                ct.BindComboBox(new CodeTableItemCollection(), cboSignaturePadType, 149, true);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); throw n;
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// objectId chooses whose entries are read. includeInactive affects only the grid list,
        /// because the second call always passes true.
        /// </summary>
        private void RetrieveData(int objectId, bool includeInactive)
        {
            string METHOD_NAME = "RetrieveData";
            try
            {
                // Both lists are fetched each time. The first one follows the Include Inactive box
                // and feeds the grid. The second always includes inactive rows, so GetMaxSequence
                // sees every sequence number in use. Each call runs on the thread pool before the
                // UI thread blocks on Result, so any awaited continuation inside the wrapper does
                // not need the UI thread to finish.
                _signatureDetailCollection = Task.Run(() => SignatureDetailCollectionServiceWrapper.GetSignatureDetailCollection(objectId, includeInactive)).Result;
                _signatureDetailCollectionAll = Task.Run(() => SignatureDetailCollectionServiceWrapper.GetSignatureDetailCollection(objectId, true)).Result;
                 
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); throw n;
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Links the grid and each detail control to the current row of the grid list. Call it
        /// after RetrieveData, since the new BindingSource wraps whatever
        /// _signatureDetailCollection holds at that moment.
        /// </summary>
        private void BindControls()
        {
            string METHOD_NAME = "BindControls";
            try
            {
                // A new BindingSource is created on every bind, and each control's old binding is
                // cleared first, so a reload never leaves a control tied to the previous list.
                bs = new BindingSource();
                // Only the grid list is bound, so the detail controls always show the row selected
                // in the grid.
                bs.DataSource = _signatureDetailCollection;

                grdDetails.DataBindings.Clear();
                // The grid and the controls share one BindingSource. Selecting a grid row moves
                // bs.Position, and every bound control then shows that row.
                grdDetails.DataSource = bs;

                nudSequence.DataBindings.Clear();
                nudSequence.DataBindings.Add("Value", bs, "sequenceNumber");

                txtDescription.DataBindings.Clear();
                txtDescription.DataBindings.Add("Text", bs, "description"); 

                cboSigneeType.DataBindings.Clear();
                // Combos bind to SelectedValue, so each rebind or row change can raise
                // SelectedIndexChanged. This is why the change handlers check editLock.
                cboSigneeType.DataBindings.Add("SelectedValue", bs, "signatureSigneeTypeId");

                cboJobRole.DataBindings.Clear();
                cboJobRole.DataBindings.Add("SelectedValue", bs, "securityJobRoleId");

                cboSpecificUser.DataBindings.Clear();
                cboSpecificUser.DataBindings.Add("SelectedValue", bs, "specificUserId");

                cboSignatureType.DataBindings.Clear();
                cboSignatureType.DataBindings.Add("SelectedValue", bs, "signatureTypeId");

                cboSignaturePadType.DataBindings.Clear();
                cboSignaturePadType.DataBindings.Add("SelectedValue", bs, "signaturePadTypeId");

                ntxtDaysToSign.DataBindings.Clear();
                // Days are bound as text. An empty or edited string passes back through the
                // binding's conversion to the number field.
                ntxtDaysToSign.DataBindings.Add("Text", bs, "daysToSign");

                chkRequired.DataBindings.Clear();
                // Required is bound even though its checkbox is hidden, so the value set on a new
                // row reaches the saved object.
                chkRequired.DataBindings.Add("Checked", bs, "required");

                chkActive.DataBindings.Clear();
                chkActive.DataBindings.Add("Checked", bs, "active");

                grdDetails.Refresh();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); throw n;
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        } 

        /// <summary>
        /// Returns the largest sequenceNumber in the list. For example, entries numbered 3, 1 and 4
        /// give 4, because each value at least as large as the current maximum replaces it.
        /// </summary>
        private int GetMaxSequence(SignatureDetailCollection dtlCollection)
        {

            string METHOD_NAME = "GetMaxSequence";
            try
            {
                int max = 0;

                foreach (SignatureDetail sigDetail in dtlCollection)
                {
                    // The loop starts at zero, so an empty list gives 0 and the first entry is
                    // numbered 1. Negative sequence numbers never raise the result.
                    if (sigDetail.sequenceNumber >= max)
                    {
                        max = sigDetail.sequenceNumber;
                    }
                }

                return max;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); throw n;
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
        #endregion


        #region Helper Procedures / Functions
        /// <summary>
        /// Decides whether the grid or the detail panel is usable. In New or Edit mode the grid is
        /// disabled, so the selection cannot move off the row being edited. In View mode the panel
        /// is locked and Cancel reads Close.
        /// </summary>
        private void setFormState()
        {
            string METHOD_NAME = "setFormState";
            try
            {
                // Any other mode leaves the controls as they are.
                switch (currentMode)
                {
                    case FormModes.New:
                        grdDetails.Enabled = false;
                        CommonMethods.LockControls(pnlDetails, false);
                        btnCancel.Text = "Cancel";  
                        break;
                    case FormModes.Edit:
                        grdDetails.Enabled = false;
                        CommonMethods.LockControls(pnlDetails, false);
                        btnCancel.Text = "Cancel"; 
                        break;
                    case FormModes.View:
                        grdDetails.Enabled = true;
                        CommonMethods.LockControls(pnlDetails, true);
                        btnCancel.Text = "Close";  
                        break;
                    default:
                        break;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); throw n;
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Sets the enabled state of each control for currentMode. It must run after currentMode
        /// and signeeTypeMode hold their new values. For example, New mode with signee type 3
        /// enables the job role combo and disables the user combo.
        /// </summary>
        private void SetButtonState()
        {
            string METHOD_NAME = "SetButtonState";
            try
            {
                switch (currentMode)
                {
                    case FormModes.New:
                        // Signee types 1, 2, 4 and 6 use neither combo, 3 uses the job role, 5
                        // uses the specific user, and 7 uses the user combo captioned as a
                        // default. Any other value, such as the starting 0, leaves both combos as
                        // they were.
                        if (signeeTypeMode == 1
                                || signeeTypeMode == 2
                                || signeeTypeMode == 4)
                        {
                            cboJobRole.Enabled = false;
                            cboSpecificUser.Enabled = false;
                        }
                        else if (signeeTypeMode == 3)
                        {
                            cboJobRole.Enabled = true;
                            cboSpecificUser.Enabled = false;
                        }
                        else if (signeeTypeMode == 5)
                        {
                            cboJobRole.Enabled = false;
                            cboSpecificUser.Enabled = true;
                        }
                        else if (signeeTypeMode == 6)
                        {
                            cboJobRole.Enabled = false;
                            cboSpecificUser.Enabled = false;
                        }
                        else if (signeeTypeMode == 7)
                        {
                            cboJobRole.Enabled = false;
                            cboSpecificUser.Enabled = true;
                            lblSpecificUser.Text = "Default:";
                        }

                        // Type 7 relabels the user combo as Default, so every other type has to
                        // put the original caption back.
                        if (signeeTypeMode != 7)
                        {
                            lblSpecificUser.Text = "Specific User:";
                        }

                        // The pad type only applies to signature type 3. It is checked against the
                        // last value chosen in the combo.
                        if (signatureTypeMode == 3)
                        {
                            cboSignaturePadType.Enabled = true;
                        }
                        else
                        {
                            cboSignaturePadType.Enabled = false;
                        }
                        // For sequence type 2 the sequence field is hidden and disabled entirely.
                        // Otherwise it is shown and editable for a new entry.
                        if (sigObject.sequence_type_id == 2)
                        {
                            nudSequence.Visible = false;
                            nudSequence.Enabled = false;
                            lblSignatureSequence.Visible = false;
                        }
                        else
                        {
                            nudSequence.Visible = true;
                            nudSequence.Enabled = true;
                            lblSignatureSequence.Visible = true;
                        }
                        // While a new entry is pending, filtering and starting another New or Edit
                        // are blocked, and only Save and Cancel can end the entry.
                        chkIncludeInactive.Enabled = false;
                        btnNew.Enabled = false;
                        btnEdit.Enabled = false;
                        btnSave.Enabled = true;
                        break;
                    // Edit mode first checks whether the object has been signed. A signed object
                    // keeps its entries fixed apart from Active.
                    case FormModes.Edit:
                        //don't allow modifications to the following properties if the object has already been signed
                        if (sigObject.has_been_signed)
                        {
                            txtDescription.Enabled = false;
                            cboSigneeType.Enabled = false;
                            cboJobRole.Enabled = false;
                            cboSpecificUser.Enabled = false;
                            nudSequence.Enabled = false;
                            cboSignatureType.Enabled = false;
                            cboSignaturePadType.Enabled = false;
                            ntxtDaysToSign.Enabled = false;
                            chkRequired.Enabled = false;
                            //Enable "Active" control for detail sigs being deactivated.
                            chkActive.Enabled = true;
                        }
                        else
                        {
                            // Uses the same signee type mapping as New mode, driven by the signee
                            // type that btnEdit_Click copied from the selected row.
                            if (signeeTypeMode == 1
                                || signeeTypeMode == 2
                                || signeeTypeMode == 4)
                            {
                                cboJobRole.Enabled = false;
                                cboSpecificUser.Enabled = false;
                            }
                            else if (signeeTypeMode == 3)
                            {
                                cboJobRole.Enabled = true;
                                cboSpecificUser.Enabled = false;
                            }
                            else if (signeeTypeMode == 5)
                            {
                                cboJobRole.Enabled = false;
                                cboSpecificUser.Enabled = true;
                            }
                            else if (signeeTypeMode == 6)
                            {
                                cboJobRole.Enabled = false;
                                cboSpecificUser.Enabled = false;
                            }
                            else if (signeeTypeMode == 7)
                            {
                                cboJobRole.Enabled = false;
                                cboSpecificUser.Enabled = true;
                                lblSpecificUser.Text = "Default:";
                            }

                            if (signeeTypeMode != 7)
                            {
                                lblSpecificUser.Text = "Specific User:";
                            }

                            // In Edit mode signatureTypeMode may still hold a value from an
                            // earlier row, because it is only set when the user changes the combo.
                            // So the current record's own signatureTypeId is checked as well.
                            if (signatureTypeMode == 3 ||
                                ((SignatureDetail)bs.Current).signatureTypeId == 3)
                            {
                                cboSignaturePadType.Enabled = true;
                            }
                            else
                            {
                                cboSignaturePadType.Enabled = false;
                            }

                            chkIncludeInactive.Enabled = false;
                            btnNew.Enabled = false;
                            btnEdit.Enabled = false;
                            btnSave.Enabled = true;

                            // In Edit mode the sequence stays visible only for sequence type 1,
                            // and it is locked once the object has been signed.
                            if (sigObject.sequence_type_id == 1)
                            {
                                if (sigObject.has_been_signed)
                                {
                                    nudSequence.Enabled = false;
                                }
                            }
                            else
                            {
                                nudSequence.Visible = false;
                            }
                        }
                        break;
                    // View mode re-enables the filter. New, Edit and Save each follow the user's
                    // permission for this security object.
                    case FormModes.View:
                        //JOB ROLE
                        cboJobRole.Enabled = false;
                        cboSpecificUser.Enabled = false;

                        chkIncludeInactive.Enabled = true;
                        // In View mode New, Edit and Save each follow their own permission for
                        // this security object.
                        if (((App)(MainSDIForm.appObject)).SecurityAccessCollection.HasAddPermission((short)1, SecurityObjectID))
                        {
                            btnNew.Enabled = true;
                        }
                        else
                        {
                            btnNew.Enabled = false;
                        }

                        if (((App)(MainSDIForm.appObject)).SecurityAccessCollection.HasEditPermission((short)1, SecurityObjectID))
                        {
                            btnEdit.Enabled = true;
                        }
                        else
                        {
                            btnEdit.Enabled = false;
                        }

                        if (((App)(MainSDIForm.appObject)).SecurityAccessCollection.HasSavePermission((short)1, SecurityObjectID))
                        {
                            btnSave.Enabled = true;
                        }
                        else
                        {
                            btnSave.Enabled = false;
                        }

                        // In View mode the sequence is visible for any sequence type other than 2,
                        // but it is never editable.
                        if (sigObject.sequence_type_id == 2)
                        {
                            nudSequence.Visible = false;
                            nudSequence.Enabled = false;
                            lblSignatureSequence.Visible = false;
                        }
                        else
                        {
                            nudSequence.Visible = true;
                            nudSequence.Enabled = false;
                            lblSignatureSequence.Visible = true;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); throw n;
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Starts a new entry. It switches to New mode, appends a new item through the
        /// BindingSource, makes that item current, and sets active and required to true on it.
        /// btnNew_Click then fills the sequence.
        /// </summary>
        private void newRow()
        {
            string METHOD_NAME = "";
            try
            {
                // The mode is set and the form is locked before AddNew, so the grid is disabled by
                // the time the new row appears.
                currentMode = FormModes.New;
                setFormState();
                SetButtonState();
                // The flag is raised just around AddNew and the position change.
                bBindingOnNew = true;
                bs.AddNew();
                bs.Position = bs.Count - 1; // .NET's AddNew makes the new item current, Mono's leaves the position
                bBindingOnNew = false;
                ((SignatureDetail)bs.Current).active = true;
                ((SignatureDetail)bs.Current).required = true;
                // After AddNew the new item is current, so this position is what ResetPosition and
                // the post-save reselect return to.
                bsCurrentPosition = bs.Position;
                // Selects the new row in the grid. For example, with three stored rows the new one
                // is at position 3, and the grid then has 4 rows, so the check in ResetPosition
                // passes.
                ResetPosition();
                grdDetails.Refresh();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); throw n;
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Records only the current position. btnEdit_Click has already switched the mode and
        /// controls.
        /// </summary>
        private void EditRow()
        {
            string METHOD_NAME = "EditRow";
            try
            {
                bsCurrentPosition = bs.Position;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); throw n;
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Drops a pending New or Edit. It undoes the current item's edit, reselects a sensible
        /// grid row, returns to View mode and reloads from the service.
        /// </summary>
        private void CancelAddorEdit()
        {

            string METHOD_NAME = "CancelAddorEdit";
            try
            {
                // Clears the validation marks, so the next entry starts without red labels or the
                // required-fields note.
                CommonMethods.RestoreLabels(pnlDetails);
                lblRequired.Visible = false;
                // The grid index is read before CancelEdit, because cancelling a new row removes
                // it from the list. For a new row, selection falls back to the last remaining row
                // instead.
                int currentPostion = grdDetails.DataRows.IndexOf(grdDetails.CurrentRow);
                bs.CancelEdit();
                grdDetails.SelectedRows.Clear();

                // In Edit mode the same row index is reselected. In New mode the last row is
                // chosen. For example, 5 stored rows plus a new one make 6, and after the cancel
                // removes it, index 4 is selected.
                if (grdDetails.DataRows.Count > 0 && currentMode == FormModes.Edit)
                {
                    grdDetails.SelectedRows.Add(grdDetails.DataRows[currentPostion]);
                    grdDetails.CurrentRow = grdDetails.DataRows[currentPostion];
                }
                else if (grdDetails.DataRows.Count > 0 && currentMode == FormModes.New)
                {
                    grdDetails.SelectedRows.Add(grdDetails.DataRows[grdDetails.DataRows.Count - 1]);
                    grdDetails.CurrentRow = grdDetails.DataRows[grdDetails.DataRows.Count - 1];
                }



                // View mode is restored before the reload, so the rebind happens with the grid
                // enabled and the panel locked.
                currentMode = FormModes.View;
                setFormState();
                // The list is reloaded and rebound so that values changed through binding on the
                // cancelled row are replaced with the stored ones.
                RetrieveData(sigObject.object_id, chkIncludeInactive.Checked);
                BindControls();
            }

            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); throw n;
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Selects the row at bsCurrentPosition in the grid and in the BindingSource, so the detail
        /// controls follow. If the list has shrunk below that index, nothing changes.
        /// </summary>
        private void ResetPosition()
        {

            string METHOD_NAME = "ResetPosition";
            try
            {
                // The saved position is used only if the grid still has that many rows. For
                // example, position 3 needs at least 4 rows, because a reload with fewer rows
                // would leave no row there.
                if (grdDetails.DataRows.Count >= bsCurrentPosition + 1)
                {
                    grdDetails.SelectedRows.Clear();
                    grdDetails.SelectedRows.Add(grdDetails.DataRows[bsCurrentPosition]);
                    bs.Position = bsCurrentPosition;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); throw n;
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Validates the current row and sends it to the service. It returns true only when the
        /// service gives back an entry with an id above zero. A failed validation, a View-mode call
        /// or a zero id all return false.
        /// </summary>
        private bool SaveData()
        {  
            string METHOD_NAME = "SaveData";
            bool blRetVal = false;

            try
            {
                if (ValidateDetails())
                {
                    // Outside New and Edit there is no pending row, so nothing is sent and the
                    // result stays false.
                    if (currentMode == FormModes.New || currentMode == FormModes.Edit)
                    {
                        ((SignatureDetail)bs.Current).signatureObjectId = sigObject.object_id;

                        SignatureDetail sigDetail = (SignatureDetail)bs.Current;
                        // The index is taken from the grid list because bs wraps that same list,
                        // so the returned object can replace the entry in place.
                        int index = _signatureDetailCollection.IndexOf(sigDetail);
                        // The object returned by the service replaces the list entry so that the
                        // assigned detailId and any server-set fields are kept.
                        _signatureDetailCollection[index] = Task.Run(() => SignatureDetailServiceWrapper.SaveDetail((SignatureDetail)bs.Current)).Result;

                        // A detailId above zero is taken as a successful save. EndEdit and a true
                        // result happen only then, so on failure the form stays in New or Edit
                        // mode.
                        if (_signatureDetailCollection[index].detailId > 0)
                        {
                            blRetVal = true;
                            // EndEdit commits the bound values after a successful save.
                            // btnSave_Click then reloads from the service anyway.
                            bs.EndEdit();
                        }
                    }
                }
                return blRetVal;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); throw n;
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Checks the detail controls. Each failed rule turns its label Firebrick and checking goes
        /// on, so all failures show together. The required-fields note appears if any rule failed.
        /// </summary>
        private bool ValidateDetails()
        {
            string METHOD_NAME = "ValidateDetails";
            try
            {
                // Label colours from any earlier failed validation are cleared first, so only the
                // current failures show in Firebrick.
                CommonMethods.RestoreLabels(pnlDetails);
                resetLabels();
                lblRequired.Visible = false;
                bool entryIsValid = true;
                 
                //DESCRIPTION
                if (txtDescription.TextLength == 0)
                {
                    entryIsValid = false;
                    txtDescription.AssociatedLabel.ForeColor = Color.Firebrick;
                }

                //SIGNEE TYPE
                if (cboSigneeType.SelectedIndex <= 0)
                {
                    entryIsValid = false;
                    cboSigneeType.AssociatedLabel.ForeColor = Color.Firebrick;
                }
                else if ((int)cboSigneeType.SelectedValue == 3)
                {
                    // Only signee type 3 needs a job role.
                    if (cboJobRole.SelectedIndex <= 0)
                    {
                        entryIsValid = false;
                        cboJobRole.AssociatedLabel.ForeColor = Color.Firebrick;
                    }
                }

                //SIGNEE TYPE
                if (cboSigneeType.SelectedIndex <= 0)
                {
                    entryIsValid = false;
                    cboSigneeType.AssociatedLabel.ForeColor = Color.Firebrick;
                }
                else if ((int)cboSigneeType.SelectedValue == 5)
                {
                    // Only signee type 5 needs a specific user. Type 7 also enables the user
                    // combo, labelled Default, but does not require it.
                    if (cboSpecificUser.SelectedIndex <= 0)
                    {
                        entryIsValid = false;
                        cboSpecificUser.AssociatedLabel.ForeColor = Color.Firebrick;
                    }
                }

                //SIGNATURE TYPE
                if (cboSignatureType.SelectedIndex <= 0)
                {
                    entryIsValid = false;
                    cboSignatureType.AssociatedLabel.ForeColor = Color.Firebrick;
                }
                else if ((int)cboSignatureType.SelectedValue == 3)
                {
                    if (cboSignaturePadType.SelectedIndex <= 0)
                    {
                        entryIsValid = false;
                        cboSignaturePadType.AssociatedLabel.ForeColor = Color.Firebrick;
                    }
                }

                //DAYS TO SIGN
                if (Convert.ToInt32(ntxtDaysToSign.Text) < 0)
                {
                    entryIsValid = false;
                    ntxtDaysToSign.AssociatedLabel.ForeColor = Color.Firebrick;
                }

                // Signee type 6 must use signature type 3. Unlike the other checks, this one also
                // shows a message box explaining the mismatch.
                if ((int?)cboSigneeType.SelectedValue == 6)
                {
                    if ((int?)cboSignatureType.SelectedValue != 3)
                    {
                        entryIsValid = false;
                        cboSignatureType.AssociatedLabel.ForeColor = Color.Firebrick;
                        System.Windows.Forms.MessageBox.Show("Witness/Third Party signee types must have Real-Time Signature Capture selected as the signature type",
                            "Mismatch!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                if (!entryIsValid)
                {
                    lblRequired.Visible = true;
                }

                return entryIsValid;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); throw n;
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }

        }

        /// <summary>
        /// Makes a double-click on any data cell act like the Edit button. The template's handlers
        /// carry over to the rows the grid creates from it.
        /// </summary>
        protected void CaptureGridEvents()
        {
            string METHOD_NAME = "CaptureGridEvents";
            try
            {
                foreach (Xceed.Grid.DataCell c in grdDetails.DataRowTemplate.Cells)
                {
                    // The handler is removed before it is added, so calling this more than once
                    // still leaves only one double-click handler per cell.
                    c.DoubleClick -= new System.EventHandler(this.btnEdit_Click);
                    c.DoubleClick += new System.EventHandler(this.btnEdit_Click);
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); throw n;
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }

        }

        #endregion

        #region Generated Forms Code

        /// <summary>
        /// Lays out the form. The grid panel fills the top, with the New/Edit buttons, the detail
        /// panel and the Save/Cancel bar docked below it. The Save, Cancel, New and Edit clicks,
        /// both combo selection changes and the Include Inactive box are wired here, while
        /// chkRequired and its label are hidden. The grid is read-only with single-row selection,
        /// and the days box refuses negative input.
        /// </summary>
        private void InitializeComponent()
        {
            PureComponents.NicePanel.ContainerImage containerImage2 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle2 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle3 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle4 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.pnlEnterCancel = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.grpSessionDetails = new Tortara.Framework.Controls.NGroupBox();
            this.lblReq = new Tortara.Framework.Controls.NLabel();
            this.chkRequired = new Tortara.Framework.Controls.NCheckBox();
            this.lblDescription = new Tortara.Framework.Controls.NLabel();
            this.txtDescription = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblSignatureType = new Tortara.Framework.Controls.NLabel();
            this.cboSignatureType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblDaysToSign = new Tortara.Framework.Controls.NLabel();
            this.ntxtDaysToSign = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblSignaturePadType = new Tortara.Framework.Controls.NLabel();
            this.cboSignaturePadType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblSignatureSequence = new Tortara.Framework.Controls.NLabel();
            this.nudSequence = new Tortara.Framework.Controls.NNumericUpDown();
            this.cboJobRole = new Tortara.Framework.Controls.NStandardCombo();
            this.lblJobRole = new Tortara.Framework.Controls.NLabel();
            this.lblSpecificUser = new Tortara.Framework.Controls.NLabel();
            this.cboSpecificUser = new Tortara.Framework.Controls.NStandardCombo();
            this.lblActive = new Tortara.Framework.Controls.NLabel();
            this.lblSigneeType = new Tortara.Framework.Controls.NLabel();
            this.chkActive = new Tortara.Framework.Controls.NCheckBox();
            this.cboSigneeType = new Tortara.Framework.Controls.NStandardCombo();
            this.pnlNewEditDelete = new Tortara.Framework.Controls.NPanel();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnNew = new Tortara.Framework.Controls.NButton();
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.grdDetails = new Tortara.Framework.Controls.NGrid();
            this.dataRow2 = new Xceed.Grid.DataRow();
            this.groupByRow3 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.lblObjectTypeDescription = new Tortara.Framework.Controls.NLabel();
            this.chkIncludeInactive = new Tortara.Framework.Controls.NCheckBox();
            this.txtBaseCompanyID = new System.Windows.Forms.TextBox();
            this.txtBaseSiteID = new System.Windows.Forms.TextBox();
            this.txtBaseUserID = new System.Windows.Forms.TextBox();
            this.txtBasePatientID = new System.Windows.Forms.TextBox();
            this.pnlMain.SuspendLayout();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.grpSessionDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSequence)).BeginInit();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlNewEditDelete);
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.pnlEnterCancel);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            // 
            // pnlEnterCancel
            // 
            this.pnlEnterCancel.AssociatedLabel = null;
            this.pnlEnterCancel.BackColor = System.Drawing.Color.Transparent;
            this.pnlEnterCancel.CanGrowHorizontally = true;
            this.pnlEnterCancel.CanGrowVertically = false;
            this.pnlEnterCancel.Controls.Add(this.lblRequired);
            this.pnlEnterCancel.Controls.Add(this.btnSave);
            this.pnlEnterCancel.Controls.Add(this.btnCancel);
            this.pnlEnterCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlEnterCancel.FixedHeight = 0;
            this.pnlEnterCancel.FixedWidth = 0;
            this.pnlEnterCancel.HeightFactor = 1D;
            this.pnlEnterCancel.Location = new System.Drawing.Point(8, 451);
            this.pnlEnterCancel.Name = "pnlEnterCancel";
            this.pnlEnterCancel.Required = false;
            this.pnlEnterCancel.Size = new System.Drawing.Size(770, 41);
            this.pnlEnterCancel.TabIndex = 3;
            this.pnlEnterCancel.WidthFactor = 1D;
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(0, 16);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(96, 16);
            this.lblRequired.TabIndex = 15;
            this.lblRequired.Text = "* Required Fields";
            this.lblRequired.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(615, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(695, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            containerImage2.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.PalmTree;
            containerImage2.Image = null;
            containerImage2.Size = PureComponents.NicePanel.ContainerImageSize.Small;
            containerImage2.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage2;
            this.pnlDetails.Controls.Add(this.grpSessionDetails);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetails.FixedHeight = 0;
            this.pnlDetails.FixedWidth = 0;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.PalmTree;
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Link;
            headerImage2.Image = null;
            this.pnlDetails.HeaderImage = headerImage2;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(8, 272);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(770, 179);
            containerStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle2.BaseColor = System.Drawing.Color.Transparent;
            containerStyle2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle2.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
            containerStyle2.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Horizontal;
            containerStyle2.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle2.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle2.ForeColor = System.Drawing.Color.Black;
            containerStyle2.Shape = PureComponents.NicePanel.Shape.Square;
            panelStyle1.ContainerStyle = containerStyle2;
            panelHeaderStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle3.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle3.FillStyle = PureComponents.NicePanel.FillStyle.Vertical;
            panelHeaderStyle3.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle3.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle3.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle3.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle1.FooterStyle = panelHeaderStyle3;
            panelHeaderStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle4.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle4.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle4.FillStyle = PureComponents.NicePanel.FillStyle.Horizontal;
            panelHeaderStyle4.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle4.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle4.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle4.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle1.HeaderStyle = panelHeaderStyle4;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.TabIndex = 4;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1D;
            // 
            // grpSessionDetails
            // 
            this.grpSessionDetails.AssociatedLabel = null;
            this.grpSessionDetails.CanGrowHorizontally = false;
            this.grpSessionDetails.CanGrowVertically = false;
            this.grpSessionDetails.Controls.Add(this.lblReq);
            this.grpSessionDetails.Controls.Add(this.chkRequired);
            this.grpSessionDetails.Controls.Add(this.lblDescription);
            this.grpSessionDetails.Controls.Add(this.txtDescription);
            this.grpSessionDetails.Controls.Add(this.lblSignatureType);
            this.grpSessionDetails.Controls.Add(this.cboSignatureType);
            this.grpSessionDetails.Controls.Add(this.lblDaysToSign);
            this.grpSessionDetails.Controls.Add(this.ntxtDaysToSign);
            this.grpSessionDetails.Controls.Add(this.lblSignaturePadType);
            this.grpSessionDetails.Controls.Add(this.cboSignaturePadType);
            this.grpSessionDetails.Controls.Add(this.lblSignatureSequence);
            this.grpSessionDetails.Controls.Add(this.nudSequence);
            this.grpSessionDetails.Controls.Add(this.cboJobRole);
            this.grpSessionDetails.Controls.Add(this.lblSpecificUser);
            this.grpSessionDetails.Controls.Add(this.cboSpecificUser);
            this.grpSessionDetails.Controls.Add(this.lblActive);
            this.grpSessionDetails.Controls.Add(this.lblJobRole);
            this.grpSessionDetails.Controls.Add(this.lblSigneeType);
            this.grpSessionDetails.Controls.Add(this.chkActive);
            this.grpSessionDetails.Controls.Add(this.cboSigneeType);
            this.grpSessionDetails.FixedHeight = 0;
            this.grpSessionDetails.FixedWidth = 0;
            this.grpSessionDetails.HeightFactor = 1D;
            this.grpSessionDetails.Location = new System.Drawing.Point(11, 3);
            this.grpSessionDetails.Name = "grpSessionDetails";
            this.grpSessionDetails.Required = false;
            this.grpSessionDetails.Size = new System.Drawing.Size(744, 165);
            this.grpSessionDetails.TabIndex = 0;
            this.grpSessionDetails.TabStop = false;
            this.grpSessionDetails.Text = "Properties:";
            this.grpSessionDetails.WidthFactor = 1D;
            // 
            // lblReq
            // 
            this.lblReq.AssociatedLabel = null;
            this.lblReq.AutoSize = true;
            this.lblReq.IsDataLabel = false;
            this.lblReq.Location = new System.Drawing.Point(372, 113);
            this.lblReq.Name = "lblReq";
            this.lblReq.Required = false;
            this.lblReq.Size = new System.Drawing.Size(53, 13);
            this.lblReq.TabIndex = 84;
            this.lblReq.Text = "Required:";
            this.lblReq.Visible = false;
            // 
            // chkRequired
            // 
            this.chkRequired.AssociatedLabel = this.lblReq;
            this.chkRequired.AutoSize = true;
            this.chkRequired.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkRequired.Checked = true;
            this.chkRequired.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRequired.IsDirty = false;
            this.chkRequired.Location = new System.Drawing.Point(499, 112);
            this.chkRequired.Name = "chkRequired";
            this.chkRequired.Required = true;
            this.chkRequired.Size = new System.Drawing.Size(15, 14);
            this.chkRequired.TabIndex = 8;
            this.chkRequired.UseVisualStyleBackColor = true;
            this.chkRequired.Visible = false;
            // 
            // lblDescription
            // 
            this.lblDescription.AssociatedLabel = null;
            this.lblDescription.AutoSize = true;
            this.lblDescription.IsDataLabel = false;
            this.lblDescription.Location = new System.Drawing.Point(33, 20);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Required = false;
            this.lblDescription.Size = new System.Drawing.Size(63, 13);
            this.lblDescription.TabIndex = 82;
            this.lblDescription.Text = "Description:";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.AssociatedLabel = this.lblDescription;
            this.txtDescription.HiddenText = "";
            this.txtDescription.IsDirty = false;
            this.txtDescription.Location = new System.Drawing.Point(189, 18);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Required = false;
            this.txtDescription.ShowCutCopyPasteContextMenu = false;
            this.txtDescription.Size = new System.Drawing.Size(149, 19);
            this.txtDescription.TabIndex = 1;
            this.txtDescription.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.SingleLine;
            this.txtDescription.UnderlineYOffset = 0;
            // 
            // lblSignatureType
            // 
            this.lblSignatureType.AssociatedLabel = null;
            this.lblSignatureType.AutoSize = true;
            this.lblSignatureType.IsDataLabel = false;
            this.lblSignatureType.Location = new System.Drawing.Point(372, 20);
            this.lblSignatureType.Name = "lblSignatureType";
            this.lblSignatureType.Required = false;
            this.lblSignatureType.Size = new System.Drawing.Size(82, 13);
            this.lblSignatureType.TabIndex = 81;
            this.lblSignatureType.Text = "Signature Type:";
            // 
            // cboSignatureType
            // 
            this.cboSignatureType.AssociatedLabel = this.lblSignatureType;
            this.cboSignatureType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSignatureType.FormattingEnabled = true;
            this.cboSignatureType.IsDirty = false;
            this.cboSignatureType.Location = new System.Drawing.Point(499, 17);
            this.cboSignatureType.Name = "cboSignatureType";
            this.cboSignatureType.Required = false;
            this.cboSignatureType.Size = new System.Drawing.Size(149, 21);
            this.cboSignatureType.TabIndex = 5;
            this.cboSignatureType.SelectedIndexChanged += new System.EventHandler(this.cboSignatureType_SelectedIndexChanged);
            // 
            // lblDaysToSign
            // 
            this.lblDaysToSign.AssociatedLabel = null;
            this.lblDaysToSign.AutoSize = true;
            this.lblDaysToSign.IsDataLabel = false;
            this.lblDaysToSign.Location = new System.Drawing.Point(372, 81);
            this.lblDaysToSign.Name = "lblDaysToSign";
            this.lblDaysToSign.Required = false;
            this.lblDaysToSign.Size = new System.Drawing.Size(74, 13);
            this.lblDaysToSign.TabIndex = 79;
            this.lblDaysToSign.Text = "Days To Sign:";
            this.lblDaysToSign.Click += new System.EventHandler(this.lblDaysToSign_Click);
            // 
            // ntxtDaysToSign
            // 
            this.ntxtDaysToSign.AllowNegative = false;
            this.ntxtDaysToSign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ntxtDaysToSign.AssociatedLabel = this.lblDaysToSign;
            this.ntxtDaysToSign.Cursor = System.Windows.Forms.Cursors.Default;
            this.ntxtDaysToSign.ForceDecimals = false;
            this.ntxtDaysToSign.HiddenText = "";
            this.ntxtDaysToSign.IsDirty = false;
            this.ntxtDaysToSign.Location = new System.Drawing.Point(499, 79);
            this.ntxtDaysToSign.MaxValue = 2147483647;
            this.ntxtDaysToSign.MinValue = 0;
            this.ntxtDaysToSign.Name = "ntxtDaysToSign";
            this.ntxtDaysToSign.NumberOfDecimalDigits = 2;
            this.ntxtDaysToSign.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Numeric;
            this.ntxtDaysToSign.Required = false;
            this.ntxtDaysToSign.ShowCutCopyPasteContextMenu = false;
            this.ntxtDaysToSign.Size = new System.Drawing.Size(86, 19);
            this.ntxtDaysToSign.TabIndex = 7;
            this.ntxtDaysToSign.UnderlineYOffset = 0;
            // 
            // lblSignaturePadType
            // 
            this.lblSignaturePadType.AssociatedLabel = null;
            this.lblSignaturePadType.AutoSize = true;
            this.lblSignaturePadType.IsDataLabel = false;
            this.lblSignaturePadType.Location = new System.Drawing.Point(372, 51);
            this.lblSignaturePadType.Name = "lblSignaturePadType";
            this.lblSignaturePadType.Required = false;
            this.lblSignaturePadType.Size = new System.Drawing.Size(104, 13);
            this.lblSignaturePadType.TabIndex = 77;
            this.lblSignaturePadType.Text = "Signature Pad Type:";
            // 
            // cboSignaturePadType
            // 
            this.cboSignaturePadType.AssociatedLabel = this.lblSignaturePadType;
            this.cboSignaturePadType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSignaturePadType.FormattingEnabled = true;
            this.cboSignaturePadType.IsDirty = false;
            this.cboSignaturePadType.Location = new System.Drawing.Point(499, 48);
            this.cboSignaturePadType.Name = "cboSignaturePadType";
            this.cboSignaturePadType.Required = false;
            this.cboSignaturePadType.Size = new System.Drawing.Size(149, 21);
            this.cboSignaturePadType.TabIndex = 6;
            // 
            // lblSignatureSequence
            // 
            this.lblSignatureSequence.AssociatedLabel = null;
            this.lblSignatureSequence.AutoSize = true;
            this.lblSignatureSequence.IsDataLabel = false;
            this.lblSignatureSequence.Location = new System.Drawing.Point(33, 139);
            this.lblSignatureSequence.Name = "lblSignatureSequence";
            this.lblSignatureSequence.Required = false;
            this.lblSignatureSequence.Size = new System.Drawing.Size(107, 13);
            this.lblSignatureSequence.TabIndex = 75;
            this.lblSignatureSequence.Text = "Signature Sequence:";
            // 
            // nudSequence
            // 
            this.nudSequence.AssociatedLabel = this.lblSignatureSequence;
            this.nudSequence.IsDirty = false;
            this.nudSequence.Location = new System.Drawing.Point(189, 137);
            this.nudSequence.Name = "nudSequence";
            this.nudSequence.Required = false;
            this.nudSequence.Size = new System.Drawing.Size(51, 20);
            this.nudSequence.TabIndex = 0;
            // 
            // cboJobRole
            // 
            this.cboJobRole.AssociatedLabel = this.lblJobRole;
            this.cboJobRole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboJobRole.FormattingEnabled = true;
            this.cboJobRole.IsDirty = false;
            this.cboJobRole.Location = new System.Drawing.Point(189, 76);
            this.cboJobRole.Name = "cboJobRole";
            this.cboJobRole.Required = true;
            this.cboJobRole.Size = new System.Drawing.Size(149, 21);
            this.cboJobRole.TabIndex = 3;
            // 
            // lblJobRole
            // 
            this.lblJobRole.AssociatedLabel = null;
            this.lblJobRole.IsDataLabel = false;
            this.lblJobRole.Location = new System.Drawing.Point(33, 79);
            this.lblJobRole.Name = "lblJobRole";
            this.lblJobRole.Required = false;
            this.lblJobRole.Size = new System.Drawing.Size(134, 18);
            this.lblJobRole.TabIndex = 67;
            this.lblJobRole.Text = "Job Role:";
            // 
            // lblSpecificUser
            // 
            this.lblSpecificUser.AssociatedLabel = null;
            this.lblSpecificUser.IsDataLabel = false;
            this.lblSpecificUser.Location = new System.Drawing.Point(33, 108);
            this.lblSpecificUser.Name = "lblSpecificUser";
            this.lblSpecificUser.Required = false;
            this.lblSpecificUser.Size = new System.Drawing.Size(100, 18);
            this.lblSpecificUser.TabIndex = 73;
            this.lblSpecificUser.Text = "Specific User:";
            // 
            // cboSpecificUser
            // 
            this.cboSpecificUser.AssociatedLabel = this.lblSpecificUser;
            this.cboSpecificUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSpecificUser.FormattingEnabled = true;
            this.cboSpecificUser.IsDirty = false;
            this.cboSpecificUser.Location = new System.Drawing.Point(189, 106);
            this.cboSpecificUser.Name = "cboSpecificUser";
            this.cboSpecificUser.Required = true;
            this.cboSpecificUser.Size = new System.Drawing.Size(149, 21);
            this.cboSpecificUser.TabIndex = 4;
            // 
            // lblActive
            // 
            this.lblActive.AssociatedLabel = null;
            this.lblActive.AutoSize = true;
            this.lblActive.IsDataLabel = false;
            this.lblActive.Location = new System.Drawing.Point(372, 142);
            this.lblActive.Name = "lblActive";
            this.lblActive.Required = false;
            this.lblActive.Size = new System.Drawing.Size(40, 13);
            this.lblActive.TabIndex = 68;
            this.lblActive.Text = "Active:";
            // 
            // lblSigneeType
            // 
            this.lblSigneeType.AssociatedLabel = null;
            this.lblSigneeType.IsDataLabel = false;
            this.lblSigneeType.Location = new System.Drawing.Point(33, 50);
            this.lblSigneeType.Name = "lblSigneeType";
            this.lblSigneeType.Required = false;
            this.lblSigneeType.Size = new System.Drawing.Size(100, 16);
            this.lblSigneeType.TabIndex = 65;
            this.lblSigneeType.Text = "Signee Type:";
            // 
            // chkActive
            // 
            this.chkActive.AssociatedLabel = this.lblActive;
            this.chkActive.AutoSize = true;
            this.chkActive.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkActive.Checked = true;
            this.chkActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActive.IsDirty = false;
            this.chkActive.Location = new System.Drawing.Point(499, 141);
            this.chkActive.Name = "chkActive";
            this.chkActive.Required = true;
            this.chkActive.Size = new System.Drawing.Size(15, 14);
            this.chkActive.TabIndex = 9;
            this.chkActive.UseVisualStyleBackColor = true;
            // 
            // cboSigneeType
            // 
            this.cboSigneeType.AssociatedLabel = this.lblSigneeType;
            this.cboSigneeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSigneeType.FormattingEnabled = true;
            this.cboSigneeType.IsDirty = false;
            this.cboSigneeType.Location = new System.Drawing.Point(189, 47);
            this.cboSigneeType.Name = "cboSigneeType";
            this.cboSigneeType.Required = true;
            this.cboSigneeType.Size = new System.Drawing.Size(149, 21);
            this.cboSigneeType.TabIndex = 2;
            this.cboSigneeType.SelectedIndexChanged += new System.EventHandler(this.cboSigneeType_SelectedIndexChanged);
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.AssociatedLabel = null;
            this.pnlNewEditDelete.BackColor = System.Drawing.Color.Transparent;
            this.pnlNewEditDelete.CanGrowHorizontally = true;
            this.pnlNewEditDelete.CanGrowVertically = false;
            this.pnlNewEditDelete.Controls.Add(this.btnEdit);
            this.pnlNewEditDelete.Controls.Add(this.btnNew);
            this.pnlNewEditDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNewEditDelete.FixedHeight = 0;
            this.pnlNewEditDelete.FixedWidth = 0;
            this.pnlNewEditDelete.HeightFactor = 1D;
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 234);
            this.pnlNewEditDelete.Name = "pnlNewEditDelete";
            this.pnlNewEditDelete.Required = false;
            this.pnlNewEditDelete.Size = new System.Drawing.Size(770, 38);
            this.pnlNewEditDelete.TabIndex = 12;
            this.pnlNewEditDelete.WidthFactor = 1D;
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.BackColor = System.Drawing.Color.Transparent;
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Edit;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(80, 6);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            this.btnNew.AssociatedLabel = null;
            this.btnNew.AssociatedMenuName = null;
            this.btnNew.BackColor = System.Drawing.Color.Transparent;
            this.btnNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Ins;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNew.Location = new System.Drawing.Point(0, 6);
            this.btnNew.Name = "btnNew";
            this.btnNew.Required = false;
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "&New";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // pnlGrid
            // 
            this.pnlGrid.AssociatedLabel = null;
            this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
            this.pnlGrid.CanGrowHorizontally = false;
            this.pnlGrid.CanGrowVertically = false;
            this.pnlGrid.Controls.Add(this.grdDetails);
            this.pnlGrid.Controls.Add(this.pnlTop);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.FixedHeight = 0;
            this.pnlGrid.FixedWidth = 0;
            this.pnlGrid.HeightFactor = 1D;
            this.pnlGrid.Location = new System.Drawing.Point(8, 8);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Required = false;
            this.pnlGrid.Size = new System.Drawing.Size(770, 226);
            this.pnlGrid.TabIndex = 31;
            this.pnlGrid.WidthFactor = 1D;
            // 
            // grdDetails
            // 
            this.grdDetails.AllowCellNavigation = false;
            this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDetails.DataRowTemplate = this.dataRow2;
            this.grdDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.FixedHeaderRows.Add(this.groupByRow3);
            this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow3);
            this.grdDetails.GridLineBackColor = System.Drawing.Color.White;
            this.grdDetails.GridLineColor = System.Drawing.Color.LightSteelBlue;
            this.grdDetails.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.grdDetails.Location = new System.Drawing.Point(0, 24);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.ReadOnly = true;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDetails.Size = new System.Drawing.Size(770, 202);
            this.grdDetails.TabIndex = 0;
            this.grdDetails.Title = "";
            this.grdDetails.TreeLineColor = System.Drawing.Color.Gray;
            this.grdDetails.UIStyle = Xceed.UI.UIStyle.MicrosoftOffice2000;
            // 
            // columnManagerRow3
            // 
            this.columnManagerRow3.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // pnlTop
            // 
            this.pnlTop.AssociatedLabel = null;
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.CanGrowHorizontally = true;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Controls.Add(this.lblObjectTypeDescription);
            this.pnlTop.Controls.Add(this.chkIncludeInactive);
            this.pnlTop.Controls.Add(this.txtBaseCompanyID);
            this.pnlTop.Controls.Add(this.txtBaseSiteID);
            this.pnlTop.Controls.Add(this.txtBaseUserID);
            this.pnlTop.Controls.Add(this.txtBasePatientID);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.FixedHeight = 0;
            this.pnlTop.FixedWidth = 0;
            this.pnlTop.HeightFactor = 1D;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Required = false;
            this.pnlTop.Size = new System.Drawing.Size(770, 24);
            this.pnlTop.TabIndex = 0;
            this.pnlTop.WidthFactor = 1D;
            // 
            // lblObjectTypeDescription
            // 
            this.lblObjectTypeDescription.AssociatedLabel = null;
            this.lblObjectTypeDescription.AutoSize = true;
            this.lblObjectTypeDescription.IsDataLabel = false;
            this.lblObjectTypeDescription.Location = new System.Drawing.Point(3, 5);
            this.lblObjectTypeDescription.Name = "lblObjectTypeDescription";
            this.lblObjectTypeDescription.Required = false;
            this.lblObjectTypeDescription.Size = new System.Drawing.Size(45, 13);
            this.lblObjectTypeDescription.TabIndex = 59;
            this.lblObjectTypeDescription.Text = "nLabel1";
            // 
            // chkIncludeInactive
            // 
            this.chkIncludeInactive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIncludeInactive.AssociatedLabel = null;
            this.chkIncludeInactive.IsDirty = false;
            this.chkIncludeInactive.Location = new System.Drawing.Point(603, 0);
            this.chkIncludeInactive.Name = "chkIncludeInactive";
            this.chkIncludeInactive.Required = false;
            this.chkIncludeInactive.Size = new System.Drawing.Size(164, 18);
            this.chkIncludeInactive.TabIndex = 2;
            this.chkIncludeInactive.Text = "Include Inactive";
            this.chkIncludeInactive.CheckedChanged += new System.EventHandler(this.chkIncludeInactive_CheckedChanged);
            // 
            // txtBaseCompanyID
            // 
            this.txtBaseCompanyID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBaseCompanyID.Location = new System.Drawing.Point(250, 27);
            this.txtBaseCompanyID.Name = "txtBaseCompanyID";
            this.txtBaseCompanyID.Size = new System.Drawing.Size(17, 20);
            this.txtBaseCompanyID.TabIndex = 58;
            // 
            // txtBaseSiteID
            // 
            this.txtBaseSiteID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBaseSiteID.Location = new System.Drawing.Point(270, 27);
            this.txtBaseSiteID.Name = "txtBaseSiteID";
            this.txtBaseSiteID.Size = new System.Drawing.Size(17, 20);
            this.txtBaseSiteID.TabIndex = 57;
            // 
            // txtBaseUserID
            // 
            this.txtBaseUserID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBaseUserID.Location = new System.Drawing.Point(289, 27);
            this.txtBaseUserID.Name = "txtBaseUserID";
            this.txtBaseUserID.Size = new System.Drawing.Size(17, 20);
            this.txtBaseUserID.TabIndex = 56;
            // 
            // txtBasePatientID
            // 
            this.txtBasePatientID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBasePatientID.Location = new System.Drawing.Point(308, 27);
            this.txtBasePatientID.Name = "txtBasePatientID";
            this.txtBasePatientID.Size = new System.Drawing.Size(17, 20);
            this.txtBasePatientID.TabIndex = 55;
            // 
            // SignatureDetailSetup
            // 
            this.Name = "SignatureDetailSetup";
            this.pnlMain.ResumeLayout(false);
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.grpSessionDetails.ResumeLayout(false);
            this.grpSessionDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSequence)).EndInit();
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Wired to the Days To Sign label by the designer but does nothing.
        /// </summary>
        private void lblDaysToSign_Click(object sender, EventArgs e)
        {

        }

        #region Menu and Button Events

        /// <summary>
        /// Event handlers are where the call chain ends, so every error is shown to the user. The
        /// helper methods rethrow theirs.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnCancel_Click";

            try
            {
                // In View mode the button is captioned Close and shuts the window. In New or Edit
                // mode it discards the pending entry instead.
                if (currentMode == FormModes.View)
                {
                    ParentForm.Close();
                }
                else
                {
                    // The lock is set before the reload so the combo change events raised by
                    // rebinding cannot clear fields.
                    editLock = true;
                    CancelAddorEdit();
                    // CancelAddorEdit has already set View mode. These calls then reapply the View
                    // state, including the permission-based button states.
                    setFormState();
                    SetButtonState();
                    // Clears the colours of the description, signature type, days and pad type
                    // labels.
                    resetLabels();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                // Handlers are the top of the call chain, so errors are shown to the user here
                // instead of being rethrown.
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); Tortara.Framework.Common.Error.Show(n);
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Starts a new entry and numbers it one above the highest sequence in use.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnNew_Click";

            try
            {
                newRow();
                // The next sequence number is taken from the full list, inactive rows included, so
                // a new entry never reuses the number of a deactivated one. For example, active 1
                // and 2 with an inactive 5 give 6. The value is written to the control and to the
                // bound object because the new row is already current.
                nudSequence.Value = GetMaxSequence(_signatureDetailCollectionAll) + 1;
                ((SignatureDetail)bs.Current).sequenceNumber = GetMaxSequence(_signatureDetailCollectionAll) + 1;
                // The lock is lifted only after the new row and its defaults are in place, so
                // later combo changes count as user edits.
                editLock = false;
                // Runs again now that the entry is set up, with signeeTypeMode still holding
                // whatever value it had before.
                SetButtonState();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); Tortara.Framework.Common.Error.Show(n);
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Shared by the Edit button and by double-clicks on grid cells.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnEdit_Click";

            try
            {
                // Permission is checked again here, not just through the button's Enabled state,
                // because a double-click on a grid cell also calls this handler.
                if (((App)(MainSDIForm.appObject)).SecurityAccessCollection.HasEditPermission((short)1, SecurityObjectID))
                {
                    currentMode = FormModes.Edit;
                    // The signee type of the selected record is copied into signeeTypeMode before
                    // SetButtonState, so the role and user combos open enabled to match that
                    // record rather than the last one edited.
                    signeeTypeMode = (int)cboSigneeType.SelectedValue;
                    editLock = false;
                    setFormState();
                    SetButtonState();
                    // Records the position after the mode switch, so ResetPosition can return to
                    // this row after a save.
                    EditRow();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); Tortara.Framework.Common.Error.Show(n);
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Runs on every selection change, including those caused by binding. It acts only when
        /// editLock is false.
        /// </summary>
        private void cboSigneeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "cboSigneeType_SelectedIndexChanged";

            try
            {
                // editLock is true while loading, viewing and after save or cancel, so selection
                // changes caused by binding or grid navigation never clear the role or user stored
                // on a record. A DBNull selection is skipped so the int cast below cannot fail on
                // an empty item.
                if (!editLock && cboSigneeType.SelectedValue != DBNull.Value)
                {
                    // SetButtonState branches on signeeTypeMode, so it must be updated first.
                    // Changing the signee type then clears both the job role and the specific
                    // user, on the record and on the combos, because each type uses at most one of
                    // them.
                    signeeTypeMode = (int)cboSigneeType.SelectedValue;
                    SetButtonState();
                    ((SignatureDetail)bs.Current).specificUserId = 0;
                    ((SignatureDetail)bs.Current).securityJobRoleId = 0;
                    // Setting SelectedValue to 0 moves each combo to the item with value 0, in
                    // step with the zeroed fields on the record.
                    cboSpecificUser.SelectedValue = 0;
                    cboJobRole.SelectedValue = 0;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); Tortara.Framework.Common.Error.Show(n);
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Follows the same pattern as the signee type handler. The new value is recorded, the
        /// controls are refreshed, and the pad type is reset on the record and in its combo.
        /// </summary>
        private void cboSignatureType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "cboSignatureType_SelectedIndexChanged";

            try
            {
                // Same guard as the signee type. A user-made change of signature type also clears
                // the pad type, which only applies to type 3.
                if (!editLock)
                {
                    signatureTypeMode = (int)cboSignatureType.SelectedValue;
                    SetButtonState();
                    ((SignatureDetail)bs.Current).signaturePadTypeId = 0;
                    cboSignaturePadType.SelectedValue = 0;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); Tortara.Framework.Common.Error.Show(n);
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Does nothing visible beyond the validation marks if SaveData returns false. The form
        /// then stays in New or Edit mode with editLock still false.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnSave_Click";

            try
            {
                if (SaveData())
                {
                    // View mode is set before the reload, so the rebinding and control state match
                    // a finished save.
                    currentMode = FormModes.View;
                     
                    // After a save the data is fetched again and rebound, with the lock set first
                    // (as Cancel does) so the combo change events raised by rebinding cannot clear
                    // fields. ResetPosition then reselects the row at the position captured when
                    // New or Edit began.
                    editLock = true;
                    RetrieveData(sigObject.object_id, chkIncludeInactive.Checked);
                    BindControls();
                    setFormState();
                    SetButtonState();
                    // Runs last, after the rebind, because the new BindingSource starts at
                    // position 0.
                    ResetPosition();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); Tortara.Framework.Common.Error.Show(n);
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Reloads the grid with or without inactive entries and rebinds. SetButtonState disables
        /// this box in New mode, so it is normally used from View.
        /// </summary>
        private void chkIncludeInactive_CheckedChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "chkIncludeInactive_CheckChanged";

            try
            {
                // The grid list follows the checkbox, while the full list used for sequence
                // numbers is fetched with inactive rows either way.
                if (chkIncludeInactive.Checked)
                {
                    RetrieveData(sigObject.object_id, true);
                }
                else
                {
                    RetrieveData(sigObject.object_id, false); 
                }

                // Rebinding builds a new BindingSource, so the selection returns to the first row.
                BindControls();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); Tortara.Framework.Common.Error.Show(n);
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion
        
        /// <summary>
        /// Returns four field labels to the default colour. Setting ForeColor to Color.Empty makes
        /// each label take its parent's colour again.
        /// </summary>
        private void resetLabels()

        {
            string METHOD_NAME = "resetLabels";
            try
            {
                lblDescription.ForeColor = Color.Empty;
                lblSignatureType.ForeColor = Color.Empty;
                lblDaysToSign.ForeColor = Color.Empty;
                lblSignaturePadType.ForeColor = Color.Empty;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException n)
            {
                n.CallStack.Push(CLASS_NAME, METHOD_NAME); throw n;
            }
            catch (Microsoft.Data.SqlClient.SqlException s)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
    }
    #endregion
}
