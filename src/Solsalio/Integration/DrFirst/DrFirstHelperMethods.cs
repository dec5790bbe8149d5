/*
 * Pulls a patient's prescriptions from DrFirst and saves them as Solsalio prescriptions.
 * SyncScriptsWithDrFirst passes the fetched list to BuildSolsalioRxListFromDrFirstRxResponse. That
 * method loads the stored drug mappings once and deletes the Solsalio copy of each prescription
 * DrFirst marks deleted. It turns the rest into PrescriptionInfo objects, using stored-procedure
 * lookups for the existing script ID, its change counter and the prescriber. A drug with no stored
 * mapping opens a mapping dialog, and the chosen mapping is saved and added to the in-memory list.
 * Every remote call is blocked on with Result or Wait, and SyncScriptsWithDrFirst collects a line
 * of text for each save that returns -2.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Solsalio.Integration.DrFirst.Classes;
using Tortara.Framework.Common;
using Tortara.Framework.Cryptography;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Prescriptions;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions;
using Tortara.Framework.WPF;
using System.Collections;
using System.Data.SqlClient;

namespace Solsalio.Integration.DrFirst
{
    public static class DrFirstHelperMethods
    {
        /// <summary>
        /// Tag that the lookup and sync methods push onto TortaraException call stacks and pass
        /// when they wrap other exceptions.
        /// </summary>
        public static string CLASS_NAME = "DrFirstExtentionMethods";

        /// <summary>
        /// Deletions happen here as a side effect, so a prescription marked deleted never appears
        /// in the returned list. A prescription whose drug stays unmapped is skipped as well, and
        /// parent owns any mapping dialog that opens.
        /// </summary>
        public static List<PrescriptionInfo> BuildSolsalioRxListFromDrFirstRxResponse(List<DrFirstPrescription> response, SdiForm parent)
		{
			try
            {
                List<PrescriptionInfo> retList = new List<PrescriptionInfo>();

                List<DrFirstMedicationMapping> drugMapping;
                // The mapping table is read once per call and shared by every prescription in the
                // loop.
                using (DataSet medDS = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("dr_first_drug_mappings_retrieve_p", false)).Result)
                {
                    // ToList forces the lazy iterator to read every row inside the using block,
                    // before the DataSet is disposed.
                    drugMapping = BuildMedMappingListFromDataSet(medDS).ToList();
                }

                foreach (var item in response)
                {
                    // Only the exact lowercase "y" counts as deleted; any other value, including
                    // "Y" or null, goes to the mapping branch.
                    if (item.Deleted == "y")
                    {
                        int scriptID = LookupSolsalioRXIDFromDrFirstScriptID(item.RcopiaID);
                        // A lookup result of 0 means Solsalio holds no copy of this prescription,
                        // so there is nothing to delete.
                        if (scriptID > 0)
                        {
                            // The delete call is waited on, so its failures surface here and it
                            // finishes before the loop continues.
                            Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("rx_delete_prescription_p", scriptID, 3)).Wait();
                        }
                    }
                    else
                    {
                        // May open a modal dialog on parent when the DrFirst drug has no stored
                        // mapping. A null result, from a cancelled dialog or no choice, skips this
                        // prescription.
                        var drugDoseTypes = LookupSolsalioDrugDoseMappingFromRcopiaDrugType(drugMapping, parent, item.Sig.Drug.DrugDescription, item.Sig.Drug.RcopiaID);

                        if (drugDoseTypes != null)
                        {
                            // Key is the Solsalio user ID, 0 when the provider is not linked;
                            // Value is the doctor's name.
                            var doc = LookupDoctorFromRcopiaID(item.Provider.ExternalID);
                            // 0 marks a prescription Solsalio does not hold yet. The value becomes
                            // iId and also decides whether a change counter is fetched.
                            int scriptID = LookupSolsalioRXIDFromDrFirstScriptID(item.RcopiaID);
                            // The end date falls back to the created date when DrFirst sends no
                            // stop date. Either way only the text before the first space is kept,
                            // so both strings are expected to contain a space, as in a date
                            // followed by a time.
                            string endDt = String.IsNullOrWhiteSpace(item.StopDate)
                                           ? item.CreatedDate.Substring(0, item.CreatedDate.IndexOf(' '))
                                         : item.StopDate.Substring(0, item.StopDate.IndexOf(' '));

                            // The same end date fills sEndDate and sExpDate, and iDrugTypeID and
                            // iRxDrugTypeId both take the mapped drug type; the mapping's dose
                            // type is not used. Patient.ExternalID must parse as an int.
                            // sInstructions joins four Sig fields with single spaces, so "Take",
                            // "1", "tablet" and "daily" give "Take 1 tablet daily".
                            PrescriptionInfo newScript = new PrescriptionInfo
                            {
                                sRxName = "DrFirst-" + item.Sig.Drug.BrandName,
                                bNotifyOfExpiration = false,
                                iChangeCounter = scriptID != 0 ? getChangeCounterForScript(scriptID) : 0,
                                iDrugTypeID = drugDoseTypes.SolsalioDrugTypeID,
                                iDoctorId = doc.Key,
                                sDoctor = doc.Value,
                                iModBy = 3,
                                iId = scriptID,
                                iPatientID = Convert.ToInt32(item.Patient.ExternalID),
                                iRxDrugTypeId = drugDoseTypes.SolsalioDrugTypeID,
                                sComment = item.Sig.Comments,
                                sEndDate = endDt,
                                sExpDate = endDt,
                                sStartDate = item.CreatedDate.Substring(0, item.CreatedDate.IndexOf(' ')),
                                sInstructions = String.Format("{0} {1} {2} {3}", item.Sig.Action, item.Sig.Dose, item.Sig.DoseUnit, item.Sig.DoseTiming),
                                sNumberOfRefills = item.Sig.Refills.ToString(),
                                sStrength = item.Sig.Drug.Strength.ToString(),
                                sRxNumber = item.RcopiaID,
                                sTotalPills = item.Sig.Quantity.ToString(),
                                ERXPartnerID = item.RcopiaID,
                                bCurrent = true,
                                sFilledAt = "",
                                sFilledAtPhoneNumber = "",
                                sRxPrescriberNo = ""
                            };

                            retList.Add(newScript);
                        }
                    }

                }
                return retList;
            }
			catch (System.Exception)
			{
			    // The exception is rethrown unchanged; this method adds no call-stack entry and
			    // wraps nothing.
			    throw;
			}
        }

        private static int getChangeCounterForScript(int scriptID)
        {
            string method = "getChangeCounterForScript";

            try
            {
                var parms = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("rx_get_solsalio_script_change_counter_value_p", scriptID, null)).Result;

                return Convert.ToInt32(parms["@changeCounter"].Value);
            }
            catch (TortaraException ex)
            {
                // A framework exception gets this method pushed onto its call stack and goes on
                // up, while SQL and other exceptions are wrapped in a new TortaraException naming
                // this class and method. The lookup methods below repeat the same three-way
                // pattern.
                ex.CallStack.Push(CLASS_NAME, method);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
        }

        private static int LookupSolsalioRXIDFromDrFirstScriptID(string rcopiaID)
        {
            string method = "LookupSolsalioRXIDFromDrFirstScriptID";

            try
            {
                var parms = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("rx_get_solsalio_script_id_from_rcopia_id_p", rcopiaID, null)).Result;

                return parms["@solsalioID"].Value == DBNull.Value ? 0 : Convert.ToInt32(parms["@solsalioID"].Value);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, method);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
        }

        /// <summary>
        /// Lazy iterator over the first table's rows only; nothing is read until it is enumerated.
        /// Each row must have the id, description, solsalio_dose_type_id, solsalio_drug_type_id and
        /// rcopia_drug_id columns.
        /// </summary>
        private static IEnumerable<DrFirstMedicationMapping> BuildMedMappingListFromDataSet(DataSet dsMappings)
        {  
            foreach (DataRow drugTypeMap in dsMappings.Tables[0].Rows)
            {
                yield return new DrFirstMedicationMapping
                {
                    ID = Convert.ToInt32(drugTypeMap["id"]),
                    DrFirstDescription = drugTypeMap["description"].ToString(),
                    SolsalioDoseTypeID = Convert.ToInt32(drugTypeMap["solsalio_dose_type_id"]),
                    SolsalioDrugTypeID = Convert.ToInt32(drugTypeMap["solsalio_drug_type_id"]),
                    RcopiaDrugID = Convert.ToInt32(drugTypeMap["rcopia_drug_id"])
                };
            }
        }

        /// <summary>
        /// Returns the Solsalio user ID and the doctor's name for a DrFirst provider ID. A DBNull
        /// user ID gives 0, and a DBNull name gives an empty string because DBNull.ToString returns
        /// String.Empty.
        /// </summary>
        private static KeyValuePair<int, string> LookupDoctorFromRcopiaID(string externalID)
        {
            string method = "LookupDoctorFromRcopiaID";

            try
            {
                // The inner catch rethrows every exception to the outer handlers below, which
                // classify and wrap it.
                try
                {
                    var parms = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("dr_first_lookup_solsalio_dr_from_rcopia_id_p",
                                                                             externalID, null, null)).Result;

                    return new KeyValuePair<int, string>(parms["@solsalio_user_id"].Value == DBNull.Value ? 0 : Convert.ToInt32(parms["@solsalio_user_id"].Value), parms["@dr_name"].Value.ToString());
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, method);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
        }

        /// <summary>
        /// Returns the stored mapping for an Rcopia drug ID, or asks the user for one and saves it;
        /// it returns null when the user supplies none.
        /// </summary>
        private static DrFirstMedicationMapping LookupSolsalioDrugDoseMappingFromRcopiaDrugType(List<DrFirstMedicationMapping> medMappings, SdiForm parent, string drugDesc, long rcopiaDrugID)
        {
            string method = "LookupDrugTypeFromRcopiaDrugType";

            try
            {
                // SingleOrDefault throws when two stored mappings share the drug ID, and that
                // InvalidOperationException is wrapped below.
                var foundMapping = medMappings.Where((m) => m.RcopiaDrugID == rcopiaDrugID).SingleOrDefault();

                if (foundMapping != null)
                    return foundMapping;

                // The dialog gets a one-item list holding just this drug, with its ID narrowed to
                // int. It opens in map-only mode, so the user picks only the Solsalio drug type.
                List<DrFirstMedicationMapping> drugMaps = new List<DrFirstMedicationMapping>();
                drugMaps.Add(new DrFirstMedicationMapping() { RcopiaDrugID = (int)rcopiaDrugID,DrFirstDescription = drugDesc });

                // By the constructor's parameter order, 370 is the height and 600 the width.
                SolsalioToDrFirstDrugSelection drugDoseTypeSelectionScreen = new SolsalioToDrFirstDrugSelection(370, 600, parent, drugMaps, SolsalioToDrFirstDrugDoseMappingSelectionMode.enuMapOnly);
                WPFPopupHost drugDoseTypeSelection = new WPFPopupHost("DrFirst Drug Mapping", drugDoseTypeSelectionScreen, parent);
                drugDoseTypeSelection.UseBottomClosePanel = false;
                // Any result other than Cancel counts as acceptance, but a null ReturnObject still
                // yields null.
                if (drugDoseTypeSelection.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
                {
                    var returnMapping = drugDoseTypeSelection.ReturnObject != null ? (DrFirstMedicationMapping)drugDoseTypeSelection.ReturnObject : null;
                    if (returnMapping != null)
                    {
                        // The first argument is passed as null and the new row's ID comes back in
                        // @id. The dose type saved is whatever the dialog set.
                        var parms = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("dr_first_drug_mappings_save_p",
                                                                             null, returnMapping.DrFirstDescription, returnMapping.RcopiaDrugID, returnMapping.SolsalioDrugTypeID, returnMapping.SolsalioDoseTypeID)).Result;
                        returnMapping.ID = Convert.ToInt32(parms["@id"].Value);
                        // Adding the mapping to the caller's list lets later prescriptions for the
                        // same drug in this run find it at the SingleOrDefault lookup instead of
                        // reopening the dialog.
                        medMappings.Add(returnMapping);
                        return returnMapping;
                    }

                    return null;
                }
                else
                {
                    return null;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, method);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
        }

        /// <summary>
        /// Runs the whole sync for one patient. It returns an empty string when no save returned
        /// -2, otherwise one line for each such prescription.
        /// </summary>
        public static string SyncScriptsWithDrFirst(SdiForm parent, DrFirstMgmt mgmtInstance, int patient_id)
        {
            string method = "SyncScriptsWithDrFirst";

            try
            {
                var rxs = BuildSolsalioRxListFromDrFirstRxResponse(mgmtInstance.GetAllPrescriptionsFromDrFirstForPatient(patient_id), parent);
                string errorText = "";
                foreach (var item in rxs)
                {
                    // Each save is awaited synchronously in turn; deletions already happened
                    // during the build call above.
                    int returnVal = Task.Run(() => PrescriptionInfoServiceWrapper.SavePrescriptionInfo(item)).Result;

                    if (returnVal == -2)
                    {
                        // Code type 32 is the drug-type table that the mapping dialog also lists.
                        // Each line reads "Drug Type: <description> - Start:<start> - End:<end>"
                        // followed by a newline.
                        errorText += "Drug Type: " + parent.appObject.CodeTables.GetCodeDescFromID(item.iRxDrugTypeId, 32) + " - Start:" + item.sStartDate + " - End:" + item.sEndDate + Environment.NewLine;
                    }
                }
                return errorText;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, method);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
        }
    }
}
