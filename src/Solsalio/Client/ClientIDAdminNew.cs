/*
 * Lets a user browse patients in a grid and, through service calls, change a patient's display ID
 * or flip its Deleted or Active flag. Display runs InitForm, which sets the buttons from
 * _currentMode, loads _patientList, filters it into _patientListFiltered, binds that list through
 * a new BindingSource _bs and copies _bs.Current into the detail labels. The filter check boxes
 * re-filter and re-bind the list already loaded, without calling the service again. Edit, Save and
 * Cancel move _currentMode between None and Edit, and each change is followed by setFormState.
 * Helper methods add their frame to a TortaraException and rethrow it, while event handlers show
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using Xceed.Grid;

using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Shared.PatientIDAdmin;
using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.ClientIDAdmin;

namespace Solsalio.Client
{
    /// <summary>
    /// A child document screen built on MethCenteredSDIChildDoc. Its public new Dispose and its
    /// Dispose(bool) override split the cleanup between them.
    /// </summary>
    public class ClientIDAdminNew : MethCenteredSDIChildDoc, IDisposable
    {
        /// <summary>
        /// Preference key read in SaveData. Its value is a comma-separated list of single
        /// characters that a new display ID may contain besides ASCII letters and digits.
        /// </summary>
        private const string PREF_NAME_ALLOWED_SPECIAL_CHARS = "PatientIdAllowedSpecialCharacters";
        /// <summary>
        /// Every method pairs this with its own name when it pushes a frame onto a TortaraException
        /// call stack, so each frame names this form.
        /// </summary>
        private const string CLASS_NAME = "ClientIDAdminNew";

        #region Designer Controls
        #region Grid
        protected Xceed.Grid.DataRow dataRowTemplate1;
        /// <summary>
        /// InitForm adds this row to the grid's fixed header rows and hides it. After that, only
        /// chkShowGroupByRow changes its visibility.
        /// </summary>
        protected Xceed.Grid.GroupByRow groupByRow1;
        protected Xceed.Grid.ColumnManagerRow columnManagerRow1;
        #endregion
        #region Details
        /// <summary>
        /// Holds the current ID and name labels and the new ID box. setFormState enables it only in
        /// New or Edit mode, so the new ID can be typed only after Edit.
        /// </summary>
        protected Tortara.Framework.Controls.NNicePanel pnlDetails;
        protected Tortara.Framework.Controls.NPanel pnlEnterCancel;
        /// <summary>
        /// setFormState enables Save only in New or Edit mode, and then only when the user has save
        /// permission.
        /// </summary>
        protected Tortara.Framework.Controls.NButton btnSave;
        /// <summary>
        /// Serves as Close in None mode and as Cancel in New or Edit mode. setFormState sets its
        /// caption, and btnCancel_Click picks the action from _currentMode.
        /// </summary>
        protected Tortara.Framework.Controls.NButton btnCancel;
        private Tortara.Framework.Controls.NLabel lblSessionEnd;
        private Tortara.Framework.Controls.NLabel lblSessionStart;
        private Tortara.Framework.Controls.NCheckBox chkCountAsSession;
        private Tortara.Framework.Controls.NLabel lblEntryDate;
        private Tortara.Framework.Controls.NLabel lblBillableUnits;
        private Tortara.Framework.Controls.NStandardCombo cboNoteType;
        private Tortara.Framework.Controls.NLabel lblNoteType;
        private Tortara.Framework.Controls.NPanel pnlGroupInfo;
        private Tortara.Framework.Controls.NButton cmdAssociate;
        private Tortara.Framework.Controls.NCheckBox chkAttended;
        private Tortara.Framework.Controls.NStandardCombo cboGroupName;
        private Tortara.Framework.Controls.NLabel lblGroupName;
        private Tortara.Framework.Controls.NTimeControl timeStart;
        private Tortara.Framework.Controls.NTimeControl timeEnd;
        #endregion
        #region NewEditDelete
        protected Tortara.Framework.Controls.NPanel pnlNewEditDelete;
        private Tortara.Framework.Controls.NButton btnViewNote;
        protected Tortara.Framework.Controls.NButton btnPrint;
        protected Tortara.Framework.Controls.NButton btnDelete;
        protected Tortara.Framework.Controls.NButton btnEdit;
        protected Tortara.Framework.Controls.NButton btnNew;
        #endregion
        #region GridPanel
        protected Tortara.Framework.Controls.NPanel pnlGrid;
        /// <summary>
        /// BindGrid clears and rebuilds the columns on every call, so any column change belongs
        /// there and not in the designer.
        /// </summary>
        protected Tortara.Framework.Controls.NGrid grdDetails;
        /// <summary>
        /// The designer sets this as the grid's DataRowTemplate. BindGrid attaches Cell_Click to
        /// its cells and Dispose detaches it from them.
        /// </summary>
        protected Xceed.Grid.DataRow dataRow2;
        protected Xceed.Grid.ColumnManagerRow columnManagerRow3;
        protected Tortara.Framework.Controls.NPanel pnlTop;
        /// <summary>
        /// FilterData reads this together with chkIncludeInactive to pick one of its four filters.
        /// </summary>
        protected Tortara.Framework.Controls.NCheckBox chkViewDeleted;
        /// <summary>
        /// Its CheckedChanged handler shows or hides groupByRow1.
        /// </summary>
        protected Tortara.Framework.Controls.NCheckBox chkShowGroupByRow;
        protected System.Windows.Forms.TextBox txtBaseCompanyID;
        protected System.Windows.Forms.TextBox txtBaseSiteID;
        protected System.Windows.Forms.TextBox txtBaseUserID;
        protected System.Windows.Forms.TextBox txtBasePatientID;
        #endregion
        #endregion
        #region Form Level Variables
        /// <summary>
        /// setFormState and btnCancel_Click treat enuNew and enuEdit alike, while enuNone is the
        /// browsing state.
        /// </summary>
        private enum formMode { enuNone, enuNew, enuEdit };
        /// <summary>
        /// Starts as enuNone in the constructor, and every handler that changes it calls
        /// setFormState right after.
        /// </summary>
        private formMode _currentMode { get; set; }
        /// <summary>
        /// The full list returned by the service, replaced only by RetrieveData. Delete and
        /// Activate change its DTOs in place, and FilterData derives the grid list from it.
        /// </summary>
        private List<ClientIDAdminDTO> _patientList;
        /// <summary>
        /// Either the same list instance as _patientList, when both boxes are checked, or a new
        /// list that holds references to the same DTOs.
        /// </summary>
        private List<ClientIDAdminDTO> _patientListFiltered;
        /// <summary>
        /// BindGrid replaces it on every call. It stays null until the first BindGrid, so any
        /// method that reads _bs.Current needs InitForm to have run first.
        /// </summary>
        private BindingSource _bs;
        #endregion
        #region Constructors
        public ClientIDAdminNew()
        {
            //Set the current mode to NONE when form initially loads
            _currentMode = formMode.enuNone;

            // This creates and lays out the controls only. The grid gets its columns and data
            // later, when Display runs InitForm.
            InitializeComponent();
        }
        #endregion
        #region Display Methods
        /// <summary>
        /// Both Display overloads only run InitForm. Each one adds its own frame to the call stack
        /// of a TortaraException, and wraps any other exception in one.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string methodName = "Display";
            try
            {
                //Initialization method
                InitForm();
            }
            catch (TortaraException NE)
            {
                // The exception already holds the frames of the inner methods, and this adds the
                // Display frame on top before passing it on.
                NE.CallStack.Push(CLASS_NAME, methodName);
                throw NE;
            }
            catch (SqlException sqlEX)
            {
                // A SqlException is wrapped the same way as any other exception, so the resulting
                // TortaraException has this method as its origin.
                throw new TortaraException("", CLASS_NAME, methodName, sqlEX);
            }
            catch (Exception Ex)
            {
                // This general catch has to stay last, because C# rejects a catch clause that an
                // earlier clause already covers.
                throw new TortaraException("", CLASS_NAME, methodName, Ex);
            }
        }
        #endregion
        #region Event Handlers

        protected void chkShowGroupByRow_CheckedChanged(object sender, EventArgs e)
        {
            string methodName = "chkShowGroupByRow_CheckedChanged()";

            try
            {
                // The row's visibility simply follows the check box, and the grid's data and
                // columns stay unchanged.
                if (this.chkShowGroupByRow.Checked)
                {
                    this.groupByRow1.Visible = true;
                }
                else
                {
                    this.groupByRow1.Visible = false;
                }

            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, methodName);
                // Event handlers end the exception chain, so they show the error and return
                // instead of rethrowing, and the form stays open.
                Tortara.Framework.Common.Error.Show(NE);
            }
            catch (Exception Ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, Ex));
            }
        }

        /// <summary>
        /// This hides Component.Dispose rather than overriding it. It unhooks the cell click
        /// handlers and then calls the base Dispose, and it also runs when called through IDisposable.
        /// </summary>
        public new void Dispose()
        {
            // The cast to CellRow gives access to the template's cells, which are the same cells
            // BindGrid attached Cell_Click to.
            foreach (Xceed.Grid.DataCell cell in ((CellRow)this.grdDetails.DataRowTemplate).Cells)
            {
                cell.Click -= new EventHandler(Cell_Click);
            }
            // Component.Dispose() calls Dispose(true), which reaches the override at the end of
            // this class and disposes the designer components.
            base.Dispose();
        }

        /// <summary>
        /// The Selected check mark is toggled by hand on click. The grid is set to read-only in the
        /// designer and again in edit mode, so the value is not edited through the grid.
        /// </summary>
        void Cell_Click(object sender, EventArgs e)
        {
            Xceed.Grid.DataCell cell = sender as Xceed.Grid.DataCell;

            // FieldName equals the DataBoundColumn name set in BindGrid. The cast to bool needs
            // IsSelected to hold a bool value: a cell holding false becomes true on one click and
            // false again on the next.
            if (cell != null)
            {
                //Name of the cell (and in our case the name of the database field) that should be updated with the 
                //new value.
                string cellName = cell.FieldName;

                //If the cell clicked is the Selection check box in the grid, invert the check mark.
                if (cellName == "IsSelected")
                    cell.Value = !(bool)cell.Value;
            }
        }
        #endregion
        #region Overridden Methods
        public override void Display(params string[] arguments)
        {
            string methodName = "Display";
            try
            {
                //Initialization method
                InitForm();
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, methodName);
                throw NE;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEX);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, Ex);
            }
        }
        #endregion
        #region Init Methods
        /// <summary>
        /// Handles initializing of the Form Utilizes other methods to set the state of the grid, pnlNewEditDelete, and view the
        /// first row of data.
        /// </summary>
        private void InitForm()
        {
            string methodName = "InitForm";
            try
            {
                // Add a row in groupByRow that is dedicated for Total and Count operations
                this.grdDetails.FixedHeaderRows.Add(this.groupByRow1);
                // Setting Checked to false raises CheckedChanged only if the box was checked. The
                // next line hides the row directly, which also covers the case where no event is
                // raised.
                this.chkShowGroupByRow.Checked = false;
                this.groupByRow1.Visible = false;

                //Set an initial state for the screen Enable or Disable the control sSet button Text.
                setFormState();

                // The order matters: RetrieveData fills both lists, BindGrid creates _bs from the
                // filtered list, and BindControls reads _bs.Current.
                RetrieveData();
                BindGrid();
                BindControls();
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, methodName);
                throw NE;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEX);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, Ex);
            }

        }

        /// <summary>
        /// Binds the current patient's id and name to the controls of the pnlDetails panel and clears the new id.
        /// </summary>
        private void BindControls()
        {
            string methodName = "BindControls";

            try
            {
                // When the filtered list is empty, Current is null and the details labels keep
                // their previous values.
                if (_bs.Current != null)
                {
                    // _bs always wraps a list of ClientIDAdminDTO, so the cast holds whichever
                    // list FilterData produced.
                    ClientIDAdminDTO cp = (ClientIDAdminDTO)_bs.Current;

                    this.txtCurrentId.Text = cp.DisplayID;

                    this.txtName.Text = cp.PatientName;

                    // The typed new ID is cleared on every rebind and every row change. An ID
                    // typed in Edit mode is therefore lost if the user moves to another row before
                    // saving.
                    this.txtNewId.Text = "";
                }

            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, methodName);
                throw NE;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEX);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, Ex);
            }
        }

        /// <summary>
        /// Creates the NGrid columns and binds the filtered patient list to the NGrid.
        /// </summary>
        private void BindGrid()
        {
            string methodName = "BindGrid";

            try
            {
                //Clear the Grid first
                this.grdDetails.Columns.Clear();
                // BindGrid runs again after each filter change and each delete, so the columns and
                // source are cleared first and every call starts from an empty grid.
                this.grdDetails.DataSource = null;

                //Create the Grid columns, using the property names of the patient list
                DataBoundColumn availablePatientID = new DataBoundColumn("PatientID");

                // Hide the available patient id, identity column
                availablePatientID.Visible = false;

                // Display the selection flag.  Checked rows are handled together by Delete / Undelete.
                DataBoundColumn availableSelection = new DataBoundColumn("IsSelected");
                availableSelection.Title = "Selected";
                availableSelection.Visible = true;
                availableSelection.VisibleIndex = 1;
                // The column is writable, but the check mark changes through Cell_Click, which
                // flips the bound value itself.
                availableSelection.ReadOnly = false;
                availableSelection.Width = 50;


                DataBoundColumn availableDisplayID = new DataBoundColumn("DisplayID");
                availableDisplayID.Visible = true;
                availableDisplayID.VisibleIndex = 2;
                availableDisplayID.Title = "Patient ID";
                availableDisplayID.Width = 110;
               

                DataBoundColumn availablePatientName = new DataBoundColumn("PatientName");
                availablePatientName.Visible = true;
                availablePatientName.VisibleIndex = 3;
                availablePatientName.Title = "Patient Name";
                availablePatientName.Width = 289;


                DataBoundColumn availableSSN = new DataBoundColumn("SSN");
                availableSSN.Visible = true;
                availableSSN.VisibleIndex = 4;
                availableSSN.Title = "SSN";
                availableSSN.Width = 80;


                DataBoundColumn availableBirthDate = new DataBoundColumn("BirthDate");
                availableBirthDate.Visible = true;
                availableBirthDate.VisibleIndex = 5;
                availableBirthDate.Title = "Birth Date";
                availableBirthDate.Width = 70;


                DataBoundColumn availableGender = new DataBoundColumn("GenderDesc");
                availableGender.Visible = true;
                availableGender.VisibleIndex = 6;
                availableGender.Title = "Gender";
                availableGender.Width = 60;

                DataBoundColumn availableActive = new DataBoundColumn("Active");
                availableActive.Visible = true;
                availableActive.VisibleIndex = 7;
                availableActive.Title = "Active";
                availableActive.Width = 40;


                DataBoundColumn availableDeleted = new DataBoundColumn("Deleted");
                availableDeleted.Visible = true;
                availableDeleted.VisibleIndex = 8;
                availableDeleted.Title = "Deleted";
                availableDeleted.Width = 50;




                DataBoundColumn availableChangeCtr = new DataBoundColumn("ChangeCtr");
                // ChangeCtr and ModifiedBy are bound but hidden, so the grid rows carry them
                // without showing them.
                availableChangeCtr.Visible = false;

                DataBoundColumn availableModifiedBy = new DataBoundColumn("ModifiedBy");
                availableModifiedBy.Visible = false;

                //Add the Columns to the Grid
                this.grdDetails.Columns.Add(availablePatientID);
                // The order in which columns are added does not decide the display order.
                // VisibleIndex does, and the hidden columns have none set.
                this.grdDetails.Columns.Add(availableSelection);
                this.grdDetails.Columns.Add(availableDisplayID);
                this.grdDetails.Columns.Add(availablePatientName);
                this.grdDetails.Columns.Add(availableSSN);
                this.grdDetails.Columns.Add(availableBirthDate);
                this.grdDetails.Columns.Add(availableGender);
                this.grdDetails.Columns.Add(availableActive);
                this.grdDetails.Columns.Add(availableDeleted);

                this.grdDetails.Columns.Add(availableModifiedBy);
                this.grdDetails.Columns.Add(availableChangeCtr);

                // Set the Binding Source
                this._bs = new BindingSource();
                // The grid is bound to the filtered list, while Delete reads the selection from
                // the full list. Both refer to the same DTO objects, because Where(...).ToList()
                // copies references only.
                this._bs.DataSource = _patientListFiltered;

                //Assign the Binding Souce to the Grid

                this.grdDetails.DataSource = this._bs;

                // subscribe to check marks
                foreach (Xceed.Grid.DataCell cell in ((CellRow)this.grdDetails.DataRowTemplate).Cells)
                {
                    // Removing before adding keeps exactly one handler per cell across repeated
                    // BindGrid calls. With two handlers, one click would flip the mark twice and
                    // leave it unchanged.
                    cell.Click -= new EventHandler(Cell_Click);
                    cell.Click += new EventHandler(Cell_Click);
                }

                // The same remove-then-add pattern keeps a single CurrentRowChanged subscription,
                // however many times the list is re-filtered.
                this.grdDetails.CurrentRowChanged -= new EventHandler(GrdDetails_CurrentRowChanged);
                this.grdDetails.CurrentRowChanged += new EventHandler(GrdDetails_CurrentRowChanged);
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, methodName);
                throw NE;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEX);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, Ex);
            }
        }

        private void GrdDetails_CurrentRowChanged(object sender, EventArgs e)
        {
            string methodName = "GrdDetails_CurrentRowChanged";

            try
            {
                // The handler only delegates, so the same logic could run outside the event
                // without the error display.
                CurrentRowChanged();
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(NE);

            }
            catch (SqlException sqlEX)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEX));

            }
            catch (Exception Ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, Ex));
            }
        }
        private void CurrentRowChanged()
        {
            string methodName = "CurrentRowChanged";

            try
            {
                // Cells are read by field name, so this depends on the DisplayID and Active
                // columns that BindGrid creates.
                if (this.grdDetails.DataRows.Count > 0 && this.grdDetails.CurrentRow != null)
                {
                    // Value.ToString() requires DisplayID to be non-null. BindControls then writes
                    // the same label again from _bs.Current.
                    this.txtCurrentId.Text = ((DataRow)this.grdDetails.CurrentRow).Cells["DisplayID"].Value.ToString();

                    // Change inactivate / activate depending if the patient is active or not
                    if (Convert.ToBoolean(((DataRow)this.grdDetails.CurrentRow).Cells["Active"].Value))
                    {
                        this.btnInactivate.Text = "In&activate";
                    }
                    else
                    {
                        // A null Active cell also lands here, because Convert.ToBoolean returns
                        // false for null.
                        this.btnInactivate.Text = "&Activate";
                    }



                }

                // This runs even when the grid has no rows. BindControls checks _bs.Current itself
                // and leaves the labels unchanged when it is null.
                BindControls();

            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, methodName);
                throw NE;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEX);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, Ex);
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Gets patient id list from the service
        /// </summary>
        private void RetrieveData()
        {
            string methodName = "RetrieveData";
            try
            {
                // The service is called with both flags true, and filtering is then done locally
                // in FilterData. Task.Run with .Result blocks the UI thread until the call
                // returns, and a failure arrives wrapped in an AggregateException.
                _patientList = Task.Run(async () => 
                { 
                    // The server comes from the main form, and the returned list is kept as is.
                    // This is the screen's only load from the service.
                    return await ClientIDAdminServiceWrapper.GetPatientList(MainSDIForm.Server, true, true); 
                }).Result;

                // Filtering right after the load keeps _patientListFiltered in step with the new
                // _patientList before BindGrid reads it.
                FilterData();
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, methodName);
                throw NE;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEX);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, Ex);
            }
        }

        private void FilterData()
        {
            string methodName = "FilterData";
            try
            {
                // FilterData reads only _patientList and never calls the service, so toggling the
                // check boxes re-filters the loaded list without a reload. The four branches cover
                // every combination of the two boxes: both checked shows all, neither shows active
                // and not deleted, and the other two both show every patient that is not deleted.
                if (chkViewDeleted.Checked && chkIncludeInactive.Checked)
                {
                    // case 1 
                    _patientListFiltered = _patientList;
                }
                else if (!chkViewDeleted.Checked && !chkIncludeInactive.Checked)
                {
                    // case 2 
                    _patientListFiltered = _patientList.Where(p => !p.Deleted && p.Active).ToList();
                }
                else if (chkIncludeInactive.Checked && !chkViewDeleted.Checked)
                {
                    //case 3
                    _patientListFiltered = _patientList.Where(p => !p.Deleted).ToList();
                }
                else
                {
                    // standard
                    _patientListFiltered = _patientList.Where(p => !p.Deleted).ToList();
                }
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, methodName);
                throw NE;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEX);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, Ex);
            }
        }

        /// <summary>
        /// This method sets the state of the screen to either a NEW/EDIT/NONE state.  It also Enables, Disables the
        /// controls that are used for NEW/EDIT/NONE and sets the name of the button control defined to end 
        /// the process to whichever word makes sense for the NEW/EDIT(CANCEL)/NONE(CLOSE) state.
        /// </summary>
        private void setFormState()
        {
            string methodName = "setFormState";

            try
            {
                // does not actually print
                this.btnPrint.Visible = false;
                // Each formMode value has a case, so every state change sets every listed button.
                switch (_currentMode)
                {
                    case formMode.enuNone:
                        this.pnlDetails.Enabled = false;

                        this.btnNew.Enabled = false;

                        // Edit, Delete and Activate are enabled only from the user's permissions
                        // on this screen's security object. New stays disabled in every mode.
                        this.btnEdit.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(1, SecurityObjectID);
                        this.btnDelete.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission(1, SecurityObjectID);
                        this.btnInactivate.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(1, SecurityObjectID);
                        // The grid is made writable in None mode and read-only in edit mode.
                        this.grdDetails.ReadOnly = false; // It's altered to read-only in the access levels

                        // In None mode nothing can be saved, because the details panel is disabled
                        // as well.
                        this.btnSave.Enabled = false;

                        this.btnCancel.Enabled = true;
                        // The & marks the access key, so Alt+C triggers Close here and Cancel in
                        // the other modes.
                        this.btnCancel.Text = "&Close";
                        break;

                    case formMode.enuNew:
                    case formMode.enuEdit:
                        // Enabling the panel is what allows typing in txtNewId, because the panel
                        // disables its child controls otherwise.
                        this.pnlDetails.Enabled = true;

                        this.btnNew.Enabled = false;
                        this.btnEdit.Enabled = false;
                        this.btnDelete.Enabled = false;
                        this.btnInactivate.Enabled = false;

                        this.btnPrint.Enabled = false;

                        // The grid becomes read-only while an ID is edited, and it is set writable
                        // again in None mode.
                        this.grdDetails.ReadOnly = true;

                        // Save is enabled in edit mode only if the user has save permission.
                        this.btnSave.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasSavePermission(1, SecurityObjectID);

                        this.btnCancel.Enabled = true;
                        // The same button now cancels the edit instead of closing the screen, as
                        // btnCancel_Click decides from the mode.
                        this.btnCancel.Text = "&Cancel";
                        break;

                }
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, methodName);
                throw NE;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEX);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, Ex);
            }
        }



        #endregion
        #region Button Event Handlers
        /// <summary>
        /// Handles the Click event of the New Button, sets the form state to New.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNew_Click(object sender, EventArgs e)
        {
            string methodName = "btnNew_Click";

            try
            {
                // The mode changes only through setFormState, which swaps the enabled buttons and
                // panels.
                _currentMode = formMode.enuNew;
                setFormState();
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(NE);
            }
            catch (SqlException sqlEX)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEX));
            }
            catch (Exception Ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, Ex));
            }
        }

        /// <summary>
        /// Handles the Click event of the Edit Button, sets the form state to Edit.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            string methodName = "btnEdit_Click";

            try
            {
                // Edit holds no patient reference. SaveData uses _bs.Current when Save is clicked,
                // so the row current at that moment receives the new ID.
                _currentMode = formMode.enuEdit;
                setFormState();
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(NE);
            }
            catch (SqlException sqlEX)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEX));
            }
            catch (Exception Ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, Ex));
            }
        }

        /// <summary>
        /// Handles the Click event of the Delete Button, toggles the Deleted flag of the checked patients
        /// (or of the current patient when none is checked) and refreshes the grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            string methodName = "btnDelete_Click";

            try
            {
                // The checked rows are taken from the full _patientList, not the filtered list. A
                // patient checked earlier can therefore still be toggled after a filter change has
                // hidden it from the grid.
                var selectedPatients = _patientList.Where(p => p.IsSelected).ToList();

                // Any checked rows take the batch path, which also clears their check marks. With
                // no checked row, the current grid row is toggled instead.
                if (selectedPatients.Count > 0)
                {
                    // The counts feed the summary message only. They follow each patient's new
                    // flag, not the flag it had before.
                    var numberDeleted = 0;
                    var numberUndeleted = 0;

                    foreach (var patient in selectedPatients)
                    {
                        // Every toggled patient is stamped with the current user before it is
                        // sent.
                        patient.ModifiedBy = MainSDIForm.appObject.UserID;
                        // Each flag is flipped on its own, so a mixed selection deletes the
                        // undeleted patients and restores the deleted ones in the same pass. For
                        // example, three checked patients with one already deleted gives 2 deleted
                        // and 1 undeleted.
                        patient.Deleted = !patient.Deleted;

                        if (patient.Deleted)
                            numberDeleted++;
                        else
                            numberUndeleted++;

                        // The service calls run one at a time and block the UI thread through
                        // .Result. If a call fails, the exception leaves the loop: earlier
                        // patients are already sent, while the failing patient keeps its flipped
                        // Deleted flag in memory. No summary message is shown in that case.
                        var deleteResult = Task.Run(async () =>
                        {
                            // The foreach variable is captured fresh on each iteration, so each
                            // lambda sends its own patient.
                            return await ClientIDAdminServiceWrapper.DeletePatient(MainSDIForm.Server, patient);
                        }).Result;

                        // always clear check marks
                        patient.IsSelected = false;
                    }


                    // The message shows only after the loop completes, so it counts every checked
                    // patient.
                    MessageBox.Show($"{numberDeleted} patients were deleted successfully, {numberUndeleted} patients were undeleted");
                }
                else if (_bs.Current != null)
                {
                    ClientIDAdminDTO cp = (ClientIDAdminDTO)_bs.Current;

                    //Save the current Deleted Flag
                    bool wasDeleted = cp.Deleted;
                    
                    //Set the employee for which the delete will be toggled to the employee using the Application instance
                    cp.ModifiedBy = MainSDIForm.appObject.UserID;
                    // The flag is flipped in memory before the call, and nothing here restores it
                    // if the call throws.
                    cp.Deleted = !cp.Deleted;

                    var deleteResult = Task.Run(async () =>
                    {
                        return await ClientIDAdminServiceWrapper.DeletePatient(MainSDIForm.Server, cp);
                    }).Result;

                    // wasDeleted holds the value from before the flip. For example, a patient that
                    // was deleted has just been restored, so the message says "undeleted".
                    MessageBox.Show("Patient " + cp.DisplayID + " has been " + (wasDeleted == true ? "undeleted" : "deleted"));

                   
                }

                // The grid is rebuilt from the filtered list after a delete, so a patient that now
                // fails the current filter drops out of view.
                grdDetails.SelectedRows.Clear();
                // Re-filtering must come before BindGrid, which binds whatever
                // _patientListFiltered holds at that moment.
                FilterData();
                BindGrid();

                // Forces a repaint so the cleared check marks and changed rows show at once.
                grdDetails.Invalidate();
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(NE);
            }
            catch (SqlException sqlEX)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEX));
            }
            catch (Exception Ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, Ex));
            }
        }
        
        /// <summary>
        /// Handles the click event for the Print Button.  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
          
        }

        /// <summary>
        /// Handles the click event for the Save Button.  If the controls in pnlDetails passes validation calls into the SaveData method to 
        /// save the record.  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string methodName = "btnSave_Click";

            try
            {
                if (validateDetails())
                {
                    // SaveData returns false, with its own message, when a character is not
                    // allowed. The mode then stays Edit so the user can correct the entry.
                    if (SaveData())
                    {
                        MessageBox.Show("Patient ID Changed.");
                        // Only a successful save returns the screen to None, which disables the
                        // details panel again.
                        this._currentMode = formMode.enuNone;
                        setFormState();
                        
                    }
                }
                else
                {
                    // validateDetails fails only for a blank or whitespace-only new ID, and this
                    // message covers that case.
                    MessageBox.Show("Please either provide a new patient id value or use the cancel button.");
                }
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(NE);
            }
            catch (SqlException sqlEX)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEX));
            }
            catch (Exception Ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, Ex));
            }
        }

        private bool validateDetails()
        {
            string methodName = "validateDetails";

            try
            {
                // Whitespace-only input fails validation here. SaveData repeats the same check and
                // returns false on it.
                if (!String.IsNullOrWhiteSpace(txtNewId.Text))
                {
                    // Any non-blank text passes here. The per-character rules are checked later,
                    // in SaveData.
                    return true;
                }

                return false;
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, methodName);
                throw NE;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEX);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, Ex);
            }
        }

        /// <summary>
        /// Rules for a new display ID: it must not be blank, and each character must be an ASCII
        /// letter or digit, or appear in the comma-separated preference list. For example, with the
        /// preference "-,_", "AB-12" is accepted and "AB#12" is rejected.
        /// </summary>
        private bool SaveData()
        {
            // Save the new client patient id
            ClientIDAdminDTO cp = (ClientIDAdminDTO)_bs.Current;

            // The old ID is captured before the try so that every catch below can restore it.
            // DisplayID is assigned before the service call, and a failed call would otherwise
            // leave the new value showing in the grid.
            string OldPatientID = cp.DisplayID;

            string methodName = "SaveData";
            // Starts as true, and only the character loop can set it to false.
            bool patientIDisValid = true;
            string allowedSplChars;
            string[] splChars = null;

            try
            {
                // The preference value may be null, empty or a list. IsNullOrWhiteSpace below
                // treats null and empty alike, so both leave splChars null.
                allowedSplChars = MainSDIForm.appObject.Preferences.GetPreference(PREF_NAME_ALLOWED_SPECIAL_CHARS);

                // Repeats the check from validateDetails, so a direct call with blank text returns
                // false at the end without calling the service.
                if (!String.IsNullOrWhiteSpace(txtNewId.Text))
                {
                    if (!String.IsNullOrWhiteSpace(allowedSplChars))
                    {
                        // RemoveEmptyEntries drops blank items from inputs such as "-,,_". Each
                        // entry is compared as a whole string with one character, so an entry
                        // longer than one character can never match.
                        splChars = allowedSplChars.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    }

                    // The fast path checks all characters at once, and the loop runs only when
                    // some character is neither a letter nor a digit. With no special characters
                    // configured, the first such character makes the ID invalid.
                    if (!txtNewId.Text.All(IsCharNumberOrLetter))
                    {
                        // Walks the ID one character at a time and stops at the first character
                        // that is not allowed. With the list "-,_", "AB#12" stops at index 2 on
                        // '#' and is invalid.
                        for (int i = 0; i < txtNewId.Text.Length; i++)
                        {
                            if (!IsCharNumberOrLetter(txtNewId.Text[i]))
                            {
                                // A value such as ",," passes the blank check but splits into an
                                // empty array. With no allowed characters, any special character
                                // then makes the ID invalid.
                                if (splChars != null && splChars.Any())
                                {
                                    // The comparison ignores case. The new ID text box is set to
                                    // upper case anyway.
                                    if (splChars.Contains(txtNewId.Text[i].ToString(), StringComparer.InvariantCultureIgnoreCase))
                                        continue;
                                    else
                                    {
                                        patientIDisValid = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    patientIDisValid = false;
                                    break;
                                }
                            }
                        }
                    }
                    // The message is shown and false is returned before any field of the DTO
                    // changes, so nothing needs to be rolled back.
                    if (!patientIDisValid)
                    {
                        MessageBox.Show("The Patient ID entered is invalid. Please remove the invalid special character(s) and try again.", "Invalid Patient Display ID");
                        return false;
                    }

                    //assign the data items to the appropriate fields in the patient object
                    cp.ModifiedBy = MainSDIForm.appObject.UserID;
                    // The new ID is written to the bound DTO before the call, so the catches below
                    // put the old value back when the call fails.
                    cp.DisplayID = txtNewId.Text;

                    // Only an exception counts as a failure here. Once the call returns, the
                    // method reports success.
                    var deleteResult = Task.Run(async () =>
                    {
                        return await ClientIDAdminServiceWrapper.ChangePatientDisplayID(MainSDIForm.Server, cp);
                    }).Result;

                    return true;
                }

                // Blank text goes to this path. btnSave_Click then shows no message and keeps the
                // Edit mode.
                return false;
            }
            catch (TortaraException NE)
            {
                // Restores the ID the user saw before Save, so the grid does not show a value that
                // failed to save.
                cp.DisplayID = OldPatientID;

                NE.CallStack.Push(CLASS_NAME, methodName);
                throw NE;
            }
            catch (SqlException sqlEX)
            {
                cp.DisplayID = OldPatientID;
                throw new TortaraException("", CLASS_NAME, methodName, sqlEX);
            }
            catch (Exception Ex)
            {
                cp.DisplayID = OldPatientID;
                throw new TortaraException("", CLASS_NAME, methodName, Ex);
            }
        }

        /// <summary>
        /// Only ASCII ranges are tested, so accented or other Unicode letters and digits count as
        /// special characters and need an entry in the preference list.
        /// </summary>
        private static bool IsCharNumberOrLetter(char c)
        {
            // For example, 'Q' and '7' pass, while 'é' and '-' fail and need an entry in the
            // preference list.
            return (c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z');
        }

        /// <summary>
        /// Handles the click event for the Cancel Button.  If the current mode (enuNew/enuEdit/enuNone)
        /// is new or edit, calls into the CancelNewOrEdit method.  Otherwise (enuNone), performs a close on
        /// the child document to close the screen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            string methodName = "btnCancel_Click";

            try
            {
                // Each formMode value has a case, so the button either closes the screen or
                // cancels, and never does nothing.
                switch (_currentMode)
                {
                    case formMode.enuNone:
                        // In None mode the Cancel button closes the screen, using the form's Tag
                        // as its key. Tag must therefore be set by the caller, or ToString throws.
                        Close(Tag.ToString());
                        break;
                    case formMode.enuNew:
                    case formMode.enuEdit:
                        // Cancelling only clears the new ID and the mode. The patient data has not
                        // changed, so there is nothing to restore.
                        CancelNewOrEdit();
                        break;
                }
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(NE);
            }
            catch (SqlException sqlEX)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEX));
            }
            catch (Exception Ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, Ex));
            }
        }

        /// <summary>
        /// Clears the new patient id and returns the screen to the NONE state.  Used when a user is in NEW or EDIT mode and wants to 
        /// cancel out of that operation.
        /// </summary>
        private void CancelNewOrEdit()
        {
            string methodName = "CancelNewOrEdit";

            try
            {
                //Clear the new patient id entered by the user.
                this.txtNewId.Text = "";

                //Set the Current Mode to None.
                this._currentMode = formMode.enuNone;
                // Returning to None re-runs setFormState, which disables the details panel and
                // restores the Edit, Delete and Activate buttons from the user's permissions.
                setFormState();

            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, methodName);
                throw NE;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEX);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, Ex);
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the View Deleted Check Box, checks Include Inactive and refreshes the Grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkViewDeleted_CheckedChanged(object sender, EventArgs e)
        {
            string methodName = "chkViewDeleted_CheckedChanged";

            try
            {
                // Checking or unchecking View Deleted always forces Include Inactive on, because
                // FilterData only returns deleted patients when both boxes are checked. Setting
                // Checked raises chkIncludeInactive_CheckedChanged when the value changes, so the
                // list can be filtered and bound twice in one click.
                chkIncludeInactive.Checked = true;
                // The second filter-and-bind pass reads the final state of both boxes, so the grid
                // ends up matching them.
                RefreshForInactiveOrDeletedCheckChanged();
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(NE);
            }
            catch (SqlException sqlEX)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEX));
            }
            catch (Exception Ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, Ex));
            }
        }

        private void RefreshForInactiveOrDeletedCheckChanged()
        {
            string methodName = "RefreshForInactiveOrDeletedCheckChanged";

            try
            {
                // This order matters: filter, then bind, then copy the new current row into the
                // labels.
                FilterData();

                BindGrid();
                // Brings the detail labels in line with the new _bs, whose current item may now be
                // a different patient.
                BindControls();
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, methodName);
                throw NE;
            }
            catch (SqlException sqlEX)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEX);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, Ex);
            }
        }
        #endregion
        private void btnInactivate_Click(object sender, EventArgs e)
        {
            string methodName = "btnInactivate_Click";

            try
            {
                // With an empty grid there is no current patient, so the click does nothing.
                if (_bs.Current != null)
                {
                    ClientIDAdminDTO cp = (ClientIDAdminDTO)_bs.Current;

                    //Save the current Active Flag
                    bool wasActive = cp.Active;

                    //Set the employee for which the active flag will be toggled to the employee using the Application instance
                    cp.ModifiedBy = MainSDIForm.appObject.UserID;
                    // The flag is flipped on the in-memory object before the service call. Nothing
                    // here restores it if the call throws, and the grid is not re-filtered or
                    // re-bound afterwards, so the button caption is updated only when the current
                    // row changes.
                    cp.Active = !cp.Active;

                    //Save the record
                    var deleteResult = Task.Run(async () =>
                    {
                        return await ClientIDAdminServiceWrapper.ActivateInactivatePatient(MainSDIForm.Server, cp);
                    }).Result;



                    // wasActive is the value from before the flip: an active patient is reported
                    // as "deactivated".
                    MessageBox.Show("Patient " + cp.DisplayID + " has been " + (wasActive == true ? "deactivated" : "activated"));

                }
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(NE);
            }
            catch (SqlException sqlEX)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEX));
            }
            catch (Exception Ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, Ex));
            }
        }
       
        private void chkIncludeInactive_CheckedChanged(object sender, EventArgs e)
        {
            string methodName = "chkIncludeInactive_CheckedChanged";

            try
            {
                // Unlike View Deleted, this box changes no other box before it refreshes.
                RefreshForInactiveOrDeletedCheckChanged();
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(NE);
            }
            catch (SqlException sqlEX)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEX));
            }
            catch (Exception Ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, Ex));
            }
        }

        #region IDisposable Support

        /// <summary>
        /// This releases the designer components. The grid cell handlers are unhooked separately,
        /// in the Dispose method above.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container here. The base class then disposes the controls it
            // owns.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call must run in both cases, with disposing true or false, so the base
            // class can release its own resources.
            base.Dispose(disposing);
        }
        #endregion
        private Tortara.Framework.Controls.NNumericTextBox ntxtBillableUnits;
        private Tortara.Framework.Controls.NJanusCalendar dteNoteDate;
        private Tortara.Framework.Controls.NButton btnSmartNote;
        private Tortara.Framework.Controls.NLabel lblAttended;
        private Tortara.Framework.Controls.NLabel lblSession;
        private Tortara.Framework.Controls.NCheckBox chkBillableFilter;
        private Tortara.Framework.Controls.NStandardCombo cboEnteredByFilter;
        private Tortara.Framework.Controls.NLabel nLabel1;
        private Tortara.Framework.Controls.NLabel nLabel2;
        private Tortara.Framework.Controls.NStandardCombo cboNoteTypeFilter;
        private Tortara.Framework.Controls.NLabel nLabel3;
        private Tortara.Framework.Controls.NStandardCombo cboServiceProvidedBy;
        /// <summary>
        /// Despite its prefix, this is a label, so the patient name is displayed and cannot be
        /// typed in.
        /// </summary>
        private Tortara.Framework.Controls.NLabel txtName;
        private Tortara.Framework.Controls.NLabel lblName;
        /// <summary>
        /// Also a label, written by BindControls and CurrentRowChanged with the current DisplayID.
        /// </summary>
        private Tortara.Framework.Controls.NLabel txtCurrentId;
        private Tortara.Framework.Controls.NLabel lblCurrentId;
        /// <summary>
        /// The only input field on the screen. The designer sets upper-case casing, a 12-character
        /// limit and the PatientId type.
        /// </summary>
        private Tortara.Framework.Controls.NSimpleTextBox txtNewId;
        private Tortara.Framework.Controls.NLabel lblNewId;
        protected Tortara.Framework.Controls.NButton btnInactivate;
        /// <summary>
        /// FilterData reads it, and chkViewDeleted_CheckedChanged sets it to checked.
        /// </summary>
        private Tortara.Framework.Controls.NCheckBox chkIncludeInactive;
        private Tortara.Framework.Controls.NLabel nLabel4;
        /// <summary>
        /// InitializeComponent creates this container, and Dispose(bool) disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds the layout: pnlGrid fills the inherited pnlMain, and the button, details and
        /// filter panels dock at its bottom. The grid starts read-only, with columnManagerRow3 as
        /// its header and dataRow2 as its row template. Only the check box CheckedChanged events
        /// and the button Click events are wired here. BindGrid attaches the grid's
        /// CurrentRowChanged and cell Click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pnlEnterCancel = new Tortara.Framework.Controls.NPanel();
            this.chkIncludeInactive = new Tortara.Framework.Controls.NCheckBox();
            this.nLabel4 = new Tortara.Framework.Controls.NLabel();
            this.chkViewDeleted = new Tortara.Framework.Controls.NCheckBox();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.txtNewId = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblNewId = new Tortara.Framework.Controls.NLabel();
            this.txtName = new Tortara.Framework.Controls.NLabel();
            this.lblName = new Tortara.Framework.Controls.NLabel();
            this.txtCurrentId = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentId = new Tortara.Framework.Controls.NLabel();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.pnlNewEditDelete = new Tortara.Framework.Controls.NPanel();
            this.btnInactivate = new Tortara.Framework.Controls.NButton();
            this.btnPrint = new Tortara.Framework.Controls.NButton();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnNew = new Tortara.Framework.Controls.NButton();
            this.grdDetails = new Tortara.Framework.Controls.NGrid();
            this.dataRow2 = new Xceed.Grid.DataRow();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();            
            this.chkShowGroupByRow = new Tortara.Framework.Controls.NCheckBox();
            this.txtBaseCompanyID = new System.Windows.Forms.TextBox();
            this.txtBaseSiteID = new System.Windows.Forms.TextBox();
            this.txtBaseUserID = new System.Windows.Forms.TextBox();
            this.txtBasePatientID = new System.Windows.Forms.TextBox(); 
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).BeginInit();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlNewEditDelete);
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.pnlEnterCancel);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.pnlMain.TabIndex = 0;
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // pnlEnterCancel
            // 
            this.pnlEnterCancel.AssociatedLabel = null;
            this.pnlEnterCancel.BackColor = System.Drawing.Color.Transparent;
            this.pnlEnterCancel.CanGrowHorizontally = true;
            this.pnlEnterCancel.CanGrowVertically = false;
            this.pnlEnterCancel.Controls.Add(this.chkIncludeInactive);
            this.pnlEnterCancel.Controls.Add(this.nLabel4);
            this.pnlEnterCancel.Controls.Add(this.chkViewDeleted);
            this.pnlEnterCancel.Controls.Add(this.btnSave);
            this.pnlEnterCancel.Controls.Add(this.btnCancel);
            this.pnlEnterCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlEnterCancel.FixedHeight = 0D;
            this.pnlEnterCancel.FixedWidth = 0D;
            this.pnlEnterCancel.HeightFactor = 1D;
            this.pnlEnterCancel.Location = new System.Drawing.Point(8, 456);
            this.pnlEnterCancel.Name = "pnlEnterCancel";
            this.pnlEnterCancel.Required = false;
            this.pnlEnterCancel.Size = new System.Drawing.Size(768, 34);
            this.pnlEnterCancel.TabIndex = 27;
            this.pnlEnterCancel.WidthFactor = 1D;
            // 
            // chkIncludeInactive
            // 
            this.chkIncludeInactive.AssociatedLabel = null;
            this.chkIncludeInactive.IsDirty = false;
            this.chkIncludeInactive.Location = new System.Drawing.Point(16, 11);
            this.chkIncludeInactive.Name = "chkIncludeInactive";
            this.chkIncludeInactive.Required = false;
            this.chkIncludeInactive.Size = new System.Drawing.Size(151, 17);
            this.chkIncludeInactive.TabIndex = 61;
            this.chkIncludeInactive.Text = "Include &Inactive Patients";
            this.chkIncludeInactive.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkIncludeInactive.CheckedChanged += new System.EventHandler(this.chkIncludeInactive_CheckedChanged);
            // 
            // nLabel4
            // 
            this.nLabel4.AssociatedLabel = null;
            this.nLabel4.AutoSize = true;
            this.nLabel4.IsDataLabel = false;
            this.nLabel4.Location = new System.Drawing.Point(305, 12);
            this.nLabel4.Name = "nLabel4";
            this.nLabel4.Required = false;
            this.nLabel4.Size = new System.Drawing.Size(170, 13);
            this.nLabel4.TabIndex = 62;
            this.nLabel4.Text = "(Must also check Include Inactive)";
            // 
            // chkViewDeleted
            // 
            this.chkViewDeleted.AssociatedLabel = null;
            this.chkViewDeleted.IsDirty = false;
            this.chkViewDeleted.Location = new System.Drawing.Point(173, 12);
            this.chkViewDeleted.Name = "chkViewDeleted";
            this.chkViewDeleted.Required = false;
            this.chkViewDeleted.Size = new System.Drawing.Size(152, 15);
            this.chkViewDeleted.TabIndex = 1;
            this.chkViewDeleted.Text = "View Deleted Patients";
            this.chkViewDeleted.CheckedChanged += new System.EventHandler(this.chkViewDeleted_CheckedChanged);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(613, 5);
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
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(693, 5);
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
            this.pnlDetails.Controls.Add(this.txtNewId);
            this.pnlDetails.Controls.Add(this.lblNewId);
            this.pnlDetails.Controls.Add(this.txtName);
            this.pnlDetails.Controls.Add(this.lblName);
            this.pnlDetails.Controls.Add(this.txtCurrentId);
            this.pnlDetails.Controls.Add(this.lblCurrentId);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Info16;
            headerImage2.Image = null;
            this.pnlDetails.HeaderImage = headerImage2;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(8, 374);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(768, 82);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Thin;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Flat;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.VerticalGradient;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Normal;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Large;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.TabIndex = 26;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1D;
            // 
            // txtNewId
            // 
            this.txtNewId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNewId.AssociatedLabel = this.lblNewId;
            this.txtNewId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNewId.HiddenText = "";
            this.txtNewId.HideSelection = false;
            this.txtNewId.IsDirty = false;
            this.txtNewId.Location = new System.Drawing.Point(665, 16);
            this.txtNewId.MaxLength = 12;
            this.txtNewId.Name = "txtNewId";
            this.txtNewId.Required = true;
            this.txtNewId.ShowCutCopyPasteContextMenu = false;
            this.txtNewId.Size = new System.Drawing.Size(100, 19);
            this.txtNewId.TabIndex = 11;
            this.txtNewId.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.PatientId;
            this.txtNewId.UnderlineYOffset = 0;
            // 
            // lblNewId
            // 
            this.lblNewId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNewId.AssociatedLabel = null;
            this.lblNewId.IsDataLabel = false;
            this.lblNewId.Location = new System.Drawing.Point(578, 18);
            this.lblNewId.Name = "lblNewId";
            this.lblNewId.Required = false;
            this.lblNewId.Size = new System.Drawing.Size(86, 14);
            this.lblNewId.TabIndex = 10;
            this.lblNewId.Text = "New Patient Id:";
            // 
            // txtName
            // 
            this.txtName.AssociatedLabel = null;
            this.txtName.IsDataLabel = false;
            this.txtName.Location = new System.Drawing.Point(120, 49);
            this.txtName.Name = "txtName";
            this.txtName.Required = false;
            this.txtName.Size = new System.Drawing.Size(141, 13);
            this.txtName.TabIndex = 9;
            // 
            // lblName
            // 
            this.lblName.AssociatedLabel = null;
            this.lblName.IsDataLabel = false;
            this.lblName.Location = new System.Drawing.Point(13, 49);
            this.lblName.Name = "lblName";
            this.lblName.Required = false;
            this.lblName.Size = new System.Drawing.Size(81, 13);
            this.lblName.TabIndex = 8;
            this.lblName.Text = "Patient Name:";
            // 
            // txtCurrentId
            // 
            this.txtCurrentId.AssociatedLabel = null;
            this.txtCurrentId.IsDataLabel = false;
            this.txtCurrentId.Location = new System.Drawing.Point(120, 18);
            this.txtCurrentId.Name = "txtCurrentId";
            this.txtCurrentId.Required = false;
            this.txtCurrentId.Size = new System.Drawing.Size(246, 15);
            this.txtCurrentId.TabIndex = 7;
            // 
            // lblCurrentId
            // 
            this.lblCurrentId.AssociatedLabel = null;
            this.lblCurrentId.IsDataLabel = false;
            this.lblCurrentId.Location = new System.Drawing.Point(13, 18);
            this.lblCurrentId.Name = "lblCurrentId";
            this.lblCurrentId.Required = false;
            this.lblCurrentId.Size = new System.Drawing.Size(99, 15);
            this.lblCurrentId.TabIndex = 6;
            this.lblCurrentId.Text = "Current Patient Id:";
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(0, 0);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(100, 13);
            this.nLabel1.TabIndex = 0;
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.AssociatedLabel = null;
            this.pnlNewEditDelete.BackColor = System.Drawing.Color.Transparent;
            this.pnlNewEditDelete.CanGrowHorizontally = true;
            this.pnlNewEditDelete.CanGrowVertically = false;
            this.pnlNewEditDelete.Controls.Add(this.btnInactivate);
            this.pnlNewEditDelete.Controls.Add(this.btnPrint);
            this.pnlNewEditDelete.Controls.Add(this.btnDelete);
            this.pnlNewEditDelete.Controls.Add(this.btnEdit);
            this.pnlNewEditDelete.Controls.Add(this.btnNew);
            this.pnlNewEditDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNewEditDelete.FixedHeight = 0D;
            this.pnlNewEditDelete.FixedWidth = 0D;
            this.pnlNewEditDelete.HeightFactor = 1D;
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 339);
            this.pnlNewEditDelete.Name = "pnlNewEditDelete";
            this.pnlNewEditDelete.Required = false;
            this.pnlNewEditDelete.Size = new System.Drawing.Size(768, 35);
            this.pnlNewEditDelete.TabIndex = 25;
            this.pnlNewEditDelete.WidthFactor = 1D;
            // 
            // btnInactivate
            // 
            this.btnInactivate.AssociatedLabel = null;
            this.btnInactivate.AssociatedMenuName = null;
            this.btnInactivate.BackColor = System.Drawing.Color.Transparent;
            this.btnInactivate.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Delete;
            this.btnInactivate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnInactivate.Location = new System.Drawing.Point(161, 6);
            this.btnInactivate.Name = "btnInactivate";
            this.btnInactivate.Required = false;
            this.btnInactivate.Size = new System.Drawing.Size(75, 23);
            this.btnInactivate.TabIndex = 4;
            this.btnInactivate.Text = "&Inactivate";
            this.btnInactivate.UseVisualStyleBackColor = false;
            this.btnInactivate.Click += new System.EventHandler(this.btnInactivate_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.AssociatedLabel = null;
            this.btnPrint.AssociatedMenuName = null;
            this.btnPrint.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Print;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPrint.Location = new System.Drawing.Point(693, 6);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Required = false;
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "&Print";
            this.btnPrint.Visible = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Delete;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(242, 6);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(101, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "&Delete / Undelete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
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
            this.btnNew.Enabled = false;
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
            this.grdDetails.Size = new System.Drawing.Size(768, 307);
            this.grdDetails.TabIndex = 0;
            this.grdDetails.Title = "";
            this.grdDetails.TreeLineColor = System.Drawing.Color.Gray;
            this.grdDetails.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // columnManagerRow3
            // 
            this.columnManagerRow3.BackColor = System.Drawing.Color.WhiteSmoke;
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
            this.pnlGrid.Size = new System.Drawing.Size(768, 331);
            this.pnlGrid.TabIndex = 28;
            this.pnlGrid.WidthFactor = 1D;
            // 
            // pnlTop
            // 
            this.pnlTop.AssociatedLabel = null;
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.CanGrowHorizontally = true;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Controls.Add(this.chkShowGroupByRow);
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
            this.pnlTop.Size = new System.Drawing.Size(768, 24);
            this.pnlTop.TabIndex = 0;
            this.pnlTop.WidthFactor = 1D;
          
            // 
            // chkShowGroupByRow
            // 
            this.chkShowGroupByRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowGroupByRow.AssociatedLabel = null;
            this.chkShowGroupByRow.IsDirty = false;
            this.chkShowGroupByRow.Location = new System.Drawing.Point(605, 5);
            this.chkShowGroupByRow.Name = "chkShowGroupByRow";
            this.chkShowGroupByRow.Required = false;
            this.chkShowGroupByRow.Size = new System.Drawing.Size(164, 18);
            this.chkShowGroupByRow.TabIndex = 2;
            this.chkShowGroupByRow.Text = "Show the Group By Section";
            this.chkShowGroupByRow.CheckedChanged += new System.EventHandler(this.chkShowGroupByRow_CheckedChanged);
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
            // ClientIDAdminNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
             this.Name = "ClientIDAdminNew";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlEnterCancel.PerformLayout();
            this.pnlDetails.ResumeLayout(false);
            this.pnlNewEditDelete.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            this.pnlGrid.ResumeLayout(false);            
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
