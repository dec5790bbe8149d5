/*
 * Builds one labelled input for a single property and keeps that input's current value on the
 * panel. The constructor copies the property's settings and works out the source parameters. It
 * then creates the input kind chosen by ControlTypeId, fills list inputs from a server source or a
 * code table, binds the input to Value, applies the driver-based enabling rule and sizes the panel
 * around label and input. Afterwards each change handler copies the input's state into Value, sets
 * IsDirty when it differs from InitialValue and, for combos and calendars, raises the public
 * notifications. Validate, AcceptChanges and RejectChanges then work on that same value and
 * baseline pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tortara.Framework.ExceptionManagement;
using System.Data;
using Tortara.Framework.Controls;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.Forms;
using Janus.Windows.CalendarCombo;

namespace Solsalio.Controls
{
    /// <summary>
    /// Host panel for one input: callers reach the input through Control and its caption through
    /// Label, read Value and IsDirty after edits, and call Validate before using the value.
    /// </summary>
    public class GenericControl : Tortara.Framework.Controls.NPanel
    {
        #region Children Controls
        /// <summary>
        /// Caption created by every branch of the constructor's switch, so it is non-null after
        /// construction whenever ControlTypeId is 1 to 12.
        /// </summary>
        private NLabel label = null;
        /// <summary>
        /// The concrete input, whose type follows ControlTypeId: combo for 1-3, text box for 4-6,
        /// numeric text for 7, check box for 8, up-down for 9, list box for 10, checked list for 11
        /// and calendar for 12.
        /// </summary>
        private Control control = null;
        #endregion Children Controls
        #region Fields
        /// <summary>
        /// Pushed with the method name onto the call stack of every TortaraException raised or
        /// passed on in this class.
        /// </summary>
        private string CLASS_NAME = "GenericControl";
        private int propertyId;
        private int controlTypeId;
        /// <summary>
        /// Kept from the property description; the constructor uses it as Value when the stored
        /// value is null.
        /// </summary>
        private object defaultValue;
        /// <summary>
        /// Baseline that every change handler compares against to decide IsDirty; AcceptChanges
        /// copies value into it and RejectChanges copies it back.
        /// </summary>
        private object initialValue;
        /// <summary>
        /// The current value, which the input's data binding reads as its source and which every
        /// change handler overwrites with the input's state.
        /// </summary>
        private object value;
        private int minimumValue;
        private int maximumValue;
        /// <summary>
        /// Change handlers only ever set this to true; nothing in this class sets it back to false,
        /// AcceptChanges and RejectChanges included.
        /// </summary>
        private bool isDirty = false;
        /// <summary>
        /// Read by Validate; it is set from the same flag as isRequired.
        /// </summary>
        private bool required = false;
        /// <summary>
        /// Written only through Valid, whose setter recolours the caption.
        /// </summary>
        private bool valid = false;

        /// <summary>
        /// The cascade fields below are copied from the property description for callers to read;
        /// the constructor itself acts only on EnablingValuesFromDriver, and it sets EnablingValue
        /// and RequiringValue for combos.
        /// </summary>
        private long? cascadeDrivingControlId;
        private string enableDrivingControlId;
        private long? requireDrivingControlId;
        private bool isCascadedSelect;
        private bool isCascadedEnable;
        private bool isCascadedRequire;
        private string enablingValuesFromDriver;
        private string requiringValuesFromDriver;
        private bool hasEnablingLookup;
        private bool hasRequiringLookup;
        private long? enablingValue;
        private long? requiringValue;
        private bool isDrivingControl;

        private string boundSource;
        private int boundSourceTypeId;
        private string displayColumn;
        private string valueColumn;
        private string parameterTypeIds;
        private bool isRequired;
        private bool includeAll;
        /// <summary>
        /// The search criteria passed in; its PatientId and UserId feed parameter codes 2 and 3.
        /// </summary>
        private GenericSearchCriteria criteria;
        #endregion Fields

        #region Instanciate
        /// <summary>
        /// Order matters here: source parameters are built first because the list fills use them,
        /// the binding is added after the fill so the bound value can match a loaded item, and
        /// layout runs last because it needs the final input and label sizes.
        /// </summary>
        public GenericControl(GenericProperty Property, GenericSearchCriteria Criteria, GenericControlType ControlType, List<object> DrivingControlValues, SdiForm MainSdiForm)
        {
            string METHOD_NAME = "GenericControl";
            try
            {
                PropertyId = Property.PropertyId;
                ControlTypeId = Property.ControlTypeId;
                CascadeDrivingControlId = Property.CascadeDrivingControlId;
                EnableDrivingControlId = Property.EnableDrivingControlId;
                RequireDrivingControlId = Property.RequireDrivingControlId;
                IsCascadedSelect = Property.IsCascadedSelect;
                IsCascadedEnable = Property.IsCascadedEnable;
                IsCascadedRequire = Property.IsCascadedRequire;
                EnablingValuesFromDriver = Property.EnablingValuesFromDriver;
                RequiringValuesFromDriver = Property.RequiringValuesFromDriver;
                HasEnablingLookup = Property.HasEnablingingLookup;
                HasRequiringLookup = Property.HasRequiringLookup;
                IsDrivingControl = Property.IsDrivingControl;
                CharLimit = Property.CharLimit;

                BoundSource = Property.BoundSource;
                BoundSourceTypeId = Property.BoundSourceTypeId;
                ValueColumn = Property.ValueColumn;
                DisplayColumn = Property.DisplayColumn;
                ParameterTypeIds = Property.ParameterTypeIds;
                IsRequired = Property.IsRequired;
                IncludeAll = Property.IncludeAll;
                criteria = Criteria;
                // Each type "4" slot of ParameterTypeIds takes the next driving-control value, so
                // "1,4" with one driver takes that driver's value, as the panel's reload does.
                object[] DrivingControlValuesArray = DrivingControlValues.ToArray();
                // Advanced once per code "4" slot, so more "4" codes than driving values indexes
                // past the array; that error is wrapped like any other.
                int drivingControlIndex = 0;
                // Split runs for every source type, but the slots are only filled when the bound
                // source type is 3; other types never read SourceParams.
                string[] ParameterTypeIdsArray = Property.ParameterTypeIds.Split(',');
                object[] SourceParams = new object[ParameterTypeIdsArray.Length];
                if (Property.BoundSourceTypeId == 3)
                {


                    for (int k = 0; k < ParameterTypeIdsArray.Length; k++)
                    {
                        
                        // Each code picks where a parameter comes from: 1 is this property's id, 2
                        // the patient, 3 the user, 4 the next driving control's value. For example "1,4"
                        // gives { PropertyId, DrivingControlValues[0] }. Unknown codes leave the slot null.
                        switch (ParameterTypeIdsArray[k].ToString())
                        {
                            case "1":
                                SourceParams[k] = Property.PropertyId;
                                break;
                            case "2":
                                SourceParams[k] = Criteria.PatientId;
                                break;
                            case "3":
                                SourceParams[k] = Criteria.UserId;
                                break;
                            case "4":
                                SourceParams[k] = DrivingControlValuesArray[drivingControlIndex++];
                                break;
                        }
                    }
                }
             
                // InitialValue keeps the stored value even when Value falls back to the default.
                // For example, stored null with default 5 shows 5, and the first change event then
                // finds InitialValue null and sets IsDirty.
                DefaultValue = Property.DefaultValue;
                InitialValue = Property.Value;
                Value = Property.Value;
                if (Value == null)
                    Value = DefaultValue;
                // Required drives Validate, while the same flag is also pushed into each input's
                // own Required property below.
                Required = Property.IsRequired;

                // Unlisted ids leave control null, so the sizing step after the switch throws and
                // the constructor reports a TortaraException.
                switch (ControlTypeId)
                {
                    case 1:
                    case 2:
                    case 3:

                        #region NStandardCombo
                        control = new NStandardCombo();
                        label = new NLabel();
                        ((NStandardCombo)control).AssociatedLabel = label;
                        ((NStandardCombo)control).Required = Property.IsRequired;
                        // Source types 1 and 2 fill from the property's SearchCriteria, type 3
                        // from the parameters built above, and type 4 from a code table. The last
                        // flag is true only when the field is neither required nor showing
                        // "(All)", the same condition under which the code-table branch adds a
                        // blank row.
                        if (Property.BoundSourceTypeId == 1 || Property.BoundSourceTypeId == 2)
                            Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSdiForm.Server, Property.ValueColumn, Property.DisplayColumn, Property.BoundSource, (NStandardCombo)control, Property.SearchCriteria, Property.IncludeAll, !(Property.IsRequired) && !(Property.IncludeAll));
                        else if (Property.BoundSourceTypeId == 3)
                            Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo((NStandardCombo)control, MainSdiForm.Server, Property.BoundSource, Property.DisplayColumn, Property.ValueColumn, Property.IncludeAll, !(Property.IsRequired) && !(Property.IncludeAll), true, SourceParams);
                        else if (Property.BoundSourceTypeId == 4)
                        {
                            //only for dropdown static options
                            int lookupCodeTypeId = 0;
                            // For code-table combos ParameterTypeIds holds a single code type id,
                            // not a parameter list; text that does not parse leaves the id at 0.
                            Int32.TryParse(Property.ParameterTypeIds, out lookupCodeTypeId);

                            CodeTable codeTable = MainSdiForm.appObject.CodeTables;
                            CodeTableItemCollection codeTableItemCollection = new CodeTableItemCollection();
                            // Setting codeType on the shared code table selects which collection
                            // CurrentCodeTableItemCollection returns, so these two steps must stay
                            // in this order.
                            codeTable.codeType = lookupCodeTypeId;
                            codeTableItemCollection = (CodeTableItemCollection)codeTable.CurrentCodeTableItemCollection.Clone();

                            using (DataSet benchElementsDataSet = new DataSet())
                            {
                                benchElementsDataSet.Tables.Add();
                                // The table's columns are named ID and Description, so the
                                // property's ValueColumn and DisplayColumn must name these two for
                                // the members and the sort below to resolve.
                                benchElementsDataSet.Tables[0].Columns.Add("ID");
                                benchElementsDataSet.Tables[0].Columns.Add("Description");
                                // "(All)" carries DBNull as its value, so picking it stores DBNull
                                // in Value.
                                if (Property.IncludeAll)
                                {
                                    DataRow dataRow = benchElementsDataSet.Tables[0].NewRow();
                                    dataRow.BeginEdit();
                                    dataRow[0] = System.DBNull.Value;
                                    dataRow[1] = "(All)";
                                    dataRow.EndEdit();
                                    benchElementsDataSet.Tables[0].Rows.Add(dataRow);
                                }
                                // A required field with no "(All)" row gets no empty row, so the
                                // user cannot pick "no value" from the list.
                                if (!(Property.IncludeAll) && !(Property.IsRequired))
                                {
                                    DataRow dataRow = benchElementsDataSet.Tables[0].NewRow();
                                    dataRow.BeginEdit();
                                    dataRow[0] = System.DBNull.Value;
                                    dataRow[1] = "";
                                    dataRow.EndEdit();
                                    benchElementsDataSet.Tables[0].Rows.Add(dataRow);
                                }
                                foreach (CodeTableItem benchElement in codeTableItemCollection)
                                {
                                    DataRow dataRow = benchElementsDataSet.Tables[0].NewRow();
                                    dataRow = benchElementsDataSet.Tables[0].NewRow();
                                    dataRow.BeginEdit();
                                    dataRow[0] = benchElement.ID;
                                    dataRow[1] = benchElement.Description;
                                    dataRow.EndEdit();
                                    benchElementsDataSet.Tables[0].Rows.Add(dataRow);
                                }
                                // The combo binds through the table's DefaultView, so this sort
                                // sets the shown order; the DBNull rows are sorted with the others
                                // by their text.
                                benchElementsDataSet.Tables[0].DefaultView.Sort = Property.DisplayColumn + " ASC";
                                ((NStandardCombo)control).DisplayMember = Property.DisplayColumn;
                                ((NStandardCombo)control).ValueMember = Property.ValueColumn;
                                ((NStandardCombo)control).DataSource = benchElementsDataSet.Tables[0];
                                ((NStandardCombo)control).DropDownWidth = Tortara.Framework.Common.Forms.CommonMethods.GetDropDownWidth((NStandardCombo)control);
                            }
                      
                          
                        }
                       
                        // Formatting is enabled on the binding, so the stored value is converted
                        // to the type of the combo's value column when it is shown.
                        control.DataBindings.Add("SelectedValue", this, "Value", true);
                        // A source table without enabling_value or requiring_value columns sets
                        // these to 0; with the columns present they stay null. The cast expects
                        // the fill to have left a DataTable as the DataSource.
                        if (!((System.Data.DataTable)((NStandardCombo)control).DataSource).Columns.Contains("enabling_value"))
                            EnablingValue = 0;
                        if (!((System.Data.DataTable)((NStandardCombo)control).DataSource).Columns.Contains("requiring_value"))
                            RequiringValue = 0;
                        ((NStandardCombo)control).SelectedValueChanged += new EventHandler(ComboBox_SelectedValueChanged);
                        break;
                        #endregion NStandardCombo
                      
                    case 4:
                    case 5:
                    case 6:

                        #region NSimpleTextBox
                        control = new NSimpleTextBox();
                        label = new NLabel();
                        ((NSimpleTextBox)control).AssociatedLabel = label;
                        ((NSimpleTextBox)control).Required = Property.IsRequired;
                        // A limit of 0 or null leaves the text box's default MaxLength.
                        if (Property.CharLimit != 0 && Property.CharLimit != null)
                            ((NSimpleTextBox)control).MaxLength = (int)Property.CharLimit;
                        // Multiline is chosen from the ControlType argument's id rather than from
                        // ControlTypeId.
                        if (ControlType.ControlTypeId == 6)
                            ((NSimpleTextBox)control).Multiline = true;
                        control.DataBindings.Add("Text", this, "Value", true);
                        ((NSimpleTextBox)control).TextChanged += new System.EventHandler(TextBox_TextChanged);
                        break;
                        #endregion NSimpleTextBox

                    case 7:

                        #region NNumericTextBox
                        control = new NNumericTextBox();
                        label = new NLabel();
                        ((NNumericTextBox)control).AssociatedLabel = label;
                        ((NNumericTextBox)control).Required = Property.IsRequired;
                        // Data type 2 makes the box decimal with two forced digits, so 3 is shown
                        // as 3.00; other data types keep the box's default number type.
                        if (Property.DataTypeId == 2)
                        {
                            ((NNumericTextBox)control).NumericTextBoxType = NNumericTextBox.NumType.Decimal;
                            ((NNumericTextBox)control).ForceDecimals = true;
                            ((NNumericTextBox)control).NumberOfDecimalDigits = 2;
                        }
                        // The box's Text is bound, so the numeric value reaches the box as text
                        // and comes back through NumericTextBox_TextChanged as a double.
                        control.DataBindings.Add("Text", this, "Value", true);
                        ((NNumericTextBox)control).TextChanged += new System.EventHandler(NumericTextBox_TextChanged);
                        break;
                        #endregion NNumericTextBox

                    case 8:

                        #region NCheckBox
                        control = new NCheckBox();
                        label = new NLabel();
                        ((NCheckBox)control).AssociatedLabel = label;
                        // The check box's width follows its text; the width set later by the
                        // layout step may be replaced by autosizing.
                        control.AutoSize = true;
                        control.DataBindings.Add("Checked", this, "Value", true);
                        ((NCheckBox)control).CheckedChanged += new System.EventHandler(CheckBox_CheckedChanged);
                        break;
                        #endregion NCheckBox

                    case 9:

                        #region NNumericUpDown
                        control = new NNumericUpDown();
                        label = new NLabel();
                        ((NNumericUpDown)control).AssociatedLabel = label;
                        ((NNumericUpDown)control).Required = Property.IsRequired;
                        // NumericUpDown throws if Value falls outside Minimum..Maximum. A stored
                        // value outside that range fails when the binding is set up, and the
                        // constructor wraps that error as a TortaraException.
                        MinimumValue = Property.MinimumValue;
                        MaximumValue = Property.MaximumValue;
                        ((NNumericUpDown)control).Minimum = (decimal)MinimumValue;
                        ((NNumericUpDown)control).Maximum = (decimal)MaximumValue;
                        control.DataBindings.Add("Value", this, "Value", true);
                        ((NNumericUpDown)control).ValueChanged += new System.EventHandler(NumericUpDown_ValueChanged);
                        break;
                        #endregion NNumericUpDown

                    case 10:

                        #region NListBox
                        control = new NListBox();
                        label = new NLabel();
                        ((NListBox)control).AssociatedLabel = label;
                        ((NListBox)control).Required = Property.IsRequired;
                        // For list boxes only source types 1, 2 and 3 fill the list; any other
                        // type leaves it empty.
                        if (Property.BoundSourceTypeId == 1 || Property.BoundSourceTypeId == 2)
                            Tortara.Framework.Common.Forms.CommonMethods.FillBoundListControl(MainSdiForm.Server, Property.ValueColumn, Property.DisplayColumn, Property.BoundSource, (NListBox)control, Property.SearchCriteria);
                        else if (Property.BoundSourceTypeId == 3)
                            Tortara.Framework.Common.Forms.CommonMethods.FillBoundListControl((NListBox)control, MainSdiForm.Server, Property.BoundSource, Property.DisplayColumn, Property.ValueColumn, SourceParams);
                        control.DataBindings.Add("SelectedValue", this, "Value", true);
                        ((NListBox)control).SelectedValueChanged += new EventHandler(ListBox_SelectedValueChanged);
                        break;
                        #endregion NListBox

                    case 11:

                        #region NCheckedListBox
                        control = new NCheckedListBox();
                        label = new NLabel();
                        ((NCheckedListBox)control).AssociatedLabel = label;
                        ((NCheckedListBox)control).Required = Property.IsRequired;
                        if (Property.BoundSourceTypeId == 1 || Property.BoundSourceTypeId == 2)
                            Tortara.Framework.Common.Forms.CommonMethods.FillBoundListControl(MainSdiForm.Server, Property.ValueColumn, Property.DisplayColumn, Property.BoundSource, (NCheckedListBox)control, Property.SearchCriteria);
                        else if (Property.BoundSourceTypeId == 3)
                            Tortara.Framework.Common.Forms.CommonMethods.FillBoundListControl((NCheckedListBox)control, MainSdiForm.Server, Property.BoundSource, Property.DisplayColumn, Property.ValueColumn, SourceParams);
                        // The checked list exposes its selection as SelectedIndicesList, which the
                        // change handler later reads as a string.
                        control.DataBindings.Add("SelectedIndicesList", this, "Value", true);
                        ((NCheckedListBox)control).SelectedIndicesListChanged += new EventHandler(CheckedListBox_SelectedIndicesListChanged);
                        break;
                        #endregion NCheckedListBox

                    case 12:

                        #region NCalendar
                        control = new NJanusCalendar();
                        label = new NLabel();
                        ((NJanusCalendar)control).AssociatedLabel = label;
                        ((NJanusCalendar)control).Required = Property.IsRequired;
                        // The calendar is bound through BindableValue, while its change handler
                        // reads Value.
                        control.DataBindings.Add("BindableValue", this, "Value", true);
                        ((NJanusCalendar)control).ValueChanged += new EventHandler(Calendar_SelectedValueChanged);
                        break;
                        #endregion NCalendar
                        

                               
                }
                // Example: enabling values "2,5" with a driving value of 5 keeps the input
                // enabled, and a driving value of 3 clears and disables it. Entries that are not
                // numbers never match, and a null driving value converts to 0.
                if (EnablingValuesFromDriver != "")
                {
                    bool enabledByDriver = false;
                    foreach (string EnablingValueFromDriver in EnablingValuesFromDriver.Split(','))
                    {
                        foreach (object DrivingControlValue in DrivingControlValuesArray)
                        {
                            if (Int32.TryParse(EnablingValueFromDriver, out int entereValue) && entereValue == Convert.ToInt64(DrivingControlValue))
                            {
                                Control.Enabled = true;
                                // Any match ends both loops; the field is cleared and disabled
                                // only when no enabling value matches any driving value. With no
                                // driving values it is left as it is.
                                enabledByDriver = true;
                                break;
                            }
                        }
                        if (enabledByDriver)
                            break;
                    }
                    if (!enabledByDriver && DrivingControlValuesArray.Length > 0)
                    {
                        // Combos lose their selection, text inputs are emptied and the up-down is
                        // set to its minimum; check boxes, lists and calendars keep their value
                        // and are only disabled.
                        switch (ControlTypeId)
                        {
                            case 1:
                            case 2:
                            case 3:
                                ((NStandardCombo)Control).SelectedIndex = -1;
                                break;
                            case 4:
                            case 5:
                            case 6:
                                ((NSimpleTextBox)Control).Text = "";
                                break;
                            case 7:
                                ((NNumericTextBox)Control).Text = "";
                                break;
                            case 9:
                                ((NNumericUpDown)Control).Value = Property.MinimumValue;
                                break;
                        }
                        Control.Enabled = false;
                    }
                }

                // The property's own width wins over the control type's; height always comes from
                // the control type.
                if (Property.Width != null)
                    control.Width = (int)Property.Width;
                else
                    control.Width = ControlType.Width;
                control.Height = ControlType.Height;
                control.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                if (label != null)
                {
                    label.AutoSize = true;
                    label.Text = Property.Label;
                    // Example: a label 60 wide and an input 120 wide put the input at x 70 and
                    // make the panel 195 wide: 60 + 120 + 15.
                    label.Location = new Point(5, 7);
                    label.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    Controls.Add(label);
                    control.Location = new Point(10 + label.Width, 5);
                    Width = label.Width + control.Width + 15;
                }
                else
                {
                    control.Location = new Point(5, 5);
                    Width = control.Width + 10;
                }
                // Numeric text boxes get 10 extra pixels of panel width; SetLabelWidth repeats
                // this when the label is resized.
                if (ControlTypeId == 7)
                    Width = Width + 10;
                Controls.Add(control);
                Height = control.Height + 10;
                // Hidden properties are still built, filled and bound, and only the panel is made
                // invisible.
                Visible = !Property.IsHidden;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // The method name is added to the framework call stack before the exception is
                // rethrown. Other exceptions are wrapped once so callers see only
                // TortaraException.
                throw nex;
            }
            catch (Exception ex)
            {
                // Any other failure is wrapped with an empty message, so callers only need to
                // catch TortaraException.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
    #endregion Instanciate

        #region Properties
        public NLabel Label
        {
            get { return label; }
            set { label = value; }
        }
        public Control Control
        {
            get { return control; }
            set { control = value; }
        }
        public int PropertyId
        {
            get { return propertyId; }
            set { propertyId = value; }
        }
        public int ControlTypeId
        {
            get { return controlTypeId; }
            set { controlTypeId = value; }
        }
        public object DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }
        public object InitialValue
        {
            get { return initialValue; }
            set { initialValue = value; }
        }
        /// <summary>
        /// Target of every input's data binding and of every change handler; it may hold null,
        /// DBNull, a string, a number, a bool, a DateTime or the checked list's selection.
        /// </summary>
        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }
        public int MinimumValue
        {
            get { return minimumValue; }
            set { minimumValue = value; }
        }
        public int MaximumValue
        {
            get { return maximumValue; }
            set { maximumValue = value; }
        }
        public bool IsDirty
        {
            get { return isDirty; }
            set { isDirty = value; }
        }
        public bool Required
        {
            get { return required; }
            set { required = value; }
        }
        /// <summary>
        /// Reading this needs a non-null label; setting it fixes the label width and lays out the
        /// input again through SetLabelWidth.
        /// </summary>
        public int LabelWidth
        {
            get { return label.Width; }
            set { SetLabelWidth(value); }
        }
        public long? CascadeDrivingControlId
        {
            get { return cascadeDrivingControlId; }
            set { cascadeDrivingControlId = value; }
        }
        public string EnableDrivingControlId
        {
            get { return enableDrivingControlId; }
            set { enableDrivingControlId = value; }
        }
        public long? RequireDrivingControlId
        {
            get { return requireDrivingControlId; }
            set { requireDrivingControlId = value; }
        }
        public bool IsCascadedSelect
        {
            get { return isCascadedSelect; }
            set { isCascadedSelect = value; }
        }
        public bool IsCascadedEnable
        {
            get { return isCascadedEnable; }
            set { isCascadedEnable = value; }
        }
        public bool IsCascadedRequire
        {
            get { return isCascadedRequire; }
            set { isCascadedRequire = value; }
        }

        public string EnablingValuesFromDriver
        {
            get { return enablingValuesFromDriver; }
            set { enablingValuesFromDriver = value; }
        }
        public string RequiringValuesFromDriver
        {
            get { return requiringValuesFromDriver; }
            set { requiringValuesFromDriver = value; }
        }
        public bool HasEnablingLookup
        {
            get { return hasEnablingLookup; }
            set { hasEnablingLookup = value; }
        }
        public bool HasRequiringLookup
        {
            get { return hasRequiringLookup; }
            set { hasRequiringLookup = value; }
        }                
        public bool IsDrivingControl
        {
            get { return isDrivingControl; }
            set { isDrivingControl = value; }
        }
        /// <summary>
        /// Kept for callers; the text box's MaxLength is set from the property's own CharLimit.
        /// </summary>
        public int? CharLimit
        {
            get;
            set;
        }
        public long? EnablingValue
        {
            get { return enablingValue; }
            set { enablingValue = value; }
        }
        public long? RequiringValue
        {
            get { return requiringValue; }
            set { requiringValue = value; }
        }
        public string BoundSource
        {
            get { return boundSource; }
            set { boundSource = value; }
        }
        public int BoundSourceTypeId
        {
            get { return boundSourceTypeId; }
            set { boundSourceTypeId = value; }
        }
        public string ValueColumn
        {
            get { return valueColumn; }
            set { valueColumn = value; }
        }
        public string DisplayColumn
        {
            get { return displayColumn; }
            set { displayColumn = value; }
        }
        public string ParameterTypeIds
        {
            get { return parameterTypeIds; }
            set { parameterTypeIds = value; }
        }
        public bool IsRequired
        {
            get { return isRequired; }
            set { isRequired = value; }
        }
        public bool IncludeAll
        {
            get { return includeAll; }
            set { includeAll = value; }
        }
        public GenericSearchCriteria Criteria
        {
            get { return criteria; }
            set { criteria = value; }
        }
        /// <summary>
        /// Each assignment recolours the caption, even when the value has not changed.
        /// </summary>
        public bool Valid
        {
            get { return valid; }
            set 
            {
                valid = value;
                OnValidChanged();
            }
        }
        #endregion Properties

        #region Events
        /// <summary>
        /// A public delegate field rather than an event, so outside code can also replace or invoke
        /// it; only the combo handler raises it.
        /// </summary>
        public EventHandler<GenericControlIDChangedEventArgs> GenericControlIDChanged;
        /// <summary>
        /// The old id is captured before Value is overwritten, so handlers receive both sides of
        /// the change as text, with null and DBNull turned into "".
        /// </summary>
        private void ComboBox_SelectedValueChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "ComboBox_SelectedValueChanged";
            try
            {
                string oldID = "";
                if (Value != System.DBNull.Value && Value != null)
                    oldID = Value.ToString();
                string newID = "";
                Value = ((NStandardCombo)control).SelectedValue;
                // Equals also compares types, so InitialValue 3 as an int and a selected 3 as a
                // long count as different and set IsDirty.
                if (InitialValue != null && Value != null && Value != System.DBNull.Value)
                {
                    if (!(Value.Equals(InitialValue)))
                        IsDirty = true;
                }
                else
                    if (InitialValue != Value)
                    IsDirty = true;
                if (Value == System.DBNull.Value || Value == null)
                    newID = "";
                else
                    newID = Value.ToString();
                OnIDChanged(oldID, newID);
            }
            catch (TortaraException Nex)
            {
                Nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(Nex);
            }
            catch (Exception Ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, Ex));
            }
        }
        /// <summary>
        /// The delegate is copied to a local first, so clearing it between the null check and the
        /// call cannot cause a null call.
        /// </summary>
        protected virtual void OnIDChanged(string oldID, string newID)
        {
            EventHandler<GenericControlIDChangedEventArgs> handler = GenericControlIDChanged;
            if (handler != null)
                handler(this, new GenericControlIDChangedEventArgs(oldID, newID));
        }

        /// <summary>
        /// Raised only by the calendar handler, carrying the newly picked date.
        /// </summary>
        public EventHandler<GenericControlEventArgs> GenericControlEvent;
        protected virtual void OnDateChanged(DateTime date)
        {
            EventHandler<GenericControlEventArgs> handler = GenericControlEvent;
            if (handler != null)
                handler(this, new GenericControlEventArgs(date));
        }
        /// <summary>
        /// Whitespace-only text is stored as null, so "   " counts as empty both here and in
        /// IsNull.
        /// </summary>
        private void TextBox_TextChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "TextBox_TextChanged";
            try
            {
                if (((NSimpleTextBox)control).Text.Trim().Length == 0)
                    Value = null;
                else
                    Value = ((NSimpleTextBox)control).Text;
                if (InitialValue != null && Value != null)
                {
                    // Both sides are cast to string, so a non-string InitialValue raises an
                    // invalid cast that is shown through Error.Show instead of updating IsDirty.
                    if ((string)Value != (string)InitialValue)
                        IsDirty = true;
                }
                else
                    if (InitialValue != Value)
                    IsDirty = true;
            }
            catch (TortaraException Nex)
            {
                Nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(Nex);
            }
            catch (Exception Ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, Ex));
            }
        }
        private void NumericTextBox_TextChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "NumericTextBox_TextChanged";
            try
            {
                if (((NNumericTextBox)control).Text.Trim().Length == 0)
                {
                    Value = null;
                }
                else
                    Value = Convert.ToDouble(((NNumericTextBox)control).Text);
                if (InitialValue != null && Value != null)
                {
                    if ((double)Value != Convert.ToDouble(InitialValue))
                        IsDirty = true;
                }
                else
                    if (InitialValue != Value)
                    IsDirty = true;
            }
            catch (TortaraException Nex)
            {
                Nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(Nex);
            }
            catch (Exception Ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, Ex));
            }
        }
        private void CheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "CheckBox_CheckedChanged";
            try
            {
                // Value is never null here, so a null InitialValue takes the reference comparison
                // and any check change sets IsDirty.
                Value = ((NCheckBox)control).Checked;
                if (InitialValue != null && Value != null)
                {
                    if ((bool)Value != (bool)InitialValue)
                        IsDirty = true;
                }
                else
                    if (InitialValue != Value)
                    IsDirty = true;
                
            }
            catch (TortaraException Nex)
            {
                Nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(Nex);
            }
            catch (Exception Ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, Ex));
            }
        }
        private void NumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "NumericUpDown_ValueChanged";
            try
            {
                // The up-down's decimal is converted to a long, so a fractional step such as 2.5
                // is rounded by Convert to 2 before it is stored and compared.
                Value = Convert.ToInt64(((NNumericUpDown)control).Value);
                if (InitialValue != null && Value != null)
                {
                    if (Convert.ToInt64(Value) != Convert.ToInt64(InitialValue))
                        IsDirty = true;
                }
                else
                    if (InitialValue != Value)
                    IsDirty = true;
            }
            catch (TortaraException Nex)
            {
                Nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(Nex);
            }
            catch (Exception Ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, Ex));
            }
        }
        private void ListBox_SelectedValueChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "ListBox_SelectedValueChanged";
            try
            {
                Value = ((NListBox)control).SelectedValue;
                if (InitialValue != null && Value != null)
                {
                    // SelectedValue is usually the value column's type, not a string, so both
                    // values are compared by their text.
                    if (Value.ToString() != InitialValue.ToString())
                        IsDirty = true;
                }
                else
                    if (InitialValue != Value)
                    IsDirty = true;
            }
            catch (TortaraException Nex)
            {
                Nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(Nex);
            }
            catch (Exception Ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, Ex));
            }
        }
        private void CheckedListBox_SelectedIndicesListChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "CheckedListBox_SelectedIndicesListChanged";
            try
            {
                // The selection is stored as the list gives it; the comparison below casts both
                // sides to string.
                Value = ((NCheckedListBox)control).SelectedIndicesList;
                if (InitialValue != null && Value != null)
                {
                    if ((string)Value != (string)InitialValue)
                        IsDirty = true;
                }
                else
                    if (InitialValue != Value)
                    IsDirty = true;
            }
            catch (TortaraException Nex)
            {
                Nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(Nex);
            }
            catch (Exception Ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, Ex));
            }
        }
        private void Calendar_SelectedValueChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "Calendar_SelectedValueChanged";
            try
            {
                // A null calendar value skips the IsDirty comparison, but the unbox for the date
                // event then fails and is reported through Error.Show, so no date event is raised.
                Value = ((NJanusCalendar)control).Value;
                if (InitialValue != null && Value != null)
                {
                    if ((DateTime)Value != Convert.ToDateTime(InitialValue))
                        IsDirty = true;
                }
                else
                    if (InitialValue != Value)
                    IsDirty = true;
                OnDateChanged((DateTime)Value);
            }
            catch (TortaraException Nex)
            {
                Nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(Nex);
            }
            catch (Exception Ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, Ex));
            }
        }
        /// <summary>
        /// Only the field is reset: neither the input nor IsDirty is touched here, so the input
        /// keeps showing the edit until it reads Value again.
        /// </summary>
        public void RejectChanges()
        {
            string METHOD_NAME = "RejectChanges";
            try
            {
                value = initialValue;
            }
            catch (TortaraException Nex)
            {
                Nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw Nex;
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, Ex);
            }
        }
        /// <summary>
        /// Makes the current value the new baseline, so later edits are compared against it;
        /// IsDirty keeps whatever it held.
        /// </summary>
        public void AcceptChanges()
        {
            string METHOD_NAME = "AcceptChanges";
            try
            {
                initialValue = value; 
            }
            catch (TortaraException Nex)
            {
                Nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw Nex;
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, Ex);
            }
        }
        /// <summary>
        /// Only the required rule is checked: a required field that IsNull reports as empty is
        /// invalid, and every other state is valid. The Valid setter then colours the caption to
        /// match.
        /// </summary>
        public bool Validate()
        {
            string METHOD_NAME = "Validate";
            try
            {
                if (Required == true && IsNull() == true)
                {
                    Valid = false;
                    return false;
                }
                Valid = true;
                return true;
            }
            catch (TortaraException Nex)
            {
                Nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw Nex;
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, Ex);
            }
        }
        /// <summary>
        /// Text inputs are judged by their text, so spaces alone count as empty; every other type
        /// is judged by Value == null, so a combo left on a DBNull row is not empty.
        /// </summary>
        private bool IsNull()
        {
            string METHOD_NAME = "IsNull";
            try
            {
                switch (ControlTypeId)
                {
                    case 4:
                    case 5:
                    case 6:
                        if (((NSimpleTextBox)control).Text.Trim().Length == 0)
                            return true;
                        break;
                    case 7:
                        if (((NNumericTextBox)control).Text.Trim().Length == 0)
                            return true;
                        break;
                }

                if (Value == null)
                    return true;
                else
                    return false;
            }
            catch (TortaraException Nex)
            {
                Nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw Nex;
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, Ex);
            }
        }
        /// <summary>
        /// The caption is always recoloured, and a check box also has its own text recoloured.
        /// Color.Empty lets these controls fall back to their default colour.
        /// </summary>
        private void SetControlForeColor(Color color)
        {
            string METHOD_NAME = "SetControlForeColor";
            try
            {
                if (label != null)
                    label.ForeColor = color;
                if (ControlTypeId == 8)
                    ((NCheckBox)control).ForeColor = color;
            }
            catch (TortaraException Nex)
            {
                Nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw Nex;
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, Ex);
            }
        }
        /// <summary>
        /// Invalid shows the caption in firebrick, and valid returns it to the default colour.
        /// </summary>
        private void OnValidChanged()
        {
            string METHOD_NAME = "SetControlForeColor";
            try
            {
                if (Valid == false)
                    SetControlForeColor(Color.Firebrick);
                else
                    SetControlForeColor(Color.Empty);
            }
            catch (TortaraException Nex)
            {
                Nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw Nex;
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, Ex);
            }
        }
        /// <summary>
        /// AutoSize is turned off so the given width holds; giving several panels one label width
        /// lines up their inputs at the same x offset.
        /// </summary>
        private void SetLabelWidth(int Width)
        {
            string METHOD_NAME = "SetLabelWidth";
            try
            {
                if (label != null)
                {
                    label.AutoSize = false;
                    label.Width = Width;
                    control.Location = new Point(10 + label.Width, 5);
                    this.Width = label.Width + control.Width + 15;
                    if (ControlTypeId == 7)
                        this.Width = this.Width + 10;
                }
            }
            catch (TortaraException Nex)
            {
                Nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw Nex;
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, Ex);
            }
        }
        #endregion Events
        #region Overrides
        /// <summary>
        /// The input is disposed here when managed resources are released, before the base panel
        /// disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && control != null)
                control.Dispose();
            base.Dispose(disposing);
        }
        #endregion Overrides
    }
}
