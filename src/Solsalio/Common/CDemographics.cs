/*
 * Implements the nightly process contract without doing any work: both RunProcess forms ignore
 * their arguments and return false. CreateObject hands back the same instance, and AssemblyName
 * always reads null.
 */
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using System;
using System.Data.Common;
using System.Net.Mail;
using Microsoft.Extensions.Configuration;
using System.Xml.Linq;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace Solsalio.Common
{
    public class CDemographics : INightlyProcess
    {
        private string CLASS_NAME = "CDemographics";

        /// <summary>
        /// Every argument, including the connection string and the params array, is ignored; the
        /// result is false whatever is passed.
        /// </summary>
        public bool RunProcess(long plProcessId, String psConnectionString, bool pbdebug, string overrideAuthToken, IConfiguration _iConfig, Microsoft.Extensions.Logging.ILogger _ilogger, params object[] ProcessParms)
        {
            return false;
        }

        /// <summary>
        /// The form INightlyProcess asks for; like the overload above it does no work and returns false.
        /// </summary>
        bool INightlyProcess.RunProcess(int ProcessId, string ProcessName, int SeverityId)
        {
            return false;
        }

        /// <summary>
        /// Returns this instance rather than a new one, so all callers share one object.
        /// </summary>
        public object CreateObject()
        {
            return this;
        }

        public string AssemblyName
        {
            get
            {
                return null;
            }
            // The assigned value is discarded, so the getter keeps returning null.
            set
            {
            }
        }
    }
}
