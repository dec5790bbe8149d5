/*
 * Lets the user pick an export source, set filter conditions, and send the result to a document
 * manager service or to a file on disk. Picking a source runs LoadSource. It fetches the
 * definition, seeds _sourceParameters with default conditions and points _dataSourceParameters at
 * the source's own parameter list. SetSourceMode then shows the condition grid for table and
 * procedure sources, or generated criteria controls for every other type. currentMode switches
 * between View, Insert and Edit, and SetFormState enables controls to match. On export,
 * PrepareExport fills the shared _export request, a dialog supplies the name and target, and
 * ExportData or SaveDataToDisk sends it, auditing successful runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solsalio.Controls;
using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using FormModes = Tortara.Framework.Remote.Shared.Enumerators.FormModes;
using System.Drawing;
using Microsoft.Data.SqlClient;

using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared.DataExport;
using Tortara.Framework.WebAPI.Shared.Classes.Asynchronous;
using System.IO.Compression;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
using Parameter = Tortara.Framework.WebAPI.Shared.DataExport.Parameter;

namespace Solsalio.Client
{
    /// <summary>
    /// A framework SDI child form whose behaviour is driven by two pieces of state: currentMode,
    /// which decides whether the bottom buttons export or save a condition, and _sourceType, which
    /// decides whether conditions come from the grid or from the generated criteria controls.
    /// </summary>
    public class DataExport : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Properties

        List<IExportSource> _sources = new List<IExportSource>();
        List<DataSource> _dataSources = new List<DataSource>();

        /// <summary>
        /// Parameter definitions of the current source's data source. After LoadSource it is the
        /// source's own list rather than a copy. It feeds the generated criteria controls and the
        /// column combo, and it is what gets exported for view and Stream sources.
        /// ValidateParameters writes each control's value back into these same objects.
        /// </summary>
        List<Parameter> _dataSourceParameters = new List<Parameter>();
        /// <summary>
        /// Conditions shown in the grid, seeded from the source's default parameters and then added
        /// to, replaced or removed by SaveParameter and DeleteRow. BindGrid adds one row per item
        /// in list order, so item i is always grid row i. DeleteRow, SaveParameter and the
        /// row-change handler all index this list with the grid's row index.
        /// </summary>
        List<Parameter> _sourceParameters = new List<Parameter>();
        /// <summary>
        /// The list handed to _export.ExportParameters. PrepareExport replaces it with a new list
        /// on each call, and ValidateParameters empties it first, so a failed validation leaves it
        /// empty.
        /// </summary>
        List<Parameter> _exportParameters = new List<Parameter>();

        Parameter _currentDefaultParameter = new Parameter();
        /// <summary>
        /// Definition of the column chosen in cboParameter, or null when none is chosen or the name
        /// is not found. LoadConditions, InitValueControl, LoadOptions, ValidateDetails and
        /// SaveParameter all read it. LoadParameterCombo sets it to null when it refills the column
        /// list.
        /// </summary>
        Parameter _currentParameter = new Parameter();
        /// <summary>
        /// The grid condition at the current row. It is set by grdParameters_CurrentRowChanged and
        /// read by BindControls to fill the details panel. It keeps its last value while the grid
        /// has no current row.
        /// </summary>
        Parameter _currentExportParameter = new Parameter();

        /// <summary>
        /// Rebuilt on each condition combo selection. SaveParameter attaches this same instance to
        /// the condition it creates, so conditions saved without picking another condition share
        /// one object.
        /// </summary>
        ParameterCondition _selectedCondition = new ParameterCondition();

        /// <summary>
        /// The value editor currently placed in grpProperties, created by InitValueControl.
        /// BindControls, ValidateDetails and SaveParameter cast it to the control type of
        /// _currentParameter, so it has to be rebuilt whenever the column changes.
        /// </summary>
        private System.Windows.Forms.Control _currentValueControl = null;

        /// <summary>
        /// Source definition fetched by GetSource in LoadSource. PrepareExport puts it on
        /// _export.Source, and btnExport_Click passes it to the export dialog.
        /// </summary>
        private Source _currentSource = null;
        /// <summary>
        /// One request object reused for every export from this form. FileName, DocumentSubtypeId
        /// and Description keep their previous values until the next dialog run overwrites them.
        /// </summary>
        private Export _export = new Export();

        /// <summary>
        /// Criteria summary sent in the audit record. It starts empty and is assigned only in
        /// ValidateParameters, which runs only for view and Stream sources. Grid-driven exports
        /// therefore audit whatever value it last held.
        /// </summary>
        private string _audit_string5 = "";

        /// <summary>
        /// Starts empty and is assigned only in SaveDataToDisk. AuditRunDataExport sends its
        /// current value.
        /// </summary>
        private string _directory = "";

        int _currentRow = 0;
        /// <summary>
        /// Code table service taken from the application object in InitSources and used only to
        /// bind the source combo.
        /// </summary>
        CodeTable _ctCodeTable;
        /// <summary>
        /// Passed with each method's methodName into every wrapped exception and pushed onto the
        /// call stack of rethrown framework exceptions, so that errors name the class and method
        /// they passed through.
        /// </summary>
        private string CLASS_NAME = "DataExportTemplate";
        #endregion

        #region Form Methods

        /// <summary>
        /// Required default constructor.
        /// </summary>
        public DataExport()
        {
            // Creates the designer controls and wires their event handlers. It must run before
            // InitForm, because InitForm and everything it calls use those controls.
            this.InitializeComponent();
        }

        /// <summary>
        /// Displays a form and passes arguments
        /// </summary>
        /// <param name="arguments"></param>
        public override void Display(params object[] arguments)
        {
            // Each method stores its own name for the error handling below. SQL errors are caught
            // before the general Exception branch so that they are wrapped with the same class and
            // method.
            string methodName = "Display";

            try
            {
                // Both Display overloads ignore their arguments and only initialise the form.
                this.InitForm();
            }
            catch (TortaraException ex)
            {
                // Framework exceptions get this method added to their call stack and are rethrown.
                // SQL and other exceptions are wrapped into a new framework exception with this
                // class and method.
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Displays a form and optionally passes an array of strings.
        /// </summary>        
        /// <param name="arguments"></param>
        public override void Display(params string[] arguments)
        {
            // Behaves exactly like the object overload: the strings are not used, and only
            // InitForm runs.
            string methodName = "Display";

            try
            {
                this.InitForm();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Initializes the form
        /// </summary>
        private void InitForm()
        {
            string methodName = "InitForm";

            try
            {

                // The form opens in View mode, and SetFormState below reads this mode.
                this.currentMode = FormModes.View;

                // SetFormState runs before any source is loaded. _sourceParameters is still empty,
                // so Edit and Delete start disabled.
                this.SetFormState();
                // Filling cboSource is the last step. Choosing a source in it later drives
                // LoadSource through cboSource_SelectedIndexChanged.
                this.InitSources();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Initialises combo boxes
        /// </summary>
        private void InitSources()
        {
            string methodName = "InitSources";
            try
            {
                // The application object is cast to App to reach its code tables. The same cast is
                // used elsewhere in the form for the user id, machine name, site list and security
                // collection.
                this._ctCodeTable = ((App)MainSDIForm.appObject).CodeTables;

                // Only sources the current user is allowed to see, and that are active, are
                // listed.
                _ctCodeTable.BindComboBoxWithSecurityAndActiveStatus(new CodeTableItemCollection(), this.cboSource, 202, ((App)MainSDIForm.appObject).SecurityAccessCollection, 14);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Rebuilds the three grid columns each time a grid-driven source is shown. BindGrid fills
        /// cells by index 0, 1 and 2, so the order in which the columns are added here must match
        /// the order of the cell values written there.
        /// </summary>
        private void InitGrid()
        {
            string methodName = "InitGrid";

            try
            {
                string label = "";

                // Only Table and Storedprocedure sources label the first column "Column". All
                // other source types label it "Parameter".
                if (_currentSource.DataSource.Type == DataSourceType.procedure || _currentSource.DataSource.Type == DataSourceType.table)
                {
                    label = "Column";
                }
                else
                {
                    label = "Parameter";
                }

                // The columns are added inside BeginInit and EndInit so that the grid lays out
                // once.
                this.grdParameters.BeginInit();

                // The columns are cleared first so that loading another source does not add a
                // second set of three.
                this.grdParameters.Columns.Clear();

                // All three columns hold strings: the parameter's display text, the condition's
                // description and the parameter's display value, as written by BindGrid.
                Xceed.Grid.Column column1 = new Xceed.Grid.Column("ParameterDisplayName", typeof(string));
                Xceed.Grid.Column column2 = new Xceed.Grid.Column("Condition", typeof(string));
                Xceed.Grid.Column column3 = new Xceed.Grid.Column("Value", typeof(string));

                column1.Title = label;
                // The widths add up to 200 + 200 + 346 = 746 pixels, which is inside the 766-pixel
                // grid set in the designer.
                column1.Width = 200;
                column2.Width = 200;
                column3.Width = 346;

                this.grdParameters.Columns.Add(column1);
                this.grdParameters.Columns.Add(column2);
                this.grdParameters.Columns.Add(column3);

                grdParameters.EndInit();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Sets the form state of controls on display mode
        /// </summary>
        private void SetFormState()
        {

            // Reads currentMode, so every caller sets the mode first. It only changes enabled,
            // locked and text states, and never data.
            string methodName = "setFormState";

            try
            {
                switch (this.currentMode)
                {
                    // View mode locks the details panel. Insert and Edit unlock it and disable the
                    // grid and source combo, so the row being edited cannot change.
                    case FormModes.View:
                        // In View mode the grid is enabled so that rows can be selected, which
                        // drives BindControls through the row-change handler.
                        this.grdParameters.Enabled = true;
                        CommonMethods.LockControls(this.pnlDetails, true);
                        this.btnExport.Text = "Export";
                        this.btnClose.Text = "Close";
                        this.btnNew.Enabled = true;
                        // Edit and Delete are enabled only when there is at least one condition to
                        // act on.
                        this.btnDelete.Enabled = _sourceParameters.Count > 0 ? true : false;
                        this.btnEdit.Enabled = _sourceParameters.Count > 0 ? true : false;
                        this.cboSource.Enabled = true;


                        break;
                    // Insert and Edit set identical states. The export button becomes Save and the
                    // close button becomes Cancel, which btnExport_Click and btnClose_Click
                    // interpret through currentMode.
                    case FormModes.Insert:
                        this.grdParameters.Enabled = false;
                        this.btnExport.Text = "Save";
                        this.btnClose.Text = "Cancel";
                        this.btnNew.Enabled = false;
                        this.btnDelete.Enabled = false;
                        this.btnEdit.Enabled = false;
                        this.cboSource.Enabled = false;

                        CommonMethods.LockControls(this.pnlDetails, false);

                        break;
                    case FormModes.Edit:
                        this.grdParameters.Enabled = false;
                        this.btnExport.Text = "Save";
                        this.btnClose.Text = "Cancel";
                        this.btnNew.Enabled = false;
                        this.btnDelete.Enabled = false;
                        this.btnEdit.Enabled = false;
                        this.cboSource.Enabled = false;

                        CommonMethods.LockControls(this.pnlDetails, false);

                        break;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Chooses the layout for the source type that LoadSource just stored in _sourceType. It
        /// must run after LoadSource has filled _sourceParameters and _dataSourceParameters,
        /// because BindGrid and InitParameterControls read them.
        /// </summary>
        private void SetSourceMode()
        {
            string methodName = "SetSourceMode";

            try
            {

                // Table and Storedprocedure sources use the condition grid with Add, Edit and
                // Delete. Every other type uses the generated criteria panel.
                if (_sourceType == DataSourceType.table || _sourceType == DataSourceType.procedure)
                {
                    this.pnlParameters.Visible = false;
                    this.grdParameters.Visible = true;
                    // InitGrid runs before BindGrid because BindGrid writes cells by column index
                    // and needs the three columns to exist.
                    this.InitGrid();
                    this.BindGrid();
                    this.pnlDetails.Visible = true;
                    this.pnlNewEditDelete.Visible = true;
                }
                else
                {
                    this.grdParameters.Visible = false;
                    this.pnlParameters.Visible = true;
                    this.pnlDetails.Visible = false;
                    this.pnlNewEditDelete.Visible = false;

                    // The criteria controls are generated from _dataSourceParameters. The
                    // condition details panel and the Add, Edit and Delete buttons are hidden for
                    // these source types.
                    this.InitParameterControls();
                }

                // Called last so that Edit and Delete reflect how many default conditions the
                // newly loaded source brought.
                this.SetFormState();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Copied from the current source's data source type in LoadSource and read by
        /// SetSourceMode, LoadSource and PrepareExport. Before any source is loaded it holds the
        /// enum's default value.
        /// </summary>
        DataSourceType _sourceType;

        /// <summary>
        /// Builds one row per data source parameter inside grpCriteria. Labels sit at x 20 and
        /// controls at x 150. The first row is at y 30, and controls sit 3 pixels higher so that
        /// they line up with their labels.
        /// </summary>
        private void InitParameterControls()
        {
            // All earlier criteria controls are removed, because ValidateParameters finds controls
            // by parameter name and duplicate names would clash.
            this.grpCriteria.Controls.Clear();
            // Layout constants for the generated rows. controlY grows as rows are added, and the
            // other three stay fixed.
            int descLabelX = 20;
            int controlX = 150;
            int controlY = 30;
            int verticalShiftValue = -3;

            // With no parameters the group box stays empty, which ValidateParameters then treats
            // as valid.
            if (_dataSourceParameters != null)
            {
                foreach (var parameter in _dataSourceParameters)
                {
                    // A grid condition with the same name pre-fills the criteria field.
                    var existing_parameter = _sourceParameters.Where(p => p.Name == parameter.Name).FirstOrDefault();
                    if (existing_parameter != null)
                    {
                        // The value is written into the definition object itself. Since
                        // _dataSourceParameters is the source's own list, the carried-over value
                        // stays on that object for the rest of this source's use.
                        parameter.Value = existing_parameter.Value;
                    }

                    // Create a label for the parameter
                    System.Windows.Forms.Label lblParameter = new Tortara.Framework.Controls.NLabel();

                    // The colon is part of the label text, and the hidden-parameter checks below
                    // test this text in lower case. Any display text containing "user id",
                    // "workstation id" or "sitelist" anywhere qualifies. For example, "Created
                    // User ID" gives "created user id:" and is hidden.
                    lblParameter.Text = parameter.DisplayText + ":";
                    // The label is named "lbl" plus the parameter name so that it never matches
                    // the control named after the parameter, which ValidateParameters looks up
                    // with Controls.Find.
                    lblParameter.Name = "lbl" + parameter.Name;
                    lblParameter.Width = 120;

                    // Parameters whose label mentions a user or workstation id or the site list are
                    // filled from the session and hidden. The user never enters them.
                    var isHiddenControl = false;
                    object hiddenValue = null;

                    if (lblParameter.Text.ToLower().Contains("user id")
                        || lblParameter.Text.ToLower().Contains("workstation id")
                        || lblParameter.Text.ToLower().Contains("sitelist"))
                    {
                        lblParameter.Visible = false;
                        isHiddenControl = true;

                        if (lblParameter.Text.ToLower().Contains("user id"))
                        {
                            // Hidden values are held as strings so that the (string) casts in each
                            // case below can read them. The user id is converted here with
                            // ToString.
                            hiddenValue = ((App)MainSDIForm.appObject).UserID.ToString();
                        }
                        else if (lblParameter.Text.ToLower().Contains("workstation id"))
                        {
                            hiddenValue = ((App)MainSDIForm.appObject).MachineName;
                        }
                        else if (lblParameter.Text.ToLower().Contains("sitelist"))
                        {
                            // The site list's active sites are turned into one string with
                            // ToString, and that text is what gets exported.
                            hiddenValue = ((App)MainSDIForm.appObject).SiteList.UserActiveSites.ToString();
                        }                      
                    }

                    // Only the five cases below create a control and add the label. Any other
                    // control type adds nothing to the group box, but the row position still
                    // advances by 35 pixels, leaving a blank row.
                    switch (parameter.ParameterControlType)
                    {
                        case ParameterControlType.SimpleTextBox:
                            Tortara.Framework.Controls.NSimpleTextBox txtParameter = new Tortara.Framework.Controls.NSimpleTextBox();
                            // The control takes the exact parameter name, which is the key
                            // ValidateParameters uses to find it again.
                            txtParameter.Name = parameter.Name;
                            txtParameter.AssociatedLabel = lblParameter;
                            txtParameter.Width = 80;

                            this.grpCriteria.Controls.Add(txtParameter);
                            txtParameter.Location = new Point(controlX, (controlY + verticalShiftValue));

                            // Only the simple text box sets an explicit anchor. The other
                            // generated controls keep their default.
                            txtParameter.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                            this.grpCriteria.Controls.Add(lblParameter);
                            lblParameter.Location = new Point(descLabelX, controlY);

                            // MaxLength is applied only when a positive limit is configured. Zero
                            // or less leaves the text box default.
                            if (parameter.ValueMaxLength > 0)
                            {
                                txtParameter.MaxLength = parameter.ValueMaxLength;
                            }

                            // A carried-over value is shown first, and a hidden value may then
                            // replace it below.
                            if (parameter.Value != null)
                            {
                                txtParameter.Text = parameter.Value;
                            }

                            // A hidden value always overrides any value carried over from before.
                            if (isHiddenControl)
                            {
                                txtParameter.Text = (string)hiddenValue;
                                txtParameter.Visible = false;
                            }
                            break;

                        // Numeric boxes get no MaxLength, even when the parameter defines one.
                        case ParameterControlType.NumericTextBox:
                            Tortara.Framework.Controls.NNumericTextBox txtNumeric = new Tortara.Framework.Controls.NNumericTextBox();
                            txtNumeric.Name = parameter.Name;
                            txtNumeric.AssociatedLabel = lblParameter;
                            txtNumeric.Width = 80;

                            this.grpCriteria.Controls.Add(txtNumeric);
                            txtNumeric.Location = new Point(controlX, (controlY + verticalShiftValue));

                            this.grpCriteria.Controls.Add(lblParameter);
                            lblParameter.Location = new Point(descLabelX, controlY);

                            if (parameter.Value != null)
                            {
                                txtNumeric.Text = parameter.Value;
                            }

                            if (isHiddenControl)
                            {
                                txtNumeric.Text = (string)hiddenValue;
                                txtNumeric.Visible = false;
                            }
                            break;

                        case ParameterControlType.Date:
                            // The calendar is placed at the same row position as the text boxes
                            // and keeps its own default width.
                            Tortara.Framework.Controls.NJanusCalendar cal = new Tortara.Framework.Controls.NJanusCalendar();
                            cal.Name = parameter.Name;
                            cal.AssociatedLabel = lblParameter;

                            this.grpCriteria.Controls.Add(cal);
                            cal.Location = new Point(controlX, (controlY + verticalShiftValue));

                            this.grpCriteria.Controls.Add(lblParameter);
                            lblParameter.Location = new Point(descLabelX, controlY);

                            if (parameter.Value != null)
                            {
                                cal.Text = parameter.Value;
                            }

                            if (isHiddenControl)
                            {
                                cal.Text = (string)hiddenValue;
                                cal.Visible = false;
                            }
                            break;

                        case ParameterControlType.ComboBox:
                            // lblTemp is never added to the form. It only measures each option's
                            // text width through PreferredWidth.
                            Tortara.Framework.Controls.NStandardCombo cmbParameter = new Tortara.Framework.Controls.NStandardCombo();
                            System.Windows.Forms.Label lblTemp = new Label();
                            int comboSize = 0;
                            int textLength = 0;

                            cmbParameter.Name = parameter.Name;
                            cmbParameter.AssociatedLabel = lblParameter;

                            // Optional combos start with an "All" item whose value is
                            // DBNull.Value. Required combos never get it, so they must have a real
                            // option chosen.
                            if (!parameter.Required)
                            {
                                // Add all blank option
                                NComboBoxItem blankItem = new NComboBoxItem() { Text = "All", Value = DBNull.Value };
                                cmbParameter.Items.Add(blankItem);
                            }

                            // Options are added in the order the parameter lists them, after the
                            // optional "All" item.
                            foreach (ParameterOption opt in parameter.Options)
                            {
                                lblTemp.Text = opt.Display;
                                textLength = lblTemp.PreferredWidth;

                                // The combo width follows the widest option text, capped at 300,
                                // plus 40 for the drop-down button. For example, 120 gives 160 and
                                // 500 gives 340. The "All" item is not measured, and with no
                                // options the width stays 0.
                                if (textLength > comboSize)
                                {
                                    if (textLength > 300)
                                    {
                                        textLength = 300;
                                    }
                                    comboSize = textLength + 40;
                                }

                                cmbParameter.Items.Add(new NComboBoxItem() { Text = opt.Display, Value = opt.Value });
                            }

                            // The measuring label is disposed once every option has been sized.
                            lblTemp.Dispose();
                            cmbParameter.Width = comboSize;

                            this.grpCriteria.Controls.Add(cmbParameter);
                            cmbParameter.Location = new Point(controlX, (controlY + verticalShiftValue));

                            this.grpCriteria.Controls.Add(lblParameter);
                            lblParameter.Location = new Point(descLabelX, controlY);

                            // Stored values are matched against each item's value, so a
                            // carried-over value selects the matching option even when its display
                            // text differs.
                            if (parameter.Value != null)
                            {
                                foreach (object item in cmbParameter.Items)
                                {
                                    // Items are matched on the string form of their value. If
                                    // several items match, the last one stays selected.
                                    if ((((NComboBoxItem)item).Value).ToString() == parameter.Value)
                                    {
                                        cmbParameter.SelectedItem = (item);
                                    }
                                }
                            }
                            else
                            {
                                // With no stored value, the first item is selected. For optional
                                // combos, that first item is "All".
                                cmbParameter.SelectedIndex = 0;
                            }

                            // Setting Text on a hidden combo sets the session value as its text
                            // rather than choosing one of its items.
                            if (isHiddenControl)
                            {
                                cmbParameter.Text = (string)hiddenValue;
                                cmbParameter.Visible = false;
                            }
                            break;

                        case ParameterControlType.CheckedListBox:
                            // The checked list is 200 pixels wide, and its options come straight
                            // from the parameter with no "All" item.
                            Tortara.Framework.Controls.NCheckedListBox selParameter = new Tortara.Framework.Controls.NCheckedListBox();
                            selParameter.Name = parameter.Name;
                            selParameter.AssociatedLabel = lblParameter;
                            selParameter.Width = 200;

                            foreach (ParameterOption opt in parameter.Options)
                            {
                                selParameter.Items.Add(new NComboBoxItem() { Text = opt.Display, Value = opt.Value });
                            }

                            this.grpCriteria.Controls.Add(selParameter);
                            selParameter.Location = new Point(controlX, (controlY + verticalShiftValue));

                            this.grpCriteria.Controls.Add(lblParameter);
                            lblParameter.Location = new Point(descLabelX, controlY);

                            if (parameter.Value != null)
                            {
                                // Stored values are split on commas, so an option value that
                                // itself contains a comma never matches.
                                List<string> values = parameter.Value.Split(',').ToList();

                                for (int i = 0; i < selParameter.Items.Count; i++)
                                {
                                    string value = ((selParameter.Items[i] as NComboBoxItem).Value).ToString();

                                    if (values.Find(x => x == value) != null)
                                    {
                                        selParameter.SetItemChecked(i, true);
                                    }
                                }
                            }

                            // A multiselect row takes 74 extra pixels on top of the usual 35,
                            // giving a 109-pixel step to the next row.
                            controlY = controlY + 74;

                            if (isHiddenControl)
                            {
                                selParameter.Text = (string)hiddenValue;
                                selParameter.Visible = false;
                            }
                            break;
                    }

                    // Each criteria row is 35 pixels below the one before. For example, rows sit
                    // at 30, 65, 100 and so on.
                    controlY = controlY + 35;
                }
            }
        }

        /// <summary>
        /// Strips punctuation from typed values before they are stored. ValidateParameters,
        /// ValidateDetails and SaveParameter run text and numeric input through it, and the numeric
        /// paths re-add a leading minus sign because '-' is in the removed set.
        /// </summary>
        private string CleanString(string strIn)
        {
            // The builder is sized to the input length, which is the longest the result can be.
            StringBuilder sb = new StringBuilder(strIn.Length);
            // Every character in the listed set is dropped, and all others are kept in order. For
            // example, "O'Brien-Smith_2" becomes "OBrienSmith2". Passing null throws.
            foreach (char c in strIn.Where(c => !"?&^$#@!()+-,:;<>’'-_*".Contains(c)))
            {
                sb.Append(c);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Validates the criteria parameters and reads their values from the criteria controls
        /// </summary>
        private bool ValidateParameters()
        {
            string methodName = "ValidateExport";

            try
            {
                bool isValid = true;

                // Only direct children of grpCriteria are visited. These are the generated labels
                // and controls from InitParameterControls.
                foreach (Control ctrl in this.grpCriteria.Controls)
                {
                    // Labels whose text is "*" keep their colour. Every other label is reset
                    // before the required fields are checked again.
                    if (ctrl is Label && ctrl.Text != "*")
                    {
                        ctrl.ForeColor = Color.Empty;
                    }
                }

                // The list is emptied so that a failed validation does not leave values from an
                // earlier run in place.
                if (_exportParameters.Count > 0)
                {
                    _exportParameters.Clear();
                }

                this.lblRequired.Visible = false;

                // Each parameter's control is found by its exact name among direct children only.
                // The control type in the switch must match the one InitParameterControls built
                // for the same parameter, or the as-cast yields null.
                foreach (Parameter par in _dataSourceParameters)
                {
                    switch (par.ParameterControlType)
                    {
                        case ParameterControlType.NumericTextBox:

                            var numeric_text_parameter_control = new Tortara.Framework.Controls.NNumericTextBox();
                            numeric_text_parameter_control = this.grpCriteria.Controls.Find(par.Name, false).FirstOrDefault() as Tortara.Framework.Controls.NNumericTextBox;

                            // An empty box is an error only for required parameters. Optional ones
                            // are sent as null, so an earlier value does not linger.
                            if (numeric_text_parameter_control.Text == String.Empty)
                            {
                                if (par.Required)
                                {
                                    isValid = false;
                                    numeric_text_parameter_control.AssociatedLabel.ForeColor = Color.Firebrick;
                                }
                                else
                                {
                                    par.Value = null;
                                }
                            }
                            else
                            {
                                // Typed text goes through CleanString before it is stored.
                                // Calendar and combo values are stored as they are.
                                par.Value = (numeric_text_parameter_control.Text.StartsWith("-") ? "-" : "") + this.CleanString(numeric_text_parameter_control.Text);
                            }

                            break;

                        case ParameterControlType.SimpleTextBox:

                            var text_parameter_control = new Tortara.Framework.Controls.NSimpleTextBox();
                            text_parameter_control = this.grpCriteria.Controls.Find(par.Name, false).FirstOrDefault() as Tortara.Framework.Controls.NSimpleTextBox;

                            if (text_parameter_control.Text == String.Empty)
                            {
                                if (par.Required)
                                {
                                    isValid = false;
                                    text_parameter_control.AssociatedLabel.ForeColor = Color.Firebrick;
                                }
                                else
                                {
                                    par.Value = null;
                                }
                            }
                            else
                            {
                                // For example, "A-B_C" is stored as "ABC".
                                par.Value = this.CleanString(text_parameter_control.Text);
                            }

                            break;

                        case ParameterControlType.Date:

                            var calendar_parameter_control = new Tortara.Framework.Controls.NJanusCalendar();
                            calendar_parameter_control = this.grpCriteria.Controls.Find(par.Name, false).FirstOrDefault() as Tortara.Framework.Controls.NJanusCalendar;

                            if (calendar_parameter_control.Text == String.Empty)
                            {
                                if (par.Required)
                                {
                                    isValid = false;
                                    calendar_parameter_control.AssociatedLabel.ForeColor = Color.Firebrick;
                                }
                                else
                                {
                                    par.Value = null;
                                }

                            }
                            else
                            {
                                // Calendar text is passed on as displayed, without cleaning or
                                // date parsing.
                                par.Value = calendar_parameter_control.Text;
                            }

                            break;

                        case ParameterControlType.ComboBox:
                            var combo_parameter_control = new Tortara.Framework.Controls.NStandardCombo();
                            combo_parameter_control = this.grpCriteria.Controls.Find(par.Name, false).FirstOrDefault() as Tortara.Framework.Controls.NStandardCombo;

                            // The "All" item carries DBNull as its value, so choosing it counts as
                            // no value. Optional combos then send null.
                            if (combo_parameter_control.SelectedItem == null || combo_parameter_control.SelectedValue == DBNull.Value)
                            {
                                if (par.Required)
                                {
                                    isValid = false;
                                    combo_parameter_control.AssociatedLabel.ForeColor = Color.Firebrick;
                                }
                                else
                                {
                                    par.Value = null;
                                }
                            }
                            else
                            {
                                // The selected item's value, not its display text, is sent. For
                                // example, an option shown as "Closed" with value 3 sends "3".
                                par.Value = ((combo_parameter_control.SelectedItem as NComboBoxItem).Value).ToString();
                            }

                            break;

                        case ParameterControlType.CheckedListBox:

                            var multiselect_parameter_control = new Tortara.Framework.Controls.NCheckedListBox();
                            multiselect_parameter_control = this.grpCriteria.Controls.Find(par.Name, false).FirstOrDefault() as Tortara.Framework.Controls.NCheckedListBox;

                            // When nothing is checked, every option is sent. For example, options
                            // 1, 2 and 3 with none ticked give "1,2,3", so an empty multiselect
                            // means "all".
                            if (multiselect_parameter_control.CheckedItems.Count == 0)
                            {
                                StringBuilder value = new StringBuilder();

                                foreach (NComboBoxItem item in multiselect_parameter_control.Items)
                                {
                                    value.Append((item.Value).ToString());
                                    value.Append(',');
                                }
                                // Removes the trailing comma, so "1,2,3," becomes "1,2,3".
                                value.Length--;

                                par.Value = value.ToString();
                            }
                            else
                            {
                                StringBuilder value = new StringBuilder();

                                // Checked values are joined in list order. For example, ticking
                                // the items with values 4 and 7 gives "4,7".
                                foreach (NComboBoxItem item in multiselect_parameter_control.CheckedItems)
                                {
                                    value.Append((item.Value).ToString());
                                    value.Append(',');
                                }
                                value.Length--;

                                par.Value = value.ToString();
                            }

                            break;
                    }

                    // The audit summary is rebuilt from all parameters on every pass, so after the
                    // loop it holds every display text with its final value. For example: "From: 1
                    // To: 5 ".
                    _audit_string5 = "";

                    for (int i = 0; i < _dataSourceParameters.Count; i++)
                    {
                        _audit_string5 += _dataSourceParameters[i].DisplayText.ToString() +
                                    ": " + _dataSourceParameters[i].Value + " ";
                    }
                }

                // lblRequired is shown only after every parameter has been checked, so all missing
                // fields are marked together.
                if (!isValid)
                {
                    this.lblRequired.Visible = true;
                }

                return isValid;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Removes the grid's current condition from _sourceParameters and redraws the grid. It
        /// relies on BindGrid's one-to-one order between rows and list items.
        /// </summary>
        private void DeleteRow()
        {
            string methodName = "DeleteRow";

            try
            {
                // Grid rows are added in list order by BindGrid, so a row's index is also its
                // index in _sourceParameters. Any change to binding order has to keep this true.
                var row = this.grdParameters.DataRows.IndexOf(this.grdParameters.CurrentRow);

                this._sourceParameters.RemoveAt(row);

                // When the last row was removed, _currentRow steps back one so that it stays
                // inside the list.
                if (_currentRow == this._sourceParameters.Count && _sourceParameters.Count > 0)
                {
                    _currentRow -= 1;
                }

                // The grid is rebuilt from the shortened list before SetFormState runs, which
                // disables Edit and Delete when the list has become empty.
                this.RefreshGrid();
                this.SetFormState();

                // Once no conditions remain, the detail combos are cleared and the placeholder is
                // shown again.
                if (_sourceParameters.Count == 0)
                {
                    ClearControls();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Refreshes grid to update the UI with the latest changes made 
        /// </summary>
        private void RefreshGrid()
        {
            string methodName = "RefreshGrid";

            try
            {
                // Thin wrapper that adds its own name to the error chain before rebuilding the
                // grid.
                this.BindGrid();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Reloads the grid based on the parameters list;
        /// </summary>
        private void BindGrid()
        {
            // Rebuilds all rows from _sourceParameters. Rows are added in list order, which is the
            // index correspondence that DeleteRow, SaveParameter and the row-change handler depend
            // on.
            string methodName = "BindGrid";

            try
            {
                // The selection is cleared before the rows, so that no selected row points at a
                // removed row.
                if (this.grdParameters.DataRows != null)
                {
                    this.grdParameters.SelectedRows.Clear();
                    this.grdParameters.DataRows.Clear();
                }

                if (_sourceParameters.Count > 0)
                {
                    foreach (Parameter par in _sourceParameters)
                    {
                        // Each row is created, its three cells are set in the column order from
                        // InitGrid, and EndEdit commits it before the next row starts.
                        var row = this.grdParameters.DataRows.AddNew();

                        row.Cells[0].Value = (par.DisplayText);
                        row.Cells[1].Value = (par.Condition.Description);
                        row.Cells[2].Value = (par.DisplayValue);

                        row.EndEdit();
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Shows the selected grid condition in the detail controls. Errors are shown here instead
        /// of thrown, because this runs from the row-change event.
        /// </summary>
        private void BindControls()
        {
            // Runs from the row-change handler, so the details panel always reflects the selected
            // condition while the grid is in View mode.
            string methodName = "BindControls";

            try
            {
                if (_currentExportParameter != null)
                {
                    // The column item is matched on the parameter name, which LoadParameterCombo
                    // stores as each item's value.
                    foreach (object item in cboParameter.Items)
                    {
                        if (((item as NComboBoxItem).Value).ToString() == _currentExportParameter.Name)
                        {
                            cboParameter.SelectedItem = (item);
                        }
                    }
                    // The column is set by value after the loop. Its change event then rebuilds
                    // the condition list and the value editor before the condition and value are
                    // set below.
                    cboParameter.SelectedValue = _currentExportParameter.Name;
                    // The condition id is matched against the "id" value member that
                    // LoadConditions bound to the condition combo.
                    cboCondition.SelectedValue = _currentExportParameter.Condition.Id;

                    switch (_currentExportParameter.ParameterControlType)
                    {
                        case ParameterControlType.ComboBox:

                            var combo_parameter_control = new Tortara.Framework.Controls.NStandardCombo();
                            // The cast assumes the current value control was built for this
                            // parameter's control type.
                            combo_parameter_control = (Tortara.Framework.Controls.NStandardCombo)_currentValueControl;

                            // If several items share the stored value, the last match stays
                            // selected.
                            foreach (object item in combo_parameter_control.Items)
                            {
                                if (((item as NComboBoxItem).Value).ToString() == _currentExportParameter.Value)
                                {
                                    combo_parameter_control.SelectedItem = (item);
                                }
                            }
                            break;

                        case ParameterControlType.SimpleTextBox:

                            var text_parameter_control = new Tortara.Framework.Controls.NSimpleTextBox();
                            text_parameter_control = (Tortara.Framework.Controls.NSimpleTextBox)_currentValueControl;
                            // Text and numeric values are shown exactly as stored, which is the
                            // cleaned text SaveParameter wrote.
                            text_parameter_control.Text = _currentExportParameter.Value;
                            break;

                        case ParameterControlType.NumericTextBox:

                            var numeric_text_parameter_control = new Tortara.Framework.Controls.NNumericTextBox();
                            numeric_text_parameter_control = (Tortara.Framework.Controls.NNumericTextBox)_currentValueControl;
                            numeric_text_parameter_control.Text = _currentExportParameter.Value;

                            break;

                        case ParameterControlType.CheckedListBox:

                            var multiselect_parameter_control = new Tortara.Framework.Controls.NCheckedListBox();
                            multiselect_parameter_control = (Tortara.Framework.Controls.NCheckedListBox)_currentValueControl;
                            // Existing ticks are not cleared first. Each item whose value appears
                            // in the comma list is ticked.
                            List<string> values = _currentExportParameter.Value.Split(',').ToList();

                            for (int i = 0; i < multiselect_parameter_control.Items.Count; i++)
                            {
                                string value = ((multiselect_parameter_control.Items[i] as NComboBoxItem).Value).ToString();

                                if (values.Find(x => x == value) != null)
                                {
                                    multiselect_parameter_control.SetItemChecked(i, true);
                                }
                            }
                            break;

                        case ParameterControlType.Date:

                            var datetimepicker_parameter_control = new Tortara.Framework.Controls.NJanusCalendar();
                            datetimepicker_parameter_control = (Tortara.Framework.Controls.NJanusCalendar)_currentValueControl;
                            // The stored date text is shown as it is. It is the calendar text
                            // saved earlier, or ParsedValue for date defaults loaded by
                            // LoadSource.
                            datetimepicker_parameter_control.Text = _currentExportParameter.Value.ToString();

                            break;
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Loads data into the dataset combo box
        /// </summary>
        private void LoadParameterCombo()
        {
            // Fills the column combo with every parameter of the current data source, shown by
            // display text and keyed by name. LoadSource and btnClose_Click call it to reset the
            // column choice.
            string methodName = "LoadParameterCombo";

            try
            {
                if (cboParameter.Items.Count > 0)
                {
                    cboParameter.Items.Clear();
                    // Clearing the column list also drops the chosen column, so the conditions and
                    // value control no longer refer to it.
                    _currentParameter = null;
                }

                // Item values are parameter names. cboParameter_SelectedIndexChanged and
                // BindControls both look parameters up by this name.
                foreach (Parameter par in _dataSourceParameters)
                {
                    NComboBoxItem item = new NComboBoxItem() { Text = par.DisplayText, Value = par.Name };

                    cboParameter.Items.Add(item);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Refills the condition combo for the current column. It is called after the column
        /// changes and when a new source is loaded.
        /// </summary>
        private void LoadConditions()
        {
            string methodName = "LoadConditions";
            try
            {
                if (cboCondition.Items.Count > 0)
                {
                    // A bound combo's Items cannot be cleared while DataSource is set, so the
                    // binding is removed first.
                    cboCondition.DataSource = null;
                    cboCondition.Items.Clear();
                }

                // Conditions depend on both the column's data type and its control type. Without a
                // column, the list stays empty.
                if (_currentParameter != null && _currentParameter.DataType != null)
                {
                    // The combo is bound to rows from the server procedure, showing "description"
                    // and keyed by "id". Each condition's id therefore reaches
                    // cboCondition_SelectedIndexChanged as SelectedValue, where it is converted to
                    // int.
                    CommonMethods.FillBoundCombo(cboCondition, MainSDIForm.Server, "data_export_parameter_conditions_retrieve_p", "description", "id", false, false, true, System.DBNull.Value, _currentParameter.DataType.Id, (int)_currentParameter.ParameterControlType);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Removes the value control from the form
        /// </summary>
        /// <param name="ctrl"></param>
        private void DestroyValueControl(System.Windows.Forms.Control ctrl)
        {
            string methodName = "DestroyValueControl";

            try
            {
                // The control is only taken off the group box here. It is not disposed.
                this.grpProperties.Controls.Remove(ctrl);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Loads option values
        /// </summary>
        /// <param name="ctrl"></param>
        private void LoadOptions(System.Windows.Forms.Control ctrl)
        {
            // Only combos and checked lists take options. Other control types ignore them.
            if (_currentParameter.Options.Count > 0)
            {
                foreach (ParameterOption opt in _currentParameter.Options)
                {
                    NComboBoxItem item = new NComboBoxItem() { Text = opt.Display, Value = opt.Value };

                    switch (_currentParameter.ParameterControlType)
                    {
                        case ParameterControlType.ComboBox:
                            (((Tortara.Framework.Controls.NStandardCombo)ctrl)).Items.Add(item);
                            break;

                        case ParameterControlType.CheckedListBox:
                            ((Tortara.Framework.Controls.NCheckedListBox)ctrl).Items.Add(item);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the Value control
        /// </summary>
        private void InitValueControl()
        {
            // Replaces the value editor with one that matches the chosen column's control type. It
            // sits where the placeholder box was.
            string methodName = "SetValueControlState";

            try
            {
                // Hide the static value control
                this.txtPlaceHolder.Visible = false;

                // Destroy any existing value control
                if (_currentValueControl != null)
                {
                    DestroyValueControl(_currentValueControl);
                }

                // Create a new value control (based on the control type of the selected parameter)
                if (_currentParameter != null)
                {
                    // Control types with no case below keep this plain Control, so the value area
                    // shows an empty control.
                    Control ctrl = new Control();

                    switch (_currentParameter.ParameterControlType)
                    {
                        case ParameterControlType.SimpleTextBox:
                            ctrl = new Tortara.Framework.Controls.NSimpleTextBox();
                            break;
                        case ParameterControlType.CheckBox:
                            ctrl = new Tortara.Framework.Controls.NCheckBox();
                            break;
                        case ParameterControlType.CheckedListBox:
                            ctrl = new Tortara.Framework.Controls.NCheckedListBox();
                            // This makes the list three rows tall, 3 × 24 = 72 pixels.
                            ctrl.Height = 3 * 24;
                            this.LoadOptions(ctrl);
                            break;
                        case ParameterControlType.ListBox:
                            ctrl = new Tortara.Framework.Controls.NListBox();
                            break;
                        case ParameterControlType.NumericTextBox:
                            ctrl = new Tortara.Framework.Controls.NNumericTextBox();
                            break;
                        case ParameterControlType.NumericUpDown:
                            ctrl = new Tortara.Framework.Controls.NNumericUpDown();
                            break;
                        case ParameterControlType.MultiLineTextBox:
                            // Multi-line parameters get the same single-line text box type as
                            // simple text parameters.
                            ctrl = new Tortara.Framework.Controls.NSimpleTextBox();
                            break;
                        case ParameterControlType.ComboBox:
                            ctrl = new Tortara.Framework.Controls.NStandardCombo();
                            this.LoadOptions(ctrl);
                            break;
                        case ParameterControlType.Date:
                            ctrl = new Tortara.Framework.Controls.NJanusCalendar();
                            break;
                    }
                    
                    // The editor is named after the parameter, which matches the name used by the
                    // generated criteria controls.
                    ctrl.Name = _currentParameter.Name;

                    this.grpProperties.Controls.Add(ctrl);
                    ctrl.Visible = true;
                    // The editor takes the placeholder's position, 570 by 19, and width, 145. Only
                    // the height comes from the control.
                    ctrl.Location = new Point(570, 19);
                    ctrl.Size = new Size(145, ctrl.Height);
                    _currentValueControl = ctrl;
                }

                // SetFormState reapplies the current mode's enabled and locked state to the
                // details panel, which now includes the new editor.
                this.SetFormState();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Resets the three detail labels and hides the required note so that a new validation pass
        /// starts from a clean display.
        /// </summary>
        private void ClearLabels()
        {
            string methodName = "ClearLables()";

            try
            {
                this.lblColumn.ForeColor = Color.Empty;
                this.lblCondition.ForeColor = Color.Empty;
                this.lblValue.ForeColor = Color.Empty;
                this.lblRequired.Visible = false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Checks the details panel before a condition is saved: a column, a condition and a usable
        /// value are required. The value check depends on the column's control type and casts
        /// _currentValueControl to that type.
        /// </summary>
        private bool ValidateDetails()
        {
            string methodName = "ValidateDetails";
            try
            {
                bool isValid = true;
                // Labels are reset first so that a field fixed since the last attempt loses its
                // red colour.
                ClearLabels();

                // All three checks run before returning, so every missing field is marked at once.
                if (cboParameter.SelectedItem == null)
                {
                    lblColumn.ForeColor = Color.Firebrick;
                    isValid = false;
                }

                if (cboCondition.SelectedItem == null)
                {
                    lblCondition.ForeColor = Color.Firebrick;
                    isValid = false;
                }

                bool isValidValue = true;

                switch (_currentParameter.ParameterControlType)
                {
                    case ParameterControlType.SimpleTextBox:

                        var text_parameter_control = _currentValueControl as Tortara.Framework.Controls.NSimpleTextBox;

                        if (text_parameter_control.Text == String.Empty)
                        {
                            isValidValue = false;
                        }
                        else
                        {
                            // With a positive maximum length, text over the limit is rejected with
                            // a message. Value is written here only when no limit is set, and
                            // SaveParameter derives the saved value itself in both cases.
                            if (_currentParameter.ValueMaxLength > 0)
                            {
                                if (text_parameter_control.Text.Length > _currentParameter.ValueMaxLength)
                                {                                  
                                    // A value of exactly the maximum length passes. For example,
                                    // with a limit of 10, ten characters are accepted and eleven
                                    // are rejected with this message.
                                    MessageBox.Show("The value provided is too long. Please enter fewer than " + _currentParameter.ValueMaxLength + " characters.", "Value too long", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    isValidValue = false;
                                }
                            }
                            else
                            {
                                _currentParameter.Value = CleanString(text_parameter_control.Text.ToString());
                            }
                        }                       

                        break;

                    case ParameterControlType.ComboBox:

                        var combo_parameter_control = _currentValueControl as Tortara.Framework.Controls.NStandardCombo;

                        if (combo_parameter_control.SelectedItem == null)
                        {
                            isValidValue = false;
                        }
                        break;

                    case ParameterControlType.NumericTextBox:

                        var numeric_text_parameter_control = _currentValueControl as Tortara.Framework.Controls.NNumericTextBox;

                        if (numeric_text_parameter_control.Text == String.Empty)
                        {
                            isValidValue = false;
                        }
                        else
                        {
                            // Only "float" columns are parsed here. Other numeric types accept any
                            // text the numeric box allows.
                            if (_currentParameter.DataType.Type == "float")
                            {
                                float testConversion;

                                if (!float.TryParse(numeric_text_parameter_control.Text, out testConversion))
                                {
                                    isValidValue = false;
                                }
                                else
                                {
                                    _currentParameter.Value = CleanString(numeric_text_parameter_control.Text.ToString());
                                }
                            }
                        }
                        break;

                    case ParameterControlType.CheckedListBox:

                        var multiselect_parameter_control = _currentValueControl as Tortara.Framework.Controls.NCheckedListBox;

                        if (multiselect_parameter_control.CheckedItems.Count == 0)
                        {
                            isValidValue = false;
                        }
                        break;

                    // A calendar value is never rejected here.
                    case ParameterControlType.Date:

                        break;

                    // Other control types, including multi-line text and check boxes, pass with no
                    // value check.
                    default:

                        break;
                }

                if (!isValidValue)
                {
                    isValid = false;
                    lblValue.ForeColor = Color.Firebrick;
                }


                if (!isValid)
                {
                    lblRequired.Visible = true;
                }

                return isValid;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Validates the details panel and, if it passes, builds a new Parameter from the editor
        /// and either appends it or replaces the current row's entry. Returns false without
        /// changing anything when validation fails, so btnExport_Click stays in Insert or Edit
        /// mode.
        /// </summary>
        private bool SaveParameter()
        {
            string methodName = "SaveParameter";

            try
            {
                bool isValid = true;
                if (this.ValidateDetails())
                {
                    String convertedValue = String.Empty;

                    switch (_currentParameter.ParameterControlType)
                    {
                        case ParameterControlType.SimpleTextBox:
                            var txt_control = _currentValueControl as Tortara.Framework.Controls.NSimpleTextBox;
                            // The saved value is derived again here from the editor, independent
                            // of anything ValidateDetails wrote into _currentParameter.Value.
                            convertedValue = this.CleanString(txt_control.Text.ToString());
                            break;

                        case ParameterControlType.NumericTextBox:
                            var numeric_control = _currentValueControl as Tortara.Framework.Controls.NNumericTextBox;
                            // Same sign handling as ValidateParameters. For example, "-3" is saved
                            // as "-3" and not "3".
                            convertedValue = (numeric_control.Text.StartsWith("-") ? "-" : "") + this.CleanString(numeric_control.Text.ToString());
                            break;

                        case ParameterControlType.ComboBox:
                            var combo_control = _currentValueControl as Tortara.Framework.Controls.NStandardCombo;
                            // The item's value is saved rather than its display text.
                            convertedValue = ((combo_control.SelectedItem as NComboBoxItem).Value).ToString();
                            break;

                        case ParameterControlType.Date:
                            var cal_control = _currentValueControl as Tortara.Framework.Controls.NJanusCalendar;
                            convertedValue = cal_control.Text.ToString();
                            break;

                        case ParameterControlType.CheckedListBox:
                            // Only checked values are saved here. ValidateDetails already requires
                            // at least one, so the comma trim always has something to remove.
                            var multi_control = _currentValueControl as Tortara.Framework.Controls.NCheckedListBox;
                            StringBuilder value = new StringBuilder();
                            foreach (NComboBoxItem item in multi_control.CheckedItems)
                            {
                                // Append(object) writes each item's value through its ToString
                                // form, so the result matches the comma lists that BindControls
                                // splits.
                                value.Append((item.Value));
                                value.Append(',');
                            }
                            value.Length--;
                            convertedValue = value.ToString();
                            break;
                    }

                    // The condition is the one last chosen in cboCondition. Options and control
                    // type are copied from the column definition.
                    Parameter newParameter = new Parameter()
                    {
                        Name = _currentParameter.Name,
                        DisplayText = _currentParameter.DisplayText,
                        DataType = _currentParameter.DataType,
                        Condition = _selectedCondition,
                        Value = convertedValue,
                        Options = _currentParameter.Options,
                        ParameterControlType = _currentParameter.ParameterControlType
                    };

                    // Insert appends, so a new condition appears as the last grid row.
                    if (this.currentMode == FormModes.Insert)
                    {
                        _sourceParameters.Add(newParameter);
                    }
                    else
                    {
                        // In Edit mode, the condition at the grid's current row is replaced. This
                        // relies on the grid and list order matching.
                        var row = this.grdParameters.DataRows.IndexOf(this.grdParameters.CurrentRow);
                        _sourceParameters[row] = newParameter;
                    }

                    // Redrawing the grid shows the new or replaced condition at once.
                    // btnExport_Click then returns the form to View mode.
                    this.RefreshGrid();
                }
                else
                {
                    isValid = false;
                }
                return isValid;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Sends _export to the document manager through the service wrapper and reports the
        /// outcome in a message box. Errors are shown here, not rethrown, because btnExport_Click
        /// does not await it.
        /// </summary>
        private async void ExportData()
        {
            string methodName = "ExportData";

            try
            {
                // Task.Run(...).Result makes the click handler wait until the document manager
                // call returns. Any failure reaches the catch blocks below wrapped in an
                // AggregateException, so it takes the generic Exception branch.
                DataExportResponse response = Task.Run(() => DataExportServiceWrapper.ExportDataToDocumentManager(MainSDIForm.Server, _export)).Result;

                // The export is audited only when the service reports success. A failed export
                // shows the service's message and leaves no audit record.
                if (response.Success)
                {
                    // The file name in the message is the one taken from the dialog, with its
                    // extension removed by btnExport_Click.
                    MessageBox.Show("The export file: " + _export.FileName + " has been generated and added to the document manager.", "Export Created", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.AuditRunDataExport();
                }
                else
                {
                    MessageBox.Show("There was an error exporting the document: " + response.ErrorMessage, "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }

        }
 
        /// <summary>
        /// Called only after an export succeeds. A failure here is wrapped and rethrown to the
        /// caller.
        /// </summary>
        private void AuditRunDataExport()
        {
            // Writes one audit row through the remote data service. Both export paths call it only
            // after success, so a failure here surfaces through their error display.
            string methodName = "AuditRunDataReport";

            try
            {
                DataSet data = new DataSet();

                // The audit record holds the directory, which stays empty for document manager
                // exports, the file name, the source name and description, the criteria summary
                // from _audit_string5, the data source and the user id.
                data = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_audit_save_p", false, 1, 106, 1, "Data Export", null, _directory, _export.FileName.ToString(),
                    _export.Source.Name.ToString(), _export.Source.Description.ToString(), _audit_string5.ToString(), _export.Source.DataSource.Source.ToString(), null, this.SdiParent.appObject.UserID.ToString())).Result;                                      

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Retrieves available sources based on the selection
        /// </summary>
        private Source GetSource(int sourceId)
        {
            // Fetches one source definition by id, blocking on the service call. LoadSource uses
            // the result straight away.
            string methodName = "GetSource";

            try
            {
                Source source = new Source();

                // The source definition is fetched from the server each time a source is picked.
                // It is not cached.
                source = Task.Run(() => DataExportServiceWrapper.GetSource(MainSDIForm.Server, sourceId)).Result;

                return source;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        #endregion

        #region Control Methods

        /// <summary>
        /// Writes each data source parameter's name, value and data type to the console. Nothing is
        /// written when the list is empty.
        /// </summary>
        private void PrintExportParameters()
        {
            if (_dataSourceParameters.Count > 0)
            {
                foreach (Parameter par in _dataSourceParameters)
                {
                    Console.WriteLine("Name: {0} - Value: {1} - DataType: {2}", par.Name, par.Value, par.DataType.Type);
                }
            }
        }

        /// <summary>
        /// Clears the column and condition choices. Clearing cboParameter raises its change
        /// handler, which sets _currentParameter to null, empties the conditions and removes the
        /// editor. The placeholder is shown last so that it stays visible after that handler hides
        /// it.
        /// </summary>
        private void ClearControls()
        {
            string methodName = "ClearControls";

            try
            {
                cboParameter.SelectedItem = null;
                cboCondition.SelectedItem = null;

                this.txtPlaceHolder.Visible = true;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// New button click handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNew_Click(object sender, EventArgs e)
        {
            // Starts a new condition. Mode first, then control state, then the cleared details, so
            // the new condition starts with no column, condition or value.
            string methodName = "btnNew_Click";

            try
            {
                // The mode is set before SetFormState, which reads it to enable and lock controls.
                this.currentMode = FormModes.Insert;
                this.SetFormState();
                ClearControls();

                // Any editor left from the previous selection is removed, so a new condition
                // starts from the placeholder.
                if (_currentValueControl != null)
                {
                    this.DestroyValueControl(_currentValueControl);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Edit button click handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            string methodName = "btnEdit_Click";

            try
            {
                // Edit keeps the details that BindControls filled from the current row, so the
                // user starts from the existing condition.
                this.currentMode = FormModes.Edit;
                this.SetFormState();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Close button click handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            string methodName = "btnClose_Click";

            try
            {
                // In View mode this closes the screen. In Insert or Edit mode it cancels: unsaved
                // detail edits are discarded, and the grid is redrawn from the list.
                if (this.currentMode == FormModes.View)
                {
                    // Closes the form through the framework's Close, keyed by the form's Tag
                    // string.
                    this.Close(this.Tag.ToString());
                }
                else
                {
                    this.currentMode = FormModes.View;
                    // Refilling the column combo clears any column chosen during the cancelled
                    // edit and resets _currentParameter.
                    this.LoadParameterCombo();
                    this.SetFormState();
                    this.RefreshGrid();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Keeps _currentExportParameter in step with the selected grid row and shows it in the
        /// details panel.
        /// </summary>
        private void grdParameters_CurrentRowChanged(object sender, EventArgs e)
        {
            string methodName = "grdParameters_CurrentRowChanged";

            try
            {
                // While the grid is empty or has no current row, the previous condition stays
                // bound.
                if (this.grdParameters.DataRows.Count > 0 && this.grdParameters.CurrentRow != null)
                {
                    var row = this.grdParameters.DataRows.IndexOf(this.grdParameters.CurrentRow);
                    // The row index is used directly on _sourceParameters, which is valid because
                    // BindGrid adds rows in list order.
                    _currentExportParameter = _sourceParameters[row];
                }

                this.BindControls();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Loads a source by id and rebuilds the screen for it: both parameter lists are reset, the
        /// definition is fetched, the column and condition combos are refilled for grid sources,
        /// and SetSourceMode picks the layout.
        /// </summary>
        private void LoadSource(int sourceId)
        {
            string methodName = "LoadSource";

            try
            {
                // Both lists are cleared first, so conditions from the previously chosen source
                // never carry over.
                _sourceParameters.Clear();
                _dataSourceParameters.Clear();

                _currentSource = GetSource(sourceId);

                // The type is read before the null check below, so any further use of _sourceType
                // reflects this source.
                _sourceType = _currentSource.DataSource.Type;

                if (_currentSource != null)
                {
                    if (_currentSource.DefaultParameters != null && _currentSource.DefaultParameters.Count > 0)
                    {
                        foreach (Parameter parameter in _currentSource.DefaultParameters)
                        {
                            // For date and datetime defaults, Value is replaced with ParsedValue
                            // before the grid shows them.
                            if (parameter.DataType.Type == "datetime" || parameter.DataType.Type == "date")
                            {
                                // Date defaults are shown and exported through ParsedValue in
                                // place of their raw Value.
                                parameter.Value = parameter.ParsedValue;
                            }
                            // Default conditions are the Parameter objects of the fetched source,
                            // added in their original order, so the first default becomes grid row
                            // 0.
                            _sourceParameters.Add(parameter);
                        }
                    }

                    if (_currentSource.DataSource.Parameters != null && _currentSource.DataSource.Parameters.Count > 0)
                    {
                        // This keeps a reference to the source's own list, not a copy. The
                        // criteria controls later write their values into these same objects.
                        _dataSourceParameters = _currentSource.DataSource.Parameters;
                    }
                }

                // The column and condition combos are filled only for grid-driven sources.
                if (_sourceType == DataSourceType.table || _sourceType == DataSourceType.procedure)
                {
                    this.LoadParameterCombo();
                    // Called right after the column combo is refilled, so the condition combo is
                    // reset for the new source before any column is picked.
                    this.LoadConditions();
                }

                // Runs for every source type, after both parameter lists are ready.
                this.SetSourceMode();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Loads the chosen source whenever the source combo's selection changes. Load errors are
        /// shown rather than rethrown because this is an event handler.
        /// </summary>
        private void cboSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            string methodName = "cboTemplate_SelectedIncdxChanged";

            try
            {
                // SelectedValue is null while the combo is being bound or cleared, so no source is
                // loaded then.
                if (this.cboSource.SelectedValue != null)
                {
                    // The combo's value is the source id from the code table, converted to int for
                    // GetSource.
                    int sourceId = Convert.ToInt32(this.cboSource.SelectedValue);
                    this.LoadSource(sourceId);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }
        
        /// <summary>
        /// Keeps _currentParameter in step with the column combo, then rebuilds the condition list
        /// and the value editor for that column.
        /// </summary>
        private void cboParameter_SelectedIndexChanged(object sender, EventArgs e)
        {
            string methodName = "cboColumn_SelectedIndexChanged";

            try
            {
                if (this.cboParameter.SelectedItem != null)
                {
                    string parameterName = ((this.cboParameter.SelectedItem as NComboBoxItem).Value).ToString();
                    // Looks the column up by name among the source's parameters. If no name
                    // matches, the result is null and the value editor is left empty.
                    _currentParameter = _dataSourceParameters.Where(p => p.Name == parameterName).FirstOrDefault();
                }
                else
                {
                    _currentParameter = null;
                }

                // Conditions are reloaded before the editor is rebuilt. Both depend on
                // _currentParameter, and BindControls relies on this handler to finish before it
                // sets the condition and value.
                this.LoadConditions();
                this.InitValueControl();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// The chosen condition is kept as a new object holding the id and the text shown, and
        /// SaveParameter attaches it to the condition.
        /// </summary>
        private void cboCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            string methodName = "cboCondition_SelectedIndexChanged";
            try
            {
                if (this.cboCondition.SelectedItem != null)
                {
                    // The combo's Text is the description shown for the selected condition, and
                    // SelectedValue is its bound id.
                    string description = this.cboCondition.Text.ToString();
                    int id = Convert.ToInt32(this.cboCondition.SelectedValue);

                    _selectedCondition = new ParameterCondition()
                    {
                        Id = id,
                        Description = description
                    };
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }
        #endregion

        /// <summary>
        /// Builds _export from the active mode. View and Stream sources take their values from the
        /// criteria controls, and all other sources take the conditions in the grid. Returns false
        /// only when a required criterion is empty.
        /// </summary>
        private bool PrepareExport()
        {
            string methodName = "PrepareExport";
            try
            {
                bool isValid = true;

                // Sources driven by criteria are validated from the criteria controls
                // Otherwise the conditions entered in the grid are passed on

                if (_sourceType == DataSourceType.view || _sourceType == DataSourceType.Stream)
                {
                    // A failed validation leaves _exportParameters empty, since ValidateParameters
                    // clears it, and that empty list is still placed on _export below.
                    if (!this.ValidateParameters())
                    {
                        isValid = false;
                    }
                    else
                    {
                        // Copying into a new list leaves the list itself independent. The
                        // Parameter objects are still the ones the criteria controls write into.
                        _exportParameters = new List<Parameter>(_dataSourceParameters);
                    }
                }
                else
                {
                    // Grid conditions are passed without further validation, because SaveParameter
                    // already checked each one when it was added.
                    _exportParameters = new List<Parameter>(_sourceParameters);
                }

                // The request is filled even when validation fails, and callers decide whether to
                // send it.
                _export.Source = _currentSource;
                // The user id comes from the running session, not from any control on the form.
                _export.UserId = ((App)MainSDIForm.appObject).UserID;
                _export.ExportParameters = _exportParameters;

                return isValid;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// This is async void, so the click handler continues before the download ends. Errors are
        /// shown here instead of being rethrown, because nothing awaits this method.
        /// </summary>
        private async void SaveDataToDisk(string directory)
        {
            string methodName = "SaveDataToDisk";
            try
            {
                // The file name is built as [date_][time_]name[_date][_time]extension. For
                // example, name "labs" with PrependDate and AppendTime set gives
                // "yyyy-MM-dd_labs_HH-mm-ss.xlsx".
                StringBuilder sbFilename = new StringBuilder();

                if (_export.Source.OutputOptions.PrependDate)
                {
                    sbFilename.Append(DateTime.Now.ToString("yyyy-MM-dd_"));
                }

                if (_export.Source.OutputOptions.PrependTime)
                {
                    sbFilename.Append(DateTime.Now.ToString("HH-mm-ss_"));
                }

                sbFilename.Append(_export.FileName);

                if (_export.Source.OutputOptions.AppendDate)
                {
                    sbFilename.Append(DateTime.Now.ToString("_yyyy-MM-dd"));
                }

                if (_export.Source.OutputOptions.AppendTime)
                {
                    sbFilename.Append(DateTime.Now.ToString("_HH-mm-ss"));
                }

                string fileExtension;

                // Output format 1 always gets ".xlsx" and format 3 always gets ".ccd". Every other
                // format uses the extension configured on the source's output options.
                if (_export.Source.OutputFormatId == 1)
                {
                    fileExtension = ".xlsx";
                }
                else if (_export.Source.OutputFormatId == 3)
                {
                    fileExtension = ".ccd";
                }
                else
                {
                    // For example, format 1 named "labs" with no date or time options gives
                    // "labs.xlsx". Any other format id takes the extension text configured on the
                    // source.
                    fileExtension = _export.Source.OutputOptions.FileExtention;
                }

                sbFilename.Append(fileExtension);

                string filename = sbFilename.ToString();
                // The directory and file name are joined with a backslash. The directory from the
                // dialog is expected without a trailing separator.
                string exportFileName = directory + "\\" + filename;

                // The directory is kept only so that AuditRunDataExport can record where the file
                // was written.
                _directory = directory;

                // The overwrite question is asked before anything is downloaded. Answering No
                // returns here, so no request is sent and no audit is written.
                if (File.Exists(exportFileName))
                {
                    if (MessageBox.Show("If you continue with the export, an existing file with the same name will be over-written by the new one.  Do you want to continue anyway?", "Confirm File Replace?", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        MessageBox.Show("Ok.  Export will be cancelled.  To prevent these kind of file name collisions, you can configure the data export to add a date time stamp to the filename before saving.", "Helpful Information", MessageBoxButtons.OK);
                        return;
                    }
                }

                // The export request is rebuilt from the current grid or criteria state just
                // before the download.
                PrepareExport();

                // Assign the message to a new guid
                Guid asyncMessageIdentifier;
                // Each run gets its own identifier so that its progress messages update a single
                // status bar entry.
                asyncMessageIdentifier = Guid.NewGuid();

                // Each progress report replaces the status bar text for this run's identifier.
                ProgressWithSyncReport<string> progress = new ProgressWithSyncReport<string>((reportValue) =>
                {
                    MainSDIForm.UpdateAsyncStatusBarDisplayValue(asyncMessageIdentifier, reportValue);

                });

                // A null result means no rows matched the criteria. In that case no file is
                // created and nothing is audited.
                byte[] fileBytes = await DataExportServiceWrapper.DownloadData(MainSDIForm.Server, _export, progress);

                if (fileBytes != null)
                {
                    // File.Create truncates a file that already exists, which is why the user
                    // confirms the overwrite above.
                    using (var fileStream = File.Create(exportFileName))
                    {
                        // All bytes are written in one call.
                        fileStream.Write(fileBytes, 0, fileBytes.Length);
                        fileStream.Close();
                    }

                    // The same identifier marks this run's status bar entry as finished.
                    MainSDIForm.UpdateAsyncStatusBarDisplayValue(asyncMessageIdentifier, "Data Export Finished.");

                    // The audit is written only after the bytes are on disk.
                    this.AuditRunDataExport();
                }
                else
                {
                    string message = "No data was returned using the criteria provided. Try adjusting the provided criteria and trying again.";

                    MainSDIForm.UpdateAsyncStatusBarDisplayValue(asyncMessageIdentifier, "Data Export Error.");

                    MessageBox.Show(message, "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);                
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// In View mode it validates, asks for a file name and target, and starts the export. In
        /// Insert or Edit mode it saves the condition and returns to View mode only if the save
        /// succeeds.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            string methodName = "btnExport_Click";

            try
            {
                // The export request is rebuilt on every click, even in Insert or Edit mode, where
                // the button saves a condition instead.
                bool isValid = this.PrepareExport();

                if (currentMode == FormModes.View)
                {
                    if (isValid)
                    {
                        // The dialog gets the server and the chosen source. It supplies the file
                        // name, the save-to-disk choice, the directory and the document manager
                        // fields.
                        var exportDialog = new DataExportDialog(MainSDIForm.Server, _currentSource);

                        if (exportDialog.ShowDialog() == DialogResult.OK)
                        {
                            // The dialog's file name replaces any name left from a previous
                            // export.
                            _export.FileName = exportDialog.FileName;

                            // Everything from the last dot onward is removed, because
                            // SaveDataToDisk adds the extension itself. For example, "labs.v2.csv"
                            // becomes "labs.v2", and a name with no dot is kept unchanged.
                            var extension = _export.FileName.LastIndexOf(".");

                            if (extension >= 0)
                            {
                                _export.FileName = _export.FileName.Substring(0, extension);
                            }

                            // Without SaveToDisk, the export goes to the document manager and
                            // needs the subtype and description from the dialog. Otherwise only
                            // the directory is used.
                            if (!exportDialog.SaveToDisk)
                            {
                                _export.DocumentSubtypeId = exportDialog.DocumentSubtypeId;
                                _export.Description = exportDialog.Description;

                                // ExportData blocks on the service call, so the click handler
                                // waits until the message box has been shown.
                                this.ExportData();
                            }
                            else
                            {
                                // save the file to a local disk
                                this.SaveDataToDisk(exportDialog.FileDirectory);
                            }
                        }
                    }
                }
                else
                {
                    // Leaving Insert or Edit mode happens only after the condition passes
                    // validation, so invalid input keeps the details panel open.
                    if (this.SaveParameter())
                    {
                        this.currentMode = FormModes.View;
                        this.SetFormState();
                        this.RefreshGrid();
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Deletes the current grid condition. Errors are shown rather than rethrown.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            string methodName = "btnDelete_Click";

            try
            {
                this.DeleteRow();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Builds the request and awaits DownloadData with status bar progress, then marks the
        /// entry finished. Nothing is written to disk and no audit is recorded here.
        /// </summary>
        private async void btnDownload_Click(object sender, EventArgs e)
        {
            string methodName = "btnDownload_Click";

            try
            {
                PrepareExport();

                Guid asyncMessageIdentifier = Guid.NewGuid();

                ProgressWithSyncReport<string> progress = new ProgressWithSyncReport<string>((reportValue) =>
                {
                    MainSDIForm.UpdateAsyncStatusBarDisplayValue(asyncMessageIdentifier, reportValue);
                });

                await DataExportServiceWrapper.DownloadData(MainSDIForm.Server, _export, progress);

                MainSDIForm.UpdateAsyncStatusBarDisplayValue(asyncMessageIdentifier, "Data Export Finished.");
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        #region Designer Methods   
        /// <summary>
        /// Container for designer components, created at the start of InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Tortara.Framework.Controls.NSimpleTextBox txtPlaceHolder;
        protected Tortara.Framework.Controls.NPanel pnlEnterCancel;
        protected Tortara.Framework.Controls.NLabel lblRequired;
        protected Tortara.Framework.Controls.NButton btnExport;
        protected Tortara.Framework.Controls.NButton btnClose;
        protected Tortara.Framework.Controls.NNicePanel pnlDetails;
        protected Tortara.Framework.Controls.NPanel pnlNewEditDelete;
        protected Tortara.Framework.Controls.NButton btnEdit;
        protected Tortara.Framework.Controls.NButton btnNew;
        protected Tortara.Framework.Controls.NPanel pnlGrid;
        protected Tortara.Framework.Controls.NGrid grdParameters;
        protected Xceed.Grid.DataRow dataRow2;
        protected Xceed.Grid.ColumnManagerRow columnManagerRow3;

        /// <summary>
        /// Designer layout. Layout is suspended while controls are created and docked, then
        /// resumed. The grid and criteria panel share the fill area of pnlGrid, and SetSourceMode
        /// shows one of them at a time. Button, grid and combo events are wired to the handlers
        /// above.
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
            this.pnlEnterCancel = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnExport = new Tortara.Framework.Controls.NButton();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.grpProperties = new Tortara.Framework.Controls.NGroupBox();
            this.txtPlaceHolder = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblValue = new Tortara.Framework.Controls.NLabel();
            this.lblCondition = new Tortara.Framework.Controls.NLabel();
            this.lblColumn = new Tortara.Framework.Controls.NLabel();
            this.cboParameter = new Tortara.Framework.Controls.NStandardCombo();
            this.cboCondition = new Tortara.Framework.Controls.NStandardCombo();
            this.pnlNewEditDelete = new Tortara.Framework.Controls.NPanel();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnNew = new Tortara.Framework.Controls.NButton();
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.pnlParameters = new Tortara.Framework.Controls.NPanel();
            this.grpCriteria = new Tortara.Framework.Controls.NGroupBox();
            this.grdParameters = new Tortara.Framework.Controls.NGrid();
            this.dataRow2 = new Xceed.Grid.DataRow();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.lblSource = new Tortara.Framework.Controls.NLabel();
            this.cboSource = new Tortara.Framework.Controls.NStandardCombo();
            this.pnlMain.SuspendLayout();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.grpProperties.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdParameters)).BeginInit();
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
            this.pnlEnterCancel.Controls.Add(this.btnExport);
            this.pnlEnterCancel.Controls.Add(this.btnClose);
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
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.AssociatedLabel = null;
            this.btnExport.AssociatedMenuName = null;
            this.btnExport.BackColor = System.Drawing.Color.Transparent;
            this.btnExport.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnExport.Location = new System.Drawing.Point(611, 5);
            this.btnExport.Name = "btnExport";
            this.btnExport.Required = false;
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 8;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(691, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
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
            this.pnlDetails.Controls.Add(this.grpProperties);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Notepad;
            headerImage2.Image = null;
            this.pnlDetails.HeaderImage = headerImage2;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(8, 361);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(766, 121);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.DiagonalForward;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Rounded;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.VerticalFading;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.DiagonalForward;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.TabIndex = 3;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1D;
            // 
            // grpProperties
            // 
            this.grpProperties.AssociatedLabel = null;
            this.grpProperties.CanGrowHorizontally = false;
            this.grpProperties.CanGrowVertically = false;
            this.grpProperties.Controls.Add(this.txtPlaceHolder);
            this.grpProperties.Controls.Add(this.lblValue);
            this.grpProperties.Controls.Add(this.lblCondition);
            this.grpProperties.Controls.Add(this.lblColumn);
            this.grpProperties.Controls.Add(this.cboParameter);
            this.grpProperties.Controls.Add(this.cboCondition);
            this.grpProperties.FixedHeight = 0D;
            this.grpProperties.FixedWidth = 0D;
            this.grpProperties.HeightFactor = 1D;
            this.grpProperties.Location = new System.Drawing.Point(11, 6);
            this.grpProperties.Name = "grpProperties";
            this.grpProperties.Required = false;
            this.grpProperties.Size = new System.Drawing.Size(736, 104);
            this.grpProperties.TabIndex = 99;
            this.grpProperties.TabStop = false;
            this.grpProperties.Text = "Properties";
            this.grpProperties.WidthFactor = 1D;
            // 
            // txtPlaceHolder
            // 
            this.txtPlaceHolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPlaceHolder.AssociatedLabel = null;
            this.txtPlaceHolder.HiddenText = "";
            this.txtPlaceHolder.IsDirty = false;
            this.txtPlaceHolder.Location = new System.Drawing.Point(570, 19);
            this.txtPlaceHolder.Name = "txtPlaceHolder";
            this.txtPlaceHolder.Required = false;
            this.txtPlaceHolder.ShowCutCopyPasteContextMenu = false;
            this.txtPlaceHolder.Size = new System.Drawing.Size(145, 19);
            this.txtPlaceHolder.TabIndex = 11;
            this.txtPlaceHolder.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Standard;
            this.txtPlaceHolder.UnderlineYOffset = 0;
            // 
            // lblValue
            // 
            this.lblValue.AssociatedLabel = null;
            this.lblValue.AutoSize = true;
            this.lblValue.IsDataLabel = false;
            this.lblValue.Location = new System.Drawing.Point(527, 22);
            this.lblValue.Name = "lblValue";
            this.lblValue.Required = false;
            this.lblValue.Size = new System.Drawing.Size(37, 13);
            this.lblValue.TabIndex = 10;
            this.lblValue.Text = "Value:";
            // 
            // lblCondition
            // 
            this.lblCondition.AssociatedLabel = null;
            this.lblCondition.AutoSize = true;
            this.lblCondition.IsDataLabel = false;
            this.lblCondition.Location = new System.Drawing.Point(228, 22);
            this.lblCondition.Name = "lblCondition";
            this.lblCondition.Required = false;
            this.lblCondition.Size = new System.Drawing.Size(54, 13);
            this.lblCondition.TabIndex = 8;
            this.lblCondition.Text = "Condition:";
            // 
            // lblColumn
            // 
            this.lblColumn.AssociatedLabel = null;
            this.lblColumn.AutoSize = true;
            this.lblColumn.IsDataLabel = false;
            this.lblColumn.Location = new System.Drawing.Point(15, 22);
            this.lblColumn.Name = "lblColumn";
            this.lblColumn.Required = false;
            this.lblColumn.Size = new System.Drawing.Size(45, 13);
            this.lblColumn.TabIndex = 7;
            this.lblColumn.Text = "Column:";
            // 
            // cboParameter
            // 
            this.cboParameter.AssociatedLabel = null;
            this.cboParameter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboParameter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboParameter.FormattingEnabled = true;
            this.cboParameter.IsDirty = false;
            this.cboParameter.Location = new System.Drawing.Point(66, 19);
            this.cboParameter.Name = "cboParameter";
            this.cboParameter.Required = false;
            this.cboParameter.Size = new System.Drawing.Size(156, 21);
            this.cboParameter.TabIndex = 3;
            this.cboParameter.SelectedIndexChanged += new System.EventHandler(this.cboParameter_SelectedIndexChanged);
            // 
            // cboCondition
            // 
            this.cboCondition.AssociatedLabel = null;
            this.cboCondition.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCondition.FormattingEnabled = true;
            this.cboCondition.IsDirty = false;
            this.cboCondition.Location = new System.Drawing.Point(288, 19);
            this.cboCondition.Name = "cboCondition";
            this.cboCondition.Required = false;
            this.cboCondition.Size = new System.Drawing.Size(222, 21);
            this.cboCondition.TabIndex = 4;
            this.cboCondition.SelectedIndexChanged += new System.EventHandler(this.cboCondition_SelectedIndexChanged);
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
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 321);
            this.pnlNewEditDelete.Name = "pnlNewEditDelete";
            this.pnlNewEditDelete.Required = false;
            this.pnlNewEditDelete.Size = new System.Drawing.Size(766, 40);
            this.pnlNewEditDelete.TabIndex = 11;
            this.pnlNewEditDelete.WidthFactor = 1D;
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(160, 6);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 2;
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
            this.btnNew.Text = "&Add";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // pnlGrid
            // 
            this.pnlGrid.AssociatedLabel = null;
            this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
            this.pnlGrid.CanGrowHorizontally = false;
            this.pnlGrid.CanGrowVertically = false;
            this.pnlGrid.Controls.Add(this.pnlParameters);
            this.pnlGrid.Controls.Add(this.grdParameters);
            this.pnlGrid.Controls.Add(this.pnlTop);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.FixedHeight = 0D;
            this.pnlGrid.FixedWidth = 0D;
            this.pnlGrid.HeightFactor = 1D;
            this.pnlGrid.Location = new System.Drawing.Point(8, 8);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Required = false;
            this.pnlGrid.Size = new System.Drawing.Size(766, 313);
            this.pnlGrid.TabIndex = 30;
            this.pnlGrid.WidthFactor = 1D;
            // 
            // pnlParameters
            // 
            this.pnlParameters.AssociatedLabel = null;
            this.pnlParameters.AutoScroll = true;
            this.pnlParameters.AutoScrollMargin = new System.Drawing.Size(30, 0);
            this.pnlParameters.BackColor = System.Drawing.Color.White;
            this.pnlParameters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlParameters.CanGrowHorizontally = false;
            this.pnlParameters.CanGrowVertically = false;
            this.pnlParameters.Controls.Add(this.grpCriteria);
            this.pnlParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParameters.FixedHeight = 0D;
            this.pnlParameters.FixedWidth = 0D;
            this.pnlParameters.HeightFactor = 1D;
            this.pnlParameters.Location = new System.Drawing.Point(0, 34);
            this.pnlParameters.Name = "pnlParameters";
            this.pnlParameters.Padding = new System.Windows.Forms.Padding(30);
            this.pnlParameters.Required = false;
            this.pnlParameters.Size = new System.Drawing.Size(766, 279);
            this.pnlParameters.TabIndex = 1;
            this.pnlParameters.WidthFactor = 1D;
            // 
            // grpCriteria
            // 
            this.grpCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpCriteria.AssociatedLabel = null;
            this.grpCriteria.AutoSize = true;
            this.grpCriteria.CanGrowHorizontally = false;
            this.grpCriteria.CanGrowVertically = true;
            this.grpCriteria.FixedHeight = 0D;
            this.grpCriteria.FixedWidth = 0D;
            this.grpCriteria.HeightFactor = 1D;
            this.grpCriteria.Location = new System.Drawing.Point(13, 6);
            this.grpCriteria.Margin = new System.Windows.Forms.Padding(20);
            this.grpCriteria.Name = "grpCriteria";
            this.grpCriteria.Required = false;
            this.grpCriteria.Size = new System.Drawing.Size(698, 297);
            this.grpCriteria.TabIndex = 0;
            this.grpCriteria.TabStop = false;
            this.grpCriteria.Text = "Criteria";
            this.grpCriteria.WidthFactor = 1D;
            // 
            // grdParameters
            // 
            this.grdParameters.AllowCellNavigation = false;
            this.grdParameters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdParameters.DataRowTemplate = this.dataRow2;
            this.grdParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdParameters.FixedColumnSplitter.Visible = false;
            this.grdParameters.FixedHeaderRows.Add(this.columnManagerRow3);
            this.grdParameters.GridLineBackColor = System.Drawing.Color.White;
            this.grdParameters.GridLineColor = System.Drawing.Color.LightSteelBlue;
            this.grdParameters.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.grdParameters.Location = new System.Drawing.Point(0, 34);
            this.grdParameters.Name = "grdParameters";
            this.grdParameters.ReadOnly = true;
            this.grdParameters.RowSelectorPane.Visible = false;
            this.grdParameters.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdParameters.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdParameters.Size = new System.Drawing.Size(766, 279);
            this.grdParameters.TabIndex = 0;
            this.grdParameters.TabStop = false;
            this.grdParameters.Title = "";
            this.grdParameters.TreeLineColor = System.Drawing.Color.Gray;
            this.grdParameters.UIStyle = Xceed.UI.UIStyle.System;
            this.grdParameters.CurrentRowChanged += new System.EventHandler(this.grdParameters_CurrentRowChanged);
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
            this.pnlTop.Controls.Add(this.lblSource);
            this.pnlTop.Controls.Add(this.cboSource);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.FixedHeight = 0D;
            this.pnlTop.FixedWidth = 0D;
            this.pnlTop.HeightFactor = 1D;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Required = false;
            this.pnlTop.TabIndex = 0;
            this.pnlTop.WidthFactor = 1D;
            // 
            // lblSource
            // 
            this.lblSource.AssociatedLabel = null;
            this.lblSource.AutoSize = true;
            this.lblSource.IsDataLabel = false;
            this.lblSource.Location = new System.Drawing.Point(8, 10);
            this.lblSource.Name = "lblSource";
            this.lblSource.Required = false;
            this.lblSource.Size = new System.Drawing.Size(44, 13);
            this.lblSource.TabIndex = 1;
            this.lblSource.Text = "Source:";
            // 
            // cboSource
            // 
            this.cboSource.AssociatedLabel = null;
            this.cboSource.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSource.FormattingEnabled = true;
            this.cboSource.IsDirty = false;
            this.cboSource.Location = new System.Drawing.Point(68, 7);
            this.cboSource.Name = "cboSource";
            this.cboSource.Required = false;
            this.cboSource.Size = new System.Drawing.Size(250, 21);
            this.cboSource.TabIndex = 0;
            this.cboSource.TabStop = false;
            this.cboSource.SelectedIndexChanged += new System.EventHandler(this.cboSource_SelectedIndexChanged);
            // 
            // DataExport
            // 
            this.Name = "DataExport";
            this.Size = new System.Drawing.Size(788, 520);
            this.pnlMain.ResumeLayout(false);
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.grpProperties.ResumeLayout(false);
            this.grpProperties.PerformLayout();
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.pnlParameters.ResumeLayout(false);
            this.pnlParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Fields

        /// <summary>
        /// Set by InitForm and the Add, Edit, Close and Export handlers. SetFormState,
        /// btnExport_Click, btnClose_Click and SaveParameter read it.
        /// </summary>
        FormModes currentMode;

        #endregion
        /// <summary>
        /// Panel shown instead of the grid for criteria-driven sources. It scrolls, and holds
        /// grpCriteria.
        /// </summary>
        Tortara.Framework.Controls.NPanel pnlParameters;
        protected Tortara.Framework.Controls.NPanel pnlTop;
        /// <summary>
        /// Host for the controls generated by InitParameterControls. It is cleared on each rebuild,
        /// and ValidateParameters searches it by parameter name.
        /// </summary>
        Tortara.Framework.Controls.NGroupBox grpCriteria;
        private Tortara.Framework.Controls.NButton btnDelete;
        /// <summary>
        /// Source picker filled by InitSources. Its value is the source id that LoadSource fetches.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboSource;
        private Tortara.Framework.Controls.NLabel lblSource;
        /// <summary>
        /// Details group holding the column and condition combos and the value editor that
        /// InitValueControl places at the placeholder's position.
        /// </summary>
        private Tortara.Framework.Controls.NGroupBox grpProperties;
        private Tortara.Framework.Controls.NLabel lblValue;
        private Tortara.Framework.Controls.NLabel lblCondition;
        private Tortara.Framework.Controls.NLabel lblColumn;
        /// <summary>
        /// Column picker. Each item's value is a parameter name, and its change handler rebuilds
        /// the conditions and the value editor.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboParameter;
        /// <summary>
        /// Condition picker bound by LoadConditions. Its value is the condition id that
        /// cboCondition_SelectedIndexChanged reads.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboCondition;
    }
}
