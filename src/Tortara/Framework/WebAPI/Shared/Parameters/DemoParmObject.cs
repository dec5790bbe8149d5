/*
 * Plain IParameterizable implementation holding an instance id, a ParameterSource and a
 * DefaultParameter list.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.Parameters
{
	public class DemoParmObject : IParameterizable
	{
		public int InstanceId { get; set; }
		public ParameterSource Source { get; set; }
		public List<DefaultParameter> DefaultParameters { get; set; }
	}
}
