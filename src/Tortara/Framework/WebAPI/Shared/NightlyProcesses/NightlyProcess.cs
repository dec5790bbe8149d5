/*
 * Describes a scheduled nightly process and provides a list type to hold such processes. Each
 * process carries its site, name, assembly, stored procedure name, schedule, severity, warning
 * text, connection and debug settings. Every property passes straight through to its private field
 * with no validation or conversion, and the collection adds nothing beyond List behavior.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.NightlyProcesses
{
    #region Nightly Process
    public class NightlyProcess
    {
        #region Variables

        private Int32 _SiteID;
        private Int32 _ProcessID;
        private String _ProcessName;
        private String _ProcessDescription;
        private String _AssemblyName;
        /// <summary>
        /// The scheduled time is kept as a string and never parsed here, so its format is whatever
        /// the source supplied; the same holds for LastSuccessfulCompletion.
        /// </summary>
        private String _ScheduledTime;
        private String _LastSuccessfulCompletion;
        private Boolean _Active;
        private Int32 _Severity;
        private String _WarningMsg;
        private String _SPName;
        /// <summary>
        /// Day of week and day of month are unchecked integers; any value, including 0 or a
        /// negative number, is stored as given.
        /// </summary>
        private Int32 _DayOfWeek;
        private Int32 _DayOfMonth;
        /// <summary>
        /// Each process carries its own connection string, separate from the one on the DTOs that
        /// wrap it.
        /// </summary>
        private String _ConnectionString;
        private Boolean _bDebug;
        /// <summary>
        /// A public writable field rather than a constant, so each instance has its own copy that
        /// any caller can change.
        /// </summary>
        public String CLASS_NAME = "NightlyProcess";
        #endregion

        //==============================================Properties=================================================

        public int SiteID
        {
            get { return _SiteID; }
            set { _SiteID = value; }
        }

        public int ProcessID
        {
            get { return _ProcessID; }
            set { _ProcessID = value; }
        }

        public string ProcessName
        {
            get { return _ProcessName; }
            set { _ProcessName = value; }
        }

        public string ProcessDescription
        {
            get { return _ProcessDescription; }
            set { _ProcessDescription = value; }
        }

        public string AssemblyName
        {
            get { return _AssemblyName; }
            set { _AssemblyName = value; }
        }

        public string ScheduledTime
        {
            get { return _ScheduledTime; }
            set { _ScheduledTime = value; }
        }

        public string LastSuccessfulCompletion
        {
            get { return _LastSuccessfulCompletion; }
            set { _LastSuccessfulCompletion = value; }
        }

        public bool Active
        {
            get { return _Active; }
            set { _Active = value; }
        }

        public int Severity
        {
            get { return _Severity; }
            set { _Severity = value; }
        }

        public string WarningMsg
        {
            get { return _WarningMsg; }
            set { _WarningMsg = value; }
        }

        public string SPName
        {
            get { return _SPName; }
            set { _SPName = value; }
        }

        public int DayOfWeek
        {
            get { return _DayOfWeek; }
            set { _DayOfWeek = value; }
        }

        public int DayOfMonth
        {
            get { return _DayOfMonth; }
            set { _DayOfMonth = value; }
        }

        public string ConnectionString
        {
            get { return _ConnectionString; }
            set { _ConnectionString = value; }
        }

        public bool Debug
        {
            get { return _bDebug; }
            set { _bDebug = value; }
        }

    }
    #endregion

    #region NightlyProcessCollection

    /// <summary>
    /// A List of processes with only a parameterless constructor; ordering, duplicates and nulls
    /// follow the ordinary List rules.
    /// </summary>
    public class NightlyProcessCollection : List<NightlyProcess>
    {
        private string CLASS_NAME = "NightlyProcessCollection";

        #region NightlyProcessCollection 
        //==================================================Default Constructor========================================
        /// <summary>
        /// Constructor
        /// </summary>
        public NightlyProcessCollection()
        {

        }

        #endregion

    }
    #endregion
}
