/*
 * Shows a modal picker that moves patients between an Available and a Selected list for one
 * receiver format. Display fetches one list of billing filter rows from the server, binds five
 * cascading combos from it, and fills Available with the rows that pass the combos, the inactive
 * checkbox and the ID text. Each combo handler rebuilds the lists below it and, once mbLoading is
 * cleared, calls LoadAvailableGrid, which rebuilds Available from the same in-memory rows and
 * rebinds both grids. Add, Remove and their All variants move SelectionFormItem objects between
 * AvailableCollection and selectedCollection by Key, then rebind both grids with fitted column
 * widths. Display returns selectedCollection after the dialog closes, and the Cancel button
 * empties it first.
 */
using System;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using System.Data;
using System.Drawing;
using Solsalio.Common;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using System.Windows.Forms;
using Tortara.Framework.WebAPI.Core.Shared;
using Solsalio.Integration;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Billing.Shared;

namespace Solsalio.Client
{
	/// <summary>
	/// Dialog that narrows the clinic's patients by receiver format, payer, counselor, phase, site
	/// group and an ID text, and moves them between the Available and Selected lists. All data
	/// comes from one filter list fetched in Display, and the Selected collection is the result
	/// handed back. Helper methods rethrow failures as TortaraException with their name pushed on
	/// its call stack. Event handlers show the error with Error.Show instead, so no exception
	/// leaves a handler.
	/// </summary>
	public class PatientSelectionPriorAuthReview : System.Windows.Forms.Form
	{
		private PatientSelections patientSelection;

        /// <summary>
        /// Rows fetched once in each Display call. Every combo list and every Available rebuild is
        /// a LINQ projection of these rows, so combo changes and typing in the ID box do not reach
        /// the server.
        /// </summary>
        private List<BillingPatientSelectFilter> billingPatientSelectFilter;
	
		protected NPanel pnlTop;
		protected NPanel pnlBottom;
		protected NPanel pnlMiddle;
		protected NButton btnOK;
		protected NButton btnCancel;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Patients currently offered on the left. LoadAvailableGrid clears and refills this object
		/// and binds it to grdAvailable; Add and the Remove methods change it directly.
		/// </summary>
		protected SelectionFormCollection AvailableCollection;
		/// <summary>
		/// Patients picked so far, bound to grdSelected, and the object Display returns. The
		/// Contains checks in LoadAvailableGrid, Add and shouldAdd keep its keys out of Available.
		/// </summary>
		protected SelectionFormCollection selectedCollection;
		/// <summary>
		/// Patients to put back on the Selected side when a reload lists them again;
		/// BindAvailableGrid moves each match over. It starts empty, and after the first Remove it
		/// is the same object as selectedCollection.
		/// </summary>
		protected SelectionFormCollection savedCollection;

		/// <summary>
		/// Column settings that BindAvailableGrid applies to grdAvailable. InitAvailableGrid fills
		/// them once, before any binding.
		/// </summary>
		private ColumnInfo[] AvailableGridColumnInfo;
		/// <summary>
		/// Column settings that BindSelectedGrid applies, filled by InitSelectedGrid with the same
		/// slot order but different display positions.
		/// </summary>
		private ColumnInfo[] selectedGridColumnInfo;

		/// <summary>
		/// Length of AvailableGridColumnInfo, set to 3 in InitAvailableGrid.
		/// </summary>
		private int AvailableGridColumnCount;
		private int selectedGridColumnCount;

		/// <summary>
		/// Tracks the current row of AvailableCollection. Add reads its Position and Current to
		/// pick the patient, and every rebind replaces it with a fresh lookup from BindingContext.
		/// </summary>
		protected CurrencyManager cmAvailable = null;
		/// <summary>
		/// Tracks the current row of selectedCollection for Remove, and is replaced on every rebind
		/// in the same way as cmAvailable.
		/// </summary>
		protected CurrencyManager cmSelected = null;

		/// <summary>
		/// Names the slots of AvailableGridColumnInfo. The values match the literal indexes that
		/// InitAvailableGrid and BindAvailableGrid use.
		/// </summary>
		protected enum AvailableGridColumn
		{
			colDescription = 0, 
			colKey = 1,
			colID = 2
		}

		/// <summary>
		/// Names the slots of selectedGridColumnInfo, with the same values as AvailableGridColumn.
		/// </summary>
		protected enum selectedGridColumn
		{
			colDescription = 0, 
			colKey = 1,
			colID = 2
		}

		/// <summary>
		/// Holds the form passed to Display. The fetch uses that form's Server.
		/// </summary>
		protected SdiForm parentForm;
		
		protected NGroupBox grpGrid;
		protected NGrid grdSelected;		
		private Xceed.Grid.DataRow dataRowTemplate2;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle1;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;
		private Xceed.Grid.ColumnManagerRow columnManagerRow2;
		protected NGrid grdAvailable;
		private Xceed.Grid.DataRow dataRow1;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle3;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle4;
		private Xceed.Grid.ColumnManagerRow columnManagerRow3;
		protected NLabel lblSelected;
		protected NLabel lblAvailable;
		private NButton btnRemoveAll;
		private NButton btnRemove;
		private NButton btnAddAll;
		private NButton btnAdd;
		protected NPanel pnlDetail;
		protected CodeTable ctCodeTables;
		protected NCheckBox chkInactive;
		protected NGroupBox grpSearch;
		protected NLabel lblPhase;
		protected NLabel lblCounselor;
        protected NStandardCombo cboCounselor;
		protected NStandardCombo cboPhase;
		protected NCheckBox chkIncludeInactive;
		protected System.Windows.Forms.TextBox txtPatientName;
		private System.Windows.Forms.Label lblName;		
		/// <summary>
		/// Set while the combos are bound. Each handler skips LoadAvailableGrid while it is true.
		/// Display sets it, and LoadCombos clears it only after all five combos are loaded.
		/// </summary>
		protected System.Boolean mbLoading = false;
		/// <summary>
		/// The collection the caller passed to Display. LoadAvailableGrid reads it only to keep its
		/// patients from being dropped by the ID text; it does not seed the Selected list.
		/// </summary>
		protected SelectionFormCollection _selectedValues;
		protected NStandardCombo cboPayer;
		protected NStandardCombo cboReceiverFormat;
		protected NLabel lblPayer;
		protected NLabel lblReceiverFormat;
        protected NStandardCombo cboSiteGroup;
        protected NLabel lblSiteGroup;
        private bool ShowPatientSearchBox;
        /// <summary>
        /// Index of the last receiver format that was accepted. The handler puts the combo back to
        /// it when a change is refused because patients are selected.
        /// </summary>
        private int lastReceiverFormatIndex = 0;

        /// <summary>
        /// In every catch block below, this is pushed onto a TortaraException's call stack together
        /// with the method name.
        /// </summary>
        public string CLASS_NAME = "PatientSelectionPriorAuthReview";

        private bool hasFilter = true;

        public bool HasFilter
        {
            get { return hasFilter; }
            set { hasFilter = value; }
        }

        /// <summary>
        /// Builds the controls and sets the title. No data is loaded until Display runs.
        /// </summary>
        public PatientSelectionPriorAuthReview()
		{
			InitializeComponent();
			// Replaces the form title set in InitializeComponent.
			this.Text = "Patient Selection";
		}

		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Fetches the filter rows, prepares both grids' column settings, binds the combos, loads
        /// Available and shows the dialog modally. The same instance can be shown again, and it
        /// keeps its collections between calls.
        /// </summary>
        public SelectionFormCollection Display(string psFormTitle, SdiForm parent, SelectionFormCollection selectedValues)
        {
            try
            {                
                parentForm = parent;

                _selectedValues = selectedValues;

                // Runs on a pool thread and blocks until the rows arrive. Every combo and filter
                // in the dialog then works on this one in-memory list. A failure arrives wrapped
                // in an AggregateException and is rethrown unchanged by the catch below.
                billingPatientSelectFilter = Task.Run(() => BillingFilterWrapper.GetBillingPatientSelectFilter(parent.Server)).Result;

                // Stops the combo handlers from reloading the grid while LoadCombos binds the
                // lists.
                mbLoading = true;               

                // Both collections survive across calls, so a second Display on the same instance
                // starts with the earlier selection still in place rather than empty.
                if (savedCollection == null)
                {
                    savedCollection = new SelectionFormCollection();
                }

                if (selectedCollection == null)
                {
                    selectedCollection = new SelectionFormCollection();
                }             

                // Column settings must exist before any binding, because both bind methods read
                // these arrays.
                InitAvailableGrid();
                InitSelectedGrid();

                // If no receiver format exists, the dialog is never shown and the collection goes
                // back as it stands.
                if (LoadCombos())
                {
                    // Available is loaded once here, after every combo has a selection, because
                    // LoadAvailableGrid reads SelectedValue from all five combos.
                    LoadAvailableGrid();

                    // Blocks until OK or Cancel closes the form. All combo, button and grid
                    // handlers run during this call.
                    ShowDialog(Parent);

                    // This is the same collection after the dialog closes; Cancel empties it.
                    return selectedCollection;
                }
                else
                {
                    return selectedCollection;
                }
            }
            catch (Exception)
            {
                // Rethrown as is, so the caller receives the original exception rather than the
                // TortaraException wrapping the helper methods use.
                throw;
            }
        }

