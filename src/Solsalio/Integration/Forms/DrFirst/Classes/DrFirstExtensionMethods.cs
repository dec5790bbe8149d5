/*
 * Sends one patient's details to an e-prescribing service as an XML upload and reports the outcome
 * as an integer code. SubmitPatient blocks on service wrappers to fetch the address and the
 * contact details, and checks the address against length limits. It then builds the request from
 * the management object's generic and patient-specific XML builders, posts it, and reads the
 * Status element of the reply.
 */
using Solsalio.Integration.Forms.DrFirst.Classes;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Address;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Xml;

namespace Solsalio.Integration.Forms.DrFirst.Classes
{
    public static class DrFirstExtensionMethods
    {
        private const string CLASS_NAME = "DrFirstExtensionMethods";

        /// <summary>
        /// Returns 0 when the reply status is "ok". Returns 1 when the status differs, no reply
        /// arrives or a WebException is caught. Returns 2 when validation fails, after showing a
        /// message box.
        /// </summary>
        public static int SubmitPatient(this DrFirstMgmt mgmt, PatientInfo patientInfo)
        {
            Address address = null;
            int num3;
            string methodName = "SubmitPatient";
            try
            {
                // Task.Run(...).Result blocks the calling thread. A failure inside arrives as
                // AggregateException, so the TortaraException catch skips it and the general catch
                // wraps it.
                address = Task.Run(() =>
            {
                return AddressServiceWrapper.GetClientOrUserAddress(49, patientInfo.PatientID, 2);
            }).Result;

                var dataset = Task.Run(() =>
            {
                return RemoteDataAccessServiceWrapper.GetData("patient_profile_more_retrieve_p", false,new object[]{patientInfo.PatientID });
            }).Result;
                // With no profile row, the cell phone and the email fall back to empty strings
                // rather than failing.
                string cellphone = dataset.Tables[0].Rows.Count > 0 ? dataset.Tables[0].Rows[0]["primary_cell_phone_number"].ToString() : "";
                string email = dataset.Tables[0].Rows.Count > 0 ? dataset.Tables[0].Rows[0]["primary_email_address"].ToString() : "";
                
                if (address.Zip == null || address.Zip == "" || address.Street_address1 == null || address.Street_address1 == "")
                {
                    MessageBox.Show("The patient record for " + patientInfo.DisplayID + " could not be synchronized with Dr First. Zip Code and Address 1 must be supplied in the Patient Address. Please supply these fields. ",
                        "Patient Info Not Synced");
                    return 2;
                }

                // The checks run in order, so Zip and Street_address1 are non-empty here. For
                // example, a 36-character street stops the upload with code 2.
                if (address.Street_address1.Length>35)
                {
                    MessageBox.Show("The patient record for " + patientInfo.DisplayID + " could not be synchronized with Dr First.  Address 1 exceeds the E-Prescription length limit of 35 characters. ",
                        "Patient Info Not Synced");
                    return 2;
                }

                // A ZIP+4 value such as "12345-6789" has 10 characters and is rejected.
                if (address.Zip.Length > 5)
                {
                    MessageBox.Show("The patient record for " + patientInfo.DisplayID + " could not be synchronized with Dr First. Zip Code exceeds the E-Prescription length limit of 5 characters. ",
                        "Patient Info Not Synced");
                    return 2;
                }

                string uploadUrl = mgmt._protocol + "://" + mgmt._uploadUrlRoot;
                XmlDocument xml_request = new XmlDocument();


                // The patient node is appended under the generic request node, so both must be
                // built on the same XmlDocument.
                XmlNode genericRequestXML = mgmt.CreateGenericRequestXML(xml_request);

                XmlNode newChild = mgmt.CreateSpecificPatientRequestXML(xml_request, patientInfo, address, cellphone, email);

                genericRequestXML.AppendChild(newChild);

                StringBuilder output = new StringBuilder();
                StringWriter sw = new StringWriter(output);
                XmlTextWriter xtw = null;

                xtw = new XmlTextWriter(sw);
                xtw.Formatting = Formatting.Indented;
                xml_request.WriteTo(xtw);
                output.ToString();

                // A null reply counts as failure code 1.
                XmlDocument response = mgmt.SendHttpRequest(uploadUrl, xml_request, 0, false, "send_patient");
                if (response != null)
                {
                    response.WriteTo(xtw);
                    output.ToString();

                    //	Check to ensure the response status is ok
                    XmlNodeList responseNodeList = response.GetElementsByTagName("Response");
                    XmlNodeList responseStatus = response.GetElementsByTagName("Status");
                    // The comparison is case-sensitive, so "OK" yields 1. A reply without a Status
                    // element throws here and is rethrown wrapped in TortaraException.
                    string responseMessage = responseStatus[0].FirstChild.Value;
                    num3 = responseMessage == "ok" ? 0 : 1;
                    return num3;
                }
                num3 = 1;
                return num3;
            }
            catch (TortaraException e)
            {
                // Adds this class and method to the exception's call stack, then rethrows it
                // without wrapping.
                e.CallStack.Push(CLASS_NAME, methodName);
                throw e;
            }
            catch (WebException)
            {
                // Network failures are reported as a failed sync rather than thrown.
                return 1;
            }
            catch (Exception e)
            {
                // Any other error is wrapped so callers only need to handle TortaraException.
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }

    }
}
