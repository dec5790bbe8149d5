/*
 * Shows a modal dialog where the user moves patients between an Available grid and a Selected
 * grid, and returns the Selected list to the caller. Display fetches the filter rows from the
 * server once, creates the two selection collections, sets up the column layouts and fills the
 * five combos. The combos form a chain: receiver format, payer, counselor, phase and site group,
 * where each list is built from the selection above it. Every filter, checkbox or search change
 * reruns LoadAvailableGrid over the stored rows, and that method leaves out patients already on
 * the Selected side. The Add and Remove buttons and their All variants move items between the two
 * collections and rebind both grids. The mbLoading flag holds back grid rebuilds until the whole
 * combo chain has been filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Grid.Collections;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using System.Windows.Forms.VisualStyles;
using System.Web;
using Tortara.Framework.WebAPI.Billing.Shared;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    /// <summary>
    /// Modal picker that splits patients into an Available list (left) and a Selected list (right).
    /// All filtering runs in memory over one filter list loaded in Display, so changing a filter
    /// never calls the server again.
    /// </summary>
    public class PatientSelectionEligibility : Form
    {
        /// <summary>
        /// Every catch block below uses this name, either pushed with the method name onto a
        /// TortaraException's call stack or passed when wrapping another exception, so a reported
        /// error names this class and the method that failed.
        /// </summary>
        public string CLASS_NAME = "PatientSelectionEligibility";
        Tortara.Framework.WebAPI.Shared.PatientSelections patientSelection;
        private bool hasFilter = true;
        protected NPanel pnlTop;
        protected NGroupBox grpSearch;
        protected NPanel pnlBottom;
        protected NButton btnOK;
        protected NButton btnCancel;
        protected NPanel pnlMiddle;
        protected NGroupBox grpGrid;
        protected NGrid grdSelected;
        /// <summary>
        /// Each grid gets one data row template, two row styles (white and beige backgrounds) and
        /// one column header row, all attached to the grid in InitializeComponent.
        /// </summary>
        private DataRow dataRowTemplate2;
        private VisualGridElementStyle visualGridElementStyle1;
        private VisualGridElementStyle visualGridElementStyle2;
        private ColumnManagerRow columnManagerRow2;
        protected NGrid grdAvailable;
        private DataRow dataRow1;
        private VisualGridElementStyle visualGridElementStyle3;
        private VisualGridElementStyle visualGridElementStyle4;
        private ColumnManagerRow columnManagerRow3;
        protected NLabel lblSelected;
        protected NLabel lblAvailable;
        /// <summary>
        /// The four move buttons are wired in InitializeComponent. Add and Remove move the
        /// highlighted row. Add All and Remove All move every item currently in the source list.
        /// </summary>
        private NButton btnRemoveAll;
        private NButton btnRemove;
        private NButton btnAddAll;
        private NButton btnAdd;
        protected NPanel pnlDetail;
        protected Tortara.Framework.Common.CodeTable ctCodeTables;
        protected NCheckBox chkInactive;
        /// <summary>
        /// The designer container created in InitializeComponent. Dispose releases it when the form
        /// is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Filter rows fetched once by Display. Each row holds patient fields (IDs, names, active
        /// flag) together with receiver format, payer, counselor, phase and clinic group IDs and
        /// names. Every combo list and every Available list is computed from these rows with LINQ,
        /// with no further server calls.
        /// </summary>
        private List<BillingPatientSelectFilter> billingPatientSelectFilter;
        protected NStandardCombo cboCounselor;
        protected NLabel lblPhase;
        protected NLabel lblCounselor;
        protected NStandardCombo cboPhase;
        /// <summary>
        /// Set by Display and LoadCombos and cleared at the end of a successful LoadCombos. While
        /// it is true, the combo, checkbox and search handlers skip LoadAvailableGrid.
        /// </summary>
        protected bool mbLoading;
        /// <summary>
        /// When checked, LoadAvailableGrid keeps inactive patients as well as active ones. Its
        /// CheckedChanged handler rebuilds the list at once.
        /// </summary>
        protected NCheckBox chkIncludeInactive;
        /// <summary>
        /// The label reads Patient ID Filter, but LoadAvailableGrid matches the text against both
        /// the patient name and the display ID.
        /// </summary>
        protected TextBox txtPatientName;
        private Label lblName;
        /// <summary>
        /// The collection passed in to Display. It is only read: keys found in it are never removed
        /// by the search text filter, and nothing here adds to it or removes from it.
        /// </summary>
        protected SelectionFormCollection _selectedValues;
        /// <summary>
        /// Data source of the left grid. The first LoadAvailableGrid creates it, and later calls
        /// clear and refill it, so BindAvailableGrid rebinds the same object each time.
        /// </summary>
        protected SelectionFormCollection AvailableCollection;
        /// <summary>
        /// Data source of the right grid and the object Display returns. It lives as long as the
        /// form instance, so it keeps its items across Display calls until Cancel, Remove or Remove
        /// All empties it.
        /// </summary>
        protected SelectionFormCollection selectedCollection;
        /// <summary>
        /// BindAvailableGrid walks this collection and moves any item whose key is also in
        /// AvailableCollection to the Selected side. It starts as a new empty collection and
        /// becomes the same instance as selectedCollection once Remove has run.
        /// </summary>
        protected SelectionFormCollection savedCollection;
        /// <summary>
        /// Column settings for the left grid, indexed by AvailableGridColumn. InitAvailableGrid
        /// fills it and BindAvailableGrid reads it.
        /// </summary>
        private ColumnInfo[] AvailableGridColumnInfo;
        private ColumnInfo[] selectedGridColumnInfo;
        /// <summary>
        /// Lengths of the two ColumnInfo arrays. Both are set to 3, one slot per enum member.
        /// </summary>
        private int AvailableGridColumnCount;
        private int selectedGridColumnCount;
        /// <summary>
        /// Currency managers for the two grid data sources. Add and Remove read Position, Current
        /// and Count from them, so every rebind fetches them again from BindingContext for the
        /// collection that was just bound.
        /// </summary>
        protected CurrencyManager cmAvailable;
        protected CurrencyManager cmSelected;
        protected SdiForm parentForm;
        /// <summary>
        /// Payers linked to the selected receiver format, one entry per payer ID, with "(All)" (ID
        /// 0) at index 0.
        /// </summary>
        protected NStandardCombo cboPayer;
        /// <summary>
        /// First combo in the chain. It holds one entry per receiver format found in the filter
        /// rows and, unlike the other four, has no "(All)" entry, so LoadAvailableGrid always
        /// filters on one exact format.
        /// </summary>
        protected NStandardCombo cboReceiverFormat;
        protected NLabel lblPayer;
        protected NLabel lblReceiverFormat;
        /// <summary>
        /// Used only as indexes into AvailableGridColumnInfo. InitAvailableGrid writes each
        /// column's settings under its role, and BindAvailableGrid reads them back by the same
        /// role.
        /// </summary>
        protected enum AvailableGridColumn
        {
            colDescription,
            colKey,
            colID
        }
        /// <summary>
        /// Indexes selectedGridColumnInfo the same way. It has the same members and values as
        /// AvailableGridColumn.
        /// </summary>
        protected enum selectedGridColumn
        {
            colDescription,
            colKey,
            colID
        }

        /// <summary>
        /// Last combo in the chain. It lists clinic groups for the selected phase, leaves out group
        /// 0, and on a change only refilters the Available grid.
        /// </summary>
        protected NStandardCombo cboSiteGroup;
        protected NLabel lblSiteGroup;
        private bool ShowPatientSearchBox;
        /// <summary>
        /// The receiver format index the user last kept. The receiver handler restores it when a
        /// change is refused because patients are already selected, and LoadCombos resets it to 0
        /// whenever it rebinds the list.
        /// </summary>
        private int lastReceiverFormatIndex = 0;
        public bool HasFilter
        {
            get { return hasFilter; }
            set { hasFilter = value; }
        }

        /// <summary>
        /// Builds and wires the controls only. No filter data is loaded and no grid is bound until
        /// Display runs.
        /// </summary>
        public PatientSelectionEligibility()
        {
            InitializeComponent();
            // Set after InitializeComponent so it overrides the designer's form text.
            this.Text = "Patient Selection";
        }

        /// <summary>
        /// Disposes the designer container when called with disposing set to true, then lets the
        /// base Form release its controls and window handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
/// <summary>
/// Displays a form that allows the user to select values to be returned to the parent form
/// </summary>
/// <param name="psFormTitle">The parent form's title</param>
/// <param name="parent">A reference to the form that is opening the selection form</param>
/// <param name="selectedValues">A collection of values that should be displayed as selected on the selection form</param>
/// <returns>The selected values</returns>
        public SelectionFormCollection Display(string psFormTitle, SdiForm parent, SelectionFormCollection selectedValues)
        {
            try
            {
                parentForm = parent;
                // LoadAvailableGrid calls Contains on this collection whenever search text is
                // present, to keep the caller's preselected patients visible.
                _selectedValues = selectedValues;
                // Blocks the calling thread until the server returns the whole filter list. A
                // failure inside the task surfaces as an AggregateException, which the catch below
                // rethrows unchanged.
                billingPatientSelectFilter = System.Threading.Tasks.Task.Run(() =>
                {
                    // The lambda runs on a thread-pool thread and reads parent.Server there.
                    // Reading Result makes Display wait on the calling thread until the list
                    // arrives or the call fails.
                    return BillingFilterWrapper.GetBillingPatientSelectFilter(parent.Server);
                }).Result;
                // Keeps the combo handlers from rebuilding the grid while the combos are still
                // being filled. LoadCombos clears it only on success; on the early false return it
                // stays set, but the dialog is not shown then.
                mbLoading = true;
                // The collections are created only when null, so calling Display again on the same
                // instance keeps the earlier selections.
                if (savedCollection == null)
                {
                    savedCollection = new SelectionFormCollection();
                }
                if (selectedCollection == null)
                {
                    // Because an existing collection is reused, patients chosen in an earlier
                    // Display call stay on the right, and LoadAvailableGrid leaves them out of the
                    // left list.
                    selectedCollection = new SelectionFormCollection();
                }
                // Both column arrays must exist before LoadAvailableGrid binds, because the bind
                // methods read them by enum index.
                InitAvailableGrid();
                InitSelectedGrid();

                // With no receiver format the dialog is never shown, and the caller gets the
                // selected collection back as it is (empty on a first call).
                if (LoadCombos())
                {
                    // By this point LoadCombos has selected an entry in every combo, so all five
                    // SelectedValue reads inside LoadAvailableGrid find a value. This call creates
                    // AvailableCollection for the first time.
                    LoadAvailableGrid();
                    // Blocks until OK or Cancel closes the form. The same selectedCollection
                    // instance the buttons act on is what gets returned.
                    this.ShowDialog(this.Parent);
                    return selectedCollection;
                }
                else
                {
                    // Reached after LoadCombos has shown its no-receiver-format message. The grids
                    // stay unbound and mbLoading stays set.
                    return selectedCollection;
                }
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace. The helpers called above already
                // wrap their own failures in TortaraException, so the caller sees either one of
                // those or the AggregateException from the server task.
                throw;
            }
        }
/// <summary>
/// Set up the column structure of the available (left side) grid.
/// </summary>
        protected virtual void InitAvailableGrid()
        {
            string ssMethodName = "InitAvailableGrid()";
            try
            {
                // The array is indexed by the AvailableGridColumn enum values (colDescription = 0,
                // colKey = 1, colID = 2), so its length must equal the number of enum members.
                // Display order comes from columnDisplayIndex, not from the array position.
                AvailableGridColumnCount = 3;
                AvailableGridColumnInfo = new ColumnInfo[AvailableGridColumnCount];

                // Hidden column that carries the item key. Its widths are zero because it is never
                // shown.
                Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo idColumnInfo = new ColumnInfo();
                // BindAvailableGrid looks columns up by the literal names Key, DisplayId and
                // Description, so the bound items must expose properties with these names.
                idColumnInfo.columnDBName = "Key";
                idColumnInfo.columnDisplayIndex = 1;
                idColumnInfo.columnDisplayWidth = 0;
                idColumnInfo.columnDisplayWidthPercent = 0;
                idColumnInfo.columnLabel = "Key";
                idColumnInfo.columnVisible = false;

                // No width is set here. BindAvailableGrid and the move methods size this column to
                // its content after each rebind.
                Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo columnColumnInfo = new ColumnInfo();// Column #
                columnColumnInfo.columnDBName = "DisplayId";
                columnColumnInfo.columnDisplayIndex = 2;
                columnColumnInfo.columnLabel = "ID";
                columnColumnInfo.columnVisible = true;

                // Display index 3 follows the ID column at 2, so Description is the rightmost
                // visible column.
                Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo descColumnInfo = new ColumnInfo();
                descColumnInfo.columnDBName = "Description";
                descColumnInfo.columnDisplayIndex = 3;
                descColumnInfo.columnDisplayWidthPercent = 100; // Since this column is the last one, make it stretch to fill up any leftover space
                descColumnInfo.columnLabel = "Description";
                descColumnInfo.columnVisible = true;

                // Insert each column in a specific position in the array that corresponds to the intended use of the column.
                // This makes the column easily accessible for modification from event handlers.
                AvailableGridColumnInfo[((int)AvailableGridColumn.colKey)] = idColumnInfo;
                AvailableGridColumnInfo[((int)AvailableGridColumn.colID)] = columnColumnInfo;
                AvailableGridColumnInfo[((int)AvailableGridColumn.colDescription)] = descColumnInfo;
            }
            catch (TortaraException ex)
            {
                // A TortaraException from deeper code gets this method added to its call stack and
                // is rethrown. SQL and any other exceptions are wrapped in a new TortaraException
                // with an empty message. The same pattern is repeated in every method below.
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, ssMethodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, ssMethodName, ex3);
            }
        }
/// <summary>
/// Set up the column structure of the selected (right side) grid.
/// </summary>
        private void InitSelectedGrid()
        {
            string ssMethodName = "InitSelectedGrid()";
            try
            {
                // Same layout as the Available grid except DisplayId is shown first (index 1) and
                // the hidden Key second.
                selectedGridColumnCount = 3;
                selectedGridColumnInfo = new ColumnInfo[selectedGridColumnCount];

                // BindSelectedGrid applies only Visible, Title and VisibleIndex from these
                // entries. Width on this side comes from the width sync there and from the refits
                // in Add, Remove and the All buttons.
                Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo idColumnInfo = new ColumnInfo();
                idColumnInfo.columnDisplayIndex = 2;
                idColumnInfo.columnDisplayWidth = 0;
                idColumnInfo.columnDisplayWidthPercent = 0;
                idColumnInfo.columnLabel = "Key";
                idColumnInfo.columnVisible = false;
                idColumnInfo.columnDBName = "Key";

                // The ID column is placed first on the right. The left grid puts the hidden key
                // first and ID second.
                Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo columnColumnInfo = new ColumnInfo();// Column #
                columnColumnInfo.columnDisplayIndex = 1;
                columnColumnInfo.columnDisplayWidth = 100;
                columnColumnInfo.columnDisplayWidthPercent = 0;
                columnColumnInfo.columnLabel = "ID";
                columnColumnInfo.columnVisible = true;
                columnColumnInfo.columnDBName = "DisplayId";

                Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo descColumnInfo = new ColumnInfo();
                descColumnInfo.columnDisplayIndex = 3;
                descColumnInfo.columnDisplayWidth = 10;
                descColumnInfo.columnDisplayWidthPercent = 100; // Since this column is the last one, make it stretch to fill up any leftover space
                descColumnInfo.columnLabel = "Description";
                descColumnInfo.columnVisible = true;
                descColumnInfo.columnDBName = "Description";

                // Insert each column in a specific position in the array that corresponds to the intended use of the column.
                // This makes the column easily accessible for modification from event handlers.
                selectedGridColumnInfo[((int)selectedGridColumn.colKey)] = idColumnInfo;
                selectedGridColumnInfo[((int)selectedGridColumn.colID)] = columnColumnInfo;
                selectedGridColumnInfo[((int)selectedGridColumn.colDescription)] = descColumnInfo;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, ssMethodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, ssMethodName, ex3);
            }
        }
/// <summary>
/// Load the receiver format, payer, counselor, phase and site group combo boxes from the billing patient select filter list.
/// </summary>
        protected bool LoadCombos()
        {
            string ssMethodName = "LoadCombos()";
            try
            {
                // Set here as well. Any counselor or phase handler that fires during the chain
                // below (LoadCounselorCbo lets one do so) still rebuilds its next list but skips
                // LoadAvailableGrid.
                mbLoading = true;

                 // One entry per distinct receiver format. Rows with no format are skipped, and
                 // the name is taken from the first row of each group. Unlike the other combos
                 // there is no "(All)" entry, because a batch uses exactly one receiver format.
                 var lstReceiverCombo = billingPatientSelectFilter.Where(filterItem => filterItem.ReceiverFormatID != null).GroupBy(filterItem => filterItem.ReceiverFormatID).Select(grp => grp.First()).Select(cboItems => new ComboItem
                 {
                     ID = cboItems.ReceiverFormatID.Value,
                     Description = cboItems.ReceiverOrganizationName
                 }).ToList();

                // The list is empty when no filter row has a receiver format, and also when the
                // server returned no rows at all.
                if (lstReceiverCombo.Count > 0)
                {
                    // Detached while binding so the DataSource and SelectedIndex assignments don't
                    // run the handler. LoadPayerCbo fills the payer list explicitly instead.
                    cboReceiverFormat.SelectedIndexChanged -= new EventHandler(this.cboReceiverFormat_SelectedIndexChanged);
                    // ValueMember and DisplayMember name the ID and Description properties of
                    // ComboItem.
                    cboReceiverFormat.DataSource = lstReceiverCombo;
                    cboReceiverFormat.ValueMember = "ID";
                    cboReceiverFormat.DisplayMember = "Description";
                    // Starting on the first format gives the rest of the chain a real receiver
                    // format ID to narrow by, and means the receiver combo always has a value when
                    // LoadAvailableGrid reads it.
                    cboReceiverFormat.SelectedIndex = 0;
                    lastReceiverFormatIndex = 0;
                    cboReceiverFormat.SelectedIndexChanged += new EventHandler(this.cboReceiverFormat_SelectedIndexChanged);
                    // The shared helper recomputes the drop-down width from the new items. Every
                    // Load method and handler repeats this after its rebind.
                    cboReceiverFormat.DropDownWidth = CommonMethods.GetDropDownWidth(this.cboReceiverFormat);
                }
                else
                {
                    MessageBox.Show("There is no Receiver Format defined and/or associated with any Payer. For this operation, it is required that there be at least one Payer with a Receiver Format associated to it.", "No Receiver Format");
                    return false;
                }

                // Order matters. Each Load method reads the selection of the combo filled just
                // before it: payer reads receiver format, counselor reads payer, phase reads
                // counselor, and site group reads phase.
                LoadPayerCbo();

                LoadCounselorCbo();
                
                LoadPhaseCbo();

                LoadSiteGroupCbo();

                // Cleared only after all four dependent combos are filled, so the first grid build
                // happens afterwards in Display, with every combo holding a value.
                mbLoading = false;

                return true;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, ssMethodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, ssMethodName, ex3);
            }
        }

        /// <summary>
        /// Runs when the user picks a receiver format, and also whenever code changes the index
        /// while the handler is attached. It refuses the change if anything is selected. Otherwise
        /// it rebuilds the payer list for the new format and reloads the grid.
        /// </summary>
        protected void cboReceiverFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            String ssMethodName = "cboReceiverFormat_SelectedIndexChanged";
            try
            {
                    // SelectedIndex is -1 while the combo has no items, and SelectedValue cannot
                    // be read then.
                    if (cboReceiverFormat.SelectedIndex > -1)
                    {
                        int? selReceiverFormatID = null;
                        // Every selected patient must share one receiver format. When anything is
                        // selected, the method returns before the payer list or the grid is
                        // rebuilt.
                        if (selectedCollection.Count > 0)
                        {
                            MessageBox.Show("Only one Receiver Format can be selected per Batch. Please clear any selections on the Right Hand Side before changing the Receiver Format.", "Only one Receiver Format allowed.");
                            // Detached for the revert. With the handler attached, the restored
                            // index would re-enter this method with the same non-empty selection
                            // and show the message a second time.
                            cboReceiverFormat.SelectedIndexChanged -= new EventHandler(this.cboReceiverFormat_SelectedIndexChanged);
                            cboReceiverFormat.SelectedIndex = lastReceiverFormatIndex;
                            cboReceiverFormat.SelectedIndexChanged += new EventHandler(this.cboReceiverFormat_SelectedIndexChanged);
                            return;
                        }
                        // Recorded only after the check passes, so a refused change leaves the
                        // previously accepted index in place.
                        lastReceiverFormatIndex = cboReceiverFormat.SelectedIndex;

                        // While a DataSource is being assigned, ValueMember may not be set yet.
                        // SelectedValue then returns the ComboItem itself rather than its int ID,
                        // so the ID is read through reflection instead.
                        if (cboReceiverFormat.SelectedValue.GetType().Name == "Int32")
                        {
                            selReceiverFormatID = (int)cboReceiverFormat.SelectedValue;
                        }
                        else
                        {
                            // For example, if SelectedValue is a ComboItem with ID 5,
                            // GetProperty("ID") returns that property, GetValue gives 5, and 5 is
                            // cast to int?.
                            selReceiverFormatID = (int?)cboReceiverFormat.SelectedValue.GetType().GetProperty("ID").GetValue(cboReceiverFormat.SelectedValue);
                        }


                        // Payers are narrowed to the chosen receiver format, one entry per
                        // distinct payer ID.
                        var lstPayer = billingPatientSelectFilter.Where(filterItem => filterItem.PayerId != null && filterItem.ReceiverFormatID == selReceiverFormatID).GroupBy(filterItem => filterItem.PayerId).Select(grp => grp.First()).Select(cboItems => new ComboItem
                        {
                            ID = cboItems.PayerId.Value,
                            Description = cboItems.PayerName
                        }).ToList();
                        // "(All)" always sits at index 0 with ID 0. LoadAvailableGrid treats any
                        // ID below 1 as no filter, and the counselor list uses SelectedIndex == 0
                        // to mean the same.
                        lstPayer.Insert(0, new ComboItem
                        {
                            ID = 0,
                            Description = "(All)"
                        });

                        // The payer handler is left attached here. The assignments below therefore
                        // cascade through the counselor, phase and site group lists, each of which
                        // may reload the grid once mbLoading is false.
                        cboPayer.DataSource = lstPayer;
                        cboPayer.ValueMember = "ID";
                        cboPayer.DisplayMember = "Description";
                        // The payer goes back to "(All)" after every receiver format change, so no
                        // payer chosen under the old format stays applied under the new one.
                        cboPayer.SelectedIndex = 0;
                        cboPayer.DropDownWidth = CommonMethods.GetDropDownWidth(this.cboPayer);

                        // Any handlers set off by the payer rebind above have already finished by
                        // now, so this call runs last and leaves the grid showing the final filter
                        // state.
                        if (!mbLoading)
                        {
                            LoadAvailableGrid();
                        }
                    }
            }
            catch (TortaraException ex)
            {
                // Event handlers show the error with Error.Show instead of rethrowing, because
                // nothing above an event handler would catch it. The methods they call, such as
                // LoadAvailableGrid, Add and Remove, rethrow.
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex2));
            }
            catch (Exception ex3)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex3));
            }
        }

        /// <summary>
        /// Load the Payer combo box from the billing patient select filter list.
        /// </summary>
        private void LoadPayerCbo()
        {
            String ssMethodName = "LoadPayerCbo";
            try
            {
                // The payer combo is left untouched while no receiver format is selected.
                // LoadCombos prevents that case by selecting index 0 before calling this.
                if (cboReceiverFormat.SelectedIndex > -1)
                {
                    int? selReceiverFormatID = null;

                    if (cboReceiverFormat.SelectedValue.GetType().Name == "Int32")
                    {
                        selReceiverFormatID = (int)cboReceiverFormat.SelectedValue;
                    }
                    else
                    {
                        selReceiverFormatID = (int?)cboReceiverFormat.SelectedValue.GetType().GetProperty("ID").GetValue(cboReceiverFormat.SelectedValue);
                    }

                    // Same payer list as the receiver format handler builds. It is needed here
                    // because that handler is detached during the initial load.
                    var lstFilteredPayer = billingPatientSelectFilter.Where(filterItem => filterItem.PayerId != null && filterItem.ReceiverFormatID == selReceiverFormatID).GroupBy(filterItem => filterItem.PayerId).Select(grp => grp.First()).Select(cboItems => new ComboItem
                    {
                        ID = cboItems.PayerId.Value,
                        Description = cboItems.PayerName
                    }).ToList();
                    // Because of the "(All)" entry, a receiver format with no payers still yields
                    // a one-item list, so the SelectedIndex = 0 below always finds an entry.
                    lstFilteredPayer.Insert(0, new ComboItem
                    {
                        ID = 0,
                        Description = "(All)"
                    });

                    // Detached during binding. LoadCounselorCbo fills the next combo explicitly.
                    cboPayer.SelectedIndexChanged -= new EventHandler(this.cboPayer_SelectedIndexChanged);
                    cboPayer.DataSource = lstFilteredPayer;
                    cboPayer.ValueMember = "ID";
                    cboPayer.DisplayMember = "Description";
                    cboPayer.SelectedIndex = 0;
                    cboPayer.SelectedIndexChanged += new EventHandler(this.cboPayer_SelectedIndexChanged);
                    cboPayer.DropDownWidth = CommonMethods.GetDropDownWidth(this.cboPayer);
                }
            }
            catch (TortaraException ex)
            {
                // In the Load methods, errors are shown instead of thrown. LoadCombos therefore
                // carries on to the next combo and still returns true.
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex2));
            }
            catch (Exception ex3)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex3));
            }
        }

        /// <summary>
        /// Fires on user payer changes and on the payer rebind inside the receiver format handler.
        /// In the second case it continues the cascade down to the counselor list.
        /// </summary>
        protected void cboPayer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int? selPayerId = null;

            String ssMethodName = "cboPayer_SelectedIndexChanged";
            try
            {
                if (cboPayer.SelectedIndex > -1)
                {
                    if (cboPayer.SelectedValue.GetType().Name == "Int32")
                    {
                        selPayerId = (int)cboPayer.SelectedValue;
                    }
                    else
                    {
                        selPayerId = (int?)cboPayer.SelectedValue.GetType().GetProperty("ID").GetValue(cboPayer.SelectedValue);
                    }
                    // With payer at "(All)" (index 0), the list is not narrowed by receiver format
                    // either, so it holds counselors from every filter row.
                    var lstFilteredCounselor = billingPatientSelectFilter.Where(filterItem => filterItem.CounselorId != null && (filterItem.PayerId == selPayerId || cboPayer.SelectedIndex == 0)).GroupBy(filterItem => filterItem.CounselorId).Select(grp => grp.First()).Select(cboItems => new ComboItem
                    {
                        ID = cboItems.CounselorId.Value,
                        Description = cboItems.CounselorLastName + " , " + cboItems.CounselorFirstName
                    }).ToList();

                    // GroupBy keeps groups in the order their keys first appear. For example, with
                    // payer "(All)" and counselor IDs 7, 7, 9 across the rows, the list becomes
                    // "(All)", 7, 9, and each name is taken from the first row for that ID.
                    lstFilteredCounselor.Insert(0, new ComboItem
                    {
                        ID = 0,
                        Description = "(All)"
                    });

                    // The counselor handler stays attached here, so rebinding can rebuild the
                    // phase list.
                    cboCounselor.DataSource = lstFilteredCounselor;
                    cboCounselor.ValueMember = "ID";
                    cboCounselor.DisplayMember = "Description";
                    // Resets the counselor to "(All)". If that changes the index, the counselor
                    // handler, which is still attached, rebuilds the phase list before this method
                    // goes on.
                    cboCounselor.SelectedIndex = 0;
                    cboCounselor.DropDownWidth = CommonMethods.GetDropDownWidth(this.cboCounselor);

                    if (!mbLoading)
                    {
                        // The handlers nested under the counselor rebind above may already have
                        // rebuilt the grid. This final call applies the new payer together with
                        // the reset counselor.
                        LoadAvailableGrid();
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex2));
            }
            catch (Exception ex3)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex3));
            }
        }

        /// <summary>
        /// Load the Counselor combo box from the billing patient select filter list.
        /// </summary>
        protected void LoadCounselorCbo()
        {
            int? selPayerId = null;
            String ssMethodName = "LoadCounselorCbo";
            try
            {
                // If LoadPayerCbo failed and left the payer combo empty, this method does nothing.
                // LoadPhaseCbo and LoadSiteGroupCbo then find no selection above them and leave
                // their combos empty too.
                if (cboPayer.SelectedIndex > -1)
                    {
                        if (cboPayer.SelectedValue.GetType().Name == "Int32")
                        {
                            selPayerId = (int)cboPayer.SelectedValue;
                        }
                        else
                        {
                            selPayerId = (int?)cboPayer.SelectedValue.GetType().GetProperty("ID").GetValue(cboPayer.SelectedValue);
                        }

                        // On the initial load the payer is "(All)", so this fills the list with
                        // every counselor found in the filter rows.
                        var lstFilteredCounselor = billingPatientSelectFilter.Where(filterItem => filterItem.CounselorId != null && (filterItem.PayerId == selPayerId || cboPayer.SelectedIndex == 0)).GroupBy(filterItem => filterItem.CounselorId).Select(grp => grp.First()).Select(cboItems => new ComboItem
                        {
                            ID = cboItems.CounselorId.Value,
                            Description = cboItems.CounselorLastName + " , " + cboItems.CounselorFirstName
                        }).ToList();

                        lstFilteredCounselor.Insert(0, new ComboItem
                        {
                            ID = 0,
                            Description = "(All)"
                        });

                        // The handler is reattached before SelectedIndex is set, unlike the other
                        // Load methods. If that assignment changes the index, the phase list is
                        // rebuilt here as well.
                        cboCounselor.SelectedIndexChanged -= new EventHandler(this.cboCounselor_SelectedIndexChanged);
                        cboCounselor.DataSource = lstFilteredCounselor;
                        cboCounselor.ValueMember = "ID";
                        cboCounselor.DisplayMember = "Description";

                        cboCounselor.SelectedIndexChanged += new EventHandler(this.cboCounselor_SelectedIndexChanged);
                        cboCounselor.SelectedIndex = 0;
                        cboCounselor.DropDownWidth = CommonMethods.GetDropDownWidth(this.cboCounselor);
                    }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex2));
            }
            catch (Exception ex3)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex3));
            }
        }

        /// <summary>
        /// Rebuilds the phase list for the chosen counselor and reloads the grid unless mbLoading
        /// is set.
        /// </summary>
        protected void cboCounselor_SelectedIndexChanged(object sender, EventArgs e)
        {
            int? selCounselorId = null;
            String ssMethodName = "cboCounselor_SelectedIndexChanged";
            try
            {
                    if (cboCounselor.SelectedIndex > -1)
                    {
                        if (cboCounselor.SelectedValue.GetType().Name == "Int32")
                        {
                            selCounselorId = (int)cboCounselor.SelectedValue;
                        }
                        else
                        {
                            selCounselorId = (int?)cboCounselor.SelectedValue.GetType().GetProperty("ID").GetValue(cboCounselor.SelectedValue);
                        }

                        // Phases are narrowed by counselor only. "(All)" counselor (index 0) lists
                        // every phase in the filter data.
                        var lstFilteredCounselor = billingPatientSelectFilter.Where(filterItem => filterItem.PhaseTypeId != null && (filterItem.CounselorId == selCounselorId || cboCounselor.SelectedIndex == 0)).GroupBy(filterItem => filterItem.PhaseTypeId).Select(grp => grp.First()).Select(cboItems => new ComboItem
                        {
                            ID = cboItems.PhaseTypeId.Value,
                            Description = cboItems.PhaseTypeDescription
                        }).ToList();

                        // For example, counselor 7 on rows with phases 2, 2 and 5 gives "(All)",
                        // 2, 5. A null phase ID is dropped by the filter above.
                        lstFilteredCounselor.Insert(0, new ComboItem
                        {
                            ID = 0,
                            Description = "(All)"
                        });

                        cboPhase.SelectedIndexChanged -= new EventHandler(this.cboPhase_SelectedIndexChanged);
                        cboPhase.DataSource = lstFilteredCounselor;
                        cboPhase.ValueMember = "ID";
                        cboPhase.DisplayMember = "Description";
                        // Reattached before the SelectedIndex assignment, so a change of index
                        // there rebuilds the site group list.
                        cboPhase.SelectedIndexChanged += new EventHandler(this.cboPhase_SelectedIndexChanged);
                        cboPhase.SelectedIndex = 0;
                        cboPhase.DropDownWidth = CommonMethods.GetDropDownWidth(this.cboPhase);

                        if (!mbLoading)
                        {
                            LoadAvailableGrid();
                        }
                    }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex2));
            }
            catch (Exception ex3)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex3));
            }
        }

        /// <summary>
        /// Fills the phase list during LoadCombos. The phase handler is detached for the whole
        /// rebind, so the site group list is left for LoadSiteGroupCbo, which LoadCombos calls
        /// next.
        /// </summary>
        private void LoadPhaseCbo()
        {
            int? selCounselorId = null;
            String ssMethodName = "LoadPhaseCbo";
            try
            {
                if (cboCounselor.SelectedIndex > -1)
                {
                    if (cboCounselor.SelectedValue.GetType().Name == "Int32")
                    {
                        selCounselorId = (int)cboCounselor.SelectedValue;
                    }
                    else
                    {
                        selCounselorId = (int?)cboCounselor.SelectedValue.GetType().GetProperty("ID").GetValue(cboCounselor.SelectedValue);
                    }

                    // The same query as in cboCounselor_SelectedIndexChanged, so the first fill
                    // and later refills give the same phase list for the same counselor.
                    var lstFilteredCounselor = billingPatientSelectFilter.Where(filterItem => filterItem.PhaseTypeId != null && (filterItem.CounselorId == selCounselorId || cboCounselor.SelectedIndex == 0)).GroupBy(filterItem => filterItem.PhaseTypeId).Select(grp => grp.First()).Select(cboItems => new ComboItem
                    {
                        ID = cboItems.PhaseTypeId.Value,
                        Description = cboItems.PhaseTypeDescription
                    }).ToList();

                    lstFilteredCounselor.Insert(0, new ComboItem
                    {
                        ID = 0,
                        Description = "(All)"
                    });
                    cboPhase.SelectedIndexChanged -= new EventHandler(this.cboPhase_SelectedIndexChanged);
                    cboPhase.DataSource = lstFilteredCounselor;
                    cboPhase.ValueMember = "ID";
                    cboPhase.DisplayMember = "Description";
                    // The index is set while the handler is detached, so the site group list is
                    // not rebuilt here.
                    cboPhase.SelectedIndex = 0;
                    cboPhase.SelectedIndexChanged += new EventHandler(this.cboPhase_SelectedIndexChanged);
                    cboPhase.DropDownWidth = CommonMethods.GetDropDownWidth(this.cboPhase);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex2));
            }
            catch (Exception ex3)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex3));
            }
        }

        /// <summary>
        /// Rebuilds the site group list for the chosen phase and reloads the grid unless mbLoading
        /// is set.
        /// </summary>
        protected void cboPhase_SelectedIndexChanged(object sender, EventArgs e)
        {
            int? selPhaseId = null;
            String ssMethodName = "cboPhase_SelectedIndexChanged";
            try
            {
                if (cboPhase.SelectedIndex > -1)
                {
                    if (cboPhase.SelectedValue.GetType().Name == "Int32")
                    {
                        selPhaseId = (int)cboPhase.SelectedValue;
                    }
                    else
                    {
                        selPhaseId = (int?)cboPhase.SelectedValue.GetType().GetProperty("ID").GetValue(cboPhase.SelectedValue);
                    }
                    // Rows with group 0 are left out so that no real entry shares ID 0 with
                    // "(All)".
                    var lstFilteredCounselor = billingPatientSelectFilter.Where(filterItem => filterItem.ClinicGroupId != null && (filterItem.PhaseTypeId == selPhaseId || cboPhase.SelectedIndex == 0) && filterItem.ClinicGroupId != 0).GroupBy(filterItem => filterItem.ClinicGroupId).Select(grp => grp.First()).Select(cboItems => new ComboItem
                    {
                        ID = cboItems.ClinicGroupId.Value,
                        Description = cboItems.ClinicGroupName
                    }).ToList();

                    // For example, phase 3 on rows with clinic groups 0, 4 and 4 gives "(All)" and
                    // 4. The row with group 0 is dropped by the filter above.
                    lstFilteredCounselor.Insert(0, new ComboItem
                    {
                        ID = 0,
                        Description = "(All)"
                    });

                    // cboSiteGroup's handler is not wired in InitializeComponent. It is attached
                    // only by LoadSiteGroupCbo, and that handler does nothing but reload the grid.
                    cboSiteGroup.DataSource = lstFilteredCounselor;
                    cboSiteGroup.ValueMember = "ID";
                    cboSiteGroup.DisplayMember = "Description";
                    cboSiteGroup.SelectedIndex = 0;
                    cboSiteGroup.DropDownWidth = CommonMethods.GetDropDownWidth(this.cboSiteGroup);
                    if (!mbLoading)
                    {
                        LoadAvailableGrid();
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex2));
            }
            catch (Exception ex3)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex3));
            }
        }

        /// <summary>
        /// Final step of LoadCombos. It fills the site group list from the phase selection and
        /// attaches the site group handler for later user changes.
        /// </summary>
        private void LoadSiteGroupCbo()
        {
            int? selPhaseId = null;

            String ssMethodName = "LoadSiteGroupCbo";
            try
            {
                if (cboPhase.SelectedIndex > -1)
                {
                    if (cboPhase.SelectedValue.GetType().Name == "Int32")
                    {
                        selPhaseId = (int)cboPhase.SelectedValue;
                    }
                    else
                    {
                        selPhaseId = (int?)cboPhase.SelectedValue.GetType().GetProperty("ID").GetValue(cboPhase.SelectedValue);
                    }

                    // The same clinic group query as in the phase handler, with null and zero IDs
                    // left out.
                    var lstFilteredCounselor = billingPatientSelectFilter.Where(filterItem => filterItem.ClinicGroupId != null && (filterItem.PhaseTypeId == selPhaseId || cboPhase.SelectedIndex == 0) && filterItem.ClinicGroupId != 0).GroupBy(filterItem => filterItem.ClinicGroupId).Select(grp => grp.First()).Select(cboItems => new ComboItem
                    {
                        ID = cboItems.ClinicGroupId.Value,
                        Description = cboItems.ClinicGroupName
                    }).ToList();

                    lstFilteredCounselor.Insert(0, new ComboItem
                    {
                        ID = 0,
                        Description = "(All)"
                    });

                    // Removing a delegate that is not attached does nothing, so the first call is
                    // unaffected. On later calls, the remove-then-add pair keeps the handler
                    // attached exactly once.
                    cboSiteGroup.SelectedIndexChanged -= new EventHandler(this.cboSiteGroup_SelectedIndexChanged);
                    cboSiteGroup.DataSource = lstFilteredCounselor;
                    cboSiteGroup.ValueMember = "ID";
                    cboSiteGroup.DisplayMember = "Description";
                    cboSiteGroup.SelectedIndex = 0;
                    // This is the first point where the site group handler gets attached.
                    cboSiteGroup.SelectedIndexChanged += new EventHandler(this.cboSiteGroup_SelectedIndexChanged);
                    cboSiteGroup.DropDownWidth = CommonMethods.GetDropDownWidth(this.cboSiteGroup);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex2));
            }
            catch (Exception ex3)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex3));
            }
        }

        protected void cboSiteGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            String ssMethodName = "cboSiteGroup_SelectedIndexChanged";
            try
            {
                // A site group change does not cascade anywhere. It only refilters the Available
                // grid.
                if (cboSiteGroup.SelectedIndex > -1)
                {
                    if (!mbLoading)
                    {
                        LoadAvailableGrid();
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex2));
            }
            catch (Exception ex3)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex3));
            }
        }
/// <summary>
/// Load the items for the Available (left side) grid, based on the current filter criteria in the form.
/// </summary>
        protected void LoadAvailableGrid()
        {

            // Each one receives the ID of the selected combo item. An "(All)" entry gives 0.
            int? selReceiverFormatId = null;
            int? selPayerId = null;
            int? selCounselorId = null;
            int? selPhaseTypeId = null;
            int? selClinicGroupId = null;

            string ssMethodName = "LoadAvailable()";
            try
            {


                // Every combo must have a selection here, since each SelectedValue is read without
                // a null check. Display calls this only after LoadCombos has filled all five.
                if (cboReceiverFormat.SelectedValue.GetType().Name == "Int32")
                {
                    selReceiverFormatId = Convert.ToInt32(cboReceiverFormat.SelectedValue);
                }
                else
                {
                    selReceiverFormatId = (int?)cboReceiverFormat.SelectedValue.GetType().GetProperty("ID").GetValue(cboReceiverFormat.SelectedValue);
                }
                if (cboPayer.SelectedValue.GetType().Name == "Int32")
                {
                    selPayerId = Convert.ToInt32(cboPayer.SelectedValue);
                }
                else
                {
                    selPayerId = (int?)cboPayer.SelectedValue.GetType().GetProperty("ID").GetValue(cboPayer.SelectedValue);
                }
                if (cboCounselor.SelectedValue.GetType().Name == "Int32")
                {
                    selCounselorId = Convert.ToInt32(cboCounselor.SelectedValue);
                }
                else
                {
                    selCounselorId = (int?)cboCounselor.SelectedValue.GetType().GetProperty("ID").GetValue(cboCounselor.SelectedValue);
                }
                if (cboPhase.SelectedValue.GetType().Name == "Int32")
                {
                    selPhaseTypeId = Convert.ToInt32(cboPhase.SelectedValue);
                }
                else
                {
                    selPhaseTypeId = (int?)cboPhase.SelectedValue.GetType().GetProperty("ID").GetValue(cboPhase.SelectedValue);
                }
                if (cboSiteGroup.SelectedValue.GetType().Name == "Int32")
                {
                    selClinicGroupId = Convert.ToInt32(cboSiteGroup.SelectedValue);
                }
                else
                {
                    selClinicGroupId = (int?)cboSiteGroup.SelectedValue.GetType().GetProperty("ID").GetValue(cboSiteGroup.SelectedValue);
                }
                // Receiver format must match exactly. The other four filters pass every row when
                // their ID is below 1 ("(All)"). If a selected ID is null, the lifted comparison
                // null < 1 is false, so only rows with a null ID match. For the inactive test:
                // unchecked keeps only rows with PatientActive true, and checked keeps both (false
                // == !true holds).
                var lstPatientSelection = billingPatientSelectFilter.Where(filterRow =>
                filterRow.ReceiverFormatID == selReceiverFormatId
                && (filterRow.PayerId == selPayerId || selPayerId < 1)
                && (filterRow.CounselorId == selCounselorId || selCounselorId < 1)
                && (filterRow.PhaseTypeId == selPhaseTypeId || selPhaseTypeId < 1)
                && (filterRow.ClinicGroupId == selClinicGroupId || selClinicGroupId < 1)
                && (filterRow.PatientActive == !chkIncludeInactive.Checked || filterRow.PatientActive)
                ).Select(filterRow => new Tortara.Framework.WebAPI.Shared.PatientSelection(
                    filterRow.PatientId.ToString(),
                    filterRow.PatientDisplayId.ToString(),
                    filterRow.PatientLastName.ToString() + " , " + filterRow.PatientFirstName.ToString())
                ).ToList();




                // The existing instance is cleared rather than replaced, so the grid and its
                // currency manager keep pointing at the same collection object.
                if (AvailableCollection != null)
                {
                    AvailableCollection.Clear();
                }
                else
                {
                    AvailableCollection = new SelectionFormCollection();
                }

                // For example, with receiver format 5, payer "(All)", counselor 7, phase and site
                // group "(All)", and the checkbox clear, a row passes only if its format is 5, its
                // counselor is 7 and the patient is active.
                foreach (Tortara.Framework.WebAPI.Shared.PatientSelection ltPatientSelection in lstPatientSelection)
                {
                    if (!selectedCollection.Contains(ltPatientSelection.Key)) //if user has already selected it, don't show it.
                    {
                        AvailableCollection.Add(ltPatientSelection);
                    }
                }

                // The search filter and the header renames run only when at least one patient
                // passed the filters.
                if ((AvailableCollection != null) && AvailableCollection.Count > 0)
                {
                    // txtPatientName forces upper case, so the text is already upper case and is
                    // matched against the upper-cased name. DisplayId is compared as it is.
                    string s = txtPatientName.Text;
                    // An empty search box skips the loop, so every filtered patient stays listed.
                    if (s != string.Empty)
                    {
                        for (int i = 0; i < AvailableCollection.Count; i++)
                        {
                            SelectionFormItem sItem = AvailableCollection[i];
                            // Patients whose keys are in the caller's selectedValues are never
                            // hidden by the search text.
                            if (!_selectedValues.Contains(AvailableCollection[i].Key)) //if user has already selected it, don't remove it
                            {
                                // Substring match on either field. For example, "SMI" keeps "SMITH
                                // , JOHN", and "12" keeps any ID containing "12".
                                if (!sItem.Description.ToUpper().Contains(s) && !sItem.DisplayId.Contains(s))
                                {
                                    AvailableCollection.RemoveAt(i);
                                    i--; //this is needed because we are changing the collection that our index was based on.  We need to compensate by going back an index so that we don't skip over one.
                                }
                            }
                        }
                    }
                    // Runs for an empty list too, so the grid is rebound to the cleared collection
                    // rather than left showing old rows.
                    ClearAvailableGridBinding();
                    BindAvailableGrid();
                    // These overwrite the ColumnInfo labels by position in the Columns collection,
                    // not by VisibleIndex. They run only when the list is non-empty, so an empty
                    // result keeps the "ID"/"Description" headers.
                    grdAvailable.Columns[2].Title = "Patient ID";
                    grdAvailable.Columns[0].Title = "Patient Name";

                    // BindAvailableGrid has just rebound this grid through BindSelectedGrid and
                    // reset its titles to ID and Description from selectedGridColumnInfo, so they
                    // are renamed again here.
                    grdSelected.Columns[2].Title = "Patient ID";
                    grdSelected.Columns[0].Title = "Patient Name";


                }
                else
                {
                    ClearAvailableGridBinding();
                    BindAvailableGrid();
                }
            }
            catch (TortaraException ex)
            {
                // Unlike the handlers, this method rethrows, so the calling handler's catch block
                // decides how the error is shown.
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, ssMethodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, ssMethodName, ex3);
            }
        }
/// <summary>
/// Bind the available (left side) grid and format it.
/// </summary>
        protected virtual void BindAvailableGrid()
        {
            String ssMethodName = "BindAvailableGrid()";
            try
            {
                // For each item in the grid that was passed in to this form, if it's in the Available collection, remove it from the Available collection and move it into the Selected collection.
                for (int i = 0; i < savedCollection.Count; i++)
                {
                    // Patients in savedCollection that reappear in the filtered list are moved
                    // straight to the Selected side. After Remove has run, savedCollection is the
                    // same instance as selectedCollection, so the Count read each pass includes
                    // anything added here.
                    if (AvailableCollection.Contains(savedCollection[i].Key))
                    {
                        // The item is looked up by key in AvailableCollection, so the object that
                        // moves to the right is the Available instance, not the one held in
                        // savedCollection.
                        SelectionFormItem item = AvailableCollection[savedCollection[i].Key];
                        AvailableCollection.Remove(item);
                        selectedCollection.Add(item);
                    }
                }

                //Bind the grid
                grdAvailable.BeginInit();
                // BeginInit and EndInit enclose the rebind and the column changes, so the grid
                // takes them as one batch of changes.
                grdAvailable.DataSource = AvailableCollection;
                // Add and Remove read Position and Current from this manager, so it has to be
                // fetched again each time DataSource changes.
                cmAvailable = (CurrencyManager)this.BindingContext[AvailableCollection];
                // Refresh makes the manager read the list again after it was cleared and refilled.
                cmAvailable.Refresh();

                //Configure specific columns
                grdAvailable.Columns["Key"].Visible = AvailableGridColumnInfo[(int)AvailableGridColumn.colKey].columnVisible;
                grdAvailable.Columns["Key"].Title = AvailableGridColumnInfo[(int)AvailableGridColumn.colKey].columnLabel;
                grdAvailable.Columns["Key"].VisibleIndex = AvailableGridColumnInfo[(int)AvailableGridColumn.colKey].columnDisplayIndex;

                grdAvailable.Columns["DisplayId"].Visible = AvailableGridColumnInfo[(int)AvailableGridColumn.colID].columnVisible;
                grdAvailable.Columns["DisplayId"].Title = AvailableGridColumnInfo[(int)AvailableGridColumn.colID].columnLabel;
                grdAvailable.Columns["DisplayId"].VisibleIndex = AvailableGridColumnInfo[(int)AvailableGridColumn.colID].columnDisplayIndex;

                grdAvailable.Columns["Description"].Visible = AvailableGridColumnInfo[(int)AvailableGridColumn.colDescription].columnVisible;
                grdAvailable.Columns["Description"].Title = AvailableGridColumnInfo[(int)AvailableGridColumn.colDescription].columnLabel;
                grdAvailable.Columns["Description"].VisibleIndex = AvailableGridColumnInfo[(int)AvailableGridColumn.colDescription].columnDisplayIndex;
                grdAvailable.EndInit();
                // The ID column is sized to its content, and the description gets the rest less
                // 19. For example, with a grid width of 272 and an ID width of 60, the description
                // is 193.
                grdAvailable.Columns["DisplayId"].Width = grdAvailable.Columns["DisplayId"].GetFittedWidth();
                // The 19 pixels subtracted leave room beside the columns, so ID plus Description
                // stays narrower than the grid.
                grdAvailable.Columns["Description"].Width = grdAvailable.Width - 19 - grdAvailable.Columns["DisplayId"].Width;

                // Now bind the Selected grid as well
                BindSelectedGrid();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, ssMethodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, ssMethodName, ex3);
            }
        }
/// <summary>
/// Prepares the Available (left side) grid for rebinding - unbinds the grid
/// </summary>
        protected void ClearAvailableGridBinding()
        {
            String ssMethodName = "ClearAvailableGridBinding";
            try
            {
                // Clears only the control's property bindings. DataSource is replaced separately
                // by the bind methods.
                grdAvailable.DataBindings.Clear();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, ssMethodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, ssMethodName, ex3);
            }
        }
/// <summary>
/// Bind and format the Selected (right side) grid
/// </summary>
        private void BindSelectedGrid()
        {
            String ssMethodName = "BindSelectedGrid()";
            try
            {
                // Bind the grid
                grdSelected.BeginInit();
                // Bound directly to selectedCollection, so whatever the move methods or the
                // transfer loop add there appears on the right.
                grdSelected.DataSource = selectedCollection;
                cmSelected = (CurrencyManager)this.BindingContext[selectedCollection];
                cmSelected.Refresh();

                // Configure specific columns
                grdSelected.Columns["Key"].Visible = selectedGridColumnInfo[(int)selectedGridColumn.colKey].columnVisible;
                grdSelected.Columns["Key"].Title = selectedGridColumnInfo[(int)selectedGridColumn.colKey].columnLabel;
                grdSelected.Columns["Key"].VisibleIndex = selectedGridColumnInfo[(int)selectedGridColumn.colKey].columnDisplayIndex;

                grdSelected.Columns["DisplayId"].Visible = selectedGridColumnInfo[(int)selectedGridColumn.colID].columnVisible;
                grdSelected.Columns["DisplayId"].Title = selectedGridColumnInfo[(int)selectedGridColumn.colID].columnLabel;
                grdSelected.Columns["DisplayId"].VisibleIndex = selectedGridColumnInfo[(int)selectedGridColumn.colID].columnDisplayIndex;

                grdSelected.Columns["Description"].Visible = selectedGridColumnInfo[(int)selectedGridColumn.colDescription].columnVisible;
                grdSelected.Columns["Description"].Title = selectedGridColumnInfo[(int)selectedGridColumn.colDescription].columnLabel;
                grdSelected.Columns["Description"].VisibleIndex = selectedGridColumnInfo[(int)selectedGridColumn.colDescription].columnDisplayIndex;
                grdSelected.EndInit();

                // Make sure the columns in both grids are the same size - pick the wider one and apply it to both
                if (grdAvailable.Columns["DisplayId"].Width > grdSelected.Columns["DisplayId"].Width)
                {
                    // Only ever widens the right side. For example, with Available 60 and Selected
                    // 45, Selected becomes 60. With Available 40 and Selected 45, both stay as
                    // they are.
                    grdSelected.Columns["DisplayId"].Width = grdAvailable.Columns["DisplayId"].Width;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, ssMethodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, ssMethodName, ex3);
            }
        }
/// <summary>
/// Determines whether the item which the user has selected in the Available (left side) grid should be added.
/// </summary>
/// <param name="item">The item in the Available (left side) grid that the user is choosing to add</param>
/// <returns>True or false, indicating whether the selected item should be added to the Selected (right side) grid.  False indicates it is a duplicate and should be ignored.</returns>
        protected bool shouldAdd(SelectionFormItem item)
        {
            String ssMethodName = "shouldAdd()";
            try
            {
                return !selectedCollection.Contains(item.Key); // Return true if the Selected grid does not already contain this item
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, ssMethodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, ssMethodName, ex3);
            }

        }
/// <summary>
/// Determines whether the item which the user has selected in the Selected (right side) grid should be removed.
/// </summary>
/// <param name="item">The item in the Selected (right side) grid that the user is choosing to remove</param>
/// <returns>True or false, indicating whether the selected item should be put back into the Available (left side) grid.  False indicates the Available grid already contains the item.</returns>
        protected bool shouldRemove(SelectionFormItem item)
        {
            String ssMethodName = "shouldRemove()";
            try
            {
                return !AvailableCollection.Contains(item.Key);  // Return true if the Available grid does not already contain this item
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, ssMethodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, ssMethodName, ex3);
            }

        }
        #region InitComponentsForCSharpCompile
        /// <summary>
        /// Lays out a fixed-size form in three bands. The top holds the five combos and the search
        /// box. The middle holds the two 272-by-178 read-only, single-row grids with the four move
        /// buttons between them. The bottom holds the inactive checkbox, OK and Cancel. It also
        /// wires the payer, receiver format, counselor and phase SelectedIndexChanged handlers, the
        /// search TextChanged handler, the checkbox, every button and both grids' double-clicks.
        /// All of these are therefore live before Display runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatientSelectionEligibility));
            this.pnlTop = new NPanel();
            this.grpSearch = new NGroupBox();
            this.cboPayer = new NStandardCombo();
            this.cboReceiverFormat = new NStandardCombo();
            this.lblPayer = new NLabel();
            this.lblReceiverFormat = new NLabel();
            this.cboSiteGroup = new NStandardCombo();
            this.lblSiteGroup = new NLabel();
            this.txtPatientName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.cboCounselor = new NStandardCombo();
            this.lblPhase = new NLabel();
            this.lblCounselor = new NLabel();
            this.cboPhase = new NStandardCombo();
            this.pnlBottom = new NPanel();
            this.chkIncludeInactive = new NCheckBox();
            this.btnCancel = new NButton();
            this.btnOK = new NButton();
            this.pnlMiddle = new NPanel();
            this.grpGrid = new NGroupBox();
            this.btnRemoveAll = new NButton();
            this.btnRemove = new NButton();
            this.btnAddAll = new NButton();
            this.btnAdd = new NButton();
            this.grdSelected = new NGrid();
            this.dataRowTemplate2 = new DataRow();
            this.visualGridElementStyle1 = new VisualGridElementStyle();
            this.visualGridElementStyle2 = new VisualGridElementStyle();
            this.columnManagerRow2 = new ColumnManagerRow();
            this.grdAvailable = new NGrid();
            this.dataRow1 = new DataRow();
            this.visualGridElementStyle3 = new VisualGridElementStyle();
            this.visualGridElementStyle4 = new VisualGridElementStyle();
            this.columnManagerRow3 = new ColumnManagerRow();
            this.lblSelected = new NLabel();
            this.lblAvailable = new NLabel();
            this.pnlDetail = new NPanel();
            this.chkInactive = new NCheckBox();
            this.pnlTop.SuspendLayout();
            this.grpSearch.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.grpGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.AssociatedLabel = null;
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.CanGrowHorizontally = false;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Controls.Add(this.grpSearch);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.FixedHeight = 0;
            this.pnlTop.FixedWidth = 0;
            this.pnlTop.HeightFactor = 1F;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Required = false;
            this.pnlTop.Size = new System.Drawing.Size(694, 91);
            this.pnlTop.TabIndex = 1;
            this.pnlTop.WidthFactor = 1F;
            // 
            // grpSearch
            // 
            this.grpSearch.AssociatedLabel = null;
            this.grpSearch.CanGrowHorizontally = false;
            this.grpSearch.CanGrowVertically = false;
            this.grpSearch.Controls.Add(this.cboPayer);
            this.grpSearch.Controls.Add(this.cboReceiverFormat);
            this.grpSearch.Controls.Add(this.lblPayer);
            this.grpSearch.Controls.Add(this.lblReceiverFormat);
            this.grpSearch.Controls.Add(this.cboSiteGroup);
            this.grpSearch.Controls.Add(this.lblSiteGroup);
            this.grpSearch.Controls.Add(this.txtPatientName);
            this.grpSearch.Controls.Add(this.lblName);
            this.grpSearch.Controls.Add(this.cboCounselor);
            this.grpSearch.Controls.Add(this.lblPhase);
            this.grpSearch.Controls.Add(this.lblCounselor);
            this.grpSearch.Controls.Add(this.cboPhase);
            this.grpSearch.FixedHeight = 0;
            this.grpSearch.FixedWidth = 0;
            this.grpSearch.HeightFactor = 1F;
            this.grpSearch.Location = new System.Drawing.Point(8, 9);
            this.grpSearch.Name = "grpSearch";
            this.grpSearch.Required = false;
            this.grpSearch.Size = new System.Drawing.Size(675, 75);
            this.grpSearch.TabIndex = 0;
            this.grpSearch.TabStop = false;
            this.grpSearch.Text = "Search Criteria";
            this.grpSearch.WidthFactor = 1F;
            // 
            // cboPayer
            // 
            this.cboPayer.AssociatedLabel = null;
            this.cboPayer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPayer.DropDownWidth = 145;
            this.cboPayer.FormattingEnabled = true;
            this.cboPayer.IsDirty = false;
            this.cboPayer.Location = new System.Drawing.Point(102, 44);
            this.cboPayer.Name = "cboPayer";
            this.cboPayer.Required = false;
            this.cboPayer.Size = new System.Drawing.Size(145, 21);
            this.cboPayer.TabIndex = 15;
            this.cboPayer.SelectedIndexChanged += new System.EventHandler(this.cboPayer_SelectedIndexChanged);
            // 
            // cboReceiverFormat
            // 
            this.cboReceiverFormat.AssociatedLabel = null;
            this.cboReceiverFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboReceiverFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReceiverFormat.FormattingEnabled = true;
            this.cboReceiverFormat.IsDirty = false;
            this.cboReceiverFormat.Location = new System.Drawing.Point(102, 19);
            this.cboReceiverFormat.Name = "cboReceiverFormat";
            this.cboReceiverFormat.Required = false;
            this.cboReceiverFormat.Size = new System.Drawing.Size(145, 21);
            this.cboReceiverFormat.TabIndex = 14;
            this.cboReceiverFormat.SelectedIndexChanged += new System.EventHandler(this.cboReceiverFormat_SelectedIndexChanged);
            // 
            // lblPayer
            // 
            this.lblPayer.AssociatedLabel = null;
            this.lblPayer.IsDataLabel = false;
            this.lblPayer.Location = new System.Drawing.Point(3, 46);
            this.lblPayer.Name = "lblPayer";
            this.lblPayer.Required = false;
            this.lblPayer.Size = new System.Drawing.Size(100, 14);
            this.lblPayer.TabIndex = 13;
            this.lblPayer.Text = "Payer/Rate Group:";
            this.lblPayer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblReceiverFormat
            // 
            this.lblReceiverFormat.AssociatedLabel = null;
            this.lblReceiverFormat.IsDataLabel = false;
            this.lblReceiverFormat.Location = new System.Drawing.Point(3, 20);
            this.lblReceiverFormat.Name = "lblReceiverFormat";
            this.lblReceiverFormat.Required = false;
            this.lblReceiverFormat.Size = new System.Drawing.Size(95, 14);
            this.lblReceiverFormat.TabIndex = 12;
            this.lblReceiverFormat.Text = "Receiver Format:";
            this.lblReceiverFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboSiteGroup
            // 
            this.cboSiteGroup.AssociatedLabel = null;
            this.cboSiteGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSiteGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSiteGroup.FormattingEnabled = true;
            this.cboSiteGroup.IsDirty = false;
            this.cboSiteGroup.Location = new System.Drawing.Point(550, 44);
            this.cboSiteGroup.Name = "cboSiteGroup";
            this.cboSiteGroup.Required = false;
            this.cboSiteGroup.Size = new System.Drawing.Size(120, 21);
            this.cboSiteGroup.TabIndex = 11;
            // 
            // lblSiteGroup
            // 
            this.lblSiteGroup.AssociatedLabel = null;
            this.lblSiteGroup.IsDataLabel = false;
            this.lblSiteGroup.Location = new System.Drawing.Point(487, 48);
            this.lblSiteGroup.Name = "lblSiteGroup";
            this.lblSiteGroup.Required = false;
            this.lblSiteGroup.Size = new System.Drawing.Size(62, 13);
            this.lblSiteGroup.TabIndex = 10;
            this.lblSiteGroup.Text = "Site Group:";
            this.lblSiteGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPatientName
            // 
            this.txtPatientName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPatientName.Location = new System.Drawing.Point(337, 45);
            this.txtPatientName.Name = "txtPatientName";
            this.txtPatientName.Size = new System.Drawing.Size(145, 20);
            this.txtPatientName.TabIndex = 9;
            this.txtPatientName.TextChanged += new System.EventHandler(this.txtPatientName_TextChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(254, 48);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(82, 13);
            this.lblName.TabIndex = 8;
            this.lblName.Text = "Patient ID Filter:";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboCounselor
            // 
            this.cboCounselor.AssociatedLabel = null;
            this.cboCounselor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboCounselor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCounselor.FormattingEnabled = true;
            this.cboCounselor.IsDirty = false;
            this.cboCounselor.Location = new System.Drawing.Point(337, 19);
            this.cboCounselor.Name = "cboCounselor";
            this.cboCounselor.Required = false;
            this.cboCounselor.Size = new System.Drawing.Size(145, 21);
            this.cboCounselor.TabIndex = 1;
            this.cboCounselor.SelectedIndexChanged += new System.EventHandler(this.cboCounselor_SelectedIndexChanged);
            // 
            // lblPhase
            // 
            this.lblPhase.AssociatedLabel = null;
            this.lblPhase.IsDataLabel = false;
            this.lblPhase.Location = new System.Drawing.Point(488, 22);
            this.lblPhase.Name = "lblPhase";
            this.lblPhase.Required = false;
            this.lblPhase.Size = new System.Drawing.Size(48, 13);
            this.lblPhase.TabIndex = 5;
            this.lblPhase.Text = "Phase:";
            this.lblPhase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCounselor
            // 
            this.lblCounselor.AssociatedLabel = null;
            this.lblCounselor.IsDataLabel = false;
            this.lblCounselor.Location = new System.Drawing.Point(254, 21);
            this.lblCounselor.Name = "lblCounselor";
            this.lblCounselor.Required = false;
            this.lblCounselor.Size = new System.Drawing.Size(60, 14);
            this.lblCounselor.TabIndex = 4;
            this.lblCounselor.Text = "Counselor:";
            this.lblCounselor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboPhase
            // 
            this.cboPhase.AssociatedLabel = null;
            this.cboPhase.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPhase.FormattingEnabled = true;
            this.cboPhase.IsDirty = false;
            this.cboPhase.Location = new System.Drawing.Point(550, 19);
            this.cboPhase.Name = "cboPhase";
            this.cboPhase.Required = false;
            this.cboPhase.Size = new System.Drawing.Size(120, 21);
            this.cboPhase.TabIndex = 2;
            this.cboPhase.SelectedIndexChanged += new System.EventHandler(this.cboPhase_SelectedIndexChanged);
            // 
            // pnlBottom
            // 
            this.pnlBottom.AssociatedLabel = null;
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.chkIncludeInactive);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.FixedHeight = 0;
            this.pnlBottom.FixedWidth = 0;
            this.pnlBottom.HeightFactor = 1F;
            this.pnlBottom.Location = new System.Drawing.Point(0, 327);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Required = false;
            this.pnlBottom.Size = new System.Drawing.Size(694, 32);
            this.pnlBottom.TabIndex = 11;
            this.pnlBottom.WidthFactor = 1F;
            // 
            // chkIncludeInactive
            // 
            this.chkIncludeInactive.AssociatedLabel = null;
            this.chkIncludeInactive.AutoSize = true;
            this.chkIncludeInactive.IsDirty = false;
            this.chkIncludeInactive.Location = new System.Drawing.Point(8, 9);
            this.chkIncludeInactive.Name = "chkIncludeInactive";
            this.chkIncludeInactive.Required = false;
            this.chkIncludeInactive.Size = new System.Drawing.Size(173, 17);
            this.chkIncludeInactive.TabIndex = 13;
            this.chkIncludeInactive.Text = "Include Inactive Patients in List";
            this.chkIncludeInactive.CheckedChanged += new System.EventHandler(this.chkIncludeInactive_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(608, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AssociatedLabel = null;
            this.btnOK.AssociatedMenuName = null;
            this.btnOK.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Accept;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(527, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Required = false;
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.AssociatedLabel = null;
            this.pnlMiddle.BackColor = System.Drawing.Color.Transparent;
            this.pnlMiddle.CanGrowHorizontally = false;
            this.pnlMiddle.CanGrowVertically = false;
            this.pnlMiddle.Controls.Add(this.grpGrid);
            this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMiddle.FixedHeight = 0;
            this.pnlMiddle.FixedWidth = 0;
            this.pnlMiddle.HeightFactor = 1F;
            this.pnlMiddle.Location = new System.Drawing.Point(0, 91);
            this.pnlMiddle.Name = "pnlMiddle";
            this.pnlMiddle.Required = false;
            this.pnlMiddle.Size = new System.Drawing.Size(694, 232);
            this.pnlMiddle.TabIndex = 3;
            this.pnlMiddle.WidthFactor = 1F;
            // 
            // grpGrid
            // 
            this.grpGrid.AssociatedLabel = null;
            this.grpGrid.BackColor = System.Drawing.Color.Transparent;
            this.grpGrid.CanGrowHorizontally = false;
            this.grpGrid.CanGrowVertically = false;
            this.grpGrid.Controls.Add(this.btnRemoveAll);
            this.grpGrid.Controls.Add(this.btnRemove);
            this.grpGrid.Controls.Add(this.btnAddAll);
            this.grpGrid.Controls.Add(this.btnAdd);
            this.grpGrid.Controls.Add(this.grdSelected);
            this.grpGrid.Controls.Add(this.grdAvailable);
            this.grpGrid.Controls.Add(this.lblSelected);
            this.grpGrid.Controls.Add(this.lblAvailable);
            this.grpGrid.FixedHeight = 0;
            this.grpGrid.FixedWidth = 0;
            this.grpGrid.HeightFactor = 1F;
            this.grpGrid.Location = new System.Drawing.Point(10, 6);
            this.grpGrid.Name = "grpGrid";
            this.grpGrid.Required = false;
            this.grpGrid.Size = new System.Drawing.Size(673, 220);
            this.grpGrid.TabIndex = 0;
            this.grpGrid.TabStop = false;
            this.grpGrid.WidthFactor = 1F;
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.AssociatedLabel = null;
            this.btnRemoveAll.AssociatedMenuName = null;
            this.btnRemoveAll.BackColor = System.Drawing.Color.Transparent;
            this.btnRemoveAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Accept;
            this.btnRemoveAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRemoveAll.Location = new System.Drawing.Point(292, 164);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Required = false;
            this.btnRemoveAll.Size = new System.Drawing.Size(90, 23);
            this.btnRemoveAll.TabIndex = 20;
            this.btnRemoveAll.Text = "<< Re&move All";
            this.btnRemoveAll.UseVisualStyleBackColor = false;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.AssociatedLabel = null;
            this.btnRemove.AssociatedMenuName = null;
            this.btnRemove.BackColor = System.Drawing.Color.Transparent;
            this.btnRemove.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Accept;
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRemove.Location = new System.Drawing.Point(292, 132);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Required = false;
            this.btnRemove.Size = new System.Drawing.Size(90, 23);
            this.btnRemove.TabIndex = 19;
            this.btnRemove.Text = "< &Remove";
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAddAll
            // 
            this.btnAddAll.AssociatedLabel = null;
            this.btnAddAll.AssociatedMenuName = null;
            this.btnAddAll.BackColor = System.Drawing.Color.Transparent;
            this.btnAddAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Accept;
            this.btnAddAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddAll.Location = new System.Drawing.Point(292, 84);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Required = false;
            this.btnAddAll.Size = new System.Drawing.Size(90, 23);
            this.btnAddAll.TabIndex = 18;
            this.btnAddAll.Text = "A&dd All >>";
            this.btnAddAll.UseVisualStyleBackColor = false;
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AssociatedLabel = null;
            this.btnAdd.AssociatedMenuName = null;
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Accept;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.Location = new System.Drawing.Point(292, 52);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Required = false;
            this.btnAdd.Size = new System.Drawing.Size(90, 23);
            this.btnAdd.TabIndex = 17;
            this.btnAdd.Text = "&Add >";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // grdSelected
            // 
            this.grdSelected.AllowCellNavigation = false;
            this.grdSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.grdSelected.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdSelected.DataRowTemplate = this.dataRowTemplate2;
            this.grdSelected.DataRowTemplateStyles.Add(this.visualGridElementStyle1);
            this.grdSelected.DataRowTemplateStyles.Add(this.visualGridElementStyle2);
            this.grdSelected.FixedColumnSplitter.Visible = false;
            this.grdSelected.FixedHeaderRows.Add(this.columnManagerRow2);
            this.grdSelected.GridLineBackColor = System.Drawing.Color.White;
            this.grdSelected.GridLineColor = System.Drawing.Color.LightSteelBlue;
            this.grdSelected.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.grdSelected.Location = new System.Drawing.Point(393, 31);
            this.grdSelected.Name = "grdSelected";
            this.grdSelected.ReadOnly = true;
            this.grdSelected.RowSelectorPane.Visible = false;
            this.grdSelected.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdSelected.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.grdSelected.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdSelected.Size = new System.Drawing.Size(272, 178);
            this.grdSelected.TabIndex = 21;
            this.grdSelected.Title = "";
            this.grdSelected.TreeLineColor = System.Drawing.Color.Gray;
            this.grdSelected.UIStyle = Xceed.UI.UIStyle.Standard;
            this.grdSelected.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdSelected_MouseDoubleClick);
            // 
            // visualGridElementStyle1
            // 
            this.visualGridElementStyle1.BackColor = System.Drawing.Color.White;
            // 
            // visualGridElementStyle2
            // 
            this.visualGridElementStyle2.BackColor = System.Drawing.Color.Beige;
            // 
            // grdAvailable
            // 
            this.grdAvailable.AllowCellNavigation = false;
            this.grdAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.grdAvailable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdAvailable.DataRowTemplate = this.dataRow1;
            this.grdAvailable.DataRowTemplateStyles.Add(this.visualGridElementStyle3);
            this.grdAvailable.DataRowTemplateStyles.Add(this.visualGridElementStyle4);
            this.grdAvailable.FixedColumnSplitter.Visible = false;
            this.grdAvailable.FixedHeaderRows.Add(this.columnManagerRow3);
            this.grdAvailable.GridLineBackColor = System.Drawing.Color.White;
            this.grdAvailable.GridLineColor = System.Drawing.Color.LightSteelBlue;
            this.grdAvailable.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.grdAvailable.Location = new System.Drawing.Point(8, 31);
            this.grdAvailable.Name = "grdAvailable";
            this.grdAvailable.ReadOnly = true;
            this.grdAvailable.RowSelectorPane.Visible = false;
            this.grdAvailable.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdAvailable.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.grdAvailable.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdAvailable.Size = new System.Drawing.Size(272, 178);
            this.grdAvailable.TabIndex = 16;
            this.grdAvailable.Title = "";
            this.grdAvailable.TreeLineColor = System.Drawing.Color.Gray;
            this.grdAvailable.UIStyle = Xceed.UI.UIStyle.Standard;
            this.grdAvailable.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdAvailable_MouseDoubleClick);
            // 
            // visualGridElementStyle3
            // 
            this.visualGridElementStyle3.BackColor = System.Drawing.Color.White;
            // 
            // visualGridElementStyle4
            // 
            this.visualGridElementStyle4.BackColor = System.Drawing.Color.Beige;
            // 
            // lblSelected
            // 
            this.lblSelected.AssociatedLabel = null;
            this.lblSelected.BackColor = System.Drawing.Color.Transparent;
            this.lblSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelected.IsDataLabel = false;
            this.lblSelected.Location = new System.Drawing.Point(390, 13);
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Required = false;
            this.lblSelected.Size = new System.Drawing.Size(272, 16);
            this.lblSelected.TabIndex = 23;
            this.lblSelected.Text = "Selected";
            this.lblSelected.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAvailable
            // 
            this.lblAvailable.AssociatedLabel = null;
            this.lblAvailable.BackColor = System.Drawing.Color.Transparent;
            this.lblAvailable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAvailable.IsDataLabel = false;
            this.lblAvailable.Location = new System.Drawing.Point(8, 13);
            this.lblAvailable.Name = "lblAvailable";
            this.lblAvailable.Required = false;
            this.lblAvailable.Size = new System.Drawing.Size(272, 16);
            this.lblAvailable.TabIndex = 22;
            this.lblAvailable.Text = "Available";
            this.lblAvailable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlDetail
            // 
            this.pnlDetail.AssociatedLabel = null;
            this.pnlDetail.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetail.CanGrowHorizontally = false;
            this.pnlDetail.CanGrowVertically = false;
            this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetail.FixedHeight = 0;
            this.pnlDetail.FixedWidth = 0;
            this.pnlDetail.HeightFactor = 1F;
            this.pnlDetail.Location = new System.Drawing.Point(0, 323);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Required = false;
            this.pnlDetail.Size = new System.Drawing.Size(694, 4);
            this.pnlDetail.TabIndex = 12;
            this.pnlDetail.WidthFactor = 1F;
            // 
            // chkInactive
            // 
            this.chkInactive.AssociatedLabel = null;
            this.chkInactive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkInactive.IsDirty = false;
            this.chkInactive.Location = new System.Drawing.Point(11, 7);
            this.chkInactive.Name = "chkInactive";
            this.chkInactive.Required = false;
            this.chkInactive.Size = new System.Drawing.Size(144, 14);
            this.chkInactive.TabIndex = 2;
            this.chkInactive.Text = "Include Inactive Patients";
            // 
            // PatientSelectionEligibility
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(694, 359);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlMiddle);
            this.Controls.Add(this.pnlDetail);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PatientSelectionEligibility";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PatientSelectionEligibility";
            this.pnlTop.ResumeLayout(false);
            this.grpSearch.ResumeLayout(false);
            this.grpSearch.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlMiddle.ResumeLayout(false);
            this.grpGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Refilters from the stored rows. Patients already on the right stay there whether or not
        /// they are active.
        /// </summary>
        private void chkIncludeInactive_CheckedChanged(object sender, EventArgs e)
        {
            String ssMethodName = "chkIncludeInactive_CheckedChanged";
            try
            {
                if (!mbLoading)
                {
                    LoadAvailableGrid();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex2));
            }
            catch (Exception ex3)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex3));
            }
        }

        private void txtPatientID_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each keystroke reruns the full LoadAvailableGrid over the stored rows. The search is not
        /// applied to the previous result.
        /// </summary>
        private void txtPatientName_TextChanged(object sender, EventArgs e)
        {
            String ssMethodName = "txtPatientName_TextChanged";
            try
            {
                if (!mbLoading)
                {
                    LoadAvailableGrid();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex2));
            }
            catch (Exception ex3)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex3));
            }
        }

        /// <summary>
        /// Display ignores the dialog result, so the emptied collection is what tells the caller
        /// that nothing was chosen. Selections carried over from an earlier Display call on this
        /// instance are lost as well.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            String ssMethodName = "btnCancel_Click()";
            try
            {
                // The shared selected collection is emptied, so Display returns no patients after
                // Cancel.
                selectedCollection.Clear();
                Close();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex2));
            }
            catch (Exception ex3)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex3));
            }
        }

        /// <summary>
        /// Virtual. The base version accepts whatever is on the right, including an empty list.
        /// </summary>
        protected virtual void btnOK_Click(object sender, EventArgs e)
        {
            String ssMethodName = "btnOK_Click()";
            try
            {
                // The selections stay in selectedCollection, which Display returns to the caller.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex2));
            }
            catch (Exception ex3)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex3));
            }
        }

        /// <summary>
        /// Moves the highlighted Available item to the Selected side, rebinds both grids, and
        /// highlights a neighbouring Available row. It rethrows errors, and btnAdd_Click and the
        /// double-click handler catch and show them.
        /// </summary>
        private void Add()
        {
            String ssMethodName = "Add";
            try
            {
                // Does nothing unless the grid has a highlighted row and the currency manager has
                // a current item. Double-clicking empty space or an empty grid therefore moves
                // nothing.
                if ((cmAvailable.Position >= 0) && (cmAvailable.Current != null) && (grdAvailable.SelectedRows.Count > 0))
                {
                    SelectionFormItem item = (SelectionFormItem)cmAvailable.Current;
                    // Position and count are taken before the removal so a neighbouring row can be
                    // highlighted afterwards.
                    int pos = cmAvailable.Position;
                    int count = cmAvailable.Count;

                    //Remove from available list
                    if (shouldAdd(item))
                    {
                        selectedCollection.Add(item); //SelectionFormItem
                    }

                    // Removed from the left even when shouldAdd returns false, so a patient
                    // already on the right disappears from Available without being listed twice.
                    AvailableCollection.Remove(item); //SelectionFormCollection

                    //Rebind Available grid
                    grdAvailable.BeginInit();
                    // Rebinds directly instead of through BindAvailableGrid, so the
                    // saved-collection transfer and the column setup there are not rerun.
                    grdAvailable.DataBindings.Clear();
                    grdAvailable.DataSource = AvailableCollection;
                    cmAvailable = (CurrencyManager)this.BindingContext[AvailableCollection];
                    cmAvailable.Refresh();
                    grdAvailable.EndInit();

                    // Refitted after each move, because the row just removed may have held the
                    // longest ID.
                    grdAvailable.Columns["DisplayId"].Width = grdAvailable.Columns["DisplayId"].GetFittedWidth();
                    grdAvailable.Columns["Description"].Width = grdAvailable.Width - 19 - grdAvailable.Columns["DisplayId"].Width;

                    //Rebind Selected grid
                    grdSelected.BeginInit();
                    grdSelected.DataBindings.Clear();
                    grdSelected.DataSource = selectedCollection;
                    cmSelected = (CurrencyManager)this.BindingContext[selectedCollection];
                    cmSelected.Refresh();
                    grdSelected.EndInit();

                    // The right side is fitted to its own content here, with no sync to the left,
                    // so its ID column can end up narrower than the Available one.
                    grdSelected.Columns["DisplayId"].Width = grdSelected.Columns["DisplayId"].GetFittedWidth();
                    grdSelected.Columns["Description"].Width = grdSelected.Width - 19 - grdSelected.Columns["DisplayId"].Width;

                    //Select something
                    if (cmAvailable.Count > 0)
                    {
                        // If the last row was taken, the new last row is highlighted; otherwise
                        // the row that moved up into the old position. For example, with 5 rows,
                        // taking index 4 highlights index 3, and taking index 2 highlights the
                        // former index 3.
                        if (pos == count - 1)
                        {
                            grdAvailable.SelectedRows.Clear();
                            grdAvailable.SelectedRows.Add(grdAvailable.DataRows[pos - 1]);
                            grdAvailable.FirstVisibleRow = grdAvailable.DataRows[pos - 1];
                            // Moving the currency manager keeps Current on the highlighted row, so
                            // the next Add takes the row the user sees. The Count check above also
                            // keeps pos - 1 at 0 or more, because taking the last row with rows
                            // remaining means there were at least 2.
                            cmAvailable.Position = pos - 1;
                        }
                        else
                        {
                            grdAvailable.SelectedRows.Clear();
                            grdAvailable.SelectedRows.Add(grdAvailable.DataRows[pos]);
                            grdAvailable.FirstVisibleRow = grdAvailable.DataRows[pos];
                            cmAvailable.Position = pos;
                        }
                    }
                }
            }
            catch (TortaraException ex)
            {
                // Rethrown so that whichever handler called Add shows the error.
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, ssMethodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, ssMethodName, ex3);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            String ssMethodName = "btnAdd_Click()";
            try
            {
                Add();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex2));
            }
            catch (Exception ex3)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex3));
            }
        }
        /// <summary>
        /// Unlike Add, no row is highlighted afterwards and savedCollection is left as it is.
        /// </summary>
        private void btnAddAll_Click(object sender, EventArgs e)
        {
            String ssMethodName = "btnAddAll_Click()";
            try
            {
                // Moves only what the Available list currently shows, after filters and search.
                // Patients hidden by the filters stay out.
                while (AvailableCollection.Count > 0)
                {
                    SelectionFormItem item = AvailableCollection[0];

                    //Remove from available list
                    if (shouldAdd(item))
                    {
                        selectedCollection.Add(item);
                    }
                    // Index 0 is taken on every pass because removing shifts the rest down. The
                    // loop ends when the collection is empty.
                    AvailableCollection.Remove(item);
                }

                //Rebind Available grid
                grdAvailable.BeginInit();
                // The left grid stays empty until a filter, checkbox or search change reruns
                // LoadAvailableGrid. That call then lists only patients not already on the right.
                grdAvailable.DataBindings.Clear();
                grdAvailable.DataSource = AvailableCollection;
                cmAvailable = (CurrencyManager)this.BindingContext[AvailableCollection];
                cmAvailable.Refresh();
                grdAvailable.EndInit();

                grdAvailable.Columns["DisplayId"].Width = grdAvailable.Columns["DisplayId"].GetFittedWidth();
                grdAvailable.Columns["Description"].Width = grdAvailable.Width - 19 - grdAvailable.Columns["DisplayId"].Width;

                //Rebind Selected grid
                grdSelected.BeginInit();
                grdSelected.DataBindings.Clear();
                grdSelected.DataSource = selectedCollection;
                cmSelected = (CurrencyManager)this.BindingContext[selectedCollection];
                cmSelected.Refresh();
                grdSelected.EndInit();

                grdSelected.Columns["DisplayId"].Width = grdSelected.Columns["DisplayId"].GetFittedWidth();
                grdSelected.Columns["Description"].Width = grdSelected.Width - 19 - grdSelected.Columns["DisplayId"].Width;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex2));
            }
            catch (Exception ex3)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex3));
            }
        }

        /// <summary>
        /// Moves everything back to the left, then rebuilds the left list from the current filters.
        /// savedCollection is not reassigned here.
        /// </summary>
        protected void btnRemoveAll_Click(object sender, EventArgs e)
        {
            String ssMethodName = "btnRemoveAll_Click";
            try
            {
                // Everything returns to the left, except items the Available list already holds,
                // which are simply dropped from the right.
                while (selectedCollection.Count > 0)
                {
                    SelectionFormItem item = selectedCollection[0];

                    //Remove from selected list
                    if (shouldRemove(item))
                    {
                        AvailableCollection.Add(item);
                    }
                    // If Remove has run earlier, savedCollection is this same instance and is
                    // emptied along with it.
                    selectedCollection.Remove(item);
                }

                //Rebind Available grid
                grdAvailable.BeginInit();
                // This rebind is followed by the full rebuild in LoadAvailableGrid at the end,
                // which rebinds both grids again.
                grdAvailable.DataBindings.Clear();
                grdAvailable.DataSource = AvailableCollection;
                cmAvailable = (CurrencyManager)this.BindingContext[AvailableCollection];
                cmAvailable.Refresh();
                grdAvailable.EndInit();

                grdAvailable.Columns["DisplayId"].Width = grdAvailable.Columns["DisplayId"].GetFittedWidth();
                grdAvailable.Columns["Description"].Width = grdAvailable.Width - 19 - grdAvailable.Columns["DisplayId"].Width;

                //Rebind Selected grid
                grdSelected.BeginInit();
                grdSelected.DataBindings.Clear();
                grdSelected.DataSource = selectedCollection;
                cmSelected = (CurrencyManager)this.BindingContext[selectedCollection];
                cmSelected.Refresh();
                grdSelected.EndInit();

                grdSelected.Columns["DisplayId"].Width = grdSelected.Columns["DisplayId"].GetFittedWidth();
                grdSelected.Columns["Description"].Width = grdSelected.Width - 19 - grdSelected.Columns["DisplayId"].Width;

                // Rebuilt from the filters, so returned patients that don't match the current
                // filters or search drop out of view, and the list order comes from the filter
                // data again.
                LoadAvailableGrid();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex2));
            }
            catch (Exception ex3)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex3));
            }
        }

        /// <summary>
        /// Works like Add for the Selected side, but ends by rebuilding the Available list from the
        /// filters instead of only rebinding it. It rethrows errors to its calling handler.
        /// </summary>
        private void Remove()
        {
            String ssMethodName = "Remove";
            try
            {
                if ((cmSelected.Position >= 0) && (cmSelected.Current != null) && (grdSelected.SelectedRows.Count > 0))
                {
                    SelectionFormItem item = (SelectionFormItem)cmSelected.Current;
                    int pos = cmSelected.Position;
                    int count = cmSelected.Count;

                    //Remove from selected list
                    if (shouldRemove(item))
                    {
                        AvailableCollection.Add(item);
                    }
                    selectedCollection.Remove(item);

                    //Rebind Available grid
                    grdAvailable.BeginInit();
                    grdAvailable.DataBindings.Clear();
                    grdAvailable.DataSource = AvailableCollection;
                    cmAvailable = (CurrencyManager)this.BindingContext[AvailableCollection];
                    cmAvailable.Refresh();
                    grdAvailable.EndInit();

                    grdAvailable.Columns["DisplayId"].Width = grdAvailable.Columns["DisplayId"].GetFittedWidth();
                    grdAvailable.Columns["Description"].Width = grdAvailable.Width - 19 - grdAvailable.Columns["DisplayId"].Width;

                    //Rebind Selected grid
                    grdSelected.BeginInit();
                    grdSelected.DataBindings.Clear();
                    grdSelected.DataSource = selectedCollection;
                    cmSelected = (CurrencyManager)this.BindingContext[selectedCollection];
                    cmSelected.Refresh();
                    grdSelected.EndInit();

                    grdSelected.Columns["DisplayId"].Width = grdSelected.Columns["DisplayId"].GetFittedWidth();
                    grdSelected.Columns["Description"].Width = grdSelected.Width - 19 - grdSelected.Columns["DisplayId"].Width;

                    //Select something
                    if (cmSelected.Count > 0)
                    {
                        // Uses the same neighbour rule as Add. Only the grid highlight and scroll
                        // row are set here; cmSelected.Position is not changed.
                        if (pos == count - 1)
                        {
                            grdSelected.SelectedRows.Clear();
                            grdSelected.SelectedRows.Add(grdSelected.DataRows[pos - 1]);
                            grdSelected.FirstVisibleRow = grdSelected.DataRows[pos - 1];
                        }
                        else
                        {
                            grdSelected.SelectedRows.Clear();
                            grdSelected.SelectedRows.Add(grdSelected.DataRows[pos]);
                            grdSelected.FirstVisibleRow = grdSelected.DataRows[pos];
                        }
                    }
                    // From here on savedCollection and selectedCollection are one object, so the
                    // transfer loop in BindAvailableGrid walks the Selected list itself.
                    savedCollection = selectedCollection;
                    // Refiltering places the returned patient according to the current filters and
                    // search, and hides it if it no longer matches.
                    LoadAvailableGrid();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, ssMethodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, ssMethodName, ex3);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            String ssMethodName = "btnRemove_Click()";
            try
            {
                Remove();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex2));
            }
            catch (Exception ex3)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex3));
            }
        }

        /// <summary>
        /// A double-click anywhere in the grid calls Remove, which acts only when a row is
        /// highlighted and the currency manager has a current item.
        /// </summary>
        private void grdSelected_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            String ssMethodName = "grdSelected_MouseDoubleClick";
            try
            {
                Remove();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex2));
            }
            catch (Exception ex3)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex3));
            }
        }

        /// <summary>
        /// A double-click anywhere in the grid calls Add, which acts only when a row is highlighted
        /// and the currency manager has a current item.
        /// </summary>
        private void grdAvailable_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            String ssMethodName = "grdAvailable_MouseDoubleClick";
            try
            {
                Add();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ssMethodName);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex2)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex2));
            }
            catch (Exception ex3)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ssMethodName, ex3));
            }
        }
    }
}
