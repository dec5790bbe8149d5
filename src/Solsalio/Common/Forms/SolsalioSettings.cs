/*
 * Exposes the infusion pump and serial-port settings as static read-only strings, each read from
 * the application's appSettings under a key equal to the property name. Every read goes back to
 * the configuration through Setting, with no caching or parsing. Callers convert values such as
 * port speed or bit counts themselves, and a missing key throws on access.
 */
using System;
using System.Configuration;

namespace Solsalio.Common.Forms
{
    public class SolsalioSettings
    {
        /// <summary>
        /// Every member is static, so instances carry no state.
        /// </summary>
        public SolsalioSettings()
        {
        }
        
        // Infusion Pump Settings
        public static string UsePump
        {
            get
            {
                return Setting("UsePump");
            }
        }
        public static string COMPort
        {
            get
            {
                return Setting("COMPort");
            }
        }
        public static string PumpSpeed
        {
            get
            {
                return Setting("PumpSpeed");
            }
        }
        public static string Parity
        {
            get
            {
                return Setting("Parity");
            }
        }
        public static string StopBits
        {
            get
            {
                return Setting("StopBits");
            }
        }
        public static string DataBits
        {
            get
            {
                return Setting("DataBits");
            }
        }
        public static string DsrTsr
        {
            get
            {
                return Setting("DsrTsr");
            }
        }
        public static string XonXoff
        {
            get
            {
                return Setting("XonXoff");
            }
        }
        public static string CtsRts
        {
            get
            {
                return Setting("CtsRts");
            }
        }
        public static string FlowControlRs485
        {
            get
            {
                return Setting("FlowControlRs485");
            }
        }
        public static string EnableDtr
        {
            get
            {
                return Setting("EnableDtr");
            }
        }
        public static string EnableRts
        {
            get
            {
                return Setting("EnableRts");
            }
        }
        public static string DefaultDelay
        {
            get
            {
                return Setting("DefaultDelay");
            }
        }

        /// <summary>
        /// Returns the raw configured text; only a missing key is an error, while a key present
        /// with an empty value comes back as "".
        /// </summary>
        private static string Setting(string name)
        {
            string setting = ConfigurationSettings.AppSettings[name];
            // Null here means the key is absent from appSettings; the exception names the key so
            // the missing entry can be found.
            if (null == setting)
                throw new Exception("Client setting '" + name +
                    "' cannot be found in the configuration file.");
            return setting;
        }
    }
}
