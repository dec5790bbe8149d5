/*
 * Runs a setup screen where signature objects are listed in a grid and one at a time is created or
 * edited in a details panel. A service wrapper fetches the objects into a collection. One
 * BindingSource feeds that collection to the grid and to the detail controls, and edits are sent
 * back through the service one object at a time. The mode field drives which controls and buttons
 * are enabled. The isLoading, bBindingOnNew and editLock flags decide when a change of object type
 * refills or unlocks the subtype list. In Edit mode a save first compares the episode dates with
 * the values captured when editing began, and asks for confirmation before signatures outside the
 * new range would be voided. Private methods wrap and rethrow errors as TortaraException, and the
 * event handlers show them.
 */
using System;
using System.Data;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Solsalio.Integration;
using Xceed.Grid;
using Solsalio.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Shared;
using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.DigitalSigning;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;


namespace Solsalio.Client
{
	/// <summary>
	/// Setup screen for signature objects. It lists them in a grid and edits the selected one in
	/// the details panel below. The screen is in one of three modes, View, New or Edit, and
	/// setFormState and SetButtonState must both be re-run after every mode change.
	/// </summary>
	public class SignatureObjectSetup : MethCenteredSDIChildDoc, ISolsalioForm {

        #region Instance Variabless

        /// <summary>
        /// Holds the objects returned by the service. It is the data source of every BindingSource
        /// this screen builds, and SaveData swaps a saved item in place at the same index.
        /// </summary>
        private Tortara.Framework.WebAPI.Shared.SignatureObjectCollection _signatureObjectCollection;
        /// <summary>
        /// A new BindingSource replaces this one on every BindControls call. Each control binding
        /// and each read of the current object goes through whichever instance is current, so no
        /// caller should keep a reference across a reload.
        /// </summary>
        private BindingSource bs;
        /// <summary>
        /// Starts true so that nothing fires subtype fills before the form is ready. InitForm
        /// clears it once lists, data and bindings are all in place, and it is not set again
        /// afterwards.
        /// </summary>
        private bool isLoading = true;
        /// <summary>
        /// False only while a new or existing row is being edited, between the New or Edit click
        /// and a successful save or cancel. The type-change handler reads it to decide whether to
        /// enable the subtype combo.
        /// </summary>
        private bool editLock = true;
        /// <summary>
        /// Set true only for the duration of the AddNew call in NewRow, and read by the type-change
        /// handler.
        /// </summary>
        private bool bBindingOnNew;
        /// <summary>
        /// Row index that ResetPosition reselects. NewRow, EditRow and CancelAddorEdit each store
        /// the binding position here before a reload or reselect.
        /// </summary>
        private int bsCurrentPosition;
        /// <summary>
        /// Mirrors the Include Inactive checkbox and is read by Refresh. InitForm loads with false,
        /// which matches this starting value.
        /// </summary>
        private bool includeInactive = false;
        /// <summary>
        /// View, New or Edit. setFormState and SetButtonState both switch on it, so it must be
        /// assigned before they run.
        /// </summary>
        private Tortara.Framework.Remote.Shared.Enumerators.FormModes currentMode;

        protected NPanel pnlEnterCancel;
		protected NLabel lblRequired;
		protected NButton btnSave;
		protected NButton btnCancel;
		protected NNicePanel pnlDetails;
		private NGroupBox grpSessionDetails;
		private NLabel lblActive;
		private NLabel lblSequenceType;
		private NLabel lblObjectType;
		private NCheckBox chkActive;
		private NStandardCombo cboObjectType;
		protected NPanel pnlNewEditDelete;
		protected NButton btnEdit;
		protected NButton btnNew;
		protected NPanel pnlGrid;
		protected NGrid grdDetails;
		protected Xceed.Grid.DataRow dataRow2;
		protected Xceed.Grid.GroupByRow groupByRow3;
		protected Xceed.Grid.ColumnManagerRow columnManagerRow3;
		protected NPanel pnlTop;
		protected NCheckBox chkIncludeInactive;
		protected TextBox txtBaseCompanyID;
		protected TextBox txtBaseSiteID;
		protected TextBox txtBaseUserID;
		protected TextBox txtBasePatientID;
		private NLabel lblObjectSubtype;
		private NStandardCombo cboObjectSubtype;
		private NStandardCombo cboSequenceType;
		private NLabel lblEpisodeTo;
		private NLabel lblEpisodeFrom;
		private NJanusCalendar dteEpisodeTo;
		private NJanusCalendar dteEpisodeFrom;
        private NButton btnDetails;
        /// <summary>
        /// Episode start date captured by btnEdit_Click before any change. btnSave_Click compares
        /// the newly entered start date with it.
        /// </summary>
        private DateTime currentEpisodeStart;
        private NButton btnClone;
        /// <summary>
        /// Episode end date captured at the start of an edit. Null means the episode had no end
        /// date.
        /// </summary>
        private DateTime? currentEpisodeEnd;
        /// <summary>
        /// Paired with each method's METHOD_NAME in every TortaraException this class builds or
        /// adds a frame to.
        /// </summary>
        string CLASS_NAME = "SignatureObjectSetup";
        #endregion Instance Variabless

        #region Public Methods

        #region Constructors and Destructors
        /// <summary>
        /// Only the designer controls are built here. Grid columns, lists and data are loaded
        /// later, when Display calls InitForm.
        /// </summary>
        public SignatureObjectSetup()
        {
          InitializeComponent();
		}
        # endregion Constructors and Destructors

        /// <summary>
        /// Both Display overloads ignore their arguments and just initialise the form.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string METHOD_NAME = "Display";

            try
            {
                InitForm();
            }
            catch (TortaraException ne)
            {
                // The method name is added to the framework call stack, and the exception is
                // rethrown for the caller to show.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlex)
            {
                // SQL and other errors are wrapped in TortaraException, so callers only need to
                // handle that one type.
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex);
                throw ne;
            }
            catch (Exception ex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
                throw ne;
            }
        }



        /// <summary>
        /// Repeats the error handling of the object overload. A TortaraException gets this frame
        /// pushed, and SQL or other exceptions become the inner exception of a new
        /// TortaraException.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string METHOD_NAME = "Display";

