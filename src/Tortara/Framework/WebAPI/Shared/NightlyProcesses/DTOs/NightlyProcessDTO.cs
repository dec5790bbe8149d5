/*
 * Pairs one nightly process with an assembly name, debug flag, connection string, parameters and
 * process ID. The DTO keeps these in its own fields, so setting ProcessID or ConnectionString here
 * leaves the values inside Process unchanged, and the two can differ.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared.NightlyProcesses.DTOs
{
    #region Nightly Process

    public class NightlyProcessDTO
    {

        #region Variables
        private NightlyProcess _process;
        private string _assemblyName;
        private bool _debug;
        private string _connectionString;
        private object[] _nPParams;
        private Int32 _processID;
        #endregion

        public NightlyProcess Process { get => _process; set => _process = value; }
        public string AssemblyName { get => _assemblyName; set => _assemblyName = value; }
        public bool Debug { get => _debug; set => _debug = value; }
        public string ConnectionString { get => _connectionString; set => _connectionString = value; }
        public object[] NPParams { get => _nPParams; set => _nPParams = value; }
        public int ProcessID { get => _processID; set => _processID = value; }
    }
    #endregion
}
