/*
 * Contract for an export source: its ID and name, data source, parameters and output options, all
 * settable.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.DataExport
{
    public interface IExportSource
    {
        int Id { get; set; }
        String Name { get; set; }
        DataSource DataSource { get; set; }
        List<Parameter> Parameters { get; set; }
        OutputOptions OutputOptions { get; set; }

    }
}
