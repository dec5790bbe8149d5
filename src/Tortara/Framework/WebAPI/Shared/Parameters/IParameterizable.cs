/*
 * Carries an instance id, a ParameterSource and a settable list of default parameters.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.Parameters
{
  public interface IParameterizable
  {
    int InstanceId { get; set;  }
    ParameterSource Source { get; set; }
    List<DefaultParameter> DefaultParameters { get; set; }
  }
}
