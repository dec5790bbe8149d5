/*
 * Shows one patient's pharmacy prescriptions in a read-only grid and lets a host panel drive
 * adding, editing and selecting rows. InitComponent must run first: it stores the main form,
 * builds columns, loads the collection through a blocking service call filtered by the view combo
 * and suspended checkbox, then binds it through a new BindingSource and raises
 * BindingSourceChanged. The isLoading flag keeps filter-control events from reloading, and
 * current-item changes from fetching details, while a load is in progress. When the current item
 * changes, missing change-detail lists are fetched and the grandparent panel's sign-off and
 * suspend buttons are refreshed.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;


using Tortara.Framework.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.Controls.Functionality;
using Tortara.Framework.Controls.ViewUtilityControls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Prescriptions.UK;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions;
using Xceed.Grid;

#endregion

namespace Solsalio.Client
{
    public class Pharmacy_Prescription_Grid : UserControl
    {
        /// <summary>
        /// Host form; it supplies CurrentPatientID for loading and for new rows, and
        /// appObject.UserID for Entered_by. It is null until InitComponent assigns it, so
        /// RetrieveData and NewRow need that call first.
        /// </summary>
        private MainForm MainSDIForm;
        /// <summary>
        /// Result of the latest RetrieveData, replaced as a whole on each load and used as the
        /// BindingSource's DataSource. It is null until the first load, and
        /// NumberOfPrescriptionsAvailable reads its Count.
        /// </summary>
        private PharmacyPrescriptionCollection pharmacyPrescriptionCollection;
        /// <summary>
        /// Rebuilt by every BindControls call, so a reference obtained earlier through
        /// GetBindingSource still points at the previous source after a refresh;
        /// BindingSourceChanged signals when to fetch the new one.
        /// </summary>
        private BindingSource bindingSource;
        /// <summary>
        /// Grid row produced by the latest NewRow, or null when none was found; CancelAddorEdit
        /// removes it from the grid when cancelling in New mode and then clears the field.
        /// </summary>
        private DataRow newRow;
        /// <summary>
        /// Full type name resolved by reflection; every catch block pushes it, together with the
        /// method name, as one frame onto a TortaraException call stack.
        /// </summary>
        private readonly string CLASS_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
        /// <summary>
        /// Starts true, so events raised during construction and the first InitComponent are
        /// ignored. While it is true, filter-control changes do not reload and BSCurrentChanged
        /// skips the detail fetch; InitComponent and RefreshComponent clear it in their finally
        /// blocks.
        /// </summary>
        private bool isLoading = true;

        /// <sumary>
        /// Required designer variable.
        /// </sumary>
        private System.ComponentModel.IContainer components;
        private Tortara.Framework.Controls.NGrid nPharmacyPrescriptionGrid;
        /// <summary>
        /// Template for data rows, assigned as DataRowTemplate in InitializeComponent;
        /// CaptureGridEvents hooks the double-click handler on its cells.
        /// </summary>
        private DataRow dataRowTemplate1;
        /// <summary>
        /// Added as a fixed header but made invisible in InitializeComponent, so no group-by area
        /// is shown.
        /// </summary>
        private GroupByRow groupByRow1;
        private ColumnManagerRow columnManagerRow1;


        /// <summary>
        /// Raised with null EventArgs at the end of each BindControls, after the grid has been
        /// bound to the new BindingSource, so subscribers can call GetBindingSource again.
        /// </summary>
        public event EventHandler BindingSourceChanged;
        protected NPanel pnlTop;
        /// <summary>
        /// Its SelectedIndex chooses the cutoff date that RetrieveData passes to the service; index
        /// changes reach grid_filter_control_Changed.
        /// </summary>
        private NStandardCombo cboPrescriptionView;
        private NLabel lblTopDrugType;
        /// <summary>
        /// Its Checked value is passed to the collection service as the last argument;
        /// CheckedChanged is wired to grid_filter_control_Changed, and ChangeIncludeSuspended sets
        /// it from code.
        /// </summary>
        protected NCheckBox chkViewDeleted;
        protected NLabel lblPatientInfo;


        /// <summary>
        /// Creates only the designer controls; the grid has no columns or data until InitComponent
        /// runs.
        /// </summary>
        public Pharmacy_Prescription_Grid()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Sets up the control for the host form and performs the first load. The order matters:
        /// MainSDIForm must be set before RetrieveData reads the patient ID, and the collection
        /// must exist before BindControls binds it.
        /// </summary>
        public void InitComponent(MainForm mainFormRef)
        {
            string CLASS_METHOD = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                // Set again so a second call is also shielded: selecting index 0 raises
                // SelectedIndexChanged when the index changes, and without the flag that would run
                // RefreshComponent before MainSDIForm and the columns are ready.
                this.isLoading = true;
                // Index 0 makes RetrieveData use today's midnight as the cutoff.
                this.cboPrescriptionView.SelectedIndex = 0;
                this.MainSDIForm = mainFormRef;
                // Builds a first column set and hooks cell double-clicks; BindControls replaces
                // these columns through RegisterGridColumns later in this same call, unless
                // loading fails first.
                this.InitGrid();
                
                this.RetrieveData();

                // Binds the loaded collection; because isLoading is still true, a CurrentChanged
                // raised during binding only updates the panel buttons.
                this.BindControls();
            }
            catch (TortaraException ex)
            {
                // TortaraExceptions get this frame pushed onto their own call stack and are
                // rethrown. Anything else is wrapped once, so callers only ever see
                // TortaraException.
                ex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
            finally
            {
                // Cleared even when loading fails, so later changes to the filter controls trigger
                // a reload.
                this.isLoading = false;
            }
        }

        /// <summary>
        /// Attaches CellDoubleClickedEvent to each cell of the grid's row template.
        /// </summary>
        protected void CaptureGridEvents()
        {
            string CLASS_METHOD = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                foreach (DataCell cell in ((CellRow)this.nPharmacyPrescriptionGrid.DataRowTemplate).Cells)
                {
                    // Removing before adding keeps exactly one subscription per cell, even when
                    // this method runs more than once.
                    cell.DoubleClick -= new System.EventHandler(this.CellDoubleClickedEvent);
                    cell.DoubleClick += new System.EventHandler(this.CellDoubleClickedEvent);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
        }

        /// <summary>
        /// Empty handler: double-clicking a cell triggers nothing in this control.
        /// </summary>
        private void CellDoubleClickedEvent(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Mirrors the host's suspended-prescription setting in the checkbox. CheckedChanged fires
        /// only on an actual change, so passing the value the box already has does not reload;
        /// changing it reloads through grid_filter_control_Changed unless a load is in progress.
        /// </summary>
        public void ChangeIncludeSuspended(bool showSuspendedScripts)
        {
            // The method name is given as a literal here instead of by reflection; it yields the
            // same frame text.
            string CLASS_METHOD = "ChangeIncludeSuspended";

            try
            {
                if (showSuspendedScripts)
                {
                    chkViewDeleted.Checked = true;
                }
                else
                {
                    chkViewDeleted.Checked = false;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
        }



        /// <summary>
        /// Shared handler for the view combo's SelectedIndexChanged and the checkbox's
        /// CheckedChanged. As an event handler it has no caller to rethrow to, so failures are
        /// shown with Error.Show instead.
        /// </summary>
        private void grid_filter_control_Changed(object sender, System.EventArgs e)
        {
            string CLASS_METHOD = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                // For example, InitComponent setting the combo to index 0 arrives here with
                // isLoading true and is ignored; a user later picking index 1 reloads with a
                // one-month cutoff.
                if (!this.isLoading)
                {
                    this.RefreshComponent();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex));
            }
        }



        /// <summary>
        /// Reloads the collection with the current filters and rebinds the grid to a new binding
        /// source. Callers receive failures as TortaraException.
        /// </summary>
        public void RefreshComponent()
        {
            string CLASS_METHOD = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                // Keeps filter events and the detail fetch quiet while the collection and
                // BindingSource are replaced.
                this.isLoading = true; 
                this.RetrieveData();

                this.BindControls();

                // Runs while isLoading is still true, so the detail fetch is skipped and only the
                // panel's sign-off and suspend buttons are updated for the new current item.
                this.BSCurrentChanged();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
            finally
            {
                this.isLoading = false;
            }
        }



        /// <summary>
        /// Adds a blank prescription through the BindingSource, finds the grid row it produced,
        /// selects it, and stamps the current patient and user onto the item. If no new grid row
        /// can be found, the item is still added but nothing is selected or stamped.
        /// </summary>
        public void NewRow()
        {
            string CLASS_METHOD = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                // Snapshot of the rows before adding; the new row is recognised as the first one
                // not in this list.
                List<DataRow> existingRows = new List<DataRow>();
                this.newRow = null;

                foreach (DataRow existingRow in this.nPharmacyPrescriptionGrid.DataRows)
                {
                    existingRows.Add(existingRow);
                }

                // Adds an item to the underlying collection; the grid then creates a matching row
                // through the binding, and the code below reads Current expecting it to be this
                // item.
                object newItem = this.bindingSource.AddNew();

                int newItemIndex2 = this.bindingSource.IndexOf(newItem);

                //then match that new row in the control data rows so we can do stuffs
                foreach (DataRow dataRow in this.nPharmacyPrescriptionGrid.DataRows)
                {
                    // With 3 rows in the snapshot and 4 after AddNew, the one row missing from the
                    // snapshot is taken as the new one and the scan stops there.
                    if (!existingRows.Contains(dataRow))
                    {
                        this.newRow = dataRow;
                        break;
                    }
                }

                // Everything below depends on having located the new row; if it was not found, the
                // added item keeps its default values.
                if (this.newRow != null)
                {
                    int oldPosition = bindingSource.Position;

                    //Refresh this component so the new row appears
                    this.nPharmacyPrescriptionGrid.Refresh();

                    // Makes the new row the only selected row and the grid's current row.
                    this.nPharmacyPrescriptionGrid.SelectedRows.Clear();
                    this.nPharmacyPrescriptionGrid.SelectedRows.Add(this.newRow);
                    this.nPharmacyPrescriptionGrid.CurrentRow = this.newRow;

                    // Current is expected to be the just-added item here; it receives the host
                    // form's patient and the logged-in user as its creator.
                    PharmacyPrescription newDbItem = (PharmacyPrescription)bindingSource.Current;
                    newDbItem.Patient_id = this.MainSDIForm.CurrentPatientID;
                    newDbItem.Entered_by = MainSDIForm.appObject.UserID;
                    
                    //NOTE: This Resets the binding source
                    bindingSource.ResetCurrentItem();

                    // The selection is applied again after the item reset above, so the new row
                    // remains selected and current.
                    this.nPharmacyPrescriptionGrid.SelectedRows.Add(this.newRow);
                    this.nPharmacyPrescriptionGrid.CurrentRow = this.newRow;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
        }

        /// <summary>
        /// Returns the source created by the latest BindControls, or null before the first bind;
        /// after a refresh, callers must fetch it again.
        /// </summary>
        public BindingSource GetBindingSource()
        {
            string CLASS_METHOD = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                return bindingSource;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
        }

        /// <summary>
        /// EndEdit commits the pending edit on the current item into the in-memory collection;
        /// nothing here sends the prescription to a service.
        /// </summary>
        public void CompleteSave()
        {
            string CLASS_METHOD = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                bindingSource.EndEdit();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
        }

        /// <summary>
        /// Cancels the pending edit and restores a selection: in Edit mode the row that was
        /// current, in New mode the last remaining row after the added row is removed. With no
        /// rows, or in any other mode, the selection is left empty.
        /// </summary>
        public void CancelAddorEdit(FormModes currentMode)
        {
            string CLASS_METHOD = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                // The position is captured before CancelEdit, because cancelling can change the
                // rows and the current row.
                int oldCurrentRowIndex = this.nPharmacyPrescriptionGrid.DataRows.IndexOf(this.nPharmacyPrescriptionGrid.CurrentRow);

                //First cancel whatever we were doing as we are about to refresh
                bindingSource.CancelEdit();

                // Cleared first, so each branch below leaves exactly one selected row.
                this.nPharmacyPrescriptionGrid.SelectedRows.Clear();

                // Edit mode reselects by the saved index; for example, index 2 makes the third row
                // selected and current again.
                if (this.nPharmacyPrescriptionGrid.DataRows.Count > 0 && currentMode == FormModes.Edit)
                {
                    this.nPharmacyPrescriptionGrid.SelectedRows.Add(this.nPharmacyPrescriptionGrid.DataRows[oldCurrentRowIndex]);
                    this.nPharmacyPrescriptionGrid.CurrentRow = this.nPharmacyPrescriptionGrid.DataRows[oldCurrentRowIndex];
                }
                else if (this.nPharmacyPrescriptionGrid.DataRows.Count > 0 && currentMode == FormModes.New)
                {
                    // Guarded by Contains because the row may already be gone after CancelEdit;
                    // newRow is cleared only when it is removed here.
                    if (this.nPharmacyPrescriptionGrid.DataRows.Contains(this.newRow))
                    {
                        this.nPharmacyPrescriptionGrid.DataRows.Remove(this.newRow);
                        this.newRow = null;
                    }

                    // For example, 5 rows plus the added one make 6; after removal, the last row,
                    // DataRows[4], becomes selected and current.
                    this.nPharmacyPrescriptionGrid.SelectedRows.Add(this.nPharmacyPrescriptionGrid.DataRows[this.nPharmacyPrescriptionGrid.DataRows.Count - 1]);

                    this.nPharmacyPrescriptionGrid.CurrentRow = this.nPharmacyPrescriptionGrid.DataRows[this.nPharmacyPrescriptionGrid.DataRows.Count - 1];
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
        }

        /// <summary>
        /// Selects the first grid row whose bound prescription has the given Id, scanning in grid
        /// order; if none matches, the selection and current row stay as they were.
        /// </summary>
        public void SelectPrescription(int id)
        {
            string CLASS_METHOD = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                foreach (DataRow dataRow in this.nPharmacyPrescriptionGrid.DataRows)
                {
                    // Each row's SourceObject is the PharmacyPrescription it was bound from, so
                    // the comparison uses the stored item rather than cell text.
                    PharmacyPrescription prescription = (PharmacyPrescription)dataRow.SourceObject;
                    if (prescription.Id == id)
                    {
                        this.nPharmacyPrescriptionGrid.SelectedRows.Clear();
                        this.nPharmacyPrescriptionGrid.SelectedRows.Add(dataRow);

                        this.nPharmacyPrescriptionGrid.CurrentRow = dataRow;
                        break;
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
        }

        /// <summary>
        /// Binds the current collection to the grid through a new BindingSource, rebuilding the
        /// columns first, then tells subscribers that the source changed.
        /// </summary>
        private void BindControls()
        {
            string CLASS_METHOD = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                // The wait cursor covers the whole rebind; the finally block restores Default even
                // when binding throws.
                this.Cursor = Cursors.WaitCursor;
               
                this.bindingSource = new BindingSource();

                //capture the binding source changed event
                this.bindingSource.CurrentChanged += new System.EventHandler(this.bs_CurrentChanged);

                //bind the binding source to the prescription collection
                this.bindingSource.DataSource = this.pharmacyPrescriptionCollection;

                //remove and re-add in case the rows collection or records collection changes
                this.nPharmacyPrescriptionGrid.DataBindings.Clear();

                //Bind Data to Grid for displaying
                this.RegisterGridColumns();
                // Columns from RegisterGridColumns are already in place, so the grid binds its
                // DataBoundColumns to the prescription properties by field name.
                this.nPharmacyPrescriptionGrid.DataSource = bindingSource;

                this.nPharmacyPrescriptionGrid.Refresh();

                // The null check skips raising when nobody subscribed; the sender is this control.
                if (this.BindingSourceChanged != null)
                {
                    this.BindingSourceChanged(this, null);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Replaces all grid columns with the layout used for bound data: hidden columns keep every
        /// listed property available on rows, and visible ones get a title, width and VisibleIndex.
        /// Display order follows VisibleIndex, not the order of Add; for instance, Drug_type_desc
        /// (6) is added after Dose_type_desc (7) yet appears before it.
        /// </summary>
        private void RegisterGridColumns()
        {
            string CLASS_METHOD = "RegisterGridColumns";

            try
            {
                //Remove the existing columns
                this.nPharmacyPrescriptionGrid.Columns.Clear();

                //Add the columns
                DataBoundColumn Current_secondary_dose_amount = new DataBoundColumn("Current_secondary_dose_amount");
                // Hidden columns like this one stay bound, so their values remain on each row
                // without being shown; most fields in this method are registered this way.
                Current_secondary_dose_amount.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Current_secondary_dose_amount);

                DataBoundColumn Id = new DataBoundColumn("Id");
                Id.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Id);

                DataBoundColumn Patient_id = new DataBoundColumn("Patient_id");
                Patient_id.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Patient_id);

                DataBoundColumn Pharmacy_prescription_number = new DataBoundColumn("Pharmacy_prescription_number");
                Pharmacy_prescription_number.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Pharmacy_prescription_number);

                DataBoundColumn Prescription_type_id = new DataBoundColumn("Prescription_type_id");
                Prescription_type_id.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Prescription_type_id);

                DataBoundColumn Current = new DataBoundColumn("Current");
                Current.Visible = true;
                Current.VisibleIndex = 0;
                Current.Width = 60;

                this.nPharmacyPrescriptionGrid.Columns.Add(Current);

                // Unlike InitGrid, no FormatProvider or FormatSpecifier is set on the date columns
                // here.
                DataBoundColumn Start_date = new DataBoundColumn("Start_date");
                Start_date.Visible = true;
                Start_date.VisibleIndex = 1;
                Start_date.Title = "Start Date";
                Start_date.Width = 65;
                this.nPharmacyPrescriptionGrid.Columns.Add(Start_date);

                DataBoundColumn End_date = new DataBoundColumn("End_date");
                End_date.Visible = true;
                End_date.VisibleIndex = 2;
                End_date.Title = "End Date";
                End_date.Width = 70;
                this.nPharmacyPrescriptionGrid.Columns.Add(End_date);

                DataBoundColumn Current_primary_dose_amount = new DataBoundColumn("Current_primary_dose_amount");
                Current_primary_dose_amount.Visible = true;
                Current_primary_dose_amount.VisibleIndex = 3;
                Current_primary_dose_amount.Title = "Current Primary Dose";
                Current_primary_dose_amount.Width = 120;
                this.nPharmacyPrescriptionGrid.Columns.Add(Current_primary_dose_amount);

                DataBoundColumn Dose_change_order_hdr_id = new DataBoundColumn("Dose_change_order_hdr_id");
                Dose_change_order_hdr_id.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Dose_change_order_hdr_id);

                DataBoundColumn Schedule_phase_change_order_hdr_id = new DataBoundColumn("Schedule_phase_change_order_hdr_id");
                Schedule_phase_change_order_hdr_id.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Schedule_phase_change_order_hdr_id);

                DataBoundColumn Drug_type_change_order_hdr_id = new DataBoundColumn("Drug_type_change_order_hdr_id");
                Drug_type_change_order_hdr_id.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Drug_type_change_order_hdr_id);

                DataBoundColumn Supervised = new DataBoundColumn("Supervised");
                Supervised.Visible = true;
                Supervised.VisibleIndex = 4;
                Supervised.Title = "Supervised";
                Supervised.Width = 65;
                this.nPharmacyPrescriptionGrid.Columns.Add(Supervised);

                DataBoundColumn Multiple_dose_bottle = new DataBoundColumn("Multiple_dose_bottle");
                Multiple_dose_bottle.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Multiple_dose_bottle);

                DataBoundColumn Split_dose = new DataBoundColumn("Split_dose");
                Split_dose.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Split_dose);

                DataBoundColumn Split_clinic_only = new DataBoundColumn("Split_clinic_only");
                Split_clinic_only.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Split_clinic_only);

                DataBoundColumn Dose_in_clinic = new DataBoundColumn("Dose_in_clinic");
                Dose_in_clinic.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Dose_in_clinic);

                
                DataBoundColumn Rx_instructions = new DataBoundColumn("Rx_instructions");
                Rx_instructions.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Rx_instructions);

                DataBoundColumn Comment = new DataBoundColumn("Comment");
                Comment.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Comment);

                // Title, width and VisibleIndex are prepared, but the column is hidden, so they
                // take effect only if Visible is turned on.
                DataBoundColumn Cancelled = new DataBoundColumn("Cancelled");
                Cancelled.Visible = false;
                Cancelled.VisibleIndex = 5;
                Cancelled.Title = "Terminated";
                Cancelled.Width = 70;
                this.nPharmacyPrescriptionGrid.Columns.Add(Cancelled);

                DataBoundColumn Date_cancelled = new DataBoundColumn("Date_cancelled");
                Date_cancelled.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Date_cancelled);

                DataBoundColumn Entry_date = new DataBoundColumn("Entry_date");
                Entry_date.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Entry_date);

                DataBoundColumn Entered_by = new DataBoundColumn("Entered_by");
                Entered_by.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Entered_by);

                DataBoundColumn Last_modified = new DataBoundColumn("Last_modified");
                Last_modified.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Last_modified);

                DataBoundColumn Last_modified_by = new DataBoundColumn("Last_modified_by");
                Last_modified_by.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Last_modified_by);

                DataBoundColumn Number_of_dose_changes = new DataBoundColumn("Number_of_dose_changes");
                Number_of_dose_changes.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Number_of_dose_changes);

                DataBoundColumn Valid = new DataBoundColumn("Valid");
                Valid.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Valid);

                DataBoundColumn PrescriptionDoseChangeDtl = new DataBoundColumn("PrescriptionDoseChangeDtl");
                PrescriptionDoseChangeDtl.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(PrescriptionDoseChangeDtl);

                DataBoundColumn PrescriptionDrugTypeChangeDtl = new DataBoundColumn("PrescriptionDrugTypeChangeDtl");
                PrescriptionDrugTypeChangeDtl.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(PrescriptionDrugTypeChangeDtl);

                DataBoundColumn PrescriptionSchedulePhaseChangeDtl = new DataBoundColumn("PrescriptionSchedulePhaseChangeDtl");
                PrescriptionSchedulePhaseChangeDtl.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(PrescriptionSchedulePhaseChangeDtl);

                DataBoundColumn Rx_doctor_id = new DataBoundColumn("Rx_doctor_id");
                Rx_doctor_id.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Rx_doctor_id);

                DataBoundColumn Dose_type_desc = new DataBoundColumn("Dose_type_desc");
                Dose_type_desc.Visible = true;
                Dose_type_desc.VisibleIndex = 7;
                Dose_type_desc.Title = "Dose Form";
                Dose_type_desc.Width = 127;
                this.nPharmacyPrescriptionGrid.Columns.Add(Dose_type_desc);

                DataBoundColumn Drug_type_desc = new DataBoundColumn("Drug_type_desc");
                Drug_type_desc.Visible = true;
                Drug_type_desc.VisibleIndex = 6;
                Drug_type_desc.Title = "Drug Name";
                Drug_type_desc.Width = 127;
                this.nPharmacyPrescriptionGrid.Columns.Add(Drug_type_desc);

                DataBoundColumn DrugTypeID = new DataBoundColumn("DrugTypeID");
                DrugTypeID.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(DrugTypeID);

                DataBoundColumn DoseTypeID = new DataBoundColumn("DoseTypeID");
                DoseTypeID.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(DoseTypeID);

                DataBoundColumn CurrentUser = new DataBoundColumn("CurrentUser");
                CurrentUser.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(CurrentUser);

                DataBoundColumn DrugDoseGrouping = new DataBoundColumn("DrugDoseGrouping");
                DrugDoseGrouping.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(DrugDoseGrouping);

                DataBoundColumn Signed_Off = new DataBoundColumn("Signed_Off");
                Signed_Off.Visible = false;
                Signed_Off.Title = "Signed Off";
                this.nPharmacyPrescriptionGrid.Columns.Add(Signed_Off);

                DataBoundColumn Signed_Off_User_ID = new DataBoundColumn("Signed_Off_User_ID");
                Signed_Off_User_ID.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Signed_Off_User_ID);

                // The bound field name is the string argument, Signed_Off_User_Display_ID; the
                // variable name differs and plays no part in binding.
                DataBoundColumn Signed_Off_UserDisplay_ID = new DataBoundColumn("Signed_Off_User_Display_ID");
                Signed_Off_UserDisplay_ID.Visible = true;
                Signed_Off_UserDisplay_ID.VisibleIndex = 5;
                Signed_Off_UserDisplay_ID.Title = "Checked By";
                this.nPharmacyPrescriptionGrid.Columns.Add(Signed_Off_UserDisplay_ID);

                DataBoundColumn Suspended = new DataBoundColumn("Suspended");
                Suspended.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Suspended);

                // The visible suspended column binds IsSuspended, while the Suspended field
                // registered just above stays hidden.
                DataBoundColumn IsSuspended = new DataBoundColumn("IsSuspended");
                IsSuspended.Visible = true;
                IsSuspended.VisibleIndex = 1;
                IsSuspended.Title = "Suspended";
                IsSuspended.Width = 75;
                this.nPharmacyPrescriptionGrid.Columns.Add(IsSuspended);

                DataBoundColumn Suspended_By_User_ID = new DataBoundColumn("Suspended_By_User_ID");
                Suspended_By_User_ID.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Suspended_By_User_ID);

                // Here for Data Dicitionary assignment - don't remove these next lines
                DataBoundColumn Checked = new DataBoundColumn("Checked");
                Checked.Visible = false;
                this.nPharmacyPrescriptionGrid.Columns.Add(Checked);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
        }

        /// <summary>
        /// CurrentChanged handler for each BindingSource created by BindControls. Errors are shown
        /// with Error.Show because nothing above an event can catch them.
        /// </summary>
        private void bs_CurrentChanged(object sender, System.EventArgs e)
        {
            string CLASS_METHOD = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                // BSCurrentChanged also sets the wait cursor and restores Default in its own
                // finally block, so the cursor is already back to Default when control returns
                // here.
                this.Cursor = Cursors.WaitCursor;

                this.BSCurrentChanged();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                TortaraException netEx = new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
                Error.Show(netEx);
            }
            catch (Exception ex)
            {
                TortaraException netEx = new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
                Error.Show(netEx);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Lazy-loads the three change-detail lists of the current prescription from the service,
        /// then asks the grandparent panel to update its sign-off and suspend buttons. The button
        /// update runs even while loading or when there is no current item. The control must sit
        /// two levels below a Pharmacy_Prescription_Panel; otherwise the cast fails and the error
        /// is wrapped as TortaraException.
        /// </summary>
        private void BSCurrentChanged()
        {
            string CLASS_METHOD = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                // The wait cursor covers the possible service call and is reset in the finally
                // block.
                this.Cursor = Cursors.WaitCursor;

                // Skipped during loads and when the source is empty, which leaves Current null.
                if (!this.isLoading && this.bindingSource.Current != null)
                {
                    PharmacyPrescription currentPrescription = (PharmacyPrescription)this.bindingSource.Current;

                    // Only items with a positive Id are looked up; an item whose Id is 0 or below
                    // is never sent to the service.
                    if (currentPrescription.Id > 0)
                    {
                        // Fetches when any list is null or the dose-change list is empty. A
                        // prescription whose dose-change list comes back empty from the service
                        // therefore triggers a new fetch every time it becomes current.
                        if (currentPrescription.PrescriptionSchedulePhaseChangeDtl == null ||
                            currentPrescription.PrescriptionDrugTypeChangeDtl == null ||
                            currentPrescription.PrescriptionDoseChangeDtl == null || 
                            currentPrescription.PrescriptionDoseChangeDtl.Count == 0)
                        {
                            // Runs the call on a thread-pool thread and blocks here until Result
                            // is available. A service failure arrives wrapped in
                            // AggregateException, so it reaches the general handler rather than
                            // the TortaraException one.
                            PharmacyPrescription fullPrescription = Task.Run(() =>
                            {
                                return PharmacyPrescriptionServiceWrapper.GetPharmacyPrescription(currentPrescription.Id);
                            }).Result;
                        
                            // The lists are copied onto the bound item, so later selections of the
                            // same prescription find them filled and skip the call.
                            currentPrescription.PrescriptionDoseChangeDtl = fullPrescription.PrescriptionDoseChangeDtl;
                            currentPrescription.PrescriptionDrugTypeChangeDtl = fullPrescription.PrescriptionDrugTypeChangeDtl;
                            currentPrescription.PrescriptionSchedulePhaseChangeDtl = fullPrescription.PrescriptionSchedulePhaseChangeDtl;
                        }
                    }
                }

                ((Pharmacy_Prescription_Panel)this.Parent.Parent).SetSignOffButton();
                ((Pharmacy_Prescription_Panel)this.Parent.Parent).SetSuspendButton();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Count of the most recently loaded collection, after the service applied the view cutoff
        /// and the suspended filter; reading it before the first load fails because the collection
        /// is still null.
        /// </summary>
        public int NumberOfPrescriptionsAvailable 
        {
            get 
            {
                return this.pharmacyPrescriptionCollection.Count;
            }        
        }

        /// <summary>
        /// Loads the patient's prescriptions into a new collection, choosing the date cutoff from
        /// the view combo and passing the suspended checkbox state. The service call blocks the UI
        /// thread until it returns, and a failure it raises arrives wrapped in AggregateException,
        /// so the general branch catches it.
        /// </summary>
        private void RetrieveData()
        {
            string CLASS_METHOD = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // This initial value is always overwritten: every case, including default, assigns
                // a cutoff.
                DateTime oldestScriptToView = DateTime.Now;
                switch (cboPrescriptionView.SelectedIndex)
                {
                    case 0:
                        // Today at midnight, the cutoff for the first combo item.
                        oldestScriptToView = DateTime.Today;
                        break;
                    case 1:
                        // One month before today's midnight; AddMonths clamps the day, so from the
                        // 31st of a month that follows a 30-day month it lands on the 30th.
                        oldestScriptToView = DateTime.Today.AddMonths(-1);
                        break;
                    case 2:
                        // SqlDateTime.MinValue is the earliest value SQL Server's datetime type
                        // holds, so this works as having no lower bound.
                        oldestScriptToView = SqlDateTime.MinValue.Value;
                        break;
                    // Reached when SelectedIndex is -1 (nothing selected) or beyond the three
                    // items; it behaves like All.
                    default:
                        oldestScriptToView = SqlDateTime.MinValue.Value;
                        break;
                }

                // The patient ID and the checkbox state are both read inside the task, at the
                // moment it runs.
                this.pharmacyPrescriptionCollection = Task.Run(() =>
                {
                    return PharmacyPrescriptionCollectionServiceWrapper.GetPharmacyPrescriptionCollection(this.MainSDIForm.CurrentPatientID, 100, oldestScriptToView, chkViewDeleted.Checked);
                }).Result;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <sumary>
        /// Clean up any resources being used.
        /// </sumary>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components; they are disposed only on an
            // explicit Dispose, not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Base disposal runs in every case, after the designer components.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds an initial column set with titles, widths and date formatting, numbers the
        /// columns by add order and hooks cell double-clicks. BindControls later clears these
        /// columns through RegisterGridColumns, so changes here show only until the first
        /// successful bind; fields such as Drug_type, Dose_type and the str_ dates exist only in
        /// this set.
        /// </summary>
        private void InitGrid()
        {
            string CLASS_METHOD = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                //ID
                DataBoundColumn Id = new DataBoundColumn("Id");
                DataBoundColumn Patient_id = new DataBoundColumn("Patient_id");

                //String Codes
                DataBoundColumn Pharmacy_prescription_number = new DataBoundColumn("Pharmacy_prescription_number");
                DataBoundColumn Prescription_type_id = new DataBoundColumn("Prescription_type_id");
                DataBoundColumn Prescription_drug_type_id = new DataBoundColumn("Prescription_drug_type_id");
                DataBoundColumn Prescription_dose_type_id = new DataBoundColumn("Prescription_dose_type_id");

                // Dates
                DataBoundColumn str_Start_date = new DataBoundColumn("str_Start_date");
                DataBoundColumn str_End_date = new DataBoundColumn("str_End_date");
                DataBoundColumn Start_date = new DataBoundColumn("Start_date");
                DataBoundColumn End_date = new DataBoundColumn("End_date");
                DataBoundColumn Current = new DataBoundColumn("Current");

                //phase amounts
                DataBoundColumn Current_primary_dose_amount = new DataBoundColumn("Current_primary_dose_amount");

                //Change orders
                DataBoundColumn Dose_change_order_hdr_id = new DataBoundColumn("Dose_change_order_hdr_id");
                DataBoundColumn Schedule_phase_change_order_hdr_id = new DataBoundColumn("Schedule_phase_change_order_hdr_id");
                DataBoundColumn Drug_type_change_order_hdr_id = new DataBoundColumn("Drug_type_change_order_hdr_id");

                //Prescription Requirements
                DataBoundColumn Supervised = new DataBoundColumn("Supervised");
                DataBoundColumn Multiple_dose_bottle = new DataBoundColumn("Multiple_dose_bottle");

                //Prescription Doses
                DataBoundColumn Split_dose = new DataBoundColumn("Split_dose");
                DataBoundColumn Split_clinic_only = new DataBoundColumn("Split_clinic_only");
                DataBoundColumn Dose_in_clinic = new DataBoundColumn("Dose_in_clinic");

                //Rx Instructions
                DataBoundColumn Rx_instructions = new DataBoundColumn("Rx_instructions");

                //Prescription Comments
                DataBoundColumn Comment = new DataBoundColumn("Comment");

                //Prescription cancel details
                DataBoundColumn Cancelled = new DataBoundColumn("Cancelled");
                DataBoundColumn Date_cancelled = new DataBoundColumn("Date_cancelled");

                //Entry/Modify information
                DataBoundColumn Entry_date = new DataBoundColumn("Entry_date");
                DataBoundColumn Entered_by = new DataBoundColumn("Entered_by");
                DataBoundColumn Last_modified = new DataBoundColumn("Last_modified");
                DataBoundColumn Last_modified_by = new DataBoundColumn("Last_modified_by");

                //Notes/Calc Fields
                DataBoundColumn Number_of_dose_changes = new DataBoundColumn("Number_of_dose_changes");
                DataBoundColumn Valid = new DataBoundColumn("Valid");

                //Derived From Lookup fields
                DataBoundColumn Drug_type = new DataBoundColumn("Drug_type");
                DataBoundColumn Dose_type = new DataBoundColumn("Dose_type");
                DataBoundColumn Rx_doctor_id = new DataBoundColumn("Rx_doctor_id");
                DataBoundColumn PrescriptionDoseChangeDtl = new DataBoundColumn("PrescriptionDoseChangeDtl");
                DataBoundColumn PrescriptionDrugTypeChangeDtl = new DataBoundColumn("PrescriptionDrugTypeChangeDtl");
                DataBoundColumn PrescriptionSchedulePhaseChangeDtl = new DataBoundColumn("PrescriptionSchedulePhaseChangeDtl");
                DataBoundColumn DrugDoseGrouping = new DataBoundColumn("DrugDoseGrouping");

                //ID
                Id.Visible = false;
                Id.Width = 0;
                Id.Title = "ID";

                Patient_id.Visible = false;
                Patient_id.Width = 0;
                Patient_id.Title = "Patient ID";

                //Code fields
                Pharmacy_prescription_number.Visible = false;
                Pharmacy_prescription_number.Width = 50;
                Pharmacy_prescription_number.Title = "Prescription Number";
                Prescription_type_id.Visible = false;
                Prescription_type_id.Width = 50;
                Prescription_type_id.Title = "Prescription Type";
                Rx_doctor_id.Visible = false;
                Rx_doctor_id.Width = 50;
                Rx_doctor_id.Title = "Rx Doctor ID";
                PrescriptionDoseChangeDtl.Visible = false;
                PrescriptionDoseChangeDtl.Width = 50;
                PrescriptionDoseChangeDtl.Title = "Prescription Dose Changes";
                PrescriptionDrugTypeChangeDtl.Visible = false;
                PrescriptionDrugTypeChangeDtl.Width = 50;
                PrescriptionDrugTypeChangeDtl.Title = "Prescription Drug Types";
                PrescriptionSchedulePhaseChangeDtl.Visible = false;
                PrescriptionSchedulePhaseChangeDtl.Width = 50;
                PrescriptionSchedulePhaseChangeDtl.Title = "Prescription Schedule Changes";
                Prescription_drug_type_id.Visible = false;
                Prescription_drug_type_id.Width = 0;
                Prescription_drug_type_id.Title = "Patient id";
                Prescription_dose_type_id.Visible = false;
                Prescription_dose_type_id.Width = 0;
                Prescription_dose_type_id.Title = "Dose Type id";

                // Date Fields
                Current.Visible = true;
                Current.Width = 45;
                Current.Title = "Current";
                //DateTimeFormatInfo
                DateTimeFormatInfo dtfi = new DateTimeFormatInfo();
                dtfi.ShortDatePattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                Start_date.FormatProvider = dtfi;
                Start_date.FormatSpecifier = "d";
                Start_date.Visible = true;
                Start_date.Width = 75;
                Start_date.Title = "Start Date";
                End_date.Visible = true;
                End_date.FormatProvider = dtfi;
                End_date.FormatSpecifier = "d";
                End_date.Width = 75;
                End_date.Title = "End Date";
                str_Start_date.Visible = false;
                str_Start_date.Width = 75;
                str_Start_date.Title = "Start Date";
                str_End_date.Visible = false;
                str_End_date.Width = 75;
                str_End_date.Title = "End Date";

                //Derived From Lookup fields
                Drug_type.Visible = true;
                Drug_type.Width = 135;
                Drug_type.Title = "Drug Name:";
                Dose_type.Visible = true;
                Dose_type.Width = 135;
                Dose_type.Title = "Dose Form";

                // Phase Amounts
                Current_primary_dose_amount.Visible = true;
                Current_primary_dose_amount.Width = 150;
                Current_primary_dose_amount.Title = "Current Primary Dose";

                //Change Orders
                Dose_change_order_hdr_id.Visible = false;
                Dose_change_order_hdr_id.Width = 70;
                Dose_change_order_hdr_id.Title = "Dose Change Header Order";
                Schedule_phase_change_order_hdr_id.Visible = false;
                Schedule_phase_change_order_hdr_id.Width = 70;
                Schedule_phase_change_order_hdr_id.Title = "Schedule Phase Change Order";
                Drug_type_change_order_hdr_id.Visible = false;
                Drug_type_change_order_hdr_id.Width = 70;
                Drug_type_change_order_hdr_id.Title = "Drug Type Change Order";

                //Script flags
                Supervised.Visible = true;
                Supervised.Width = 70;
                Supervised.Title = "Supervised";
                Multiple_dose_bottle.Visible = false;
                Multiple_dose_bottle.Width = 70;
                Multiple_dose_bottle.Title = "Multiple Dose Bottle";
                Split_dose.Visible = false;
                Split_dose.Width = 70;
                Split_dose.Title = "Split Dose";
                Split_clinic_only.Visible = false;
                Split_clinic_only.Width = 70;
                Split_clinic_only.Title = "Split Clinic";
                Dose_in_clinic.Visible = false;
                Dose_in_clinic.Width = 70;
                Dose_in_clinic.Title = "Dose In Clinic";

                //Rx instructions
                Rx_instructions.Visible = false;
                Rx_instructions.Width = 0;
                Rx_instructions.Title = "RX Instructions";

                //Comment
                Comment.Visible = false;
                Comment.Width = 0;
                Comment.Title = "Comment";

                //Cancelled
                Cancelled.Visible = true;
                // Cancelled is visible in this set, whereas RegisterGridColumns hides it.
                Cancelled.Width = 70;
                Cancelled.Title = "Terminated";
                Date_cancelled.Visible = false;
                Date_cancelled.Width = 0;
                Date_cancelled.Title = "Date Cancelled";

                //Entered details
                Entry_date.Visible = false;
                Entry_date.Width = 0;
                Entry_date.Title = "Entry Date";
                Entered_by.Visible = false;
                Entered_by.Width = 0;
                Entered_by.Title = "Entered By";
                Last_modified.Visible = false;
                Last_modified.Width = 0;
                Last_modified.Title = "Last Modified";
                Last_modified_by.Visible = false;
                Last_modified_by.Width = 0;
                Last_modified_by.Title = "Last Modified By";

                //Notes fields
                Number_of_dose_changes.Visible = false;
                Number_of_dose_changes.Width = 0;
                Number_of_dose_changes.Title = "Number of Dose Changes";
                Valid.Visible = false;
                Valid.Width = 0;
                Valid.Title = "Valid";

                // Here for data dictionary assignments - don't remove these lines
                Entered_by.Visible = false;
                Entered_by.Width = 0;
                Entered_by.Title = "Entered By";

                DrugDoseGrouping.Visible = false;
                // This VisibleIndex is overwritten by the numbering loop below.
                DrugDoseGrouping.VisibleIndex = 0;

                // Cleared so that a repeated InitGrid starts from an empty column list.
                this.nPharmacyPrescriptionGrid.Columns.Clear();
                // The add order decides each column's final VisibleIndex through the loop below.
                this.nPharmacyPrescriptionGrid.Columns.Add(Id);
                this.nPharmacyPrescriptionGrid.Columns.Add(Patient_id);

                this.nPharmacyPrescriptionGrid.Columns.Add(Pharmacy_prescription_number);
                this.nPharmacyPrescriptionGrid.Columns.Add(Prescription_type_id);
                this.nPharmacyPrescriptionGrid.Columns.Add(Prescription_drug_type_id);
                this.nPharmacyPrescriptionGrid.Columns.Add(Prescription_dose_type_id);

                this.nPharmacyPrescriptionGrid.Columns.Add(Current);
                this.nPharmacyPrescriptionGrid.Columns.Add(Start_date);
                this.nPharmacyPrescriptionGrid.Columns.Add(End_date);
                this.nPharmacyPrescriptionGrid.Columns.Add(str_Start_date);
                this.nPharmacyPrescriptionGrid.Columns.Add(str_End_date);
                this.nPharmacyPrescriptionGrid.Columns.Add(Current_primary_dose_amount);
                this.nPharmacyPrescriptionGrid.Columns.Add(Rx_doctor_id);
                this.nPharmacyPrescriptionGrid.Columns.Add(PrescriptionDoseChangeDtl);
                this.nPharmacyPrescriptionGrid.Columns.Add(PrescriptionDrugTypeChangeDtl);
                this.nPharmacyPrescriptionGrid.Columns.Add(PrescriptionSchedulePhaseChangeDtl);
                this.nPharmacyPrescriptionGrid.Columns.Add(Dose_change_order_hdr_id);
                this.nPharmacyPrescriptionGrid.Columns.Add(Schedule_phase_change_order_hdr_id);
                this.nPharmacyPrescriptionGrid.Columns.Add(Drug_type_change_order_hdr_id);
                this.nPharmacyPrescriptionGrid.Columns.Add(Supervised);
                this.nPharmacyPrescriptionGrid.Columns.Add(Multiple_dose_bottle);
                this.nPharmacyPrescriptionGrid.Columns.Add(Split_dose);
                this.nPharmacyPrescriptionGrid.Columns.Add(Split_clinic_only);
                this.nPharmacyPrescriptionGrid.Columns.Add(Dose_in_clinic);
                this.nPharmacyPrescriptionGrid.Columns.Add(Rx_instructions);
                this.nPharmacyPrescriptionGrid.Columns.Add(Comment);
                this.nPharmacyPrescriptionGrid.Columns.Add(Cancelled);
                this.nPharmacyPrescriptionGrid.Columns.Add(Date_cancelled);
                this.nPharmacyPrescriptionGrid.Columns.Add(Entry_date);
                this.nPharmacyPrescriptionGrid.Columns.Add(Entered_by);
                this.nPharmacyPrescriptionGrid.Columns.Add(Last_modified);
                this.nPharmacyPrescriptionGrid.Columns.Add(Last_modified_by);
                this.nPharmacyPrescriptionGrid.Columns.Add(Number_of_dose_changes);
                this.nPharmacyPrescriptionGrid.Columns.Add(Valid);
                this.nPharmacyPrescriptionGrid.Columns.Add(Drug_type);
                this.nPharmacyPrescriptionGrid.Columns.Add(Dose_type);
                this.nPharmacyPrescriptionGrid.Columns.Add(DrugDoseGrouping);

                // Sets each column's VisibleIndex to its position in the collection, so of the 37
                // columns Id gets 0, Current (the seventh added) gets 6 and DrugDoseGrouping gets
                // 36; hidden columns take positions too.
                foreach (Column curColumn in this.nPharmacyPrescriptionGrid.Columns)
                {
                    curColumn.VisibleIndex = this.nPharmacyPrescriptionGrid.Columns.IndexOf(curColumn);
                }

                // Hooks double-click after the columns exist, so the row template has a cell for
                // each column to attach to.
                this.CaptureGridEvents();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CLASS_METHOD, ex);
            }
        }

        #region Component Designer generated code
        /// <sumary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </sumary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.nPharmacyPrescriptionGrid = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.cboPrescriptionView = new Tortara.Framework.Controls.NStandardCombo();
            this.lblTopDrugType = new Tortara.Framework.Controls.NLabel();
            this.chkViewDeleted = new Tortara.Framework.Controls.NCheckBox();
            this.lblPatientInfo = new Tortara.Framework.Controls.NLabel();
            ((System.ComponentModel.ISupportInitialize)(this.nPharmacyPrescriptionGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // nPharmacyPrescriptionGrid
            // 
            this.nPharmacyPrescriptionGrid.AllowCellNavigation = false;
            this.nPharmacyPrescriptionGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nPharmacyPrescriptionGrid.DataRowTemplate = this.dataRowTemplate1;
            this.nPharmacyPrescriptionGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nPharmacyPrescriptionGrid.FixedColumnSplitter.Visible = false;
            this.nPharmacyPrescriptionGrid.FixedHeaderRows.Add(this.groupByRow1);
            this.nPharmacyPrescriptionGrid.FixedHeaderRows.Add(this.columnManagerRow1);
            this.nPharmacyPrescriptionGrid.Location = new System.Drawing.Point(0, 24);
            this.nPharmacyPrescriptionGrid.Name = "nPharmacyPrescriptionGrid";
            this.nPharmacyPrescriptionGrid.Padding = new System.Windows.Forms.Padding(5);
            this.nPharmacyPrescriptionGrid.ReadOnly = true;
            this.nPharmacyPrescriptionGrid.RowSelectorPane.Visible = false;
            this.nPharmacyPrescriptionGrid.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.nPharmacyPrescriptionGrid.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nPharmacyPrescriptionGrid.Size = new System.Drawing.Size(905, 301);
            this.nPharmacyPrescriptionGrid.TabIndex = 1;
            this.nPharmacyPrescriptionGrid.UIStyle = Xceed.UI.UIStyle.VisualStudio2010;
            // 
            // groupByRow1
            // 
            this.groupByRow1.Visible = false;
            // 
            // pnlTop
            // 
            this.pnlTop.AssociatedLabel = null;
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.CanGrowHorizontally = true;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Controls.Add(this.cboPrescriptionView);
            this.pnlTop.Controls.Add(this.lblTopDrugType);
            this.pnlTop.Controls.Add(this.chkViewDeleted);
            this.pnlTop.Controls.Add(this.lblPatientInfo);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.FixedHeight = 0D;
            this.pnlTop.FixedWidth = 0D;
            this.pnlTop.HeightFactor = 1D;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Required = false;
            this.pnlTop.Size = new System.Drawing.Size(905, 24);
            this.pnlTop.TabIndex = 15;
            this.pnlTop.WidthFactor = 1D;
            // 
            // cboPrescriptionView
            // 
            this.cboPrescriptionView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPrescriptionView.AssociatedLabel = null;
            this.cboPrescriptionView.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPrescriptionView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPrescriptionView.FormattingEnabled = true;
            this.cboPrescriptionView.IsDirty = false;
            this.cboPrescriptionView.Items.AddRange(new object[] {
            "Current And Future Prescriptions",
            "Last Months, Current and Future",
            "All"});
            this.cboPrescriptionView.Location = new System.Drawing.Point(513, 1);
            this.cboPrescriptionView.Name = "cboPrescriptionView";
            this.cboPrescriptionView.Required = false;
            this.cboPrescriptionView.Size = new System.Drawing.Size(196, 21);
            this.cboPrescriptionView.TabIndex = 59;
            this.cboPrescriptionView.SelectedIndexChanged += new System.EventHandler(this.grid_filter_control_Changed);
            // 
            // lblTopDrugType
            // 
            this.lblTopDrugType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTopDrugType.AssociatedLabel = null;
            this.lblTopDrugType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTopDrugType.IsDataLabel = false;
            this.lblTopDrugType.Location = new System.Drawing.Point(481, 4);
            this.lblTopDrugType.Name = "lblTopDrugType";
            this.lblTopDrugType.Required = false;
            this.lblTopDrugType.Size = new System.Drawing.Size(64, 13);
            this.lblTopDrugType.TabIndex = 60;
            this.lblTopDrugType.Text = "View:";
            // 
            // chkViewDeleted
            // 
            this.chkViewDeleted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkViewDeleted.AssociatedLabel = null;
            this.chkViewDeleted.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.chkViewDeleted.IsDirty = false;
            this.chkViewDeleted.Location = new System.Drawing.Point(715, 3);
            this.chkViewDeleted.Name = "chkViewDeleted";
            this.chkViewDeleted.Required = false;
            this.chkViewDeleted.Size = new System.Drawing.Size(181, 17);
            this.chkViewDeleted.TabIndex = 1;
            this.chkViewDeleted.Text = "View Suspended Prescriptions";
            this.chkViewDeleted.CheckedChanged += new System.EventHandler(this.grid_filter_control_Changed);
            // 
            // lblPatientInfo
            // 
            this.lblPatientInfo.AssociatedLabel = null;
            this.lblPatientInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPatientInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblPatientInfo.ForeColor = System.Drawing.Color.Red;
            this.lblPatientInfo.IsDataLabel = false;
            this.lblPatientInfo.Location = new System.Drawing.Point(0, 0);
            this.lblPatientInfo.Name = "lblPatientInfo";
            this.lblPatientInfo.Required = false;
            this.lblPatientInfo.Size = new System.Drawing.Size(375, 24);
            this.lblPatientInfo.TabIndex = 0;
            this.lblPatientInfo.Text = "This Patient has no valid current prescription";
            this.lblPatientInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPatientInfo.Visible = false;
            // 
            // Pharmacy_Prescription_Grid
            // 
            this.Controls.Add(this.nPharmacyPrescriptionGrid);
            this.Controls.Add(this.pnlTop);
            this.Name = "Pharmacy_Prescription_Grid";
            this.Size = new System.Drawing.Size(905, 325);
            ((System.ComponentModel.ISupportInitialize)(this.nPharmacyPrescriptionGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
    #endregion
}
