/*
 * Models one node of a property tree whose settings come either from constructor arguments or from
 * a DataRow, with DBNull columns mapped to zero, an empty string, false or null. A root node is
 * built first. AddToTree then attaches each further node under the node whose PropertyId matches
 * the given parent id, and records it in the descendents table of every node the call reaches, so
 * the indexer can find it by id. DataTypeId picks how DefaultValue and Value are converted, both
 * in the DataRow constructors and in SetValue. ControlCount walks the built tree to count the
 * nodes that carry a control type.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;

namespace Tortara.Framework.WebAPI.Shared
{
    /// <summary>
    /// A node holds the row data read from storage plus the runtime Value and IsDirty. It owns its
    /// Children, a second grid-ordered list of the same children, and a table of descendents. Links
    /// go only downward: ParentPropertyId is a plain id, and no reference to the parent object is
    /// kept.
    /// </summary>
    public class GenericProperty
    {
        #region MEMBERS
        // tree members
        private GenericPropertyCollection children;
        /// <summary>
        /// Receives every child that children receives, but through InsertSorted rather than Add.
        /// It uses the GridLocation sort mode, which each constructor sets before any child can be
        /// added.
        /// </summary>
        private GenericPropertyCollection gridSortedChildren;
        /// <summary>
        /// Maps PropertyId to GenericProperty for the nodes recorded here by AddToTree. Because it
        /// is a Hashtable, a repeated id makes Add throw, and a missing id reads back as null
        /// through the indexer.
        /// </summary>
        private Hashtable descendents;

        // property row data
        private int propertyId;
        private int parentPropertyId;
        private string name;
        private bool isVisibleRoot;
        private int row;
        private int column;
        private int sequence;
        private int dataTypeId;
        private int controlTypeId;
        private string label;
        private string tooltip;
        private bool isRequired;
        private bool isHidden;
        private bool isSystem;
        private string boundSource;
        private int boundSourceTypeId;
        private string valueColumn;
        private string displayColumn;
        private string searchCriteria;
        /// <summary>
        /// The DataRow constructors type this by DataTypeId: Int32 for 1, Double for 2, String for
        /// 3 and 5, DateTime for 4 and Boolean for 6. Any other id leaves it null.
        /// </summary>
        private Object defaultValue;
        private int minimumValue;
        private int maximumValue;
        private string parameterTypeIds;
        private bool includeAll;
        /// <summary>
        /// Width and the three driving-control ids are nullable, so a DBNull column stays null
        /// instead of becoming zero. EnableDrivingControlId is kept as a string, while the other
        /// two are int?.
        /// </summary>
        private int? width;
        private int? cascadeDrivingControlId;
        private string enableDrivingControlId;
        private int? requireDrivingControlId;
        private bool isCascadedSelect;
        private bool isCascadedRequire;
        private bool isCascadedEnable;
        private string enablingValuesFromDriver;
        private string requiringValuesFromDriver;
        private bool hasEnablingingLookup;
        private bool hasRequiringLookup;
        private bool isDrivingControl;

        // additional runtime members
        private Object value;
        /// <summary>
        /// Every constructor starts this as false, and nothing in this class sets it true,
        /// including SetValue. It changes only through the IsDirty setter.
        /// </summary>
        private bool isDirty;

        private string CLASS_NAME = "GenericProperty";
        #endregion

        #region PROPERTIES
        public int PropertyId { get { return this.propertyId; } set { this.propertyId = value; } }
        public int ParentPropertyId { get { return this.parentPropertyId; } set { this.parentPropertyId = value; } }
        public string Name { get { return this.name; } set { this.name = value; } }
        public bool IsVisibleRoot { get { return this.isVisibleRoot; } set { this.isVisibleRoot = value; } }
        public int Row { get { return this.row; } set { this.row = value; } }
        public int Column { get { return this.column; } set { this.column = value; } }
        public int Sequence { get { return this.sequence; } set { this.sequence = value; } }
        public int DataTypeId { get { return this.dataTypeId; } set { this.dataTypeId = value; } }
        public int ControlTypeId { get { return this.controlTypeId; } set { this.controlTypeId = value; } }
        public string Label { get { return this.label; } set { this.label = value; } }
        public string Tooltip { get { return this.tooltip; } set { this.tooltip = value; } }
        public bool IsRequired { get { return this.isRequired; } set { this.isRequired = value; } }
        public bool IsHidden { get { return this.isHidden; } set { this.isHidden = value; } }
        public bool IsSystem { get { return this.isSystem; } set { this.isSystem = value; } }
        public string BoundSource { get { return this.boundSource; } set { this.boundSource = value; } }
        public int BoundSourceTypeId { get { return this.boundSourceTypeId; } set { this.boundSourceTypeId = value; } }
        public string ValueColumn { get { return this.valueColumn; } set { this.valueColumn = value; } }
        public string DisplayColumn { get { return this.displayColumn; } set { this.displayColumn = value; } }
        public string SearchCriteria { get { return this.searchCriteria; } set { this.searchCriteria = value; } }
        public Object DefaultValue { get { return this.defaultValue; } set { this.defaultValue = value; } }
        public int MinimumValue { get { return this.minimumValue; } set { this.minimumValue = value; } }
        public int MaximumValue { get { return this.maximumValue; } set { this.maximumValue = value; } }
        public string ParameterTypeIds { get { return this.parameterTypeIds; } set { this.parameterTypeIds = value; } }
        public bool IncludeAll { get { return this.includeAll; } set { this.includeAll = value; } }
        public int? Width { get { return this.width; } set { this.width = value; } }
        public int? CascadeDrivingControlId { get { return this.cascadeDrivingControlId; } set { this.cascadeDrivingControlId = value; } }
        public string EnableDrivingControlId { get { return this.enableDrivingControlId; } set { this.enableDrivingControlId = value; } }
        public int? RequireDrivingControlId { get { return this.requireDrivingControlId; } set { this.requireDrivingControlId = value; } }
        public bool IsCascadedSelect { get { return this.isCascadedSelect; } set { this.isCascadedSelect = value; } }
        public bool IsCascadedEnable { get { return this.isCascadedEnable; } set { this.isCascadedEnable = value; } }
        public bool IsCascadedRequire { get { return this.isCascadedRequire; } set { this.isCascadedRequire = value; } }
        public string EnablingValuesFromDriver { get { return this.enablingValuesFromDriver; } set { this.enablingValuesFromDriver = value; } }
        public string RequiringValuesFromDriver { get { return this.requiringValuesFromDriver; } set { this.requiringValuesFromDriver = value; } }
        public bool HasEnablingingLookup { get { return this.hasEnablingingLookup; } set { this.hasEnablingingLookup = value; } }
        public bool HasRequiringLookup { get { return this.hasRequiringLookup; } set { this.hasRequiringLookup = value; } }
        public bool IsDrivingControl { get { return this.isDrivingControl; } set { this.isDrivingControl = value; } }
        /// <summary>
        /// Unlike its neighbours, this is an auto-property. It is null when the char_limit column
        /// is DBNull or the argument passed in is null.
        /// </summary>
        public Int32? CharLimit { get; set; }
        /// <summary>
        /// The setter stores any object as it is. Only SetValue and the DataRow-and-value
        /// constructor convert the value according to DataTypeId.
        /// </summary>
        public object Value { get { return this.value; } set { this.value = value; } }
        /// <summary>
        /// These are read-only references: each constructor creates the three collections once, and
        /// nothing replaces them, so callers change them in place. Adding straight to Children
        /// skips the grid-sorted list and the descendents table, which AddToTree keeps in step.
        /// </summary>
        public GenericPropertyCollection Children { get { return this.children; } }
        public GenericPropertyCollection GridSortedChildren { get { return this.gridSortedChildren; } }
        public Hashtable Descendents { get { return this.descendents; } }
        public bool IsDirty { get { return this.isDirty; } set { this.isDirty = value; } }
        /// <summary>
        /// Looks up any node recorded in this node's descendents, not just direct children. The
        /// getter returns null for an unknown id. The setter adds or replaces the table entry
        /// without touching Children or GridSortedChildren.
        /// </summary>
        public GenericProperty this[int PropertyId]
        {
            get { return (GenericProperty)this.descendents[PropertyId]; }
            set { this.descendents[PropertyId] = value; }
        }
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Creates an empty node with id 0, parent 0, empty strings, false flags and null for the
        /// optional values. The collections are created first, so AddToTree and the indexer work on
        /// any instance.
        /// </summary>
        public GenericProperty()
        {
            // initialize members
            children = new GenericPropertyCollection();
            gridSortedChildren = new GenericPropertyCollection();
            // The grid list gets its sort mode before any child can arrive, since AddToTree
            // inserts into it with InsertSorted.
            gridSortedChildren.SortMode = GenericPropertyCollection.SortModes.GridLocation;
            descendents = new Hashtable();

            // set default values
            PropertyId = 0;
            ParentPropertyId = 0;
            Name = "";
            IsVisibleRoot = false;
            Row = 0;
            Column = 0;
            Sequence = 0;
            DataTypeId = 0;
            ControlTypeId = 0;
            Label = "";
            Tooltip = "";
            IsRequired = false;
            IsHidden = false;
            IsSystem = false;
            BoundSource = "";
            // Assigns the backing field directly. The BoundSourceTypeId setter does nothing more,
            // so the result is the same.
            boundSourceTypeId = 0;
            ValueColumn = "";
            DisplayColumn = "";
            SearchCriteria = "";
            DefaultValue = null;
            MinimumValue = 0;
            MaximumValue = 0;
            ParameterTypeIds = "";
            IncludeAll = false;
            CascadeDrivingControlId = null;
            EnableDrivingControlId = null;
            RequireDrivingControlId = null;
            IsCascadedSelect = false;
            IsCascadedEnable = false;
            IsCascadedRequire = false;
            EnablingValuesFromDriver = "";
            RequiringValuesFromDriver = "";
            HasEnablingingLookup = false;
            HasRequiringLookup = false;
            IsDrivingControl = false;
            CharLimit = null;
            Width = null;
            Value = null;
            IsDirty = false;
        }

        /// <summary>
        /// Sets identity and grid position from the arguments and fills every other setting with
        /// the same defaults as the parameterless constructor. The catch block rethrows with throw,
        /// so any exception reaches the caller with its original stack trace.
        /// </summary>
        public GenericProperty(int PropertyId, int? ParentPropertyId, string Name, bool IsVisibleRoot, int Row, int Column)
        {
            try
            {
                // initialize members
                children = new GenericPropertyCollection();
                gridSortedChildren = new GenericPropertyCollection();
                gridSortedChildren.SortMode = GenericPropertyCollection.SortModes.GridLocation;
                descendents = new Hashtable();

                // set values passed in
                this.PropertyId = PropertyId;
                // A null parent id is stored as 0, so an unparented node reports 0. The DataRow
                // constructors treat a DBNull parent_property_id the same way.
                if (ParentPropertyId.HasValue)
                    this.ParentPropertyId = ParentPropertyId.Value;
                else
                    this.ParentPropertyId = 0;
                this.Name = Name;
                this.IsVisibleRoot = IsVisibleRoot;
                this.Row = Row;
                this.Column = Column;

                // set default values 
                Sequence = 0;
                DataTypeId = 0;
                ControlTypeId = 0;
                Label = "";
                Tooltip = "";
                IsRequired = false;
                IsHidden = false;
                IsSystem = false;
                BoundSource = "";
                boundSourceTypeId = 0;
                ValueColumn = "";
                DisplayColumn = "";
                SearchCriteria = "";
                DefaultValue = null;
                MinimumValue = 0;
                MaximumValue = 0;
                ParameterTypeIds = "";
                IncludeAll = false;
                Width = null;
                CascadeDrivingControlId = null;
                EnableDrivingControlId = null;
                RequireDrivingControlId = null;
                IsCascadedSelect = false;
                IsCascadedEnable = false;
                IsCascadedRequire = false;
                EnablingValuesFromDriver = "";
                RequiringValuesFromDriver = "";
                HasEnablingingLookup = false;
                HasRequiringLookup = false;
                IsDrivingControl = false;
                CharLimit = null;
                Value = null;
                IsDirty = false;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Takes a value for every setting and copies each one without conversion. Value is stored
        /// as passed, so unlike SetValue it is not converted by DataTypeId, and IsDirty starts
        /// false.
        /// </summary>
        public GenericProperty(int PropertyId, int? ParentPropertyId, string Name, bool IsVisibleRoot,
            int Row, int Column, int Sequence, int DataTypeId, int ControlTypeId, string Label,
            string Tooltip, bool IsRequired, bool IsHidden, bool IsSystem, string BoundSource,
            int BoundSourceTypeId, string ValueColumn, string DisplayColumn, string SearchCriteria,
            Object DefaultValue, int MinimumValue, int MaximumValue, String ParameterTypeIds,
            bool IncludeAll, int? Width, int? CascadeDrivingControlId, string EnableDrivingControlId,
            int RequireDrivingControlId, bool IsCascadedSelect, bool IsCascadedEnable, bool IsCascadedRequire,
            string EnablingValuesFromDriver, string RequiringValuesFromDriver, bool HasEnablingLookup,
            bool HasRequireingLookup, bool IsDrivingControl, Object Value, Int32? charLimit)
        {
            try
            {
                // initialize members
                children = new GenericPropertyCollection();
                gridSortedChildren = new GenericPropertyCollection();
                gridSortedChildren.SortMode = GenericPropertyCollection.SortModes.GridLocation;
                descendents = new Hashtable();

                // set values passed in
                this.PropertyId = PropertyId;
                if (ParentPropertyId.HasValue)
                    this.ParentPropertyId = ParentPropertyId.Value;
                else
                    this.ParentPropertyId = 0;
                this.Name = Name;
                this.IsVisibleRoot = IsVisibleRoot;
                this.Row = Row;
                this.Column = Column;
                this.Sequence = Sequence;
                this.DataTypeId = DataTypeId;
                this.ControlTypeId = ControlTypeId;
                this.Label = Label;
                this.Tooltip = Tooltip;
                this.IsRequired = IsRequired;
                this.IsHidden = IsHidden;
                this.IsSystem = IsSystem;
                this.BoundSource = BoundSource;
                this.BoundSourceTypeId = BoundSourceTypeId;
                this.ValueColumn = ValueColumn;
                this.DisplayColumn = DisplayColumn;
                this.SearchCriteria = SearchCriteria;
                this.DefaultValue = DefaultValue;
                this.MinimumValue = MinimumValue;
                this.MaximumValue = MaximumValue;
                this.ParameterTypeIds = ParameterTypeIds;
                this.IncludeAll = IncludeAll;
                this.Width = Width;
                this.CascadeDrivingControlId = CascadeDrivingControlId;
                this.EnableDrivingControlId = EnableDrivingControlId;
                // The argument is a non-nullable int, so a node built here always has a
                // RequireDrivingControlId, never null.
                this.RequireDrivingControlId = RequireDrivingControlId;
                this.IsCascadedSelect = IsCascadedSelect;
                this.IsCascadedEnable = IsCascadedEnable;
                this.IsCascadedRequire = IsCascadedRequire;
                this.EnablingValuesFromDriver = EnablingValuesFromDriver;
                this.RequiringValuesFromDriver = RequiringValuesFromDriver;
                this.HasEnablingingLookup = HasEnablingLookup;
                this.HasRequiringLookup = HasRequireingLookup;
                this.IsDrivingControl = IsDrivingControl;
                this.CharLimit = charLimit;
                this.Value = Value;

                // set default values 
                IsDirty = false;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds a node from a DataRow, reading each column by name. The row's table must have
        /// every named column, or the DataRow indexer throws ArgumentException. Value starts null,
        /// so a stored value has to be applied afterwards, for example through SetValue.
        /// </summary>
        public GenericProperty(DataRow property)
        {
            try
            {
                // initialize members
                children = new GenericPropertyCollection();
                gridSortedChildren = new GenericPropertyCollection();
                gridSortedChildren.SortMode = GenericPropertyCollection.SortModes.GridLocation;
                descendents = new Hashtable();

                // set values passed in
                this.PropertyId = Convert.ToInt32(property["id"]);

                // For example, a parent_property_id of 12 gives ParentPropertyId 12, while DBNull
                // gives 0.
                if (property["parent_property_id"] != System.DBNull.Value)
                    this.ParentPropertyId = Convert.ToInt32(property["parent_property_id"]);
                else
                    this.ParentPropertyId = 0;

                // The columns id, name, is_visible_root, row and col are read without a DBNull
                // test. DBNull in a numeric or boolean one of them makes Convert throw
                // InvalidCastException. A DBNull name turns into an empty string through ToString.
                this.Name = property["name"].ToString();
                this.IsVisibleRoot = Convert.ToBoolean(property["is_visible_root"]);
                this.Row = Convert.ToInt32(property["row"]);
                this.Column = Convert.ToInt32(property["col"]);

                if (property["sequence"] != System.DBNull.Value)
                    this.Sequence = Convert.ToInt32(property["sequence"]);
                else
                    Sequence = 0;

                // DataTypeId has to be read before default_value, because the switch below picks
                // the conversion from it. A DBNull type gives 0, which matches no case.
                if (property["common_property_data_type_id"] != System.DBNull.Value)
                    this.DataTypeId = Convert.ToInt32(property["common_property_data_type_id"]);
                else
                    DataTypeId = 0;

                if (property["common_property_control_type_id"] != System.DBNull.Value)
                    this.ControlTypeId = Convert.ToInt32(property["common_property_control_type_id"]);
                else
                    ControlTypeId = 0;

                if (property["label"] != System.DBNull.Value)
                    this.Label = property["label"].ToString();
                else
                    Label = "";

                if (property["tooltip"] != System.DBNull.Value)
                    this.Tooltip = property["tooltip"].ToString();
                else
                    Tooltip = "";

                // The columns required, is_hidden and is_system are also read without a DBNull
                // test, so they must hold values.
                this.IsRequired = Convert.ToBoolean(property["required"]);
                this.IsHidden = Convert.ToBoolean(property["is_hidden"]);
                this.IsSystem = Convert.ToBoolean(property["is_system"]);

                if (property["bound_source"] != System.DBNull.Value)
                    this.BoundSource = property["bound_source"].ToString();
                else
                    BoundSource = "";

                if (property["common_bound_source_type_id"] != System.DBNull.Value)
                    this.BoundSourceTypeId = Convert.ToInt32(property["common_bound_source_type_id"]);
                else
                    boundSourceTypeId = 0;

                if (property["value_column"] != System.DBNull.Value)
                    this.ValueColumn = property["value_column"].ToString();
                else
                    ValueColumn = "";

                if (property["display_column"] != System.DBNull.Value)
                    this.DisplayColumn = property["display_column"].ToString();
                else
                    DisplayColumn = "";

                if (property["search_criteria"] != System.DBNull.Value)
                    this.SearchCriteria = property["search_criteria"].ToString();
                else
                    SearchCriteria = "";

                // A non-null default_value is converted by DataTypeId. With type 1 and a stored
                // "25", DefaultValue becomes the Int32 25; with type 6 and "true", it becomes
                // Boolean true. A value that does not parse, such as "abc" with type 1, throws
                // FormatException and the constructor fails.
                if (property["default_value"] != System.DBNull.Value)
                {
                    switch (DataTypeId)
                    {
                        case 1:
                            DefaultValue = Convert.ToInt32(property["default_value"]);
                            break;
                        case 2:
                            DefaultValue = Convert.ToDouble(property["default_value"]);
                            break;
                        case 3:
                            DefaultValue = property["default_value"].ToString();
                            break;
                        case 4:
                            // Only the default is parsed into a DateTime for type 4. For the same
                            // type, SetValue and the two-argument DataRow constructor keep Value
                            // as a string.
                            DefaultValue = Convert.ToDateTime(property["default_value"]);
                            break;
                        case 5:
                            DefaultValue = property["default_value"].ToString();
                            break;
                        case 6:
                            DefaultValue = Convert.ToBoolean(property["default_value"]);
                            break;
                    }
                }
                else
                    DefaultValue = null;

                // min_value and max_value fall back to 0, not null, so a stored 0 and a missing
                // bound look the same afterwards.
                if (property["min_value"] != System.DBNull.Value)
                    this.MinimumValue = Convert.ToInt32(property["min_value"]);
                else
                    MinimumValue = 0;

                if (property["max_value"] != System.DBNull.Value)
                    this.MaximumValue = Convert.ToInt32(property["max_value"]);
                else
                    MaximumValue = 0;

                if (property["common_property_parameter_type_ids"] != System.DBNull.Value)
                    this.ParameterTypeIds = property["common_property_parameter_type_ids"].ToString();
                else
                    ParameterTypeIds = "";

                // include_all has no DBNull test. The cascade and lookup flags below do have one
                // and fall back to false.
                this.IncludeAll = Convert.ToBoolean(property["include_all"]);

                if (property["width"] != System.DBNull.Value)
                    this.Width = Convert.ToInt32(property["width"]);
                else
                    Width = null;

                if (property["cascade_driving_control_id"] != System.DBNull.Value)
                    this.CascadeDrivingControlId = Convert.ToInt32(property["cascade_driving_control_id"]);
                else
                    CascadeDrivingControlId = null;

                // This column is read as a string instead of being converted to Int32, unlike
                // cascade_driving_control_id and require_driving_control_id.
                if (property["enable_driving_control_id"] != System.DBNull.Value)
                    this.EnableDrivingControlId = property["enable_driving_control_id"].ToString();
                else
                    EnableDrivingControlId = null;

                // This column is converted to Int32, and DBNull keeps it null. The full-argument
                // constructor cannot produce null here.
                if (property["require_driving_control_id"] != System.DBNull.Value)
                    this.RequireDrivingControlId = Convert.ToInt32(property["require_driving_control_id"]);
                else
                    RequireDrivingControlId = null;

                if (property["is_cascaded_select"] != System.DBNull.Value)
                    this.IsCascadedSelect = Convert.ToBoolean(property["is_cascaded_select"]);
                else
                    IsCascadedSelect = false;

                if (property["is_cascaded_enable"] != System.DBNull.Value)
                    this.IsCascadedEnable = Convert.ToBoolean(property["is_cascaded_enable"]);
                else
                    IsCascadedEnable = false;

                if (property["is_cascaded_require"] != System.DBNull.Value)
                    this.IsCascadedRequire = Convert.ToBoolean(property["is_cascaded_require"]);
                else
                    IsCascadedRequire = false;

                if (property["enabling_values_from_driver"] != System.DBNull.Value)
                    this.EnablingValuesFromDriver = property["enabling_values_from_driver"].ToString();
                else
                    EnablingValuesFromDriver = "";

                if (property["requiring_values_from_driver"] != System.DBNull.Value)
                    this.RequiringValuesFromDriver = property["requiring_values_from_driver"].ToString();
                else
                    RequiringValuesFromDriver = "";

                if (property["has_enabling_lookup"] != System.DBNull.Value)
                    this.HasEnablingingLookup = Convert.ToBoolean(property["has_enabling_lookup"]);
                else
                    HasEnablingingLookup = false;

                if (property["has_requiring_lookup"] != System.DBNull.Value)
                    this.HasRequiringLookup = Convert.ToBoolean(property["has_requiring_lookup"]);
                else
                    HasRequiringLookup = false;

                if (property["is_driving_control"] != System.DBNull.Value)
                    this.IsDrivingControl = Convert.ToBoolean(property["is_driving_control"]);
                else
                    IsDrivingControl = false;

                if (property["char_limit"] != System.DBNull.Value)
                    this.CharLimit = Convert.ToInt32(property["char_limit"]);
                else
                    CharLimit = null;

                // The value is not part of the row, so it starts null here.
                this.Value = null;

                // set default values 
                IsDirty = false;
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Reads the columns the same way as the one-argument DataRow constructor, then converts
        /// the extra value by DataTypeId. Two results differ from that constructor: a DBNull
        /// common_property_parameter_type_ids gives null instead of an empty string, and a type-4
        /// value is kept as a string while the type-4 default becomes a DateTime.
        /// </summary>
        public GenericProperty(DataRow property, Object value)
        {
            try
            {
                // initialize members
                children = new GenericPropertyCollection();
                gridSortedChildren = new GenericPropertyCollection();
                gridSortedChildren.SortMode = GenericPropertyCollection.SortModes.GridLocation;
                descendents = new Hashtable();

                // set values passed in
                this.PropertyId = Convert.ToInt32(property["id"]);

                if (property["parent_property_id"] != System.DBNull.Value)
                    this.ParentPropertyId = Convert.ToInt32(property["parent_property_id"]);
                else
                    this.ParentPropertyId = 0;

                this.Name = property["name"].ToString();
                this.IsVisibleRoot = Convert.ToBoolean(property["is_visible_root"]);
                this.Row = Convert.ToInt32(property["row"]);
                this.Column = Convert.ToInt32(property["col"]);

                if (property["sequence"] != System.DBNull.Value)
                    this.Sequence = Convert.ToInt32(property["sequence"]);
                else
                    Sequence = 0;

                if (property["common_property_data_type_id"] != System.DBNull.Value)
                    this.DataTypeId = Convert.ToInt32(property["common_property_data_type_id"]);
                else
                    DataTypeId = 0;

                if (property["common_property_control_type_id"] != System.DBNull.Value)
                    this.ControlTypeId = Convert.ToInt32(property["common_property_control_type_id"]);
                else
                    ControlTypeId = 0;

                if (property["label"] != System.DBNull.Value)
                    this.Label = property["label"].ToString();
                else
                    Label = "";

                if (property["tooltip"] != System.DBNull.Value)
                    this.Tooltip = property["tooltip"].ToString();
                else
                    Tooltip = "";

                this.IsRequired = Convert.ToBoolean(property["required"]);
                this.IsHidden = Convert.ToBoolean(property["is_hidden"]);
                this.IsSystem = Convert.ToBoolean(property["is_system"]);

                if (property["bound_source"] != System.DBNull.Value)
                    this.BoundSource = property["bound_source"].ToString();
                else
                    BoundSource = "";

                if (property["common_bound_source_type_id"] != System.DBNull.Value)
                    this.BoundSourceTypeId = Convert.ToInt32(property["common_bound_source_type_id"]);
                else
                    boundSourceTypeId = 0;

                if (property["value_column"] != System.DBNull.Value)
                    this.ValueColumn = property["value_column"].ToString();
                else
                    ValueColumn = "";

                if (property["display_column"] != System.DBNull.Value)
                    this.DisplayColumn = property["display_column"].ToString();
                else
                    DisplayColumn = "";

                if (property["search_criteria"] != System.DBNull.Value)
                    this.SearchCriteria = property["search_criteria"].ToString();
                else
                    SearchCriteria = "";

                if (property["default_value"] != System.DBNull.Value)
                {
                    switch (DataTypeId)
                    {
                        case 1:
                            DefaultValue = Convert.ToInt32(property["default_value"]);
                            break;
                        case 2:
                            DefaultValue = Convert.ToDouble(property["default_value"]);
                            break;
                        case 3:
                            DefaultValue = property["default_value"].ToString();
                            break;
                        case 4:
                            DefaultValue = Convert.ToDateTime(property["default_value"]);
                            break;
                        case 5:
                            DefaultValue = property["default_value"].ToString();
                            break;
                        case 6:
                            DefaultValue = Convert.ToBoolean(property["default_value"]);
                            break;
                    }
                }
                else
                    DefaultValue = null;

                if (property["min_value"] != System.DBNull.Value)
                    this.MinimumValue = Convert.ToInt32(property["min_value"]);
                else
                    MinimumValue = 0;

                if (property["max_value"] != System.DBNull.Value)
                    this.MaximumValue = Convert.ToInt32(property["max_value"]);
                else
                    MaximumValue = 0;

                // Falls back to null here, where the one-argument DataRow constructor uses an
                // empty string, so a test against "" does not match nodes built by this
                // constructor.
                if (property["common_property_parameter_type_ids"] != System.DBNull.Value)
                    this.ParameterTypeIds = property["common_property_parameter_type_ids"].ToString();
                else
                    ParameterTypeIds = null;

                this.IncludeAll = Convert.ToBoolean(property["include_all"]);

                if (property["width"] != System.DBNull.Value)
                    this.Width = Convert.ToInt32(property["width"]);
                else
                    Width = null;

                if (property["cascade_driving_control_id"] != System.DBNull.Value)
                    this.CascadeDrivingControlId = Convert.ToInt32(property["cascade_driving_control_id"]);
                else
                    CascadeDrivingControlId = null;

                if (property["enable_driving_control_id"] != System.DBNull.Value)
                    this.EnableDrivingControlId = property["enable_driving_control_id"].ToString();
                else
                    EnableDrivingControlId = null;

                if (property["require_driving_control_id"] != System.DBNull.Value)
                    this.RequireDrivingControlId = Convert.ToInt32(property["require_driving_control_id"]);
                else
                    RequireDrivingControlId = null;

                if (property["is_cascaded_select"] != System.DBNull.Value)
                    this.IsCascadedSelect = Convert.ToBoolean(property["is_cascaded_select"]);
                else
                    IsCascadedSelect = false;

                if (property["is_cascaded_enable"] != System.DBNull.Value)
                    this.IsCascadedEnable = Convert.ToBoolean(property["is_cascaded_enable"]);
                else
                    IsCascadedEnable = false;

                if (property["is_cascaded_require"] != System.DBNull.Value)
                    this.IsCascadedRequire = Convert.ToBoolean(property["is_cascaded_require"]);
                else
                    IsCascadedRequire = false;

                if (property["enabling_values_from_driver"] != System.DBNull.Value)
                    this.EnablingValuesFromDriver = property["enabling_values_from_driver"].ToString();
                else
                    EnablingValuesFromDriver = "";

                if (property["requiring_values_from_driver"] != System.DBNull.Value)
                    this.RequiringValuesFromDriver = property["requiring_values_from_driver"].ToString();
                else
                    RequiringValuesFromDriver = "";

                if (property["has_enabling_lookup"] != System.DBNull.Value)
                    this.HasEnablingingLookup = Convert.ToBoolean(property["has_enabling_lookup"]);
                else
                    HasEnablingingLookup = false;

                if (property["has_requiring_lookup"] != System.DBNull.Value)
                    this.HasRequiringLookup = Convert.ToBoolean(property["has_requiring_lookup"]);
                else
                    HasRequiringLookup = false;

                if (property["is_driving_control"] != System.DBNull.Value)
                    this.IsDrivingControl = Convert.ToBoolean(property["is_driving_control"]);
                else
                    IsDrivingControl = false;

                if (property["char_limit"] != System.DBNull.Value)
                    this.CharLimit = Convert.ToInt32(property["char_limit"]);
                else
                    CharLimit = null;

                // IsDirty is cleared before the value is assigned, so loading a stored value does
                // not mark the node as changed.
                this.IsDirty = false;

                // set value
                this.Value = null;

                // Conversion follows the same table as SetValue. For type 2 and the Int32 7, Value
                // becomes the Double 7.0. A null or DBNull value, or a type outside 1 to 6, leaves
                // Value null. Unlike SetValue, a missing boolean stays null rather than becoming
                // false.
                if (value != null && value != System.DBNull.Value)
                {
                    switch (DataTypeId)
                    {
                        case 1:
                            this.Value = Convert.ToInt32(value);
                            break;
                        case 2:
                            this.Value = Convert.ToDouble(value);
                            break;
                        case 3:
                            this.Value = value.ToString();
                            break;
                        // Type 4 keeps the value as text, while the type-4 default above is a
                        // DateTime, so comparing Value with DefaultValue needs a conversion.
                        case 4:
                            this.Value = value.ToString();
                            break;
                        case 5:
                            this.Value = value.ToString();
                            break;
                        case 6:
                            this.Value = Convert.ToBoolean(value);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Attaches Property under the node whose PropertyId equals ParentPropertyId, searching
        /// depth-first from this node. The parent must already be in the tree, so parents have to
        /// be added before their children. Every node the call reaches records Property in its own
        /// descendents, which lets the root's indexer find any node. If no node matches, Property
        /// is recorded but appears in no Children list.
        /// </summary>
        public void AddToTree(int ParentPropertyId, GenericProperty Property)
        {
            try
            {
                // Recorded before the parent test, so every visited node gets an entry.
                // Hashtable.Add throws ArgumentException when the id is already present. The root
                // is checked first and already holds every earlier id, so a second node with the
                // same PropertyId fails before any Children list changes.
                descendents.Add(Property.PropertyId, Property);

                // On a match the node goes into both child lists and the search ends here, so
                // grandchildren are not visited.
                if (this.PropertyId == ParentPropertyId)
                {
                    this.children.Add(Property);
                    this.gridSortedChildren.InsertSorted(Property);
                }
                else
                {
                    // Otherwise each child runs the same steps. For example, adding id 30 with
                    // parent 20, where root 10 has children 20 and 25, records 30 at nodes 10, 20
                    // and 25 but attaches it only under 20.
                    foreach (GenericProperty child in this.children)
                    {
                        child.AddToTree(ParentPropertyId, Property);
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Stores Value converted by DataTypeId: Int32 for 1, Double for 2, String for 3, 4 and 5,
        /// and Boolean for 6. For any other type the input is dropped and Value stays null. IsDirty
        /// is not touched.
        /// </summary>
        public void SetValue(Object Value)
        {
            try
            {
                // Value is cleared first, so if a conversion throws, the node is left with a null
                // Value rather than its old one. For example, SetValue("abc") on a type-1 node
                // raises FormatException after the clear.
                this.Value = null;

                if (Value != null && Value != System.DBNull.Value)
                {
                    switch (DataTypeId)
                    {
                        case 1:
                            this.Value = Convert.ToInt32(Value);
                            break;
                        case 2:
                            this.Value = Convert.ToDouble(Value);
                            break;
                        case 3:
                            this.Value = Value.ToString();
                            break;
                        case 4:
                            this.Value = Value.ToString();
                            break;
                        case 5:
                            this.Value = Value.ToString();
                            break;
                        case 6:
                            this.Value = Convert.ToBoolean(Value);
                            break;
                    }
                }
                else if (DataTypeId == 6)
                {
                    // A null or DBNull input on a type-6 node gives false, not null. Other types
                    // stay null in that case.
                    this.Value = false;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Counts the nodes with a nonzero ControlTypeId in this subtree, stopping at the first
        /// such node on each branch: a typed node counts as 1 and its children are not visited. For
        /// a root of type 0 with children A of type 3 and B of type 0, where B has two typed
        /// children, the result is 1 + 2 = 3. A lone untyped node gives 0.
        /// </summary>
        public int ControlCount()
        {
            try
            {
                int count = 0;

                // base case
                if (ControlTypeId != 0)
                    return 1;

                // iterate through children
                foreach (GenericProperty child in this.Children)
                {
                    // Iterates Children rather than GridSortedChildren, so the count does not
                    // depend on grid order.
                    count += child.ControlCount();
                }

                return count;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion
    }
}
