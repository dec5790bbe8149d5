/*
 * Bundles a list of nightly processes with an assembly name, debug flag, connection string and
 * untyped parameter array; these values sit beside the same-named properties on each process in
 * the list and are not synced with them.
 */
namespace Tortara.Framework.WebAPI.Shared.NightlyProcesses.DTOs
{
    #region Nightly Process Collection
    public class NightlyProcessCollectionDTO
    {
        #region Variables
        private NightlyProcessCollection _processCollection;
        private string _assemblyName;
        private bool _debug;
        private string _connectionString;
        private object[] _nPParams;

        #endregion

        public NightlyProcessCollection ProcessCollection { get => _processCollection; set => _processCollection = value; }
        public string AssemblyName { get => _assemblyName; set => _assemblyName = value; }
        public bool Debug { get => _debug; set => _debug = value; }
        public string ConnectionString { get => _connectionString; set => _connectionString = value; }
        public object[] NPParams { get => _nPParams; set => _nPParams = value; }
    }

    #endregion
}
