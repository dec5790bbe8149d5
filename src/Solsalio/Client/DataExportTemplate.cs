/*
 * Gives a grid-and-details form for browsing, creating, editing and deleting data export
 * templates. Display runs InitForm, which loads the templates from the export service, fills both
 * combos and builds one grid row per template. Picking a row points currentTemplate at that
 * template and copies it into the detail controls, and every later handler reads or changes that
 * one object. currentMode (View, New or Edit) decides which controls are locked and which buttons
 * are live. Save and Delete write the controls back into currentTemplate, call the service and
 * reload through Refresh, while Cancel only reloads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using System.Linq;
using System.Threading.Tasks;
using Telerik.WinControls.UI;

using Tortara.Framework.Controls;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Report;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;


namespace Solsalio.Client
{
    /// <summary>
    /// Summary description for the DataExportTemplate user control.  
    /// </summary>
    public class DataExportTemplate : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Declarations

        protected Tortara.Framework.Controls.NPanel pnlEnterCancel;
        protected Tortara.Framework.Controls.NLabel lblRequired;
        protected Tortara.Framework.Controls.NButton btnSave;
        protected Tortara.Framework.Controls.NButton btnCancel;
        protected Tortara.Framework.Controls.NNicePanel pnlDetails;
        private Tortara.Framework.Controls.NGroupBox grpTemplateProperties;
        protected Tortara.Framework.Controls.NPanel pnlNewEditDelete;
        protected Tortara.Framework.Controls.NButton btnEdit;
        protected Tortara.Framework.Controls.NButton btnNew;
        protected Tortara.Framework.Controls.NPanel pnlGrid;
        /// <summary>
        /// One row per entry in `templates`. Its cells are keyed by the column names that InitGrid
        /// creates, so BindGrid and the selection handler depend on those names.
        /// </summary>
        protected Tortara.Framework.Controls.NGrid grdDetails;
        protected Xceed.Grid.DataRow dataRow2;
        protected Xceed.Grid.GroupByRow groupByRow3;
        protected Xceed.Grid.ColumnManagerRow columnManagerRow3;
        protected Tortara.Framework.Controls.NPanel pnlTop;
        protected System.Windows.Forms.TextBox txtBaseCompanyID;
        protected System.Windows.Forms.TextBox txtBaseSiteID;
        protected System.Windows.Forms.TextBox txtBaseUserID;
        protected System.Windows.Forms.TextBox txtBasePatientID;
        private Tortara.Framework.Controls.NButton btnDelete;
        private Tortara.Framework.Controls.NLabel lblDefaultParameters;
        private Tortara.Framework.Controls.NLabel lblColumns;
        private Tortara.Framework.Controls.NLabel lblDataSource;
        private Tortara.Framework.Controls.NLabel lblOutputOptions;
        private Tortara.Framework.Controls.NLabel lblOutputFormat;
        private Tortara.Framework.Controls.NLabel lblTemplateName;
        private Tortara.Framework.Controls.NButton btnDefaultParameters;
        private Tortara.Framework.Controls.NButton btnColumns;
        private Tortara.Framework.Controls.NButton btnOutputOptions;
        /// <summary>
        /// A bound combo filled by LoadLists. Its SelectedValue is an output format id, or
        /// DBNull.Value when no format is chosen. BindControls, validateDetails and the format
        /// change handler all test it against DBNull.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboOutputFormat;
        /// <summary>
        /// Filled by hand with NComboBoxItem entries whose Text is a data source name and whose
        /// Value is its Id. BindControls and the change handler find an entry by comparing
        /// Convert.ToInt32(Value) with a data source Id.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboDataSource;
        private Tortara.Framework.Controls.NSimpleTextBox txtTemplateName;
        private Tortara.Framework.Controls.NLabel lblDescription;
        /// <summary>
        /// A small question icon beside the Columns button. It is shown only while a Fixed data
        /// source is selected outside View mode, and ttColumn gives it its explanation.
        /// </summary>
        private System.Windows.Forms.PictureBox pbColumnsAlert;
        /// <summary>
        /// Created with the designer's components container, so it is disposed along with that
        /// container.
        /// </summary>
        private System.Windows.Forms.ToolTip ttColumn;
        private Tortara.Framework.Controls.NSimpleTextBox txtDescription;

        /// <summary>
        /// The templates last returned by the service. BindGrid turns this list into grid rows, and
        /// the selection handler searches it by id. Its Count decides whether Edit and Delete are
        /// enabled in View mode. LoadData replaces the whole list on each load.
        /// </summary>
        private List<Tortara.Framework.WebAPI.Shared.DataExport.Source> templates = new List<Tortara.Framework.WebAPI.Shared.DataExport.Source>();
        private List<Tortara.Framework.WebAPI.Shared.DataExport.DataSource> dataSources = new List<Tortara.Framework.WebAPI.Shared.DataExport.DataSource>();
        /// <summary>
        /// The template the detail controls show and edit. It is set from a grid row (the same
        /// object as the list entry), by FillSource (a fresh object from the service), or by NewRow
        /// and btnDelete_Click (a blank object). The combo handlers and configure dialogs change it
        /// in place, and SaveData copies the text boxes into it before sending it to the service.
        /// </summary>
        private Tortara.Framework.WebAPI.Shared.DataExport.Source currentTemplate;
        /// <summary>
        /// View, New or Edit. setFormState, SetButtonState and SetControlState read it to lock or
        /// unlock the details and enable buttons. btnCancel_Click uses it to choose between closing
        /// the form and cancelling an edit.
        /// </summary>
        private Tortara.Framework.Remote.Shared.Enumerators.FormModes currentMode;
        private string CLASS_NAME = "DataExportTemplate"; // The name of this class used in the exception handling
        private DateTime currentEpisodeStart;
        private System.ComponentModel.IContainer components;

        #endregion Declarations

        /// <summary>
        /// Only builds the controls. The grid columns, combos and data are set up later, when
        /// Display calls InitForm.
        /// </summary>
        public DataExportTemplate()
        {
            InitializeComponent();
        }
        #region Implements ISolsalioForm

        /// <summary>
        /// Display the Data Export Template dialog. 
        /// </summary>
        /// <param name="arguments">optional parameters, exepected as strings.</param>

        public override void Display(params object[] arguments)
        {
            // Each method names itself so that a caught exception can record this class and method
            // on its call stack.
            string METHODNAME = "Display";
            try
            {
                // The arguments are not read. Each call goes straight to InitForm.
                InitForm();
            }
            catch (TortaraException NEe)
            {
                // A framework exception already carries a call stack, so this method's frame is
                // pushed onto it and the same exception is thrown on to the caller.
                NEe.CallStack.Push(CLASS_NAME, METHODNAME);
                throw NEe;
            }
            catch (SqlException sqle)
            {
                // Database and other exceptions are wrapped in a new framework exception with an
                // empty message, the class name, this method's name and the original as inner
                // exception. The same three-way pattern repeats through the class.
                throw new TortaraException("", CLASS_NAME, METHODNAME, sqle);
            }
            catch (Exception gene)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, gene);
            }
        }

        /// <summary>
        /// Display the Data Export Template dialog. 
        /// </summary>
        /// <param name="arguments">optional parameters, exepected as strings.</param>
        public override void Display(params string[] arguments)
        {
            string METHODNAME = "Display";
            try
            {
                // Does the same as the object[] overload, so either form of Display starts the
                // form in View mode.
                InitForm();
            }
            catch (TortaraException NEe)
            {
                NEe.CallStack.Push(CLASS_NAME, METHODNAME);
                throw NEe;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, sqle);
            }
            catch (Exception gene)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, gene);
            }
        }

        #endregion Implements ISolsalioForm

        #region Startup Functions

        /// <summary>
        /// Initialize the current form.
        /// 12774. 
        /// </summary>
        private void InitForm()
        {
            string METHODNAME = "InitForm";
            try
            {
                // Startup is in View mode, so the setFormState call at the end enables the grid
                // and locks the detail panel.
                currentMode = Tortara.Framework.Remote.Shared.Enumerators.FormModes.View;
                // The columns must exist before BindGrid fills cells by column name.
                InitGrid();
                // LoadData runs on a pool thread and is waited on here. LoadData catches and shows
                // its own errors, so on a failed load InitForm still goes on with whatever list
                // `templates` then holds.
                Task.Run(() => LoadData()).Wait();
                // The combos are filled before the grid, so they already hold their items when a
                // row selection makes BindControls look for a matching entry.
                LoadLists();
                BindGrid();
                InitToolTips();
                // Both of these run last because they read currentMode and templates.Count, which
                // are only final once loading has finished.
                setFormState();
                SetButtonState();
            }
            catch (TortaraException NEe)
            {
                NEe.CallStack.Push(CLASS_NAME, METHODNAME);
                throw NEe;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, sqle);
            }
            catch (Exception gene)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, gene);
            }
        }

        private void InitToolTips()
        {
            // The icon is drawn from the system question icon and stretched to the 17 by 17
            // picture box.
            pbColumnsAlert.Image = SystemIcons.Question.ToBitmap();
            pbColumnsAlert.SizeMode = PictureBoxSizeMode.StretchImage;
            pbColumnsAlert.Visible = false;
            // Hovering the icon shows this text. SetControlState makes the icon visible when the
            // selected data source is Fixed.
            ttColumn.SetToolTip(pbColumnsAlert, "The selected data source has fixed columns which cannot be configured.");
        }
        /// <summary>
        /// Initialize the Grid.
        /// 12774. 
        /// </summary>
        private void InitGrid()
        {
            string METHODNAME = "InitGrid";
            try
            {
                // The id column is hidden and added last, so the visible columns keep the order
                // Name, Description, Create Date, Data Source.
                Xceed.Grid.Column id = new Xceed.Grid.Column("id", typeof(int));
                id.Visible = false;
                // These names are also the cell keys in BindGrid, so a rename here has to be made
                // there too.
                this.grdDetails.Columns.Add(new Xceed.Grid.Column("Name", typeof(string)));
                this.grdDetails.Columns.Add(new Xceed.Grid.Column("Description", typeof(string)));
                this.grdDetails.Columns.Add(new Xceed.Grid.Column("Create Date", typeof(DateTime)));
                this.grdDetails.Columns.Add(new Xceed.Grid.Column("Data Source", typeof(string)));
                this.grdDetails.Columns.Add(id);
            }
            catch (TortaraException NEe)
            {
                NEe.CallStack.Push(CLASS_NAME, METHODNAME);
                throw NEe;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, sqle);
            }
            catch (Exception gene)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, gene);
            }
        }


        /// <summary>
        /// Load the Data Source and Data Source Type Information. 
        /// 12774. 
        /// </summary>
        private void LoadData()
        {
            string METHODNAME = "LoadData";
            try
            {
                if (templates != null && templates.Count > 0)
                {
                    templates.Clear();
                }
                // This replaces the list with the service result rather than filling the old one,
                // so the Clear above only matters to code that kept a reference to the old list.
                templates = Task.Run(() => DataExportServiceWrapper.GetSources(MainSDIForm.Server)).Result;

            }
            catch (TortaraException nEex)
            {
                // Errors are shown here and not rethrown, so the callers, InitForm and Refresh,
                // carry on with their later steps.
                nEex.CallStack.Push(CLASS_NAME, METHODNAME);
                Error.Show(nEex);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqle));
            }
            catch (Exception gene)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, gene));
            }
        }


        /// <summary>
        /// Bind the template data to the grid.
        /// 12774. 
        /// </summary>
        private void BindGrid()
        {
            string METHODNAME = "BindGrid";
            try
            {
                //Clear Grid
                if (this.grdDetails.DataRows != null)
                {
                    // The selection is cleared before the rows, so no selected row is left
                    // pointing at a removed row.
                    this.grdDetails.SelectedRows.Clear();
                    this.grdDetails.DataRows.Clear();
                }
                //Fill Grid
                if (templates.Count > 0)
                {
                    foreach (Tortara.Framework.WebAPI.Shared.DataExport.Source s in templates)
                    {
                        // Every template is expected to carry a DataSource, a Name and a
                        // Description here. A null in any of them throws, and the whole bind
                        // fails.
                        string dataSourceName = s.DataSource.Name;
                        Xceed.Grid.DataRow dr = this.grdDetails.DataRows.AddNew();
                        // The hidden "id" cell is the only link from a grid row back to its
                        // template. grdDetails_SelectedRowsChanged reads it to find the matching
                        // entry in `templates`.
                        dr.Cells["id"].Value = Convert.ToInt32(s.Id);
                        // A template with Id 7 named "Monthly" becomes a row whose hidden id cell
                        // holds 7 and whose Name cell shows "Monthly".
                        dr.Cells["Name"].Value = s.Name.ToString();
                        dr.Cells["Description"].Value = s.Description.ToString();
                        dr.Cells["Create Date"].Value = Convert.ToDateTime(s.CreateDate);
                        dr.Cells["Data Source"].Value = dataSourceName;
                        // EndEdit commits the row that AddNew started, together with the cell
                        // values set above.
                        dr.EndEdit();
                    }
                }
                // Repaints the grid so the rebuilt rows show at once.
                this.grdDetails.Refresh();

                // Grid.ResizeGridColumns is given "Description" as the column named for resizing.
                Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(grdDetails, "Description");
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, METHODNAME);
                throw nEx;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, sqle);
            }
            catch (Exception gene)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, gene);
            }
        }

        /// <summary>
        /// Bind the selected template data to the form.
        /// 12774. 
        /// </summary>
        private void BindControls()
        {
            string METHODNAME = "BindControls";
            try
            {
                // With no current template, the controls keep their earlier values.
                if (currentTemplate != null)
                {
                    //Fill Each Control with Designated Value
                    this.txtTemplateName.Text = currentTemplate.Name ?? "";
                    this.txtDescription.Text = currentTemplate.Description ?? "";

                    // An OutputFormatId of 0 means no format chosen. It maps to the DBNull entry
                    // of the bound combo, which validateDetails then reports as missing.
                    if (currentTemplate.OutputFormatId == 0)
                    {
                        // Changing SelectedValue can raise cboOutputFormat_SelectedIndexChanged.
                        // That handler finds nothing to prompt about for DBNull and only reruns
                        // SetControlState.
                        cboOutputFormat.SelectedValue = DBNull.Value;
                    }
                    else
                    {
                        // When this changes the combo's index, the format handler runs and finds
                        // OutputFormatId already equal to the new value. It then keeps the options
                        // and only recomputes the buttons.
                        cboOutputFormat.SelectedValue = currentTemplate.OutputFormatId;
                    }

                    if (currentTemplate.DataSource != null)
                    {
                        // Items are matched by Id. When no item matches, the combo keeps whatever
                        // it selected before.
                        foreach (var o in this.cboDataSource.Items)
                        {
                            // The cast assumes each item is an NComboBoxItem, which is what
                            // LoadDataSourceCombo adds.
                            if ((Convert.ToInt32((((Tortara.Framework.Common.NComboBoxItem)o)).Value)) == currentTemplate.DataSource.Id)
                            {
                                // The loop has no break, so if two entries share an Id the last
                                // one is selected. The selection can raise
                                // cboDataSource_SelectedIndexChanged, which works on
                                // currentTemplate, so currentTemplate must already be the template
                                // being bound.
                                cboDataSource.SelectedItem = o;
                            }
                        }
                    }
                    else
                    {
                        // Clearing the selection also goes through the data source change handler,
                        // which then recomputes the buttons.
                        cboDataSource.SelectedItem = null;
                    }
                }
            }
            catch (TortaraException nEe)
            {
                nEe.CallStack.Push(CLASS_NAME, METHODNAME);
                Tortara.Framework.Common.Error.Show(nEe);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqle));
            }
            catch (Exception gene)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, gene));
            }
        }

        /// <summary>
        /// Get a list of all of the available data sources.
        /// </summary>
        /// <returns>A list of available data sources.</returns>
        private List<Tortara.Framework.WebAPI.Shared.DataExport.DataSource> GetAllDataSources()
        {
            string METHODNAME = "GetAllDataSources";
            try
            {
                List<Tortara.Framework.WebAPI.Shared.DataExport.DataSource> dataSources = new List<Tortara.Framework.WebAPI.Shared.DataExport.DataSource>();
                // This blocks the calling thread until the service returns the list. Errors are
                // wrapped and rethrown to LoadDataSourceCombo, which shows them.
                dataSources = Task.Run(() => DataExportServiceWrapper.GetAllDataSources(MainSDIForm.Server)).Result;
                return dataSources;
            }
            catch (TortaraException nEe)
            {
                nEe.CallStack.Push(CLASS_NAME, METHODNAME);
                throw nEe;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, sqle);
            }
            catch (Exception gene)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, gene);
            }
        }

        /// <summary>
        /// Load the list of all active data sources.
        /// </summary>
        private void LoadDataSourceCombo()
        {
            string METHODNAME = "LoadDataSourceCombo";
            try
            {
                if (cboDataSource.Items.Count > 0)
                {
                    // The old entries are removed first, so reloading the combo does not list each
                    // data source twice.
                    cboDataSource.Items.Clear();
                }
                List<Tortara.Framework.WebAPI.Shared.DataExport.DataSource> tempDataSource = new List<Tortara.Framework.WebAPI.Shared.DataExport.DataSource>();
                tempDataSource = GetAllDataSources();
                // The list is sorted by Name so the combo reads alphabetically. The sort compares
                // with the current culture.
                tempDataSource.Sort(delegate(Tortara.Framework.WebAPI.Shared.DataExport.DataSource x, Tortara.Framework.WebAPI.Shared.DataExport.DataSource y)
                                                {
                                                    // Name is compared with CompareTo. A data source
                                                    // with a null Name throws here, and the error is
                                                    // shown by the catch below, leaving the combo empty.
                                                    return x.Name.CompareTo(y.Name);
                                                }
                                    );

                if (tempDataSource.Count > 0)
                {
                    foreach (Tortara.Framework.WebAPI.Shared.DataExport.DataSource ds in tempDataSource)
                    {
                        // Data sources of type Temp are never offered for selection.
                        if (ds.Type != Tortara.Framework.WebAPI.Shared.DataExport.DataSourceType.Temp)
                        {
                            Tortara.Framework.Common.NComboBoxItem newTemp = new Tortara.Framework.Common.NComboBoxItem();
                            newTemp.Text = ds.Name;
                            // The Value keeps the Id, which is the key BindControls and the change
                            // handler later match on.
                            newTemp.Value = ds.Id;
                            this.cboDataSource.Items.Add(newTemp);
                        }
                    }

                    //Resize Combobox Dropdown
                    try
                    {
                        // The dropdown width is the widest item text measured in the combo's font,
                        // plus 20 pixels of room. For example, a widest text of 180 gives 200.
                        Graphics g = this.cboDataSource.CreateGraphics();
                        int maxWidth = 0, width = 0;

                        foreach (Tortara.Framework.Common.NComboBoxItem item in this.cboDataSource.Items)
                        {
                            // The measured width is cut to a whole number of pixels. For example,
                            // 183.6 counts as 183.
                            width = (int)g.MeasureString(item.Text, this.cboDataSource.Font).Width;
                            // Each item is selected in turn, so the loop ends with the last item
                            // selected. At startup currentTemplate is still null, so each change
                            // the selection handler sees only reruns SetControlState.
                            this.cboDataSource.SelectedItem = item;
                            if (width > maxWidth)
                            {
                                maxWidth = width;
                            }
                        }

                        // The width is set only when at least one item was added above. With no
                        // data sources the dropdown keeps its earlier width.
                        this.cboDataSource.DropDownWidth = maxWidth + 20;
                    }
                    catch (Exception)
                    {
                        // If measuring fails for any reason, the dropdown falls back to a fixed
                        // width of 275.
                        this.cboDataSource.DropDownWidth = 275;
                    }
                }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, METHODNAME);
                Error.Show(nEx);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqle));
            }
            catch (Exception gene)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, gene));
            }
        }


        /// <summary>
        /// Loads the lists and comboboxes used on this form.
        /// 12774.
        /// </summary>
        private void LoadLists()
        {
            string METHODNAME = "LoadLists";
            try
            {
                // The data source combo comes first. Its errors are shown inside
                // LoadDataSourceCombo, so a failed load there does not stop the output format
                // combo from filling.
                LoadDataSourceCombo();
                // Output formats come from data_export_output_formats_t, only rows where system =
                // 0, with id as the value and description as the text, sorted by description.
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "data_export_output_formats_t", cboOutputFormat, "system = 0", false, true, "description");
            }
            catch (TortaraException nEe)
            {
                nEe.CallStack.Push(CLASS_NAME, METHODNAME);
                throw nEe;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, sqle);
            }
            catch (Exception gene)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, gene);
            }
        }

        /// <summary>
        /// Sets the Mode and the Allowable Functions. 
        /// </summary>
        private void setFormState()
        {
            string METHODNAME = "setFormState";
            try
            {
                // Edit and New both lock the grid and unlock the details panel. Only View lets the
                // user pick rows, and it makes the details read-only.
                switch (currentMode)
                {
                    case Tortara.Framework.Remote.Shared.Enumerators.FormModes.Edit:
                        // The grid is disabled during an edit, so picking another row cannot swap
                        // currentTemplate halfway through.
                        this.grdDetails.Enabled = false;
                        // Passing false unlocks the detail panel so its controls take input.
                        CommonMethods.LockControls(pnlDetails, false);

                        break;

                    case Tortara.Framework.Remote.Shared.Enumerators.FormModes.New:
                        this.grdDetails.Enabled = false;
                        CommonMethods.LockControls(pnlDetails, false);
                        break;

                    case Tortara.Framework.Remote.Shared.Enumerators.FormModes.View:
                        this.grdDetails.Enabled = true;
                        // Passing true locks the detail panel, so in View mode the combos and text
                        // boxes only show the selected template.
                        CommonMethods.LockControls(pnlDetails, true);
                        break;
                }
            }
            catch (TortaraException NEex)
            {
                NEex.CallStack.Push(CLASS_NAME, METHODNAME);
                throw NEex;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, sqle);
            }
            catch (Exception gene)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, gene);
            }
        }

        /// <summary>
        /// Sets the Configuration buttons on or off based of the template settings.
        /// </summary>
        private void SetControlState()
        {
            string METHODNAME = "SetControlState";
            try
            {
                if (currentTemplate != null)
                {
                    //Column Configure Button
                    if (currentTemplate.DataSource != null && currentMode != FormModes.View)
                    {
                        // A data source of type Fixed has columns that cannot be configured. Its
                        // button is disabled and the question icon with its tooltip is shown
                        // instead.
                        if (currentTemplate.DataSource.Type != Tortara.Framework.WebAPI.Shared.DataExport.DataSourceType.Fixed)
                        {
                            this.btnColumns.Enabled = true;
                            //13916
                            pbColumnsAlert.Visible = false;
                        }
                        else
                        {
                            this.btnColumns.Enabled = false;
                            //13916
                            pbColumnsAlert.Visible = true;
                        }
                        // The default parameters button is enabled for any data source outside
                        // View mode, Fixed sources included.
                        this.btnDefaultParameters.Enabled = true;
                    }
                    else
                    {
                        this.btnColumns.Enabled = false;
                        this.btnDefaultParameters.Enabled = false;
                    }

                    //Output Options Button
                    if (currentTemplate.OutputFormatId != 0 && currentMode != FormModes.View)
                    {
                        this.btnOutputOptions.Enabled = true;
                    }
                    else
                    {
                        this.btnOutputOptions.Enabled = false;
                    }
                }
                else
                {
                    // With no current template, the output options button keeps whatever state it
                    // had before.
                    this.btnColumns.Enabled = false;
                    this.btnDefaultParameters.Enabled = false;
                }

                // Any red required-field markings are cleared each time the control state is
                // recomputed.
                ResetLabels();
            }
            catch (TortaraException NEe)
            {

                NEe.CallStack.Push(CLASS_NAME, METHODNAME);
                throw NEe;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, sqle);
            }
            catch (Exception gene)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, gene);
            }

        }

        /// <summary>
        /// Set the state of all buttons on the form.
        /// </summary>
        private void SetButtonState()
        {
            string METHODNAME = "SetButtonState";
            try
            {
                switch (currentMode)
                {
                    case Tortara.Framework.Remote.Shared.Enumerators.FormModes.Edit:
                        // Edit and New set the same button states. Only Save and Cancel stay live,
                        // so the user has to finish or abandon the change first.
                        this.btnEdit.Enabled = false;
                        this.btnNew.Enabled = false;
                        // The caption reflects the mode, and btnCancel_Click checks currentMode to
                        // decide whether to close the form or cancel.
                        this.btnCancel.Text = "Cancel";
                        this.btnSave.Enabled = true;
                        this.btnDelete.Enabled = false;

                        break;

                    case Tortara.Framework.Remote.Shared.Enumerators.FormModes.New:
                        this.btnEdit.Enabled = false;
                        this.btnNew.Enabled = false;
                        this.btnCancel.Text = "Cancel";
                        this.btnSave.Enabled = true;
                        this.btnDelete.Enabled = false;
                        break;

                    case Tortara.Framework.Remote.Shared.Enumerators.FormModes.View:
                        this.btnNew.Enabled = true;
                        // In View mode the same button closes the form.
                        this.btnCancel.Text = "Close";
                        this.btnSave.Enabled = false;
                        // Delete and Edit both act on the selected template, so they are enabled
                        // only when at least one template exists.
                        this.btnDelete.Enabled = templates.Count > 0;
                        this.btnEdit.Enabled = templates.Count > 0;
                        // The alert icon is hidden in View mode because the configure buttons are
                        // not usable there.
                        pbColumnsAlert.Visible = false;
                        break;
                }

            }
            catch (TortaraException NEe)
            {
                NEe.CallStack.Push(CLASS_NAME, METHODNAME);
                throw NEe;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, sqle);
            }
            catch (Exception gene)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, gene);
            }
        }
        #endregion Startup Functions

        #region Data Functions

        /// <summary>
        /// Refresh the form data and bind to the controls.
        /// 12774
        /// </summary>

        private void Refresh()
        {
            // This reloads templates from the service. Any unsaved edits held in currentTemplate
            // are replaced when the grid selection rebinds.
            LoadData();
            // The grid is rebuilt from the new list before the controls are bound.
            this.BindGrid();
            // BindControls shows currentTemplate. It only changes to a new list entry when a grid
            // selection points it at one.
            BindControls();
            // Run after the reload, so Edit and Delete follow the new template count.
            SetButtonState();
        }

        /// <summary>
        /// Retrieve data based on the archive flag.
        /// </summary>
        /// <param name="includeInactive">Flag to indicate whether to include inactive templates.</param>
        private void RetrieveData(bool includeInactive)
        {
        }

        /// <summary>
        /// Load lists and comboboxes used on this form.
        /// 12774
        /// </summary>
        private void LoadListsAndCombos()
        {
            string METHODNAME = "LoadListsAndCombos";
            try
            {
                var codeTables = ((App)MainSDIForm.appObject).CodeTables;

            }
            catch (TortaraException NEe)
            {
                NEe.CallStack.Push(CLASS_NAME, METHODNAME);
                throw NEe;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, sqle);
            }
            catch (Exception gene)
            {

                throw new TortaraException("", CLASS_NAME, METHODNAME, gene);
            }
        }

        #endregion Data Functions

        #region Data Entry Functions
        /// <summary>
        /// Load up appropriate lookups, forms state and button state for a new add, populate form with blank data. 
        /// 12774.
        /// </summary>
        private void NewRow()
        {
            string METHODNAME = "NewRow";
            try
            {
                // The mode is set first, because setFormState and SetButtonState read it.
                this.currentMode = FormModes.New;
                // A new template starts with empty Columns and DefaultParameters lists, not null
                // ones. The data-source change handler and validation rely on these lists
                // existing.
                this.currentTemplate = new Tortara.Framework.WebAPI.Shared.DataExport.Source();
                this.currentTemplate.Columns = new List<Tortara.Framework.WebAPI.Shared.DataExport.SourceColumn>();
                this.currentTemplate.DefaultParameters = new List<Tortara.Framework.WebAPI.Shared.DataExport.Parameter>();
                // A new template has no data source. validateDetails marks the Data Source label
                // until one is picked.
                this.currentTemplate.DataSource = null;
                setFormState();
                SetButtonState();
                // BindControls runs after the mode switch, so the blank values are shown in
                // unlocked controls.
                BindControls();
                // With DataSource null, the Columns and Default Parameters buttons stay disabled
                // until a data source is chosen.
                SetControlState();
            }
            catch (TortaraException NEe)
            {
                NEe.CallStack.Push(CLASS_NAME, METHODNAME);
                throw NEe;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, sqle);
            }
            catch (Exception gene)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, gene);
            }
        }

        private void ClearProperties()
        {
            // Each SelectedIndex change below can raise that combo's SelectedIndexChanged handler,
            // which acts on currentTemplate.
            txtTemplateName.Text = "";
            // Index 0 is the first entry of each combo.
            cboDataSource.SelectedIndex = 0;
            cboOutputFormat.SelectedIndex = 0;
        }
        /// <summary>
        /// Save the new/edited data into the database.
        /// </summary>
        /// <param name="delete">State indicating whether or not to delete the currently selected data source or not.</param>
        /// <returns>True indicates a success, false a failure.</returns>
        private bool SaveData(bool delete)
        {
            string METHODNAME = "SaveData";
            // Stays true unless validation fails or the service returns false.
            bool saveStatus = true;
            try
            {
                // A delete skips validation, so an incomplete template can still be deleted.
                if (validateDetails() || delete)
                {
                    // The text boxes and format combo are copied into currentTemplate only here.
                    // Before this, currentTemplate holds the values from its last load, combo
                    // change or dialog.
                    currentTemplate.Name = txtTemplateName.Text;
                    currentTemplate.Description = txtDescription.Text;
                    // After validation passes, the format combo holds a real id and not DBNull.
                    currentTemplate.OutputFormatId = Convert.ToInt32(cboOutputFormat.SelectedValue);
                    // CreateDate and CreatedById are set only for new templates, so an edit keeps
                    // the original creator and date.
                    if (currentMode == FormModes.New)
                    {
                        currentTemplate.CreateDate = DateTime.Now;
                        // The creator is the user id held by the application object.
                        currentTemplate.CreatedById = ((App)MainSDIForm.appObject).UserID;
                    }
                    if (!delete)
                    {
                        // Task.Run with .Result blocks the UI thread until the service answers. A
                        // service exception arrives here wrapped in an AggregateException and
                        // falls to the general catch.
                        saveStatus = Task.Run(() => DataExportServiceWrapper.SaveSource(MainSDIForm.Server, currentTemplate)).Result;
                    }
                    else
                    {
                        // The whole template is sent for deletion, not just its Id.
                        saveStatus = Task.Run(() => DataExportServiceWrapper.DeleteSource(MainSDIForm.Server, currentTemplate)).Result;
                    }
                    ((App)MainSDIForm.appObject).CodeTables.ReloadSpecific(202);
                }
                else
                {
                    // Nothing is sent to the service, and the red labels set by validateDetails
                    // stay visible.
                    saveStatus = false;
                }

                return saveStatus;
            }
            catch (TortaraException NEe)
            {
                NEe.CallStack.Push(CLASS_NAME, METHODNAME);
                throw NEe;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, sqle);
            }
            catch (Exception gene)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, gene);
            }
        }

        /// <summary>
        /// Validate the source settings to ensure values are configured correctly.
        /// </summary>
        /// <returns>True if the settings are valid.</returns>
        private bool validateDetails()
        {
            string METHODNAME = "ValidateDetails";
            try
            {
                // Each check below can clear this flag, so every missing field is marked in one
                // pass instead of stopping at the first.
                bool isValid = true;
                // Markings from an earlier attempt are cleared first, so only the current problems
                // show in red.
                ResetLabels();

                // The name is checked against an exact empty string only.
                if (this.txtTemplateName.Text == string.Empty)
                {
                    isValid = false;
                    // Firebrick is the same colour as the required-fields label.
                    this.lblTemplateName.ForeColor = Color.Firebrick;
                }
                if (currentTemplate.DataSource != null)
                {
                    // Only Dynamic and Standard sources need at least one configured column. A
                    // null Columns list passes this check.
                    if ((currentTemplate.DataSource.Type == Tortara.Framework.WebAPI.Shared.DataExport.DataSourceType.Dynamic || currentTemplate.DataSource.Type == Tortara.Framework.WebAPI.Shared.DataExport.DataSourceType.Standard) && (currentTemplate.Columns != null && currentTemplate.DataSource != null && currentTemplate.Columns.Count == 0 && currentTemplate.DataSource.Type != Tortara.Framework.WebAPI.Shared.DataExport.DataSourceType.Fixed))
                    {
                        isValid = false;
                        this.lblColumns.ForeColor = Color.Firebrick;
                    }
                }
                else
                {
                    isValid = false;
                    // A missing data source is marked on the Data Source label. The columns check
                    // above is skipped in that case.
                    this.lblDataSource.ForeColor = Color.Firebrick;
                }
                // DBNull is what BindControls selects for a template whose OutputFormatId is 0.
                if (this.cboOutputFormat.SelectedValue == DBNull.Value)
                {
                    isValid = false;
                    this.lblOutputFormat.ForeColor = Color.Firebrick;
                }
                else if (Convert.ToInt32(this.cboOutputFormat.SelectedValue) == 2)
                {
                    if (currentTemplate.OutputOptions == null)
                    {
                        isValid = false;
                        this.lblOutputOptions.ForeColor = Color.Firebrick;
                    }
                    else if (currentTemplate.OutputOptions.DelimiterId == 0 || currentTemplate.OutputOptions.EndOfRowId == 0 || currentTemplate.OutputOptions.FileExtention == string.Empty)
                    {
                        isValid = false;
                        this.lblOutputOptions.ForeColor = Color.Firebrick;
                    }
                }

                // True only if no check above cleared the flag.
                return isValid;
            }
            catch (TortaraException NEe)
            {
                NEe.CallStack.Push(CLASS_NAME, METHODNAME);
                throw NEe;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, sqle);
            }
            catch (Exception gene)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, gene);
            }
        }
        /// <summary>
        /// Reset the label colors to default for indicating required.
        /// </summary>
        private void ResetLabels()
        {
            string METHODNAME = "ResetLabels";
            try
            {
                // Color.Empty makes each label use its parent's colour again.
                lblTemplateName.ForeColor = Color.Empty;
                lblDataSource.ForeColor = Color.Empty;
                lblColumns.ForeColor = Color.Empty;
                lblOutputFormat.ForeColor = Color.Empty;
                lblOutputOptions.ForeColor = Color.Empty;
                // The required-fields note is hidden along with the label colours.
                lblRequired.Visible = false;
            }
            catch (TortaraException NEe)
            {
                NEe.CallStack.Push(CLASS_NAME, METHODNAME);
                throw NEe;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, sqle);
            }
            catch (Exception gene)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, gene);
            }
        }
        /// <summary>
        /// Revert edits/additions and put the form into view mode.
        /// 12774.
        /// </summary>
        private void CancelAddorEdit()
        {
            string METHODNAME = "CancelAddorEdit";
            try
            {
                // View mode is set before Refresh, so the buttons Refresh sets at its end are the
                // View ones.
                this.currentMode = FormModes.View;
                // Red markings from a failed save are cleared, because the changes behind them are
                // being dropped.
                ResetLabels();
                setFormState();
                SetButtonState();
                // Reloading from the service throws away the in-memory changes that Cancel is
                // meant to discard.
                Refresh();
            }
            catch (TortaraException NEe)
            {
                NEe.CallStack.Push(CLASS_NAME, METHODNAME);
                throw NEe;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, sqle);
            }
            catch (Exception gene)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, gene);
            }
        }

        #endregion Data Entry Functions

        #region Event Handlers

        protected void CaptureGridEvents()
        {
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// 12774. 
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.pnlEnterCancel = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.grpTemplateProperties = new Tortara.Framework.Controls.NGroupBox();
            this.pbColumnsAlert = new System.Windows.Forms.PictureBox();
            this.lblDescription = new Tortara.Framework.Controls.NLabel();
            this.txtDescription = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblDefaultParameters = new Tortara.Framework.Controls.NLabel();
            this.lblColumns = new Tortara.Framework.Controls.NLabel();
            this.lblDataSource = new Tortara.Framework.Controls.NLabel();
            this.lblOutputOptions = new Tortara.Framework.Controls.NLabel();
            this.lblOutputFormat = new Tortara.Framework.Controls.NLabel();
            this.lblTemplateName = new Tortara.Framework.Controls.NLabel();
            this.btnDefaultParameters = new Tortara.Framework.Controls.NButton();
            this.btnColumns = new Tortara.Framework.Controls.NButton();
            this.btnOutputOptions = new Tortara.Framework.Controls.NButton();
            this.cboOutputFormat = new Tortara.Framework.Controls.NStandardCombo();
            this.cboDataSource = new Tortara.Framework.Controls.NStandardCombo();
            this.txtTemplateName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.pnlNewEditDelete = new Tortara.Framework.Controls.NPanel();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnNew = new Tortara.Framework.Controls.NButton();
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.grdDetails = new Tortara.Framework.Controls.NGrid();
            this.dataRow2 = new Xceed.Grid.DataRow();
            this.groupByRow3 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.txtBaseCompanyID = new System.Windows.Forms.TextBox();
            this.txtBaseSiteID = new System.Windows.Forms.TextBox();
            this.txtBaseUserID = new System.Windows.Forms.TextBox();
            this.txtBasePatientID = new System.Windows.Forms.TextBox();
            this.ttColumn = new System.Windows.Forms.ToolTip(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.grpTemplateProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbColumnsAlert)).BeginInit();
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
            this.btnSave.TabIndex = 11;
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
            this.btnCancel.TabIndex = 12;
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
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Small;
            containerImage1.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage1;
            this.pnlDetails.Controls.Add(this.grpTemplateProperties);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.MagnifyingGlass;
            headerImage2.Image = null;
            this.pnlDetails.HeaderImage = headerImage2;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(8, 339);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(766, 143);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(123, 162, 231);
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(1, 45, 150);
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(99, 117, 214);
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.HorizontalFading;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Rounded;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(9, 42, 127);
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(102, 145, 215);
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.VerticalFading;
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
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.HorizontalFading;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(215, 230, 251);
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.TabIndex = 0;
            this.pnlDetails.TabStop = false;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1D;
            // 
            // grpTemplateProperties
            // 
            this.grpTemplateProperties.AssociatedLabel = null;
            this.grpTemplateProperties.CanGrowHorizontally = false;
            this.grpTemplateProperties.CanGrowVertically = false;
            this.grpTemplateProperties.Controls.Add(this.pbColumnsAlert);
            this.grpTemplateProperties.Controls.Add(this.lblDescription);
            this.grpTemplateProperties.Controls.Add(this.txtDescription);
            this.grpTemplateProperties.Controls.Add(this.lblDefaultParameters);
            this.grpTemplateProperties.Controls.Add(this.lblColumns);
            this.grpTemplateProperties.Controls.Add(this.lblDataSource);
            this.grpTemplateProperties.Controls.Add(this.lblOutputOptions);
            this.grpTemplateProperties.Controls.Add(this.lblOutputFormat);
            this.grpTemplateProperties.Controls.Add(this.lblTemplateName);
            this.grpTemplateProperties.Controls.Add(this.btnDefaultParameters);
            this.grpTemplateProperties.Controls.Add(this.btnColumns);
            this.grpTemplateProperties.Controls.Add(this.btnOutputOptions);
            this.grpTemplateProperties.Controls.Add(this.cboOutputFormat);
            this.grpTemplateProperties.Controls.Add(this.cboDataSource);
            this.grpTemplateProperties.Controls.Add(this.txtTemplateName);
            this.grpTemplateProperties.FixedHeight = 0D;
            this.grpTemplateProperties.FixedWidth = 0D;
            this.grpTemplateProperties.HeightFactor = 1D;
            this.grpTemplateProperties.Location = new System.Drawing.Point(11, 6);
            this.grpTemplateProperties.Name = "grpTemplateProperties";
            this.grpTemplateProperties.Required = false;
            this.grpTemplateProperties.Size = new System.Drawing.Size(746, 126);
            this.grpTemplateProperties.TabIndex = 0;
            this.grpTemplateProperties.TabStop = false;
            this.grpTemplateProperties.Text = "Properties:";
            this.grpTemplateProperties.WidthFactor = 1D;
            // 
            // pbColumnsAlert
            // 
            this.pbColumnsAlert.Location = new System.Drawing.Point(708, 18);
            this.pbColumnsAlert.Name = "pbColumnsAlert";
            this.pbColumnsAlert.Size = new System.Drawing.Size(17, 17);
            this.pbColumnsAlert.TabIndex = 11;
            this.pbColumnsAlert.TabStop = false;
            this.pbColumnsAlert.Visible = false;
            // 
            // lblDescription
            // 
            this.lblDescription.AssociatedLabel = null;
            this.lblDescription.AutoSize = true;
            this.lblDescription.IsDataLabel = false;
            this.lblDescription.Location = new System.Drawing.Point(11, 54);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Required = false;
            this.lblDescription.Size = new System.Drawing.Size(63, 13);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "Description:";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.AssociatedLabel = null;
            this.txtDescription.HiddenText = "";
            this.txtDescription.IsDirty = false;
            this.txtDescription.Location = new System.Drawing.Point(111, 49);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Required = false;
            this.txtDescription.ShowCutCopyPasteContextMenu = false;
            this.txtDescription.Size = new System.Drawing.Size(121, 49);
            this.txtDescription.TabIndex = 5;
            this.txtDescription.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Comment;
            this.txtDescription.UnderlineYOffset = 0;
            // 
            // lblDefaultParameters
            // 
            this.lblDefaultParameters.AssociatedLabel = null;
            this.lblDefaultParameters.AutoSize = true;
            this.lblDefaultParameters.IsDataLabel = false;
            this.lblDefaultParameters.Location = new System.Drawing.Point(520, 88);
            this.lblDefaultParameters.Name = "lblDefaultParameters";
            this.lblDefaultParameters.Required = false;
            this.lblDefaultParameters.Size = new System.Drawing.Size(100, 13);
            this.lblDefaultParameters.TabIndex = 0;
            this.lblDefaultParameters.Text = "Default Parameters:";
            // 
            // lblColumns
            // 
            this.lblColumns.AssociatedLabel = null;
            this.lblColumns.AutoSize = true;
            this.lblColumns.IsDataLabel = false;
            this.lblColumns.Location = new System.Drawing.Point(520, 21);
            this.lblColumns.Name = "lblColumns";
            this.lblColumns.Required = false;
            this.lblColumns.Size = new System.Drawing.Size(50, 13);
            this.lblColumns.TabIndex = 0;
            this.lblColumns.Text = "Columns:";
            // 
            // lblDataSource
            // 
            this.lblDataSource.AssociatedLabel = null;
            this.lblDataSource.AutoSize = true;
            this.lblDataSource.IsDataLabel = false;
            this.lblDataSource.Location = new System.Drawing.Point(256, 21);
            this.lblDataSource.Name = "lblDataSource";
            this.lblDataSource.Required = false;
            this.lblDataSource.Size = new System.Drawing.Size(70, 13);
            this.lblDataSource.TabIndex = 0;
            this.lblDataSource.Text = "Data Source:";
            // 
            // lblOutputOptions
            // 
            this.lblOutputOptions.AssociatedLabel = null;
            this.lblOutputOptions.AutoSize = true;
            this.lblOutputOptions.IsDataLabel = false;
            this.lblOutputOptions.Location = new System.Drawing.Point(520, 54);
            this.lblOutputOptions.Name = "lblOutputOptions";
            this.lblOutputOptions.Required = false;
            this.lblOutputOptions.Size = new System.Drawing.Size(81, 13);
            this.lblOutputOptions.TabIndex = 0;
            this.lblOutputOptions.Text = "Output Options:";
            // 
            // lblOutputFormat
            // 
            this.lblOutputFormat.AssociatedLabel = null;
            this.lblOutputFormat.AutoSize = true;
            this.lblOutputFormat.IsDataLabel = false;
            this.lblOutputFormat.Location = new System.Drawing.Point(258, 54);
            this.lblOutputFormat.Name = "lblOutputFormat";
            this.lblOutputFormat.Required = false;
            this.lblOutputFormat.Size = new System.Drawing.Size(77, 13);
            this.lblOutputFormat.TabIndex = 0;
            this.lblOutputFormat.Text = "Output Format:";
            // 
            // lblTemplateName
            // 
            this.lblTemplateName.AssociatedLabel = null;
            this.lblTemplateName.AutoSize = true;
            this.lblTemplateName.IsDataLabel = false;
            this.lblTemplateName.Location = new System.Drawing.Point(11, 21);
            this.lblTemplateName.Name = "lblTemplateName";
            this.lblTemplateName.Required = false;
            this.lblTemplateName.Size = new System.Drawing.Size(75, 13);
            this.lblTemplateName.TabIndex = 0;
            this.lblTemplateName.Text = "Source Name:";
            // 
            // btnDefaultParameters
            // 
            this.btnDefaultParameters.AssociatedLabel = null;
            this.btnDefaultParameters.AssociatedMenuName = null;
            this.btnDefaultParameters.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.UserDefined;
            this.btnDefaultParameters.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDefaultParameters.Location = new System.Drawing.Point(626, 83);
            this.btnDefaultParameters.Name = "btnDefaultParameters";
            this.btnDefaultParameters.Required = false;
            this.btnDefaultParameters.Size = new System.Drawing.Size(75, 23);
            this.btnDefaultParameters.TabIndex = 10;
            this.btnDefaultParameters.Text = "Configure";
            this.btnDefaultParameters.UseVisualStyleBackColor = true;
            this.btnDefaultParameters.Click += new System.EventHandler(this.btnDefaultParameters_Click);
            // 
            // btnColumns
            // 
            this.btnColumns.AssociatedLabel = null;
            this.btnColumns.AssociatedMenuName = null;
            this.btnColumns.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.UserDefined;
            this.btnColumns.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnColumns.Location = new System.Drawing.Point(626, 15);
            this.btnColumns.Name = "btnColumns";
            this.btnColumns.Required = false;
            this.btnColumns.Size = new System.Drawing.Size(75, 23);
            this.btnColumns.TabIndex = 8;
            this.btnColumns.Text = "Configure";
            this.btnColumns.UseVisualStyleBackColor = true;
            this.btnColumns.Click += new System.EventHandler(this.btnColumns_Click);
            // 
            // btnOutputOptions
            // 
            this.btnOutputOptions.AssociatedLabel = null;
            this.btnOutputOptions.AssociatedMenuName = null;
            this.btnOutputOptions.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.UserDefined;
            this.btnOutputOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOutputOptions.Location = new System.Drawing.Point(626, 49);
            this.btnOutputOptions.Name = "btnOutputOptions";
            this.btnOutputOptions.Required = false;
            this.btnOutputOptions.Size = new System.Drawing.Size(75, 23);
            this.btnOutputOptions.TabIndex = 9;
            this.btnOutputOptions.Text = "Configure";
            this.btnOutputOptions.UseVisualStyleBackColor = true;
            this.btnOutputOptions.Click += new System.EventHandler(this.btnOutputOptions_Click);
            // 
            // cboOutputFormat
            // 
            this.cboOutputFormat.AssociatedLabel = null;
            this.cboOutputFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboOutputFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOutputFormat.FormattingEnabled = true;
            this.cboOutputFormat.IsDirty = false;
            this.cboOutputFormat.Location = new System.Drawing.Point(343, 49);
            this.cboOutputFormat.Name = "cboOutputFormat";
            this.cboOutputFormat.Required = false;
            this.cboOutputFormat.Size = new System.Drawing.Size(157, 21);
            this.cboOutputFormat.TabIndex = 7;
            this.cboOutputFormat.SelectedIndexChanged += new System.EventHandler(this.cboOutputFormat_SelectedIndexChanged);
            // 
            // cboDataSource
            // 
            this.cboDataSource.AssociatedLabel = null;
            this.cboDataSource.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDataSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDataSource.FormattingEnabled = true;
            this.cboDataSource.IsDirty = false;
            this.cboDataSource.Location = new System.Drawing.Point(343, 17);
            this.cboDataSource.Name = "cboDataSource";
            this.cboDataSource.Required = false;
            this.cboDataSource.Size = new System.Drawing.Size(157, 21);
            this.cboDataSource.TabIndex = 6;
            this.cboDataSource.SelectedIndexChanged += new System.EventHandler(this.cboDataSource_SelectedIndexChanged);
            // 
            // txtTemplateName
            // 
            this.txtTemplateName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTemplateName.AssociatedLabel = null;
            this.txtTemplateName.HiddenText = "";
            this.txtTemplateName.IsDirty = false;
            this.txtTemplateName.Location = new System.Drawing.Point(111, 18);
            this.txtTemplateName.Name = "txtTemplateName";
            this.txtTemplateName.Required = false;
            this.txtTemplateName.ShowCutCopyPasteContextMenu = false;
            this.txtTemplateName.Size = new System.Drawing.Size(121, 19);
            this.txtTemplateName.TabIndex = 4;
            this.txtTemplateName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Comment;
            this.txtTemplateName.UnderlineYOffset = 0;
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.AssociatedLabel = null;
            this.pnlNewEditDelete.BackColor = System.Drawing.Color.Transparent;
            this.pnlNewEditDelete.CanGrowHorizontally = true;
            this.pnlNewEditDelete.CanGrowVertically = false;
            this.pnlNewEditDelete.Controls.Add(this.btnDelete);
            this.pnlNewEditDelete.Controls.Add(this.btnEdit);
            this.pnlNewEditDelete.Controls.Add(this.btnNew);
            this.pnlNewEditDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNewEditDelete.FixedHeight = 0D;
            this.pnlNewEditDelete.FixedWidth = 0D;
            this.pnlNewEditDelete.HeightFactor = 1D;
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 301);
            this.pnlNewEditDelete.Name = "pnlNewEditDelete";
            this.pnlNewEditDelete.Required = false;
            this.pnlNewEditDelete.Size = new System.Drawing.Size(766, 38);
            this.pnlNewEditDelete.TabIndex = 0;
            this.pnlNewEditDelete.WidthFactor = 1D;
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.UserDefined;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(160, 6);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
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
            this.btnEdit.TabIndex = 2;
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
            this.btnNew.TabIndex = 1;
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
            this.pnlGrid.Size = new System.Drawing.Size(766, 293);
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
            this.grdDetails.Size = new System.Drawing.Size(766, 269);
            this.grdDetails.TabIndex = 0;
            this.grdDetails.TabStop = false;
            this.grdDetails.Title = "";
            this.grdDetails.TreeLineColor = System.Drawing.Color.Gray;
            this.grdDetails.UIStyle = Xceed.UI.UIStyle.Office2K;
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
            // txtBaseCompanyID
            // 
            this.txtBaseCompanyID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBaseCompanyID.Location = new System.Drawing.Point(250, 27);
            this.txtBaseCompanyID.Name = "txtBaseCompanyID";
            this.txtBaseCompanyID.Size = new System.Drawing.Size(17, 20);
            this.txtBaseCompanyID.TabIndex = 58;
            this.txtBaseCompanyID.TabStop = false;
            // 
            // txtBaseSiteID
            // 
            this.txtBaseSiteID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBaseSiteID.Location = new System.Drawing.Point(270, 27);
            this.txtBaseSiteID.Name = "txtBaseSiteID";
            this.txtBaseSiteID.Size = new System.Drawing.Size(17, 20);
            this.txtBaseSiteID.TabIndex = 57;
            this.txtBaseSiteID.TabStop = false;
            // 
            // txtBaseUserID
            // 
            this.txtBaseUserID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBaseUserID.Location = new System.Drawing.Point(289, 27);
            this.txtBaseUserID.Name = "txtBaseUserID";
            this.txtBaseUserID.Size = new System.Drawing.Size(17, 20);
            this.txtBaseUserID.TabIndex = 56;
            this.txtBaseUserID.TabStop = false;
            // 
            // txtBasePatientID
            // 
            this.txtBasePatientID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBasePatientID.Location = new System.Drawing.Point(308, 27);
            this.txtBasePatientID.Name = "txtBasePatientID";
            this.txtBasePatientID.Size = new System.Drawing.Size(17, 20);
            this.txtBasePatientID.TabIndex = 55;
            this.txtBasePatientID.TabStop = false;
            // 
            // DataExportTemplate
            // 
            this.Name = "DataExportTemplate";
            this.Size = new System.Drawing.Size(788, 520);
            this.pnlMain.ResumeLayout(false);
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.grpTemplateProperties.ResumeLayout(false);
            this.grpTemplateProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbColumnsAlert)).EndInit();
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code

        #region Button ClickEvents

        /// <summary>
        /// Starts a new, blank template. Errors are shown here and not rethrown, because a click
        /// handler is the top of the call chain.
        /// </summary>
        private void btnNew_Click(object sender, System.EventArgs e)
        {
            string METHODNAME = "btnNew_Click";
            try
            {
                NewRow();
            }
            catch (TortaraException NEe)
            {
                NEe.CallStack.Push(CLASS_NAME, METHODNAME);
                Error.Show(NEe);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqle));
            }
            catch (Exception gene)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, gene));
            }
        }

        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            string METHODNAME = "btnEdit_Click";
            try
            {
                // The mode is set before fetching. FillSource shows its own errors, so the form
                // still enters Edit mode if the fetch fails.
                currentMode = FormModes.Edit;
                // The grid list holds summary templates. FillSource fetches the full one from the
                // service before editing.
                FillSource();
                setFormState();
                SetButtonState();
                // Run after FillSource, so the button states use the full data source Type that
                // GetFullDataSource fetched.
                SetControlState();
            }
            catch (TortaraException NEe)
            {
                NEe.CallStack.Push(CLASS_NAME, METHODNAME);
                Error.Show(NEe);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqle));
            }
            catch (Exception gene)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, gene));
            }
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            string METHODNAME = "btnSave_Click";
            try
            {
                // Returns false both when validation fails and when the service reports a failed
                // save.
                if (SaveData(false))
                {
                    // Only after a successful save does the form go back to View mode, with the
                    // grid enabled and the details locked.
                    currentMode = FormModes.View;
                    setFormState();
                    SetButtonState();
                    // Refresh happens only on a successful save. On failure the form stays in its
                    // mode with the red labels shown.
                    Refresh();
                }
            }
            catch (TortaraException NEe)
            {
                NEe.CallStack.Push(CLASS_NAME, METHODNAME);
                Error.Show(NEe);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqle));
            }
            catch (Exception gene)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, gene));
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            string METHODNAME = "btnCancel_Click";
            try
            {
                if (currentMode == FormModes.View)
                {
                    // The Tag is passed to Close as a string. A null Tag throws, and the error is
                    // shown instead of the form closing.
                    this.Close(this.Tag.ToString());
                    return;
                }
                else
                {
                    // CancelAddorEdit already switches to View mode and reloads from the service.
                    CancelAddorEdit();
                    setFormState();
                    SetButtonState();
                }
            }
            catch (TortaraException NEe)
            {
                NEe.CallStack.Push(CLASS_NAME, METHODNAME);
                Error.Show(NEe);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqle));
            }
            catch (Exception gene)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, gene));
            }

        }

        /// <summary>
        /// Handles the Click event of the btnColumns control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnColumns_Click(object sender, System.EventArgs e)
        {
            string METHODNAME = "btnColumns_Click";
            try
            {
                // The columns dialog works on currentTemplate, so a row must be selected or a new
                // template started first.
                OpenColumnConfiguration();
            }
            catch (TortaraException NEe)
            {
                NEe.CallStack.Push(CLASS_NAME, METHODNAME);
                Error.Show(NEe);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqle));
            }
            catch (Exception gene)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, gene));
            }
        }

        #endregion Button ClickEvents

        #region Grid EventHandlers
        /// <summary>
        /// When a row is clicked on the grid, we want to make sure that we populate the controls with the proper information.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void grdDetails_SelectedRowsChanged(object sender, System.EventArgs e)
        {
            string METHODNAME = "grdDetails_SelectedRowsChanged";

            try
            {
                // With no current row, currentTemplate and the controls are left as they were.
                if (this.grdDetails.CurrentRow != null)
                {
                    // Selection is resolved by id against `templates`. If several templates share
                    // an id, the last one wins.
                    int templateId = Convert.ToInt32(((Xceed.Grid.CellRow)((Xceed.Grid.DataRow)this.grdDetails.CurrentRow)).Cells["id"].Value);

                    foreach (Tortara.Framework.WebAPI.Shared.DataExport.Source source in templates)
                    {
                        if (source.Id == templateId)
                        {
                            // currentTemplate now points at the list entry itself, so changes made
                            // to it also show in `templates` until FillSource replaces it.
                            currentTemplate = source;
                        }
                    }
                    // Runs once after the search. If no template has the row's id, the previous
                    // currentTemplate is shown again.
                    BindControls();
                }
            }
            catch (TortaraException NEe)
            {
                NEe.CallStack.Push(CLASS_NAME, METHODNAME);
                Error.Show(NEe);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqle));
            }
            catch (Exception gene)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, gene));
            }
        }



        /// <summary>
        /// Delete a source and invoke any necessary cleanup. 
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            string METHODNAME = "btnDelete_Click";
            try
            {
                // Nothing is deleted unless the user answers Yes.
                if (MessageBox.Show("Are you sure you want to delete this source?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // A delete goes through SaveData with validation skipped and the template sent
                    // to DeleteSource.
                    if (SaveData(true))
                    {
                        currentMode = FormModes.View;
                        setFormState();
                        SetButtonState();
                        // The reload makes templates.Count reflect the deletion for the empty-list
                        // check below.
                        Refresh();
                        ((App)MainSDIForm.appObject).CodeTables.ReloadSpecific(202);
                    }
                }
                // After the last template is deleted, a blank template takes its place so later
                // handlers always have a non-null currentTemplate.
                if (templates.Count == 0)
                {
                    this.currentTemplate = new Tortara.Framework.WebAPI.Shared.DataExport.Source();
                    this.currentTemplate.Columns = new List<Tortara.Framework.WebAPI.Shared.DataExport.SourceColumn>();
                    this.currentTemplate.DefaultParameters = new List<Tortara.Framework.WebAPI.Shared.DataExport.Parameter>();
                    this.currentTemplate.DataSource = null;
                    setFormState();
                    SetButtonState();
                    BindControls();
                }
            }
            catch (TortaraException NEe)
            {
                NEe.CallStack.Push(CLASS_NAME, METHODNAME);
                Error.Show(NEe);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqle));
            }
            catch (Exception gene)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, gene));
            }
        }
        #endregion Grid Event Handlers

        #region WinForm Events

        /// <summary>
        /// Gets a hydrated data source from within a specific template.
        /// </summary>
        private void FillSource()
        {
            string METHODNAME = "FillTemplate";
            try
            {
                // The template is fetched again by Id, and currentTemplate is replaced with the
                // returned object. It is no longer the same object as the entry in `templates`.
                currentTemplate = Task.Run(() => DataExportServiceWrapper.GetSource(MainSDIForm.Server, currentTemplate.Id)).Result;
                // An Id of 0 means the service found no saved template, so no data source is
                // fetched.
                if (currentTemplate.Id != 0)
                {
                    // A found template has only a summary data source. This step swaps it for the
                    // full one.
                    GetFullDataSource();
                }
            }
            catch (TortaraException nEex)
            {
                nEex.CallStack.Push(CLASS_NAME, METHODNAME);
                Error.Show(nEex);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqle));
            }
            catch (Exception gene)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, gene));
            }
        }

        /// <summary>
        /// Gets the full data source.
        /// </summary>
        private void GetFullDataSource()
        {
            // This swaps the summary DataSource for the full one, including its Type.
            // SetControlState and validateDetails read that Type.
            currentTemplate.DataSource = Task.Run(() => DataExportServiceWrapper.GetDataSource(MainSDIForm.Server, currentTemplate.DataSource.Id)).Result;
        }

        /// <summary>
        /// Opens the output options window.
        /// </summary>
        private void OpenOutputOptionsConfiguration()
        {
            string METHODNAME = "OpenOutputConfiguration";
            try
            {
                // Format id 1 opens the xlsx options dialog and id 2 opens the delimited one. Any
                // other id opens nothing.
                if (currentTemplate.OutputFormatId == 1)
                {
                    // The dialog gets the current options and the template Id. Its result is read
                    // from its options field.
                    DataExportXlsxOptions xlsxForm = new DataExportXlsxOptions(MainSDIForm.Server, currentTemplate.OutputOptions, currentTemplate.Id);
                    // Options are replaced only when the dialog returns OK. Cancelling keeps the
                    // earlier options.
                    if (xlsxForm.ShowDialog() == DialogResult.OK)
                    {
                        currentTemplate.OutputOptions = xlsxForm.options;
                    }
                }
                else if (currentTemplate.OutputFormatId == 2)
                {
                    DataExportDelimitedOptions csvForm = new DataExportDelimitedOptions(MainSDIForm.Server, currentTemplate.OutputOptions, currentTemplate.Id);
                    if (csvForm.ShowDialog() == DialogResult.OK)
                    {
                        currentTemplate.OutputOptions = csvForm.options;
                    }
                }
                // Clears a red Output Options label once the user has been through the dialog.
                ResetLabels();
            }
            catch (TortaraException nEex)
            {
                nEex.CallStack.Push(CLASS_NAME, METHODNAME);
                Error.Show(nEex);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqle));
            }
            catch (Exception gene)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, gene));
            }
        }


        /// <summary>
        /// Opens the default parameter window.
        /// </summary>
        private void OpenDefaultParameterConfiguration()
        {
            string METHODNAME = "OpenDefaultParameterConfiguration";
            try
            {
                // The dialog gets the whole template, and its result is read back from its
                // DefaultParameters property.
                DataExportDefaultParameters defaultParameters = new DataExportDefaultParameters(currentTemplate, MainSDIForm.Server);
                if (defaultParameters.ShowDialog() == DialogResult.OK)
                {
                    // Default parameters change only on OK. Cancelling keeps the earlier list.
                    currentTemplate.DefaultParameters = defaultParameters.DefaultParameters;
                }
            }
            catch (TortaraException nEex)
            {
                nEex.CallStack.Push(CLASS_NAME, METHODNAME);
                Error.Show(nEex);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqle));
            }
            catch (Exception gene)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, gene));
            }

        }

        /// <summary>
        /// Opens the column configuration window/
        /// </summary>
        private void OpenColumnConfiguration()
        {
            string METHODNAME = "OpenColumnConfiguration";
            try
            {
                // Both lists start empty, so the dialog gets non-null lists when the template has
                // no columns or no data source.
                List<Tortara.Framework.WebAPI.Shared.DataExport.Parameter> dataSourceParameters = new List<Tortara.Framework.WebAPI.Shared.DataExport.Parameter>();
                List<Tortara.Framework.WebAPI.Shared.DataExport.SourceColumn> sourceColumns = new List<Tortara.Framework.WebAPI.Shared.DataExport.SourceColumn>();
                // if column configuration already exists, load it up
                if (currentTemplate.Columns != null)
                {
                    // The dialog is given the template's own list, not a copy.
                    sourceColumns = currentTemplate.Columns;
                }
                // if source has been chosen, load its parameter detail
                if (currentTemplate.DataSource != null)
                {
                    // Parameters are reloaded from the service each time, so the dialog sees the
                    // data source's current definition.
                    dataSourceParameters = Task.Run(() => DataExportServiceWrapper.GetDataSource(MainSDIForm.Server, currentTemplate.DataSource.Id)).Result.Parameters.ToList();
                }
                // The dialog gets the data source's parameters and the template's columns. It
                // returns its result in templateColumns.
                DataExportColumnConfiguration columnConfiguration = new DataExportColumnConfiguration(dataSourceParameters, sourceColumns, MainSDIForm.Server);
                if (columnConfiguration.ShowDialog() == DialogResult.OK)
                {
                    // Columns change only on OK.
                    currentTemplate.Columns = columnConfiguration.templateColumns;
                    ResetLabels();
                }
            }
            catch (TortaraException nEex)
            {
                nEex.CallStack.Push(CLASS_NAME, METHODNAME);
                Error.Show(nEex);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqle));
            }
            catch (Exception gene)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, gene));
            }
        }
        /// <summary>
        /// Handles the Click event of the btnDefaultParameters control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnDefaultParameters_Click(object sender, EventArgs e)
        {
            string METHODNAME = "btnDefaultParameters_Click";
            try
            {
                OpenDefaultParameterConfiguration();
            }
            catch (TortaraException NEe)
            {
                NEe.CallStack.Push(CLASS_NAME, METHODNAME);
                Error.Show(NEe);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqle));
            }
            catch (Exception gene)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, gene));
            }
        }

        /// <summary>
        /// Handles the Click event of the btnOutputOptions control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnOutputOptions_Click(object sender, EventArgs e)
        {
            string METHODNAME = "btnOutputOptions_Click";
            try
            {
                OpenOutputOptionsConfiguration();
            }
            catch (TortaraException NEe)
            {
                NEe.CallStack.Push(CLASS_NAME, METHODNAME);
                Error.Show(NEe);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqle));
            }
            catch (Exception gene)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, gene));
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cboOutputFormat control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cboOutputFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            string METHODNAME = "cboOutputFormat_SelectedIndexChanged";
            try
            {
                // Stays true unless the user declines the prompt.
                bool doUpdate = true;

                // DBNull or null means no format is chosen, and then only SetControlState runs.
                if (cboOutputFormat.SelectedValue != DBNull.Value && cboOutputFormat.SelectedValue != null && currentTemplate != null)
                {
                    // The prompt appears only when options already exist for a different, non-zero
                    // format. A first-time choice is taken silently.
                    if (currentTemplate.OutputFormatId != 0 && currentTemplate.OutputOptions != null && currentTemplate.OutputFormatId != Convert.ToInt32(cboOutputFormat.SelectedValue))
                    {
                        if (MessageBox.Show("Changing output formats will clear any existing output format options. Proceed?", "Possible Data loss", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            // For example, a template with format 1 and saved options switched to
                            // 2 loses its options. validateDetails then marks Output Options until
                            // the delimited dialog fills them in.
                            currentTemplate.OutputOptions = null;
                        }
                        else
                        {
                            // Declining keeps both the old format and its options.
                            doUpdate = false;
                        }
                    }

                    if (doUpdate)
                    {
                        currentTemplate.OutputFormatId = Convert.ToInt32(cboOutputFormat.SelectedValue);
                    }
                    else
                    {
                        // Putting the old value back raises this handler again. Because
                        // OutputFormatId still equals that value, no second prompt appears.
                        cboOutputFormat.SelectedValue = currentTemplate.OutputFormatId;
                    }
                }
                // Runs for every change, so the output options button follows the format just set.
                SetControlState();
            }
            catch (TortaraException NEe)
            {
                NEe.CallStack.Push(CLASS_NAME, METHODNAME);
                Error.Show(NEe);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqle));
            }
            catch (Exception gene)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, gene));
            }
        }

        /// <summary>
        /// Gets the data source.
        /// </summary>
        /// <param name="dataSourceId">The data source id.</param>
        /// <returns>The data source.</returns>
        private Tortara.Framework.WebAPI.Shared.DataExport.DataSource GetDataSource(int dataSourceId)
        {
            string METHODNAME = "GetDataSource";
            try
            {
                Tortara.Framework.WebAPI.Shared.DataExport.DataSource dataSource = new Tortara.Framework.WebAPI.Shared.DataExport.DataSource();
                // This blocks until the service returns. Errors are wrapped and rethrown to the
                // calling handler, which shows them.
                dataSource = Task.Run(() => DataExportServiceWrapper.GetDataSource(MainSDIForm.Server, dataSourceId)).Result;
                return dataSource;
            }
            catch (TortaraException nEex)
            {
                nEex.CallStack.Push(CLASS_NAME, METHODNAME);
                throw nEex;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, sqle);
            }
            catch (Exception gene)
            {
                throw new TortaraException("", CLASS_NAME, METHODNAME, gene);
            }
        }
        /// <summary>
        /// Handles the SelectedIndexChanged event of the cboDataSource control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cboDataSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            string METHODNAME = "cboDataSource_SelectedIndexChanged";
            try
            {
                bool doUpdate = true;

                // Acts only on a real selection while a template is current. Otherwise the code
                // falls to the DBNull branch or just recomputes the buttons.
                if (cboDataSource.SelectedValue != DBNull.Value && cboDataSource.SelectedItem != null && currentTemplate != null)
                {
                    // The prompt appears only when columns exist for a different source. Choosing
                    // Yes clears both the columns and the default parameters.
                    if (currentTemplate.DataSource != null && (currentTemplate.DataSource.Id != Convert.ToInt32(cboDataSource.SelectedValue)) && currentTemplate.Columns != null && currentTemplate.Columns.Count > 0)
                    {
                        if (MessageBox.Show("This template already has columns defined for the existing data source. If you change data sources, you will lose all column definitions and default parameters already defined for this template. Do you wish to proceed?", "Possible Data Loss", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            // The two lists are cleared in place, so any other holder of the same
                            // list objects sees them empty too.
                            currentTemplate.DefaultParameters.Clear();
                            currentTemplate.Columns.Clear();

                            doUpdate = true;
                        }
                        else
                        {
                            // Declining puts the combo back on the entry whose Value matches the
                            // current data source's Id. The break stops at the first match.
                            doUpdate = false;
                            foreach (var o in this.cboDataSource.Items)
                            {
                                if (Convert.ToInt32(((Tortara.Framework.Common.NComboBoxItem)o).Value) == currentTemplate.DataSource.Id)
                                {
                                    cboDataSource.SelectedItem = o;
                                    break;
                                }
                            }
                        }
                    }
                    if (doUpdate)
                    {
                        // An accepted change replaces the template's data source with the one
                        // fetched for the selected entry.
                        if (cboDataSource.SelectedItem != null)
                        {
                            // The full data source, including its Type, is fetched from the
                            // service on every accepted change.
                            currentTemplate.DataSource = GetDataSource(Convert.ToInt32(((Tortara.Framework.Common.NComboBoxItem)this.cboDataSource.SelectedItem).Value));
                        }
                    }
                }
                else if (cboDataSource.SelectedValue == DBNull.Value && currentTemplate != null)
                {
                    // Clearing the data source makes validateDetails mark the Data Source label,
                    // and SetControlState disables the Columns and Default Parameters buttons.
                    currentTemplate.DataSource = null;
                }
                // The buttons are recomputed after every change, including a declined one.
                SetControlState();
            }
            catch (TortaraException NEe)
            {
                NEe.CallStack.Push(CLASS_NAME, METHODNAME);
                Error.Show(NEe);
            }
            catch (SqlException sqle)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, sqle));
            }
            catch (Exception gene)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHODNAME, gene));
            }
        }

        #endregion WinForm Events
    }
}
