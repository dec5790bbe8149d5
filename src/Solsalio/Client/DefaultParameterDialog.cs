/*
 * Edits the default parameter values of an IParameterizable source in a modal WinForms dialog with
 * a grid of existing defaults and an editor pane below it. The constructor copies the source's
 * defaults into the public DefaultParameters list. InitForm then builds the grid from that list
 * and fills the parameter combo from the catalogue that ParameterServiceWrapper returns for the
 * source. Picking a parameter loads its conditions and builds a value control of the matching
 * type; SaveData reads that control into a new DefaultParameter, and RefreshGrid rebuilds the grid
 * from the list. Grid row i and DefaultParameters[i] must stay aligned, with _currentGridRow
 * indexing both. Three modes (View, Edit, New), applied by setFormState, decide which controls are
 * usable and whether Save and Cancel close the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Text;

using Microsoft.Data.SqlClient;

using PureComponents.NicePanel;

using Xceed.Grid;
using Xceed.Utils;

using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Shared.Parameters;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Parameter = Tortara.Framework.WebAPI.Shared.Parameters.Parameter;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;


namespace Solsalio.Client
{
    public class DefaultParameterDialog : System.Windows.Forms.Form
    {
        private IContainer components;
        private Xceed.Grid.DataRow dataRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow2;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Tortara.Framework.Controls.NGroupBox nGroupBox1;
        private Tortara.Framework.Controls.NGrid grdParameters;
        private Xceed.Grid.DataRow dataRow3;
        private Xceed.Grid.ColumnManagerRow columnManagerRow4;
        protected Tortara.Framework.Controls.NNicePanel pnlDetails;
        private Tortara.Framework.Controls.NGroupBox grpProperties;
        protected Tortara.Framework.Controls.NPanel pnlEnterCancel;
        protected Tortara.Framework.Controls.NLabel lblRequired;
        protected Tortara.Framework.Controls.NButton btnSave;
        protected Tortara.Framework.Controls.NButton btnCancel;
        private Tortara.Framework.Controls.NButton btnNew;
        private Tortara.Framework.Controls.NButton btnEdit;
        private Tortara.Framework.Controls.NButton btnDelete;
        private Tortara.Framework.Controls.NStandardCombo cboParameter;
        private Tortara.Framework.Controls.NStandardCombo cboCondition;
        private Tortara.Framework.Controls.NLabel lblCondition;
        private Tortara.Framework.Controls.NLabel lblColumn;
        private Tortara.Framework.Controls.NLabel lblValue;
        private Tortara.Framework.Controls.NSimpleTextBox txtPlaceHolder;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;

        /// <summary>
        /// Pushed onto TortaraException call stacks and passed to new TortaraExceptions by every
        /// method below, together with that method's own name.
        /// </summary>
        private string CLASS_NAME = "DataExportDefaultParameters";

        /// <summary>
        /// Read by setFormState, SaveData and the Save and Cancel handlers. View browses the grid,
        /// Edit changes the current row, and New appends an entry.
        /// </summary>
        private FormModes _currentMode;
        /// <summary>
        /// The catalogue entry chosen in cboParameter, looked up in _parameters by the combo
        /// handler. Its ParameterControlType decides which control cast BindControls,
        /// ValidateDetails and SaveData use, so it must match the type of _currentValueControl.
        /// </summary>
        private Parameter _selectedParameter = new Parameter();
        /// <summary>
        /// Rebuilt by cboCondition_SelectedIndexChanged from the combo's text and its selected
        /// value converted to an int.
        /// </summary>
        private ParameterCondition _selectedCondition = new ParameterCondition();
        /// <summary>
        /// Server address handed to the parameter service wrapper and to FillBoundCombo when
        /// conditions are loaded.
        /// </summary>
        private string _remoteServer;
        /// <summary>
        /// The DefaultParameters entry for the current grid row, taken by BindControls so its Name
        /// and Value can be shown in the editor pane.
        /// </summary>
        private DefaultParameter _currentDefaultParameter = new DefaultParameter();
        /// <summary>
        /// The editor control that InitValueControl created for _selectedParameter and placed in
        /// grpProperties. It is null until the first parameter is picked.
        /// </summary>
        private Control _currentValueControl = null;
        /// <summary>
        /// True while grid rows are rebuilt or repositioned, so that
        /// grdParameters_CurrentRowChanged keeps _currentGridRow instead of overwriting it. It
        /// starts true because the grid is filled during construction.
        /// </summary>
        private bool _isLoading = true;
        /// <summary>
        /// Shared index into both grdParameters.DataRows and DefaultParameters. RefreshGrid
        /// restores the selection from it, so it must be below the list count whenever the list is
        /// non-empty.
        /// </summary>
        private int _currentGridRow;
        /// <summary>
        /// Entries removed by DeleteRow, flagged Deleted. btnSave_Click appends them back to
        /// DefaultParameters when the dialog closes from View mode.
        /// </summary>
        private List<DefaultParameter> deletedParameters = new List<DefaultParameter>();
        /// <summary>
        /// Set by SaveData and DeleteRow once the list has changed; btnCancel_Click asks for
        /// confirmation only when it is true.
        /// </summary>
        private bool _dirty = false;
        /// <summary>
        /// Sets or gets the object's parameter list
        /// </summary>
        private List<Parameter> _parameters = new List<Parameter>();

        /// <summary>
        /// The caller's list of parameters. Must be pre-populated with any existing parameters. Any new additions made by the user will be reflected on Save
        /// </summary>
        public List<DefaultParameter> DefaultParameters = new List<DefaultParameter>();
        /// <summary>
        /// Associated object that contains the source name of the parameters
        /// </summary>
        private IParameterizable _src;


        /// <summary>
        /// Default constructor
        /// </summary>
        public DefaultParameterDialog()
        {

        }

        /// <summary>
        /// Initializes a new instance of the DefaultParameters form.
        /// </summary>
        /// <param name="src">An object that implements IParameterizable whose default parameters are to be modified</param>
        /// <param name="sdiServer">The ip address of the site-specific server</param>
        public DefaultParameterDialog(IParameterizable src, string sdiServer)
        {
            
            // Must run first: every control used by InitForm and its callees is created here.
            InitializeComponent();

            this._src = src;

            // A source without defaults leaves DefaultParameters empty, so the grid starts empty
            // and BindControls takes its no-row branch.
            if(this._src.DefaultParameters != null)
            {
                foreach(DefaultParameter defParam in this._src.DefaultParameters)
                {
                    // Only entries whose Value is not null are copied, so null-valued defaults of
                    // the source never reach the grid or the list handed back to the caller.
                    if(defParam.Value != null)
                        DefaultParameters.Add(defParam);
                }
            }

            

            // Assigned before InitForm because LoadParameters needs the server address to fetch
            // the catalogue.
            this._remoteServer = sdiServer;

            InitForm();
        }

        #region Methods

        /// <summary>
        /// Initializes the form and various controls. Any modifications to "Default Parameter" form should be defined here.
        /// </summary>
		private void InitForm()
		{
			string methodName = "InitForm";

			try
			{
				// View mode is set before any binding, so the editor pane starts locked and Save
				// starts as the close button.
				this._currentMode = FormModes.View;
				setFormState();
                // The columns must exist before BindGrid, which addresses cells by the column
                // names created there.
                InitGrid();
                BindGrid();

                // With at least one default, row 0 becomes current and RefreshGrid rebinds the
                // grid around it; with none the grid stays without a current row.
                if (DefaultParameters.Count > 0)
                {
                    _currentGridRow = 0;
                    grdParameters.SelectedRows.Add(grdParameters.DataRows[_currentGridRow]);
                    RefreshGrid();
                }

                // The catalogue load blocks here, after the grid is built.
                LoadParameters();
                // The BindControls call inside RefreshGrid ran while cboParameter was still empty.
                // Only this second call, after LoadParameters, can match the current row's Name to
                // a combo item and fill the value control.
                BindControls();
            }
            catch (TortaraException exNet)
			{
                // A TortaraException gets this method pushed onto its call stack and is rethrown.
                // Any other exception is wrapped with the class and method name. Every method
                // below repeats this pattern.
                exNet.CallStack.Push(CLASS_NAME, methodName);
				throw exNet;
            }
            catch (SqlException exSql)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, exSql);
            }
            catch (Exception ex)
			{
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
			}
		}

        /// <summary>
        /// Binds the grid
        /// </summary>
        private void InitGrid()
        {
            string methodName = "InitGrid";
            try
            {
                grdParameters.BeginInit();

                // These names are the keys BindGrid uses in r1.Cells[...].
                Column colParameter = new Column("Parameter", typeof(string));
                Column colCondition = new Column("Condition", typeof(string));
                Column colValue = new Column("Value", typeof(string));

                // The three widths add up to 719 pixels, which fits inside the 739-pixel grid set
                // in InitializeComponent.
                colParameter.Width = 200;
                colCondition.Width = 200;
                colValue.Width = 319;

                grdParameters.Columns.Add(colParameter);
                grdParameters.Columns.Add(colCondition);
                grdParameters.Columns.Add(colValue);

                // Closes the BeginInit batch, so the grid lays out the three new columns once.
                grdParameters.EndInit();
            }
            catch (TortaraException exNet)
            {
                exNet.CallStack.Push(CLASS_NAME, methodName);
                throw exNet;
            }
            catch (SqlException exSql)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, exSql);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }
        
        /// <summary>
        /// Will vary depending on form requirements.
        /// </summary>
        private void BindGrid()
        {
            string methodName = "BindGrid";

            try
            {
                // Clearing and adding rows can raise CurrentRowChanged; the flag keeps that
                // handler from moving _currentGridRow during the rebuild.
                _isLoading = true;
                if (grdParameters.DataRows != null)
                {
                    // The selection is cleared before the rows it refers to are removed.
                    grdParameters.SelectedRows.Clear();
                    grdParameters.DataRows.Clear();
                }


                if (DefaultParameters.Count > 0)
                {
                    // Rows are added in list order, one per entry, which is what keeps grid row i
                    // paired with DefaultParameters[i].
                    foreach (DefaultParameter defParam in DefaultParameters)
                    {
                        Xceed.Grid.DataRow r1 = this.grdParameters.DataRows.AddNew();
                        r1.Cells["Parameter"].Value = defParam.DisplayName.ToString();
                        // Every row shows the fixed condition text "Is Equal To", whatever is
                        // chosen in cboCondition.
                        r1.Cells["Condition"].Value = "Is Equal To";
                        // Shows DisplayValue, not Value. For example, a checked-list entry shows
                        // "List", and a hashed entry shows the empty text that SaveData gives it.
                        r1.Cells["Value"].Value = defParam.DisplayValue;
                        r1.EndEdit();
                    }

                }

                // Re-evaluated after the rebuild because btnEdit and btnDelete depend on whether
                // the grid now has a current row.
                setFormState();
                _isLoading = false;
            }
            catch (TortaraException exNet)
            {
                exNet.CallStack.Push(this.CLASS_NAME, methodName);
                throw exNet;
            }
            catch (SqlException exSql)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, exSql);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
        }

        private void LoadParameters()
        {
            string methodName = "LoadParameterList";

            try
            {
                // The async load runs on a thread-pool thread and the UI thread blocks on Wait
                // until it finishes. Its awaits therefore do not need to resume on the blocked UI
                // thread. A failure arrives as an AggregateException and is wrapped by the general
                // catch below.
                Task.Run(() => LoadParametersFromService()).Wait();

                if (_parameters.Count > 0)
                {
                    foreach (Parameter p in _parameters)
                    {
                        // The combo shows DisplayName but stores the parameter Name as the item
                        // Value. BindControls and cboParameter_SelectedIndexChanged match on that
                        // Value.
                        NComboBoxItem cbi = new NComboBoxItem(p.DisplayName, p.Name);
                        cboParameter.Items.Add(cbi);
                    }
                }
            }
            catch (TortaraException exNet)
            {
                exNet.CallStack.Push(this.CLASS_NAME, methodName);
                throw exNet;
            }
            catch (SqlException exSql)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, exSql);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
        }

        private async Task<int> LoadParametersFromService()
        {
            string methodName = "LoadParameters";

            try
            {
                // Replaces _parameters with the catalogue for the source named by _src.Source on
                // the remote server. LoadParameters reads it once Wait returns.
                this._parameters = await ParameterServiceWrapper.GetParametersByParameterSource(this._remoteServer, this._src.Source, null);
            }
            catch (TortaraException exNet)
            {
                exNet.CallStack.Push(this.CLASS_NAME, methodName);
                throw exNet;
            }

            catch (SqlException exSql)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, exSql);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
            // The result only gives the Task a value; LoadParameters never reads it.
            return 0;
        }

        /// <summary>
        /// Will vary depending on form requirements.
        /// </summary>
        private void BindControls()
        {
            string methodName = "BindControls";

            try
            {
                // With no current row (for example, an empty grid), the else branch clears the
                // editor instead.
                if (grdParameters.CurrentRow != null)
                {
                    // Uses the grid row index as a list index, relying on the row and list order
                    // set up by BindGrid.
                    _currentDefaultParameter = DefaultParameters[_currentGridRow];
                    // Selecting the item whose Value equals the entry's Name raises
                    // cboParameter_SelectedIndexChanged when the selection actually changes. That
                    // handler sets _selectedParameter and builds the value control that the switch
                    // below fills.
                    foreach(object item in cboParameter.Items)
                    {
                        if ((item as NComboBoxItem).Value.ToString() == _currentDefaultParameter.Name)
                            cboParameter.SelectedItem = item;
                    }

                    // Restores the stored Value into the value control according to the
                    // parameter's control type. Each case casts _currentValueControl to the
                    // control that InitValueControl creates for that type.
                    switch (_selectedParameter.ParameterControlType)
                    {
                        // Selects the option whose Value equals the stored Value. If no option
                        // matches, the combo's selection is left as it was.
                        case ParameterControlType.DropDownList:
                            foreach (NComboBoxItem item in ((NStandardCombo)_currentValueControl).Items)
                            {
                                if (item.Value.ToString() == this._currentDefaultParameter.Value)
                                {
                                    ((NStandardCombo)_currentValueControl).SelectedItem = item;
                                }
                            }
                            break;
                        case ParameterControlType.ListOfValues:
                            foreach (NComboBoxItem item in ((NStandardCombo)_currentValueControl).Items)
                            {
                                if (item.Value.ToString() == this._currentDefaultParameter.Value)
                                {
                                    ((NStandardCombo)_currentValueControl).SelectedItem = item;
                                }
                            }
                            break;
                        // The text types receive the raw stored Value. For a hashed parameter this
                        // is the cleaned text that SaveData saved as Value.
                        case ParameterControlType.TextBox:
                            ((NSimpleTextBox)_currentValueControl).Text = _currentDefaultParameter.Value;
                            break;
                        case ParameterControlType.SearchableTextBox:
                            ((NSimpleTextBox)_currentValueControl).Text = _currentDefaultParameter.Value;
                            break;
                        case ParameterControlType.HashedTextBox:
                            ((NSimpleTextBox)_currentValueControl).Text = _currentDefaultParameter.Value;
                            break;
                        case ParameterControlType.NumericTextBox:
                            ((NNumericTextBox)_currentValueControl).Text = _currentDefaultParameter.Value;
                            break;
                        // The stored Value is a comma-joined list. For example, "A,C" against
                        // items A, B and C checks items 0 and 2. Items not in the list are not
                        // unchecked here.
                        case ParameterControlType.CheckedListBox:
                            List<string> values = _currentDefaultParameter.Value.Split(',').ToList();

                            for (int i = 0; i < ((NCheckedListBox)_currentValueControl).Items.Count; i++)
                            {
                                var val = ((NComboBoxItem)((NCheckedListBox)_currentValueControl).Items[i]).Value.ToString();
                                // Find returns null when no element equals val, so a non-null
                                // result means the item's Value is in the stored list.
                                if (values.Find((x) => x == val) != null) 
                                    ((NCheckedListBox)_currentValueControl).SetItemChecked(i, true);
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // No current row: the parameter combo is cleared and the value control is
                    // removed, with the placeholder text box shown in its place.
                    cboParameter.SelectedItem = null;

                    if (_currentValueControl != null)
                    {
                        DestroyValueControl(_currentValueControl);
                        txtPlaceHolder.Visible = true;
                    }
                }

            }
            catch(TortaraException exNet)
            {
                exNet.CallStack.Push(this.CLASS_NAME, methodName);
                throw exNet;
            }
            catch(SqlException exSql)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName , exSql);
            }
            catch ( Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Refreshes the grid and sets the current row to the current grid row
        /// </summary>
        private void RefreshGrid()
        {
            string methodName = "RefreshGrid";

            try
            {
                // BindGrid rebuilds every row and leaves _isLoading false, so the flag is raised
                // again below while the current row is restored.
                BindGrid();
                _isLoading = true;
                // An empty grid has no row to restore; _currentGridRow is then left as it is.
                if (grdParameters.DataRows.Count > 0)
                {
                    grdParameters.SelectedRows.Clear();
                    // Setting CurrentRow raises CurrentRowChanged. Because _isLoading is true,
                    // that handler keeps _currentGridRow and only calls BindControls.
                    grdParameters.CurrentRow = grdParameters.DataRows[_currentGridRow];
                    grdParameters.SelectedRows.Add(grdParameters.DataRows[_currentGridRow]);
                }
                _isLoading = false;
                // Called once more after the flag drops, so the editor pane shows the restored row
                // even when the grid raised no row-change event.
                BindControls();
            }
            catch (TortaraException exNet)
            {
                exNet.CallStack.Push(CLASS_NAME, methodName);
                throw exNet;
            }
            catch (SqlException exSql)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, exSql);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }

        }

        /// <summary>
        /// Sets the state of form
        /// </summary>
        private void setFormState()
        {
            string methodName = "setFormState";

            try
            {
                // Edit and New unlock the editor and disable the grid and the row buttons, so the
                // current row cannot change while a value is being entered.
                switch (this._currentMode)
                {
                    case FormModes.Edit:
                        CommonMethods.LockControls(pnlDetails, false);
                        CommonMethods.LockControls(grpProperties, false);
                        btnSave.Enabled = true;
                        grdParameters.Enabled = false;
                        btnEdit.Enabled = false;
                        btnNew.Enabled = false;
                        btnDelete.Enabled = false;
                        // DialogResult None keeps a Save click from closing the dialog; the click
                        // only reaches btnSave_Click, which calls SaveData.
                        btnSave.DialogResult = DialogResult.None;
                        btnSave.Text = "Save";
                        btnCancel.DialogResult = DialogResult.None;
                        // The value control is created at run time, so it is enabled and disabled
                        // directly in each mode rather than through the panels.
                        if(_currentValueControl != null)
                            _currentValueControl.Enabled = true;
                        break;

                    case FormModes.View:
                        // View locks the editor pane and re-enables the grid. Edit and Delete are
                        // usable only when there is a current row.
                        CommonMethods.LockControls(this.pnlDetails, true);
                        CommonMethods.LockControls(this.grpProperties, true);
                        this.btnSave.Enabled = true;
                        this.grdParameters.Enabled = true;
                        this.btnEdit.Enabled = (this.grdParameters.CurrentRow != null);
                        this.btnNew.Enabled = true;
                        this.btnDelete.Enabled = (this.grdParameters.CurrentRow != null);
                        // In View mode Save carries DialogResult OK and Cancel carries
                        // DialogResult Cancel, so a click closes the dialog with that result
                        // unless a handler resets it.
                        this.btnSave.DialogResult = DialogResult.OK;
                        this.btnSave.Text = "Save and Close";
                        this.btnCancel.DialogResult = DialogResult.Cancel;
                        if (_currentValueControl != null)
                            _currentValueControl.Enabled = false;
                        break;

                    // New behaves like Edit; SaveData appends instead of replacing because of the
                    // mode.
                    case FormModes.New:
                        CommonMethods.LockControls(this.pnlDetails, false);
                        CommonMethods.LockControls(this.grpProperties, false);
                        this.btnSave.Enabled = true;
                        this.btnSave.Text = "Save";
                        this.grdParameters.Enabled = false;
                        this.btnEdit.Enabled = false;
                        this.btnNew.Enabled = false;
                        this.btnDelete.Enabled = false;
                        this.btnSave.DialogResult = DialogResult.None;
                        this.btnCancel.DialogResult = DialogResult.None;
                        if (_currentValueControl != null)
                            _currentValueControl.Enabled = true;
                        break;
                }
            }
            catch (TortaraException exNet)
            {
                exNet.CallStack.Push(this.CLASS_NAME, methodName);
                throw exNet;
            }

            catch (SqlException exSql)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, exSql);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Readies the current form for editing
        /// </summary>
		private void EditRow()
		{
            string methodName = "EditRow";

			try
			{
                this._currentMode = FormModes.Edit;
                setFormState();
                // Makes Enter act as a Save click while editing, which runs SaveData.
                this.AcceptButton = this.btnSave;
            }
            catch (TortaraException exNet)
            {
                exNet.CallStack.Push(this.CLASS_NAME, methodName);
                throw exNet;
            }

            catch (SqlException exSql)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, exSql);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
		}

        /// <summary>
        /// "Cleans" user-inputted strings by replacing non-accepted characters with the empty string
        /// </summary>
        /// <param name="strIn">The raw string to be "cleaned"</param>
        /// <returns>The cleaned string</returns>
        private string CleanString(string strIn)
        {
            // Capacity is set to the input length because removing characters never makes the
            // result longer. A null input throws here.
            StringBuilder sb = new StringBuilder(strIn.Length); // We'll store our valid characters in here

            //Removed characters: " ?&^$#@!()+-,:;<>’'-_*"
            foreach (char c in strIn.Where(c => !(" ?&^$#@!()+-,:;<>’'-_*").Contains(c)) ) 
                //Iterate over every character in our inputted parameter value
            {
                sb.Append(c); 
            }
            // For example, "ab-12 c" becomes "ab12c". Characters outside the removed set, such as
            // '.', are kept, so "1.5" stays "1.5".
            return sb.ToString();
        }

        /// <summary>
        /// Saves, or updates data on the modified/created rows.
        /// </summary>
		private bool SaveData()
		{
			string methodName = "SaveData";
            bool saveSuccess = true;

			try
			{
				bool paramExists = false;

                // On validation failure nothing is saved, the method returns false, and
                // btnSave_Click stays in the current mode so the user can correct the input.
                if (ValidateDetails())
				{
                    string val = string.Empty;
                    string disp = string.Empty;

                    // Converts the value control's content into the stored value and its grid text
                    // according to the selected parameter's control type.
                    switch (_selectedParameter.ParameterControlType)
                    {
                        case ParameterControlType.TextBox:
                            val = CleanString(((NSimpleTextBox)_currentValueControl).Text.ToString());
                            disp = val;
                            break;
                        case ParameterControlType.SearchableTextBox:
                            val = CleanString(((NSimpleTextBox)_currentValueControl).Text.ToString());
                            disp = val;
                            break;
                        case ParameterControlType.HashedTextBox:
                            // A hashed value is stored cleaned, but disp stays empty, so its grid
                            // cell is blank.
                            val = CleanString(((NSimpleTextBox)_currentValueControl).Text.ToString());
                            break;
                        case ParameterControlType.NumericTextBox:
                            // CleanString strips '-', so a leading minus is put back in front. For
                            // example, "-12.5" becomes "-" + "12.5" = "-12.5", while "1-2" becomes
                            // "12".
                            val = (((NNumericTextBox)_currentValueControl).Text.StartsWith("-") ? "-" : "") + CleanString(((NNumericTextBox)_currentValueControl).Text.ToString());
                            disp = val;
                            break;
                        case ParameterControlType.DropDownList:
                            // Stores the option's Value and shows its Text. For DropDownList,
                            // ValidateDetails has already rejected an empty selection.
                            val = ((NComboBoxItem)((NStandardCombo)_currentValueControl).SelectedItem).Value.ToString();
                            disp = ((NComboBoxItem)((NStandardCombo)_currentValueControl).SelectedItem).Text.ToString();
                            break;
                        case ParameterControlType.CheckedListBox:
                            // The checked Values are joined with trailing commas. For example, A
                            // and C checked gives "A,C,", and the Length decrement trims it to
                            // "A,C". ValidateDetails requires at least one checked item, so there
                            // is always a comma to remove.
                            StringBuilder values = new StringBuilder();
                            foreach (NComboBoxItem item in ((NCheckedListBox)_currentValueControl).CheckedItems)
                            {
                                values.Append(item.Value);
                                values.Append(',');
                            }
                            values.Length--;
                            val = values.ToString();
                            disp = "List";
                            break;
                        case ParameterControlType.ListOfValues:
                            val = ((NComboBoxItem)((NStandardCombo)_currentValueControl).SelectedItem).Value.ToString();
                            disp = ((NComboBoxItem)((NStandardCombo)_currentValueControl).SelectedItem).Text.ToString();
                            break;
                        // Control types without a case here leave both val and disp empty.
                        default:
                            break;
                    }

                    // Id stays unset for a new entry; it is copied below only when an existing
                    // entry is being updated.
                    DefaultParameter defParm = new DefaultParameter
                    {
                        Name = this._selectedParameter.Name,
                        DisplayName = this._selectedParameter.DisplayName,
                        Value = val,
                        DisplayValue = disp,
                        Deleted = false
                    };

                    // Names are unique in DefaultParameters because of the duplicate check below,
                    // so Find returns the single entry for this parameter, if any.
                    DefaultParameter existingDefParam = DefaultParameters.Find(x => x.Name == defParm.Name);

                    if (existingDefParam != null)
                    {
                        // It counts as a duplicate in New mode, or in Edit mode when the match is
                        // not the entry being edited (reference comparison). For example, with
                        // rows [A, B], editing row 1 and picking A is a duplicate, while editing
                        // row 0 and keeping A is an update.
                        if(_currentMode == FormModes.New || existingDefParam != DefaultParameters[grdParameters.DataRows.IndexOf(grdParameters.CurrentRow)])
                        {
                            paramExists = true;
                            MessageBox.Show("There is already a default parameter of this type defined. Please edit the existing default value, or choose another parameter.",
                                "Duplicate Parameter", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        else // Update
                        {
                            defParm.Id = existingDefParam.Id;
                        }
                    }

                    // On a duplicate the list is left unchanged, yet saveSuccess stays true, so
                    // btnSave_Click still returns the form to View mode.
                    if (!paramExists)
                    {
                        switch (_currentMode)
                        {
                            case FormModes.New:
                                DefaultParameters.Add(defParm);
                                break;
                            case FormModes.Edit:
                                // Replaces the entry at the current row's index, relying on the
                                // row and list alignment.
                                DefaultParameters[grdParameters.DataRows.IndexOf(grdParameters.CurrentRow)] = defParm;
                                break;
                        }

                        // The selection moves to the last row after both add and edit. For
                        // example, editing row 0 of three entries leaves row 2 current.
                        _currentGridRow = DefaultParameters.Count - 1;
                        _dirty = true;
                    }

                    RefreshGrid(); // We want the grid to reflect the change (or lack thereof), even if none were made
                }
                else
                {
                    saveSuccess = false;
                }

                return saveSuccess;
            }
            catch (TortaraException exNet)
            {
                exNet.CallStack.Push(this.CLASS_NAME, methodName);
                throw exNet;
            }

            catch (SqlException exSql)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, exSql);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
		}

        /// <summary>
        /// Removes the currently selected row from the list of default parameters
        /// </summary>
		private void DeleteRow()
		{
			string methodName = "DeleteRow";

			try
			{

                // Requires a current row; btnDelete is enabled only in View mode with a current
                // row. The row index is also the list index.
                int curIndex = grdParameters.DataRows.IndexOf(grdParameters.CurrentRow);
                DefaultParameter temp = DefaultParameters[curIndex];
                // The entry is flagged rather than dropped outright, so it can be returned to the
                // caller on close.
                temp.Deleted = true;
                deletedParameters.Add(temp); // In case they hit cancel after deleting
                DefaultParameters.RemoveAt(curIndex); // Clear from list

                // Keeps the index in range after removal. For example, deleting the last of three
                // rows (index 2) leaves a count of 2, so the index becomes 1. Deleting index 0 of
                // three keeps 0, which now points to the former row 1. Deleting the only row keeps
                // 0 with an empty list.
                if (this._currentGridRow == DefaultParameters.Count && DefaultParameters.Count > 0)
                {
                    _currentGridRow -= 1;
                }

                RefreshGrid();
			    // Called after RefreshGrid so that Edit and Delete reflect whether any row is
			    // left.
			    setFormState();
                _dirty = true;
			}
			catch (TortaraException exNet)
			{
				exNet.CallStack.Push(this.CLASS_NAME, methodName);
				throw exNet;
			}

			catch (SqlException exSql)
			{
				throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, exSql);
			}
			catch (Exception ex)
			{
				throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
			}
		}

        private bool ValidateDetails()
        {
			string methodName = "ValidateDetails";

			try
			{
                // Highlights from an earlier attempt are reset first, so only the current failures
                // are marked.
                ClearLabels();
                bool displayError = false;

                if (this.cboParameter.SelectedItem == null)
                {
                    lblColumn.ForeColor = Color.Firebrick;
                    displayError = true;
                }

                // The condition fails when the bound value is DBNull or nothing is selected.
                if (this.cboCondition.SelectedValue == DBNull.Value || this.cboCondition.SelectedItem == null)
                {
                    lblCondition.ForeColor = Color.Firebrick;
                    displayError = true;
                }

                bool valueCheck = true;
                // Only the four control types below have a value check; any other type passes this
                // step with its value unchecked.
                switch (this._selectedParameter.ParameterControlType)
                {
                    case ParameterControlType.TextBox:
                        // Empty text fails. The length limit applies only when ValueMaxLength is
                        // above 0 and the text is longer than it. For example, with a limit of 10,
                        // 11 characters fail and exactly 10 pass.
                        if (((NSimpleTextBox)_currentValueControl).Text == string.Empty)
                            valueCheck = false;
                        else if (this._selectedParameter.ValueMaxLength > 0 &&
                            ((NSimpleTextBox)this._currentValueControl).Text.Length > this._selectedParameter.ValueMaxLength)
                        {
                            MessageBox.Show("The value provided is too long. Please enter fewer than " + 
                                this._selectedParameter.ValueMaxLength.ToString() + " characters.",
                                "Value too long", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            valueCheck= false;
                        }
                        break;

                    case ParameterControlType.DropDownList:
                        if (((NStandardCombo)_currentValueControl).SelectedItem == null)
                        {
                            valueCheck = false;
                        }
                        break;

                    case ParameterControlType.NumericTextBox:
                        if (((NNumericTextBox)_currentValueControl).Text == string.Empty)
                        {
                            valueCheck = false;
                        }
                        else
                        {
                            float ret;

                            // Parsing is tried only when the SQL data type is "float". For any
                            // other numeric type, non-empty text passes.
                            if (this._selectedParameter.ParameterDataType.SqlDataType == "float" && float.TryParse(((NNumericTextBox)_currentValueControl).Text, out ret) == false)
                            {
                                valueCheck = false;

                            }
                        }

                        break;

                    case ParameterControlType.CheckedListBox:
                        if (((NCheckedListBox)_currentValueControl).CheckedItems.Count == 0)
                        {
                            valueCheck = false;
                        }
                        break;
                }
                // A too-long text both shows its own message and turns the value label red here.
                if (!valueCheck)
                {
                    displayError = true;
                    lblValue.ForeColor = Color.Firebrick;
                }

                if (displayError)
                {
                    this.lblRequired.Visible = true;
                }
                
                // True only when no label was flagged; lblRequired is shown otherwise.
                return !displayError;
            }
			catch (TortaraException exNet)
			{
				exNet.CallStack.Push(this.CLASS_NAME, methodName);
				throw exNet;
			}

			catch (SqlException exSql)
			{
				throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, exSql);
			}
			catch (Exception ex)
			{
				throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
			}
        }

        private void ClearLabels()
        {
            string methodName = "ClearLables()";

            try
            {
                // default(Color) is Color.Empty, which returns each label to its inherited colour
                // after a Firebrick highlight.
                lblColumn.ForeColor = default(Color);
                lblCondition.ForeColor = default(Color);
                lblValue.ForeColor = default(Color);
                lblRequired.Visible = false;
            }
            catch (TortaraException exNet)
            {
                exNet.CallStack.Push(this.CLASS_NAME, methodName);
                throw exNet;
            }
            catch (SqlException exSql)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, exSql);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Adds the selected parameter's options to the control. Only DropDownList, ListOfValues and
        /// CheckedListBox controls receive them.
        /// </summary>
        private void LoadOptions(Control ctrl)
        {
            // Items are appended without clearing; InitValueControl calls this only on a control
            // it has just created.
            if (_selectedParameter.Options.Count > 0)
            {
                foreach (ParameterOption item in _selectedParameter.Options)
                {
                    NComboBoxItem nitem = new NComboBoxItem();
                    nitem.Text = item.Display;
                    nitem.Value = item.Value;

                    switch (this._selectedParameter.ParameterControlType)
                    {
                        case ParameterControlType.DropDownList:
                        case ParameterControlType.ListOfValues:
                            ((NStandardCombo)ctrl).Items.Add(nitem);
                            break;
                        case ParameterControlType.CheckedListBox:
                            ((NCheckedListBox)ctrl).Items.Add(nitem);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Destroys the previously selected value control, if one exists, and replaces it with a new one.
        /// </summary>
        private void InitValueControl()
        {
            string methodName = "InitValueControl";

            try
            {
                // The new value control takes the placeholder's position, so the placeholder is
                // hidden.
                txtPlaceHolder.Visible = false;

                // Only one value control lives in grpProperties at a time; the previous one is
                // detached before the new one is built.
                if (_currentValueControl != null)
                    DestroyValueControl(_currentValueControl);

                if (this._selectedParameter != null)
                {
                    // A control type with no case below keeps this plain Control, which is still
                    // added and sized.
                    Control theControl = new Control();
                    // Check to see if its an identifier. This requires special handling
                    if (this._selectedParameter.ParameterDataType.Id == 3 || this._selectedParameter.ParameterDataType.Id == 4 ||
                        this._selectedParameter.ParameterDataType.Id == 6)
                    {
                        NStandardCombo theCombo = new NStandardCombo();
                        theCombo.Width = txtPlaceHolder.Width;
                        // The shared Parameter object's control type is overwritten, so
                        // BindControls, ValidateDetails and SaveData later treat this parameter as
                        // a DropDownList. Its items come straight from Options.
                        this._selectedParameter.ParameterControlType = ParameterControlType.DropDownList;
                        foreach (ParameterOption opt in this._selectedParameter.Options)
                        {
                            theCombo.Items.Add(new NComboBoxItem { Value = opt.Value, Text = opt.Display });
                        }
                        theControl = theCombo;
                    }
                    else //Otherwise we create it differently based on the specifications of the report
                    {
                        switch (this._selectedParameter.ParameterControlType)
                        {
                            case ParameterControlType.TextBox:
                            case ParameterControlType.HashedTextBox:
                                theControl = new NSimpleTextBox();
                                break;
                            case ParameterControlType.CheckBox:
                                theControl = new NCheckBox();

                                break;
                            case ParameterControlType.CheckedListBox:
                                theControl = new NCheckedListBox();
                                theControl.Height = 72;
                                LoadOptions(theControl);
                                break;
                            case ParameterControlType.ListBox:
                                theControl = new NListBox();
                                break;
                            case ParameterControlType.NumericTextBox:
                                theControl = new NNumericTextBox();
                                break;
                            case ParameterControlType.NumericUpDown:
                                theControl = new NNumericUpDown();
                                break;
                            case ParameterControlType.MultiLineTextBox:
                                theControl = new NSimpleTextBox();
                                break;
                            case ParameterControlType.DropDownList:
                            case ParameterControlType.ListOfValues:
                                theControl = new NStandardCombo();
                                LoadOptions(theControl);
                                break;
                            case ParameterControlType.SearchableTextBox:
                                theControl = new NSimpleTextBox();
                                ((NSimpleTextBox)theControl).CharacterCasing = CharacterCasing.Upper;
                                break;
                        }
                    }

                    // The control is named after the parameter, in the same group box as the
                    // combos and labels.
                    theControl.Name = this._selectedParameter.Name;
                    grpProperties.Controls.Add(theControl);
                    theControl.Visible = true;
                    // Positioned at the placeholder's left edge and at y 19, the same top as
                    // cboParameter and cboCondition.
                    theControl.Location = new Point(txtPlaceHolder.Left, 19);
                    theControl.Size = new Size(txtPlaceHolder.Width, theControl.Height);
                    this._currentValueControl = theControl;
                }
                // Reapplied so the new control is enabled or disabled according to the current
                // mode.
                this.setFormState();
            }
            catch (TortaraException exNet)
            {
                exNet.CallStack.Push(this.CLASS_NAME, methodName);
                throw exNet;
            }
            catch (SqlException exSql)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, exSql);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Removes the control in question.
        /// </summary>
        /// <param name="ctrl">The control to be removed</param>
        private void DestroyValueControl(Control ctrl)
        {
            string methodName = "DestroyValueControl";
            try
            {
                // Only detaches the control from grpProperties. _currentValueControl still refers
                // to it, so later null checks still see a control.
                this.grpProperties.Controls.Remove(ctrl);
            }
            catch (TortaraException exNet)
            {
                exNet.CallStack.Push(this.CLASS_NAME, methodName);
                throw exNet;
            }
            catch (SqlException exSql)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, exSql);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Updates the comparisons list to only display those applicable with a chosen parameter data type and control type.
        /// </summary>
        /// <param name="dataTypeId">The data-type of the chosen parameter.</param>
        /// <param name="controlType">The control-type of the chosen parameter.</param>
        private void UpdateComparisons(int dataTypeId, int controlType)
        {
            string methodName = "UpdateComparisons";

            try
            {
                // The stored procedure receives DBNull, 0 and the control type, in that order. The
                // combo shows each row's "description" column and takes its "id" column as the
                // value.
                Object[] parameters = new object[] { DBNull.Value,0, controlType };
                CommonMethods.FillBoundCombo(cboCondition, _remoteServer, "common_parameter_conditions_retrieve_p", "description",
                    "id", false, false, true, parameters);
            }
            catch (TortaraException exNet)
            {
                exNet.CallStack.Push(this.CLASS_NAME, methodName);
                throw exNet;
            }
            catch (SqlException exSql)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, exSql);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
            }
        }

        #endregion

        #region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefaultParameterDialog));
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.dataRow1 = new Xceed.Grid.DataRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.nGroupBox1 = new Tortara.Framework.Controls.NGroupBox();
            this.grdParameters = new Tortara.Framework.Controls.NGrid();
            this.dataRow3 = new Xceed.Grid.DataRow();
            this.columnManagerRow4 = new Xceed.Grid.ColumnManagerRow();
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.grpProperties = new Tortara.Framework.Controls.NGroupBox();
            this.txtPlaceHolder = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblValue = new Tortara.Framework.Controls.NLabel();
            this.lblCondition = new Tortara.Framework.Controls.NLabel();
            this.lblColumn = new Tortara.Framework.Controls.NLabel();
            this.cboParameter = new Tortara.Framework.Controls.NStandardCombo();
            this.cboCondition = new Tortara.Framework.Controls.NStandardCombo();
            this.pnlEnterCancel = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnNew = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnDelete = new Tortara.Framework.Controls.NButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.nGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow4)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.grpProperties.SuspendLayout();
            this.pnlEnterCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // nGroupBox1
            // 
            this.nGroupBox1.AssociatedLabel = null;
            this.nGroupBox1.CanGrowHorizontally = false;
            this.nGroupBox1.CanGrowVertically = false;
            this.nGroupBox1.Controls.Add(this.grdParameters);
            this.nGroupBox1.FixedHeight = 0D;
            this.nGroupBox1.FixedWidth = 0D;
            this.nGroupBox1.HeightFactor = 1D;
            this.nGroupBox1.Location = new System.Drawing.Point(12, 23);
            this.nGroupBox1.Name = "nGroupBox1";
            this.nGroupBox1.Required = false;
            this.nGroupBox1.Size = new System.Drawing.Size(751, 297);
            this.nGroupBox1.TabIndex = 20;
            this.nGroupBox1.TabStop = false;
            this.nGroupBox1.Text = "Default Parameters";
            this.nGroupBox1.WidthFactor = 1D;
            // 
            // grdParameters
            // 
            this.grdParameters.AllowCellNavigation = false;
            this.grdParameters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdParameters.DataRowTemplate = this.dataRow3;
            this.grdParameters.FixedColumnSplitter.Visible = false;
            this.grdParameters.FixedHeaderRows.Add(this.columnManagerRow4);
            this.grdParameters.Location = new System.Drawing.Point(6, 25);
            this.grdParameters.Name = "grdParameters";
            this.grdParameters.ReadOnly = true;
            this.grdParameters.RowSelectorPane.Visible = false;
            this.grdParameters.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdParameters.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdParameters.Size = new System.Drawing.Size(739, 265);
            this.grdParameters.TabIndex = 0;
            this.grdParameters.Title = "";
            this.grdParameters.TreeLineColor = System.Drawing.Color.Gray;
            this.grdParameters.UIStyle = Xceed.UI.UIStyle.Office2000;
            this.grdParameters.CurrentRowChanged += new System.EventHandler(this.grdParameters_CurrentRowChanged);
            // 
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            this.pnlDetails.ContainerImage = new PureComponents.NicePanel.ContainerImage(PureComponents.NicePanel.ContainerImageSize.Small, PureComponents.NicePanel.ImageClipArt.None, null, System.Drawing.ContentAlignment.BottomRight, 50);
            this.pnlDetails.Controls.Add(this.grpProperties);
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            this.pnlDetails.FooterImage = new PureComponents.NicePanel.HeaderImage(null, PureComponents.NicePanel.ImageClipArt.None);
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            this.pnlDetails.HeaderImage = new PureComponents.NicePanel.HeaderImage(null, PureComponents.NicePanel.ImageClipArt.MiCalendar);
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(12, 355);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(748, 117);
            this.pnlDetails.Style = new PureComponents.NicePanel.PanelStyle(new PureComponents.NicePanel.ContainerStyle(System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231))))), System.Drawing.Color.Transparent, System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150))))), PureComponents.NicePanel.BorderStyle.Double, PureComponents.NicePanel.CaptionAlign.Left, System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214))))), PureComponents.NicePanel.FillStyle.Gradient, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128))))), System.Drawing.Color.Red, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), System.Drawing.Color.Black, PureComponents.NicePanel.Shape.Rounded), new PureComponents.NicePanel.PanelHeaderStyle(System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127))))), System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227))))), System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215))))), PureComponents.NicePanel.FillStyle.Reflected, System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(60)))), ((int)(((byte)(3))))), System.Drawing.Color.PaleGoldenrod, System.Drawing.Color.White, new System.Drawing.Font("Microsoft Sans Serif", 8.25F), System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237))))), PureComponents.NicePanel.PanelHeaderSize.Large), new PureComponents.NicePanel.PanelHeaderStyle(System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215))))), System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227))))), System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127))))), PureComponents.NicePanel.FillStyle.Gradient, System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1))))), System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159))))), System.Drawing.Color.White, new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold), System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251))))), PureComponents.NicePanel.PanelHeaderSize.ExtraSmall));
            this.pnlDetails.TabIndex = 19;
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
            this.grpProperties.Location = new System.Drawing.Point(6, 3);
            this.grpProperties.Name = "grpProperties";
            this.grpProperties.Required = false;
            this.grpProperties.Size = new System.Drawing.Size(736, 108);
            this.grpProperties.TabIndex = 98;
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
            this.txtPlaceHolder.Location = new System.Drawing.Point(462, 20);
            this.txtPlaceHolder.Name = "txtPlaceHolder";
            this.txtPlaceHolder.Required = false;
            this.txtPlaceHolder.ShowCutCopyPasteContextMenu = false;
            this.txtPlaceHolder.Size = new System.Drawing.Size(268, 20);
            this.txtPlaceHolder.TabIndex = 11;
            this.txtPlaceHolder.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.txtPlaceHolder.UnderlineYOffset = 0;
            // 
            // lblValue
            // 
            this.lblValue.AssociatedLabel = null;
            this.lblValue.AutoSize = true;
            this.lblValue.IsDataLabel = false;
            this.lblValue.Location = new System.Drawing.Point(419, 23);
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
            this.cboParameter.TabIndex = 0;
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
            this.cboCondition.Size = new System.Drawing.Size(125, 21);
            this.cboCondition.TabIndex = 1;
            this.cboCondition.SelectedIndexChanged += new System.EventHandler(this.cboCondition_SelectedIndexChanged);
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
            this.pnlEnterCancel.Location = new System.Drawing.Point(0, 472);
            this.pnlEnterCancel.Name = "pnlEnterCancel";
            this.pnlEnterCancel.Required = false;
            this.pnlEnterCancel.Size = new System.Drawing.Size(772, 41);
            this.pnlEnterCancel.TabIndex = 18;
            this.pnlEnterCancel.WidthFactor = 1D;
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.Location = new System.Drawing.Point(9, 14);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(96, 16);
            this.lblRequired.TabIndex = 15;
            this.lblRequired.Text = "* Required Fields";
            this.lblRequired.Visible = false;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.ForeColor = Color.Firebrick;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(548, 9);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(138, 23);
            this.btnSave.TabIndex = 3;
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
            this.btnCancel.Location = new System.Drawing.Point(688, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNew
            // 
            this.btnNew.AssociatedLabel = null;
            this.btnNew.AssociatedMenuName = null;
            this.btnNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNew.Location = new System.Drawing.Point(12, 326);
            this.btnNew.Name = "btnNew";
            this.btnNew.Required = false;
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(92, 326);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Custom;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(172, 326);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // DefaultParameterDialog
            // 
            this.ClientSize = new System.Drawing.Size(772, 513);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.nGroupBox1);
            this.Controls.Add(this.pnlDetails);
            this.Controls.Add(this.pnlEnterCancel);
            this.Name = "DefaultParameterDialog";
            this.Text = "Default Parameters";
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.nGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow4)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.grpProperties.ResumeLayout(false);
            this.grpProperties.PerformLayout();
            this.pnlEnterCancel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximumSize = new Size(788, 552);
            this.MinimumSize = new Size(788, 552);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));

        }
        #endregion

        #region Event Handlers

        // Cancel any pending changes and reload initial values into grid
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            string methodName = "btnCancel_Click";

            try
            {
                // In View mode Cancel closes the dialog. In Edit or New mode it only abandons the
                // current edit.
                if (_currentMode == FormModes.View)
                {
                    // With no changes the dialog just closes. With changes the user must confirm
                    // first.
                    if (_dirty)
                    {
                        // Check to ensure the user doesn't have unsaved changes they'd like to retain
                        if (MessageBox.Show("Changes made will be lost if you cancel now. Proceed anyway?", "Changes made", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            // Clearing DefaultParameters hands the caller an empty list together
                            // with the Cancel result.
                            this.btnCancel.DialogResult = DialogResult.Cancel;
                            this.DefaultParameters.Clear();
                            this.Close();
                        }
                        else
                        {
                            // The button's Cancel DialogResult is applied to the form before this
                            // handler runs. Resetting it to None keeps the dialog open when the
                            // user answers No.
                            this.DialogResult = DialogResult.None;
                        }
                    }
                    else
                    {
                        this.Close();
                    }
                }
                else
                {
                    // We simply want to return back to the grid without making any changes - return to a ready state & refresh controls
                    this._currentMode = FormModes.View;
                    setFormState();
                    BindControls();
                }
                
            }
            catch (TortaraException exNet)
            {
                // Handlers display errors through Error.Show instead of rethrowing, so a failure
                // leaves the dialog open.
                exNet.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(exNet);
            }
            catch (SqlException exSql)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, exSql));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex));
            } 
        }

        // Handler for "Edit" button click
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
			string methodName = "btnEdit_Click";

			try
			{
				// Only switches to Edit mode; the editor already shows the current row through
				// BindControls.
				this.EditRow();
			}
			catch (TortaraException exNet)
			{
				exNet.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(exNet);
			}
			catch (SqlException exSql)
			{
				Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, exSql));
			}
			catch (Exception ex)
			{
			    Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex));
			}
        }

        /// <summary>
        /// Saves the new list of default parameters, or saves the changes and exits.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            string methodName = "btnSave_Click";

            try
            {
                // In Edit or New mode, Save's DialogResult is None, so the dialog stays open and
                // the form returns to View only when SaveData reports success.
                if (this._currentMode == FormModes.Edit || this._currentMode == FormModes.New)
                {
                    if (SaveData())
                    {
                        this._currentMode = FormModes.View;
                        setFormState();
                    }
                }
                else //User clicked save whilst in view mode - we close the form, which would return our list of new parameters
                {
                    // In View mode the button's OK result closes the dialog. Deleted entries are
                    // appended back with Deleted set, after the live entries, so the caller
                    // receives them as well.
                    if (deletedParameters.Count > 0)
                    {
                        // We need to reinstate any deleted parameters when returning primarily because other Exporters rely on this list of parameters.
                        foreach (DefaultParameter dParm in deletedParameters)
                        {
                            DefaultParameters.Add(dParm);
                        }
                    }
                    // With OK already set on the form, Close ends the dialog with that result.
                    this.Close();
                }
            }
            catch (TortaraException exNet)
            {
                exNet.CallStack.Push(this.CLASS_NAME, methodName);
                Error.Show(exNet);
            }
            catch (SqlException exSql)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, exSql));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Handler for the "Delete" button click.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
			string methodName = "btnDelete_Click";

			try
            {
                this.DeleteRow();
            }
			catch (TortaraException exNet)
			{
				exNet.CallStack.Push(this.CLASS_NAME, methodName);
				Error.Show(exNet);
			}
			catch (SqlException exSql)
			{
				Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, exSql));
			}
			catch (Exception ex)
			{
			    Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex));
			}
        }

        /// <summary>
        /// Handler for the "New" button click.
        /// </summary>
        private void btnNew_Click(object sender, System.EventArgs e)
        {
			string methodName = "btnNew_Click";

			try
			{
                // The mode is set before the combos are cleared. setFormState at the end then
                // unlocks the editor for a new entry.
                _currentMode = FormModes.New;

                // Clearing the selection raises cboParameter_SelectedIndexChanged, which does
                // nothing when SelectedItem is null. _selectedParameter keeps the previous
                // parameter until a new one is chosen.
                this.cboParameter.SelectedItem = null;
                this.cboCondition.SelectedItem = null;
                this.txtPlaceHolder.Visible = true;

                // The old value control is detached so the placeholder shows until a parameter is
                // chosen.
                if (this._currentValueControl != null)
                    this.DestroyValueControl(_currentValueControl);

                this.setFormState();
            }
			catch (TortaraException exNet)
			{
				exNet.CallStack.Push(this.CLASS_NAME, methodName);
				Error.Show(exNet);
			}
			catch (SqlException exSql)
			{
				Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, exSql));
			}
			catch (Exception ex)
			{
			    Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex));
			}
        }

        /// <summary>
        /// Handler for the column combobox. When a new column is selected, the valid conditions for that column are updated and the value control of the appropriate type is created and added to the collection control for display.
        /// </summary>
        private void cboParameter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string methodName = "cboColumn_SelectedIndexChanged";

            try
            {
                if (this.cboParameter.SelectedItem != null)
                {
                    // The item's Value holds the parameter Name stored by LoadParameters.
                    string parameterName = ((this.cboParameter.SelectedItem as NComboBoxItem).Value).ToString(); // The parameter name

                    if (parameterName != null)
                    {
                        // Looks up the full catalogue entry by Name in the list fetched from the
                        // service.
                        this._selectedParameter = _parameters.Where(p => p.Name == parameterName).FirstOrDefault();

                        int dataType = this._selectedParameter.ParameterDataType.Id;

                        int controlType = (int)this._selectedParameter.ParameterControlType;

                        // The condition list is reloaded for the new parameter before its value
                        // control is built.
                        this.UpdateComparisons(dataType, controlType);

                        // Builds the value control for _selectedParameter. BindControls relies on
                        // this having run before it fills the control.
                        this.InitValueControl();
                    }
                }
            }
            catch (TortaraException exNet)
            {
                exNet.CallStack.Push(this.CLASS_NAME, methodName);
                Error.Show(exNet);
            }
            catch (SqlException exSql)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, exSql));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Update selected condition when comparison option is changed.
        /// </summary>
        private void cboCondition_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string methodName = "cboCondition_SelectedIndexChanged";

            try
            {
                // No condition is recorded while the combo's bound value is DBNull.
                if (cboCondition.SelectedValue != DBNull.Value)
                {
                    string desc = cboCondition.Text.ToString();
                    int conditionValue = Convert.ToInt32(this.cboCondition.SelectedValue);
                    _selectedCondition = new ParameterCondition 
                    { Id = conditionValue, Description = desc };
                }
            }
            catch (TortaraException exNet)
            {
                exNet.CallStack.Push(this.CLASS_NAME, methodName);
                Error.Show(exNet);
            }
            catch (SqlException exSql)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, exSql));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex));
            }
        }


        /// <summary>
        /// Handler for when the selected grid row changes. Loads the row detail into the editor pane and refreshes the current value control.
        /// </summary>
        private void grdParameters_CurrentRowChanged(object sender, EventArgs e)
        {
            string methodName = "CurrentRowChanged";

            try
            {
                if (grdParameters.CurrentRow != null)
                {
                    // User navigation records the new row index. During a rebuild (_isLoading
                    // true) the index set by the caller is kept.
                    if (!_isLoading)
                        _currentGridRow = grdParameters.DataRows.IndexOf(grdParameters.CurrentRow);
                    // The editor pane is refreshed in both cases, so it always follows the grid's
                    // current row.
                    BindControls();
                }
            }
            catch (TortaraException exNet)
            {
                exNet.CallStack.Push(CLASS_NAME, methodName);
                // Unlike the button handlers, this handler rethrows, so errors go back to the code
                // that changed the current row, such as RefreshGrid.
                throw exNet;
            }
            catch (SqlException exSql)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, exSql);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }

        #endregion

    }
}
