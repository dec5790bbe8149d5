/*
 * Shows one day's dosing log in a read-only master grid, where each row can expand into a detail
 * grid of the bottles used for that dose. On Load the calendar is set to the current time and
 * InitForm runs. InitForm runs again whenever the calendar value changes after loading finishes.
 * It reads the day's entries from a DailyDosingLog in a DailyDosingLogs folder beside the
 * executing assembly, rebuilds the master columns, reuses one detail template and binds the entry
 * list. Detail rows are filled only when the grid raises InitializingDetailGrid, by matching the
 * parent row's RecordID against the loaded entries.
 */
namespace Solsalio.Client
{
    using System;
    using System.Linq;
    using System.IO;
    using System.Drawing;
    using System.Windows.Forms;
    using Microsoft.Data.SqlClient;
    using Xceed.Grid;
    using Tortara.Framework.Controls;
    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.Common;
    using Solsalio.Client.UtilClasses.ClientLogging.DosingDailyLog;
    using System.Collections.Generic;
    using System.Reflection;
    using Solsalio.Client.UtilClasses.ClientLogging.DailyDosingLog;

    public class DailyDosingLogPopup : Form
    {
        /// <summary>
        /// Passed to every wrapped TortaraException and its call stack, and also used as the form's
        /// Name in InitializeComponent.
        /// </summary>
        private const string CLASS_NAME = "DailyDosingLogPopup";
        
         /// <summary>
         /// Stays null until the first AddDetailGrid call creates it. After that the same instance
         /// is re-added on every reload, so the columns InitDetailGrid gave it are kept.
         /// </summary>
         private DetailGrid detailGrid;
        private System.ComponentModel.IContainer components;
        private NGrid grdDosingLog;
        private DataRow dataRowTemplate1;
        private ColumnManagerRow columnManagerRow1;
        private NButton btnClose;
        private NLabel lblLogDate;
        private NJanusCalendar dteLogDate;
        /// <summary>
        /// Shared by RetrieveData, which replaces it, BindGrid, which binds it as the master data
        /// source, and GrdDosingLog_InitializingDetailGrid, which searches it by RecordID for the
        /// expanded row's inventory.
        /// </summary>
        private List<DailyDosingLogEntry> _logEntries = new List<DailyDosingLogEntry>();
        /// <summary>
        /// Starts true so that a BindableValueChanged raised while Load sets the calendar value
        /// cannot start InitForm before Load runs it. InitForm also sets it true for the length of
        /// a reload.
        /// </summary>
        private bool isLoading = true;
        /// <summary>
        /// Only builds the controls; the log is read in DailyDosingLogPopup_Load, once the form is
        /// loading.
        /// </summary>
        public DailyDosingLogPopup()
        {
            InitializeComponent();
            
        }

        #region [ Event Handlers ]

