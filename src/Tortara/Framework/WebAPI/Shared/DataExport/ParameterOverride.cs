/*
 * Holds a control type and option list for a parameter's UI.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.DataExport
{
    public class ParameterOverride
    {
        public ParameterControlType ControlType {get;set;}   // text / list
        public List<ParameterOption> Options { get; set; }
    }
}
