/*
 * Drives a local SystmOne client over a TCP socket on the loopback address. It sends XML request
 * messages built from a patient's identifier and reads back demographics, medications or a launch
 * result. Every request needs a device ID: CheckDeviceRegistration reuses the SystmOneDeviceID
 * client setting. When that setting is blank, RegisterSolsalioWithSystmOne sends a GetFunctions
 * request, takes the DeviceID from the reply and saves it both remotely and in client settings.
 * The port comes from the SystmOnePort client setting and the API key from the SystmOneApiKey
 * preference. Replies pass through HandleResponse, which shows any error text and signals failure
 * so callers return null or false.
 */
using Solsalio.Integration.SystmOne.Classes.Core;
using Solsalio.Integration.SystmOne.Enumerators;
using Tortara.Framework;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Preferences = Tortara.Framework.WebAPI.Core.Shared.Preferences.Preferences;

namespace Solsalio.Integration.SystmOne {
    public static class SolsalioSystmOneIntegrationCore {
        /// <summary>
        /// CLASS_NAME and each method's name are pushed onto a TortaraException's call stack or
        /// passed into a new one, so errors record where they passed.
        /// </summary>
        private const string CLASS_NAME = "SolsalioSystmOneIntegrationCore";

        /// <summary>
        /// Returns the new device ID. When SystmOnePort is null or blank it shows a message box,
        /// sends no request and returns an empty string.
        /// </summary>
        public static string RegisterSolsalioWithSystmOne(Preferences preferences, string workstationName, int userID, string server) {
            String port = ClientSettings.Setting("SystmOnePort");
            if (port == null || String.IsNullOrWhiteSpace(port)) {
                MessageBox.Show("Unable to register solsalio with SystmOne because there is no SystmOnePort defined.");
                return "";
            }
            // A non-numeric port makes Convert.ToInt32 throw here, before any socket traffic.
            int socketPort = Convert.ToInt32(port);
            // Single throws unless exactly one SystmOneApiKey preference exists. DeviceID stays
            // empty because this GetFunctions request is the one that obtains an ID.
            var srm = new SystmOneRequestMessage() {
                APIKey = preferences.Where(p => p.PreferenceName == "SystmOneApiKey").Single().PreferenceValue.ToString(),
                DeviceID = "",
                DeviceVersion = "v1.0",
                Function = "GetFunctions",
                FunctionParameters = new XElement("FunctionParameters"),
                FunctionVersion = "1.0",
                RequestUID = Guid.NewGuid().ToString()
            };
            string result = TCPSocketConnection.SendSocketMessage(IPAddress.Loopback, socketPort, srm.ToXML().ToString());
            string deviceID = ParseRegistration(result, workstationName, userID, server);
            // Caching the ID in client settings lets CheckDeviceRegistration skip registration on
            // later requests from this workstation.
            ClientSettings.SetSetting("SystmOneDeviceID", deviceID);
            return deviceID;
        }

