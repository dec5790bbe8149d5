/*
 * Exchanges XML messages with a SystmOne instance on the same machine over a TCP socket to the
 * loopback address, using the port held in the SystmOnePort client setting. The three patient
 * calls build an Identity element from GetPatientIdentifier, wrap it in a SystmOneRequestMessage
 * carrying the SystmOneApiKey preference and a device ID, send it, and pass the reply to
 * HandleResponse, which shows any SystmOne error and reports success as a bool. The device ID
 * comes from CheckDeviceRegistration: when no SystmOneDeviceID is stored, a GetFunctions request
 * registers the device, the returned ID is saved to the database and to client settings, and later
 * calls reuse it. Medication results are matched against the DrugRoutes code table, and unknown
 * medication types are saved into it. Failures surface either as message boxes with a null or
 * false result, or as TortaraException with this class pushed onto its call stack.
 */
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Solsalio.Common;
using Solsalio.Integration.SystmOne.Classes.Core;
using Solsalio.Integration.SystmOne.Enumerators;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Preferences = Tortara.Framework.WebAPI.Core.Shared.Preferences.Preferences;



namespace Solsalio.Integration.SystmOne
{
    
    /// <summary>
    /// Pairs the identifier sent to SystmOne with its kind; the request builders put an enuNHS
    /// identifier in an NHSNumber element and any other kind in a ClientID element.
    /// </summary>
    public class systmOneIdentifierResult
    {
        /// <summary>
        /// Holds either the patient's InsuranceID or DisplayID, as chosen by GetPatientIdentifier.
        /// </summary>
        public string Identifier { get; set; }
        public systmOneIdentifierType IDType { get; set; }
    }

    public static class SolsalioSystmOneIntegrationCore
    {
        /// <summary>
        /// Recorded with each method name when a TortaraException passes through this class, and
        /// passed to every new TortaraException thrown from here.
        /// </summary>
        private const string CLASS_NAME = "SolsalioSystmOneIntegrationCore";


        /// <summary>
        /// Registers this workstation as a SystmOne device and returns the device ID, or returns an
        /// empty string after a warning box when no port is configured. On success the ID is
        /// written both to the database (inside ParseRegistration) and to the SystmOneDeviceID
        /// client setting, so CheckDeviceRegistration does not register again while that setting
        /// stays non-blank.
        /// </summary>
        public static string RegisterSolsalioWithSystmOne(Preferences preferences, string workstationName, int userID, string server)
        {

            string systmOnePort = ClientSettings.Setting("SystmOnePort");

            if (systmOnePort != null && !string.IsNullOrWhiteSpace(systmOnePort))
            {
   
                // A non-numeric port such as "12ab" throws FormatException here, and this method
                // does not catch it.
                int port = Convert.ToInt32(systmOnePort);

                // Registration goes out with an empty DeviceID because no ID exists yet; the API
                // key lookup uses Single, so it throws unless exactly one preference is named
                // SystmOneApiKey.
                SystmOneRequestMessage requestMessage = new SystmOneRequestMessage
                {
                    APIKey = preferences.Where(p => p.PreferenceName == "SystmOneApiKey").Single().PreferenceValue.ToString(),
                    DeviceID = "",
                    DeviceVersion = "v1.0",
                    Function = "GetFunctions",
                    FunctionParameters = new XElement("FunctionParameters"),
                    FunctionVersion = "1.0",
                    RequestUID = Guid.NewGuid().ToString()

                };

                //Send Request
                string strResult = TCPSocketConnection.SendSocketMessage(IPAddress.Loopback, port, requestMessage.ToXML().ToString());

                // Throws if the reply is not XML or does not hold exactly one DeviceID element; in
                // that case nothing is written to client settings.
                string retVal = ParseRegistration(strResult, workstationName, userID, server);

                //Save  the device Guid..
                ClientSettings.SetSetting("SystmOneDeviceID", retVal);

                return retVal;

            }
            else
            {
                MessageBox.Show("Unable to register solsalio with SystmOne because there is no SystmOnePort defined.");
                return "";
            }

        }

