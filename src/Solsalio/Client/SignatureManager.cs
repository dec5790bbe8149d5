/*
 * Lists the digital signature rules of one signable entity in a grid and lets the user add, edit,
 * reorder, cancel, remove or void them in memory, then sends the whole list to the signing service
 * on save. Display receives the entity, and InitForm loads the signatures through the service
 * wrapper, builds the grid columns, fills the pickers and calls RefreshAll. RefreshAll filters,
 * rebuilds the grid, settles the current row, selects it and binds the detail fields, and most
 * list-changing actions end by calling it. The shared state is _signatures, _filteredSignatures,
 * _currentSignature, currentMode, _dirty and _isLoading; _isLoading silences the event handlers
 * while controls are filled from code. ValidateDetails and ValidateSignature both run before an
 * entered row reaches the list.
 */
using System;
using System.Threading.Tasks;
using Xceed.Grid;
using System.Windows.Forms;
using Drawing = System.Drawing;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Janus.Windows.EditControls;
using Xceed.Grid.Editors;
using Xceed.Grid.DataTaggedControls;
using Xceed.Grid.DataCards;
using Xceed.Grid.Popups;
using Solsalio.Integration.Forms;
using Solsalio.Controls;
using Tortara.Framework.Controls;
using ExtAPI;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using Xceed.Utils.Data;
using Xceed.Utils.Data.Filter;
using Xceed.Grid.Collections;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    /// <summary>
    /// One form instance works on one entity. Display must run before any button or grid handler,
    /// because those handlers read _entity, _signatures and _currentSignature, which start empty or
    /// null.
    /// </summary>
    public class SignatureManager : MethCenteredSDIChildDoc, ISolsalioForm
    {
        //Do not change the Class_Name value, it is used by our error handling.
        string CLASS_NAME = "SignatureManager";
        /// <summary>
        /// Holds Default, Edit or New. SetFormState enables buttons and locks or unlocks the detail
        /// panel by this value, and btnSave_Click and btnCancel_Click branch on it, so set it
        /// before calling either refresh path.
        /// </summary>
        private FormModes currentMode;
        /// <summary>
        /// Holds the full list from the service, voided and cancelled rows included. Edits,
        /// reorders, cancels and new rows are applied here, and SaveAll attaches this list to the
        /// entity.
        /// </summary>
        private List<DigitalSignature> _signatures = new List<DigitalSignature>();
        /// <summary>
        /// Holds the rows shown in the grid, in grid row order, rebuilt by FilterData on every
        /// refresh. SetCurrentSignature and RefreshGrid map grid rows to it by GIdentifier or by
        /// index.
        /// </summary>
        private List<DigitalSignature> _filteredSignatures = new List<DigitalSignature>();
        /// <summary>
        /// The object whose signatures are managed. It is passed to the service on load and on
        /// save, and its KeyId is stamped on each new row.
        /// </summary>
        private SignableEntity _entity;
        /// <summary>
        /// The row shown in the detail panel, or null when no row is visible. The enabled state of
        /// Edit, Cancel Signature, Void and the sequence buttons depends on it.
        /// </summary>
        private DigitalSignature _currentSignature;
        /// <summary>
        /// Set while controls are filled from code. The grid, combo and check box handlers do
        /// nothing while it is true, which keeps rebinding from being read as user input.
        /// </summary>
        private bool _isLoading;
        /// <summary>
        /// Set by every in-memory change. It decides whether Save is enabled, whether Cancel
        /// prompts before closing and whether SaveAll attaches the edited list.
        /// </summary>
        private bool _dirty;
        /// <summary>
        /// Decided once in InitForm. It controls the Sequence grid column, the Up and Down buttons
        /// and the sequence label.
        /// </summary>
        private bool _useSequence;
        /// <summary>
        /// Stays false when the service returned no signatures. That disables New and both include
        /// check boxes and shows the not-signable message.
        /// </summary>
        private bool _isSignable;

        protected NPanel pnlEnterCancel;
        protected NLabel lblRequired;
        protected NButton btnSave;
        protected NNicePanel pnlDetails;
        protected NPanel pnlNewEditDelete;
        protected NButton btnEdit;
        protected NButton btnNew;
        protected NPanel pnlGrid;
        protected NGrid grdDetails;
        protected Xceed.Grid.DataRow dataRow2;
        protected Xceed.Grid.ColumnManagerRow columnManagerRow3;
        protected NPanel pnlTop;
        protected System.Windows.Forms.TextBox txtBaseCompanyID;
        protected System.Windows.Forms.TextBox txtBaseSiteID;
        protected System.Windows.Forms.TextBox txtBaseUserID;
        protected System.Windows.Forms.TextBox txtBasePatientID;
        private System.ComponentModel.IContainer components;
        private NGroupBox grpSessionDetails;
        private NLabel nLabel1;
        private NJanusCalendar dteDueDate;
        private NLabel lblDescription;
        private NSimpleTextBox txtDescription;
        private NLabel lblSignatureType;
        private NStandardCombo cboSignatureType;
        private NLabel lblSignaturePadType;
        private NStandardCombo cboSignaturePadType;
        private NStandardCombo cboJobRole;
        private NLabel lblJobRole;
        private NStandardCombo cboSpecificUser;
        private NLabel lblSigneeType;
        private NStandardCombo cboSigneeType;
        private NLabel lblSpecificUser;
        private NButton btnUp;
        private NLabel lblSequence;
        private NButton btnDown;
        private NButton btnCancelSignature;
        private NButton btnVoid;
        private NCheckBox chkShowVoid;
        private NCheckBox chkShowCancelled;
        protected NButton btnCancel;

        /// <summary>
        /// The constructor only builds the controls. No data is loaded until Display is called.
        /// </summary>
        public SignatureManager()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #region ICTScreen
        public override void RefreshScreen()
        {
        }

        /// <summary>
        /// The entry point for the form. Errors from InitForm arrive wrapped as TortaraException
        /// and are shown here rather than passed on to the caller, so Display itself does not
        /// throw.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            //Do not change the Method_Name value, it is used by our error handling.
            string Method_Name = "Display";
            try
            {
                // Set before anything else so that combo and grid events raised while InitForm
                // fills controls do nothing.
                _isLoading = true;
                // The first argument must be the SignableEntity whose signatures are managed here,
                // otherwise the cast throws and the error is shown.
                _entity = (SignableEntity)arguments[0];

                InitForm();
                _isLoading = false;

                // RefreshControls runs again after _isLoading is cleared, because the call made
                // during InitForm was skipped while loading.
                if (_filteredSignatures.Count > 0)
                {
                    RefreshControls();
                }

            }
            catch (TortaraException nex)
            {
                // Adds this class and method to the exception's call stack before showing it, so
                // the report lists each method the error passed through.
                nex.CallStack.Push(CLASS_NAME, Method_Name);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                // Database errors are wrapped in a TortaraException with an empty message, so
                // Error.Show always receives the framework's own exception type.
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, Method_Name, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, Method_Name, ex));
            }
        }

        /// <summary>
        /// Fetches the signatures for _entity from the signing service. It returns 0 whether or not
        /// the call succeeded; errors are shown here and not rethrown, so InitForm carries on with
        /// whatever list it has.
        /// </summary>
        protected async Task<int> LoadData()
        {
            string methodName = "LoadData";
            try
            {
                // The whole list is replaced. If the call throws, the assignment does not happen
                // and the earlier list stays.
                _signatures = await DigitalSigningServiceWrapper.GetSignaturesByObject(MainSDIForm.Server, _entity);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }

            return 0;
        }

        /// <summary>
        /// Runs once from Display: it loads, decides sequence mode, adds the grid columns, fills
        /// the pickers, filters, picks the first visible row and refreshes. Exceptions are wrapped
        /// and rethrown for Display to show.
        /// </summary>
        private void InitForm()
        {
            //Do not change the Method_Name value, it is used by our error handling.
            string Method_Name = "InitForm";
            try
            {
                // Starting in Default mode makes SetFormState lock the detail panel and enable the
                // grid.
                currentMode = FormModes.Default;
                // LoadData is awaited on a thread-pool task and this thread blocks until it
                // finishes, so every step below sees the loaded list. LoadData shows its own
                // errors and swallows them, so after a failed load _signatures keeps its previous
                // value, an empty list on first display.
                Task.Run(() => { return LoadData(); }).Wait();

                if (_signatures.Count > 0)
                {
                    // The first signature's SequenceTypeId decides sequence mode for the whole
                    // screen. This must run before InitGrid, because the "Sequence" column is
                    // added only when _useSequence is already true. _isSignable is true only when
                    // at least one signature came back; with none, SetFormState disables New and
                    // the include check boxes.
                    _useSequence = _signatures.First().SequenceTypeId == 1 ? true : false;
                    _isSignable = true;
                }

                // The columns must exist before BindGrid, called from RefreshAll, writes cells by
                // column name.
                InitGrid();
                // The pickers are filled before BindControls sets their SelectedValue, so a stored
                // id can find its item.
                LoadListsAndCombos();
                // FilterData runs here only so a first visible row can be picked; RefreshAll
                // filters again with the same result.
                FilterData();

                if (_filteredSignatures.Count > 0)
                {
                    // While both include boxes are unchecked, this is the lowest-sequence row that
                    // is neither voided nor cancelled, because of the sort in FilterData.
                    _currentSignature = _filteredSignatures[0];
                }

                // RefreshAll clears _isLoading when it finishes, and Display clears it again right
                // after InitForm returns.
                RefreshAll();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, Method_Name);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, Method_Name, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, Method_Name, ex);
            }
        }

        /// <summary>
        /// The column names added here are the keys BindGrid uses to write cells. The Sequence
        /// column exists only in sequence mode, which is why BindGrid checks _useSequence before
        /// writing it.
        /// </summary>
        private void InitGrid()
        {
            //Do not change the Method_Name value, it is used by our error handling.
            string Method_Name = "InitGrid";
            try
            {
                // Sorting from the header is turned off so the grid keeps FilterData's order.
                // RefreshGrid depends on that order when it picks a grid row by the row's index in
                // _filteredSignatures.
                grdDetails.FixedHeaderRows[0].AllowSort = false;                
                grdDetails.Columns.Add(new Xceed.Grid.Column("Signee Description", typeof(string)));

                if (_useSequence)
                {
                    grdDetails.Columns.Add(new Xceed.Grid.Column("Sequence", typeof(int)));
                }

                // The Boolean columns show the flags as stored. The date columns are filled only
                // when BindGrid finds a non-default date.
                grdDetails.Columns.Add(new Xceed.Grid.Column("Due", typeof(DateTime)));
                grdDetails.Columns.Add(new Xceed.Grid.Column("Signed", typeof(bool)));
                grdDetails.Columns.Add(new Xceed.Grid.Column("Signed Date", typeof(DateTime)));
                grdDetails.Columns.Add(new Xceed.Grid.Column("Signed By", typeof(string)));
                grdDetails.Columns.Add(new Xceed.Grid.Column("Cancelled", typeof(bool)));
                grdDetails.Columns.Add(new Xceed.Grid.Column("Cancelled Date", typeof(DateTime)));
                grdDetails.Columns.Add(new Xceed.Grid.Column("Cancelled By", typeof(string)));
                grdDetails.Columns.Add(new Xceed.Grid.Column("Void", typeof(bool)));

                // The hidden Guid column links each grid row to its DigitalSignature.
                // SetCurrentSignature reads it back to find the selected row.
                Xceed.Grid.Column reference = new Xceed.Grid.Column("gIdentifier", typeof(System.Guid));
                reference.Visible = false;
                grdDetails.Columns.Add(reference);                
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, Method_Name);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, Method_Name, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, Method_Name, ex);
            }
        }

        /// <summary>
        /// Rebuilds every grid row from _filteredSignatures in list order, so grid row i shows
        /// _filteredSignatures[i]. With an empty list the grid is left with no rows.
        /// </summary>
        private void BindGrid()
        {
            string methodName = "BindGrid";

            try
            {
                // Selection and rows are both cleared so the grid is rebuilt from nothing on each
                // refresh.
                if (grdDetails.DataRows != null)
                {
                    grdDetails.SelectedRows.Clear();
                    grdDetails.DataRows.Clear();
                }

                if (_filteredSignatures.Count > 0)
                {
                    foreach (var sig in _filteredSignatures)
                    {
                        // Each row is filled cell by cell and committed with EndEdit once all its
                        // cells are set.
                        DataRow row = grdDetails.DataRows.AddNew();
                        row.Cells["Signee Description"].Value = sig.SigneeDescription;

                        if (_useSequence)
                        {
                            row.Cells["Sequence"].Value = sig.SequenceNumber;
                        }

                        // The due date is written without the default-date test that the signed
                        // and cancelled dates get.
                        row.Cells["Due"].Value = sig.DueDate;
                        row.Cells["Signed"].Value = sig.Signed;
                        row.Cells["Cancelled"].Value = sig.Cancelled;

                        // A default DateTime means no date, so those cells are left empty rather
                        // than showing the minimum date.
                        if (sig.SignedDate != default(DateTime))
                        {
                            row.Cells["Signed Date"].Value = sig.SignedDate;
                        }
                        
                        // The "Signed By" cell shows SignedById as it stands.
                        if (sig.SignedById != null)
                        {
                            row.Cells["Signed By"].Value = sig.SignedById;
                        }

                        if (sig.CancelledDate != default(DateTime))
                        {
                            row.Cells["Cancelled Date"].Value = sig.CancelledDate;
                        }
                        
                        if (sig.CancelledByDisplayId != null)
                        {
                            row.Cells["Cancelled By"].Value = sig.CancelledByDisplayId;
                        }

                        row.Cells["Void"].Value = sig.Void;
                        row.Cells["gIdentifier"].Value = sig.GIdentifier;
                        row.EndEdit();
                    }
                }

                grdDetails.Refresh();
                Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(grdDetails, "Signee Description");
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Fills the five pickers. The signee type list depends on the entity's object type; the
        /// other four come from code tables through the shared CodeTable object.
        /// </summary>
        private void LoadListsAndCombos()
        {
            string methodName = "LoadListsAndCombos";
            try
            {
                CodeTable dt = MainSDIForm.appObject.CodeTables;

                // Clinical orders and lab results take their signee types from code table 141.
                // Other objects read the signee type table with id 7 left out.
                if (_entity.SignatureObjectType == SignatureObjectTypes.ClinicalOrder || _entity.SignatureObjectType == SignatureObjectTypes.LabResult)
                {
                    dt.BindComboBox(new CodeTableItemCollection(), cboSigneeType, 141, true, false);
                }
                else
                {
                    CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "common_signature_signee_types_t", cboSigneeType, "id <> 7");
                }

                // Each BindComboBox call takes a fresh empty CodeTableItemCollection, a picker and
                // a code table number.
                dt.BindComboBox(new CodeTableItemCollection(), cboJobRole, 109, true, false);
                dt.BindComboBox(new CodeTableItemCollection(), cboSpecificUser, 62, true, false);
                dt.BindComboBox(new CodeTableItemCollection(), cboSignatureType, 150, true, false);
                dt.BindComboBox(new CodeTableItemCollection(), cboSignaturePadType, 149, true, false);

            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Copies _currentSignature into the detail fields, then updates which pickers are visible.
        /// With no current row it does nothing, so the fields keep their last values.
        /// </summary>
        private void BindControls()
        {
            string methodName = "BindControls";

            try
            {
                if (_currentSignature != null)
                {
                    txtDescription.Text = _currentSignature.SigneeDescription ?? "";                   

                    // A zero id means the value is not set, so the combo keeps its current
                    // selection.
                    if (_currentSignature.SigneeTypeId != 0)
                    {
                        cboSigneeType.SelectedValue = _currentSignature.SigneeTypeId;
                    }

                    // SignatureTypeId is assigned without the zero test that the other ids get.
                    cboSignatureType.SelectedValue = _currentSignature.SignatureTypeId;

                    if (_currentSignature.SecurityJobRoleId != 0)
                    {
                        cboJobRole.SelectedValue = _currentSignature.SecurityJobRoleId;
                    }

                    if (_currentSignature.SpecificUserId != 0)
                    {
                        cboSpecificUser.SelectedValue = _currentSignature.SpecificUserId;
                    }

                    // The date goes through text, and Convert.ToDateTime reads it back on save, so
                    // both directions use the current culture's format.
                    dteDueDate.Text = _currentSignature.DueDate.ToString();
                    
                    if (_currentSignature.SignaturePadTypeID != 0)
                    {
                        cboSignaturePadType.SelectedValue = _currentSignature.SignaturePadTypeID;
                    }

                    // While _isLoading is true this returns at once, and visibility is left to the
                    // caller; RefreshAll calls SetFormState itself afterwards.
                    RefreshControls();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Shows or hides the role, user and pad pickers from the current combo values, then calls
        /// SetFormState. It casts SelectedValue straight to int, so each combo must hold an int
        /// value when this runs.
        /// </summary>
        private void RefreshControls()
        {
            // Visibility is not touched while loading. RefreshAll and BindControls call this again
            // once the values are in place.
            if (!_isLoading)
            {
                // Signee type 3 shows the job role picker. Types 5 and 7 share the user combo
                // under different labels.
                if ((int)cboSigneeType.SelectedValue == 3)
                {
                    cboJobRole.Visible = true;
                    lblJobRole.Visible = true;
                }
                else
                {
                    cboJobRole.Visible = false;
                    lblJobRole.Visible = false;
                }

                if ((int)cboSigneeType.SelectedValue == 5)
                {
                    lblSpecificUser.Text = "Specific User:";
                    cboSpecificUser.Visible = true;
                    lblSpecificUser.Visible = true;                    
                }
                else if ((int)cboSigneeType.SelectedValue == 7)
                {
                    lblSpecificUser.Text = "Default:";
                    cboSpecificUser.Visible = true;
                    lblSpecificUser.Visible = true;
                }
                else
                {
                    cboSpecificUser.Visible = false;
                    lblSpecificUser.Visible = false;
                }

                // The pad type picker is shown only for signature type 3.
                if ((int)cboSignatureType.SelectedValue == 3)
                {
                    cboSignaturePadType.Visible = true;
                    lblSignaturePadType.Visible = true;
                }
                else
                {
                    cboSignaturePadType.Visible = false;
                    lblSignaturePadType.Visible = false;
                }

                SetFormState();
            }
        }

        /// <summary>
        /// Sets button states, captions and panel locking for currentMode. Edit and New lock the
        /// grid and unlock the details; Default does the reverse and works out which row actions
        /// the current row allows.
        /// </summary>
        private void SetFormState()
        {
            //Do not change the Method_Name value, it is used by our error handling.
            String Method_Name = "setFormState";
            try
            {
                // The captions are reset on every call, and Default mode may then change them to
                // "Save and Close" or "Close".
                btnCancel.Text = "Cancel";
                btnSave.Text = "Save";

                switch (currentMode)
                {
                    // In Edit mode the grid is locked, so the selected row cannot change under the
                    // edit until Save or Cancel returns to Default.
                    case FormModes.Edit:
                        grdDetails.Enabled = false;
                        CommonMethods.LockControls(pnlDetails, false);
                        btnVoid.Enabled = false;
                        btnCancelSignature.Enabled = false;
                        btnNew.Enabled = false;
                        btnSave.Enabled = true;
                        break;
                    // New mode turns off Edit and the row actions; btnNew keeps whatever state it
                    // had.
                    case FormModes.New:
                        grdDetails.Enabled = false;
                        CommonMethods.LockControls(pnlDetails, false);
                        btnEdit.Enabled = false;
                        btnSave.Enabled = true;
                        btnVoid.Enabled = false;
                        btnCancelSignature.Enabled = false;
                        break;
                    case FormModes.Default:
                        grdDetails.Enabled = true;
                        CommonMethods.LockControls(pnlDetails, true);
                        // In Default mode the Save button saves every change and closes the form.
                        btnSave.Text = "Save and Close";
                        UpdateSequenceControls();
                        btnNew.Enabled = true;

                        if (!_isSignable)
                        {
                            btnNew.Enabled = false;
                            lblRequired.Visible = true;
                            lblRequired.Text = "This object type has not been setup for signing. Only signable objects can have signatures modified.";
                            chkShowCancelled.Enabled = false;
                            chkShowVoid.Enabled = false;
                        }

                        // With no pending change the Cancel caption becomes Close, because
                        // btnCancel_Click then closes without asking.
                        if (_dirty)
                        {
                            btnSave.Enabled = true;
                        }
                        else
                        {
                            btnSave.Enabled = false;
                            btnCancel.Text = "Close";
                        }

                        if (_currentSignature != null)
                        {
                            // Signed or cancelled rows cannot be edited or cancelled again.
                            if (_currentSignature.Cancelled || _currentSignature.Signed)
                            {
                                btnEdit.Enabled = false;
                                btnCancelSignature.Enabled = false;
                            }
                            else
                            {
                                btnEdit.Enabled = true;
                                btnCancel.Enabled = true;

                                if (_currentSignature.SignatureId != 0)
                                {
                                    btnCancelSignature.Enabled = true;
                                    btnCancelSignature.Text = "Cancel Signature";
                                }
                                else
                                {
                                    btnCancelSignature.Text = "Remove";
                                }
                            }

                            // Void is offered when any signature in the full list, hidden rows
                            // included, is signed and not yet voided.
                            if (_signatures.Any(r => r.Signed && !r.Void))
                            {

                                btnVoid.Enabled = true;
                            }
                            else
                            {
                                btnVoid.Enabled = false;
                            }
                        }
                        else
                        {
                            btnEdit.Enabled = false;
                            btnCancelSignature.Enabled = false;
                            btnCancel.Enabled = true;
                            btnVoid.Enabled = false;
                        }
                        break;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, Method_Name);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, Method_Name, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, Method_Name, ex);
            }
        }

        /// <summary>
        /// Shows the Up and Down buttons only in sequence mode with more than one visible row, and
        /// enables each from the current row's place among the visible sequences.
        /// </summary>
        private void UpdateSequenceControls()
        {
            string methodName = "UpdateSequenceControls";
            try
            {
                if (_useSequence)
                {
                    // A single visible row has nothing to swap with, so the buttons are hidden.
                    if (_filteredSignatures.Count > 1)
                    {
                        btnUp.Visible = true;
                        btnDown.Visible = true;
                        lblSequence.Visible = true;
                    }
                    else
                    {
                        btnUp.Visible = false;
                        btnDown.Visible = false;
                        lblSequence.Visible = false;
                    }

                    if (_currentSignature != null)
                    {
                        // 1000 is only a starting bound for the minimum scan, so a sequence of
                        // 1000 or more would never lower minSequence.
                        int minSequence = 1000;
                        // maxSequence starts at 0, so any positive sequence raises it. For
                        // example, with visible sequences 1, 3 and 5, the row at 5 cannot move
                        // down but the row at 3 can.
                        int maxSequence = 0;

                        foreach (var sig in _filteredSignatures)
                        {
                            if (sig.SequenceNumber < minSequence)
                            {
                                minSequence = sig.SequenceNumber;
                            }

                            if (sig.SequenceNumber > maxSequence)
                            {
                                maxSequence = sig.SequenceNumber;
                            }
                        }

                        // Up is enabled only when the nearest lower-sequenced visible row is still
                        // open and so is the current row. For example, with sequences 2, 4 and 7
                        // and the current row at 7, previousSig ends up as the row at 4.
                        if (_currentSignature.SequenceNumber != minSequence)
                        {
                            int sequence = minSequence;
                            // previousSig starts as the minimum-sequence row. The loop then moves
                            // it to the highest sequence still below the current one, and because
                            // the test uses >=, among equal sequences the later row in list order
                            // is kept.
                            DigitalSignature previousSig = _filteredSignatures.Where(r => r.SequenceNumber == minSequence).FirstOrDefault();

                            foreach (var sig in _filteredSignatures)
                            {
                                if (sig.SequenceNumber >= sequence && sig.SequenceNumber < _currentSignature.SequenceNumber)
                                {
                                    sequence = sig.SequenceNumber;
                                    previousSig = sig;
                                }
                            }

                            if (previousSig.Signed || previousSig.Cancelled)
                            {
                                btnUp.Enabled = false;
                            }
                            else if (_currentSignature.Signed || _currentSignature.Cancelled)
                            {
                                btnUp.Enabled = false;
                            }
                            else
                            {
                                btnUp.Enabled = true;
                            }
                        }
                        else
                        {
                            btnUp.Enabled = false;
                        }

                        // Down is blocked at the highest visible sequence, or when the current row
                        // is signed or cancelled. Unlike Up, it does not look at the neighbour.
                        if (_currentSignature.SequenceNumber == maxSequence)
                        {
                            btnDown.Enabled = false;
                        }
                        else if (_currentSignature.Signed || _currentSignature.Cancelled)
                        {
                            btnDown.Enabled = false;
                        }
                        else
                        {
                            btnDown.Enabled = true;
                        }
                    }
                }
                else
                {
                    btnUp.Visible = false;
                    btnDown.Visible = false;
                    lblSequence.Visible = false;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, ex);
            }
        }
               
        /// <summary>
        /// Keeps _currentSignature on a visible row after filtering; RefreshAll calls it right
        /// after BindGrid. For example, with three visible rows and no current row, the row at
        /// index 2 is chosen.
        /// </summary>
        private void UpdateCurrentSignature()
        {
            string methodName = "UpdateCurrentSignature";
            try
            {
                // With no current row the last visible row is picked. A current row hidden by the
                // filter is replaced by the first visible row.
                if ((_currentSignature) == null)
                {
                    if (_filteredSignatures.Count > 0)
                    {
                        _currentSignature = _filteredSignatures[_filteredSignatures.Count - 1];
                    }
                    else
                    {
                        _currentSignature = null;
                    }
                }
                else
                {
                    // Rows are matched by GIdentifier rather than by object, because SaveRow puts
                    // a new object into the list for an edited row.
                    if (!_filteredSignatures.Any(r => r.GIdentifier == _currentSignature.GIdentifier))
                    {
                        if (_filteredSignatures.Count > 0)
                        {
                            _currentSignature = _filteredSignatures[0];
                        }
                    }
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Maps the grid's current row back to a signature through the hidden gIdentifier cell,
        /// read as text and parsed back into a Guid.
        /// </summary>
        private void SetCurrentSignature()
        {
            string methodName = "SetCurrentSignature";
            try
            {
                if (grdDetails.CurrentRow != null)
                {
                    Guid signatureGIdent = Guid.Parse((((DataRow)(grdDetails.CurrentRow)).Cells["gIdentifier"].Value).ToString());
                    // FindIndex returns -1 when no visible signature has that Guid. The indexer
                    // then throws, and the error is wrapped here and shown by the grid handler.
                    int sigIndex = _filteredSignatures.FindIndex(r => r.GIdentifier == signatureGIdent);
                    _currentSignature = _filteredSignatures[sigIndex];
                }
                else
                {
                    _currentSignature = null;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Sorts the full list and derives the visible list from the two include boxes. It changes
        /// _currentSignature only when nothing is left visible.
        /// </summary>
        private void FilterData()
        {
            if (_signatures.Count > 0)
            {
                // Ordering puts voided rows first, then cancelled rows, then the rest by sequence.
                // This is also the grid order, since BindGrid walks _filteredSignatures in turn.
                _signatures = _signatures.OrderByDescending(x => x.Void).ThenByDescending(x => x.Cancelled).ThenBy(x => x.SequenceNumber).ToList();
                // With both boxes checked, _filteredSignatures is the same list instance as
                // _signatures. Either way, both lists hold the same DigitalSignature objects, so
                // editing an object through one list is seen through the other.
                _filteredSignatures = _signatures;

                // Where followed by ToList makes a new list, so filtering never removes rows from
                // _signatures.
                if (!chkShowVoid.Checked)
                {
                    _filteredSignatures = _filteredSignatures.Where(r => r.Void == false).ToList();
                }

                if (!chkShowCancelled.Checked)
                {
                    _filteredSignatures = _filteredSignatures.Where(r => r.Cancelled == false).ToList();
                }

                // When _signatures is empty nothing here runs and _filteredSignatures keeps its
                // previous contents.
                if (_filteredSignatures.Count == 0)
                {
                    _currentSignature = null;
                }
            }
        }
        
        /// <summary>
        /// The common redraw: refilter, rebuild the grid, settle the current row, select it, then
        /// bind or clear the fields and set the buttons. Callers set currentMode before calling it
        /// so SetFormState applies the right mode.
        /// </summary>
        private void RefreshAll()
        {
            string methodName = "RefreshAll";
            try
            {
                // _isLoading stays true across the rebind so that grdDetails_SelectedRowsChanged
                // and the combo handlers ignore the events raised by rebinding.
                _isLoading = true;
                FilterData();
                BindGrid();
                UpdateCurrentSignature();

                if ((_currentSignature) != null)
                {
                    RefreshGrid();
                    // RefreshGrid resets _isLoading to false on its way out, so it is raised again
                    // here before the controls are bound.
                    _isLoading = true;
                    BindControls();
                    UpdateSequenceControls();
                }
                else
                {
                    // ClearControls runs while _isLoading is true, so resetting the combos does
                    // not trigger RefreshControls.
                    ClearControls();
                }

                // SetFormState is called here directly because the RefreshControls call inside
                // BindControls was skipped while loading.
                SetFormState();
                _isLoading = false;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Checks the values on screen, not a DigitalSignature, and returns false if any required
        /// value is missing. All labels are reset first, so only current problems stay red.
        /// </summary>
        private bool ValidateDetails()
        {
            bool result = true;
            string methodName = "ValidateDetails";
            try
            {
                CommonMethods.RestoreLabels(pnlDetails, Drawing.Color.Empty);
                lblSignatureType.ForeColor = Drawing.Color.Empty;
                lblRequired.Visible = false;

                // An empty description fails, but a description of spaces only passes this test.
                if (txtDescription.Text == String.Empty)
                {
                    result = false;
                    lblDescription.ForeColor = Drawing.Color.Firebrick;
                }

                // Each missing required field turns its label Firebrick. All checks still run, so
                // every problem is marked at once.
                if (cboSigneeType.SelectedValue == DBNull.Value || (int)cboSigneeType.SelectedValue == -1)
                {
                    result = false;
                    lblSigneeType.ForeColor = Drawing.Color.Firebrick;
                }
                else if ((int)cboSigneeType.SelectedValue == (int)SigneeTypes.Role)
                {
                    if (this.cboJobRole.SelectedValue == DBNull.Value || (int)cboJobRole.SelectedValue == -1)
                    {
                        result = false;
                        lblJobRole.ForeColor = Drawing.Color.Firebrick;
                    }
                }
                else if ((int)cboSigneeType.SelectedValue == (int)SigneeTypes.SpecificUser)
                {
                    if (this.cboSpecificUser.SelectedValue == DBNull.Value || (int)cboSpecificUser.SelectedValue == -1)
                    {
                        result = false;
                        lblSpecificUser.ForeColor = Drawing.Color.Firebrick;
                    }
                }
                else if ((int)cboSigneeType.SelectedValue == (int)SigneeTypes.ThirdParty)
                {
                    // Third-party signees must use real-time capture, and a warning box explains
                    // this in addition to the label colour.
                    if ((int)cboSignatureType.SelectedValue != (int)SignatureTypes.RealTime)
                    {
                        result = false;
                        lblSignatureType.ForeColor = Drawing.Color.Firebrick;
                        MessageBox.Show("Witness/Third Party signee types must have Real-Time Signature Capture selected as the signature type", "Mismatch!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                // This check runs after the signee checks, so a third-party mismatch and a missing
                // signature type can both mark the same label.
                if (cboSignatureType.SelectedValue == DBNull.Value || (int)cboSignatureType.SelectedValue == -1)
                {
                    result = false;
                    lblSignatureType.ForeColor = Drawing.Color.Firebrick;
                }
                else if ((int)cboSignatureType.SelectedValue == (int)SignatureTypes.RealTime)
                {
                    if (this.cboSignaturePadType.SelectedValue == DBNull.Value || (int)cboSignaturePadType.SelectedValue == -1)
                    {
                        result = false;
                        lblSignaturePadType.ForeColor = Drawing.Color.Firebrick;
                    }
                }

                if (!result)
                {
                    lblRequired.Visible = true;
                }

                return result;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, ex);
            }
        }

        private void ShuffleSequences()
        {
        }
       
        /// <summary>
        /// Sends the entity to the signing service and returns true only when the service reports
        /// success. Errors are shown here and return false, so callers close the form only on a
        /// real success.
        /// </summary>
        async protected Task<bool> SaveAll()
        {
            //Do not change the Method_Name value, it is used by our error handling.
            string methodName = "SaveAll";

            try
            {
                if (_dirty)
                {
                    // The edited list is attached only when something changed. Otherwise the
                    // entity goes to the service with whatever Signatures it already holds.
                    _entity.Signatures = _signatures;                    
                }

                // _dirty is cleared only when the service reports success, so a failed save still
                // prompts when the form is closed.
                if (await DigitalSigningServiceWrapper.SaveSignatureOverrides(MainSDIForm.Server, _entity))
                {
                    // Calling SetFormState now disables Save and changes the Cancel caption to
                    // Close, since nothing is pending.
                    _dirty = false;
                    SetFormState();
                    return true;
                }               
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
            return false;
        }

        /// <summary>
        /// Checks a candidate row against the open rows of _signatures for a repeated signee rule
        /// or a repeated description. It gathers the messages and shows one warning box if either
        /// check fails.
        /// </summary>
        private bool ValidateSignature(DigitalSignature signature)
        {
            //Do not change the Method_Name value, it is used by our error handling.
            string methodName = "ValidateSignature";
            try
            {
                bool okToSave = true;
                StringBuilder message = new StringBuilder();
                                
                // A row counts as "itself" when it has the same SequenceNumber, not the same
                // GIdentifier. This is why SaveRow copies the sequence number onto the edited
                // signature before calling this check. A role or user rule is looked for among the rules
                // of its own role or user, so it is compared with each of them, not the first alone.
                var existingPatientSignature = _signatures.Where(r => r.SigneeTypeId == signature.SigneeTypeId && r.SequenceNumber != signature.SequenceNumber && r.Cancelled == false && r.Void == false
                    && (r.SigneeTypeId != (int)SigneeTypes.Role || r.SecurityJobRoleId == signature.SecurityJobRoleId) && (r.SigneeTypeId != (int)SigneeTypes.SpecificUser || r.SpecificUserId == signature.SpecificUserId)).FirstOrDefault();

                if (existingPatientSignature != null)
                {
                    // Signee types with no case here pass this check even when a matching row was
                    // found.
                    switch (signature.SigneeTypeId)
                    {
                        case (int)SigneeTypes.Patient:
                            okToSave = false;
                            message.Append("There is already a signing rule for 'Patient'\n");
                            break;
                        case (int)SigneeTypes.EnteredBy:
                            okToSave = false;
                            message.Append("There is already a signing rule for 'Entered By'\n");
                            break;
                        case (int)SigneeTypes.Role:
                            // The query has already limited role matches to the same role, so this
                            // test holds for any match it returns.
                            if (existingPatientSignature.SecurityJobRoleId == signature.SecurityJobRoleId)
                            {
                                okToSave = false;
                                message.Append("There is already a signing rule for this job role.\n");
                            }
                            break;
                        // A second witness rule is refused without adding any text, so the warning
                        // box may show an empty message.
                        case (int)SigneeTypes.Witness:
                            okToSave = false;
                            break;
                        case (int)SigneeTypes.SpecificUser:
                            if (existingPatientSignature.SpecificUserId == signature.SpecificUserId)
                            {
                                okToSave = false;
                                message.Append("There is already a signing rule for this user.\n");
                            }
                            break;
                    }
                }

                existingPatientSignature = null;
                // Descriptions must be unique among rows that are neither cancelled nor voided,
                // using an exact, case-sensitive match.
                existingPatientSignature = _signatures.Where(r => r.SigneeDescription == signature.SigneeDescription && r.SequenceNumber != signature.SequenceNumber && r.Cancelled == false && r.Void == false).FirstOrDefault();
                if (existingPatientSignature != null)
                {
                    okToSave = false;
                    // This is the last message that can be added, so it has no trailing newline.
                    message.Append("A signee with this description already exists");
                }

                if(!okToSave)
                {
                    MessageBox.Show(message.ToString(), "Duplicate Signature Detected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                return okToSave;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Resets the detail fields for a new row or an empty list and hides the conditional
        /// pickers. The due date defaults to the current time.
        /// </summary>
        private void ClearControls()
        {
            //Do not change the Method_Name value, it is used by our error handling.
            String Method_Name = "ClearControls";
            try
            {
                txtDescription.Text = string.Empty;                
                // -1 is the "nothing chosen" value that ValidateDetails treats as missing.
                cboSpecificUser.SelectedValue = -1;
                cboSignaturePadType.SelectedValue = -1;
                cboSigneeType.SelectedValue = -1;
                cboSignatureType.SelectedValue = -1;
                dteDueDate.Text = DateTime.Now.ToString();
                cboSpecificUser.Visible = false;
                cboJobRole.Visible = false;
                cboSignaturePadType.Visible = false;
                lblSpecificUser.Visible = false;
                lblJobRole.Visible = false;
                lblSignaturePadType.Visible = false;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, Method_Name);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, Method_Name, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, Method_Name, ex);
            }
        }
        #endregion

        #region Inherited Form designer code
        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the controls and subscribes the event handlers below; those handlers are reached
        /// only through the subscriptions made here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle2 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle2 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle3 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.pnlEnterCancel = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.grpSessionDetails = new Tortara.Framework.Controls.NGroupBox();
            this.lblSpecificUser = new Tortara.Framework.Controls.NLabel();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.dteDueDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblDescription = new Tortara.Framework.Controls.NLabel();
            this.txtDescription = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblSignatureType = new Tortara.Framework.Controls.NLabel();
            this.cboSignatureType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblSignaturePadType = new Tortara.Framework.Controls.NLabel();
            this.cboSignaturePadType = new Tortara.Framework.Controls.NStandardCombo();
            this.cboJobRole = new Tortara.Framework.Controls.NStandardCombo();
            this.lblJobRole = new Tortara.Framework.Controls.NLabel();
            this.cboSpecificUser = new Tortara.Framework.Controls.NStandardCombo();
            this.lblSigneeType = new Tortara.Framework.Controls.NLabel();
            this.cboSigneeType = new Tortara.Framework.Controls.NStandardCombo();
            this.pnlNewEditDelete = new Tortara.Framework.Controls.NPanel();
            this.btnCancelSignature = new Tortara.Framework.Controls.NButton();
            this.lblSequence = new Tortara.Framework.Controls.NLabel();
            this.btnDown = new Tortara.Framework.Controls.NButton();
            this.btnUp = new Tortara.Framework.Controls.NButton();
            this.btnVoid = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnNew = new Tortara.Framework.Controls.NButton();
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.grdDetails = new Tortara.Framework.Controls.NGrid();
            this.dataRow2 = new Xceed.Grid.DataRow();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.chkShowCancelled = new Tortara.Framework.Controls.NCheckBox();
            this.chkShowVoid = new Tortara.Framework.Controls.NCheckBox();
            this.txtBaseCompanyID = new System.Windows.Forms.TextBox();
            this.txtBaseSiteID = new System.Windows.Forms.TextBox();
            this.txtBaseUserID = new System.Windows.Forms.TextBox();
            this.txtBasePatientID = new System.Windows.Forms.TextBox();
            this.pnlMain.SuspendLayout();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.grpSessionDetails.SuspendLayout();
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
            this.pnlEnterCancel.FixedHeight = 0D;
            this.pnlEnterCancel.FixedWidth = 0D;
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
            this.lblRequired.Size = new System.Drawing.Size(561, 19);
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
            this.btnSave.Location = new System.Drawing.Point(567, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(124, 23);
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
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Normal;
            containerImage1.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage1;
            this.pnlDetails.Controls.Add(this.grpSessionDetails);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.ControlPanel1;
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
            containerStyle2.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Top;
            containerStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Horizontal;
            containerStyle2.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle2.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle2.ForeColor = System.Drawing.Color.Black;
            containerStyle2.Shape = PureComponents.NicePanel.Shape.Rounded;
            panelStyle2.ContainerStyle = containerStyle2;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.None;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle2.FooterStyle = panelHeaderStyle2;
            panelHeaderStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle3.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle3.FillStyle = PureComponents.NicePanel.FillStyle.Horizontal;
            panelHeaderStyle3.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle3.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle3.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle3.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle2.HeaderStyle = panelHeaderStyle3;
            this.pnlDetails.Style = panelStyle2;
            this.pnlDetails.TabIndex = 4;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1D;
            //
            // grpSessionDetails
            //
            this.grpSessionDetails.AssociatedLabel = null;
            this.grpSessionDetails.CanGrowHorizontally = false;
            this.grpSessionDetails.CanGrowVertically = false;
            this.grpSessionDetails.Controls.Add(this.lblSpecificUser);
            this.grpSessionDetails.Controls.Add(this.nLabel1);
            this.grpSessionDetails.Controls.Add(this.dteDueDate);
            this.grpSessionDetails.Controls.Add(this.lblDescription);
            this.grpSessionDetails.Controls.Add(this.txtDescription);
            this.grpSessionDetails.Controls.Add(this.lblSignatureType);
            this.grpSessionDetails.Controls.Add(this.cboSignatureType);
            this.grpSessionDetails.Controls.Add(this.lblSignaturePadType);
            this.grpSessionDetails.Controls.Add(this.cboSignaturePadType);
            this.grpSessionDetails.Controls.Add(this.cboJobRole);
            this.grpSessionDetails.Controls.Add(this.cboSpecificUser);
            this.grpSessionDetails.Controls.Add(this.lblJobRole);
            this.grpSessionDetails.Controls.Add(this.lblSigneeType);
            this.grpSessionDetails.Controls.Add(this.cboSigneeType);
            this.grpSessionDetails.FixedHeight = 0D;
            this.grpSessionDetails.FixedWidth = 0D;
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
            // lblSpecificUser
            //
            this.lblSpecificUser.AssociatedLabel = null;
            this.lblSpecificUser.AutoSize = true;
            this.lblSpecificUser.IsDataLabel = false;
            this.lblSpecificUser.Location = new System.Drawing.Point(394, 50);
            this.lblSpecificUser.Name = "lblSpecificUser";
            this.lblSpecificUser.Required = false;
            this.lblSpecificUser.Size = new System.Drawing.Size(73, 13);
            this.lblSpecificUser.TabIndex = 85;
            this.lblSpecificUser.Text = "Specific User:";            
            //
            // nLabel1
            //
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(33, 118);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(59, 13);
            this.nLabel1.TabIndex = 84;
            this.nLabel1.Text = "Due Date: ";            
            //
            // dteDueDate
            //
            this.dteDueDate.AssociatedLabel = null;
            this.dteDueDate.BindableValue = new System.DateTime(2016, 12, 20, 0, 0, 0, 0);
            this.dteDueDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteDueDate.DropDownCalendar.Name = "";
            this.dteDueDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteDueDate.DropDownCalendar.TabIndex = 0;
            this.dteDueDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dteDueDate.IsDirty = false;
            this.dteDueDate.Location = new System.Drawing.Point(165, 114);
            this.dteDueDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteDueDate.Name = "dteDueDate";
            this.dteDueDate.Nullable = true;
            this.dteDueDate.Required = false;
            this.dteDueDate.Size = new System.Drawing.Size(84, 20);
            this.dteDueDate.TabIndex = 83;
            this.dteDueDate.Value = new System.DateTime(2016, 12, 20, 0, 0, 0, 0);
            this.dteDueDate.TextChanged += new System.EventHandler(this.dteDueDate_TextChanged);            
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
            this.txtDescription.Location = new System.Drawing.Point(165, 18);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Required = false;
            this.txtDescription.ShowCutCopyPasteContextMenu = false;
            this.txtDescription.Size = new System.Drawing.Size(149, 19);
            this.txtDescription.TabIndex = 1;
            this.txtDescription.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Normal;
            this.txtDescription.UnderlineYOffset = 0;
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            //
            // lblSignatureType
            //
            this.lblSignatureType.AssociatedLabel = null;
            this.lblSignatureType.AutoSize = true;
            this.lblSignatureType.IsDataLabel = false;
            this.lblSignatureType.Location = new System.Drawing.Point(33, 83);
            this.lblSignatureType.Name = "lblSignatureType";
            this.lblSignatureType.Required = false;
            this.lblSignatureType.Size = new System.Drawing.Size(82, 13);
            this.lblSignatureType.TabIndex = 81;
            this.lblSignatureType.Text = "Signature Type:";
            //
            // cboSignatureType
            //
            this.cboSignatureType.AssociatedLabel = this.lblSignatureType;
            this.cboSignatureType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSignatureType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSignatureType.FormattingEnabled = true;
            this.cboSignatureType.IsDirty = false;
            this.cboSignatureType.Location = new System.Drawing.Point(165, 80);
            this.cboSignatureType.Name = "cboSignatureType";
            this.cboSignatureType.Required = false;
            this.cboSignatureType.Size = new System.Drawing.Size(149, 21);
            this.cboSignatureType.TabIndex = 5;
            this.cboSignatureType.SelectedIndexChanged += new System.EventHandler(this.cboSignatureType_SelectedIndexChanged);
            //
            // lblSignaturePadType
            //
            this.lblSignaturePadType.AssociatedLabel = null;
            this.lblSignaturePadType.AutoSize = true;
            this.lblSignaturePadType.IsDataLabel = false;
            this.lblSignaturePadType.Location = new System.Drawing.Point(363, 83);
            this.lblSignaturePadType.Name = "lblSignaturePadType";
            this.lblSignaturePadType.Required = false;
            this.lblSignaturePadType.Size = new System.Drawing.Size(104, 13);
            this.lblSignaturePadType.TabIndex = 77;
            this.lblSignaturePadType.Text = "Signature Pad Type:";
            //
            // cboSignaturePadType
            //
            this.cboSignaturePadType.AssociatedLabel = this.lblSignaturePadType;
            this.cboSignaturePadType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSignaturePadType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSignaturePadType.FormattingEnabled = true;
            this.cboSignaturePadType.IsDirty = false;
            this.cboSignaturePadType.Location = new System.Drawing.Point(497, 80);
            this.cboSignaturePadType.Name = "cboSignaturePadType";
            this.cboSignaturePadType.Required = false;
            this.cboSignaturePadType.Size = new System.Drawing.Size(149, 21);
            this.cboSignaturePadType.TabIndex = 6;
            this.cboSignaturePadType.SelectedIndexChanged += new System.EventHandler(this.cboSignaturePadType_SelectedIndexChanged);
            //
            // cboJobRole
            //
            this.cboJobRole.AssociatedLabel = this.lblJobRole;
            this.cboJobRole.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboJobRole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboJobRole.FormattingEnabled = true;
            this.cboJobRole.IsDirty = false;
            this.cboJobRole.Location = new System.Drawing.Point(497, 47);
            this.cboJobRole.Name = "cboJobRole";
            this.cboJobRole.Required = true;
            this.cboJobRole.Size = new System.Drawing.Size(149, 21);
            this.cboJobRole.TabIndex = 3;
            this.cboJobRole.SelectedIndexChanged += new System.EventHandler(this.cboJobRole_SelectedIndexChanged);
            //
            // lblJobRole
            //
            this.lblJobRole.AssociatedLabel = null;
            this.lblJobRole.IsDataLabel = false;
            this.lblJobRole.Location = new System.Drawing.Point(414, 50);
            this.lblJobRole.Name = "lblJobRole";
            this.lblJobRole.Required = false;
            this.lblJobRole.Size = new System.Drawing.Size(53, 18);
            this.lblJobRole.TabIndex = 67;
            this.lblJobRole.Text = "Job Role:";            
            //
            // cboSpecificUser
            //
            this.cboSpecificUser.AssociatedLabel = null;
            this.cboSpecificUser.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSpecificUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSpecificUser.FormattingEnabled = true;
            this.cboSpecificUser.IsDirty = false;
            this.cboSpecificUser.Location = new System.Drawing.Point(497, 47);
            this.cboSpecificUser.Name = "cboSpecificUser";
            this.cboSpecificUser.Required = true;
            this.cboSpecificUser.Size = new System.Drawing.Size(149, 21);
            this.cboSpecificUser.TabIndex = 4;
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
            // cboSigneeType
            //
            this.cboSigneeType.AssociatedLabel = this.lblSigneeType;
            this.cboSigneeType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSigneeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSigneeType.FormattingEnabled = true;
            this.cboSigneeType.IsDirty = false;
            this.cboSigneeType.Location = new System.Drawing.Point(165, 47);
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
            this.pnlNewEditDelete.Controls.Add(this.btnCancelSignature);
            this.pnlNewEditDelete.Controls.Add(this.lblSequence);
            this.pnlNewEditDelete.Controls.Add(this.btnDown);
            this.pnlNewEditDelete.Controls.Add(this.btnUp);
            this.pnlNewEditDelete.Controls.Add(this.btnVoid);
            this.pnlNewEditDelete.Controls.Add(this.btnEdit);
            this.pnlNewEditDelete.Controls.Add(this.btnNew);
            this.pnlNewEditDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNewEditDelete.FixedHeight = 0D;
            this.pnlNewEditDelete.FixedWidth = 0D;
            this.pnlNewEditDelete.HeightFactor = 1D;
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 234);
            this.pnlNewEditDelete.Name = "pnlNewEditDelete";
            this.pnlNewEditDelete.Required = false;
            this.pnlNewEditDelete.Size = new System.Drawing.Size(770, 38);
            this.pnlNewEditDelete.TabIndex = 12;
            this.pnlNewEditDelete.WidthFactor = 1D;            
            //
            // btnCancelSignature
            //
            this.btnCancelSignature.AssociatedLabel = null;
            this.btnCancelSignature.AssociatedMenuName = null;
            this.btnCancelSignature.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Standard;
            this.btnCancelSignature.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancelSignature.Location = new System.Drawing.Point(160, 6);
            this.btnCancelSignature.Name = "btnCancelSignature";
            this.btnCancelSignature.Required = false;
            this.btnCancelSignature.Size = new System.Drawing.Size(105, 23);
            this.btnCancelSignature.TabIndex = 28;
            this.btnCancelSignature.Text = "Cancel Signature";
            this.mainToolTip.SetToolTip(this.btnCancelSignature, "The selected signature will no longer be required for this instance.");
            this.btnCancelSignature.UseVisualStyleBackColor = true;
            this.btnCancelSignature.Click += new System.EventHandler(this.btnCancelSignature_Click);
            //
            // lblSequence
            //
            this.lblSequence.AssociatedLabel = null;
            this.lblSequence.AutoSize = true;
            this.lblSequence.IsDataLabel = false;
            this.lblSequence.Location = new System.Drawing.Point(611, 11);
            this.lblSequence.Name = "lblSequence";
            this.lblSequence.Required = false;
            this.lblSequence.Size = new System.Drawing.Size(56, 13);
            this.lblSequence.TabIndex = 27;
            this.lblSequence.Text = "Sequence";            
            //
            // btnDown
            //
            this.btnDown.AssociatedLabel = null;
            this.btnDown.AssociatedMenuName = null;
            this.btnDown.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Standard;
            this.btnDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDown.Location = new System.Drawing.Point(717, 6);
            this.btnDown.Name = "btnDown";
            this.btnDown.Required = false;
            this.btnDown.Size = new System.Drawing.Size(38, 23);
            this.btnDown.TabIndex = 26;
            this.btnDown.Text = "▼";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            //
            // btnUp
            //
            this.btnUp.AssociatedLabel = null;
            this.btnUp.AssociatedMenuName = null;
            this.btnUp.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Standard;
            this.btnUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnUp.Location = new System.Drawing.Point(673, 6);
            this.btnUp.Name = "btnUp";
            this.btnUp.Required = false;
            this.btnUp.Size = new System.Drawing.Size(38, 23);
            this.btnUp.TabIndex = 25;
            this.btnUp.Text = "▲";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            //
            // btnVoid
            //
            this.btnVoid.AssociatedLabel = null;
            this.btnVoid.AssociatedMenuName = null;
            this.btnVoid.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Standard;
            this.btnVoid.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnVoid.Location = new System.Drawing.Point(270, 6);
            this.btnVoid.Name = "btnVoid";
            this.btnVoid.Required = false;
            this.btnVoid.Size = new System.Drawing.Size(102, 23);
            this.btnVoid.TabIndex = 3;
            this.btnVoid.Text = "Void All Signed";
            this.mainToolTip.SetToolTip(this.btnVoid, "All signatures for this instance will be voided and all signatures will be required" +
                    " again.");
            this.btnVoid.UseVisualStyleBackColor = true;
            this.btnVoid.Click += new System.EventHandler(this.btnVoid_Click);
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
            this.btnNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.New;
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
            this.pnlGrid.FixedHeight = 0D;
            this.pnlGrid.FixedWidth = 0D;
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
            this.grdDetails.UIStyle = Xceed.UI.UIStyle.WindowsXP;
            this.grdDetails.SelectedRowsChanged += new System.EventHandler(this.grdDetails_SelectedRowsChanged);            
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
            this.pnlTop.Controls.Add(this.chkShowCancelled);
            this.pnlTop.Controls.Add(this.chkShowVoid);
            this.pnlTop.Controls.Add(this.txtBaseCompanyID);
            this.pnlTop.Controls.Add(this.txtBaseSiteID);
            this.pnlTop.Controls.Add(this.txtBaseUserID);
            this.pnlTop.Controls.Add(this.txtBasePatientID);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.FixedHeight = 0D;
            this.pnlTop.FixedWidth = 0D;
            this.pnlTop.HeightFactor = 1D;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Required = false;
            this.pnlTop.Size = new System.Drawing.Size(770, 24);
            this.pnlTop.TabIndex = 0;
            this.pnlTop.WidthFactor = 1D;            
            //
            // chkShowCancelled
            //
            this.chkShowCancelled.AssociatedLabel = null;
            this.chkShowCancelled.AutoSize = true;
            this.chkShowCancelled.IsDirty = false;
            this.chkShowCancelled.Location = new System.Drawing.Point(546, 4);
            this.chkShowCancelled.Name = "chkShowCancelled";
            this.chkShowCancelled.Required = false;
            this.chkShowCancelled.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkShowCancelled.Size = new System.Drawing.Size(111, 17);
            this.chkShowCancelled.TabIndex = 60;
            this.chkShowCancelled.Text = "Include Cancelled";
            this.chkShowCancelled.UseVisualStyleBackColor = true;
            this.chkShowCancelled.CheckedChanged += new System.EventHandler(this.chkShowCancelled_CheckedChanged);
            //
            // chkShowVoid
            //
            this.chkShowVoid.AssociatedLabel = null;
            this.chkShowVoid.AutoSize = true;
            this.chkShowVoid.IsDirty = false;
            this.chkShowVoid.Location = new System.Drawing.Point(670, 4);
            this.chkShowVoid.Name = "chkShowVoid";
            this.chkShowVoid.Required = false;
            this.chkShowVoid.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkShowVoid.Size = new System.Drawing.Size(97, 17);
            this.chkShowVoid.TabIndex = 59;
            this.chkShowVoid.Text = "Include Voided";
            this.chkShowVoid.UseVisualStyleBackColor = true;
            this.chkShowVoid.CheckedChanged += new System.EventHandler(this.chkShowVoid_CheckedChanged);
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
            // SignatureManager
            //
            this.Name = "SignatureManager";
            this.pnlMain.ResumeLayout(false);
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.grpSessionDetails.ResumeLayout(false);
            this.grpSessionDetails.PerformLayout();
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlNewEditDelete.PerformLayout();
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);
        }                       
        #endregion
        #endregion

        #region Methods        
                
        /// <summary>
        /// In Default mode it closes the form, asking first if there are unsaved changes. In Edit
        /// or New it only drops the entry and returns to Default.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            //Do not change the Method_Name value, it is used by our error handling.
            string Method_Name = "btnCancel_Click";
            try
            {
                if (currentMode == FormModes.Default)
                {
                    if (_dirty)
                    {
                        // No is the default button, so pressing Enter keeps the unsaved changes
                        // open.
                        if (MessageBox.Show("Signing changes have been made. Cancelling will cause all changes to be lost. Proceed?",
                                                "Changes Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)
                                                == DialogResult.Yes)
                        {
                            // ParentForm is the form that hosts this control, so the whole window
                            // closes.
                            this.ParentForm.Close();
                        }
                    }
                    else
                    {
                        this.ParentForm.Close();
                    }
                }
                else
                {
                    // Leaving Edit or New mode restores the fields from the current signature
                    // without saving anything.
                    BindControls();
                    // The mode is reset after BindControls, so SetFormState locks the detail panel
                    // again.
                    currentMode = FormModes.Default;
                    SetFormState();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, Method_Name);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, Method_Name, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, Method_Name, ex));
            }
        }
        
        /// <summary>
        /// Exceptions from NewRow arrive wrapped and are shown here, so a failure leaves the form
        /// open.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            //Do not change the Method_Name value, it is used by our error handling.
            string Method_Name = "btnNew_Click";
            try
            {
                NewRow();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, Method_Name);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, Method_Name, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, Method_Name, ex));
            }
        }

        /// <summary>
        /// Only unlocks the fields for the current row. Nothing in the list changes until Save is
        /// pressed.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            //Do not change the Method_Name value, it is used by our error handling.
            string Method_Name = "btnEdit_Click";
            try
            {
                currentMode = FormModes.Edit;
                SetFormState();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, Method_Name);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, Method_Name, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, Method_Name, ex));
            }
        }
        
        /// <summary>
        /// Save means something different in each mode: in Edit it commits the edited row, in New
        /// it commits the new row, and in Default it sends everything to the service.
        /// </summary>
        private async void btnSave_Click(object sender, EventArgs e)
        {
            //Do not change the Method_Name value, it is used by our error handling.
            string methodName = "btnSave_Click";
            try
            {
                switch (currentMode)
                {
                    case FormModes.Edit:
                        // SaveRow and SaveNewRow stay in their mode when validation fails, so the
                        // user can correct the fields and press Save again.
                        SaveRow();
                        break;
                    case FormModes.Default:
                        // In Default mode Save also closes the form once the save is done, which matches
                        // the "Save and Close" caption set in SetFormState; a failed save leaves it open.
                        if (await SaveAll())
                        {
                            this.ParentForm.Close();
                        }
                        break;
                    case FormModes.New:
                        SaveNewRow();
                        break;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }
        
        /// <summary>
        /// Puts the form in New mode with blank fields. The row itself is built only when Save is
        /// pressed.
        /// </summary>
        private void NewRow()
        {
            //Do not change the Method_Name value, it is used by our error handling.
            string Method_Name = "NewRow";
            try
            {
                // Mode is switched before the fields are cleared so that the detail panel is
                // unlocked for entry.
                this._isLoading = true;
                currentMode = FormModes.New;
                SetFormState();
                // ClearControls runs while _isLoading is true, so resetting the combos to -1 does
                // not trigger RefreshControls.
                ClearControls();

                this._isLoading = false;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, Method_Name);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, Method_Name, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, Method_Name, ex);
            }
        }

        /// <summary>
        /// Validates the fields and builds an edited copy of the current signature. It checks the
        /// copy for duplicates and, if it is accepted, swaps it into _signatures and returns to
        /// Default mode.
        /// </summary>
        private void SaveRow()
        {
            //Do not change the Method_Name value, it is used by our error handling.
            string Method_Name = "SaveRow";
            try
            {
                _isLoading = true;
                // If either check fails the form stays in Edit mode with the entered values still
                // on screen.
                if (ValidateDetails())
                {
                    // The edit is made on a copy, so values the duplicate check refuses never
                    // reach the listed signature (shown again on Cancel, saved by Save and Close).
                    var signature = Newtonsoft.Json.JsonConvert.DeserializeObject<DigitalSignature>(Newtonsoft.Json.JsonConvert.SerializeObject(_filteredSignatures.Where(r => r.GIdentifier == _currentSignature.GIdentifier).FirstOrDefault()));
                    signature.SigneeDescription = txtDescription.Text;
                    // The direct int casts here rely on ValidateDetails having already rejected
                    // DBNull and -1 selections.
                    signature.SigneeTypeId = (int)cboSigneeType.SelectedValue;

                    // For other signee types the copy keeps whatever role and user ids it already
                    // had.
                    switch ((int)cboSigneeType.SelectedValue)
                    {
                        case (int)SigneeTypes.Role:
                            // Only the id matching the signee type is kept and the other is
                            // zeroed, so a rule never carries both a role and a user.
                            signature.SecurityJobRoleId = (int)cboJobRole.SelectedValue;
                            signature.SpecificUserId = 0;
                            break;
                        case (int)SigneeTypes.SpecificUser:
                            signature.SpecificUserId = (int)cboSpecificUser.SelectedValue;
                            signature.SecurityJobRoleId = 0;
                            break;
                    }

                    signature.SignatureTypeId = (int)cboSignatureType.SelectedValue;
                    // As for a new row, a pad type is stored only for signature type 3.
                    if ((int)cboSignatureType.SelectedValue == 3)
                    {
                        signature.SignaturePadTypeID = (int)cboSignaturePadType.SelectedValue;
                    }
                    signature.DueDate = Convert.ToDateTime(dteDueDate.Text);
                    // Keeping the original sequence number lets ValidateSignature skip this row
                    // when it looks for duplicates.
                    signature.SequenceNumber = _currentSignature.SequenceNumber;

                    if (ValidateSignature(signature))
                    {
                        _dirty = true;
                        // GIdentifier is set from the current row so the lookup below finds the
                        // original entry in the full list.
                        signature.GIdentifier = _currentSignature.GIdentifier;
                        // The edited object replaces the entry with the same GIdentifier in the
                        // full list, so the change survives later filtering.
                        int sigIndex = _signatures.FindIndex(s => s.GIdentifier == signature.GIdentifier);
                        _signatures[sigIndex] = signature;
                        // Moving _currentSignature to the new object makes RefreshAll select the
                        // edited row again.
                        _currentSignature = signature;
                        ShuffleSequences();

                        currentMode = FormModes.Default;
                        RefreshAll();
                    }
                }

                // On success RefreshAll has already cleared _isLoading; this line also clears it
                // when validation failed.
                _isLoading = false;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, Method_Name);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, Method_Name, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, Method_Name, ex);
            }
        }

        /// <summary>
        /// Builds a new DigitalSignature from the fields, gives it the next sequence, checks it for
        /// duplicates and appends it to _signatures. It returns true once ValidateDetails passes,
        /// even if the duplicate check then refuses the row.
        /// </summary>
        private bool SaveNewRow()
        {
            string methodName = "SaveNewRow";
            try
            {
                bool retVal = false;
                _isLoading = true;

                if (ValidateDetails())
                {
                    retVal = true;
                    var newSig = new DigitalSignature();
                    newSig.SigneeDescription = txtDescription.Text;
                    newSig.SigneeTypeId = Convert.ToInt32(cboSigneeType.SelectedValue);
                    newSig.SignatureTypeId = Convert.ToInt32(cboSignatureType.SelectedValue);
                    newSig.DueDate = Convert.ToDateTime(dteDueDate.Text);
                    // ObjectDetailId and OverrideId start at 0 for a row that has not been saved
                    // yet.
                    newSig.ObjectDetailId = 0;
                    // The new row takes its ObjectId from the first loaded signature, so at least
                    // one signature must exist. New is disabled when none were loaded.
                    newSig.ObjectId = _signatures.First().ObjectId;

                    // The new row goes after the highest sequence among all signatures, hidden
                    // ones included. For example, with sequences 1, 2 and 5 it gets 6.
                    int newSequence = 0;
                    foreach (var signoff in _signatures)
                    {
                        if (signoff.SequenceNumber > newSequence)
                            newSequence = signoff.SequenceNumber;
                    }

                    newSig.SequenceNumber = newSequence + 1;
                    newSig.OverrideId = 0;

                    switch (Convert.ToInt32(cboSigneeType.SelectedValue))
                    {
                        case (int)SigneeTypes.Role:
                            newSig.SecurityJobRoleId = Convert.ToInt32(cboJobRole.SelectedValue);
                            break;
                        case (int)SigneeTypes.SpecificUser:
                            newSig.SpecificUserId = Convert.ToInt32(cboSpecificUser.SelectedValue);
                            break;
                    }

                    // A pad type is stored only for signature type 3, the same value that makes
                    // the pad combo visible in RefreshControls.
                    if (Convert.ToInt32(cboSignatureType.SelectedValue) == 3)
                    {
                        newSig.SignaturePadTypeID = Convert.ToInt32(cboSignaturePadType.SelectedValue);
                    }

                    // KeyId comes from the entity. The fresh Guid is what the grid's hidden column
                    // and every lookup by GIdentifier use to find this row.
                    newSig.KeyId = _entity.KeyId;
                    newSig.GIdentifier = Guid.NewGuid();

                    if (ValidateSignature(newSig))
                    {
                        // The new row becomes current and is neither voided nor cancelled, so
                        // RefreshAll shows it and selects it in the grid.
                        _currentSignature = newSig;
                        _signatures.Add(newSig);

                        _dirty = true;

                        currentMode = FormModes.Default;
                        RefreshAll();
                    }
                }

                _isLoading = false;
                return retVal;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, ex);
            }
        }
        
        /// <summary>
        /// Selects the grid row for _currentSignature. RefreshAll calls it only when there is a
        /// current row.
        /// </summary>
        private void RefreshGrid()
        {
            //Do not change the Method_Name value, it is used by our error handling.
            string Method_Name = "RefreshGrid";
            try
            {
                this._isLoading = true;

                grdDetails.SelectedRows.Clear();
                if (grdDetails.DataRows.Count > 0)
                {
                    // The index is clamped to the last grid row. The grid and _filteredSignatures
                    // are filled in the same order, so the index normally matches directly.
                    var index = _filteredSignatures.FindIndex(x => x.GIdentifier == _currentSignature.GIdentifier);                    
                    if (index > grdDetails.DataRows.Count - 1)
                    {
                        index = grdDetails.DataRows.Count - 1;
                    }

                    var tmpDataRow = grdDetails.DataRows[index];
                    grdDetails.SelectedRows.Add(tmpDataRow);
                    grdDetails.CurrentRow = tmpDataRow;
                }

                this._isLoading = false;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, Method_Name);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, Method_Name, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, Method_Name, ex);
            }
        }

        /// <summary>
        /// Removes an unsaved row from the full list and refreshes. The service never sees the row,
        /// since it is absent from the list SaveAll sends.
        /// </summary>
        private void RemoveRow()
        {
            //Do not change the Method_Name value, it is used by our error handling.
            string methodName = "Remove Row";
            try
            {
                _isLoading = true;
                // The row is removed only from the in-memory list, and RefreshAll then picks a new
                // current row.
                this._signatures.Remove(_currentSignature);
                // Clearing the current row makes UpdateCurrentSignature choose the last visible
                // row.
                _currentSignature = null;
                RefreshAll();

                _isLoading = false;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, ex);
            }
        }
        #endregion

        #region Event Handlers        
        /// <summary>
        /// Runs when the user picks a grid row. It moves _currentSignature to that row, shows its
        /// fields and updates the buttons.
        /// </summary>
        private void grdDetails_SelectedRowsChanged(object sender, EventArgs e)
        {
            //Do not change the Method_Name value, it is used by our error handling.
            string methodName = "grdDetails_SelectedRowsChanged";
            try
            {
                // Selection changes raised while the grid is being rebuilt are ignored, so the
                // current signature is set only by the user's choice.
                if (!this._isLoading && grdDetails.CurrentRow != null)
                {
                    SetCurrentSignature();
                    BindControls();
                    SetFormState();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        private void cboSigneeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Do not change the Method_Name value, it is used by our error handling.
            string methodName = "cboSigneeType_SelectedIndexChanged";
            try
            {
                // A DBNull selection is skipped because RefreshControls casts SelectedValue
                // straight to int.
                if (!_isLoading && cboSigneeType.SelectedValue != DBNull.Value)
                {
                    RefreshControls();                    
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Changing the signature type shows or hides the pad picker through RefreshControls.
        /// </summary>
        private void cboSignatureType_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Do not change the Method_Name value, it is used by our error handling.
            string Method_Name = "cboSignatureType_SelectedIndexChanged";
            try
            {
                if (!_isLoading)
                {
                    RefreshControls();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, Method_Name);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, Method_Name, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, Method_Name, ex));
            }
        }

        private void cboJobRole_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }        
                
        private void cboSignaturePadType_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        private void dteDueDate_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            
        }
                
        /// <summary>
        /// Swaps the current row with the row numbered one lower and marks the list dirty.
        /// UpdateSequenceControls decides when the button is enabled.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            //Do not change the Method_Name value, it is used by our error handling.
            string methodName = "btnUp_Click";
            try
            {                
                int currentSequence = _currentSignature.SequenceNumber;

                // Sequence 1 is treated as the top and never moves up.
                if (currentSequence != 1)
                {

                    _dirty = true;

                    // Reordering works on _signatures, so hidden voided or cancelled rows take
                    // part in the swap too. For example, if the current row is 3, the row holding
                    // 2 becomes 3 and the current row becomes 2.
                    foreach (var sig in _signatures)
                    {
                        if (sig.SequenceNumber == currentSequence - 1)
                            sig.SequenceNumber++;
                    }

                    // Lowering the current row only after the loop matters. Done first, the
                    // current row would match the loop's test and be moved back.
                    _currentSignature.SequenceNumber--;
                    // RefreshAll sorts by sequence again, so the row moves in the grid and stays
                    // selected because _currentSignature is the same object.
                    RefreshAll();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            //Do not change the Method_Name value, it is used by our error handling.
            string methodName = "btnDown_Click";
            try
            {                
                int currentSequence = _currentSignature.SequenceNumber;

                // The lower bound is the count of all signatures, including hidden ones. With 4
                // signatures, a row already at 4 does not move.
                if (currentSequence != _signatures.Count)
                {
                    _dirty = true;

                    // This mirrors btnUp. For example, if the current row is 2, the row holding 3
                    // becomes 2 and the current row becomes 3.
                    foreach (var sig in _signatures)
                    {
                        if (sig.SequenceNumber == currentSequence + 1)
                            sig.SequenceNumber--;
                    }

                    // As with Up, the current row is raised only after the loop so the loop cannot
                    // match it.
                    _currentSignature.SequenceNumber++;
                    RefreshAll();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Cancels a saved signature after asking for a reason, or removes a row that has not been
        /// saved.
        /// </summary>
        private void btnCancelSignature_Click(object sender, EventArgs e)
        {
            //Do not change the Method_Name value, it is used by our error handling.
            string methodName = "btnCancelSignature_Click";
            try
            {
                _isLoading = true;

                // A SignatureId of 0 marks a row added in this session but not yet saved, so it is
                // removed outright rather than cancelled. SetFormState captions the button
                // "Remove" in that case.
                if (_currentSignature.SignatureId != 0)
                {
                    // The dialog supplies the Reason text that is stored on the row after OK.
                    SignatureCancelReason cancReason = new SignatureCancelReason();

                    if (cancReason.ShowDialog() == DialogResult.OK)
                    {
                        // The cancelling user, reason and time are recorded only when the reason
                        // dialog returns OK. RefreshAll runs either way.
                        _currentSignature.Cancelled = true;
                        _currentSignature.CancelledById = MainSDIForm.appObject.UserID;
                        _currentSignature.CancelledReason = cancReason.Reason;
                        _currentSignature.CancelledByDisplayId = MainSDIForm.appObject.UserDisplayID;
                        _currentSignature.CancelledDate = DateTime.Now;
                        _dirty = true;
                    }

                    // If cancelled rows are not included, RefreshAll now hides this row and picks
                    // another current row.
                    RefreshAll();
                }
                else
                {
                    RemoveRow();
                }

                _isLoading = false;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Voids every signed row and saves straight away, without going through the Save button.
        /// </summary>
        private async void btnVoid_Click(object sender, EventArgs e)
        {
            //Do not change the Method_Name value, it is used by our error handling.
            string methodName = "btnVoid_Click";

            try
            {
                // No is the default button here as well, because voiding clears every signed
                // signature.
                if (MessageBox.Show("This will void all signatures for this item, and all signatures will be required again. Are you sure you want to proceed?", "Confirm Void", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    _dirty = true;

                    // Only signed rows are voided. Unsigned rows stay as they are, and voided rows
                    // sort to the top of the list on the next filter.
                    foreach (var sig in _signatures.Where(r => r.Signed == true).ToList())
                    {
                        // Signed stays true, so SetFormState's test for a signed, non-void row no
                        // longer finds these rows.
                        sig.Void = true;
                        sig.VoidedById = MainSDIForm.appObject.UserID;
                        sig.VoidDate = DateTime.Now;
                    }

                    // The form closes once the save is done. A failed save leaves it open with the
                    // void unsaved, and a failure is reported through Error.Show.
                    if (await SaveAll())
                    {
                        this.ParentForm.Close();
                    }
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Refilters the grid when the box changes. The guard skips changes made from code while
        /// loading.
        /// </summary>
        private void chkShowVoid_CheckedChanged(object sender, EventArgs e)
        {
            //Do not change the Method_Name value, it is used by our error handling.
            string methodName = "chkShowVoid_CheckChanged";
            try
            {
                if (!_isLoading)
                {
                    // Raising _isLoading first stops the rebind from firing the selection handlers
                    // while the filter is applied.
                    _isLoading = true;
                    RefreshAll();
                    _isLoading = false;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Does the same for cancelled rows: refilters unless the change came from code during
        /// loading.
        /// </summary>
        private void chkShowCancelled_CheckedChanged(object sender, EventArgs e)
        {
            //Do not change the Method_Name value, it is used by our error handling.
            string methodName = "chkShowCancelled_CheckedChanged";
            try
            {
                if (!_isLoading)
                {
                    // Same guard as the voided filter, applied to the cancelled filter.
                    _isLoading = true;
                    RefreshAll();
                    _isLoading = false;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }
        #endregion
    }
}
