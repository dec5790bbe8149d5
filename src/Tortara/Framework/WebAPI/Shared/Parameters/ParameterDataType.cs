/*
 * Maps an id to an SQL data type name, display text and default ParameterControlType.
 */
namespace Tortara.Framework.WebAPI.Shared.Parameters
{
	public class ParameterDataType
	{
		public int Id { get; set; }
		public string SqlDataType { get; set; }
		public string DisplayText { get; set; }
		public ParameterControlType DefaultControlType { get; set; }
	}
}
