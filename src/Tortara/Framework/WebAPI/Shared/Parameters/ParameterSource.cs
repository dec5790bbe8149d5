/*
 * Pairs a ParameterSourceTypes value with an id and holds data only.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared.Parameters
{
	public class ParameterSource
	{
		public ParameterSourceTypes Type { get; set; }
		public int Id { get; set; }
	}
}