            try
            {
                InitForm();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex);
                throw ne;
            }
            catch (Exception ex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
                throw ne;
            }
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// The order of calls here is part of the contract. Columns must exist before the grid is
        /// bound, the code-table combos must be filled before their SelectedValue is bound, and the
        /// subtype fill must come after isLoading is cleared, because it does nothing while
        /// loading.
        /// </summary>
        private void InitForm()
        {
            string METHOD_NAME = "InitForm";
            try
            {
                // isLoading stays true through binding, so the combo change events raised by data
                // binding don't trigger subtype fills.
                isLoading = true;
                // The form always opens in View mode, so the details are locked until New or Edit
                // is clicked.
                this.currentMode = FormModes.View;
                this.setFormState();

                // Adds the grid columns and wires the cell double-click handlers before any data
                // arrives.
                this.InitGrid();
                // Fills the object type and sequence type combos, so the bindings added in
                // BindControls can match their values.
                this.LoadListsAndCombos();
                // The first load always leaves inactive objects out, in line with the checkbox's
                // unchecked start.
                this.RetrieveData(false);
                // Binding sets the combos' SelectedValue and can raise their change events.
                // isLoading is still true here, so those events skip the subtype fill.
                this.BindControls();
                // Runs in View mode, so only the permission checks decide whether New, Clone, Edit
                // and Save are enabled.
                this.SetButtonState();
                isLoading = false;

                //Load Object Subtype based on Object Type
                fillObjectSubtype();

                // The handler is removed before it is added, so repeated InitForm calls don't
                // attach it twice.
                this.grdDetails.Sorted -= GrdDetails_Sorted;
                this.grdDetails.Sorted += GrdDetails_Sorted;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex);
                throw ne;
            }
            catch (Exception ex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
                throw ne;
            }
        }

        private void GrdDetails_Sorted(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Defines one bound column for each SignatureObject property the screen shows or needs.
        /// Each name must match a property of the collection's items, or the grid cannot fill that
        /// column.
        /// </summary>
        private void InitGrid()
        {
            String METHOD_NAME = "InitGrid";
            try
            {
                DataBoundColumn col0 = new DataBoundColumn("object_id");
                DataBoundColumn col1 = new DataBoundColumn("object_type_id");
                DataBoundColumn col2 = new DataBoundColumn("object_type_description");
                DataBoundColumn col3 = new DataBoundColumn("object_subtype_id");
                DataBoundColumn col4 = new DataBoundColumn("object_subtype_description");
                DataBoundColumn col6 = new DataBoundColumn("sequence_type_id");
                DataBoundColumn col7 = new DataBoundColumn("sequence_description");
                DataBoundColumn col8 = new DataBoundColumn("episode_start_date");
                DataBoundColumn col9 = new DataBoundColumn("episode_end_date");
                DataBoundColumn col10 = new DataBoundColumn("active");
                DataBoundColumn col11 = new DataBoundColumn("has_been_signed");
                DataBoundColumn col12 = new DataBoundColumn("signature_count");

                // The id columns stay in the grid but are hidden with zero width, so the bound
                // data still carries them.
                col0.Visible = false;
                col0.Width = 0;
                // The title still matters for hidden columns, because column lookups by title
                // elsewhere, such as the resize call in BindControls, go by these strings.
                col0.Title = "Object ID";

                col1.Visible = false;
                col1.Width = 0;
                col1.Title = "Object Type Id";

                col2.Visible = true;
                // VisibleIndex sets the on-screen order: type, subtype, sequence type, start date,
                // end date, active. The order of the Add calls below does not decide it.
                col2.VisibleIndex = 0;
                col2.Width = 50;
                col2.Title = "Signature Object";
                
                col3.Visible = false;
                col3.Width = 0;
                col3.Title = "Object Subtype Id";

                col4.Visible = true;
                col4.VisibleIndex = 1;
                col4.Width = 50;
                col4.Title = "Object Subtype";
                
                col6.Visible = false;
                col6.Width = 0;
                col6.Title = "Sequence Type ID";

                col7.Visible = true;
                col7.VisibleIndex = 2;
                col7.Width = 50;
                col7.Title = "Sequence Type";
                
                col8.Visible = true;
                col8.VisibleIndex = 3;
                col8.Width = 50;
                col8.Title = "Start Date";
                // Dates are formatted with the current culture, so the grid shows the user's short
                // date form, while the void warnings in btnSave_Click always use MM/dd/yyyy.
                col8.FormatProvider = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
                // "d" is the short date pattern of the current culture.
                col8.FormatSpecifier = "d";

                col9.Visible = true;
                col9.VisibleIndex = 4;
                col9.Width = 50;
                col9.Title = "End Date";
                // "d" is the short date pattern of the current culture.
                col9.FormatProvider = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat; col9.FormatSpecifier = "d";

                col10.Visible = true;
                col10.VisibleIndex = 5;
                // Active is a narrow column holding a boolean value.
                col10.Width = 2;
                col10.Title = "Active";

                // has_been_signed and signature_count are hidden but kept for the edit-lock logic
                // and the details dialog.
                col11.Visible = false;
                col11.VisibleIndex = 6;
                col11.Width = 0;
                col11.Title = "Has Been Signed";
                
                col12.Visible = false;
                col12.VisibleIndex = 7;
                col12.Width = 0;
                col12.Title = "Signature Count";

                // Every column, including the hidden ones, is added to the grid, so that rows keep
                // values such as has_been_signed for the screen to read.
                this.grdDetails.Columns.Add(col0);
                this.grdDetails.Columns.Add(col1);
                this.grdDetails.Columns.Add(col2);
                this.grdDetails.Columns.Add(col3);
                this.grdDetails.Columns.Add(col4);
                this.grdDetails.Columns.Add(col6);
                this.grdDetails.Columns.Add(col7);
                this.grdDetails.Columns.Add(col8);
                this.grdDetails.Columns.Add(col9);
                this.grdDetails.Columns.Add(col10);
                this.grdDetails.Columns.Add(col11);
                this.grdDetails.Columns.Add(col12);

                // Called after the columns are added, so the template cells it loops over include
                // one for each column.
                CaptureGridEvents();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex);
                throw ne;
            }
            catch (Exception ex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
                throw ne;
            }
        }

        /// <summary>
        /// Only enables or locks the grid and the detail panel. Button states and the per-combo
        /// Enabled flags are left to SetButtonState, which must run afterwards so its settings win.
        /// </summary>
        private void setFormState()
        {
            String METHOD_NAME = "setFormState";

            try
            {
                switch (this.currentMode)
                {
                    case FormModes.Edit:
                        // The grid is disabled while editing, so the current row cannot change
                        // under the bound detail controls.
                        this.grdDetails.Enabled = false;
                        // The subtype combo is disabled here, and SetButtonState enables it again,
                        // except for signed objects. btnNew_Click disables it once more until a
                        // type is chosen.
                        this.cboObjectSubtype.Enabled = false;
                        CommonMethods.LockControls(this.pnlDetails, false);
                        break;
                    // New and Edit set the same control state, so the only differences between
                    // them are in SetButtonState.
                    case FormModes.New:
                        this.grdDetails.Enabled = false;
                        this.cboObjectSubtype.Enabled = false;
                        CommonMethods.LockControls(this.pnlDetails, false);
                        break;
                    case FormModes.View:
                        // Re-enabling the grid lets the user move between rows again. The bound
                        // detail controls follow the selected row.
                        this.grdDetails.Enabled = true;
                        // In View mode the detail controls are locked, so bound values can only
                        // change through New or Edit.
                        CommonMethods.LockControls(this.pnlDetails, true);
                        break;
                }//switch (this.currentMode)
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex);
                throw ne;
            }
            catch (Exception ex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
                throw ne;
            }
        }

        /// <summary>
        /// Sets button and input enablement for the current mode. In View mode the Add, Edit and
        /// Save permissions of the signed-in user for this form's security object decide what is
        /// enabled, with the same first argument passed to all three checks.
        /// </summary>
        private void SetButtonState()
        {
            string METHOD_NAME = "SetButtonState";

            try
            {
                switch (currentMode)
                {
                    case FormModes.Edit:
                        // While a row is being edited, New, Edit, Details and Clone are disabled,
                        // so no second operation can start on top of the pending one.
                        this.btnEdit.Enabled = false;
                        this.btnNew.Enabled = false;
                        this.btnCancel.Text = "Cancel";
                        this.btnSave.Enabled = true;
                        this.btnDetails.Enabled = false;
                        this.cboObjectType.Enabled = true;
                        this.cboObjectSubtype.Enabled = true;
                        this.cboSequenceType.Enabled = true;
                        this.dteEpisodeTo.Enabled = true;
                        this.dteEpisodeFrom.Enabled = true;
                        this.btnClone.Enabled = false;
                        // Once an object has been signed, its type, subtype and sequence type stay
                        // locked in Edit mode. Only the dates and the active flag remain editable.
                        if (((Tortara.Framework.WebAPI.Shared.SignatureObject)this.bs.Current).has_been_signed) {
                            this.cboObjectType.Enabled = false;
                            this.cboObjectSubtype.Enabled = false;
                            this.cboSequenceType.Enabled = false;
                        }
                        break;
                    case FormModes.New:
                        this.btnEdit.Enabled = false;
                        this.btnNew.Enabled = false;
                        // Cancel keeps its Cancel caption in New and Edit, and btnCancel_Click
                        // takes the abandon path because the mode is not View.
                        this.btnCancel.Text = "Cancel";
                        this.btnSave.Enabled = true;
                        this.btnDetails.Enabled = false;
                        this.cboObjectSubtype.Enabled = true;
                        this.cboObjectType.Enabled = true;
                        this.cboSequenceType.Enabled = true;
                        this.dteEpisodeFrom.Enabled = true;
                        this.dteEpisodeTo.Enabled = true;
                        this.btnClone.Enabled = false;
                        break;
                    case FormModes.View:
                        // Clone shares the add permission with New. A user who cannot add cannot
                        // clone either.
                        if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission((short)1, base.SecurityObjectID)) {
                            this.btnNew.Enabled = true;
                            this.btnClone.Enabled = true;
                        } else {
                            this.btnNew.Enabled = false;
                            this.btnClone.Enabled = false;
                        }
                        if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission((short)1, base.SecurityObjectID)) {
                            this.btnEdit.Enabled = true;
                        } else {
                            this.btnEdit.Enabled = false;
                        }
                        // In View mode the save button follows the save permission only. SaveData
                        // itself does nothing unless the mode is New or Edit.
                        if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission((short)1, base.SecurityObjectID)) {
                            this.btnSave.Enabled = true;
                        } else {
                            this.btnSave.Enabled = false;
                        }
                        // The caption matches btnCancel_Click, which closes the form when the mode
                        // is View.
                        this.btnCancel.Text = "Close";
                        this.btnDetails.Enabled = true;
                        // The date pickers are disabled explicitly in View mode, on top of the
                        // panel lock from setFormState.
                        dteEpisodeFrom.Enabled = false;
                        dteEpisodeTo.Enabled = false;
                        break;
                }//switch (currentMode)
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex);
                throw ne;
            }
            catch (Exception ex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
                throw ne;
            }
        }

        /// <summary>
        /// The order matters here. The data is reloaded, the new binding source is bound, buttons
        /// are set, the remembered row is reselected, and then the subtypes are filled for that
        /// row's type.
        /// </summary>
        private void Refresh()
        {
            // The reload uses the Include Inactive choice kept in the field.
            RetrieveData(includeInactive);
            // This private method shares its name with the base control's Refresh, so each
            // this.Refresh() call in this class runs this reload and does not repaint. The old
            // BindingSource is dropped here and a new one is bound to the freshly fetched
            // collection.
            this.BindControls();
            SetButtonState();
            // Reselects the index last stored in bsCurrentPosition. If the reloaded list is
            // shorter, the selection is left as binding put it.
            ResetPosition();
            // The type combo already shows the reselected row's type, so the subtype list is
            // filled for that type and the subtype binding is added again.
            fillObjectSubtype();
        }

        /// <summary>
        /// The parameter, not the field, decides whether inactive objects are fetched. The field of
        /// the same name is hidden inside this method.
        /// </summary>
        private void RetrieveData(bool includeInactive)
        {
            string METHOD_NAME = "RetrieveData";

            try
            {
                // The service call runs on a worker thread, and .Result blocks the UI thread until
                // it returns. A failure surfaces as an AggregateException and lands in the generic
                // catch.
                _signatureObjectCollection = System.Threading.Tasks.Task.Run(() =>
                {
                    // The second argument is passed as 0 on every load from this screen.
                    return SignatureObjectCollectionServiceWrapper.GetSignatureObjectCollection(includeInactive, 0);
                }).Result;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex);
                throw ne;
            }
            catch (Exception ex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
                throw ne;
            }
        }

        private void BindControls()
        {
            string METHOD_NAME = "BindControls";

            try
            {
                // A new BindingSource is built on every bind. All old bindings are cleared before
                // new ones are added, because binding the same property twice would throw.
                this.bs = new BindingSource();
                // The grid and every detail control read from this one source, so moving its
                // Position moves the whole screen to another object.
                this.bs.DataSource = _signatureObjectCollection;
                this.grdDetails.DataBindings.Clear();
                this.cboObjectType.DataBindings.Clear();
                this.cboSequenceType.DataBindings.Clear();
                this.dteEpisodeFrom.DataBindings.Clear();
                this.dteEpisodeTo.DataBindings.Clear();
                this.chkActive.DataBindings.Clear();
                this.cboObjectSubtype.DataBindings.Clear();
                // The grid is bound before the detail controls, so the grid rows exist when the
                // detail bindings first set the current row.
                this.grdDetails.DataSource = this.bs;

                Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(this.grdDetails, "Object Subtype");
                this.grdDetails.Refresh();

                // The subtype combo is not bound here. fillObjectSubtype binds it after its list
                // is loaded, so the bound subtype id can resolve against the filled items.
                this.cboObjectType.DataBindings.Add("SelectedValue", this.bs, "object_type_id");
                // Binding SelectedValue only matches items already in the combo, which is why
                // LoadListsAndCombos must run before the first bind.
                this.cboSequenceType.DataBindings.Add("SelectedValue", this.bs, "sequence_type_id");
                // The date pickers are bound through BindableValue. NewRow writes the same
                // property to set defaults on a blank row.
                this.dteEpisodeFrom.DataBindings.Add("BindableValue", this.bs, "episode_start_date");
                this.dteEpisodeTo.DataBindings.Add("BindableValue", this.bs, "episode_end_date");
                this.chkActive.DataBindings.Add("Checked", this.bs, "active");

                this.grdDetails.DataRows.IndexOf(this.grdDetails.CurrentRow);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex);
                throw ne;
            }
            catch (Exception ex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
                throw ne;
            }
        }

        /// <summary>
        /// Fills the object type and sequence type combos from the application's shared CodeTables
        /// object. Each combo gets a fresh empty item collection and the same two flags, and no
        /// object data is involved.
        /// </summary>
        private void LoadListsAndCombos()
        {
            string METHOD_NAME = "LoadListsAndCombos";

            try
            {
                CodeTable ct = ((App)MainSDIForm.appObject).CodeTables;

                ct.BindComboBox(new CodeTableItemCollection(), this.cboObjectType, 142, true, false);
                ct.BindComboBox(new CodeTableItemCollection(), this.cboSequenceType, 148, true, false);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex);
                throw ne;
            }
            catch (Exception ex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
                throw ne;
            }
        }
         
        private void fillObjectSubtype()
        {
            string METHOD_NAME = "fillObjectSubtype";

            try {
                // The stored procedure takes one parameter, the selected object type id.
                object[] paramCollection = new object[1];

                // This does nothing while loading or when no type is selected. The subtype list
                // depends on the selected type id.
                if (!isLoading && this.cboObjectType.SelectedValue != null)
                {
                    // SelectedValue is unboxed straight to int, so the type combo's values must be
                    // boxed ints. Any other type throws, and the generic catch wraps it.
                    paramCollection[0] = (int)this.cboObjectType.SelectedValue;

                    // Runs the named stored procedure on the main form's server connection and
                    // fills the subtype combo, showing "description" and using "id" as the value.
                    // Each fill replaces the previous list.
                    CommonMethods.FillBoundCombo(this.cboObjectSubtype, MainSDIForm.Server,
                        "common_signature_object_subtypes_retrieve_p",
                        "description", "id", false, paramCollection);
                    // The subtype combo is rebound after each fill, so SelectedValue matches the
                    // current row against the new list.
                    this.cboObjectSubtype.DataBindings.Clear();
                    this.cboObjectSubtype.DataBindings.Add("SelectedValue", this.bs, "object_subtype_id");
                }
            } catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            } catch (SqlException sqlex) {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex);
                throw ne;
            } catch (Exception ex) {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
                throw ne;
            }
        }

        /// <summary>
        /// Starts a new entry. The mode and control states are switched first, then a blank object
        /// is appended through the binding source and given defaults through the bound controls.
        /// </summary>
        private void NewRow()
        {
            string METHOD_NAME = "NewRow";
            
            try
            {
                // The mode is set before SetButtonState so that it takes the New branch and
                // enables the type, subtype and date inputs for the blank row.
                this.currentMode = FormModes.New;
                this.setFormState();
                this.SetButtonState();
                // This flag brackets AddNew so the type combo's change handler skips
                // fillObjectSubtype for the blank row.
                this.bBindingOnNew = true;
                // AddNew appends a new item to the bound collection and makes it the current one,
                // so the detail controls now edit that blank object.
                this.bs.AddNew();
                this.bBindingOnNew = false;

                // Defaults for a new row: the episode starts now, has no end and is active. active
                // is set on the object as well as the checkbox, so the value is there even if the
                // checkbox binding doesn't push it.
                this.dteEpisodeFrom.BindableValue = DateTime.Now;
                this.dteEpisodeTo.BindableValue = null;
                this.chkActive.Checked = true;
                ((SignatureObject)this.bs.Current).active = true;
                
                // Remembers the new row's index, so ResetPosition selects the row being entered.
                this.bsCurrentPosition = this.bs.Position;
                ResetPosition();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex);
                throw ne;
            }
            catch (Exception ex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
                throw ne;
            }
        }

        /// <summary>
        /// Makes the grid selection and the binding position agree on bsCurrentPosition, so the
        /// highlighted row and the details panel show the same object.
        /// </summary>
        private void ResetPosition()
        {
            string METHOD_NAME = "ResetPosition";

            try
            {
                // The position is applied only if that row exists. For example, with 3 rows,
                // position 2 is valid and position 3 is skipped. This matters after a reload with
                // Include Inactive turned off, which can shrink the list.
                if ((this.grdDetails.DataRows.Count) >= this.bsCurrentPosition + 1)
                {
                    // Clearing first keeps a single highlighted row, in line with the grid's
                    // single-row selection mode.
                    this.grdDetails.SelectedRows.Clear();
                    this.grdDetails.SelectedRows.Add(this.grdDetails.DataRows[this.bsCurrentPosition]);
                    // Setting Position changes the current item and so refreshes every bound
                    // detail control to that row.
                    bs.Position = this.bsCurrentPosition;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex);
                throw ne;
            }
            catch (Exception ex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
                throw ne;
            }
        }

        /// <summary>
        /// Returns true only when validation passes, the mode is New or Edit, and the service
        /// returns an object with a positive object_id. Otherwise it returns false and the caller
        /// stays in its mode.
        /// </summary>
        private bool SaveData()
        {
            string METHOD_NAME = "SaveData";
            // Starts false, so a failed validation or a View-mode call both return false without
            // calling the service.
            bool success = false;

            try
            {

                if (validateDetails())
                {

                    if (this.currentMode == FormModes.New || this.currentMode == FormModes.Edit)
                    {
                        // The current binding item is the object being edited or the blank one
                        // added by NewRow. The whole object is sent to the service.
                        SignatureObject sigObject = (SignatureObject)this.bs.Current;
                        // The edited object is replaced in the collection by the one the service
                        // returns, so server-assigned fields such as object_id show up. A returned
                        // object_id greater than 0 is the only success signal.
                        int idx = _signatureObjectCollection.IndexOf(sigObject);
                        // Like RetrieveData, the service call runs on a worker thread while
                        // .Result blocks the UI thread until the saved object comes back.
                        _signatureObjectCollection[idx] = System.Threading.Tasks.Task.Run(() =>
                        {
                            return SignatureObjectServiceWrapper.SaveObject(sigObject);
                        }).Result;
                        // An object_id of 0 or less counts as a failed save, and the method
                        // returns false.
                        if (_signatureObjectCollection[idx].object_id > 0) {
                            success = true;
                        }
                    }
                }

                
                return success;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex);
                throw ne;
            }
            catch (Exception ex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
                throw ne;
            }
        }

        /// <summary>
        /// Checks the required combos and the date range, marking each failing field's label in
        /// Firebrick. The checks do not stop at the first failure, so every problem is shown at
        /// once.
        /// </summary>
        private bool validateDetails()
        {
            string METHOD_NAME = "ValidateDetails";

            try
            {
                // Label colours and the required marker are reset first, so that only the fields
                // failing this attempt are highlighted.
                CommonMethods.RestoreLabels(this.pnlDetails, Color.Empty);
                this.lblRequired.Visible = false;

                // Each check below can only clear this flag, never set it back, so one failure
                // makes the whole result false.
                bool isValid = true;

                // Index 0 counts as "no selection" for the object type and sequence type combos,
                // which are bound from code tables. The subtype combo only needs some item
                // selected.
                if (this.cboObjectType.SelectedIndex <= 0) {
                    isValid = false;
                    this.cboObjectType.AssociatedLabel.ForeColor = Color.Firebrick;
                    this.lblRequired.Visible = true;
                }
                
                // The subtype combo fails only when nothing is selected at all (index -1). Its
                // first item counts as a valid choice, unlike the other two combos.
                if (this.cboObjectSubtype.SelectedIndex < 0) {
                    isValid = false;
                    this.cboObjectSubtype.AssociatedLabel.ForeColor = Color.Firebrick;
                    this.lblRequired.Visible = true;
                }

                if (this.cboSequenceType.SelectedIndex <= 0)
                {
                    isValid = false;
                    this.cboSequenceType.AssociatedLabel.ForeColor = Color.Firebrick;
                    this.lblRequired.Visible = true;
                }

                // The to-date is compared only when it holds a value. An open-ended episode, with
                // no end date, always passes.
                if (this.dteEpisodeTo.Value < this.dteEpisodeFrom.Value && this.dteEpisodeTo.BindableValue != DBNull.Value) {
                    // A date-range failure colours the To label and shows a message box, but does
                    // not show the required-fields marker.
                    isValid = false;
                    this.dteEpisodeTo.AssociatedLabel.ForeColor = Color.Firebrick;
                    MessageBox.Show("The episode to-date cannot be before the episode from-date", "Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                return isValid;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex);
                throw ne;
            }
            catch (Exception ex)
            {
                TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
                throw ne;
            }
        }

		/// <summary>
		/// Only records the current row index and reselects it. The switch to Edit mode and the
		/// control states are done by btnEdit_Click before this call.
		/// </summary>
		private void EditRow()
		{
			string METHOD_NAME = "EditRow";

			try
			{
				this.bsCurrentPosition = this.bs.Position;
				ResetPosition();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException sqlex)
			{
				TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex);
				throw ne;
			}
			catch (Exception ex)
			{
				TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
				throw ne;
			}
		}


		/// <summary>
		/// Abandons a pending New or Edit. The current index is recorded, the validation marks are
		/// cleared, pending binding edits are dropped, and the list is reloaded in View mode.
		/// </summary>
		private void CancelAddorEdit()
		{
			string METHOD_NAME = "CancelAddorEdit";

			try
			{
				// The position is captured before the reload, so the same row index is reselected
				// afterwards.
				this.bsCurrentPosition = this.bs.Position;
				// Clears Firebrick labels left by a failed validateDetails, so no stale marks
				// remain after cancelling.
				CommonMethods.RestoreLabels(this.pnlDetails, Color.Empty);
                this.lblRequired.Visible = false;

				int nIndex = this.grdDetails.DataRows.IndexOf(this.grdDetails.CurrentRow);
				// CancelEdit discards pending edits. The following Refresh reloads everything from
				// the service anyway, so an unsaved new row disappears.
				this.bs.CancelEdit();
                // View mode is set before Refresh, because Refresh calls SetButtonState, which
                // would otherwise take the Edit or New branch against the reloaded data.
                this.currentMode = FormModes.View;
                this.setFormState();
                // Refresh reselects the index stored above. After a cancelled New that index was
                // the blank row, so it falls back to whatever binding chose if the shorter list
                // has no such row.
                Refresh();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException sqlex)
			{
				TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex);
				throw ne;
			}
			catch (Exception ex)
			{
				TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
				throw ne;
			}
		}

		/// <summary>
		/// Routes a double-click on any data cell to the same handler as the Details button. The
		/// handler works on the binding's current object, not on the clicked cell.
		/// </summary>
		protected void CaptureGridEvents()
		{
			string METHOD_NAME = "CaptureGridEvents";

			try
			{
				// The handlers go on the data row template's cells, so every data row built from
				// the template carries them.
				foreach (DataCell cell in this.grdDetails.DataRowTemplate.Cells)
				{
					// The handler is removed before it is added, so a double-click opens the
					// details dialog only once, even if this runs again.
					cell.DoubleClick -= new EventHandler(this.btnDetails_Click);
					cell.DoubleClick += new EventHandler(this.btnDetails_Click);
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException sqlex)
			{
				TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex);
				throw ne;
			}
			catch (Exception ex)
			{
				TortaraException ne = new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
				throw ne;
			}
		}
		
		/// <summary>
		/// Builds and lays out the controls and wires their click and change events to the handlers
		/// below. The end-date picker allows a null value and has a clear button, so an episode can
		/// be left without an end. The subtype combo starts disabled, and the grid is read-only
		/// with one row selectable at a time.
		/// </summary>
		private void InitializeComponent()
		{
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage footerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle pnlDetails_Style1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.pnlEnterCancel = new NPanel();
            this.lblRequired = new NLabel();
            this.btnSave = new NButton();
            this.btnCancel = new NButton();
            this.pnlDetails = new NNicePanel();
            this.grpSessionDetails = new NGroupBox();
            this.lblEpisodeTo = new NLabel();
            this.lblEpisodeFrom = new NLabel();
            this.dteEpisodeTo = new NJanusCalendar();
            this.dteEpisodeFrom = new NJanusCalendar();
            this.cboSequenceType = new NStandardCombo();
            this.lblSequenceType = new NLabel();
            this.lblObjectSubtype = new NLabel();
            this.cboObjectSubtype = new NStandardCombo();
            this.lblActive = new NLabel();
            this.lblObjectType = new NLabel();
            this.chkActive = new NCheckBox();
            this.cboObjectType = new NStandardCombo();
            this.pnlNewEditDelete = new NPanel();
            this.btnClone = new NButton();
            this.btnDetails = new NButton();
            this.btnEdit = new NButton();
            this.btnNew = new NButton();
            this.pnlGrid = new NPanel();
            this.grdDetails = new NGrid();
            this.dataRow2 = new Xceed.Grid.DataRow();
            this.groupByRow3 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.pnlTop = new NPanel();
            this.chkIncludeInactive = new NCheckBox();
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
            // pnlLeftSizable
            // 
            this.pnlLeftSizable.Size = new System.Drawing.Size(2, 518);
            // 
            // pnlRightSizable
            // 
            this.pnlRightSizable.Location = new System.Drawing.Point(786, 1);
            this.pnlRightSizable.Size = new System.Drawing.Size(2, 518);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlNewEditDelete);
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.pnlEnterCancel);
            this.pnlMain.Location = new System.Drawing.Point(2, 1);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.pnlMain.Size = new System.Drawing.Size(784, 518);
            // 
            // pnlBottomSizable
            // 
            this.pnlBottomSizable.Location = new System.Drawing.Point(0, 519);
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
            this.pnlEnterCancel.Location = new System.Drawing.Point(8, 482);
            this.pnlEnterCancel.Name = "pnlEnterCancel";
            this.pnlEnterCancel.Required = false;
            this.pnlEnterCancel.Size = new System.Drawing.Size(766, 34);
            this.pnlEnterCancel.TabIndex = 2;
            this.pnlEnterCancel.WidthFactor = 1D;
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(0, 9);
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
            this.btnSave.Location = new System.Drawing.Point(611, 5);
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
            this.btnCancel.Location = new System.Drawing.Point(691, 5);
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
            containerImage1.ClipArt = default(PureComponents.NicePanel.ImageClipArt);
            containerImage1.Image = null;
            containerImage1.Size = default(PureComponents.NicePanel.ContainerImageSize);
            containerImage1.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage1;
            this.pnlDetails.Controls.Add(this.grpSessionDetails);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            footerImage1.ClipArt = default(PureComponents.NicePanel.ImageClipArt);
            footerImage1.Image = null;
            this.pnlDetails.FooterImage = footerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage1.ClipArt = (PureComponents.NicePanel.ImageClipArt)31;
            headerImage1.Image = null;
            this.pnlDetails.HeaderImage = headerImage1;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(8, 383);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(766, 99);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(123, 162, 231);
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(1, 45, 150);
            containerStyle1.BorderStyle = (PureComponents.NicePanel.BorderStyle)2;
            containerStyle1.CaptionAlign = default(PureComponents.NicePanel.CaptionAlign);
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(99, 117, 214);
            containerStyle1.FillStyle = (PureComponents.NicePanel.FillStyle)1;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = (PureComponents.NicePanel.Shape)1;
            pnlDetails_Style1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(9, 42, 127);
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(102, 145, 215);
            panelHeaderStyle1.FillStyle = (PureComponents.NicePanel.FillStyle)2;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(169, 198, 237);
            panelHeaderStyle1.Size = (PureComponents.NicePanel.PanelHeaderSize)16;
            pnlDetails_Style1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(102, 145, 215);
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(9, 42, 127);
            panelHeaderStyle2.FillStyle = (PureComponents.NicePanel.FillStyle)1;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(215, 230, 251);
            panelHeaderStyle2.Size = (PureComponents.NicePanel.PanelHeaderSize)24;
            pnlDetails_Style1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = pnlDetails_Style1;
            this.pnlDetails.TabIndex = 3;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1D;
            // 
            // grpSessionDetails
            // 
            this.grpSessionDetails.AssociatedLabel = null;
            this.grpSessionDetails.CanGrowHorizontally = false;
            this.grpSessionDetails.CanGrowVertically = false;
            this.grpSessionDetails.Controls.Add(this.lblEpisodeTo);
            this.grpSessionDetails.Controls.Add(this.lblEpisodeFrom);
            this.grpSessionDetails.Controls.Add(this.dteEpisodeTo);
            this.grpSessionDetails.Controls.Add(this.dteEpisodeFrom);
            this.grpSessionDetails.Controls.Add(this.cboSequenceType);
            this.grpSessionDetails.Controls.Add(this.lblObjectSubtype);
            this.grpSessionDetails.Controls.Add(this.cboObjectSubtype);
            this.grpSessionDetails.Controls.Add(this.lblActive);
            this.grpSessionDetails.Controls.Add(this.lblSequenceType);
            this.grpSessionDetails.Controls.Add(this.lblObjectType);
            this.grpSessionDetails.Controls.Add(this.chkActive);
            this.grpSessionDetails.Controls.Add(this.cboObjectType);
            this.grpSessionDetails.FixedHeight = 0D;
            this.grpSessionDetails.FixedWidth = 0D;
            this.grpSessionDetails.HeightFactor = 1D;
            this.grpSessionDetails.Location = new System.Drawing.Point(11, 6);
            this.grpSessionDetails.Name = "grpSessionDetails";
            this.grpSessionDetails.Required = false;
            this.grpSessionDetails.Size = new System.Drawing.Size(746, 80);
            this.grpSessionDetails.TabIndex = 0;
            this.grpSessionDetails.TabStop = false;
            this.grpSessionDetails.Text = "Properties:";
            this.grpSessionDetails.WidthFactor = 1D;
            // 
            // lblEpisodeTo
            // 
            this.lblEpisodeTo.AssociatedLabel = null;
            this.lblEpisodeTo.AutoSize = true;
            this.lblEpisodeTo.IsDataLabel = false;
            this.lblEpisodeTo.Location = new System.Drawing.Point(607, 51);
            this.lblEpisodeTo.Name = "lblEpisodeTo";
            this.lblEpisodeTo.Required = false;
            this.lblEpisodeTo.Size = new System.Drawing.Size(23, 13);
            this.lblEpisodeTo.TabIndex = 77;
            this.lblEpisodeTo.Text = "To:";
            // 
            // lblEpisodeFrom
            // 
            this.lblEpisodeFrom.AssociatedLabel = null;
            this.lblEpisodeFrom.AutoSize = true;
            this.lblEpisodeFrom.IsDataLabel = false;
            this.lblEpisodeFrom.Location = new System.Drawing.Point(391, 51);
            this.lblEpisodeFrom.Name = "lblEpisodeFrom";
            this.lblEpisodeFrom.Required = false;
            this.lblEpisodeFrom.Size = new System.Drawing.Size(74, 13);
            this.lblEpisodeFrom.TabIndex = 76;
            this.lblEpisodeFrom.Text = "Episode From:";
            // 
            // dteEpisodeTo
            // 
            this.dteEpisodeTo.AssociatedLabel = this.lblEpisodeTo;
            this.dteEpisodeTo.BindableValue = new System.DateTime(2013, 2, 12, 0, 0, 0, 0);
            this.dteEpisodeTo.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteEpisodeTo.DropDownCalendar.Name = "";
            this.dteEpisodeTo.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteEpisodeTo.DropDownCalendar.TabIndex = 0;
            this.dteEpisodeTo.EditStyle = (Janus.Windows.CalendarCombo.EditStyle)1;
            this.dteEpisodeTo.IsDirty = false;
            this.dteEpisodeTo.Location = new System.Drawing.Point(642, 48);
            this.dteEpisodeTo.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteEpisodeTo.Name = "dteEpisodeTo";
            this.dteEpisodeTo.Nullable = true;
            this.dteEpisodeTo.Required = false;
            this.dteEpisodeTo.ShowNullButton = true;
            this.dteEpisodeTo.Size = new System.Drawing.Size(84, 20);
            this.dteEpisodeTo.TabIndex = 75;
            this.dteEpisodeTo.Value = new System.DateTime(2013, 2, 12, 0, 0, 0, 0);
            // 
            // dteEpisodeFrom
            // 
            this.dteEpisodeFrom.AssociatedLabel = this.lblEpisodeFrom;
            this.dteEpisodeFrom.BindableValue = new System.DateTime(2013, 2, 12, 0, 0, 0, 0);
            this.dteEpisodeFrom.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteEpisodeFrom.DropDownCalendar.Name = "";
            this.dteEpisodeFrom.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteEpisodeFrom.DropDownCalendar.TabIndex = 0;
            this.dteEpisodeFrom.EditStyle = (Janus.Windows.CalendarCombo.EditStyle)1;
            this.dteEpisodeFrom.IsDirty = false;
            this.dteEpisodeFrom.Location = new System.Drawing.Point(496, 48);
            this.dteEpisodeFrom.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteEpisodeFrom.Name = "dteEpisodeFrom";
            this.dteEpisodeFrom.Nullable = true;
            this.dteEpisodeFrom.Required = true;
            this.dteEpisodeFrom.Size = new System.Drawing.Size(95, 20);
            this.dteEpisodeFrom.TabIndex = 74;
            this.dteEpisodeFrom.Value = new System.DateTime(2013, 2, 12, 0, 0, 0, 0);
            // 
            // cboSequenceType
            // 
            this.cboSequenceType.AssociatedLabel = this.lblSequenceType;
            this.cboSequenceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSequenceType.FormattingEnabled = true;
            this.cboSequenceType.IsDirty = false;
            this.cboSequenceType.Location = new System.Drawing.Point(496, 16);
            this.cboSequenceType.Name = "cboSequenceType";
            this.cboSequenceType.Required = true;
            this.cboSequenceType.Size = new System.Drawing.Size(128, 21);
            this.cboSequenceType.TabIndex = 3;
            // 
            // lblSequenceType
            // 
            this.lblSequenceType.AssociatedLabel = null;
            this.lblSequenceType.IsDataLabel = false;
            this.lblSequenceType.Location = new System.Drawing.Point(388, 21);
            this.lblSequenceType.Name = "lblSequenceType";
            this.lblSequenceType.Required = false;
            this.lblSequenceType.Size = new System.Drawing.Size(134, 18);
            this.lblSequenceType.TabIndex = 67;
            this.lblSequenceType.Text = "Sequence Type:";
            // 
            // lblObjectSubtype
            // 
            this.lblObjectSubtype.AssociatedLabel = null;
            this.lblObjectSubtype.IsDataLabel = false;
            this.lblObjectSubtype.Location = new System.Drawing.Point(17, 51);
            this.lblObjectSubtype.Name = "lblObjectSubtype";
            this.lblObjectSubtype.Required = false;
            this.lblObjectSubtype.Size = new System.Drawing.Size(100, 18);
            this.lblObjectSubtype.TabIndex = 73;
            this.lblObjectSubtype.Text = "Object Subtype:";
            // 
            // cboObjectSubtype
            // 
            this.cboObjectSubtype.AssociatedLabel = this.lblObjectSubtype;
            this.cboObjectSubtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboObjectSubtype.Enabled = false;
            this.cboObjectSubtype.FormattingEnabled = true;
            this.cboObjectSubtype.IsDirty = false;
            this.cboObjectSubtype.Location = new System.Drawing.Point(123, 48);
            this.cboObjectSubtype.Name = "cboObjectSubtype";
            this.cboObjectSubtype.Required = true;
            this.cboObjectSubtype.Size = new System.Drawing.Size(192, 21);
            this.cboObjectSubtype.TabIndex = 2;
            // 
            // lblActive
            // 
            this.lblActive.AssociatedLabel = null;
            this.lblActive.AutoSize = true;
            this.lblActive.IsDataLabel = false;
            this.lblActive.Location = new System.Drawing.Point(665, 21);
            this.lblActive.Name = "lblActive";
            this.lblActive.Required = false;
            this.lblActive.Size = new System.Drawing.Size(40, 13);
            this.lblActive.TabIndex = 68;
            this.lblActive.Text = "Active:";
            // 
            // lblObjectType
            // 
            this.lblObjectType.AssociatedLabel = null;
            this.lblObjectType.IsDataLabel = false;
            this.lblObjectType.Location = new System.Drawing.Point(17, 21);
            this.lblObjectType.Name = "lblObjectType";
            this.lblObjectType.Required = false;
            this.lblObjectType.Size = new System.Drawing.Size(100, 16);
            this.lblObjectType.TabIndex = 65;
            this.lblObjectType.Text = "Object Type:";
            // 
            // chkActive
            // 
            this.chkActive.AssociatedLabel = null;
            this.chkActive.AutoSize = true;
            this.chkActive.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkActive.Checked = true;
            this.chkActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActive.IsDirty = false;
            this.chkActive.Location = new System.Drawing.Point(711, 21);
            this.chkActive.Name = "chkActive";
            this.chkActive.Required = true;
            this.chkActive.Size = new System.Drawing.Size(15, 14);
            this.chkActive.TabIndex = 5;
            this.chkActive.UseVisualStyleBackColor = true;
            // 
            // cboObjectType
            // 
            this.cboObjectType.AssociatedLabel = this.lblObjectType;
            this.cboObjectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboObjectType.FormattingEnabled = true;
            this.cboObjectType.IsDirty = false;
            this.cboObjectType.Location = new System.Drawing.Point(123, 18);
            this.cboObjectType.Name = "cboObjectType";
            this.cboObjectType.Required = true;
            this.cboObjectType.Size = new System.Drawing.Size(192, 21);
            this.cboObjectType.TabIndex = 1;
            this.cboObjectType.SelectedIndexChanged += new System.EventHandler(this.cboObjectType_SelectedIndexChanged);
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.AssociatedLabel = null;
            this.pnlNewEditDelete.BackColor = System.Drawing.Color.Transparent;
            this.pnlNewEditDelete.CanGrowHorizontally = true;
            this.pnlNewEditDelete.CanGrowVertically = false;
            this.pnlNewEditDelete.Controls.Add(this.btnClone);
            this.pnlNewEditDelete.Controls.Add(this.btnDetails);
            this.pnlNewEditDelete.Controls.Add(this.btnEdit);
            this.pnlNewEditDelete.Controls.Add(this.btnNew);
            this.pnlNewEditDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNewEditDelete.FixedHeight = 0D;
            this.pnlNewEditDelete.FixedWidth = 0D;
            this.pnlNewEditDelete.HeightFactor = 1D;
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 348);
            this.pnlNewEditDelete.Name = "pnlNewEditDelete";
            this.pnlNewEditDelete.Required = false;
            this.pnlNewEditDelete.Size = new System.Drawing.Size(766, 35);
            this.pnlNewEditDelete.TabIndex = 11;
            this.pnlNewEditDelete.WidthFactor = 1D;
            // 
            // btnClone
            // 
            this.btnClone.AssociatedLabel = null;
            this.btnClone.AssociatedMenuName = null;
            this.btnClone.ButtonFunction = default(Tortara.Framework.Controls.NButton.ButtonType);
            this.btnClone.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClone.Location = new System.Drawing.Point(610, 6);
            this.btnClone.Name = "btnClone";
            this.btnClone.Required = false;
            this.btnClone.Size = new System.Drawing.Size(75, 23);
            this.btnClone.TabIndex = 3;
            this.btnClone.Text = "Clone";
            this.btnClone.UseVisualStyleBackColor = true;
            this.btnClone.Click += new System.EventHandler(this.btnClone_Click);
            // 
            // btnDetails
            // 
            this.btnDetails.AssociatedLabel = null;
            this.btnDetails.AssociatedMenuName = null;
            this.btnDetails.ButtonFunction = default(Tortara.Framework.Controls.NButton.ButtonType);
            this.btnDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDetails.Location = new System.Drawing.Point(691, 6);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Required = false;
            this.btnDetails.Size = new System.Drawing.Size(75, 23);
            this.btnDetails.TabIndex = 2;
            this.btnDetails.Text = "Details";
            this.btnDetails.UseVisualStyleBackColor = true;
            this.btnDetails.Click += new System.EventHandler(this.btnDetails_Click);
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
            this.pnlGrid.Size = new System.Drawing.Size(766, 340);
            this.pnlGrid.TabIndex = 30;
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
            this.grdDetails.Size = new System.Drawing.Size(766, 316);
            this.grdDetails.TabIndex = 0;
            this.grdDetails.Title = "";
            this.grdDetails.TreeLineColor = System.Drawing.Color.Gray;
            this.grdDetails.UIStyle = (Xceed.UI.UIStyle)1;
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
            this.pnlTop.Controls.Add(this.chkIncludeInactive);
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
            this.pnlTop.Size = new System.Drawing.Size(766, 24);
            this.pnlTop.TabIndex = 0;
            this.pnlTop.WidthFactor = 1D;
            // 
            // chkIncludeInactive
            // 
            this.chkIncludeInactive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIncludeInactive.AssociatedLabel = null;
            this.chkIncludeInactive.IsDirty = false;
            this.chkIncludeInactive.Location = new System.Drawing.Point(603, 5);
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
            // SignatureObjectSetup
            // 
            this.Name = "SignatureObjectSetup";
            this.Size = new System.Drawing.Size(788, 520);
            this.pnlMain.ResumeLayout(false);
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.grpSessionDetails.ResumeLayout(false);
            this.grpSessionDetails.PerformLayout();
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

        #region EventHandlers

        #region Control EventHandlers
        #region Button EventHandlers
        /// <summary>
        /// Starts a new object. Errors end here and are shown to the user instead of being
        /// rethrown, as in every button handler below.
        /// </summary>
        private void btnNew_Click(object sender, System.EventArgs e) {
            string METHOD_NAME = "btnNew_Click";

            try {
                // NewRow runs while editLock is still true, so the type-change events raised by
                // AddNew cannot enable the subtype combo early.
                this.NewRow();
                // From here on, picking an object type enables the subtype combo through the
                // type-change handler.
                this.editLock = false;
                // The subtype combo starts disabled for a new row.
                // cboObjectType_SelectedIndexChanged enables it once a type is picked.
                this.cboObjectSubtype.Enabled = false;

            } catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Event handlers are the top level, so errors are shown here instead of being
                // rethrown.
                Error.Show(ne);

            } catch (SqlException sqlex) {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex));

            } catch (Exception ex) {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Switches the selected object into Edit mode and records its current episode dates for
        /// the checks done in btnSave_Click.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e) {
            string METHOD_NAME = "btnEdit_Click";
            // The current row is read before the try block, so an empty list fails here and is not
            // reported through Error.Show.
            SignatureObject thisSignatureObject = (SignatureObject)this.bs.Current;
            
            try {
                // The mode is set before SetButtonState runs, because its Edit branch reads
                // has_been_signed from the current object to decide which combos stay locked.
                this.currentMode = FormModes.Edit;
                // Snapshot of the episode dates as they were before editing. btnSave_Click
                // compares the new dates with these to decide whether signatures would be voided.
                this.currentEpisodeStart = Convert.ToDateTime(thisSignatureObject.episode_start_date);
                
                // Handles both a DBNull and a null end date as "no end date". This keeps
                // currentEpisodeEnd null for open-ended episodes.
                if ((object)thisSignatureObject.episode_end_date == DBNull.Value || thisSignatureObject.episode_end_date == null) {
                    this.currentEpisodeEnd = null;
                } else {
                    this.currentEpisodeEnd = Convert.ToDateTime(thisSignatureObject.episode_end_date);
                }
                
                // setFormState disables the subtype combo and SetButtonState re-enables it, unless
                // the object has been signed. This order lets the Edit branch decide.
                this.setFormState();
                this.SetButtonState();
                // editLock is cleared after the states are set. For a signed object the type combo
                // is disabled, so no type change can re-enable the subtype combo.
                this.editLock = false;
                
                // Reselects the row being edited so the grid highlight and the details panel stay
                // on the same object.
                this.EditRow();

            } catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);

            } catch (SqlException sqlex) {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex));

            } catch (Exception ex) {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion Button EventHandlers

        #region ComboBox EventHandlers
                    /// <summary>
                    /// Also fires when binding sets the combo's SelectedValue, for example when the
                    /// user picks another grid row. The subtype list is then refilled for that
                    /// row's type.
                    /// </summary>
                    private void cboObjectType_SelectedIndexChanged(object sender, System.EventArgs e)
                    {
                        string METHOD_NAME = "cboObjectType_SelectedIndexChanged";

                        try
                        {
                            object[] paramCollection = new object[1];
                            
                            // bBindingOnNew is true while bs.AddNew runs. The position change to
                            // the blank row would otherwise reload the subtype list mid-insert.
                            // isLoading blocks the reload during InitForm.
                            if (!isLoading && bBindingOnNew == false)
                            {
                                // fillObjectSubtype rebinds the subtype combo after filling it, so
                                // the current object's subtype is matched against the new list.
                                fillObjectSubtype();
                            }
                            // The subtype combo is enabled only after a type has been chosen in
                            // New or Edit. editLock is true again in View mode, so this line
                            // leaves it untouched.
                            if (editLock == false)
                            {
                                this.cboObjectSubtype.Enabled = true;
                            }
                        }
                        catch (TortaraException ne)
                        {
                            ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                            Error.Show(ne);

                        }
                        catch (SqlException sqlex)
                        {
                            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex));

                        }
                        catch (Exception ex)
                        {
                            Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
                        }
                    }

        #endregion ComboBox EventHandlers
        /// <summary>
        /// Saves the current object. In Edit mode it first asks the service how many existing
        /// signatures fall outside a narrowed episode, and asks the user to confirm before a save
        /// that would void them.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnSave_Click";
            // The current row and the dates are read before the try block. Failures here are not
            // routed through Error.Show.
            SignatureObject thisSignatureObject = (SignatureObject)this.bs.Current;
            // The new start date comes from the picker's Value, while the new end date below is
            // read from the bound object.
            DateTime newEpisodeStart = Convert.ToDateTime(this.dteEpisodeFrom.Value);
            DateTime? newEpisodeEnd;
            // This flag gates the save. It starts true, so New mode and edits that don't narrow
            // the episode save without prompting. Each narrowing branch sets it to false until the
            // user confirms or the count comes back zero.
            Boolean displaySignatureAlert = true;
            
            // Only a null end date counts as no end here. btnEdit_Click also treats DBNull as no
            // end when it takes its snapshot.
            if (thisSignatureObject.episode_end_date == null) {
                newEpisodeEnd = null;
            } else {
                newEpisodeEnd = Convert.ToDateTime(thisSignatureObject.episode_end_date);
            }
            
            try {
                // New objects skip the void checks entirely, because they have no existing
                // signatures to lose.
                if (this.currentMode == FormModes.Edit) {
                    int signatureCount;
                    // The start date was moved later. Signatures dated before the new start would
                    // be voided, so they are counted first. The save goes ahead only if there are
                    // none, or if the user confirms both dialogs. Cancelling either dialog leaves
                    // displaySignatureAlert false, which skips SaveData and keeps the form in Edit
                    // mode.
                    if (this.currentEpisodeStart < newEpisodeStart) {//Changing Start Date
                        displaySignatureAlert = false;
                        //Get Signature Counts before new Episode Start Date
                        signatureCount = System.Threading.Tasks.Task.Run(() => {
                            return SignatureObjectServiceWrapper.GetSignatureCountBeforeStartDate(thisSignatureObject);
                        }).Result;
                        if (signatureCount > 0) {//Start Date changed
                            // The date in the warning always uses the MM/dd/yyyy pattern, whatever
                            // the user's culture.
                            if (MessageBox.Show("The episode start-date entered is greater than the existing episode start-date." + Environment.NewLine + Environment.NewLine + " If you click OK, ALL signatures entered for this " + thisSignatureObject.object_type_description.ToString() + " type " + Environment.NewLine + "entered before: " + Convert.ToDateTime(newEpisodeStart).ToString("MM/dd/yyyy") + " will be voided." + Environment.NewLine + Environment.NewLine + "Are you sure you want to proceed?", "Warning!", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK) {
                                if (MessageBox.Show("You are about to VOID " + signatureCount.ToString() + " existing signatures. Are you sure you want to do this?", "Confirm signature void", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK) {
                                    displaySignatureAlert = true;
                                }
                            }
                        } else {
                            displaySignatureAlert = true;
                        }
                    }
                    // newEpisodeEnd comes from the bound object, not from the calendar control, so
                    // it reflects whatever binding has already pushed into episode_end_date. A
                    // cleared end date gives no value, and this branch is skipped.
                    if (newEpisodeEnd.HasValue) {//Changing End Date 
                        // This branch runs when an end date is added where there was none, or when
                        // the end date is moved earlier. In both cases signatures after the new
                        // end would be voided. For example, an end moved from 12/31 to 06/30
                        // counts the signatures after 06/30.
                        if (displaySignatureAlert && ((this.currentEpisodeEnd == null && newEpisodeEnd.HasValue) || this.currentEpisodeEnd.Value > newEpisodeEnd.Value)) {
                            displaySignatureAlert = false;
                            //Get Signatures After new End Date
                            signatureCount = System.Threading.Tasks.Task.Run(() => {
                                return SignatureObjectServiceWrapper.GetSignatureCountBeyondEndDate(thisSignatureObject);
                            }).Result;
                            // With no signatures after the new end, the save goes ahead without
                            // any dialog.
                            if (signatureCount > 0) {//End Date Changed
                                if (MessageBox.Show("The episode end-date entered is greater than the existing episode end-date." + Environment.NewLine + Environment.NewLine + " If you click OK, ALL signatures entered for this " + thisSignatureObject.object_type_description.ToString() + " type " + Environment.NewLine + "entered after: " + Convert.ToDateTime(newEpisodeEnd).ToString("MM/dd/yyyy") + " will be voided." + Environment.NewLine + Environment.NewLine + "Are you sure you want to proceed?", "Warning!", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK) {
                                    if (MessageBox.Show("You are about to VOID " + signatureCount.ToString() + " existing signatures. Are you sure you want to do this?", "Confirm signature void", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK) {
                                        displaySignatureAlert = true;
                                    }
                                }
                            } else {//nothing other than end date changed.
                                displaySignatureAlert = true;
                            }
                        }
                    }
                }
                // The && short-circuits, so SaveData runs only when no void warning is pending or
                // the user confirmed. A failed validation or a non-positive object_id keeps the
                // form in its current mode.
                if (displaySignatureAlert && this.SaveData()) {
                    // View mode is set before Refresh so that the SetButtonState call inside
                    // Refresh takes the permission-based View branch.
                    this.currentMode = FormModes.View;
                    // The reload replaces the collection, including the item SaveData just swapped
                    // in, with a fresh copy from the service.
                    this.Refresh();
                    this.setFormState();
                    this.SetButtonState();
                    // editLock is set back to true, so type changes no longer enable the subtype
                    // combo.
                    this.editLock = true;
                    // Reselects the index stored by NewRow or EditRow, so the saved object stays
                    // highlighted as long as the reloaded order keeps it at that index.
                    ResetPosition();
                }
            } catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            } catch (SqlException sqlex) {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex));
            } catch (Exception ex) {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

		/// <summary>
		/// One button serves two roles: it closes the form in View mode and abandons the current
		/// change otherwise.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnCancel_Click";

			try
			{
				// In View mode the Cancel button is labelled Close and closes the form. In New or
				// Edit mode it abandons the changes.
				if (currentMode == FormModes.View)
				{
					// The form's Tag is passed as a string to Close, so it must be set when the
					// form is opened. A null Tag throws, and the generic catch shows the error.
					this.Close(this.Tag.ToString());
				}
				else
				{
					// CancelAddorEdit already returns to View mode and reloads. The two calls
					// below apply the View control and button states again afterwards.
					this.CancelAddorEdit();
					this.setFormState();
					this.SetButtonState();
					// editLock is set back to true, so type changes no longer enable the subtype
					// combo.
					this.editLock = true;					
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch (SqlException sqlex)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
		}
        /// <summary>
        /// Reloads the list with or without inactive objects each time the checkbox changes.
        /// </summary>
        private void chkIncludeInactive_CheckedChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "chkIncludeInactive_CheckedChanged";

            try
            {
                // The field is set before Refresh, which reads it for the reload.
                this.includeInactive = this.chkIncludeInactive.Checked;                           
                // The reload goes through Refresh, so the stored row index is reselected if the
                // new list is long enough.
                this.Refresh();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Opens the signature detail screen as a dialog for the binding's current object. It is
        /// reached from the Details button and from a double-click on any grid cell.
        /// </summary>
        private void btnDetails_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnDetails_Click";

            try
            {
                object[] pc = new object[1];
                // The current object is handed to the details dialog as its single argument.
                pc[0] = (SignatureObject)this.bs.Current;
                // The dialog runs under this form's security object id, and its screen is named by
                // its full type name string.
                base.SdiParent.ShowDialogDoc("Solsalio.Client.SignatureDetailSetup", "Object Detail", base.SecurityObjectID, false, 0, 0, pc);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Opens the clone dialog for the current object, then reloads the list so any copy it
        /// created appears.
        /// </summary>
        private void btnClone_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnClone_Click";

            try
            {
                object[] pc = new object[1];
                // The current binding item is passed as the dialog's single argument.
                pc[0] = (SignatureObject)this.bs.Current;
                // The clone dialog receives the current object as its only argument.
                base.SdiParent.ShowDialogDoc("Solsalio.Client.SignatureObjectCopy", "Clone Object", 26, false, 0, 0, pc);
                // The list is reloaded after the clone dialog closes, so a newly created copy
                // appears.
                this.RetrieveData(this.chkIncludeInactive.Checked);
                // Refresh fetches again with the stored Include Inactive choice, binds the new
                // collection and reselects the remembered row. RefreshScreen, from the base form,
                // is then called.
                this.Refresh();
                this.RefreshScreen();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion Control EventHandlers
        #endregion EventHandlers
    }
}