        /// <summary>
        /// Fills the Available column settings that BindAvailableGrid applies, and touches no
        /// control. It is virtual, so a derived form can supply other settings.
        /// </summary>
        protected virtual void InitAvailableGrid()
        {
            String metodo = "InitAvailableGrid()";

            try
            {
                // Array slots follow AvailableGridColumn: 0 Description, 1 Key, 2 ID. Key stays
                // hidden with no width, and it is the value used by the Contains lookups.
                AvailableGridColumnCount = 3;
                // BindAvailableGrid applies only the visibility, label and display index from
                // these slots. Column widths are worked out there from the fitted ID column.
                AvailableGridColumnInfo = new ColumnInfo[AvailableGridColumnCount];

                AvailableGridColumnInfo[1].columnDBName = "Key";
                AvailableGridColumnInfo[1].columnDisplayIndex = 1;
                AvailableGridColumnInfo[1].columnDisplayWidth = 0;
                AvailableGridColumnInfo[1].columnDisplayWidthPercent = 0;
                AvailableGridColumnInfo[1].columnLabel = "Key";
                AvailableGridColumnInfo[1].columnVisible = false;

                // "Key" and "DisplayId" are the grid column names that BindAvailableGrid looks up
                // by string, together with "Description".
                AvailableGridColumnInfo[2].columnDBName = "DisplayId";
                AvailableGridColumnInfo[2].columnDisplayIndex = 2;
                AvailableGridColumnInfo[2].columnLabel = "ID";
                AvailableGridColumnInfo[2].columnVisible = true;

                AvailableGridColumnInfo[0].columnDBName = "Description";
                // Visible order in Available is the ID at 2, then Description at 3; the hidden Key
                // sits at 1.
                AvailableGridColumnInfo[0].columnDisplayIndex = 3;
                // Description gets the full width percent. The pixel width BindAvailableGrid sets
                // is whatever the ID column leaves.
                AvailableGridColumnInfo[0].columnDisplayWidthPercent = 100;
                AvailableGridColumnInfo[0].columnLabel = "Description";
                AvailableGridColumnInfo[0].columnVisible = true;
            }
            catch (TortaraException loTortaraEx)
            {
                // Adds this method to the call stack of the exception that is already wrapped,
                // then rethrows the same object, so the stack lists every helper it passed
                // through.
                loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
                throw loTortaraEx;
            }
            catch (SqlException loEx)
            {
                // Any other failure, SQL or not, is wrapped in a new TortaraException that names
                // this class and method and keeps the original as its inner exception.
                throw new TortaraException("", CLASS_NAME, metodo, loEx);
            }
            catch (Exception loEx)
            {
                throw new TortaraException("", CLASS_NAME, metodo, loEx);
            }
        }

        /// <summary>
        /// Fills the Selected column settings that BindSelectedGrid applies. It is filled in the
        /// same way as the Available settings, with the ID moved to the front.
        /// </summary>
        private void InitSelectedGrid()
        {
            String metodo = "InitSelectedGrid()";

            try
            {
                selectedGridColumnCount = 3;
                selectedGridColumnInfo = new ColumnInfo[selectedGridColumnCount];

                // Visible order in Selected is the ID first at 1, the hidden Key at 2, and
                // Description at 3. The ID starts at width 100 before any fitting.
                selectedGridColumnInfo[1].columnDisplayIndex = 2;
                selectedGridColumnInfo[1].columnDisplayWidth = 0;
                selectedGridColumnInfo[1].columnDisplayWidthPercent = 0;
                selectedGridColumnInfo[1].columnLabel = "Key";
                selectedGridColumnInfo[1].columnVisible = false;
                selectedGridColumnInfo[1].columnDBName = "Key";

                selectedGridColumnInfo[2].columnDisplayIndex = 1;
                selectedGridColumnInfo[2].columnDisplayWidth = 100;
                selectedGridColumnInfo[2].columnDisplayWidthPercent = 0;
                selectedGridColumnInfo[2].columnLabel = "ID";
                selectedGridColumnInfo[2].columnVisible = true;
                selectedGridColumnInfo[2].columnDBName = "DisplayId";

                selectedGridColumnInfo[0].columnDisplayIndex = 3;
                // A starting width only. Add, Add All, Remove All and Remove overwrite it with the
                // space left after the fitted ID column.
                selectedGridColumnInfo[0].columnDisplayWidth = 10;
                selectedGridColumnInfo[0].columnDisplayWidthPercent = 100;
                selectedGridColumnInfo[0].columnLabel = "Description";
                selectedGridColumnInfo[0].columnVisible = true;
                selectedGridColumnInfo[0].columnDBName = "Description";
            }
            catch (TortaraException loTortaraEx)
            {
                loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
                throw loTortaraEx;
            }
            catch (SqlException loEx)
            {
                throw new TortaraException("", CLASS_NAME, metodo, loEx);
            }
            catch (Exception loEx)
            {
                throw new TortaraException("", CLASS_NAME, metodo, loEx);
            }
        }

        /// <summary>
        /// Binds all five combos from the fetched rows. It returns true when they are bound and
        /// false when no row has a receiver format, after telling the user why.
        /// </summary>
        protected bool LoadCombos()
        {
            String metodo = "LoadCombos()";

            try
            {
                mbLoading = true;

                // One entry per receiver format ID, showing the organization name from the first
                // row with that ID. Rows without a format are skipped.
                List<IdDescriptionItem<int?, string>> h2 = billingPatientSelectFilter.Where(filterItem => filterItem.ReceiverFormatID != null).GroupBy(filterItem => filterItem.ReceiverFormatID)
                    .Select(grp => grp.First())
                    .Select(cboItems => new IdDescriptionItem<int?, string>(cboItems.ReceiverFormatID, cboItems.ReceiverOrganizationName))
                    .ToList();

                // Unlike the lists below it, the receiver format list gets no (All) entry, so
                // LoadAvailableGrid always filters on one format. Example: rows with format IDs 5,
                // 5, 7 and null give two entries, 5 and 7, each named from its first row.
                if (h2.Count > 0)
                {
                    // Detached while binding so that setting DataSource and SelectedIndex does not
                    // start the cascade. The payer, counselor, phase and site group lists are
                    // loaded explicitly below instead.
                    cboReceiverFormat.SelectedIndexChanged -= cboReceiverFormat_SelectedIndexChanged;

                    cboReceiverFormat.DataSource = h2;
                    cboReceiverFormat.ValueMember = "ID";
                    cboReceiverFormat.DisplayMember = "Desc";
                    // Index 0 picks the first format in row order.
                    cboReceiverFormat.SelectedIndex = 0;
                    // Kept in step with the combo, so a refused change in the handler can roll
                    // back to this index.
                    lastReceiverFormatIndex = 0;

                    cboReceiverFormat.SelectedIndexChanged += cboReceiverFormat_SelectedIndexChanged;
                }
                else
                {
                    // Returning false stops Display before the grid loads or the dialog opens, and
                    // mbLoading stays true.
                    MessageBox.Show("There is no Receiver Format defined and/or associated with any Payer. For this operation, it is required that there be at least one Payer with a Receiver Format associated to it.", "No Receiver Format");

                    return false;
                }

                // Each list depends on the selection in the one before it, in this order: receiver
                // format, payer, counselor, phase, site group. Changing the order would read a
                // combo before it is bound.
                LoadPayerCbo();

                // LoadPayerCbo has left the payer combo on (All), so the counselor list starts
                // with every counselor found in the rows. These four loaders show their own errors
                // instead of throwing, so a failure in one does not stop LoadCombos from returning
                // true.
                LoadCounselorCbo();
                LoadPhaseCbo();
                LoadSiteGroupCbo();

                // Cleared only on success. From here on, every combo change reloads the grid.
                mbLoading = false;

                return true;
            }
            catch (TortaraException loTortaraEx)
            {
                loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
                throw loTortaraEx;
            }
            catch (SqlException loEx)
            {
                throw new TortaraException("", CLASS_NAME, metodo, loEx);
            }
            catch (Exception loEx)
            {
                throw new TortaraException("", CLASS_NAME, metodo, loEx);
            }
        }

        /// <summary>
        /// Rebuilds the payer list for the newly chosen receiver format, which cascades through the
        /// lower combos, then reloads Available. It refuses the change while anything is selected.
        /// </summary>
        protected void cboReceiverFormat_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            String metodo = "cboReceiverFormat_SelectedIndexChanged";

