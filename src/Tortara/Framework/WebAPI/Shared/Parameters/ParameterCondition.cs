/*
 * Holds an id, a description and a replacement string, with no behavior.
 */
namespace Tortara.Framework.WebAPI.Shared.Parameters
{
	public class ParameterCondition
	{
		public int Id { get; set; }
		public string Description { get; set; }
		public string ReplaceString { get; set; }
	}
}