        /// <summary>
        /// Any exception from Close is wrapped with this class and method name and shown to the
        /// user rather than propagated out of the click event.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnClose_Click";
            try
            {
                this.Close();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, se));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }

        }

        /// <summary>
        /// Setting BindableValue happens while isLoading is still true, so the change handler skips
        /// its reload and InitForm here does the one initial load. Errors from the whole InitForm
        /// chain arrive as TortaraException and are shown, not rethrown.
        /// </summary>
        private void DailyDosingLogPopup_Load(object sender, EventArgs e)
        {
            string METHOD_NAME = "DailyDosingLogPopup_Load";
            try
            {
                this.dteLogDate.BindableValue = DateTime.Now;
                this.InitForm();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, se));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }


        /// <summary>
        /// The order matters: RetrieveData must refill _logEntries before BindGrid binds it, and
        /// the detail template must be added before the grid is bound so master rows can expand. If
        /// any step throws, the finally block still clears isLoading so later date changes keep
        /// triggering reloads.
        /// </summary>
        private void InitForm()
        {
            string METHOD_NAME = "InitForm";
            try
            {
                // Blocks dteLogDate_BindableValueChanged from starting a nested reload while this
                // one is running.
                this.isLoading = true;
                this.RetrieveData();
                this.grdDosingLog.Clear();
                this.AddDetailGrid();
                this.InitGrid();
                this.InitDetailGrid();
                this.BindGrid();
                // Clearing the flag here and again in finally means the flag is cleared on both
                // success and failure.
                this.isLoading = false;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                this.isLoading = false;
            }
        }


        /// <summary>
        /// Adds the eight detail columns only when the template has none. A second InitForm on the
        /// same DetailGrid instance therefore does not add them twice. The column names here are
        /// the keys that GrdDosingLog_InitializingDetailGrid writes cells into, so a renamed column
        /// must be renamed in both places.
        /// </summary>
        private void InitDetailGrid()
        {
            string METHOD_NAME = "InitDetailGrid";
            try
            {
                if (this.detailGrid.Columns.Count == 0)
                {
                    Column colPrimaryBottleID = new Column("PrimaryBottleID");
                    colPrimaryBottleID.Title = "Primary Bottle ID";
                    this.detailGrid.Columns.Add(colPrimaryBottleID);

                    Column colSecondaryBottleID = new Column("SecondaryBottleID");
                    colSecondaryBottleID.Title = "Secondary Bottle ID";
                    this.detailGrid.Columns.Add(colSecondaryBottleID);

                    Column colTertiaryBottleID = new Column("TertiaryBottleID");
                    colTertiaryBottleID.Title = "Tertiary Bottle ID";
                    this.detailGrid.Columns.Add(colTertiaryBottleID);

                    Column colInvUnitTypeDesc= new Column("InvUnitTypeDesc");
                    colInvUnitTypeDesc.Title = "Bulk or Unit";
                    this.detailGrid.Columns.Add(colInvUnitTypeDesc);

                    Column colTotalDoseAmount = new Column("TotalDoseAmount");
                    colTotalDoseAmount.Title = "Total Amount";
                    this.detailGrid.Columns.Add(colTotalDoseAmount);

                    Column colSubtractedAmountPrimaryBottle= new Column("SubtractedAmountPrimaryBottle");
                    colSubtractedAmountPrimaryBottle.Title = "Primary Bottle Amount";
                    this.detailGrid.Columns.Add(colSubtractedAmountPrimaryBottle);

                    Column colSubtractedAmountSecondaryBottle= new Column("SubtractedAmountSecondaryBottle");
                    colSubtractedAmountSecondaryBottle.Title = "Secondary Bottle Amount";
                    this.detailGrid.Columns.Add(colSubtractedAmountSecondaryBottle);

                    Column colSubtractedAmountTertiaryBottle= new Column("SubtractedAmountTertiaryBottle");
                    colSubtractedAmountTertiaryBottle.Title = "Tertiary Bottle Amount";
                    this.detailGrid.Columns.Add(colSubtractedAmountTertiaryBottle);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// On the first call this creates the detail template with its own column header row,
        /// starts it collapsed and subscribes the detail-fill handler once. Later calls only re-add
        /// the existing template inside BeginInit/EndInit and collapse it, so the handler is never
        /// attached twice.
        /// </summary>
        private void AddDetailGrid()
        {
            string METHOD_NAME = "AddDetailGrid";
            try
            {
                if (this.detailGrid == null)
                {
                    this.grdDosingLog.BeginInit();

                    this.detailGrid = new DetailGrid();
                    this.detailGrid.HeaderRows.Add(new ColumnManagerRow());
                    this.detailGrid.Collapse();

                    this.grdDosingLog.DetailGridTemplates.Add(this.detailGrid);

                    // This subscription runs only in the branch where detailGrid was null. Moving
                    // it to the else branch would add one more handler per date change.
                    this.grdDosingLog.InitializingDetailGrid += new InitializingDetailGridEventHandler(this.GrdDosingLog_InitializingDetailGrid);

                    this.grdDosingLog.EndInit();
                }
                else
                {
                    this.grdDosingLog.BeginInit();
                    this.grdDosingLog.DetailGridTemplates.Add(this.detailGrid);
                    this.detailGrid.Collapse();
                    this.grdDosingLog.EndInit();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Runs each time the grid initializes a detail grid for a master row. The parent row's
        /// RecordID cell is turned into a string and compared with each entry's
        /// RecordID.ToString(); for example, a parent cell holding 42 matches the entry whose
        /// RecordID prints as "42". Single requires exactly one match, otherwise it throws and the
        /// error is shown. Each item in that entry's Inventory becomes one AliceBlue detail row
        /// with every value stored as a string.
        /// </summary>
        private void GrdDosingLog_InitializingDetailGrid(object sender, InitializingDetailGridEventArgs e)
        {
            string METHOD_NAME = "GrdDosingLog_InitializingDetailGrid";
            try
            {
                var id = e.Grid.ParentDataRow.Cells["RecordID"].Value.ToString();
                var itemsRetrieved = _logEntries.Where(r => r.RecordID.ToString() == id).Single();
                foreach (var label in itemsRetrieved.Inventory)
                {

                    Xceed.Grid.DataRow new_row = e.Grid.DataRows.AddNew();
                    new_row.BackColor = Color.AliceBlue;
                    new_row.Cells["PrimaryBottleID"].Value = label.PrimaryBottleID.ToString();
                    new_row.Cells["SecondaryBottleID"].Value = label.SecondaryBottleID.ToString();
                    new_row.Cells["TertiaryBottleID"].Value = label.TertiaryBottleID.ToString();
                    new_row.Cells["InvUnitTypeDesc"].Value = label.InvUnitTypeDesc.ToString();
                    new_row.Cells["TotalDoseAmount"].Value = label.TotalDoseAmount.ToString();
                    new_row.Cells["SubtractedAmountPrimaryBottle"].Value = label.SubtractedAmountPrimaryBottle.ToString();
                    new_row.Cells["SubtractedAmountSecondaryBottle"].Value = label.SubtractedAmountSecondaryBottle.ToString();
                    new_row.Cells["SubtractedAmountTertiaryBottle"].Value = label.SubtractedAmountTertiaryBottle.ToString();
                    // Commits the newly added row so it shows in the detail grid.
                    new_row.EndEdit();

                }
                
            }
            catch(TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch(SqlException se)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, se));
            }
            catch(Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }


        /// <summary>
        /// Binds only when at least one entry was read for the chosen date. For an empty day
        /// neither a DataSource nor a header row is assigned here.
        /// </summary>
        private void BindGrid()
        {
            string METHOD_NAME = "BindGrid";
            try
            {
                if (this._logEntries != null && this._logEntries.Count>0)
                {
                    this.grdDosingLog.DataSource = this._logEntries;
                    this.grdDosingLog.HeaderRows.Add(new ColumnManagerRow());
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Clears the master grid's columns and bindings and then rebuilds them, so each reload
        /// starts from the same column set. Each DataBoundColumn is named after a field of the
        /// bound entries. The Workstation column uses WorkstationID and the Dose # column uses
        /// DoseNumber.
        /// </summary>
        private void InitGrid()
        {
            string METHOD_NAME = "InitGrid";
            try
            {
                this.grdDosingLog.Columns.Clear();
                this.grdDosingLog.DataBindings.Clear();
                DataBoundColumn colWorkstationDesc = new DataBoundColumn("WorkstationID");
                DataBoundColumn colUserDisplayID = new DataBoundColumn("UserDisplayID");
                DataBoundColumn colUserID = new DataBoundColumn("UserID");
                DataBoundColumn colPatientDisplayID = new DataBoundColumn("PatientDisplayID");
                DataBoundColumn colPatientID = new DataBoundColumn("PatientID");
                DataBoundColumn colDoseAmt = new DataBoundColumn("DoseAmt");
                DataBoundColumn colDrugTypeID = new DataBoundColumn("DrugTypeID");
                DataBoundColumn colDrugTypeDesc = new DataBoundColumn("DrugTypeDesc");
                DataBoundColumn colDoseTypeID = new DataBoundColumn("DoseTypeID");
                DataBoundColumn colDoseTypeDesc = new DataBoundColumn("DoseTypeDesc");
                DataBoundColumn colDosedDate = new DataBoundColumn("DosedDate");
                DataBoundColumn colTakeOnDate = new DataBoundColumn("TakeOnDate");
                DataBoundColumn colTakeoutStatus = new DataBoundColumn("IsTakeout");
                DataBoundColumn colInventory = new DataBoundColumn("Inventory");
                // Kept as a hidden column because GrdDosingLog_InitializingDetailGrid reads
                // Cells["RecordID"] from the parent row to find its inventory.
                DataBoundColumn colRecordID = new DataBoundColumn("RecordID");
                DataBoundColumn colRecordIndex = new DataBoundColumn("DoseNumber");

                colRecordIndex.Visible = true;
                colRecordIndex.Title = "Dose #";

                // PatientID, UserID, DrugTypeID, DoseTypeID, Inventory and RecordID are bound but
                // hidden; the grid shows the display IDs and descriptions in their place.
                colPatientID.Visible = false;

                colWorkstationDesc.Title = "Workstation";
                colWorkstationDesc.Visible = true;

                colUserDisplayID.Title = "User ID";
                colUserDisplayID.Visible = true;

                colUserID.Visible = false;

                colPatientDisplayID.Title = "Patient ID";
                colPatientDisplayID.Visible = true;

                colDoseAmt.Title = "Dose Amt";
                colDoseAmt.Visible = true;

                colDrugTypeID.Visible = false;

                colDrugTypeDesc.Title = "Drug Type";
                colDrugTypeDesc.Visible = true;

                colDoseTypeID.Visible = false;

                colDoseTypeDesc.Title = "Dose Type";
                colDoseTypeDesc.Visible = true;

                colDosedDate.Title = "Dosed Date";
                colDosedDate.Visible = true;

                colTakeOnDate.Title = "Take On";
                colTakeOnDate.Visible = true;

                colTakeoutStatus.Title = "Takeout";
                colTakeoutStatus.Visible = true;

                colInventory.Visible = false;
                colRecordID.Visible = false;

                // VisibleIndex values 0 to 8 set the on-screen order independent of the Add order
                // below: patient, dosed date, take-on date, dose number, drug type, dose type,
                // amount, user, workstation.
                colPatientDisplayID.VisibleIndex = 0;
                colPatientDisplayID.Width = 100;

                colDosedDate.VisibleIndex = 1;
                colDosedDate.Width = 70;

                colTakeOnDate.VisibleIndex = 2;
                colTakeOnDate.Width = 70;

                colRecordIndex.VisibleIndex = 3;
                colRecordIndex.Width = 50;

                colDrugTypeDesc.VisibleIndex = 4;
                colDrugTypeDesc.Width = 80;

                colDoseTypeDesc.VisibleIndex = 5;
                colDoseTypeDesc.Width = 80;

                colDoseAmt.VisibleIndex = 6;
                colDoseAmt.Width = 60;

                colUserDisplayID.VisibleIndex = 7;
                colUserDisplayID.Width = 100;

                colWorkstationDesc.VisibleIndex = 8;
                colWorkstationDesc.Width = 100;

                // The Takeout column gets a width but no VisibleIndex, so its position comes from
                // the grid's own placement, not from the sequence above.
                colTakeoutStatus.Width = 80;

                // Add the columns into the grid
                this.grdDosingLog.Columns.Add(colWorkstationDesc);
                this.grdDosingLog.Columns.Add(colUserDisplayID);
                this.grdDosingLog.Columns.Add(colUserID);
                this.grdDosingLog.Columns.Add(colPatientDisplayID);
                this.grdDosingLog.Columns.Add(colDoseAmt);
                this.grdDosingLog.Columns.Add(colDrugTypeID);
                this.grdDosingLog.Columns.Add(colDrugTypeDesc);
                this.grdDosingLog.Columns.Add(colDoseTypeID);
                this.grdDosingLog.Columns.Add(colDoseTypeDesc);
                this.grdDosingLog.Columns.Add(colDosedDate);
                this.grdDosingLog.Columns.Add(colTakeOnDate);
                this.grdDosingLog.Columns.Add(colTakeoutStatus);
                this.grdDosingLog.Columns.Add(colInventory);
                this.grdDosingLog.Columns.Add(colRecordID);
                this.grdDosingLog.Columns.Add(colPatientID);
                this.grdDosingLog.Columns.Add(colRecordIndex);

            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        
        /// <summary>
        /// Builds the log folder path from the directory of the executing assembly plus a
        /// DailyDosingLogs subfolder. It then opens a DailyDosingLog for the calendar's date
        /// converted with Convert.ToDateTime. Because the log object is disposed when the using
        /// block ends, _logEntries keeps only the list it returned from LogEntries.
        /// </summary>
        private void RetrieveData()
        {
            string METHOD_NAME = "RetrieveData";
            try
            {
                var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                path = path + @"\DailyDosingLogs";

                // The log object's lifetime ends with this block, so nothing after RetrieveData
                // can use it; later detail lookups use only _logEntries.
                using ( DailyDosingLog dailyLog = new DailyDosingLog(path, Convert.ToDateTime(this.dteLogDate.BindableValue)))
                {
                    this._logEntries = dailyLog.LogEntries;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException se)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Reloads the whole form for the new date unless a load is already running. Errors are
        /// shown instead of rethrown because this is an event handler.
        /// </summary>
        private void dteLogDate_BindableValueChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "dteLogDate_BindableValueChanged";
            try
            {
                if (isLoading == false)
                    this.InitForm();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, se));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion

        private void dteLogDate_Click(object sender, EventArgs e)
        {

        }

        #region [ Auto Generated Code ]

        /// <summary>
        /// Disposes the designer container's components when called with disposing true, then lets
        /// Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the grid, close button, label and calendar. The grid is made read-only with
        /// single-row selection. The close button's click is wired to btnClose_Click, the
        /// calendar's value change to dteLogDate_BindableValueChanged, and the form's Load to
        /// DailyDosingLogPopup_Load. The calendar allows a null value, and the form opens centred
        /// on its parent as a fixed tool window.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdDosingLog = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.lblLogDate = new Tortara.Framework.Controls.NLabel();
            this.dteLogDate = new Tortara.Framework.Controls.NJanusCalendar();
            ((System.ComponentModel.ISupportInitialize)(this.grdDosingLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // grdDosingLog
            // 
            this.grdDosingLog.AllowCellNavigation = false;
            this.grdDosingLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDosingLog.DataRowTemplate = this.dataRowTemplate1;
            this.grdDosingLog.FixedColumnSplitter.Visible = false;
            this.grdDosingLog.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdDosingLog.Location = new System.Drawing.Point(12, 33);
            this.grdDosingLog.Name = "grdDosingLog";
            this.grdDosingLog.ReadOnly = true;
            this.grdDosingLog.RowSelectorPane.Visible = false;
            this.grdDosingLog.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDosingLog.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDosingLog.Size = new System.Drawing.Size(829, 324);
            this.grdDosingLog.TabIndex = 0;
            this.grdDosingLog.UIStyle = Xceed.UI.UIStyle.WindowsXP;
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(766, 363);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblLogDate
            // 
            this.lblLogDate.AssociatedLabel = null;
            this.lblLogDate.AutoSize = true;
            this.lblLogDate.IsDataLabel = false;
            this.lblLogDate.Location = new System.Drawing.Point(12, 9);
            this.lblLogDate.Name = "lblLogDate";
            this.lblLogDate.Required = false;
            this.lblLogDate.Size = new System.Drawing.Size(54, 13);
            this.lblLogDate.TabIndex = 2;
            this.lblLogDate.Text = "Log Date:";
            // 
            // dteLogDate
            // 
            this.dteLogDate.AssociatedLabel = null;
            this.dteLogDate.BindableValue = new System.DateTime(2017, 10, 16, 0, 0, 0, 0);
            this.dteLogDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteLogDate.DropDownCalendar.Name = "";
            this.dteLogDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteLogDate.DropDownCalendar.TabIndex = 0;
            this.dteLogDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dteLogDate.IsDirty = false;
            this.dteLogDate.Location = new System.Drawing.Point(72, 7);
            this.dteLogDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteLogDate.Name = "dteLogDate";
            this.dteLogDate.Nullable = true;
            this.dteLogDate.Required = false;
            this.dteLogDate.Size = new System.Drawing.Size(84, 20);
            this.dteLogDate.TabIndex = 3;
            this.dteLogDate.BindableValueChanged += new System.EventHandler(this.dteLogDate_BindableValueChanged);
            this.dteLogDate.Click += new System.EventHandler(this.dteLogDate_Click);
            // 
            // DailyDosingLogPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(853, 398);
            this.Controls.Add((System.Windows.Forms.Control)this.dteLogDate);
            this.Controls.Add(this.lblLogDate);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grdDosingLog);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = CLASS_NAME;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Daily Workstation Dosing Log";
            this.Load += new System.EventHandler(this.DailyDosingLogPopup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdDosingLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

       
    }
}
