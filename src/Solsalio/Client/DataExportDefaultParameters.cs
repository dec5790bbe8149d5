/*
 * A Windows Forms dialog for maintaining a list of default parameters for a data export source,
 * where each entry is a parameter or column, a condition and a value. The constructor fills the
 * public DefaultParameters list, and InitForm builds the grid and the parameter combo from it and
 * from the source's parameters. The _currentMode field (View, Edit or New) drives setFormState,
 * which locks or unlocks the detail area and changes what the Save and Cancel buttons do. Picking
 * a parameter reloads the condition combo from the server and builds a new value-entry control
 * sized to the parameter. Saving validates that control, turns its contents into a string, and
 * updates DefaultParameters. It then rebuilds the grid, whose row i always mirrors list entry i.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Shared.DataExport;
using DataRow = Xceed.Grid.DataRow;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
using Parameter = Tortara.Framework.WebAPI.Shared.DataExport.Parameter;

namespace Solsalio.Client
{
    public class DataExportDefaultParameters : Form
    {
        #region Variables
        /// <summary>
        /// Mode that setFormState, btnSave_Click and btnCancel_Click all branch on; it starts in
        /// View and changes only through the New, Edit, Save and Cancel button handlers.
        /// </summary>
        private FormModes _currentMode;
        private string _remoteServer;
        /// <summary>
        /// Value-entry control built by InitValueControl; its concrete type follows
        /// _selectedParameter.ParameterControlType, and SaveData, ValidateDetails and BindControls
        /// cast it to that type; null until a parameter is first chosen.
        /// </summary>
        private Control _currentValueControl;
        /// <summary>
        /// Index shared by DefaultParameters and grdParameters.DataRows; both stay aligned because
        /// BindGrid adds one row per list entry in list order.
        /// </summary>
        private int _currentGridRow;
        /// <summary>
        /// Set after any saved or deleted entry, so that cancelling in View mode asks before
        /// discarding changes.
        /// </summary>
        private bool _dirty;
        /// <summary>
        /// When this is procedure, the first column is titled Parameter, a parameter can be
        /// defaulted only once, and conditions are looked up with data type 0.
        /// </summary>
        private DataSourceType _dataSourceType;
        private IContainer components;
        private Xceed.Grid.DataRow dataRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow2;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private NGroupBox nGroupBox1;
        private NGrid grdParameters;
        private Xceed.Grid.DataRow dataRow3;
        private Xceed.Grid.ColumnManagerRow columnManagerRow4;
        protected NNicePanel pnlDetails;
        private NGroupBox grpProperties;
        protected NPanel pnlEnterCancel;
        protected NLabel lblRequired;
        protected NButton btnSave;
        protected NButton btnCancel;
        private NButton btnNew;
        private NButton btnEdit;
        private NButton btnDelete;
        private NStandardCombo cboParameter;
        private NStandardCombo cboCondition;
        private NLabel lblCondition;
        private NLabel lblColumn;
        private NLabel lblValue;
        private NSimpleTextBox txtPlaceHolder;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        /// <summary>
        /// Name pushed onto TortaraException call stacks together with each method's functionName.
        /// </summary>
        private string CLASS_NAME = "DataExportDefaultParameters";
        /// <summary>
        /// Entry taken from _dataSourceParameters by name, not a copy, so changes made to it here
        /// (InitValueControl sets its ParameterControlType) also change the source list.
        /// </summary>
        private Parameter _selectedParameter = new Parameter();
        /// <summary>
        /// Rebuilt from cboCondition's text and value each time the condition selection changes;
        /// SaveData stores it in the new entry.
        /// </summary>
        private ParameterCondition _selectedCondition = new ParameterCondition();
        /// <summary>
        /// Entry from DefaultParameters that BindControls is showing in the detail controls.
        /// </summary>
        private Parameter _currentDefaultParameter = new Parameter();
        /// <summary>
        /// True while grid rows are being rebuilt or reselected, so grdParameters_CurrentRowChanged
        /// leaves _currentGridRow alone during that time.
        /// </summary>
        private bool _isLoading = true;
        /// <summary>
        /// Parameters the data source offers; they fill cboParameter and are looked up by Name when
        /// one is picked.
        /// </summary>
        private List<Parameter> _dataSourceParameters = new List<Parameter>();
        /// <summary>
        /// Working list of defaults shown in the grid; btnCancel_Click empties it when unsaved
        /// changes are discarded.
        /// </summary>
        public List<Parameter> DefaultParameters = new List<Parameter>();
        #endregion

        #region Constructors
        /// <summary>
        /// constructor
        /// </summary>
        public DataExportDefaultParameters()
        {

        }

        /// <summary>
        /// Only defaults with a non-null Value are kept, and the list holds the source's own
        /// Parameter objects. InitializeComponent must run before InitForm because InitForm uses
        /// the grid and combos. src.DataSource.Parameters must not be null, since its Count is
        /// read.
        /// </summary>
        public DataExportDefaultParameters(Source src, string sdiServer)
        {
            InitializeComponent();
            if(src.DefaultParameters != null)
            {
                foreach(Parameter d in src.DefaultParameters)
                {
                    if(d.Value != null)
                        DefaultParameters.Add(d);
                }
            }
            // With no source parameters the empty list created at the field stays in place;
            // otherwise the source's list itself is used.
            if(src.DataSource.Parameters.Count > 0)
                _dataSourceParameters = src.DataSource.Parameters;
            _dataSourceType = src.DataSource.Type;
            _remoteServer = sdiServer;
            InitForm();            
        }
        #endregion

        #region Init Functions
        /// <summary>
        /// Order matters: View mode is set first so the buttons start right, columns are added
        /// before rows, the first row is selected before LoadParameters, and LoadParameters fills
        /// cboParameter before BindControls matches an item by text. Every failure reaches the
        /// caller as a TortaraException.
        /// </summary>
        private void InitForm()
        {
            string functionName = "InitForm";
            try
            {
                _currentMode = FormModes.View;
                setFormState();
                InitGrid();
                BindGrid();
                if (DefaultParameters.Count > 0)
                {
                    _currentGridRow = 0;
                    // With at least one default, row 0 is made current, and RefreshGrid rebuilds
                    // the rows and selects it again.
                    grdParameters.SelectedRows.Add(grdParameters.DataRows[_currentGridRow]);
                    RefreshGrid();
                }
                LoadParameters();
                BindControls();
            }
            catch (TortaraException net)
            {
                // A TortaraException gets this frame pushed and is rethrown; SqlException and any
                // other error are wrapped in a new TortaraException naming this class and method.
                // All methods here use the same pattern.
                net.CallStack.Push(CLASS_NAME, functionName);
                throw net;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, functionName, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, functionName, e);
            }
        }

        /// <summary>
        /// Adds three string columns, Column, Condition and Value, with widths 200 + 200 + 319 =
        /// 719 inside the 739-pixel grid.
        /// </summary>
        private void InitGrid()
        {
            string functionName = "InitGrid";
            try
            {
                grdParameters.BeginInit();
                Xceed.Grid.Column column1 = new Xceed.Grid.Column("Column", typeof(string));
                Xceed.Grid.Column column2 = new Xceed.Grid.Column("Condition", typeof(string));
                Xceed.Grid.Column column3 = new Xceed.Grid.Column("Value", typeof(string));
                // Only the title changes; the column key stays "Column" for both source types.
                if(_dataSourceType == DataSourceType.procedure)
                    column1.Title = "Parameter";
                else
                    column1.Title = "Column";
                column1.Width = 200;
                column2.Width = 200;
                column3.Width = 319;

                // Columns are added in this order because BindGrid writes the first cell by index
                // 0.
                grdParameters.Columns.Add(column1);
                grdParameters.Columns.Add(column2);
                grdParameters.Columns.Add(column3);
                grdParameters.EndInit();

            }
            catch (TortaraException net)
            {
                net.CallStack.Push(CLASS_NAME, functionName);
                throw net;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, functionName, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, functionName, e);
            }
        }

        /// <summary>
        /// Clears the grid and adds one row per DefaultParameters entry in list order, which keeps
        /// row index and list index equal. _isLoading is true for the rebuild so row-change events
        /// do not move _currentGridRow. setFormState runs at the end so Edit and Delete match
        /// whether a current row exists.
        /// </summary>
        private void BindGrid()
        {
            string functionName = "BindGrid";
            try
            {
                _isLoading = true;
                if(grdParameters.DataRows != null)
                {
                    grdParameters.SelectedRows.Clear();
                    grdParameters.DataRows.Clear();
                }
                if(DefaultParameters.Count > 0)
                {
                    string displayValue = "";
                    foreach(Parameter d in DefaultParameters)
                    {                        
                        // The Value column shows the entry's DisplayValue, not its stored Value.
                        displayValue = d.DisplayValue;

                        DataRow r = grdParameters.DataRows.AddNew();
                        // DisplayText and Condition must be set on every entry, or this row throws
                        // and the error is wrapped.
                        r.Cells[0].Value = d.DisplayText.ToString();
                        r.Cells["Condition"].Value = d.Condition.Description.ToString();
                        r.Cells["Value"].Value = displayValue;
                        r.EndEdit();
                    }
                }
                setFormState();
                _isLoading = false;
            }
            catch (TortaraException net)
            {
                net.CallStack.Push(CLASS_NAME, functionName);
                throw net;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, functionName, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, functionName, e);
            }
        }

        /// <summary>
        /// Each combo item shows the parameter's DisplayText and carries its Name as the value,
        /// which cboParameter_SelectedIndexChanged uses to find the parameter again.
        /// </summary>
        private void LoadParameters()
        {
            string functionName = "LoadParameterList";
            try
            {
                if(_dataSourceParameters.Count > 0)
                {
                    foreach(Parameter p in _dataSourceParameters)
                    {
                        NComboBoxItem item = new NComboBoxItem(p.DisplayText, p.Name);
                        cboParameter.Items.Add(item);
                    }
                }
            }
            catch (TortaraException net)
            {
                net.CallStack.Push(CLASS_NAME, functionName);
                throw net;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, functionName, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, functionName, e);
            }
        }
        #endregion

        #region Component Control Functions
        /// <summary>
        /// Copies the entry at _currentGridRow into the detail controls, and does nothing when the
        /// grid has no current row. Selecting the matching cboParameter item fires
        /// cboParameter_SelectedIndexChanged when the selection changes. That handler resets
        /// _selectedParameter, reloads conditions and rebuilds _currentValueControl, so the steps
        /// below work on the new control.
        /// </summary>
        private void BindControls()
        {
            string functionName = "BindControls";
            try
            {
                if (grdParameters.CurrentRow != null)
                {
                    // _currentGridRow must be a valid index into DefaultParameters here.
                    _currentDefaultParameter = DefaultParameters[_currentGridRow];

                    foreach (NComboBoxItem item in cboParameter.Items)
                    {
                        // Items are matched by display text; if several match, the last one stays
                        // selected.
                        if (item.Text == _currentDefaultParameter.DisplayText)
                        {
                            cboParameter.SelectedItem = item;
                        }
                    }

                    // Read after the combo selection above, so it is the control type of the
                    // parameter just selected.
                    ParameterControlType controlType = _selectedParameter.ParameterControlType;
                    switch (controlType)
                    {
                        case ParameterControlType.CheckedListBox:
                            // Checked-list values are stored as comma-joined item values. For
                            // "1,3", the items whose Value is "1" or "3" are checked and all
                            // others are unchecked.
                            List<string> checkList = _currentDefaultParameter.Value.Split(',').ToList();

                            for (int i = 0; i < ((NCheckedListBox)_currentValueControl).Items.Count; i++)
                            {
                                string value = ((NComboBoxItem)((NCheckedListBox)_currentValueControl).Items[i]).Value.ToString();
                                ((NCheckedListBox)_currentValueControl).SetItemChecked(i, checkList.Find(x => x == value) != null);
                            }

                            break;

                        case ParameterControlType.ComboBox:
                            foreach (NComboBoxItem item in ((NStandardCombo)_currentValueControl).Items)
                            {
                                // The item whose value string equals the stored Value is selected;
                                // if none matches, the selection is left as it was.
                                if (item.Value.ToString() == _currentDefaultParameter.Value)
                                {
                                    ((NStandardCombo)_currentValueControl).SelectedItem = item;
                                }
                            }
                            break;

                        case ParameterControlType.SimpleTextBox:
                            ((NSimpleTextBox)_currentValueControl).Text = _currentDefaultParameter.Value;

                            break;

                        case ParameterControlType.NumericTextBox:
                            ((NNumericTextBox)_currentValueControl).Text = _currentDefaultParameter.Value;
                            break;
                    }

                    // cboCondition was refilled for this parameter during the selection above, so
                    // the stored condition is chosen by its Id.
                    cboCondition.SelectedValue = _currentDefaultParameter.Condition.Id;
                }
            }
            catch (TortaraException net)
            {
                net.CallStack.Push(CLASS_NAME, functionName);
                throw net;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, functionName, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, functionName, e);
            }
        }

        /// <summary>
        /// Rebuilds the grid and reselects _currentGridRow. BindGrid ends with _isLoading false, so
        /// it is set true again so that making the row current here does not change
        /// _currentGridRow. The row-change handler still runs BindControls. _currentGridRow must be
        /// below DefaultParameters.Count whenever the list is not empty.
        /// </summary>
        private void RefreshGrid()
        {
            string functionName = "RefreshGrid";
            try
            {
                BindGrid();
                _isLoading = true;
                if (DefaultParameters.Count > 0)
                {
                    grdParameters.SelectedRows.Clear();
                    grdParameters.CurrentRow = grdParameters.DataRows[_currentGridRow];
                    grdParameters.SelectedRows.Add(grdParameters.DataRows[_currentGridRow]);
                }
                _isLoading = false;
            }
            catch (TortaraException net)
			{
				net.CallStack.Push(CLASS_NAME, functionName);
				throw net;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, functionName, sqlEx);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, functionName, e);
			}       
        }
        #endregion

        #region Form State Functions
        /// <summary>
        /// View locks the details, frees the grid and New, enables Edit and Delete only with a
        /// current row, and turns Save into "Save and Close" with DialogResult OK. Edit and New
        /// unlock the details and disable the grid and list buttons so the row cannot change during
        /// an edit. They also clear both buttons' DialogResult so Save and Cancel do not close the
        /// form.
        /// </summary>
        private void setFormState()
        {
            string functionName = "setFormState";
            try
            {
                switch (_currentMode)
                {
                    case FormModes.Edit:
                        CommonMethods.LockControls(pnlDetails, false);
                        CommonMethods.LockControls(grpProperties, false);
                        btnSave.Enabled = true;
                        grdParameters.Enabled = false;
                        btnEdit.Enabled = false;
                        btnNew.Enabled = false;
                        btnDelete.Enabled = false;
                        btnSave.DialogResult = DialogResult.None;
                        btnSave.Text = "Save";
                        btnCancel.DialogResult = DialogResult.None;
                        // The value control is created at run time, so its Enabled state is set
                        // here to match the mode; it is null before any parameter has been picked.
                        if(_currentValueControl != null)
                            _currentValueControl.Enabled = true;
                        break;

                    case FormModes.View:
                        CommonMethods.LockControls(pnlDetails, true);
                        CommonMethods.LockControls(grpProperties, true);
                        btnSave.Enabled = true;
                        grdParameters.Enabled = true;
                        btnEdit.Enabled = grdParameters.CurrentRow != null;
                        btnNew.Enabled = true;
                        btnDelete.Enabled = grdParameters.CurrentRow != null;
                        btnSave.DialogResult = DialogResult.OK;
                        btnSave.Text = "Save and Close";
                        btnCancel.DialogResult = DialogResult.Cancel;
                        if(_currentValueControl != null)
                            _currentValueControl.Enabled = false;
                        break;

                    case FormModes.New:
                        CommonMethods.LockControls(pnlDetails, false);
                        CommonMethods.LockControls(grpProperties, false);
                        btnSave.Enabled = true;
                        btnSave.Text = "Save";
                        grdParameters.Enabled = false;
                        btnEdit.Enabled = false;
                        btnNew.Enabled = false;
                        btnDelete.Enabled = false;
                        btnSave.DialogResult = DialogResult.None;
                        btnCancel.DialogResult = DialogResult.None;
                        if(_currentValueControl != null)
                            _currentValueControl.Enabled = true;
                        break;                        
                }

            }
            catch (TortaraException net)
            {
                net.CallStack.Push(CLASS_NAME, functionName);
                throw net;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, functionName, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, functionName, e);
            }
        }

        /// <summary>
        /// Makes the Enter key trigger btnSave while a row is being edited.
        /// </summary>
        private void EditRow()
        {
            string functionName = "EditRow";
            try
            {
                this.AcceptButton = btnSave;
            }
            catch (TortaraException net)
            {
                net.CallStack.Push(CLASS_NAME, functionName);
                throw net;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, functionName, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, functionName, e);
            }
        }
        #endregion

        #region Data Handling Functions
        /// <summary>
        /// Returns the input without any character found in the fixed punctuation set; for example
        /// "a-b,c" becomes "abc". The set includes '-', so callers that need a sign must restore
        /// it. The input must not be null.
        /// </summary>
        private string CleanString(string strIn)
        {
            StringBuilder sb = new StringBuilder(strIn.Length);
            foreach(char c in strIn.Where(c => !"?&^$#@!()+-,:;<>’'-_*".Contains(c)))
            {
                sb.Append(c);
            }
            return sb.ToString();

        }
        /// <summary>
        /// Returns false only when ValidateDetails fails. Otherwise it builds a new Parameter from
        /// _selectedParameter's metadata, _selectedCondition and the value read from the control,
        /// then appends it (New) or replaces the current row's entry (Edit). A procedure parameter
        /// that is already defaulted is refused in New mode with a message, but the method still
        /// returns true.
        /// </summary>
        private bool SaveData()
        {
            string functionName = "SaveData";
            bool retVal = true;
            try
            {
                bool save = true;
                if(ValidateDetails())
                {
                    string value = String.Empty;
                    ParameterControlType controlType = _selectedParameter.ParameterControlType;
                    switch(controlType)
                    {
                        case ParameterControlType.SimpleTextBox:
                            value = CleanString(((NSimpleTextBox)_currentValueControl).Text.ToString());
                            break;
                        case ParameterControlType.NumericTextBox:
                            string numericText = ((NNumericTextBox)_currentValueControl).Text.ToString();
                            // Only a leading minus survives: "-1,250.5" is cleaned to "1250.5" and
                            // the sign is put back, giving "-1250.5".
                            value = (numericText.StartsWith("-") ? "-" : "") + CleanString(numericText);
                            break;
                        case ParameterControlType.ComboBox:
                            // ValidateDetails has ensured a selection, so the item's Value becomes
                            // the stored value.
                            value = ((NComboBoxItem)((NStandardCombo)_currentValueControl).SelectedItem).Value.ToString();
                            break;
                        case ParameterControlType.CheckedListBox:
                            StringBuilder sbValues = new StringBuilder();
                            foreach(NComboBoxItem item in ((NCheckedListBox)_currentValueControl).CheckedItems)
                            {
                                sbValues.Append(item.Value);
                                sbValues.Append(',');
                            }
                            // Removes the trailing comma, so checked values "1" and "3" give
                            // "1,3". ValidateDetails requires at least one checked item, so there
                            // is always a comma to drop.
                            sbValues.Length--;
                            value = sbValues.ToString();
                            break;
                    }
                    Parameter parameter = new Parameter()
                        {
                            Name = _selectedParameter.Name,
                            DisplayText = _selectedParameter.DisplayText,
                            DataType = _selectedParameter.DataType,
                            Condition = _selectedCondition,
                            Value = value,
                            Options = _selectedParameter.Options,
                            ParameterControlType = _selectedParameter.ParameterControlType
                        };

                    // The duplicate check applies only to procedure sources in New mode; edits,
                    // and sources of other types, may repeat a name.
                    if (_dataSourceType == DataSourceType.procedure && (DefaultParameters.Find(x => x.Name == parameter.Name) != null && _currentMode == FormModes.New))
                    {
                        save = false;
                        MessageBox.Show("There is already a default parameter of this type defined. Please edit the existing default value, or choose another parameter.", "Duplicate Parameter", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    if (save)
                    {
                        if (_currentMode == FormModes.New)
                        {
                            // New entries go to the end of the list, and _currentGridRow moves
                            // there so RefreshGrid selects the new row.
                            DefaultParameters.Add(parameter);
                            _currentGridRow = DefaultParameters.Count - 1;
                        }
                        else
                        {
                            // The current row's index is also its list index because BindGrid adds
                            // rows in list order.
                            DefaultParameters[grdParameters.DataRows.IndexOf((DataRow)grdParameters.CurrentRow)] = parameter;
                        }
                        _dirty = true;
                    }
                    // Runs even when a duplicate was refused, which reselects _currentGridRow and
                    // rebinds the detail controls.
                    RefreshGrid();
                }
                else
                {
                    retVal = false;
                }
                return retVal;
            }
            catch (TortaraException net)
            {
                net.CallStack.Push(CLASS_NAME, functionName);
                throw net;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, functionName, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, functionName, e);
            }
        }

        /// <summary>
        /// Removes the list entry behind the current grid row. If the last entry was removed,
        /// _currentGridRow steps back one place: with 3 entries and _currentGridRow 2, deleting
        /// leaves Count 2 and _currentGridRow 1. When the list becomes empty the index stays 0 and
        /// RefreshGrid selects nothing.
        /// </summary>
        private void DeleteRow()
        {
            string functionName = "DeleteRow";
            try
            {
                int index = grdParameters.DataRows.IndexOf((DataRow)grdParameters.CurrentRow);
                DefaultParameters.RemoveAt(index);
                if(_currentGridRow == DefaultParameters.Count && DefaultParameters.Count > 0)
                    _currentGridRow--;
                RefreshGrid();
                // Runs after RefreshGrid so Edit and Delete reflect whether any row is left.
                setFormState();
                _dirty = true;
            }
            catch (TortaraException net)
            {
                net.CallStack.Push(CLASS_NAME, functionName);
                throw net;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, functionName, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, functionName, e);
            }
        }

        /// <summary>
        /// Clears earlier marks, then turns each missing or bad field label Firebrick and shows the
        /// required-fields label if anything failed. The value check depends on the control type:
        /// text must be non-empty and, when ValueMaxLength &gt; 0, no longer than it; a combo needs
        /// a selection. A numeric box must be non-empty and, for data type "float", parse as a
        /// float. A checked list needs at least one item checked. Other control types add no value
        /// check.
        /// </summary>
        private bool ValidateDetails()
        {
            string functionName = "ValidateDetails";
            try
            {
                ClearLabels();
                bool retVal = true;
                if (cboParameter.SelectedItem == null)
                {
                    lblColumn.ForeColor = Color.Firebrick;
                    retVal = false;
                }

                // The condition fails if nothing is selected or the selected value is DBNull.
                if ((cboCondition.SelectedValue == DBNull.Value) || (cboCondition.SelectedItem == null))
                {
                    lblCondition.ForeColor = Color.Firebrick;
                    retVal = false;
                }

                bool valid = true;
                switch(_selectedParameter.ParameterControlType)
                {
                    case ParameterControlType.SimpleTextBox:
                        if(((NSimpleTextBox)_currentValueControl).Text == string.Empty)
                            valid = false;
                        else if(_selectedParameter.ValueMaxLength > 0 && ((NSimpleTextBox)_currentValueControl).Text.Length > _selectedParameter.ValueMaxLength)
                        {
                            // Too-long text gets a message box as well as the red label.
                            MessageBox.Show("The value provided is too long. Please enter fewer than " + _selectedParameter.ValueMaxLength.ToString() + " characters.", "Value too long", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            valid = false;
                        }
                        break;

                    case ParameterControlType.ComboBox:
                        if(((NStandardCombo)_currentValueControl).SelectedItem == null)
                            valid = false;
                        break;

                    case ParameterControlType.NumericTextBox:
                        if(((NNumericTextBox)_currentValueControl).Text == string.Empty)
                            valid = false;
                        else
                        {
                            float floatValue;
                            // Only the "float" data type is parsed; any other numeric type accepts
                            // any non-empty text.
                            if(_selectedParameter.DataType.Type == "float" && !float.TryParse(((NNumericTextBox)_currentValueControl).Text, out floatValue))
                                valid = false;
                        }
                        break;

                    case ParameterControlType.CheckedListBox:
                        if(((NCheckedListBox)_currentValueControl).CheckedItems.Count == 0)
                            valid = false;
                        break;
                }

                if(!valid)
                {
                    retVal = false;
                    lblValue.ForeColor = Color.Firebrick;
                }

                if (!retVal)
                {
                    lblRequired.Visible = true;
                }
                return retVal;
            }
            catch (TortaraException net)
            {
                net.CallStack.Push(CLASS_NAME, functionName);
                throw net;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, functionName, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, functionName, e);
            }
        }

        /// <summary>
        /// Setting ForeColor to Color.Empty makes each label take its parent's colour again.
        /// </summary>
        private void ClearLabels()
        {
            string functionName = "ClearLables()";
            try
            {
                lblColumn.ForeColor = Color.Empty;
                lblCondition.ForeColor = Color.Empty;
                lblValue.ForeColor = Color.Empty;
                lblRequired.Visible = false;
            }
            catch (TortaraException net)
            {
                net.CallStack.Push(CLASS_NAME, functionName);
                throw net;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, functionName, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, functionName, e);
            }
        }
        #endregion

        #region Support
        /// <summary>
        /// Adds one item per option, using Display as the text and Value as the value. Only
        /// ComboBox and CheckedListBox controls receive items, and ctrl must be of the type that
        /// _selectedParameter.ParameterControlType names.
        /// </summary>
        private void LoadOptions(Control ctrl)
        {
            if(_selectedParameter.Options.Count > 0)
            {
                foreach(ParameterOption o in _selectedParameter.Options)
                {
                    NComboBoxItem item = new NComboBoxItem()
                    {
                        Text = o.Display,
                        Value = o.Value
                    };

                    switch (_selectedParameter.ParameterControlType)
                    {
                        case ParameterControlType.ComboBox:
                            ((NStandardCombo)ctrl).Items.Add(item);
                            break;
                        case ParameterControlType.CheckedListBox:
                            ((NCheckedListBox)ctrl).Items.Add(item);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Hides the placeholder box, removes the previous value control and builds a new one for
        /// _selectedParameter. It adds the control to grpProperties in the placeholder's spot and
        /// then reapplies the form state so the control's Enabled flag matches the mode.
        /// </summary>
        private void InitValueControl()
        {
            string functionName = "InitValueControl";
            try
            {
                txtPlaceHolder.Visible = false;
                if (_currentValueControl != null)
                {
                    DestroyValueControl(_currentValueControl);
                }
                if (_selectedParameter != null)
                {
                    // Control types not listed below keep this plain Control.
                    Control ctrlNew = new Control();

                    // Data type ids 3, 4 and 6 always get a combo of the parameter's options,
                    // whatever control type was set. The parameter's ParameterControlType is
                    // changed to ComboBox, and that change also stays on the shared entry in
                    // _dataSourceParameters.
                    if(_selectedParameter.DataType.Id == 3 || _selectedParameter.DataType.Id == 4 || _selectedParameter.DataType.Id == 6)
                    {
                        ctrlNew = new NStandardCombo();
                        _selectedParameter.ParameterControlType = ParameterControlType.ComboBox;
                        foreach(ParameterOption o in _selectedParameter.Options)
                        {
                            ((NStandardCombo)ctrlNew).Items.Add(new NComboBoxItem {Value = o.Value ,Text = o.Display});
                        }
                    }
                    else                    
                    {
                        switch((ParameterControlType)_selectedParameter.ParameterControlType)
                        {
                            case ParameterControlType.SimpleTextBox:
                                ctrlNew = new NSimpleTextBox();
                                break;
                            case ParameterControlType.CheckBox:
                                ctrlNew = new NCheckBox();
                                break;
                            case ParameterControlType.CheckedListBox:
                                ctrlNew = new NCheckedListBox();
                                ctrlNew.Height = 72;
                                LoadOptions(ctrlNew);
                                break;
                            case ParameterControlType.ListBox:
                                ctrlNew = new NListBox();
                                break;
                            case ParameterControlType.NumericTextBox:
                                ctrlNew = new NNumericTextBox();
                                break;
                            case ParameterControlType.NumericUpDown:
                                ctrlNew = new NNumericUpDown();
                                break;
                            case ParameterControlType.MaskedTextBox:
                                // Masked text boxes are shown as a simple text box, but the
                                // parameter's control type stays MaskedTextBox.
                                ctrlNew = new NSimpleTextBox();
                                break;
                            case ParameterControlType.ComboBox:
                                ctrlNew = new NStandardCombo();
                                LoadOptions(ctrlNew);
                                break;
                        }
                    }
                    
                    ctrlNew.Name = _selectedParameter.Name;
                    grpProperties.Controls.Add(ctrlNew);
                    ctrlNew.Visible = true;
                    // Placed at x 570 next to the Value label, the same column and width (145) as
                    // the placeholder box.
                    ctrlNew.Location = new Point(570, 19);
                    ctrlNew.Size = new Size(145, ctrlNew.Height);
                    
                    _currentValueControl = ctrlNew;
                }
                setFormState();
            }
            catch (TortaraException net)
            {
                net.CallStack.Push(CLASS_NAME, functionName);
                throw net;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, functionName, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, functionName, e);
            }
        }

        /// <summary>
        /// Takes the control out of grpProperties so the next value control can replace it.
        /// </summary>
        private void DestroyValueControl(Control ctrl)
        {
            string functionName = "DestroyValueControl";
            try
            {
                grpProperties.Controls.Remove(ctrl);

            }
            catch (TortaraException net)
            {
                net.CallStack.Push(CLASS_NAME, functionName);
                throw net;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, functionName, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, functionName, e);
            }
        }

        /// <summary>
        /// Reloads cboCondition from the stored procedure
        /// data_export_parameter_conditions_retrieve_p on _remoteServer, showing "description" and
        /// keeping "id" as each item's value. The data type id and control type are passed as
        /// arguments. Procedure sources always pass data type 0.
        /// </summary>
        private void UpdateComparisons(int dataTypeId, int controlType)
        {
            string functionName = "UpdateComparisons";
            try
            {
                if(_dataSourceType == DataSourceType.procedure)
                    dataTypeId = 0;

                CommonMethods.FillBoundCombo(cboCondition, _remoteServer, "data_export_parameter_conditions_retrieve_p", "description", "id", false, false, true, DBNull.Value,dataTypeId, controlType);
            }
            catch (TortaraException net)
            {
                net.CallStack.Push(CLASS_NAME, functionName);
                throw net;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, functionName, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, functionName, e);
            }
        }
        #endregion

        /// <summary>
        /// Builds the dialog layout: the defaults grid, the New, Edit and Delete buttons, the
        /// detail group with the parameter, condition and placeholder value fields, and the Save
        /// and Cancel panel. It also connects their event handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage nicePanel1HeaderImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage nicePanel1HeaderImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataExportDefaultParameters));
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
            this.grdParameters.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.grdParameters.CurrentRowChanged += new System.EventHandler(this.grdParameters_CurrentRowChanged);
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
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            nicePanel1HeaderImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            nicePanel1HeaderImage1.Image = null;
            this.pnlDetails.FooterImage = nicePanel1HeaderImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            nicePanel1HeaderImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.NotepadLarge;
            nicePanel1HeaderImage2.Image = null;
            this.pnlDetails.HeaderImage = nicePanel1HeaderImage2;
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
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Single;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Center;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Rectangle;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.GradientVertical;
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
            this.txtPlaceHolder.Location = new System.Drawing.Point(570, 20);
            this.txtPlaceHolder.Name = "txtPlaceHolder";
            this.txtPlaceHolder.Required = false;
            this.txtPlaceHolder.ShowCutCopyPasteContextMenu = false;
            this.txtPlaceHolder.Size = new System.Drawing.Size(145, 20);
            this.txtPlaceHolder.TabIndex = 11;
            this.txtPlaceHolder.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Required;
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
            this.cboCondition.Size = new System.Drawing.Size(222, 21);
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
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(9, 14);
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
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OK;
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
            this.btnNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.New;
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
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.New;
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
            this.btnDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.New;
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
            // DataExportDefaultParameters
            // 
            this.ClientSize = new System.Drawing.Size(772, 513);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.nGroupBox1);
            this.Controls.Add(this.pnlDetails);
            this.Controls.Add(this.pnlEnterCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(788, 552);
            this.MinimumSize = new System.Drawing.Size(788, 552);
            this.Name = "DataExportDefaultParameters";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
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

        }

        #region Event Functions
        /// <summary>
        /// In View mode, Cancel closes the dialog, asking first when there are unsaved changes. In
        /// Edit or New mode it abandons the edit, returns to View and reloads the current entry
        /// into the detail controls. Errors are shown to the user here instead of being rethrown.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            string functionName = "btnCancel_Click";
            try
            {
                if (_currentMode == FormModes.View)
                {
                    if(_dirty)
                    {
                        if(MessageBox.Show("Changes made will be lost if you cancel now. Proceed anyway?", "Changes made", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            btnCancel.DialogResult = DialogResult.Cancel;
                            // Confirming the discard empties DefaultParameters before closing.
                            DefaultParameters.Clear();
                            Close();
                        }
                        else
                        {
                            // In View mode the button's DialogResult is Cancel, so the form's
                            // DialogResult is already set when this runs; resetting it to None
                            // keeps the dialog open.
                            DialogResult = DialogResult.None;
                        }
                    }
                    else
                    {
                        Close();
                    }                    
                }
                else
                {
                    _currentMode = FormModes.View;
                    setFormState();
                    BindControls();
                    
                }                    
            }
            catch (TortaraException net)
            {
                net.CallStack.Push(CLASS_NAME, functionName);
                Error.Show(net);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, functionName, sqlEx));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException("", CLASS_NAME, functionName, exception));
            }
        }

        /// <summary>
        /// Switches to Edit for the current row; the detail controls already hold that row from
        /// BindControls.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            string functionName = "btnEdit_Click";
            try
            {
                _currentMode = FormModes.Edit;
                setFormState();
                EditRow();
            }
            catch (TortaraException net)
            {
                net.CallStack.Push(CLASS_NAME, functionName);
                Error.Show(net);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, functionName, sqlEx));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException("", CLASS_NAME, functionName, exception));
            }
        }

        /// <summary>
        /// In Edit or New mode, Save stores the entry and returns to View only if SaveData reports
        /// success, so failed validation leaves the edit open. In View mode it closes the form, and
        /// because btnSave then has DialogResult OK the dialog closes with OK.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string functionName = "btnSave_Click";
            try
            {
                if (_currentMode == FormModes.Edit || _currentMode == FormModes.New)
                {
                    if (SaveData())
                    {
                        _currentMode = FormModes.View;
                        setFormState();
                    }
                }
                else
                {
                    this.Close();
                }
            }
            catch (TortaraException net)
            {
                net.CallStack.Push(CLASS_NAME, functionName);
                Error.Show(net);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, functionName, sqlEx));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException("", CLASS_NAME, functionName, exception));
            }
        }

        /// <summary>
        /// Delete is enabled only in View mode with a current row, which DeleteRow relies on to
        /// find the entry to remove.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            string functionName = "btnDelete_Click";
            try
            {
                DeleteRow();
            }
            catch (TortaraException net)
            {
                net.CallStack.Push(CLASS_NAME, functionName);
                Error.Show(net);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, functionName, sqlEx));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException("", CLASS_NAME, functionName, exception));
            }
        }

        /// <summary>
        /// Clears both combos and shows the placeholder until a parameter is picked. Clearing
        /// cboParameter raises its change event, which ignores a null selection.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            string functionName = "btnNew_Click";
            try
            {
                _currentMode = FormModes.New;
                cboParameter.SelectedItem = null;
                cboCondition.SelectedItem = null;
                txtPlaceHolder.Visible = true;
                if (_currentValueControl != null)
                {
                    DestroyValueControl(_currentValueControl);
                }
                setFormState();
            }
            catch (TortaraException net)
            {
                net.CallStack.Push(CLASS_NAME, functionName);
                Error.Show(net);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, functionName, sqlEx));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException("", CLASS_NAME, functionName, exception));
            }
        }

        /// <summary>
        /// Finds the picked parameter by the Name stored in the item. It reloads the conditions
        /// first and then builds the value control, so BindControls can set both afterwards.
        /// </summary>
        private void cboParameter_SelectedIndexChanged(object sender, EventArgs e)
        {
            string functionName = "cboColumn_SelectedIndexChanged";
            try
            {
                if (cboParameter.SelectedItem != null)
                {
                    string parameterName = (string)(((NComboBoxItem)cboParameter.SelectedItem).Value);
                    if (parameterName != null)
                    {
                        _selectedParameter = _dataSourceParameters.Where(p => p.Name == parameterName).FirstOrDefault();
                        int dataTypeId = _selectedParameter.DataType.Id;
                        int controlType = (int)_selectedParameter.ParameterControlType;                        
                        UpdateComparisons(dataTypeId, controlType);
                        InitValueControl();
                    }
                }
            }
            catch (TortaraException net)
            {
                net.CallStack.Push(CLASS_NAME, functionName);
                Error.Show(net);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, functionName, sqlEx));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException("", CLASS_NAME, functionName, exception));
            }
        }

        /// <summary>
        /// Records the condition by pairing the combo's shown text with its value converted to int,
        /// and ignores DBNull values.
        /// </summary>
        private void cboCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            string functionName = "cboCondition_SelectedIndexChanged";
            try
            {
                if (cboCondition.SelectedValue != DBNull.Value)
                {
                    string description = cboCondition.Text.ToString();
                    int id = Convert.ToInt32(cboCondition.SelectedValue);

                    _selectedCondition = new ParameterCondition()
                    {
                        Id = id,
                        Description = description
                    };

                }
            }
            catch (TortaraException net)
            {
                net.CallStack.Push(CLASS_NAME, functionName);
                Error.Show(net);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, functionName, sqlEx));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException("", CLASS_NAME, functionName, exception));
            }
        }

        /// <summary>
        /// Keeps _currentGridRow in step with the user's row choice, except while _isLoading is
        /// set, and reloads the detail controls on every change. Errors here are rethrown rather
        /// than shown.
        /// </summary>
        private void grdParameters_CurrentRowChanged(object sender, EventArgs e)
        {
            string functionName = "CurrentRowChanged";
            try
            {
                if (grdParameters.CurrentRow != null)
                {
                    if(!_isLoading)
                        _currentGridRow = grdParameters.DataRows.IndexOf((DataRow)grdParameters.CurrentRow);
                    BindControls();
                }
            }
            catch (TortaraException net)
			{
				net.CallStack.Push(CLASS_NAME, functionName);
				throw net;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException("", CLASS_NAME, functionName, sqlEx);
			}
			catch (Exception e1)
			{
				throw new TortaraException("", CLASS_NAME, functionName, e1);
			}
        }
        #endregion
    }
}
