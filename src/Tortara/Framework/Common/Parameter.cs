using System;

namespace Tortara.Framework.Common
{
    /// <summary>
    /// One screen parameter definition, filled from a database row by Parameters.CreateParameter.
    /// </summary>
    public class Parameter
    {
        private bool _fillControl;
		private int _width;
		private int _height;
		private string _controlType;
		private short _paramSequence;
		private short _location;
		private string _dataType;
		private string _parameterLabel;
		private bool _displayParameter;
		private bool _required;
		private string _procName;
		private string _valueColumn;
		private string _displayColumn;
		private string _tableName;
		private string _searchCriteria;
		private string _defaultValue;
		private string _sortByColumn;
		private int _parameterTypeID;
        /// <summary>
		/// Property that indicates true or false if the control of the current parameter 
        /// is to be filled
		/// </summary>
		public bool FillControl
		{
			get { return _fillControl;}
			set { _fillControl = value;}
		}

		/// <summary>
		/// Property for control width
		/// </summary>
		public int Width
		{
			get { return _width;}
			set { _width = value;}
		}

		/// <summary>
		/// Property for control height
		/// </summary>
		public int Height
		{
			get { return _height;}
			set { _height = value;}
		}

		/// <summary>
		/// Property for the Type of control this parameter is to be 
        /// rendered as DropDown, CheckBox etc.
		/// </summary>
		public string ControlType
		{
			get { return _controlType;}
			set { _controlType = value;}
		}
		
		/// <summary>
		/// Property containing order of Parameter
		/// </summary>
		public short ParamSequence
		{
			// ParamSequence is also the lookup key in Parameters, so it must be unique within one
			// collection.
			get { return _paramSequence;}
			set { _paramSequence = value;}
		}

		/// <summary>
		/// Property indicating location of the parameter
		/// </summary>
		public short Location
		{
			get { return _location;}
			set { _location = value;}
		}

		/// <summary>
		/// Property indicating data_type of the parameter
		/// </summary>
		public string DataType
		{
			get { return _dataType;}
			set { _dataType = value;}
		}

		/// <summary>
		/// Property indicating the text associated with control as a label
		/// </summary>
		public string ParameterLabel
		{
			get { return _parameterLabel;}
			set { _parameterLabel = value;}
		}

		/// <summary>
		/// Property indicating if the parameter is to be displayed
		/// </summary>
		public bool DisplayParameter
		{
			get { return _displayParameter;}
			set { _displayParameter = value;}
		}

		/// <summary>
		/// Property indicating if the parameter is a required field
		/// </summary>
		public bool Required
		{
			get { return _required;}
			set { _required = value;}
		}

		/// <summary>
		/// Property indicating procedure name, corresponding to the parameter
		/// </summary>
		public string ProcName
		{
			get { return _procName;}
			set { _procName = value;}
		}

		/// <summary>
		/// Property indicating the ValueMember for the combobox if required
		/// </summary>
		public string ValueColumn
		{
			get { return _valueColumn;}
			set { _valueColumn = value;}
		}

		/// <summary>
		/// Property indicating the DisplayMember for the combobox if required
		/// </summary>
		public string DisplayColumn
		{
			get { return _displayColumn;}
			set { _displayColumn = value;}
		}
		
		/// <summary>
		/// Property indicating the table name used for a dropdown control
		/// </summary>
		public string TableName
		{
			get { return _tableName;}
			set { _tableName = value;}
		}

		/// <summary>
		/// Property where you would write the search criteria for the drop down 
        /// control
		/// </summary>
		public string SearchCriteria
		{
			get { return _searchCriteria;}
			set { _searchCriteria = value;}
		}

		/// <summary>
		/// Property indicating the Default value for the control
		/// </summary>
		public string DefaultValue
		{
			get { return _defaultValue;}
			set { _defaultValue = value;}
		}

		/// <summary>
		/// Sort clause for the fill combobox method
		/// </summary>
		public string SortByColumn
		{
			get { return _sortByColumn;}
			set { _sortByColumn = value;}
		}
		
		/// <summary>
		/// ParameterType
		/// </summary>
		public int ParameterTypeID
		{
			get { return _parameterTypeID;}
			set { _parameterTypeID = value;}
		}
    }
}