            try
            {
                // SelectedIndex is -1 when nothing is chosen, and SelectedValue is then null, so
                // nothing is read.
                if (cboReceiverFormat.SelectedIndex > -1)
                {
                    int? selReceiverFormatID = null;

                    if (selectedCollection.Count > 0)
                    {
                        // A batch carries one receiver format, so the format cannot change while
                        // any patient is selected. The user must empty the Selected list first.
                        MessageBox.Show("Only one Receiver Format can be selected per Batch. Please clear any selections on the Right Hand Side before changing the Receiver Format.", "Only one Receiver Format allowed.");
                        // The handler is detached during the rollback, so that restoring the old
                        // index does not enter this handler again and show the message a second
                        // time.
                        cboReceiverFormat.SelectedIndexChanged -= cboReceiverFormat_SelectedIndexChanged;
                        cboReceiverFormat.SelectedIndex = lastReceiverFormatIndex;
                        cboReceiverFormat.SelectedIndexChanged += cboReceiverFormat_SelectedIndexChanged;
                        return;
                    }

                    // Recorded only after the check passes, so a refused change never becomes the
                    // rollback target.
                    lastReceiverFormatIndex = cboReceiverFormat.SelectedIndex;

                    // Once ValueMember is set, SelectedValue is the ID. After DataSource is
                    // assigned but before ValueMember is set, it can be the list item itself, and
                    // then its ID property is read by reflection. Every combo read in this class
                    // follows the same pattern.
                    if (cboReceiverFormat.SelectedValue.GetType().Name == typeof(Int32).Name)
                    {
                        selReceiverFormatID = (int?)cboReceiverFormat.SelectedValue;
                    }
                    else
                    {
                        selReceiverFormatID = (int?)cboReceiverFormat.SelectedValue.GetType().GetProperty("ID").GetValue(cboReceiverFormat.SelectedValue);
                    }

                    // The same list LoadPayerCbo builds: payers found with this receiver format,
                    // one entry per payer ID. Example: rows (format 5, payer 10), (5, 10), (5, 12)
                    // and (7, 14), with format 5 chosen, give payers 10 and 12.
                    List<IdDescriptionItem<int?, string>> h2 = billingPatientSelectFilter.Where(filterItem => filterItem.PayerId != null && filterItem.ReceiverFormatID == selReceiverFormatID).GroupBy(filterItem => filterItem.PayerId)
                    .Select(grp => grp.First())
                    .Select(cboItems => new IdDescriptionItem<int?, string>(cboItems.PayerId, cboItems.PayerName))
                    .ToList();

                    // The entry with ID 0 at index 0 means "no payer filter". The cascade handlers
                    // test SelectedIndex == 0, and LoadAvailableGrid tests ID < 1.
                    h2.Insert(0, new IdDescriptionItem<int?, string>(0, "(All)"));

                    // The payer handler stays attached, so rebinding here runs
                    // cboPayer_SelectedIndexChanged. That rebinds the counselors, and the chain
                    // continues down to the site groups.
                    cboPayer.DataSource = h2;
                    cboPayer.ValueMember = "ID";
                    cboPayer.DisplayMember = "Desc";
                    cboPayer.SelectedIndex = 0;

                    // While LoadCombos runs, mbLoading is true, so the grid is loaded once at the
                    // end rather than on every rebinding.
                    if (!mbLoading)
                    {
                        // By this point the cascade has rebound every lower combo, so this reload
                        // sees their final (All) selections.
                        LoadAvailableGrid();
                    }
                }

            }
            catch (TortaraException loTortaraEx)
            {
                // Handlers end the chain. The error is shown to the user with its call stack, and
                // the dialog stays open rather than the exception leaving the event.
                loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
                Error.Show(loTortaraEx);
            }
            catch (SqlException loEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
            }
            catch (Exception loEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
            }
        }

        /// <summary>
        /// Builds the same payer list as the receiver format handler, but with the payer handler
        /// detached so binding does not cascade. LoadCombos calls it and then loads each lower
        /// combo itself.
        /// </summary>
        private void LoadPayerCbo()
        {
            String metodo = "LoadPayerCbo";

            try
            {
                if (cboReceiverFormat.SelectedIndex > -1)
                {
                    int? selReceiverFormatID = null;

                    if (cboReceiverFormat.SelectedValue.GetType().Name == typeof(Int32).Name)
                    {
                        selReceiverFormatID = (int?)cboReceiverFormat.SelectedValue;
                    }
                    else
                    {
                        selReceiverFormatID = (int?)cboReceiverFormat.SelectedValue.GetType().GetProperty("ID").GetValue(cboReceiverFormat.SelectedValue);
                    }

                    List<IdDescriptionItem<int?, string>> h2 = billingPatientSelectFilter.Where(filterItem => filterItem.PayerId != null && filterItem.ReceiverFormatID == selReceiverFormatID).GroupBy(filterItem => filterItem.PayerId)
                    .Select(grp => grp.First())
                    .Select(cboItems => new IdDescriptionItem<int?, string>(cboItems.PayerId, cboItems.PayerName))
                    .ToList();

                    h2.Insert(0, new IdDescriptionItem<int?, string>(0, "(All)"));

                    // Detached so the counselor list is not rebuilt here; LoadCombos calls
                    // LoadCounselorCbo next.
                    cboPayer.SelectedIndexChanged -= cboPayer_SelectedIndexChanged;
                    cboPayer.DataSource = h2;
                    cboPayer.ValueMember = "ID";
                    cboPayer.DisplayMember = "Desc";
                    cboPayer.SelectedIndex = 0;

                    cboPayer.SelectedIndexChanged += cboPayer_SelectedIndexChanged;
                }
            }
            catch (TortaraException loTortaraEx)
            {
                loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
                Error.Show(loTortaraEx);
            }
            catch (SqlException loEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
            }
            catch (Exception loEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
            }
        }

        /// <summary>
        /// Rebuilds the counselor list for the chosen payer and reloads Available unless the combos
        /// are still loading. It also runs when the receiver format handler rebinds cboPayer.
        /// </summary>
        protected void cboPayer_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            int? selPayerId;
            String metodo = "cboPayer_SelectedIndexChanged";

