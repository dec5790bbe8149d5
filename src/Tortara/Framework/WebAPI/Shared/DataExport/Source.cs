/*
 * Groups an export source's identity, creation details and data source with its output options,
 * column definitions and default parameters.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.DataExport
{
    public class Source
    {
        public int Id {get;set;}
        public string Name {get;set;}
        public DataSource DataSource {get;set;}
        public OutputOptions OutputOptions {get;set;}
        public string Description {get;set;}
        public DateTime CreateDate {get;set;}
        public int CreatedById {get;set;}
        public int OutputFormatId {get;set;}
        public List<SourceColumn> Columns {get;set;}
        public List<Parameter> DefaultParameters {get;set;}
    }
}