        /// <summary>
        /// Pulls the device ID out of the registration reply and stores it through the
        /// client_settings_save_p procedure before returning it; the caller then stores the same
        /// value in local client settings.
        /// </summary>
        private static string ParseRegistration(string result,string workstationName, int userID, string server)
        {

            // Matching on LocalName finds the DeviceID element whatever XML namespace the reply
            // uses; Single throws if there are none or several, and the catch below passes that
            // exception up unchanged.
            try
            {
                //Convert to an XDocument
                XDocument xdocresult = XDocument.Parse(result);

                //Get the DeviceID element
                XElement element = xdocresult.Descendants().Where(e => e.Name.LocalName == "DeviceID").Single();

                // Blocks until the remote save finishes; a failure there surfaces from Result as
                // an AggregateException before the ID is returned, and the using block only
                // disposes the returned result.
                using (Task.Run(() => RemoteDataAccessServiceWrapper.GetData("client_settings_save_p", false, new object[] {0,
      83,
      workstationName, userID, element.Value.ToString(),
      3})).Result)
                {
                }



                return element.Value.ToString();
            }
            catch (Exception)
            {

                throw;
            }



        }
        /// <summary>
        /// Requests the Demographics section of the patient's record. Returns null when SystmOne
        /// reports an error, cannot be reached, or the port setting is not a number; any other
        /// failure is rethrown as TortaraException.
        /// </summary>
        public static SystmOneDemographicResponse GetPatientDemographicInformation(Preferences preferenceCol, string workstationName, string server, int userID, PatientInfo patientInfo)
        {
            string MethodName = "GetPatientDemographicInformation";
            try
            {

                // A blank or non-numeric port throws FormatException, whose "Input string was not
                // in a correct format" text is what the last catch block looks for; for example,
                // SystmOnePort set to "" ends in the missing-port warning and a null result.
                int port = Convert.ToInt32(ClientSettings.Setting("SystmOnePort"));

                //Get the DeviceID
                string deviceId = CheckDeviceRegistration(preferenceCol, workstationName, IPAddress.Loopback, userID, server);

                XElement functionParameters = new XElement("FunctionParameters");
                XElement identityElement = new XElement("Identity");

            

                // An enuNHS identifier goes out as NHSNumber; any other type, including enuPsudo
                // from DisplayID, goes out as ClientID.
                systmOneIdentifierResult id = GetPatientIdentifier(patientInfo);

                if (id.IDType == systmOneIdentifierType.enuNHS)
                {

                    XElement nhsNumbElement = new XElement("NHSNumber", id.Identifier);
                    identityElement.Add(nhsNumbElement);

                }
                else 
                {

                    XElement psIdentifierElement = new XElement("ClientID", id.Identifier);
                    

                    identityElement.Add(psIdentifierElement);

                }


                

                // The Filter names the Demographics section as the part of the record wanted, and
                // the reply is later read with GetDemographicsItemList.
                XElement filterElement = new XElement("Filter");
                XElement demographicsElement = new XElement("Demographics");
                filterElement.Add(demographicsElement);



                functionParameters.Add(identityElement);
                functionParameters.Add(filterElement);



                // Same header as the other patient calls apart from Function and
                // FunctionParameters; a new RequestUID is generated for every request.
                SystmOneRequestMessage requestMessage = new SystmOneRequestMessage
                {
                    APIKey = preferenceCol.Where(p => p.PreferenceName == "SystmOneApiKey").Single().PreferenceValue.ToString(),
                    DeviceID = deviceId,
                    DeviceVersion = "v1.0",
                    Function = "GetPatientRecord",
                    FunctionParameters = functionParameters,
                    FunctionVersion = "1.0",
                    RequestUID = Guid.NewGuid().ToString()

                };

                //Send Request
                string strResult = TCPSocketConnection.SendSocketMessage(IPAddress.Loopback, port, requestMessage.ToXML().ToString());

                SystmOneResponseMessage systmOneResponse = new SystmOneResponseMessage();

                // When HandleResponse returns false it has already shown SystmOne's error text, so
                // this method returns null without a second message.
                if (HandleResponse(strResult, out systmOneResponse))
                {


                    //Get list of demographics
                    List<SystmOneCodeItem> demoList = systmOneResponse.GetDemographicsItemList();

                    // Message keeps the whole parsed response alongside the extracted demographic
                    // items.
                    SystmOneDemographicResponse ret = new SystmOneDemographicResponse
                    {
                        DemographicsItems = demoList,
                        Message = systmOneResponse

                    };

                    return ret;

                }


                return null;
            }
            catch (TortaraException ex)
            {
                // A TortaraException from deeper calls is passed on with this method added to its
                // call stack; SqlException and anything not matched below are wrapped in a new
                // TortaraException.
                ex.CallStack.Push(CLASS_NAME, MethodName);
                throw ex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, sqlex);
            }
            catch (Exception ex)
            {

                // ToString includes the message and any inner exceptions, so these literal text
                // matches also catch a wrapped connection or format error.
                if (ex.ToString().Contains("No connection"))
                {
                    MessageBox.Show("No connection could be made to SystmOne. Is it running?", "SystmOne Warning");
                    return null;
                }
                else if (ex.ToString().Contains("Input string was not in a correct format"))
                {
                    //If you have no port etc..
                    MessageBox.Show("Unable to sync possibly do to missing port information. Please contact your administrator.", "SystmOne Warning");
                    return null;
                }
                else
                {
                    throw new TortaraException("", CLASS_NAME, MethodName, ex);
                }





            }
        }