            try
            {
                if (cboPayer.SelectedIndex > -1)
                {
                    if (cboPayer.SelectedValue.GetType().Name == typeof(Int32).Name)
                    {
                        selPayerId = (int?)cboPayer.SelectedValue;
                    }
                    else
                    {
                        selPayerId = (int?)cboPayer.SelectedValue.GetType().GetProperty("ID").GetValue(cboPayer.SelectedValue);
                    }

                    // Counselors are narrowed by payer only. With (All) at index 0, every row that
                    // has a counselor counts.
                    List<IdDescriptionItem<int?, string>> h2 = billingPatientSelectFilter.Where(filterItem => filterItem.CounselorId != null && (filterItem.PayerId == selPayerId || cboPayer.SelectedIndex == 0))
                        .GroupBy(
                            filterItem => filterItem.CounselorId)
                        .Select(
                            grp => grp.First())
                        .Select(
                            cboItems => new IdDescriptionItem<int?, string>(cboItems.CounselorId, cboItems.CounselorLastName + " , " + cboItems.CounselorFirstName))
                        .ToList();

                    // The counselor filter does not test the receiver format. Example: choosing
                    // payer 10 lists counselors found on rows with payer 10 under any receiver
                    // format.
                    h2.Insert(0, new IdDescriptionItem<int?, string>(0, "(All)"));

                    // The counselor handler stays attached here, so this binding rebuilds the
                    // phase list, and the phase handler in turn rebuilds the site groups.
                    cboCounselor.DataSource = h2;
                    cboCounselor.ValueMember = "ID";
                    cboCounselor.DisplayMember = "Desc";
                    cboCounselor.SelectedIndex = 0;

                    if (!mbLoading)
                    {
                        LoadAvailableGrid();
                    }
                }

            }
            catch (TortaraException loTortaraEx)
            {
                loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
                Error.Show(loTortaraEx);
            }
            catch (SqlException loEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
            }
            catch (Exception loEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
            }
        }

        /// <summary>
        /// Builds the counselor list for the current payer during LoadCombos.
        /// </summary>
        protected void LoadCounselorCbo()
        {
            int? selPayerId;
            String metodo = "LoadCounselorCbo";

            try
            {
                if (cboPayer.SelectedIndex > -1)
                {
                    if (cboPayer.SelectedValue.GetType().Name == typeof(Int32).Name)
                    {
                        selPayerId = (int?)cboPayer.SelectedValue;
                    }
                    else
                    {
                        selPayerId = (int?)cboPayer.SelectedValue.GetType().GetProperty("ID").GetValue(cboPayer.SelectedValue);
                    }

                    List<IdDescriptionItem<int?, string>> h2 = billingPatientSelectFilter.Where(filterItem => filterItem.CounselorId != null && (filterItem.PayerId == selPayerId || cboPayer.SelectedIndex == 0))
                        .GroupBy(
                            filterItem => filterItem.CounselorId)
                        .Select(
                            grp => grp.First())
                        .Select(
                            cboItems => new IdDescriptionItem<int?, string>(cboItems.CounselorId, cboItems.CounselorLastName + " , " + cboItems.CounselorFirstName))
                        .ToList();

                    h2.Insert(0, new IdDescriptionItem<int?, string>(0, "(All)"));

                    // Detaching first keeps the DataSource and member assignments from running the
                    // handler while ValueMember is not yet set.
                    cboCounselor.SelectedIndexChanged -= cboCounselor_SelectedIndexChanged;
                    cboCounselor.DataSource = h2;
                    cboCounselor.ValueMember = "ID";
                    cboCounselor.DisplayMember = "Desc";
                    // Reattached before SelectedIndex is set, so an index change here also
                    // rebuilds the phase list through the handler.
                    cboCounselor.SelectedIndexChanged += cboCounselor_SelectedIndexChanged;
                    cboCounselor.SelectedIndex = 0;
                }
            }
            catch (TortaraException loTortaraEx)
            {
                loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
                Error.Show(loTortaraEx);
            }
            catch (SqlException loEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
            }
            catch (Exception loEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
            }
        }

        /// <summary>
        /// Rebuilds the phase list for the chosen counselor; the attached phase handler then
        /// rebuilds the site groups. It reloads Available unless the combos are still loading.
        /// </summary>
        protected void cboCounselor_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            int? selCounselorId;
            String metodo = "cboCounselor_SelectedIndexChanged";

            try
            {
                if (cboCounselor.SelectedIndex > -1)
                {
                    if (cboCounselor.SelectedValue.GetType().Name == typeof(Int32).Name)
                    {
                        selCounselorId = (int?)cboCounselor.SelectedValue;
                    }
                    else
                    {
                        selCounselorId = (int?)cboCounselor.SelectedValue.GetType().GetProperty("ID").GetValue(cboCounselor.SelectedValue);
                    }

                    // Phases are narrowed by counselor only. With (All) at index 0, every row that
                    // has a phase counts.
                    List<IdDescriptionItem<int?, string>> h2 = billingPatientSelectFilter.Where(filterItem => filterItem.PhaseTypeId != null && (filterItem.CounselorId == selCounselorId || cboCounselor.SelectedIndex == 0))
                        .GroupBy(
                            filterItem => filterItem.PhaseTypeId)
                        .Select(
                            grp => grp.First())
                        .Select(
                            cboItems => new IdDescriptionItem<int?, string>(cboItems.PhaseTypeId, cboItems.PhaseTypeDescription))
                        .ToList();

                    h2.Insert(0, new IdDescriptionItem<int?, string>(0, "(All)"));

                    // Detached while the list and its members are assigned, for the same reason as
                    // in LoadCounselorCbo.
                    cboPhase.SelectedIndexChanged -= cboPhase_SelectedIndexChanged;
                    cboPhase.DataSource = h2;
                    cboPhase.ValueMember = "ID";
                    cboPhase.DisplayMember = "Desc";
                    // Reattached before SelectedIndex is set, so an index change here also
                    // rebuilds the site group list through the handler.
                    cboPhase.SelectedIndexChanged += cboPhase_SelectedIndexChanged;
                    cboPhase.SelectedIndex = 0;

                    if (!mbLoading)
                    {
                        LoadAvailableGrid();
                    }
                }

            }
            catch (TortaraException loTortaraEx)
            {
                loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
                Error.Show(loTortaraEx);
            }
            catch (SqlException loEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
            }
            catch (Exception loEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
            }
        }

        /// <summary>
        /// Builds the phase list for LoadCombos. Unlike LoadCounselorCbo, it keeps its handler
        /// detached until after SelectedIndex is set, so nothing cascades from here.
        /// </summary>
        private void LoadPhaseCbo()
        {
            int? selCounselorId;
            String metodo = "LoadPhaseCbo";

            try
            {
                if (cboCounselor.SelectedIndex > -1)
                {
                    if (cboCounselor.SelectedValue.GetType().Name == typeof(Int32).Name)
                    {
                        selCounselorId = (int?)cboCounselor.SelectedValue;
                    }
                    else
                    {
                        selCounselorId = (int?)cboCounselor.SelectedValue.GetType().GetProperty("ID").GetValue(cboCounselor.SelectedValue);
                    }

                    List<IdDescriptionItem<int?, string>> h2 = billingPatientSelectFilter.Where(filterItem => filterItem.PhaseTypeId != null && (filterItem.CounselorId == selCounselorId || cboCounselor.SelectedIndex == 0))
                        .GroupBy(
                            filterItem => filterItem.PhaseTypeId)
                        .Select(
                            grp => grp.First())
                        .Select(
                            cboItems => new IdDescriptionItem<int?, string>(cboItems.PhaseTypeId, cboItems.PhaseTypeDescription))
                        .ToList();

                    h2.Insert(0, new IdDescriptionItem<int?, string>(0, "(All)"));

                    cboPhase.SelectedIndexChanged -= cboPhase_SelectedIndexChanged;
                    cboPhase.DataSource = h2;
                    cboPhase.ValueMember = "ID";
                    cboPhase.DisplayMember = "Desc";
                    // The handler is still detached, so setting the index does not rebuild the
                    // site groups. LoadCombos calls LoadSiteGroupCbo next.
                    cboPhase.SelectedIndex = 0;
                    cboPhase.SelectedIndexChanged += cboPhase_SelectedIndexChanged;
                }
            }
            catch (TortaraException loTortaraEx)
            {
                loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
                Error.Show(loTortaraEx);
            }
            catch (SqlException loEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
            }
            catch (Exception loEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
            }
        }

        /// <summary>
        /// Rebuilds the site group list for the chosen phase and reloads Available unless the
        /// combos are still loading.
        /// </summary>
        protected void cboPhase_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            int? selPhaseId;
            String metodo = "cboPhase_SelectedIndexChanged";

            try
            {
                if (cboPhase.SelectedIndex > -1)
                {
                    if (cboPhase.SelectedValue.GetType().Name == typeof(Int32).Name)
                    {
                        selPhaseId = (int?)cboPhase.SelectedValue;
                    }
                    else
                    {
                        selPhaseId = (int?)cboPhase.SelectedValue.GetType().GetProperty("ID").GetValue(cboPhase.SelectedValue);
                    }

                    // Groups with ID 0 are left out, because 0 is the (All) entry's ID and
                    // LoadAvailableGrid treats any ID below 1 as no filter.
                    List<IdDescriptionItem<int?, string>> h2 = billingPatientSelectFilter.Where(filterItem => filterItem.ClinicGroupId != null && (filterItem.PhaseTypeId == selPhaseId || cboPhase.SelectedIndex == 0) && filterItem.ClinicGroupId != 0)
                        .GroupBy(
                            filterItem => filterItem.ClinicGroupId)
                        .Select(
                            grp => grp.First())
                        .Select(
                            cboItems => new IdDescriptionItem<int?, string>(cboItems.ClinicGroupId, cboItems.ClinicGroupName))
                        .ToList();

                    h2.Insert(0, new IdDescriptionItem<int?, string>(0, "(All)"));

                    // Once LoadSiteGroupCbo has attached the site group handler, this binding can
                    // run that handler, which only reloads Available.
                    cboSiteGroup.DataSource = h2;
                    cboSiteGroup.ValueMember = "ID";
                    cboSiteGroup.DisplayMember = "Desc";
                    cboSiteGroup.SelectedIndex = 0;

                    if (!mbLoading)
                    {
                        LoadAvailableGrid();
                    }
                }

            }
            catch (TortaraException loTortaraEx)
            {
                loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
                Error.Show(loTortaraEx);
            }
            catch (SqlException loEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
            }
            catch (Exception loEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
            }
        }

        /// <summary>
        /// Builds the site group list for LoadCombos. Detaching before attaching keeps the handler
        /// subscribed only once, even though LoadCombos runs again on each Display.
        /// </summary>
        private void LoadSiteGroupCbo()
        {
            int? selPhaseId;
            String metodo = "LoadSiteGroupCbo";

            try
            {
                if (cboPhase.SelectedIndex > -1)
                {
                    if (cboPhase.SelectedValue.GetType().Name == typeof(Int32).Name)
                    {
                        selPhaseId = (int?)cboPhase.SelectedValue;
                    }
                    else
                    {
                        selPhaseId = (int?)cboPhase.SelectedValue.GetType().GetProperty("ID").GetValue(cboPhase.SelectedValue);
                    }

                    // Example: with phase (All) at index 0, every site group found on any row is
                    // listed, except ID 0, after the (All) entry.
                    List<IdDescriptionItem<int?, string>> h2 = billingPatientSelectFilter.Where(filterItem => filterItem.ClinicGroupId != null && (filterItem.PhaseTypeId == selPhaseId || cboPhase.SelectedIndex == 0) && filterItem.ClinicGroupId != 0)
                        .GroupBy(
                            filterItem => filterItem.ClinicGroupId)
                        .Select(
                            grp => grp.First())
                        .Select(
                            cboItems => new IdDescriptionItem<int?, string>(cboItems.ClinicGroupId, cboItems.ClinicGroupName))
                        .ToList();

                    h2.Insert(0, new IdDescriptionItem<int?, string>(0, "(All)"));

                    cboSiteGroup.SelectedIndexChanged -= cboSiteGroup_SelectedIndexChanged;
                    cboSiteGroup.DataSource = h2;
                    cboSiteGroup.ValueMember = "ID";
                    cboSiteGroup.DisplayMember = "Desc";
                    cboSiteGroup.SelectedIndex = 0;
                    cboSiteGroup.SelectedIndexChanged += cboSiteGroup_SelectedIndexChanged;
                }
            }
            catch (TortaraException loTortaraEx)
            {
                loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
                Error.Show(loTortaraEx);
            }
            catch (SqlException loEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
            }
            catch (Exception loEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
            }
        }

        /// <summary>
        /// Only LoadSiteGroupCbo wires this handler; the designer does not. Site group changes
        /// therefore do nothing until the first combo load has finished.
        /// </summary>
        protected void cboSiteGroup_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            String metodo = "cboSiteGroup_SelectedIndexChanged";

            try
            {
                // Only reloads the grid, because site group is the last combo and has no list
                // beneath it.
                if (cboSiteGroup.SelectedIndex > -1)
                {
                    if (!mbLoading)
                    {
                        LoadAvailableGrid();
                    }
                }

            }
            catch (TortaraException loTortaraEx)
            {
                loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
                Error.Show(loTortaraEx);
            }
            catch (SqlException loEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
            }
            catch (Exception loEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
            }
        }

        /// <summary>
        /// Rebuilds Available from the in-memory filter rows using the current combos, checkbox and
        /// ID text, then rebinds both grids. It throws on failure; the handlers that call it show
        /// the error.
        /// </summary>
        protected void LoadAvailableGrid()
        {           
            int? selReceiverFormatId;
            int? selPayerId;
            int? selCounselorId;
            int? selPhaseTypeId;
            int? selClinicGroupId;
            String metodo = "LoadAvailable()";

            try
            {
                // Precondition: all five combos hold a selection, since SelectedValue is read
                // directly.
                if (cboReceiverFormat.SelectedValue.GetType().Name == typeof(Int32).Name)
                {
                    selReceiverFormatId = Convert.ToInt32(cboReceiverFormat.SelectedValue);
                }
                else
                {
                    selReceiverFormatId = (int?)cboReceiverFormat.SelectedValue.GetType().GetProperty("ID").GetValue(cboReceiverFormat.SelectedValue);
                }

                if (cboPayer.SelectedValue.GetType().Name == typeof(Int32).Name)
                {
                    selPayerId = Convert.ToInt32(cboPayer.SelectedValue);
                }
                else
                {
                    selPayerId = (int?)cboPayer.SelectedValue.GetType().GetProperty("ID").GetValue(cboPayer.SelectedValue);
                }

                if (cboCounselor.SelectedValue.GetType().Name == typeof(Int32).Name)
                {
                    selCounselorId = Convert.ToInt32(cboCounselor.SelectedValue);
                }
                else
                {
                    selCounselorId = (int?)cboCounselor.SelectedValue.GetType().GetProperty("ID").GetValue(cboCounselor.SelectedValue);
                }

                if (cboPhase.SelectedValue.GetType().Name == typeof(Int32).Name)
                {
                    selPhaseTypeId = Convert.ToInt32(cboPhase.SelectedValue);
                }
                else
                {
                    selPhaseTypeId = (int?)cboPhase.SelectedValue.GetType().GetProperty("ID").GetValue(cboPhase.SelectedValue);
                }

                // The five IDs read here feed the row test below. Example: format 5, payer 0,
                // counselor 3, phase 0, site group 0, box unchecked: a row with format 5, payer
                // 12, counselor 3 and PatientActive true passes, and the same row with
                // PatientActive false fails.
                if (cboSiteGroup.SelectedValue.GetType().Name == typeof(Int32).Name)
                {
                    selClinicGroupId = Convert.ToInt32(cboSiteGroup.SelectedValue);
                }
                else
                {
                    selClinicGroupId = (int?)cboSiteGroup.SelectedValue.GetType().GetProperty("ID").GetValue(cboSiteGroup.SelectedValue);
                }

                // A row matches when every chosen ID equals the row's value. An ID below 1, which
                // is the (All) entry's 0, switches that test off. The last test handles inactive
                // patients: with the box unchecked PatientActive must be true, and with it checked
                // both true and false pass.
                List<Tortara.Framework.WebAPI.Shared.PatientSelection> filteredPatients = billingPatientSelectFilter
                    .Where(filterRow =>
                        filterRow.ReceiverFormatID == selReceiverFormatId
                        && (filterRow.PayerId == selPayerId || selPayerId < 1)
                        && (filterRow.CounselorId == selCounselorId || selCounselorId < 1)
                        && (filterRow.PhaseTypeId == selPhaseTypeId || selPhaseTypeId < 1)
                        && (filterRow.ClinicGroupId == selClinicGroupId || selClinicGroupId < 1)
                        && (filterRow.PatientActive == !chkIncludeInactive.Checked || filterRow.PatientActive == true) )
                    .Select(filterRow =>
                        new Tortara.Framework.WebAPI.Shared.PatientSelection(filterRow.PatientId.ToString(), filterRow.PatientDisplayId.ToString(), filterRow.PatientLastName.ToString() + " , " + filterRow.PatientFirstName.ToString()))
                    .ToList();

                // Reused in place after the first load rather than replaced.
                if (AvailableCollection != null)
                {
                    // Emptied first, so patients from the previous filter do not remain.
                    AvailableCollection.Clear();
                }
                else
                {
                    AvailableCollection = new SelectionFormCollection();
                }

                // Each item's Key is the patient ID as text, DisplayId is the display ID, and
                // Description is the last name, " , " and the first name. The Contains checks
                // compare these keys.
                foreach (var pSelection in filteredPatients)
                {
                    // Patients already on the Selected side stay off the Available list, so no key
                    // is listed on both sides after a rebuild.
                    if (!selectedCollection.Contains(pSelection.Key))            
                    {
                        AvailableCollection.Add(pSelection);
                    }
                }

                if(AvailableCollection != null && AvailableCollection.Count > 0)
                {
                    string xText = txtPatientName.Text;

                    // An empty box keeps every listed patient.
                    if(xText != string.Empty)
                    {
                        for (int i = 0; i < AvailableCollection.Count; i++)
                        {
                            SelectionFormItem item = AvailableCollection[i];

                            // Patients the caller passed in as already selected are never dropped
                            // by the ID text.
                            if (_selectedValues.Contains(AvailableCollection[i].Key)) { continue; }

                            // The text box forces upper case, so the name is upper-cased to match,
                            // while DisplayId is compared as it stands. Example: typing "SMI"
                            // keeps "SMITH , ANN" and any ID that contains "SMI".
                            if (!item.Description.ToUpper().Contains(xText) && !item.DisplayId.Contains(xText))
                            {
                                AvailableCollection.RemoveAt(i);
                                // RemoveAt shifts later items down one, so stepping back keeps the
                                // loop on the item that moved into slot i. Example: with five
                                // items, after index 2 goes, the old index 3 is checked next as
                                // index 2.
                                i--;
                            }
                        }
                    }

                    // BindAvailableGrid moves saved patients from Available to Selected, so it
                    // runs after the ID text has settled the list.
                    ClearAvailableGridBinding();
                    BindAvailableGrid();

                    // These columns are picked by position, so the titles depend on the column
                    // order the grid builds from the bound collection. They replace the "ID" and
                    // "Description" labels set during binding, and they are applied only when at
                    // least one patient is available.
                    grdAvailable.Columns[2].Title = "Patient ID";
                    grdAvailable.Columns[0].Title = "Patient Name";
                    grdSelected.Columns[2].Title = "Patient ID";
                    grdSelected.Columns[0].Title = "Patient Name";
                }
                else
                {                    
                    // Still rebinds, so an empty result clears the grid.
                    ClearAvailableGridBinding();
                    BindAvailableGrid();
                }
            }
            catch (TortaraException loTortaraEx)
            {
                loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
                throw loTortaraEx;
            }
            catch (SqlException loEx)
            {
                throw new TortaraException("", CLASS_NAME, metodo, loEx);
            }
            catch (Exception loEx)
            {
                throw new TortaraException("", CLASS_NAME, metodo, loEx);
            }
        }

        /// <summary>
        /// Moves every saved patient found in Available over to Selected, binds grdAvailable with
        /// its column settings and fitted widths, then binds grdSelected. It is virtual, so a
        /// derived form can change the binding.
        /// </summary>
        protected virtual void BindAvailableGrid()
        {
            String metodo = "BindAvailableGrid()";

            try
            {
                // Saved patients that reappear after a reload go straight back to Selected.
                for (int i = 0; i < savedCollection.Count; ++i)
                {
                    // The lookup is by key, and the indexer on the next line returns the Available
                    // instance, so Selected receives that object. Example: saved keys A and B with
                    // a reload that lists A and C moves A to Selected and leaves only C in
                    // Available.
                    if (AvailableCollection.Contains(savedCollection[i].Key))
                    {
                        SelectionFormItem item = AvailableCollection[savedCollection[i].Key];

                        AvailableCollection.Remove(item);
                        selectedCollection.Add(item);
                    }
                }

                // Column settings are applied between BeginInit and EndInit, and widths are set
                // only after EndInit.
                grdAvailable.BeginInit();
                grdAvailable.DataSource = AvailableCollection;

                // The form's BindingContext gives one CurrencyManager per collection. Add reads
                // its Position and Current, and Refresh makes the grid pick up the refilled list.
                cmAvailable = (CurrencyManager)BindingContext[AvailableCollection];
                cmAvailable.Refresh();

                // Columns are found by the property name of the bound items, and the array slots
                // supply the settings for each one.
                grdAvailable.Columns["Key"].Visible = AvailableGridColumnInfo[1].columnVisible;
                grdAvailable.Columns["Key"].Title = AvailableGridColumnInfo[1].columnLabel;
                grdAvailable.Columns["Key"].VisibleIndex = AvailableGridColumnInfo[1].columnDisplayIndex;

                grdAvailable.Columns["DisplayId"].Visible = AvailableGridColumnInfo[2].columnVisible;
                grdAvailable.Columns["DisplayId"].Title = AvailableGridColumnInfo[2].columnLabel;
                grdAvailable.Columns["DisplayId"].VisibleIndex = AvailableGridColumnInfo[2].columnDisplayIndex;

                grdAvailable.Columns["Description"].Visible = AvailableGridColumnInfo[0].columnVisible;
                grdAvailable.Columns["Description"].Title = AvailableGridColumnInfo[0].columnLabel;
                grdAvailable.Columns["Description"].VisibleIndex = AvailableGridColumnInfo[0].columnDisplayIndex;

                grdAvailable.EndInit();

                grdAvailable.Columns["DisplayId"].Width = grdAvailable.Columns["DisplayId"].GetFittedWidth();
                // Description gets the grid width left after the fitted ID column and 19 pixels.
                // Example: a 272-pixel grid with a 60-pixel ID column leaves Description 193.
                grdAvailable.Columns["Description"].Width = grdAvailable.Width - 19 - grdAvailable.Columns["DisplayId"].Width;

                // Rebinding Selected here keeps both grids in step after every reload, including
                // any patients moved over from savedCollection above.
                BindSelectedGrid();

            }
            catch (TortaraException loTortaraEx)
            {
                loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
                throw loTortaraEx;
            }
            catch (SqlException loEx)
            {
                throw new TortaraException("", CLASS_NAME, metodo, loEx);
            }
            catch (Exception loEx)
            {
                throw new TortaraException("", CLASS_NAME, metodo, loEx);
            }
        }

        /// <summary>
        /// Clears only the control's DataBindings collection. The grid's DataSource stays until
        /// BindAvailableGrid assigns it again.
        /// </summary>
        protected void ClearAvailableGridBinding()
        {
            String metodo = "ClearAvailableGridBinding";

            try
            {
                grdAvailable.DataBindings.Clear();
            }
            catch (TortaraException loTortaraEx)
            {
                loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
                throw loTortaraEx;
            }
            catch (SqlException loEx)
            {
                throw new TortaraException("", CLASS_NAME, metodo, loEx);
            }
            catch (Exception loEx)
            {
                throw new TortaraException("", CLASS_NAME, metodo, loEx);
            }
        }

        /// <summary>
        /// Binds grdSelected to selectedCollection with its column settings. Unlike the Available
        /// side, it does not set the Description width.
        /// </summary>
        private void BindSelectedGrid()
        {
            String metodo = "BindSelectedGrid()";

            try
            {
                // BeginInit defers the grid's initialization until EndInit, as ISupportInitialize
                // defines, while the data source and column settings change.
                grdSelected.BeginInit();
                grdSelected.DataSource = selectedCollection;

                cmSelected = (CurrencyManager)BindingContext[selectedCollection];
                cmSelected.Refresh();

                grdSelected.Columns["Key"].Visible = selectedGridColumnInfo[1].columnVisible;
                grdSelected.Columns["Key"].Title = selectedGridColumnInfo[1].columnLabel;
                grdSelected.Columns["Key"].VisibleIndex = selectedGridColumnInfo[1].columnDisplayIndex;

                grdSelected.Columns["DisplayId"].Visible = selectedGridColumnInfo[2].columnVisible;
                grdSelected.Columns["DisplayId"].Title = selectedGridColumnInfo[2].columnLabel;
                grdSelected.Columns["DisplayId"].VisibleIndex = selectedGridColumnInfo[2].columnDisplayIndex;

                grdSelected.Columns["Description"].Visible = selectedGridColumnInfo[0].columnVisible;
                grdSelected.Columns["Description"].Title = selectedGridColumnInfo[0].columnLabel;
                grdSelected.Columns["Description"].VisibleIndex = selectedGridColumnInfo[0].columnDisplayIndex;

                grdSelected.EndInit();

                // Widens the Selected ID column to at least the Available grid's fitted width.
                // This method never narrows it.
                if (grdAvailable.Columns["DisplayId"].Width > grdSelected.Columns["DisplayId"].Width)
                {
                    grdSelected.Columns["DisplayId"].Width = grdAvailable.Columns["DisplayId"].Width;
                }

            }
            catch (TortaraException loTortaraEx)
            {
                loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
                throw loTortaraEx;
            }
            catch (SqlException loEx)
            {
                throw new TortaraException("", CLASS_NAME, metodo, loEx);
            }
            catch (Exception loEx)
            {
                throw new TortaraException("", CLASS_NAME, metodo, loEx);
            }
        }

        /// <summary>
        /// True when the key is not already selected; this keeps duplicates out of Selected.
        /// </summary>
        protected bool shouldAdd(SelectionFormItem item)
        {
            String metodo = "shouldAdd()";

            try
            {
                return !selectedCollection.Contains(item.Key);
            }
            catch (TortaraException loTortaraEx)
            {
                loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
                throw loTortaraEx;
            }
            catch (SqlException loEx)
            {
                throw new TortaraException("", CLASS_NAME, metodo, loEx);
            }
            catch (Exception loEx)
            {
                throw new TortaraException("", CLASS_NAME, metodo, loEx);
            }
        }

        /// <summary>
        /// True when the key is not already listed in Available.
        /// </summary>
        protected bool shouldRemove(SelectionFormItem item)
        {
            String metodo = "shouldRemove()";

            try
            {
                return !AvailableCollection.Contains(item.Key);
            }
            catch (TortaraException loTortaraEx)
            {
                loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
                throw loTortaraEx;
            }
            catch (SqlException loEx)
            {
                throw new TortaraException("", CLASS_NAME, metodo, loEx);
            }
            catch (Exception loEx)
            {
                throw new TortaraException("", CLASS_NAME, metodo, loEx);
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.visualGridElementStyle1 = new Xceed.Grid.VisualGridElementStyle();
            this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
            this.visualGridElementStyle3 = new Xceed.Grid.VisualGridElementStyle();
            this.visualGridElementStyle4 = new Xceed.Grid.VisualGridElementStyle();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.grpSearch = new Tortara.Framework.Controls.NGroupBox();
            this.cboPayer = new Tortara.Framework.Controls.NStandardCombo();
            this.cboReceiverFormat = new Tortara.Framework.Controls.NStandardCombo();
            this.lblPayer = new Tortara.Framework.Controls.NLabel();
            this.lblReceiverFormat = new Tortara.Framework.Controls.NLabel();
            this.cboSiteGroup = new Tortara.Framework.Controls.NStandardCombo();
            this.lblSiteGroup = new Tortara.Framework.Controls.NLabel();
            this.txtPatientName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.cboCounselor = new Tortara.Framework.Controls.NStandardCombo();
            this.lblPhase = new Tortara.Framework.Controls.NLabel();
            this.lblCounselor = new Tortara.Framework.Controls.NLabel();
            this.cboPhase = new Tortara.Framework.Controls.NStandardCombo();
            this.pnlMiddle = new Tortara.Framework.Controls.NPanel();
            this.grpGrid = new Tortara.Framework.Controls.NGroupBox();
            this.btnRemoveAll = new Tortara.Framework.Controls.NButton();
            this.btnRemove = new Tortara.Framework.Controls.NButton();
            this.btnAddAll = new Tortara.Framework.Controls.NButton();
            this.btnAdd = new Tortara.Framework.Controls.NButton();
            this.grdSelected = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.grdAvailable = new Tortara.Framework.Controls.NGrid();
            this.dataRow1 = new Xceed.Grid.DataRow();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.lblSelected = new Tortara.Framework.Controls.NLabel();
            this.lblAvailable = new Tortara.Framework.Controls.NLabel();
            this.pnlDetail = new Tortara.Framework.Controls.NPanel();
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.chkIncludeInactive = new Tortara.Framework.Controls.NCheckBox();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnOK = new Tortara.Framework.Controls.NButton();
            this.chkInactive = new Tortara.Framework.Controls.NCheckBox();
            this.pnlTop.SuspendLayout();
            this.grpSearch.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.grpGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // visualGridElementStyle1
            // 
            this.visualGridElementStyle1.BackColor = System.Drawing.Color.White;
            // 
            // visualGridElementStyle2
            // 
            this.visualGridElementStyle2.BackColor = System.Drawing.Color.Beige;
            // 
            // visualGridElementStyle3
            // 
            this.visualGridElementStyle3.BackColor = System.Drawing.Color.White;
            // 
            // visualGridElementStyle4
            // 
            this.visualGridElementStyle4.BackColor = System.Drawing.Color.Beige;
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
            this.pnlTop.HeightFactor = 1;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Required = false;
            this.pnlTop.Size = new System.Drawing.Size(694, 91);
            this.pnlTop.TabIndex = 1;
            this.pnlTop.WidthFactor = 1;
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
            this.grpSearch.HeightFactor = 1;
            this.grpSearch.Location = new System.Drawing.Point(8, 9);
            this.grpSearch.Name = "grpSearch";
            this.grpSearch.Required = false;
            this.grpSearch.Size = new System.Drawing.Size(675, 75);
            this.grpSearch.TabIndex = 0;
            this.grpSearch.TabStop = false;
            this.grpSearch.Text = "Search Criteria";
            this.grpSearch.WidthFactor = 1;
            // 
            // cboPayer
            // 
            this.cboPayer.AssociatedLabel = null;
            this.cboPayer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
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
            this.pnlMiddle.HeightFactor = 1;
            this.pnlMiddle.Location = new System.Drawing.Point(0, 91);
            this.pnlMiddle.Name = "pnlMiddle";
            this.pnlMiddle.Required = false;
            this.pnlMiddle.Size = new System.Drawing.Size(694, 232);
            this.pnlMiddle.TabIndex = 3;
            this.pnlMiddle.WidthFactor = 1;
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
            this.grpGrid.HeightFactor = 1;
            this.grpGrid.Location = new System.Drawing.Point(10, 6);
            this.grpGrid.Name = "grpGrid";
            this.grpGrid.Required = false;
            this.grpGrid.Size = new System.Drawing.Size(673, 220);
            this.grpGrid.TabIndex = 0;
            this.grpGrid.TabStop = false;
            this.grpGrid.WidthFactor = 1;
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.AssociatedLabel = null;
            this.btnRemoveAll.AssociatedMenuName = null;
            this.btnRemoveAll.BackColor = System.Drawing.Color.Transparent;
            this.btnRemoveAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Exit;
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
            this.btnRemove.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Exit;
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
            this.btnAddAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Exit;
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
            this.btnAdd.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Exit;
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
            this.grdSelected.UIStyle = Xceed.UI.UIStyle.Office2007Blue;
            this.grdSelected.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdSelected_MouseDoubleClick);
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
            this.grdAvailable.UIStyle = Xceed.UI.UIStyle.Office2007Blue;
            this.grdAvailable.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdAvailable_MouseDoubleClick);
            // 
            // lblSelected
            // 
            this.lblSelected.AssociatedLabel = null;
            this.lblSelected.BackColor = System.Drawing.Color.Transparent;
            this.lblSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.lblAvailable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.pnlDetail.HeightFactor = 1;
            this.pnlDetail.Location = new System.Drawing.Point(0, 323);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Required = false;
            this.pnlDetail.Size = new System.Drawing.Size(694, 4);
            this.pnlDetail.TabIndex = 12;
            this.pnlDetail.WidthFactor = 1;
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
            this.pnlBottom.HeightFactor = 1;
            this.pnlBottom.Location = new System.Drawing.Point(0, 327);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Required = false;
            this.pnlBottom.Size = new System.Drawing.Size(694, 32);
            this.pnlBottom.TabIndex = 11;
            this.pnlBottom.WidthFactor = 1;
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
            this.btnOK.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Exit;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(527, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Required = false;
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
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
            // PatientSelectionPriorAuthReview
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(694, 359);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlMiddle);
            this.Controls.Add(this.pnlDetail);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PatientSelectionPriorAuthReview";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PatientSelectionPriorAuthReview";
            this.pnlTop.ResumeLayout(false);
            this.grpSearch.ResumeLayout(false);
            this.grpSearch.PerformLayout();
            this.pnlMiddle.ResumeLayout(false);
            this.grpGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Patients already moved to Selected stay there when inactive patients are hidden again;
        /// only the Available list is filtered.
        /// </summary>
        private void chkIncludeInactive_CheckedChanged(object sender, EventArgs e)
        {
            String metodo = "chkIncludeInactive_CheckedChanged";

            try
            {
                if (!mbLoading)
                {
                    // Ticking or clearing the box switches whether inactive patients pass the
                    // filter.
                    LoadAvailableGrid();
                }
            }
            catch (TortaraException loTortaraEx)
            {
                loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
                Error.Show(loTortaraEx);
            }
            catch (SqlException loEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
            }
            catch (Exception loEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
            }
        }

        private void txtPatientID_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on each keystroke. Typing "SMI" rebuilds the list three times, each time matching
        /// on the whole text typed so far.
        /// </summary>
        private void txtPatientName_TextChanged(object sender, EventArgs e)
        {
            String metodo = "txtPatientName_TextChanged";

            try
            {
                // Each change to the text rebuilds the Available list.
                if (!mbLoading)
                {
                    LoadAvailableGrid();
                }
            }
            catch (TortaraException loTortaraEx)
            {
                loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
                Error.Show(loTortaraEx);
            }
            catch (SqlException loEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
            }
            catch (Exception loEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
		{
			String metodo = "btnCancel_Click()";

			try
			{
                // Display hands back this same collection, so clearing it makes Cancel return an
                // empty selection.
                selectedCollection.Clear();
				Close();
			}
			catch (TortaraException loTortaraEx)
			{
				loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
				Error.Show(loTortaraEx);
			}
			catch (SqlException loEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
			}
			catch (Exception loEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
			}
		}

		/// <summary>
		/// It is virtual, so a derived form can override what OK does before the dialog closes.
		/// </summary>
		protected virtual void btnOK_Click(object sender, System.EventArgs e)
		{
			String metodo = "btnOK_Click()";

			try
			{				
                // Display returns selectedCollection after ShowDialog in either case, and OK
                // leaves it filled.
                DialogResult = DialogResult.OK;
				Close();
			}
			catch (TortaraException loTortaraEx)
			{
				loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
				Error.Show(loTortaraEx);
			}
			catch (SqlException loEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
			}
			catch (Exception loEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
			}
		}

		/// <summary>
		/// Moves the highlighted Available patient to Selected, rebinds both grids with fitted
		/// widths, and highlights the next Available row. The Add button and double-clicking the
		/// Available grid both call it.
		/// </summary>
		private void Add()
		{
			String metodo = "Add";

			try
			{
				// Needs both a current item and a highlighted grid row; otherwise the call does
				// nothing.
				if (cmAvailable.Position >= 0 && cmAvailable.Current != null &&
					grdAvailable.SelectedRows.Count > 0)
				{
					// The currency manager tracks the grid's current row, so this is the patient
					// the user has highlighted.
					SelectionFormItem item		= (SelectionFormItem) cmAvailable.Current;
					// Position and count are captured before the removal to choose the next row to
					// highlight: the row that slid into the same index, or the row above if the
					// last one was taken. Example: with 5 rows, taking index 4 highlights index 3,
					// and taking index 2 highlights the new index 2. When the only row goes,
					// nothing is highlighted.
					int              liPosition	= cmAvailable.Position;
					int              count		= cmAvailable.Count;

					if (shouldAdd(item))
					{
						selectedCollection.Add(item);
					}

					// The item leaves Available even when shouldAdd finds it already selected, so
					// its key never shows on both sides.
					AvailableCollection.Remove(item);

					// Both grids are rebound so their rows reflect the move. Add All, Remove All
					// and Remove repeat the same steps.
					grdAvailable.BeginInit();
					grdAvailable.DataBindings.Clear();
					grdAvailable.DataSource = AvailableCollection;

					cmAvailable			= (CurrencyManager) BindingContext[AvailableCollection];
					cmAvailable.Refresh();

					grdAvailable.EndInit();
					grdAvailable.Columns["DisplayId"].Width = grdAvailable.Columns["DisplayId"].GetFittedWidth();
					// Same width rule as BindAvailableGrid. Example: an ID column fitted to 80 in
					// the 272-pixel grid leaves Description 173.
					grdAvailable.Columns["Description"].Width = grdAvailable.Width - 19 - grdAvailable.Columns["DisplayId"].Width;
					grdSelected.BeginInit();
					grdSelected.DataBindings.Clear();
					grdSelected.DataSource = selectedCollection;

					cmSelected			= (CurrencyManager) BindingContext[selectedCollection];
					cmSelected.Refresh();

					grdSelected.EndInit();
					// The Selected columns are fitted here too. BindSelectedGrid only widens the
					// ID column.
					grdSelected.Columns["DisplayId"].Width = grdSelected.Columns["DisplayId"].GetFittedWidth();
					grdSelected.Columns["Description"].Width = grdSelected.Width - 19 - grdSelected.Columns["DisplayId"].Width;

					if (cmAvailable.Count > 0)
					{
						// count is the size before the removal, so liPosition equal to count - 1
						// means the last row was taken and the row above is highlighted.
						if (liPosition == count - 1)
						{
							grdAvailable.SelectedRows.Clear();
							grdAvailable.SelectedRows.Add(grdAvailable.DataRows[liPosition - 1]);
							grdAvailable.FirstVisibleRow = grdAvailable.DataRows[liPosition - 1];
							// Position is moved as well, so the next Add takes the row that is now
							// highlighted.
							cmAvailable.Position = liPosition-1;
						}
						else
						{
							grdAvailable.SelectedRows.Clear();
							grdAvailable.SelectedRows.Add(grdAvailable.DataRows[liPosition]);
							grdAvailable.FirstVisibleRow = grdAvailable.DataRows[liPosition];
							cmAvailable.Position = liPosition;
						}
					}
				}
			}
			catch (TortaraException loTortaraEx)
			{
				loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
				throw loTortaraEx;
			}
			catch (SqlException loEx)
			{
				throw new TortaraException("", CLASS_NAME, metodo, loEx);
			}
			catch (Exception loEx)
			{
				throw new TortaraException("", CLASS_NAME, metodo, loEx);
			}
		}

		/// <summary>
		/// Errors from Add arrive already wrapped with its name. This handler pushes its own name
		/// and shows them.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			String metodo = "btnAdd_Click()";

			try
			{
				Add();
			}
			catch (TortaraException loTortaraEx)
			{
				loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
				Error.Show(loTortaraEx);
			}
			catch (SqlException loEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
			}
			catch (Exception loEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
			}
		}

		/// <summary>
		/// Moves every listed patient to Selected in list order and rebinds both grids. Unlike
		/// Remove All, it does not reload Available afterwards, so the Available grid ends empty.
		/// </summary>
		private void btnAddAll_Click(object sender, System.EventArgs e)
		{
			String metodo = "btnAddAll_Click()";

			try
			{
				// Takes the head item until Available is empty. Only patients currently listed are
				// moved, meaning those that passed the filters and the ID text.
				while (AvailableCollection.Count > 0)
				{
					// Index 0 is taken each time, which avoids the index shift that removing items
					// inside a forward loop would cause. Example: with three items the loop runs
					// three times and ends at count 0.
					SelectionFormItem item = AvailableCollection[0];

					// A patient that is already selected is only dropped from Available.
					if (shouldAdd(item))
					{
						selectedCollection.Add(item);
					}
					AvailableCollection.Remove(item);
				}

				grdAvailable.BeginInit();
				grdAvailable.DataBindings.Clear();
				grdAvailable.DataSource = AvailableCollection;

				cmAvailable			= (CurrencyManager) BindingContext[AvailableCollection];
				cmAvailable.Refresh();

				grdAvailable.EndInit();
				grdAvailable.Columns["DisplayId"].Width = grdAvailable.Columns["DisplayId"].GetFittedWidth();
				grdAvailable.Columns["Description"].Width = grdAvailable.Width - 19 - grdAvailable.Columns["DisplayId"].Width;
				grdSelected.BeginInit();
				grdSelected.DataBindings.Clear();
				grdSelected.DataSource = selectedCollection;

				cmSelected			= (CurrencyManager) BindingContext[selectedCollection];
				cmSelected.Refresh();

				grdSelected.EndInit();
				grdSelected.Columns["DisplayId"].Width = grdSelected.Columns["DisplayId"].GetFittedWidth();
				grdSelected.Columns["Description"].Width = grdSelected.Width - 19 - grdSelected.Columns["DisplayId"].Width;
			}
			catch (TortaraException loTortaraEx)
			{
				loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
				Error.Show(loTortaraEx);
			}
			catch (SqlException loEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
			}
			catch (Exception loEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
			}
		}

		/// <summary>
		/// Returns every selected patient to Available, rebinds both grids, and then rebuilds
		/// Available from the filters.
		/// </summary>
		protected void btnRemoveAll_Click(object sender, System.EventArgs e)
		{
			String metodo = "btnRemoveAll_Click";

			try
			{
				while (selectedCollection.Count > 0)
				{
					SelectionFormItem item = selectedCollection[0];

					// shouldRemove is true when Available lacks the key, so no key is listed
					// twice.
					if (shouldRemove(item))
					{
						AvailableCollection.Add(item);
					}
					// After any Remove, savedCollection is this same object, so emptying it here
					// also empties what BindAvailableGrid would move back.
					selectedCollection.Remove(item);
				}

				// Rebinding here shows the moved patients at once. LoadAvailableGrid below then
				// rebuilds the list and binds both grids again.
				grdAvailable.BeginInit();
				grdAvailable.DataBindings.Clear();
				grdAvailable.DataSource = AvailableCollection;

				cmAvailable = (CurrencyManager)BindingContext[AvailableCollection];
				cmAvailable.Refresh();

				grdAvailable.EndInit();
				grdAvailable.Columns["DisplayId"].Width = grdAvailable.Columns["DisplayId"].GetFittedWidth();
				grdAvailable.Columns["Description"].Width = grdAvailable.Width - 19 - grdAvailable.Columns["DisplayId"].Width;
				grdSelected.BeginInit();
				grdSelected.DataBindings.Clear();
				grdSelected.DataSource = selectedCollection;

				cmSelected = (CurrencyManager)BindingContext[selectedCollection];
				cmSelected.Refresh();

				grdSelected.EndInit();
				grdSelected.Columns["DisplayId"].Width = grdSelected.Columns["DisplayId"].GetFittedWidth();
				grdSelected.Columns["Description"].Width = grdSelected.Width - 19 - grdSelected.Columns["DisplayId"].Width;

                // Available is rebuilt from the filters. Patients moved back appear only if they
                // match the current criteria, and they appear in filter order.
                LoadAvailableGrid();
            }
			catch (TortaraException loTortaraEx)
			{
				loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
				Error.Show(loTortaraEx);
			}
			catch (SqlException loEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
			}
			catch (Exception loEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
			}
		}

		/// <summary>
		/// Moves the highlighted Selected patient back, points savedCollection at the selection,
		/// and rebuilds Available. The Remove button and double-clicking the Selected grid both
		/// call it.
		/// </summary>
		private void Remove()
		{
			String metodo = "Remove";

			try
			{
				// Needs both a current item and a highlighted grid row; otherwise the call does
				// nothing.
				if (cmSelected.Position >= 0 && cmSelected.Current != null &&
					grdSelected.SelectedRows.Count > 0)
				{
					SelectionFormItem item		= (SelectionFormItem) cmSelected.Current;
					// Captured before the removal, as in Add, to choose the row to highlight.
					// Example: with three selected rows, removing index 2 highlights index 1.
					int              liPosition	= cmSelected.Position;
					int              count		= cmSelected.Count;

					// Goes back to Available only if its key is not already there.
					if (shouldRemove(item))
					{
						AvailableCollection.Add(item);
					}

					selectedCollection.Remove(item);

					grdAvailable.BeginInit();
					grdAvailable.DataBindings.Clear();
					grdAvailable.DataSource = AvailableCollection;

					cmAvailable			= (CurrencyManager) BindingContext[AvailableCollection];
					cmAvailable.Refresh();

					grdAvailable.EndInit();
					grdAvailable.Columns["DisplayId"].Width = grdAvailable.Columns["DisplayId"].GetFittedWidth();
					grdAvailable.Columns["Description"].Width = grdAvailable.Width - 19 - grdAvailable.Columns["DisplayId"].Width;
					grdSelected.BeginInit();
					grdSelected.DataBindings.Clear();
					grdSelected.DataSource = selectedCollection;

					cmSelected			= (CurrencyManager) BindingContext[selectedCollection];
					cmSelected.Refresh();

					grdSelected.EndInit();
					grdSelected.Columns["DisplayId"].Width = grdSelected.Columns["DisplayId"].GetFittedWidth();
					grdSelected.Columns["Description"].Width = grdSelected.Width - 19 - grdSelected.Columns["DisplayId"].Width;

					// Same highlighting rule as Add: the row now at the old index, or the one
					// above if the last row was removed.
					if (cmSelected.Count > 0)
					{
						if (liPosition == count - 1)
						{
							// Unlike Add, this sets only the grid's highlighted and first visible
							// rows; cmSelected.Position is not set.
							grdSelected.SelectedRows.Clear();
							grdSelected.SelectedRows.Add(grdSelected.DataRows[liPosition - 1]);
							grdSelected.FirstVisibleRow = grdSelected.DataRows[liPosition - 1];
						}
						else
						{
							grdSelected.SelectedRows.Clear();
							grdSelected.SelectedRows.Add(grdSelected.DataRows[liPosition]);
							grdSelected.FirstVisibleRow = grdSelected.DataRows[liPosition];
						}
					}

                    // From here on, savedCollection and selectedCollection are the same object, so
                    // BindAvailableGrid reads the current selection.
                    savedCollection = selectedCollection;

					// The rebuild replaces the Available list and drops the item added above. The
					// patient comes back only if it matches the current filters and ID text.
					LoadAvailableGrid();
				}
			}
			catch (TortaraException loTortaraEx)
			{
				loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
				throw loTortaraEx;
			}
			catch (SqlException loEx)
			{
				throw new TortaraException("", CLASS_NAME, metodo, loEx);
			}
			catch (Exception loEx)
			{
				throw new TortaraException("", CLASS_NAME, metodo, loEx);
			}
		}

		/// <summary>
		/// Errors from Remove arrive already wrapped with its name. This handler pushes its own
		/// name and shows them.
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			String metodo = "btnRemove_Click()";

			try
			{
				Remove();
			}
			catch (TortaraException loTortaraEx)
			{
				loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
				Error.Show(loTortaraEx);
			}
			catch (SqlException loEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
			}
			catch (Exception loEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
			}
		}

		/// <summary>
		/// Double-clicking the Selected grid removes the current row, and needs the same current
		/// item and highlighted row as the Remove button.
		/// </summary>
		private void grdSelected_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			String metodo = "grdSelected_MouseDoubleClick";

			try
			{
				Remove();
			}
			catch (TortaraException loTortaraEx)
			{
				loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
				Error.Show(loTortaraEx);
			}
			catch (SqlException loEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
			}
			catch (Exception loEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
			}
		}

		/// <summary>
		/// Double-click counterpart of the Add button, with the same checks on the current item and
		/// highlighted row.
		/// </summary>
		private void grdAvailable_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			String metodo = "grdAvailable_MouseDoubleClick";

			try
			{
				Add();				
			}
			catch (TortaraException loTortaraEx)
			{
				loTortaraEx.CallStack.Push(CLASS_NAME, metodo);
				Error.Show(loTortaraEx);
			}
			catch (SqlException loEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
			}
			catch (Exception loEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, metodo, loEx));
			}
		}

    }
}
