/*
 * One display and value pair, the element type of Parameter.Options.
 */
namespace Tortara.Framework.WebAPI.Shared.Parameters
{
	public class ParameterOption
	{
		public string Display { get; set; }
		public string Value { get; set; }
	}
}
