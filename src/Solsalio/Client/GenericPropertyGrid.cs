/*
 * Shows the records of one generic root type in a read-only grid, with the selected record's
 * property tree in a panel below it, for viewing, adding, editing and deleting. Display loads the
 * root type, fetches rows through the type's display procedure, sizes the grid columns and binds a
 * CurrencyManager whose position changes set RootId. Each RootId assignment swaps in a cached or
 * newly fetched property panel. Each CurrentMode assignment switches that panel between View and
 * Edit, locks patient-aware screens during edits and recomputes the buttons. New sets RootId to 0
 * before entering new mode, and a successful Save, a Delete or a Cancel reloads the grid and
 * returns to none mode; RefreshScreen drops the cached trees and panels when the patient changes.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.DockableWindow;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Shared;
using Xceed.Grid;
using Solsalio.Controls;
using MF = Solsalio.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.GenericScreens;
using Tortara.Framework.Common;
using System.Threading.Tasks;

namespace Solsalio.Client
{
	/// <summary>
	/// Display loads rootType, gridData and cm. The button handlers, the OnResize layout and
	/// RefreshScreen all dereference those fields, so Display has to run first.
	/// </summary>
	public class GenericPropertyGrid : MF.MethCenteredSDIChildDoc, MF.ISolsalioForm
	{
        /// <summary>
        /// Each catch block uses this string as the class part of the error call stack it pushes or
        /// wraps.
        /// </summary>
        private string CLASS_NAME = "GenericPropertyGrid";
        #region constants
        //constants that affect layout
        int paddingButtonSize = 87;

        /// <summary>
        /// The grid's modes correspond to the panel's modes. Both newMode and editMode put the
        /// panel into its editMode.
        /// </summary>
        protected enum Modes
        {
            /// <summary>
            /// Browsing: the grid is enabled, the panel is in View, and the cancel button reads
            /// Close.
            /// </summary>
            noneMode,
            /// <summary>
            /// Adding: RootId is 0 and the panel holds an empty tree.
            /// </summary>
            newMode,
            /// <summary>
            /// Editing the record that was selected when Edit was pressed.
            /// </summary>
            editMode
        }
        #endregion

        #region fields

        //General
        private int rootTypeId;
        /// <summary>
        /// Backing field of RootId. -1 means no row is selected, 0 means a new record, and any
        /// other value is the id read from column 0 of the current grid row.
        /// </summary>
        private int rootId;
        /// <summary>
        /// Null until InitForm loads it. RetrieveGridData, OnRootIdSet, OnCurrentModeSet and
        /// OnResize all read it.
        /// </summary>
        private GenericRootType rootType;
        /// <summary>
        /// Trees fetched per root id, keyed by the boxed int id; id 0 is never stored. Only
        /// RefreshScreen clears it, so an existing record's tree is fetched once per patient
        /// refresh.
        /// </summary>
        private Hashtable propertyTrees;
        /// <summary>
        /// Panels keyed like propertyTrees and added in the same branch, so both caches hold the
        /// same ids. OnRootIdSet relies on this when it finds an id in propertyTrees and then reads
        /// the panel from here.
        /// </summary>
        private Hashtable generalPanels;
        /// <summary>
        /// The panel currently inside grpGeneralProperties. It is null before the first RootId
        /// assignment and after RootId -1.
        /// </summary>
        private GenericPropertyPanel currentGeneralPanel;
        private int gridColumnCount;
        /// <summary>
        /// One entry per column of table 0, in the same order. InitGrid copies each entry to the
        /// grid column with the same index.
        /// </summary>
        private ColumnInfo[] columnInfo;
        private GenericPropertyGrid.Modes currentMode;
        /// <summary>
        /// Result of the display procedure. Only table 0 is used, and its column 0 must hold the
        /// int record id, because every read of the current row casts that cell to int.
        /// </summary>
        private DataSet gridData;
        /// <summary>
        /// Position manager for table 0. BindGrid replaces it on each call, because BindingContext
        /// gives a separate manager for each new table object.
        /// </summary>
        private System.Windows.Forms.CurrencyManager cm;
        /// <summary>
        /// Created in the constructor and added to the application's filter list there; Dispose
        /// removes it.
        /// </summary>
        private Solsalio.Controls.ScrollMessageFilter messageFilter;
        // min value of the grid's height
        private System.Drawing.Size grdDetails_minSize;
        private System.ComponentModel.IContainer components;
        private Tortara.Framework.Controls.NPanel pnlNewEditDelete;
        private Tortara.Framework.Controls.NPanel pnlEnterCancel;
        private Tortara.Framework.Controls.NPanel pnlGrid;
        private Tortara.Framework.Controls.NPanel pnlTop;
        private Tortara.Framework.Controls.NNicePanel pnlDetails;
        private Tortara.Framework.Controls.NButton btnDelete;
        private Tortara.Framework.Controls.NButton btnEdit;
        private Tortara.Framework.Controls.NButton btnNew;
        private Tortara.Framework.Controls.NButton btnPrint;
        private Tortara.Framework.Controls.NButton btnCancel;
        private Tortara.Framework.Controls.NButton btnSave;
        private Tortara.Framework.Controls.NLabel lblRequired;
        /// <summary>
        /// InitializeComponent makes it read-only with single-row selection. InitForm and OnResize
        /// set its Height in code, and InitGrid builds its columns from the data.
        /// </summary>
        private Tortara.Framework.Controls.NGrid grdDetails;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        /// <summary>
        /// Holds at most one property panel. OnRootIdSet clears it before adding the panel for the
        /// new id.
        /// </summary>
        private GroupBox grpGeneralProperties;

        /// <summary>
        /// The selected record id, which decides which property panel is shown.
        /// </summary>
        private int RootId
        {
            get
            {
                return rootId;
            }
            set
            {
                // Every assignment, including the same value, swaps the properties panel through
                // OnRootIdSet.
                rootId = value;
                OnRootIdSet();
            }
        }
        /// <summary>
        /// The handlers set this property. InitForm and OnRootIdSet write the field directly to
        /// avoid its side effects.
        /// </summary>
        private GenericPropertyGrid.Modes CurrentMode
        {
            get
            {
                return currentMode;
            }

            set
            {
                // Every assignment updates the panel mode, the lock and the button states through
                // OnCurrentModeSet.
                currentMode = value;
                OnCurrentModeSet();
            }
        }
        #endregion

        #region event handlers

        /// <summary>
        /// Brings the panel, the form lock and the buttons in line with the new mode. Errors are
        /// shown to the user instead of rethrown, as in every event-driven method here.
        /// </summary>
        private void OnCurrentModeSet()
        {
            string methodName = "OnCurrentModeSet";
            try
            {
                // With no panel (before the first row is selected, or after RootId -1), neither
                // the panel mode nor IsLocked changes; only the buttons are updated.
                if (currentGeneralPanel != null)
                {
                    if (currentMode == GenericPropertyGrid.Modes.noneMode)
                    {
                        currentGeneralPanel.CurrentMode = GenericPropertyPanel.Modes.View;
                        // Returning to none mode always releases the lock, so RefreshScreen can
                        // reload again.
                        this.IsLocked = false;
                    }
                    else
                    {
                        currentGeneralPanel.CurrentMode = GenericPropertyPanel.Modes.Edit;
                        // Patient-aware screens are locked while a record is being added or
                        // edited. RefreshScreen skips a locked form, so a patient change cannot
                        // reload the grid under unsaved edits.
                        if (rootType.IsPatientAware)
                        {
                            this.IsLocked = true;
                        }
                        else
                        {
                            this.IsLocked = false;
                        }
                    }
                    // This is skipped in new mode because btnNew_Click has just set RootId to 0
                    // for an empty tree.
                    if (currentMode != GenericPropertyGrid.Modes.newMode)
                    {
                        // Assigning RootId runs OnRootIdSet, which reads currentMode (already set
                        // above), so the reselected panel gets the same View or Edit mode. With an
                        // empty table, cm.Current is never read.
                        if (gridData.Tables[0].Rows.Count > 0)
                        {
                            // Outside new mode, RootId is reapplied from the current grid row so
                            // the panel matches the selected record. In new mode RootId must stay
                            // 0 so that Save inserts.
                            RootId = (int)((DataRowView)this.cm.Current)[0];
                        }
                    }
                }
                // Runs whether or not a panel exists, so the button states always follow
                // currentMode.
                SetFormState();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, methodName);
                // A framework exception keeps its own message and gains this method on its call
                // stack. Any other exception is wrapped with an empty message.
                Error.Show(e);
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, e));
            }
            catch (System.Exception e)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, e));
            }

        }

        #endregion

        #region constructors

        /// <summary>
        /// The caches must exist before InitializeComponent runs and before any RootId assignment.
        /// </summary>
        public GenericPropertyGrid()
        {
            this.propertyTrees = new Hashtable();
            this.generalPanels = new Hashtable();
            this.messageFilter = new Solsalio.Controls.ScrollMessageFilter();
            InitializeComponent();
            // The scroll message filter is registered for the whole application, not just this
            // form.
            Application.AddMessageFilter(this.messageFilter);
        }
        #endregion

        #region Interface implementations

        /// <summary>
        /// Override of the BaseForm.Display to perform initialization and show
        /// </summary>
        /// <param name="arguments">dataobject, first being the rootType RootId</param>
        public override void Display(params object[] arguments)
        {
            // Entry point for callers that pass boxed objects. The string overload below repeats
            // the same steps.
            string methodName = "Display";
            try
            {
                // arguments[0] must be a boxed int root type id. Any other type makes the cast
                // throw, which is rethrown wrapped.
                this.rootTypeId = (int)arguments[0];
                // InitForm must come first, because RetrieveGridData reads rootType.IsPatientAware
                // and rootType.DisplayProc, which InitForm loads.
                InitForm();
                // Data must be retrieved before InitGrid, which sizes its columns from the
                // returned table.
                RetrieveGridData();
                InitGrid();
                // Runs after InitGrid so that the data rows it subscribes to already exist.
                CaptureGridEvents();
                base.Show();
                // The button state is computed after Show, once gridData and rootType exist.
                SetFormState();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException e)
            {
                // Errors during display go back to the caller. A framework exception gets this
                // frame pushed and is rethrown; other exceptions are wrapped.
                e.CallStack.Push(CLASS_NAME, methodName);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, e);
            }
            catch (System.Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, e);
            }

        }

        /// <summary>
        /// Uses the same start-up order as the object overload. A change to one sequence must also
        /// be made in the other.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string methodName = "Display";
            try
            {
                // The string overload accepts the id as text and parses it with Convert.ToInt32.
                this.rootTypeId = Convert.ToInt32(arguments[0]);
                InitForm();
                RetrieveGridData();
                InitGrid();
                CaptureGridEvents();
                base.Show();
                SetFormState();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, methodName);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, e);
            }
            catch (System.Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, e);
            }
        }
        #endregion

        #region grid building methods
        /// <summary>
        /// Sizes, labels and shows the grid columns from table 0, binds the grid and the
        /// CurrencyManager, and selects the first row's record. Only the Display overloads call it.
        /// </summary>
        private void InitGrid()
        {
            string methodName = "InitGrid";

            try
            {
                // The column count comes from the data, so the grid shape follows whatever the
                // display procedure returns.
                gridColumnCount = gridData.Tables[0].Columns.Count;
                columnInfo = new ColumnInfo[gridColumnCount];

                //intial display widths
                Graphics g = this.CreateGraphics();
                for (int colidx = 0; colidx < gridColumnCount; colidx++)
                {
                    // The header text is measured with the grid font so that the widths match what
                    // the grid draws.
                    SizeF drawLength = g.MeasureString(gridData.Tables[0].Columns[colidx].ColumnName, grdDetails.Font);
                    // The starting width is the header text width plus 6. It is then widened to
                    // the widest cell text, so a 40-pixel header with a 90-pixel value gives a
                    // 90-pixel column.
                    columnInfo[colidx].columnDisplayWidth = Convert.ToInt32(drawLength.Width + 6);

                    foreach (System.Data.DataRow row in gridData.Tables[0].Rows)
                    {
                        drawLength = g.MeasureString(row[colidx].ToString(), grdDetails.Font);
                        // Only the header width gets the 6 extra pixels. A 40-pixel header starts
                        // the column at 46, a 45-pixel cell leaves it at 46, and a 90-pixel cell
                        // sets it to exactly 90 with no padding. Every row of every column is
                        // measured, so the work grows with rows times columns.
                        if (Convert.ToInt32(drawLength.Width) > columnInfo[colidx].columnDisplayWidth)
                        {
                            // Convert.ToInt32 on a float rounds to the nearest integer, with
                            // halves going to even, so 44.5 becomes 44 and 45.5 becomes 46.
                            columnInfo[colidx].columnDisplayWidth = Convert.ToInt32(drawLength.Width);
                        }
                    }
                }
                //first column not visible
                columnInfo[0].columnDisplayIndex = 0;
                // Column 0 is the record id read by every RootId assignment. It stays in the table
                // but is hidden, so its label and zero percent width are never shown.
                columnInfo[0].columnDisplayWidthPercent = 0;
                columnInfo[0].columnLabel = "ID";
                columnInfo[0].columnVisible = false;
                // The visible columns keep the data order and use the data column names as their
                // titles.
                for (int colidx = 1; colidx < gridColumnCount; colidx++)
                {
                    columnInfo[colidx].columnDisplayIndex = colidx;
                    columnInfo[colidx].columnLabel = gridData.Tables[0].Columns[colidx].ColumnName;
                    columnInfo[colidx].columnVisible = true;
                }
                
                // Row changes in the grid reach this form only through this CurrencyManager's
                // PositionChanged, which keeps RootId in step with the selection.
                this.cm = (CurrencyManager)this.BindingContext[gridData.Tables[0]];
                // InitGrid runs once per Display, so this attaches the handler to the first
                // table's manager. BindGrid attaches it to later managers.
                cm.PositionChanged += new System.EventHandler(cm_PositionChanged);
                grdDetails.DataSource = this.gridData.Tables[0];
                // The table is assigned to the grid twice in a row.
                grdDetails.DataSource = this.gridData.Tables[0];
                grdDetails.EndInit();
                grdDetails.BeginInit();
                // Column settings are applied together and take effect at the EndInit that follows
                // the loop.
                for (int colidx = 0; colidx < gridColumnCount; colidx++)
                {
                    // Assumes the grid created its columns from the table in the same order, so
                    // grid column i matches data column i and columnInfo[i].
                    grdDetails.Columns[colidx].Visible = columnInfo[colidx].columnVisible;
                    grdDetails.Columns[colidx].Title = columnInfo[colidx].columnLabel;
                    grdDetails.Columns[colidx].VisibleIndex = columnInfo[colidx].columnDisplayIndex;
                    grdDetails.Columns[colidx].Width = columnInfo[colidx].columnDisplayWidth;
                    // Decimal columns are shown with the "c" currency format of the current
                    // culture.
                    if(this.gridData.Tables[0].Columns[colidx].DataType.Equals(typeof(decimal))) 
                    {
                        grdDetails.Columns[colidx].FormatSpecifier = "c";
                    }

                }
                grdDetails.EndInit();
                grdDetails.Refresh();

                // With no rows, RootId is left unset here and the panel stays empty.
                if (gridData.Tables[0].Rows.Count > 0)
                {
                    // The first row is current after binding, so its id loads the first panel, and
                    // the grid and panel are in step before Show.
                    RootId = (int)((DataRowView)this.cm.Current)[0];
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, methodName);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, e);
            }
            catch (System.Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, e);
            }
        }
        /// <summary>
        /// Rebinds the grid to the freshly fetched table and moves the PositionChanged hook to the
        /// new table's CurrencyManager. Only ReloadGrid calls it, after RetrieveGridData.
        /// </summary>
        private void BindGrid()
        {
            string methodName = "BindGrid";

            try
            {
                grdDetails.DataSource = this.gridData.Tables[0];
                // Double-clicking a row or cell enters edit mode through btnEdit_Click.
                CaptureGridEvents();
                grdDetails.EndInit();
                // BindingContext returns one manager per data source object. Because
                // RetrieveGridData built a new DataSet, this manager is not the one ReloadGrid
                // read the position from.
                cm = (CurrencyManager)this.BindingContext[gridData.Tables[0]];
                cm.PositionChanged += new System.EventHandler(cm_PositionChanged);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, methodName);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, e);
            }
            catch (System.Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, e);
            }
        }

        /// <summary>
        /// Refetches the rows after a save, delete, cancel or patient refresh, rebinds the grid,
        /// restores the row position and reloads the panel for the current row.
        /// </summary>
        private void ReloadGrid()
        {
            string methodName = "ReloadGrid";

            try
            {
                // The position is taken before the data set is replaced so the same row index can
                // be reselected after the rebind.
                int pos = cm.Position;
                RetrieveGridData();
                grdDetails.DataSource = this.gridData.Tables[0];
                // BindGrid takes a new CurrencyManager for the new table and hooks PositionChanged
                // on it. The old manager belonged to the replaced table.
                BindGrid();
                CaptureGridEvents();
                // The new manager clamps the old index to the new row count. Position 4 with 3
                // rows left after a delete becomes 2, and with no rows the position stays -1.
                cm.Position = pos;
                // The grid's highlighted row is reset to match the manager's current row.
                this.grdDetails.SelectedRows.Clear();
                if (this.grdDetails.CurrentRow != null)
                {
                    this.grdDetails.SelectedRows.Add(this.grdDetails.CurrentRow);
                }
                // An empty grid sets RootId to 0, which loads the empty property tree for this
                // root type.
                if (gridData.Tables[0].Rows.Count > 0)
                {
                    // RootId is assigned even when the position did not change. The setter always
                    // runs OnRootIdSet, which puts the right panel back after the caches may have
                    // been cleared.
                    RootId = (int)((DataRowView)this.cm.Current)[0];
                }
                else
                {
                    RootId = 0;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, methodName);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, e);
            }
            catch (System.Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, e);
            }
        }
        /// <summary>
        /// hooks the double click of the grid's rows and cells to editing
        /// </summary>
        protected void CaptureGridEvents()
        {
            string methodName = "CaptureGridEvents()";

            try
            {
                //data rows
                foreach (Xceed.Grid.DataRow dataRow in this.grdDetails.DataRows)
                {
                    dataRow.DoubleClick += new System.EventHandler(this.btnEdit_Click);
                }

                //cells
                foreach (DataCell cell in this.grdDetails.DataRowTemplate.Cells)
                {
                    // Cells of the row template are wired as well as the existing rows.
                    cell.DoubleClick += new System.EventHandler(this.btnEdit_Click);
                }

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, methodName);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, e);
            }
            catch (System.Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, e);
            }
        }


        /// <summary>
        /// Keeps RootId in step with the manager of the current table. It fires on a user selection
        /// and when ReloadGrid sets Position to a different index.
        /// </summary>
        private void cm_PositionChanged(object sender, System.EventArgs e)
        {
            string methodName = "cm_PositionChanged";
            try
            {
                // A position of -1 means the bound table has no current row. RootId -1 then clears
                // the properties panel.
                if (this.cm.Position >= 0)
                    RootId = (int)((DataRowView)this.cm.Current)[0];
                else
                    RootId = -1;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exp)
            {
                exp.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(exp);
            }
            catch (Microsoft.Data.SqlClient.SqlException exp)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exp));
            }
            catch (System.Exception exp)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exp));
            }
        }

        /// <summary>
        /// Fetches the grid rows through the display procedure named by rootType, replacing
        /// gridData with a new DataSet on each call.
        /// </summary>
        private void RetrieveGridData()
        {
            string methodName = "RetrieveData";
            try
            {
                if (rootType.IsPatientAware)
                {
                    // Patient-aware types pass the current patient id as the single argument of
                    // the display procedure. Other types pass no arguments.
                    gridData = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(rootType.DisplayProc, false, new object[] { MainSDIForm.CurrentPatientID })).Result;                   
                }
                else
                {
                    // Task.Run with .Result blocks the UI thread. A failure surfaces as an
                    // AggregateException, so it reaches the general catch and is wrapped there
                    // instead of reaching the framework-exception catch.
                    gridData = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(rootType.DisplayProc, false)).Result;                    
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, methodName);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, e);
            }
            catch (System.Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, e);
            }


        }
        #endregion
        #region helper methods

        /// <summary>
        /// Loads the root type for rootTypeId and makes the first split of the form height between
        /// the grid and the details panel. It must run before RetrieveGridData and InitGrid.
        /// </summary>
        protected void InitForm()
        {
            string methodName = "InitForm";
            try
            {
                // The service call runs on the thread pool, and .Result blocks the UI thread until
                // it finishes. This keeps the awaited call off the form's synchronization context.
                rootType = Task.Run(() => GenericPropertyServiceWrapper.GetRootType(rootTypeId)).Result;
                // SetFormState checks the base form's flag together with the current patient id.
                this.IsPatientAware = rootType.IsPatientAware;
                SizeF drawLength = this.CreateGraphics().MeasureString("test string", grdDetails.Font);
                // The minimum grid height is ten text lines of the grid font. For example, a
                // 13.6-pixel line gives 136 pixels.
                drawLength.Height = drawLength.Height * 10;
                // 10 lines minimum
                grdDetails_minSize = new System.Drawing.Size(0,int.Parse(Math.Ceiling(drawLength.Height).ToString()));
                // The details panel gets its configured size only if the grid still exceeds its
                // minimum. With Height 600, DetailsSize 300 and padding 87, the grid gets 213.
                // Otherwise the grid is held at its minimum and the details panel takes the rest.
                if (this.Height - (rootType.DetailsSize + paddingButtonSize) > grdDetails_minSize.Height)
                {
                    pnlDetails.Height = rootType.DetailsSize;
                    grdDetails.Height = this.Height - (rootType.DetailsSize + paddingButtonSize);
                }
                else
                {
                    grdDetails.Height = grdDetails_minSize.Height;
                    pnlDetails.Height = this.Height - (grdDetails_minSize.Height + paddingButtonSize);
                }
                // The field is set directly because no panel or grid data exists yet for
                // OnCurrentModeSet to act on.
                currentMode = GenericPropertyGrid.Modes.noneMode;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, methodName);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, e);
            }
            catch (System.Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, e);
            }

        }

        /// <summary>
        /// overridden to prevent details from becoming too small on a resize - from find enc form
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            string methodName = "OnResize()";
            try
            {
                // rootType is null until Display runs, and the form can be resized before that.
                if (rootType != null)
                {
                    if (this.Height - (rootType.DetailsSize + paddingButtonSize) > grdDetails_minSize.Height)
                    {
                        pnlDetails.Height = rootType.DetailsSize;
                        grdDetails.Height = this.Height - (rootType.DetailsSize + paddingButtonSize);
                    }
                    else
                    {
                        grdDetails.Height = grdDetails_minSize.Height;
                        pnlDetails.Height = this.Height - (grdDetails_minSize.Height + paddingButtonSize);
                    }
                }
                // Errors here are shown to the user rather than thrown.
                base.OnResize(e);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exp)
            {
                exp.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(exp);
            }
            catch (Microsoft.Data.SqlClient.SqlException exp)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exp));
            }
            catch (System.Exception exp)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exp));
            }
        }

        private void SetSecurity()
        {
        }

        /// <summary>
        /// Sets grid and button enablement from currentMode, the patient state and the user's
        /// permissions. It is called after every mode change, after Display and after a patient
        /// refresh.
        /// </summary>
        private void SetFormState()
        {
            string methodName = "SetFormState";
            try
            {
                switch (currentMode)
                {
                    case GenericPropertyGrid.Modes.noneMode:
                        this.grdDetails.Enabled = true;
                        // A patient-aware screen with no current patient (id 0) allows no actions
                        // other than Close.
                        if (this.IsPatientAware && MainSDIForm.CurrentPatientID == 0)
                        {
                            btnNew.Enabled = false;
                            btnEdit.Enabled = false;
                            btnDelete.Enabled = false;
                            btnSave.Enabled = false;
                        }
                        else
                        {
                            // Each permission is checked for the form's SecurityObjectID, with the
                            // same first argument 1 in all four checks.
                            btnNew.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(1, this.SecurityObjectID);
                            btnEdit.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(1, this.SecurityObjectID);
                            btnDelete.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission(1, this.SecurityObjectID);
                            btnSave.Enabled = false;
                        }
                        // With no rows there is nothing to edit or delete, whatever the
                        // permissions.
                        if ((gridData == null) || (gridData.Tables[0].Rows.Count == 0))
                        {
                            btnEdit.Enabled = false;
                            btnDelete.Enabled = false;
                        }
                        // Only the caption changes. btnCancel_Click chooses between closing and
                        // cancelling by CurrentMode, not by this text.
                        btnCancel.Text = "Close";
                        btnCancel.Enabled = true;
                        // Save is only ever enabled in new or edit mode.
                        btnSave.Enabled = false;
                        break;
                    case GenericPropertyGrid.Modes.newMode:
                    case GenericPropertyGrid.Modes.editMode:
                        // Disabling the grid also blocks row changes, so cm.Position and RootId
                        // stay fixed during the edit.
                        this.grdDetails.Enabled = false;
                        // Both branches disable New, Edit and Delete. They differ only in Save,
                        // which stays off when there is no patient.
                        if (this.IsPatientAware && MainSDIForm.CurrentPatientID == 0)
                        {
                            btnNew.Enabled = false;
                            btnEdit.Enabled = false;
                            btnDelete.Enabled = false;
                            btnSave.Enabled = false;
                        }
                        else
                        {
                            btnNew.Enabled = false;
                            btnEdit.Enabled = false;
                            btnDelete.Enabled = false;
                            // In new or edit mode the grid is disabled so the selection, and with
                            // it RootId, cannot change under the edit.
                            btnSave.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission(1, this.SecurityObjectID);
                        }
                        // Cancel stays enabled in every mode, so an add or edit can always be
                        // left.
                        btnCancel.Text = "Cancel";
                        btnCancel.Enabled = true;
                        break;
                }
                // The required marker is hidden on every state change. btnSave_Click shows it
                // after a failed save, and because that leaves the mode unchanged, it stays
                // visible until the next mode change.
                lblRequired.Visible = false;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, methodName);
                throw e;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, e);
            }
            catch (System.Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, e);
            }
        }

        /// <summary>
        /// Swaps the property panel for the current RootId. It clears the group box for -1, builds
        /// a fresh panel for 0, fetches and caches a panel for an id seen for the first time, or
        /// reuses the cached one. Errors are shown, not thrown.
        /// </summary>
        private void OnRootIdSet()
        {
            string methodName = "OnRootIdSet";
            try
            {
                // A negative id means no row is selected. The panel is removed and the mode field
                // is reset without running OnCurrentModeSet.
                if (RootId < 0)
                {
                    grpGeneralProperties.Controls.Clear(); 
                    currentGeneralPanel = null;
                    // The field is set directly because the property setter would call
                    // OnCurrentModeSet, which reads the current row and sets RootId again.
                    currentMode = Modes.noneMode;
                    return;
                }
                // Id 0 means a new record. It is never cached, so each New gets a fresh empty tree
                // and panel. Other ids are fetched once and then reused.
                if ((RootId == 0) || !propertyTrees.Contains(RootId))
                {
                    grpGeneralProperties.Controls.Clear();
                    GenericPropertyTree newPropertyTree;
                    if (RootId == 0)
                    {
                        // The empty tree depends only on the root type.
                        newPropertyTree = Task.Run(() => GenericPropertyServiceWrapper.GetEmptyPropertyTree(rootTypeId)).Result;
                    }
                    else
                    {
                        newPropertyTree = Task.Run(() => GenericPropertyServiceWrapper.GetPropertyTree(rootId, rootTypeId)).Result; 
                        // Hashtable.Add throws on a duplicate key. The Contains test above keeps
                        // that from happening for propertyTrees.
                        propertyTrees.Add(RootId, newPropertyTree);
                    }
                    GenericPropertyPanel aPanel = new GenericPropertyPanel(this.MainSDIForm);
                    aPanel.PropertyTree = newPropertyTree;
                    aPanel.AutoSize = true;
                    aPanel.Dock = System.Windows.Forms.DockStyle.Fill; 
                    this.grpGeneralProperties.Controls.Add(aPanel);
                    // The panel gets the same id as the form. For a new record that is 0, which
                    // btnSave_Click reads before saving.
                    aPanel.RootId = rootId;
                    // Selects the root type's root property in the new panel.
                    aPanel.SelectedPropertyId = rootType.RootPropertyId;
                    currentGeneralPanel = aPanel;
                    if (RootId != 0)
                    {
                        // Only nonzero ids go into generalPanels, matching the rule for
                        // propertyTrees.
                        generalPanels.Add(RootId, aPanel);
                    }
                }
                else
                {
                    grpGeneralProperties.Controls.Clear();
                    // The cached panel for this id is reused, together with whatever state it
                    // holds, until RefreshScreen clears the caches.
                    grpGeneralProperties.Controls.Add((GenericPropertyPanel)generalPanels[rootId]);
                    currentGeneralPanel = (GenericPropertyPanel)generalPanels[rootId];
                }
                // Applied after the swap so that a reused or new panel takes the form's current
                // mode. btnNew_Click sets RootId while currentMode is still none, so the empty
                // panel starts in View until the mode change that follows.
                if (currentMode == GenericPropertyGrid.Modes.noneMode)
                {
                    currentGeneralPanel.CurrentMode = Solsalio.Controls.GenericPropertyPanel.Modes.View;
                }
                else
                {
                    currentGeneralPanel.CurrentMode = Solsalio.Controls.GenericPropertyPanel.Modes.Edit;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exp)
            {
                exp.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(exp);
            }
            catch (Microsoft.Data.SqlClient.SqlException exp)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exp));
            }
            catch (System.Exception exp)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exp));
            }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// In none mode it closes the screen. In new or edit mode it cancels the panel, reloads the
        /// grid and returns to none mode.
        /// </summary>
        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            string methodName = "btnCancel_Click";

            try
            {
                bool parentProvided = false;
                // In none mode the button reads "Close" and closes the screen. parentProvided
                // stops the grid from reloading after this form has closed.
                if (this.CurrentMode == GenericPropertyGrid.Modes.noneMode)
                {
                    //double opened - so close
                    if (this.ParentForm.GetType() == typeof(Tortara.Framework.Forms.PopupDialog))
                    {
                        //close this form
                        this.ParentForm.Close();
                    }
                    else
                    {
                        //single opened - close
                        parentProvided = true;
                        // The Tag is passed to Close and must be set by whoever opened the form.
                        this.Close(this.Tag.ToString());

                    }
                }
                // Cancel is called on the current panel in every mode, including after a close.
                if (currentGeneralPanel != null)
                {
                    currentGeneralPanel.Cancel();
                }
                //If Cancelling out of NEW mode, remove new property tree and general panels
                //Prevents duplicates, from hash table not clearing if NEW is clicked twice in a row without saving
                if (CurrentMode == GenericPropertyGrid.Modes.newMode)
                {
                    propertyTrees.Remove(RootId);
                    generalPanels.Remove(RootId); 
                }
                // If the grid has no rows after an add or edit is cancelled, RootId -1 clears the
                // panel.
                if (CurrentMode != GenericPropertyGrid.Modes.noneMode && this.grdDetails.DataRows != null && this.grdDetails.DataRows.Count == 0)
                {
                    RootId = -1;
                }
                // Only the direct close path skips the reload.
                if (!parentProvided)
                {
                    ReloadGrid();
                }
                // Going back to none mode re-enables the grid and re-reads RootId from the current
                // row.
                CurrentMode = GenericPropertyGrid.Modes.noneMode;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exp)
            {
                exp.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(exp);
            }
            catch (Microsoft.Data.SqlClient.SqlException exp)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exp));
            }
            catch (System.Exception exp)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exp));
            }
        }

        /// <summary>
        /// Asks for confirmation, deletes the selected record for the current user, and adjusts
        /// charges for root types 3 and 10 when the preference is on. It then reloads the grid and
        /// returns to none mode.
        /// </summary>
        protected void btnDelete_Click(object sender, System.EventArgs e)
        {
            string methodName = "";

            try
            {
                // The cursor is restored in finally, even when an error is shown.
                this.Cursor = Cursors.WaitCursor;
                if (MessageBox.Show("Are you sure you want to Delete this record?", "Delete this Record?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The record is deleted first, and only then are charges adjusted when the
                    // AutoRegenCharges preference is on. If the user answers No, nothing is
                    // deleted, but the grid is still reloaded.
                    int result = Task.Run(() => GenericPropertyServiceWrapper.DeleteRoot(RootId, rootTypeId, ((App)MainSDIForm.appObject).UserID)).Result;
                    if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("AutoRegenCharges"))
                    {
                        // The type is taken from the current panel's tree, which is the tree for
                        // the deleted RootId.
                        if (this.currentGeneralPanel.PropertyTree.RootTypeId == 3)//Billing Episode
                        {
                            // Uses this.RootId, which still holds the deleted record's id because
                            // the grid is not reloaded until after this block.
                            result = Task.Run(() => BillingChargesWrapper.DeleteChargesForBillingEpisode(MainSDIForm.Server, this.RootId, ((App)MainSDIForm.appObject).UserID)).Result;
                        }
                        else if (this.currentGeneralPanel.PropertyTree.RootTypeId == 10)//Billable Service Detail
                        {
                            // Node 1 is read as both the previous and the new billing episode, so
                            // charges are regenerated for that one episode. Node 2 supplies the
                            // detail id list as text.
                            int prevBillingEpisodeId = Convert.ToInt32(this.currentGeneralPanel.PropertyTree.Nodes[1].Value);
                            int newBillingEpisodeId = Convert.ToInt32(this.currentGeneralPanel.PropertyTree.Nodes[1].Value);
                            string billableServiceDtlIds = this.currentGeneralPanel.PropertyTree.Nodes[2].Value.ToString();
                            result = Task.Run(() => BillingChargesWrapper.RegenerateChargesForBillingEpisodes(MainSDIForm.Server, prevBillingEpisodeId, newBillingEpisodeId, billableServiceDtlIds, ((App)MainSDIForm.appObject).UserID)).Result;
                        }
                    }
                }
                ReloadGrid();
                // The mode is reset after the reload so that OnCurrentModeSet reads the row from
                // the new data.
                CurrentMode = GenericPropertyGrid.Modes.noneMode;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exp)
            {
                exp.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(exp);
            }
            catch (Microsoft.Data.SqlClient.SqlException exp)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exp));
            }
            catch (System.Exception exp)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exp));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        protected void btnPrint_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Wired to the Edit button and to every double-click on grid rows and template cells.
        /// </summary>
        protected void btnEdit_Click(object sender, System.EventArgs e)
        {
            string methodName = "";

            try
            {
                // Double-clicks arrive even when the button is disabled, so this check applies the
                // button's state to them.
                if (!btnEdit.Enabled)
                    return;
                // OnCurrentModeSet re-reads RootId from the current row, switches the panel to
                // Edit, locks a patient-aware screen and, through SetFormState, disables the grid.
                CurrentMode = GenericPropertyGrid.Modes.editMode;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exp)
            {
                exp.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(exp);
            }
            catch (Microsoft.Data.SqlClient.SqlException exp)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exp));
            }
            catch (System.Exception exp)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exp));
            }
        }


        /// <summary>
        /// RootId 0 loads a fresh empty tree and panel. newMode then switches the panel to Edit and
        /// keeps RootId at 0, because OnCurrentModeSet skips the row lookup in new mode.
        /// </summary>
        protected void btnNew_Click(object sender, System.EventArgs e)
        {
            string methodName = "";

            try
            {
                RootId = 0;
                CurrentMode = GenericPropertyGrid.Modes.newMode;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exp)
            {
                exp.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(exp);
            }
            catch (Microsoft.Data.SqlClient.SqlException exp)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exp));
            }
            catch (System.Exception exp)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exp));
            }
        }

        /// <summary>
        /// Saves the panel. On success it regenerates charges for root types 3 and 10 when the
        /// preference is on, reloads the grid and returns to none mode; on failure the edit stays
        /// open.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            string methodName = "btnSave_Click";

            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Read the panel's RootId before Save. A value of 0 here is the only sign that the
                // record was new, because after Save the panel's RootId is read as the id of the
                // saved record.
                int pgpCurrentRootId = currentGeneralPanel.RootId; //Important to have this in memory before the save
                // A false result leaves the mode, the lock and the disabled grid as they are.
                if (currentGeneralPanel.Save())
                {
                    if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("AutoRegenCharges"))
                    {
                        if (this.currentGeneralPanel.PropertyTree.RootTypeId == 3)//Billing Episode
                        {
                            string regenChargemsg = "";
                            // pgpCurrentRootId was taken before Save, so 0 means this save
                            // inserted the billing episode.
                            if (pgpCurrentRootId == 0)//Adding new billing episode
                            {
                                //Dirty only = false
                                int billingEpisodeId = this.currentGeneralPanel.RootId;
                                int prevBillingEpisodeId = Convert.ToInt32(this.currentGeneralPanel.PropertyTree.Nodes[1].Value);
                                string billableServiceDtlIds = this.currentGeneralPanel.PropertyTree.Nodes[2].Value.ToString();
                                // The add path passes false here, and the edit path below passes
                                // true, matching the Dirty only notes.
                                regenChargemsg = Task.Run(() => BillingChargesWrapper.RegenerateChargesForBillingEpisode(MainSDIForm.Server, billingEpisodeId, false, ((App)MainSDIForm.appObject).UserID)).Result;
                                if (regenChargemsg != "")
                                {
                                    MessageBox.Show("The following Billable Service - Date Ranges may have charges that are no longer up to date: \n\n" + regenChargemsg, "Charge Auto-Regeneration - Charges May Not be Up to Date", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            else//Editing existing billing episode
                            {
                                //Dirty only = true
                                int billingEpisodeId = this.currentGeneralPanel.RootId;
                                int prevBillingEpisodeId = Convert.ToInt32(this.currentGeneralPanel.PropertyTree.Nodes[1].Value);
                                string billableServiceDtlIds = this.currentGeneralPanel.PropertyTree.Nodes[2].Value.ToString();

                                regenChargemsg = Task.Run(() => BillingChargesWrapper.RegenerateChargesForBillingEpisode(MainSDIForm.Server, billingEpisodeId, true, ((App)MainSDIForm.appObject).UserID)).Result;
                                if (regenChargemsg != "")
                                {
                                    MessageBox.Show("The following Billable Service - Date Ranges may have charges that are no longer up to date: \n\n" + regenChargemsg, "Charge Auto-Regeneration - Charges May Not be Up to Date", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                        }
                        // This is a separate if, not an else if. Each tree has one RootTypeId, so
                        // at most one of the two blocks runs.
                        if (this.currentGeneralPanel.PropertyTree.RootTypeId == 10)//Billable Service Detail
                        {
                            if (pgpCurrentRootId == 0)//Adding new billable service detail
                            {
                                // As in btnDelete_Click, node 1 supplies both episode ids on the
                                // add path, so only that episode is regenerated.
                                int prevBillingEpisodeId = Convert.ToInt32(this.currentGeneralPanel.PropertyTree.Nodes[1].Value);
                                int newBillingEpisodeId = Convert.ToInt32(this.currentGeneralPanel.PropertyTree.Nodes[1].Value);
                                string billableServiceDtlIds = this.currentGeneralPanel.PropertyTree.Nodes[2].Value.ToString();
                                int result = Task.Run(() => BillingChargesWrapper.RegenerateChargesForBillingEpisodes(MainSDIForm.Server, prevBillingEpisodeId, newBillingEpisodeId, billableServiceDtlIds, ((App)MainSDIForm.appObject).UserID)).Result;
                            }
                            else//Editing existing billable service detail
                            {
                                // The previous billing episode and detail id come from the tree
                                // cached in propertyTrees under this root id. The new values come
                                // from the panel's current tree.
                                int prevBillingEpisodeId = Convert.ToInt32(((GenericPropertyTree)propertyTrees[this.currentGeneralPanel.PropertyTree.RootId]).Nodes[1].Value);
                                // Node 1 of the panel's tree holds the episode after the edit.
                                int newBillingEpisodeId = Convert.ToInt32(this.currentGeneralPanel.PropertyTree.Nodes[1].Value);

                                int oldBillableServiceDtlId = Convert.ToInt32(((GenericPropertyTree)propertyTrees[this.currentGeneralPanel.PropertyTree.RootId]).Nodes[2].Value);
                                int newBillableServiceDtlId = Convert.ToInt32(this.currentGeneralPanel.PropertyTree.Nodes[2].Value);
                                string billableServiceDtlIdStr;
                                // The id list covers both the old and the new billable service
                                // detail when the detail changed. For example, old 12 and new 15
                                // give "12,15", while an unchanged 15 gives "15".
                                if (newBillableServiceDtlId != oldBillableServiceDtlId)
                                {
                                    billableServiceDtlIdStr = oldBillableServiceDtlId.ToString() + "," + newBillableServiceDtlId.ToString();
                                }
                                else
                                {
                                    billableServiceDtlIdStr = newBillableServiceDtlId.ToString();
                                }
                                int result = Task.Run(() => BillingChargesWrapper.RegenerateChargesForBillingEpisodes(MainSDIForm.Server, prevBillingEpisodeId, newBillingEpisodeId, billableServiceDtlIdStr, ((App)MainSDIForm.appObject).UserID)).Result;

                            }
                        }
                    }
                    // The grid is reloaded before the mode is reset so that a newly inserted
                    // record appears and can become the current row.
                    ReloadGrid();

                    
                    // After the reload, the current row is the one at the index held before it,
                    // and OnCurrentModeSet takes RootId from that row.
                    CurrentMode = GenericPropertyGrid.Modes.noneMode;
                }
                else
                {
                    // Save returned false. The form stays in new or edit mode and the required
                    // marker is shown.
                    this.lblRequired.Visible = true;
                    // The message box title is the root type's name.
                    MessageBox.Show("One or more required fields are missing or invalid.  Update the highlighted fields and try again.", this.rootType.Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exp)
            {
                exp.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(exp);
            }
            catch (Microsoft.Data.SqlClient.SqlException exp)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exp));
            }
            catch (System.Exception exp)
            {
                Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exp));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reloads the grid for a new patient when the base form flags a patient refresh and the
        /// form is not locked by an add or edit. Errors are rethrown to the caller.
        /// </summary>
        public override void RefreshScreen()
        {
            string methodName = "RefreshScreen";
            try
            {
                // A locked form is in new or edit mode on a patient-aware screen. Refreshing it
                // would clear the cached panels holding the edits, so it is left alone.
                if (!this.IsLocked && this.NeedsPatientRefresh)
                {
                    base.RefreshScreen();
                    // The cached panels and trees belong to the previous patient's rows and must
                    // be dropped before the reload reselects a RootId.
                    generalPanels.Clear();
                    propertyTrees.Clear();
                    ReloadGrid();
                    // Recomputes the buttons for the new patient, including the no-patient case
                    // where only Close is enabled.
                    SetFormState();
                }
            }
            catch (TortaraException exception)
            {
                exception.CallStack.Push(CLASS_NAME, methodName);
                throw exception;
            }
            catch (Microsoft.Data.SqlClient.SqlException exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
            catch (System.Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }
        #endregion

        #region Destructor

        /// <summary>
        /// Besides the designer components, releases the application-wide message filter and every
        /// cached panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (this.messageFilter != null)
                {
                    // The constructor added the filter for the whole application. Without this
                    // call it would stay registered after the form is gone.
                    Application.RemoveMessageFilter(this.messageFilter);
                }
                // Cached panels that are not currently shown are not children of the group box, so
                // they are disposed here explicitly.
                if (generalPanels.Count > 0)
                {
                    foreach (DictionaryEntry genPanel in generalPanels)
                    {
                        ((GenericPropertyPanel)genPanel.Value).Dispose();
                    }
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: at design size, from top to bottom, the grid (docked to fill, with a
        /// thin top spacer), the New/Edit/Delete bar, the details panel holding
        /// grpGeneralProperties, and the Save/Cancel bar. Print is hidden, the grid is read-only
        /// with single-row selection and no cell navigation, and the Cancel button starts with the
        /// Close caption.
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
            this.pnlNewEditDelete = new Tortara.Framework.Controls.NPanel();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnNew = new Tortara.Framework.Controls.NButton();
            this.btnPrint = new Tortara.Framework.Controls.NButton();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.grpGeneralProperties = new System.Windows.Forms.GroupBox();
            this.pnlEnterCancel = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.grdDetails = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.pnlMain.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlNewEditDelete);
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.pnlEnterCancel);
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.AssociatedLabel = null;
            this.pnlNewEditDelete.BackColor = System.Drawing.Color.Transparent;
            this.pnlNewEditDelete.CanGrowHorizontally = false;
            this.pnlNewEditDelete.CanGrowVertically = false;
            this.pnlNewEditDelete.Controls.Add(this.btnDelete);
            this.pnlNewEditDelete.Controls.Add(this.btnEdit);
            this.pnlNewEditDelete.Controls.Add(this.btnNew);
            this.pnlNewEditDelete.Controls.Add(this.btnPrint);
            this.pnlNewEditDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNewEditDelete.FixedHeight = 0D;
            this.pnlNewEditDelete.FixedWidth = 0D;
            this.pnlNewEditDelete.HeightFactor = 1D;
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 148);
            this.pnlNewEditDelete.Name = "pnlNewEditDelete";
            this.pnlNewEditDelete.Required = false;
            this.pnlNewEditDelete.Size = new System.Drawing.Size(768, 36);
            this.pnlNewEditDelete.TabIndex = 17;
            this.pnlNewEditDelete.WidthFactor = 1D;
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(168, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(84, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            this.btnNew.AssociatedLabel = null;
            this.btnNew.AssociatedMenuName = null;
            this.btnNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNew.Location = new System.Drawing.Point(0, 3);
            this.btnNew.Name = "btnNew";
            this.btnNew.Required = false;
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "&New";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.AssociatedLabel = null;
            this.btnPrint.AssociatedMenuName = null;
            this.btnPrint.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPrint.Location = new System.Drawing.Point(692, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Required = false;
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "&Print";
            this.btnPrint.Visible = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.AliceBlue;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Small;
            containerImage1.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage1;
            this.pnlDetails.Controls.Add(this.grpGeneralProperties);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Info;
            headerImage2.Image = null;
            this.pnlDetails.HeaderImage = headerImage2;
            this.pnlDetails.HeaderText = "";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 0.33D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(8, 184);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(768, 267);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(99, 117, 214);
            containerStyle1.BaseColor = System.Drawing.Color.AliceBlue;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(1, 45, 150);
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(99, 117, 214);
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Flat;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Rounded;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(9, 42, 127);
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(102, 145, 215);
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.HorizontalFading;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(169, 198, 237);
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(102, 145, 215);
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(9, 42, 127);
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.VerticalFading;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(215, 230, 251);
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.TabIndex = 15;
            this.pnlDetails.WidthFactor = 1D;
            // 
            // grpGeneralProperties
            // 
            this.grpGeneralProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpGeneralProperties.BackColor = System.Drawing.Color.Transparent;
            this.grpGeneralProperties.Location = new System.Drawing.Point(3, 6);
            this.grpGeneralProperties.Name = "grpGeneralProperties";
            this.grpGeneralProperties.Size = new System.Drawing.Size(762, 255);
            this.grpGeneralProperties.TabIndex = 0;
            this.grpGeneralProperties.TabStop = false;
            this.grpGeneralProperties.Text = "General Properties";
            // 
            // pnlEnterCancel
            // 
            this.pnlEnterCancel.AssociatedLabel = null;
            this.pnlEnterCancel.BackColor = System.Drawing.Color.Transparent;
            this.pnlEnterCancel.CanGrowHorizontally = false;
            this.pnlEnterCancel.CanGrowVertically = false;
            this.pnlEnterCancel.Controls.Add(this.lblRequired);
            this.pnlEnterCancel.Controls.Add(this.btnCancel);
            this.pnlEnterCancel.Controls.Add(this.btnSave);
            this.pnlEnterCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlEnterCancel.FixedHeight = 0D;
            this.pnlEnterCancel.FixedWidth = 0D;
            this.pnlEnterCancel.HeightFactor = 1D;
            this.pnlEnterCancel.Location = new System.Drawing.Point(8, 451);
            this.pnlEnterCancel.Name = "pnlEnterCancel";
            this.pnlEnterCancel.Required = false;
            this.pnlEnterCancel.Size = new System.Drawing.Size(768, 39);
            this.pnlEnterCancel.TabIndex = 16;
            this.pnlEnterCancel.WidthFactor = 1D;
            // 
            // lblRequired
            // 
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(7, 8);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(69, 14);
            this.lblRequired.TabIndex = 2;
            this.lblRequired.Text = "* Required";
            this.lblRequired.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Standard;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(693, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Close";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Standard;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(608, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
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
            this.pnlGrid.Size = new System.Drawing.Size(768, 482);
            this.pnlGrid.TabIndex = 14;
            this.pnlGrid.WidthFactor = 1D;
            // 
            // grdDetails
            // 
            this.grdDetails.AllowCellNavigation = false;
            this.grdDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDetails.DataRowTemplate = this.dataRowTemplate1;
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdDetails.Location = new System.Drawing.Point(0, 0);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.ReadOnly = true;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDetails.Size = new System.Drawing.Size(768, 137);
            this.grdDetails.TabIndex = 5;
            // 
            // pnlTop
            // 
            this.pnlTop.AssociatedLabel = null;
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.CanGrowHorizontally = false;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.FixedHeight = 0D;
            this.pnlTop.FixedWidth = 0D;
            this.pnlTop.HeightFactor = 1D;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Required = false;
            this.pnlTop.Size = new System.Drawing.Size(768, 10);
            this.pnlTop.TabIndex = 4;
            this.pnlTop.WidthFactor = 1D;
            // 
            // GenericPropertyGrid
            // 
            this.Name = "GenericPropertyGrid";
            this.pnlMain.ResumeLayout(false);
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
