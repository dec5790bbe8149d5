/*
 * Extends Parameter with an id, a source type and instance id, three value strings and a deleted
 * flag; it holds data only.
 */
namespace Tortara.Framework.WebAPI.Shared.Parameters
{
	public class DefaultParameter : Parameter
	{
		public int Id { get; set; }
		public ParameterSourceTypes SourceType { get; set; }
		public int SourceInstanceId { get; set; }
		public string Value { get; set; }
		public string DisplayValue { get; set; }
		public string ParsedValue { get; set; }
		public bool Deleted { get; set; }
	}
}
