/*
 * Describes one report parameter as mutable properties with no validation. Some properties
 * describe its input control: type, width, height, location, label, and whether it is shown and
 * required. ParamSequence orders it. The rest say where its choices come from: procedure, table,
 * value and display columns, search criteria, sort column and default value. This class never
 * reads these values.
 */
namespace Tortara.Framework.Report
{
    public class ReportParameter
    {
        /// <summary>
        /// Defaults to false; the numeric fields default to 0 and the string fields to null.
        /// </summary>
        private bool _fillControl;
        private int _width;
        private int _height;
    
        private string _controlType;
        /// <summary>
        /// ParamSequence and Location are short, so they hold only -32768..32767.
        /// </summary>
        private short _paramSequence;
        private short _location;
        private string _dataType;
        private string _parameterLabel;
        private bool _displayParameter;
        private bool _required;
    
        /// <summary>
        /// Each lookup string is independent; nothing here requires ProcName or TableName to come
        /// with ValueColumn and DisplayColumn.
        /// </summary>
        private string _procName;
        private string _valueColumn;
        private string _displayColumn;
        private string _tableName;
        private string _searchCriteria;
        /// <summary>
        /// Stored as text whatever DataType says; no conversion to that type is done here.
        /// </summary>
        private string _defaultValue;
    
        private string _sortByColumn;
    
       
        public bool FillControl
        {
            get { return _fillControl; }
            set { _fillControl = value; }
        }
    
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }
    
        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }
    
        public string ControlType
        {
            get { return _controlType; }
            set { _controlType = value; }
        }
    
        public short ParamSequence
        {
            get { return _paramSequence; }
            set { _paramSequence = value; }
        }
    
        public short Location
        {
            get { return _location; }
            set { _location = value; }
        }
    
        public string DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }
    
        public string ParameterLabel
        {
            get { return _parameterLabel; }
            set { _parameterLabel = value; }
        }
    
        public bool DisplayParameter
        {
            get { return _displayParameter; }
            set { _displayParameter = value; }
        }
    
        public bool Required
        {
            get { return _required; }
            set { _required = value; }
        }
    
        public string ProcName
        {
            get { return _procName; }
            set { _procName = value; }
        }
    
        public string ValueColumn
        {
            get { return _valueColumn; }
            set { _valueColumn = value; }
        }
    
        public string DisplayColumn
        {
            get { return _displayColumn; }
            set { _displayColumn = value; }
        }
    
        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }
    
        public string SearchCriteria
        {
            get { return _searchCriteria; }
            set { _searchCriteria = value; }
        }
    
        public string DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }
    
        public string SortByColumn
        {
            get { return _sortByColumn; }
            set { _sortByColumn = value; }
        }
    }
}