        /// <summary>
        /// Finds the one element whose local name is DeviceID anywhere in the reply, ignoring
        /// namespaces. A reply that is not XML, or that has zero or several DeviceID elements,
        /// throws, and the exception is rethrown unchanged.
        /// </summary>
        private static string ParseRegistration(string result, string workstationName, int userID, string server) {
            XElement deviceID;
            try {
                var doc = XDocument.Parse(result);
                deviceID = doc.Descendants().Where(e => e.Name.LocalName == "DeviceID").Single();
                // Saves the device ID remotely for this workstation and user, blocking on the
                // task's Result. The returned object is disposed at once because only the save
                // matters.
                using (var r = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("client_settings_save_p", false, 
                    0, 83, workstationName, userID, deviceID.Value.ToString(), 3)).Result) { }
                return deviceID.Value.ToString();
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Sends a GetPatientRecord request whose FunctionParameters hold an Identity element and a
        /// Filter containing an empty Demographics element. Returns the parsed demographic items
        /// together with the full response message. Returns null when SystmOne reports an error or
        /// when no connection can be made.
        /// </summary>
        public static SystmOneDemographicResponse GetPatientDemographicInformation(Preferences preferenceCol, string workstationName, string server, int userID, PatientInfo patientInfo) {
            String methodName = "GetPatientDemographicInformation";
            try {
                //Fetch device ID before making request: (or register device)
                int socketPort = Convert.ToInt32(ClientSettings.Setting("SystmOnePort"));
                // Runs before the request is built, so the first call on a workstation may
                // register the device with SystmOne first.
                string deviceID = CheckDeviceRegistration(preferenceCol, workstationName, IPAddress.Loopback, userID, server);
                XElement funcElement = new XElement("FunctionParameters");
                XElement patientIdentified = new XElement("Identity");
                var pID = GetPatientIdentifier(patientInfo);
                // An NHS-type identifier goes in an NHSNumber element; any other type, such as the
                // DisplayID fallback, goes in ClientID.
                if (pID.IDType == systmOneIdentifierType.enuNHS) {
                    XElement patID = new XElement("NHSNumber", pID.Identifier);
                    patientIdentified.Add(patID);
                }
                else {
                    XElement patID = new XElement("ClientID", pID.Identifier);
                    patientIdentified.Add(patID);
                }
                XElement xeSearchForClientBy = new XElement("Filter");
                XElement demographicRequest = new XElement("Demographics");
                xeSearchForClientBy.Add(demographicRequest);
                funcElement.Add(patientIdentified);
                funcElement.Add(xeSearchForClientBy);
                var srm = new SystmOneRequestMessage() {
                    APIKey = preferenceCol.Where(p => p.PreferenceName == "SystmOneApiKey").Single().PreferenceValue.ToString(),
                    DeviceID = deviceID,
                    DeviceVersion = "v1.0",
                    Function = "GetPatientRecord",
                    FunctionParameters = funcElement,
                    FunctionVersion = "1.0",
                    RequestUID = Guid.NewGuid().ToString()
                };
                string result = TCPSocketConnection.SendSocketMessage(IPAddress.Loopback, socketPort, srm.ToXML().ToString());
                var r = new SystmOneResponseMessage();
                // HandleResponse replaces r with the parsed reply; false means the error text has
                // already been shown to the user.
                if (HandleResponse(result, out r)) {
                    List<SystmOneCodeItem> demographicsItems = r.GetDemographicsItemList();
                    return new SystmOneDemographicResponse() {
                        DemographicsItems = demographicsItems,
                        Message = r
                    };
                }
                return null;
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqe) {
                throw new TortaraException(TortaraExceptions.UndefinedException, CLASS_NAME, methodName, sqe);
            }
            catch (Exception ex) {
                // Connection failure is detected by message text, so a changed exception message
                // would turn this into a thrown TortaraException instead of a warning.
                if (ex.ToString().Contains("No connection")) {
                    MessageBox.Show("No connection could be made to SystmOne. Is it running?", "SystmOne Warning");
                    return null;
                }
                throw new TortaraException(TortaraExceptions.UndefinedException, CLASS_NAME, methodName, ex);
            }
        }
        /// <summary>
        /// Follows the same request flow as the demographics call. The Filter holds a
        /// MinEffectiveDate of today ahead of an empty Medication element, and the result is the
        /// medication item list, or null on an error reply or lost connection.
        /// </summary>
        public static List<SystmOneMedicationItem> GetPatientMedicationInformation(Preferences preferenceCol, string workstationName, string server, int userID, PatientInfo patientInfo) {
            String methodName = "GetPatientMedicationInformation";
            try {
                //Fetch device ID before making request: (or register device)
                int socketPort = Convert.ToInt32(ClientSettings.Setting("SystmOnePort"));
                string deviceID = CheckDeviceRegistration(preferenceCol, workstationName, IPAddress.Loopback, userID, server);
                XElement funcElement = new XElement("FunctionParameters");
                XElement patientIdentified = new XElement("Identity");
                XElement xeSearchForClientBy = new XElement("Filter");
                XElement medicationSearchParams = new XElement("Medication");
                XElement minEffectiveDate = new XElement("MinEffectiveDate");
                // Taken from the local clock and formatted as four-digit year, month and day with
                // zero padding.
                minEffectiveDate.Value = (DateTime.Now).ToString("yyyy-MM-dd");
                var pID = GetPatientIdentifier(patientInfo);
                if (pID.IDType == systmOneIdentifierType.enuNHS) {
                    XElement patID = new XElement("NHSNumber", pID.Identifier);
                    patientIdentified.Add(patID);
                }
                else {
                    XElement patID = new XElement("ClientID", pID.Identifier);
                    patientIdentified.Add(patID);
                }
                xeSearchForClientBy.Add(minEffectiveDate);
                xeSearchForClientBy.Add(medicationSearchParams);
                funcElement.Add(patientIdentified);
                funcElement.Add(xeSearchForClientBy);
                var srm = new SystmOneRequestMessage() {
                    APIKey = preferenceCol.Where(p => p.PreferenceName == "SystmOneApiKey").Single().PreferenceValue.ToString(),
                    DeviceID = deviceID,
                    DeviceVersion = "v1.0",
                    Function = "GetPatientRecord",
                    FunctionParameters = funcElement,
                    FunctionVersion = "1.0",
                    RequestUID = Guid.NewGuid().ToString()
                };
                string result = TCPSocketConnection.SendSocketMessage(IPAddress.Loopback, socketPort, srm.ToXML().ToString());
                var r = new SystmOneResponseMessage();
                if (HandleResponse(result, out r)) {
                    return r.GetMedicationItemList(); 
                }
                return null;
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqe) {
                throw new TortaraException(TortaraExceptions.UndefinedException, CLASS_NAME, methodName, sqe);
            }
            catch (Exception ex) {
                // Uses the same text-based connection check as the demographics call: a matching
                // exception shows a warning and returns null.
                if (ex.ToString().Contains("No connection")) {
                    MessageBox.Show("No connection could be made to SystmOne. Is it running?", "SystmOne Warning");
                    return null;
                }
                throw new TortaraException(TortaraExceptions.UndefinedException, CLASS_NAME, methodName, ex);
            }
        }
        /// <summary>
        /// Asks SystmOne to open the patient through LaunchFunctionality, sending only the Identity
        /// element. Returns true when the reply has no error text. Unlike the two read methods, a
        /// connection failure here is not caught separately and surfaces as a TortaraException.
        /// </summary>
        public static bool SelectPatientInSystmOne(Preferences preferenceCol, string workstationName, string server, int userID, PatientInfo patientInfo) {
            string methodName = "SelectPatientInSystmOne";
            try {
                int socketPort = Convert.ToInt32(ClientSettings.Setting("SystmOnePort"));
                string deviceID = CheckDeviceRegistration(preferenceCol, workstationName, IPAddress.Loopback, userID, server);
                XElement funcElement = new XElement("FunctionParameters");
                XElement patientIdentified = new XElement("Identity");
                var pID = GetPatientIdentifier(patientInfo);
                if (pID.IDType == systmOneIdentifierType.enuNHS) {
                    XElement patID = new XElement("NHSNumber", pID.Identifier);
                    patientIdentified.Add(patID);
                }
                else {
                    XElement patID = new XElement("ClientID", pID.Identifier);
                    patientIdentified.Add(patID);
                }
                funcElement.Add(patientIdentified);
                var srm = new SystmOneRequestMessage() {
                    APIKey = preferenceCol.Where(p => p.PreferenceName == "SystmOneApiKey").Single().PreferenceValue.ToString(),
                    DeviceID = deviceID,
                    DeviceVersion = "v1.0",
                    Function = "LaunchFunctionality",
                    FunctionParameters = funcElement,
                    FunctionVersion = "1.0",
                    RequestUID = Guid.NewGuid().ToString()
                };
                string result = TCPSocketConnection.SendSocketMessage(IPAddress.Loopback, socketPort, srm.ToXML().ToString());
                var r = new SystmOneResponseMessage();
                return HandleResponse(result, out r);
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqe) {
                throw new TortaraException(TortaraExceptions.UndefinedException, CLASS_NAME, methodName, sqe);
            }
            catch (Exception ex) {
                throw new TortaraException(TortaraExceptions.UndefinedException, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Parses the raw reply into response before checking it, so callers get the message even
        /// when false is returned. Any non-empty ErrorMessage is shown in a warning box and yields
        /// false.
        /// </summary>
        private static bool HandleResponse(string result, out SystmOneResponseMessage response) {
            String methodName = "HandleResponse";
            try {
                response = SystmOneResponseMessage.FromXML(result);
                if (response.ErrorMessage.Length > 0) {
                    MessageBox.Show(response.ErrorMessage, "SystmOne Warning:");
                    return false;
                }
                return true;
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqe) {
                throw new TortaraException(TortaraExceptions.UndefinedException, CLASS_NAME, methodName, sqe);
            }
            catch (Exception ex) {
                throw new TortaraException(TortaraExceptions.UndefinedException, CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Returns the cached SystmOneDeviceID setting when it is non-empty after trimming spaces.
        /// Otherwise it registers and returns the new ID, which is empty when no port is
        /// configured. Exceptions pass through unchanged.
        /// </summary>
        private static string CheckDeviceRegistration(Preferences preferenceCol, string workstationName, IPAddress callingIP, int userID, string server) {
            try {
                string deviceID = "";
                if (ClientSettings.Setting("SystmOneDeviceID").Trim(' ').Length > 0) {
                    deviceID = ClientSettings.Setting("SystmOneDeviceID");
                }
                else {
                    deviceID = RegisterSolsalioWithSystmOne(preferenceCol, workstationName, userID, server);
                }
                return deviceID;
            }
            catch (Exception) { throw; }
        }

        public static string GetPatientRXInformation(Tortara.Framework.Common.Preferences preferenceCol, string workstationName, int userID, string patientIdentifier) {
            try {
                return "";
            }
            catch (Exception) { throw; }
        }
        /// <summary>
        /// Looks up code_value in the table passed by reference, using the enum's integer value as
        /// the code table type. Failures are wrapped like those of the other methods.
        /// </summary>
        public static Tortara.Framework.Common.CodeTableItem GetSolsalioCodeTableItem(string code_value, Solsalio.Common.MethEnumerators.CodeTableTypes code_table_type, ref Tortara.Framework.Common.CodeTable ct) {
            string methodName = "GetSolsalioCodeTableItem";
            try {
                return ct.GetCodeItemFromCodeValue(code_value, (int)code_table_type);
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqe) {
                throw new TortaraException(TortaraExceptions.UndefinedException, CLASS_NAME, methodName, sqe);
            }
            catch (Exception ex) {
                throw new TortaraException(TortaraExceptions.UndefinedException, CLASS_NAME, methodName, ex);
            }
        }
        public static int SaveSystmOneLinkedCodeTableItem(string server, Solsalio.Common.MethEnumerators.CodeTableTypes ctType, string description, string code_value) {
            String methodName = "SaveSystmOneLinkedCodeTableItem";
            try {
                var id = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_code_table_save_p", (int)ctType,
                    null, description.Length > 49 ? description.Substring(0, 49) : description, null, code_value, null, null, 3)).Result.Where(p => p.ParameterName == "@id").SingleOrDefault();
                // A missing @id output raises an Exception, which the general catch below wraps
                // into a TortaraException.
                if (id != null)
                    return Convert.ToInt32(id.Value);
                else
                    throw new Exception("Unable to save new systmOne Linked code table item: " + ctType.ToString());
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqe) {
                throw new TortaraException(TortaraExceptions.UndefinedException, CLASS_NAME, methodName, sqe);
            }
            catch (Exception ex) {
                throw new TortaraException(TortaraExceptions.UndefinedException, CLASS_NAME, methodName, ex);
            }
        }
        /// <summary>
        /// Prefers InsuranceID when it has non-whitespace text and tags it NHS. Otherwise it falls
        /// back to DisplayID with the enuPsudo type, even when DisplayID is blank.
        /// </summary>
        public static systmOneIdentifierResult GetPatientIdentifier(PatientInfo patientInfo) {
            String methodName = "GetPatientIdentifier";
            try {
                if (!String.IsNullOrWhiteSpace(patientInfo.InsuranceID))
                    return new systmOneIdentifierResult() { Identifier = patientInfo.InsuranceID, IDType = systmOneIdentifierType.enuNHS };
                else
                    return new systmOneIdentifierResult() { Identifier = patientInfo.DisplayID, IDType = systmOneIdentifierType.enuPsudo };
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqe) {
                throw new TortaraException(TortaraExceptions.UndefinedException, CLASS_NAME, methodName, sqe);
            }
            catch (Exception ex) {
                throw new TortaraException(TortaraExceptions.UndefinedException, CLASS_NAME, methodName, ex);
            }
        } 
    }
    /// <summary>
    /// Pairs the chosen patient identifier with its type; the request builders read IDType to pick
    /// the NHSNumber or ClientID element.
    /// </summary>
    public class systmOneIdentifierResult {
        public string Identifier { get; set; }
        public systmOneIdentifierType IDType { get; set; }
    }
}
