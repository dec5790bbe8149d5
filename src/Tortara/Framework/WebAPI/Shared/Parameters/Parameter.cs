/*
 * Property bag describing one parameter: names, ordinal position, required flag, maximum value
 * length, control and data types, options, source and a report default value.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.Parameters
{
	public class Parameter
	{
		public string Name { get; set; }
		public string DisplayName { get; set; }
		public int OrdinalPosition { get; set; }
		public bool Required { get; set; }
		public int ValueMaxLength { get; set; }
		public ParameterControlType ParameterControlType { get; set; }
		public List<ParameterOption> Options { get; set; }
		public ParameterDataType ParameterDataType { get; set; }
		public ParameterSource Source { get; set; }
		public string ReportParamDefaultValue { get; set; }
	}
}