        /// <summary>
        /// Fetches current medication for the patient and sets each item's AcceptRxType from the
        /// DrugRoutes code table in ct. Returns null when SystmOne reports an error or cannot be
        /// reached; unlike the demographics call, a bad port setting is rethrown as
        /// TortaraException rather than shown as a warning.
        /// </summary>
        public static List<SystmOneMedicationItem> GetPatientMedicationInformation(Preferences preferenceCol, string workstationName, string server, int userID, PatientInfo patientInfo, MethEnumerators.CodeTableTypes code_table_type, ref CodeTable ct)
        {
            string MethodName = "GetPatientMedicationInformation";
            try
            {

                int port = Convert.ToInt32(ClientSettings.Setting("SystmOnePort"));

                //Get the DeviceID
                string deviceId = CheckDeviceRegistration(preferenceCol, workstationName, IPAddress.Loopback, userID, server);

                XElement functionParameters = new XElement("FunctionParameters");
                XElement identityElement = new XElement("Identity");
                XElement filterElement = new XElement("Filter");
                var medElement = new XElement("Medication");

                XElement dateElement = new XElement("MinEffectiveDate");

                // MinEffectiveDate is today's local date in four-digit-year, month, day form,
                // added to the Filter ahead of the Medication element.
                dateElement.Value = DateTime.Now.ToString("yyyy-MM-dd");

                systmOneIdentifierResult id = GetPatientIdentifier(patientInfo);

                if (id.IDType == systmOneIdentifierType.enuNHS)
                {

                    XElement nhsNumbElement = new XElement("NHSNumber", id.Identifier);

                    identityElement.Add(nhsNumbElement);

                }
                else
                {

                    XElement psIdentifierElement = new XElement("ClientID", id.Identifier);


                    identityElement.Add(psIdentifierElement);

                }




                filterElement.Add(dateElement);
                filterElement.Add(medElement);



                functionParameters.Add(identityElement);
                functionParameters.Add(filterElement);





                SystmOneRequestMessage requestMessage = new SystmOneRequestMessage
                {
                    APIKey = preferenceCol.Where(p => p.PreferenceName == "SystmOneApiKey").Single().PreferenceValue.ToString(),
                    DeviceID = deviceId,
                    DeviceVersion = "v1.0",
                    Function = "GetPatientRecord",
                    FunctionParameters = functionParameters,
                    FunctionVersion = "1.0",
                    RequestUID = Guid.NewGuid().ToString()

                };

                //Send Request
                string strResult = TCPSocketConnection.SendSocketMessage(IPAddress.Loopback, port, requestMessage.ToXML().ToString());

                SystmOneResponseMessage systmOneResponse = new SystmOneResponseMessage();

                if (HandleResponse(strResult, out systmOneResponse))
                {


                    //Get list of medications
                    List<SystmOneMedicationItem> medList = systmOneResponse.GetMedicationItemList();


                    // Each item's MedicationType text is looked up by description in DrugRoutes;
                    // only an ID above zero counts as found.
                    foreach (SystmOneMedicationItem systmOneItem in medList)
                    {

                        int codeTableID = GetSolsalioCodeTableIDFromDesc(systmOneItem.MedicationType, MethEnumerators.CodeTableTypes.DrugRoutes, ref ct);

                        if (codeTableID > 0)
                        {

                            //Get codetableItem
                            CodeTableItem codeItem = GetSolsalioCodeTableItemByID(MethEnumerators.CodeTableTypes.DrugRoutes, codeTableID, ref ct);

                            // Only the exact string "True" sets AcceptRxType; "true", "TRUE" or a
                            // null item all give false.
                            if (codeItem != null && codeItem.ExtraFieldValue.Equals("True"))
                            {
                                systmOneItem.AcceptRxType = true;
                            }
                            else
                            {
                                systmOneItem.AcceptRxType = false;

                            }



                        }
                        else
                        {




                            //Save the unknown medication type as a new linked code table item
                            SaveSystmOneLinkedCodeTableItem(server, MethEnumerators.CodeTableTypes.DrugRoutes, systmOneItem.MedicationType, null, "false", "true");

                            // An unmatched type is saved with extra field "false" and system value
                            // "true", so a later lookup that finds it reads "false", which does
                            // not equal "True"; on this pass the item keeps the AcceptRxType that
                            // GetMedicationItemList gave it. DrugRoutes in ct is reloaded after
                            // each save so later lookups run against the refreshed table.
                            ct.ReloadSpecific((int)MethEnumerators.CodeTableTypes.DrugRoutes);


                        }

                    }

                    // The returned list is the same list whose items were updated in place above.
                    return medList;

                }


                return null;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, MethodName);
                throw ex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, sqlex);
            }
            catch (Exception ex)
            {

                // Only the "No connection" text is turned into a warning here; every other
                // failure, including a non-numeric port, becomes a TortaraException.
                if (ex.ToString().Contains("No connection"))
                {
                    MessageBox.Show("No connection could be made to SystmOne. Is it running?", "SystmOne Warning");
                    return null;
                }
                else
                {
                    throw new TortaraException("", CLASS_NAME, MethodName, ex);
                }





            }
        }

        /// <summary>
        /// Asks SystmOne to open the given patient's record. Returns false when SystmOne replies
        /// with an error; every exception is rethrown as TortaraException.
        /// </summary>
        public static bool SelectPatientInSystmOne(Preferences preferenceCol, string workstationName, string server, int userID, PatientInfo patientInfo)
        {
            string MethodName = "SelectPatientInSystmOne";
            try
            {

                int port = Convert.ToInt32(ClientSettings.Setting("SystmOnePort"));

                //Get the DeviceID
                string deviceId = CheckDeviceRegistration(preferenceCol, workstationName, IPAddress.Loopback, userID, server);

                XElement functionParameters = new XElement("FunctionParameters");
                XElement identityElement = new XElement("Identity");




                systmOneIdentifierResult id = GetPatientIdentifier(patientInfo);

                if (id.IDType == systmOneIdentifierType.enuNHS)
                {

                    XElement nhsNumbElement = new XElement("NHSNumber", id.Identifier);

                    identityElement.Add(nhsNumbElement);

                }
                else
                {

                    XElement psIdentifierElement = new XElement("ClientID", id.Identifier);


                    identityElement.Add(psIdentifierElement);

                }

                functionParameters.Add(identityElement);



                // LaunchFunctionality carries only the Identity element, with no Filter.
                SystmOneRequestMessage requestMessage = new SystmOneRequestMessage
                {
                    APIKey = preferenceCol.Where(p => p.PreferenceName == "SystmOneApiKey").Single().PreferenceValue.ToString(),
                    DeviceID = deviceId,
                    DeviceVersion = "v1.0",
                    Function = "LaunchFunctionality",
                    FunctionParameters = functionParameters,
                    FunctionVersion = "1.0",
                    RequestUID = Guid.NewGuid().ToString()

                };

                //Send Request
                string strResult = TCPSocketConnection.SendSocketMessage(IPAddress.Loopback, port, requestMessage.ToXML().ToString());

                SystmOneResponseMessage systmOneResponse = new SystmOneResponseMessage();

                // The parsed response is discarded; only the success flag is returned.
                return HandleResponse(strResult, out systmOneResponse);




            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, MethodName);
                throw ex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, sqlex);
            }
            catch (Exception ex)
            {


                // Connection failures are not special-cased here, so an unreachable SystmOne
                // surfaces as TortaraException rather than as a warning box.
                throw new TortaraException("", CLASS_NAME, MethodName, ex);





            }
        }



        /// <summary>
        /// Parses the raw reply and treats any non-empty ErrorMessage as failure, showing it in a
        /// warning box and returning false. The out value is assigned before the check, so callers
        /// receive the parsed message on both true and false; a parsing failure is thrown instead,
        /// wrapped in TortaraException unless it already is one.
        /// </summary>
        private static bool HandleResponse(string result, out SystmOneResponseMessage response)
        {
            string MethodName = "HandleResponse";
            try
            {

                response = SystmOneResponseMessage.FromXML(result);

                if (response.ErrorMessage.Length > 0)
                {
                    MessageBox.Show(response.ErrorMessage, "SystmOne Warning:");

                    return false;
                }
                else
                {
                    return true;
                }

                



            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, MethodName);
                throw ex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, sqlex);
            }
            catch (Exception ex)
            {


                throw new TortaraException("", CLASS_NAME, MethodName, ex);





            }

        }

        /// <summary>
        /// Returns the stored device ID, or registers with SystmOne to obtain one when the stored
        /// value is blank.
        /// </summary>
        private static string CheckDeviceRegistration(Preferences preferenceCol, string workstationName, IPAddress callingIP, int userID, string server)
        {


            try
            {
                // Trim(' ') strips only space characters, so a stored value of only spaces
                // triggers registration while one holding a tab is used as an existing ID.
                string deviceID = "";

                //Check if we already have a registered deviceID
                if (ClientSettings.Setting("SystmOneDeviceID").Trim(' ').Length > 0)
                {
                    //Use deviceID
                    deviceID = ClientSettings.Setting("SystmOneDeviceID");

                }
                else
                {
                    //Register Device
                    deviceID = RegisterSolsalioWithSystmOne(preferenceCol, workstationName, userID, server);
                }

                return deviceID;
            }
            catch (Exception)
            {

                throw;
            }
           

        }

        /// <summary>
        /// Returns an empty string for every input.
        /// </summary>
        public static string GetPatientRXInformation(Preferences preferenceCol, string workstationName, int userID, string patientIdentifier)
        {

            try
            {

                return "";
            }
            catch (Exception)
            {

                throw;
            }


        }

        /// <summary>
        /// Looks up a code table item by its code value within the given table type, converting the
        /// enum to its int value and adding this class to the call stack of any error.
        /// </summary>
        public static CodeTableItem GetSolsalioCodeTableItem(string code_value, MethEnumerators.CodeTableTypes code_table_type, ref CodeTable ct)
        {
            string MethodName = "GetSolsalioCodeTableItem";
            try
            {
                return ct.GetCodeItemFromCodeValue(code_value, (int)code_table_type);


            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, MethodName);
                throw ex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, sqlex);
            }
            catch (Exception ex)
            {


                throw new TortaraException("", CLASS_NAME, MethodName, ex);





            }
        }

        public static int SaveSystmOneLinkedCodeTableItem(string server, MethEnumerators.CodeTableTypes ctType, string description, string code_value, string extra_field_value, string system_value)
        {
            //By default this is set up to save a codetable item linked to systmone
            //ie that won't be parsed by the common code table.
            //its actually saved the same way as the common code table so the decription must be less than 50 characters..
            string MethodName = "SaveSystmOneLinkedCodeTableItem";
            try
            {

                Guid guid = Guid.NewGuid();




                // Descriptions longer than 49 characters are cut to their first 49, so a
                // 60-character description is stored as 49 characters; a null description throws
                // and is wrapped in TortaraException. Each save gets a fresh Guid, and the call
                // blocks until the remote save finishes.
                NetSqlParameter outParam = Task.Run( () => RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_code_table_save_p", new object[] {
                    (int)ctType,
                    null,
                    description.Length > 49 ? description.Substring(0, 49) : description,
                    extra_field_value,
                    code_value,
                     system_value,
                    null,
                    3,
                    guid   })).Result.Where(p => p.ParameterName == "@id").SingleOrDefault();




                // SingleOrDefault gives null when no @id parameter comes back, which leads to the
                // exception below; more than one @id throws from SingleOrDefault itself.
                if (outParam != null)
                {
                    return Convert.ToInt32(outParam.Value);
                }
                else
                {
                    // This plain Exception is caught by the last handler below and rethrown as
                    // TortaraException.
                    throw new Exception("Unable to save new systmOne Linked code table item: " + ctType.ToString());
                }




            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, MethodName);
                throw ex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, sqlex);
            }
            catch (Exception ex)
            {


                throw new TortaraException("", CLASS_NAME, MethodName, ex);





            }


        }

        /// <summary>
        /// InsuranceID is taken as the NHS number whenever it is not blank; otherwise DisplayID is
        /// used with the enuPsudo type. A null patientInfo is rethrown as TortaraException.
        /// </summary>
        public static systmOneIdentifierResult GetPatientIdentifier(PatientInfo patientInfo)
        {
            string MethodName = "GetPatientIdentifier";
            try
            {
                
                //if has NHSUmber.. sort that.
                if (!string.IsNullOrWhiteSpace(patientInfo.InsuranceID))
                {

                    systmOneIdentifierResult nhsResult = new systmOneIdentifierResult
                    {
                        Identifier = patientInfo.InsuranceID,
                        IDType = systmOneIdentifierType.enuNHS

                    };

                    return nhsResult;


                }
                else
                {

                    //Client Identifier
                    systmOneIdentifierResult localResult = new systmOneIdentifierResult
                    {
                        Identifier = patientInfo.DisplayID,
                        IDType = systmOneIdentifierType.enuPsudo

                    };

                    // DisplayID is returned as it stands, even when it is empty.
                    return localResult;
                }



            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, MethodName);
                throw ex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, sqlex);
            }
            catch (Exception ex)
            {


                throw new TortaraException("", CLASS_NAME, MethodName, ex);





            }
        }

        /// <summary>
        /// Returns the ID of the code table entry whose description matches, within the given type;
        /// the medication loop treats any value of zero or less as no match.
        /// </summary>
        public static int GetSolsalioCodeTableIDFromDesc(string codeTableDescription, MethEnumerators.CodeTableTypes code_table_type, ref CodeTable ct)
        {
            string MethodName = "GetSolsalioCodeTableItemFromDesc";
            try
            {
                return ct.GetCodeIDFromDesc(codeTableDescription, (int)code_table_type);


            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, MethodName);
                throw ex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, sqlex);
            }
            catch (Exception ex)
            {


                throw new TortaraException("", CLASS_NAME, MethodName, ex);





            }
        }

        /// <summary>
        /// Fetches a code table item by type and ID; the medication loop checks the result for null
        /// before reading it.
        /// </summary>
        public static CodeTableItem GetSolsalioCodeTableItemByID(MethEnumerators.CodeTableTypes code_table_type, int code_id, ref CodeTable ct)
        {
            string MethodName = "GetSolsalioCodeTableItemByID";
            try
            {
                return ct.GetCodeTableItem((int)code_table_type, code_id);


            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, MethodName);
                throw ex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, sqlex);
            }
            catch (Exception ex)
            {


                throw new TortaraException("", CLASS_NAME, MethodName, ex);





            }
        }
    }
}
