/*
 * Turns a patient's DrFirst prescriptions into Solsalio prescription records and saves them.
 * SyncScriptsWithDrFirst fetches the prescriptions, passes them to
 * BuildSolsalioRxListFromDrFirstRxResponse, then saves each result and collects a text line for
 * each save that returns -2. The builder loads all drug mappings into one list, deletes Solsalio
 * scripts whose DrFirst copy is flagged deleted, and matches every other prescription to a
 * mapping. When no mapping exists it asks the user through a popup and appends the new mapping to
 * that same list. Each remote call blocks through Task.Run(...).Result or Wait, so every step runs
 * in order on the calling thread.
 */
using Solsalio.Integration.DrFirst.Classes;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions;
using Tortara.Framework.WPF;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Forms;

namespace Solsalio.Integration.DrFirst.Forms
{
    public static class DrFirstHelperMethods
    {
        /// <summary>
        /// Returns one PrescriptionInfo per DrFirst prescription that is not deleted and has a drug
        /// mapping, skipping the rest. An empty response returns an empty list after the mappings
        /// are still loaded. parent is used only to own the mapping popup.
        /// </summary>
        public static List<PrescriptionInfo> BuildSolsalioRxListFromDrFirstRxResponse(List<DrFirstPrescription> response, SdiForm parent)
        {
            List<PrescriptionInfo> retPrescriptions = new List<PrescriptionInfo>();

            try
            {
                List<DrFirstMedicationMapping> medMappings;

                // ToList runs the lazy row iterator while the DataSet is still inside this using
                // block, so every row is read before the DataSet is disposed.
                using (DataSet mappings_ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("dr_first_drug_mappings_retrieve_p", false)).Result) {
                    medMappings = BuildMedMappingListFromDataSet(mappings_ds).ToList();
                }

                //Loop the Rx's from DrFirst and build each into a Solsalio Rx.
                foreach (DrFirstPrescription rcopiaInfo in response)
                {
                    // The comparison is exact and case-sensitive, so only the lowercase "y" counts
                    // as deleted.
                    if (rcopiaInfo.Deleted == "y")
                    {
                        // A lookup result of 0 means no Solsalio script is linked to this DrFirst
                        // ID, so there is nothing to delete.
                        int solsalioScriptID = LookupSolsalioRXIDFromDrFirstScriptID(rcopiaInfo.RcopiaID);

                        if (solsalioScriptID > 0)
                        {
                            // This delete is waited on, so its failures surface here and it
                            // finishes before the loop moves on.
                            Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("rx_delete_prescription_p", new object[] { solsalioScriptID, 3 })).Wait();
                        }

                        //Note: there is no point in doing anything else here since this Rx is deleted.
                        continue;
                    }

                    // medMappings is shared across the loop. A mapping created here for one
                    // prescription is appended to the list, so later prescriptions for the same
                    // drug find it without prompting again.
                    DrFirstMedicationMapping solsalioMedMappingForDrFirstRx = LookupSolsalioDrugDoseMappingFromRcopiaDrugType(medMappings, parent, rcopiaInfo.Sig.Drug.DrugDescription, rcopiaInfo.Sig.Drug.RcopiaID);

                    if (solsalioMedMappingForDrFirstRx == null)
                    {
                        //This drug isn't configured in Solsalio so continue to the next Rx in the rxList.
                        //Note: This could happen if the user has not chosen to mark this DrFirst medication as available in Solsalio.
                        continue;
                    }

                    // Key is the Solsalio user ID, or 0 when no doctor matches. Value is the
                    // returned name text.
                    KeyValuePair<int, string> doctorInfo = LookupDoctorFromRcopiaID(rcopiaInfo.Provider.ExternalID);

                    //Lookup the Solsalio script ID, if it exists, to see if we should create a new Rx or update an existing one.
                    int solsalioScriptIDToInsertOrUpdate = LookupSolsalioRXIDFromDrFirstScriptID(rcopiaInfo.RcopiaID);

                    // Keeps the text before the first space of StopDate, or of CreatedDate when
                    // StopDate is blank. It feeds both sEndDate and sExpDate. If the chosen string
                    // has no space, IndexOf returns -1 and Substring throws.
                    string startDate = (string.IsNullOrWhiteSpace(rcopiaInfo.StopDate) ? rcopiaInfo.CreatedDate.Substring(0, rcopiaInfo.CreatedDate.IndexOf(' ')) : rcopiaInfo.StopDate.Substring(0, rcopiaInfo.StopDate.IndexOf(' ')));

                    //Map the prescription info to a Solsalio Rx entity.
                    var newMSRx = new PrescriptionInfo()
                    {
                        sRxName = "DrFirst-" + rcopiaInfo.Sig.Drug.BrandName,
                        bNotifyOfExpiration = false,
                        iChangeCounter = (solsalioScriptIDToInsertOrUpdate != 0 ? getChangeCounterForScript(solsalioScriptIDToInsertOrUpdate) : 0),
                        iDrugTypeID = solsalioMedMappingForDrFirstRx.SolsalioDrugTypeID,
                        iDoctorId = doctorInfo.Key,
                        sDoctor = doctorInfo.Value,
                        iModBy = 3,
                        iId = solsalioScriptIDToInsertOrUpdate,
                        iPatientID = (int)Convert.ToInt64(rcopiaInfo.Patient.ExternalID),
                        iRxDrugTypeId = solsalioMedMappingForDrFirstRx.SolsalioDrugTypeID,
                        sComment = rcopiaInfo.Sig.Comments,
                        sEndDate = startDate,
                        sExpDate = startDate,
                        sStartDate = rcopiaInfo.CreatedDate.Substring(0,rcopiaInfo.CreatedDate.IndexOf(' ')),
                        sInstructions = rcopiaInfo.Sig.Action + " " + rcopiaInfo.Sig.Dose + " " + rcopiaInfo.Sig.DoseUnit + " " + rcopiaInfo.Sig.DoseTiming,
                        sNumberOfRefills = rcopiaInfo.Sig.Refills.ToString(),
                        sStrength = rcopiaInfo.Sig.Drug.Strength.ToString(),
                        sRxNumber = rcopiaInfo.RcopiaID,
                        sTotalPills = rcopiaInfo.Sig.Quantity.ToString(),
                        ERXPartnerID = rcopiaInfo.RcopiaID,
                        bCurrent = true,
                        sFilledAt = "",
                        sFilledAtPhoneNumber = "",
                        sRxPrescriberNo = ""
                    };

                    retPrescriptions.Add(newMSRx);
                }
                return retPrescriptions;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private static int getChangeCounterForScript(int scriptID)
        {
            string FUNC_NAME = "getChangeCounterForScript";
            
            try
            {
                return Convert.ToInt32(Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("rx_get_solsalio_script_change_counter_value_p", new object[] { scriptID,null })).Result["@changeCounter"].Value);
            }
            catch (TortaraException nex)
            {
                // Every helper uses the same pattern: an existing TortaraException gets this class
                // and method pushed onto its CallStack and is rethrown, and any other exception is
                // wrapped in a new TortaraException.
                nex.CallStack.Push(CLASS_NAME, FUNC_NAME);
                throw nex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, FUNC_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, FUNC_NAME, ex);
            }
        }

        private static int LookupSolsalioRXIDFromDrFirstScriptID(String rcopiaID)
        {
            string FUNC_NAME = "LookupSolsalioRXIDFromDrFirstScriptID";

            try
            {
                NetSqlParameterCollection outputParams = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("rx_get_solsalio_script_id_from_rcopia_id_p", new object[] { rcopiaID, null })).Result;

                if (outputParams["@solsalioID"].Value != DBNull.Value)
                {
                    return Convert.ToInt32(outputParams["@solsalioID"].Value);
                }
                return 0; //0 indicates we should create a new Rx.
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, FUNC_NAME);
                throw nex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, FUNC_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, FUNC_NAME, ex);
            }
        }

        /// <summary>
        /// Lazily yields one mapping per row of the first table. A missing column or a DBNull in a
        /// numeric column throws only when that row is enumerated.
        /// </summary>
        private static IEnumerable<DrFirstMedicationMapping> BuildMedMappingListFromDataSet(DataSet dsMappings)
        {
            foreach (DataRow mapping in dsMappings.Tables[0].Rows)
            {
                yield return new DrFirstMedicationMapping() {
                    ID = Convert.ToInt32(mapping["id"]),
                    DrFirstDescription = mapping["description"].ToString(),
                    SolsalioDoseTypeID = Convert.ToInt32(mapping["solsalio_dose_type_id"]),
                    SolsalioDrugTypeID = Convert.ToInt32(mapping["solsalio_drug_type_id"]),
                    RcopiaDrugID = Convert.ToInt32(mapping["rcopia_drug_id"])
                };
            }
        }

        private static KeyValuePair<int, string> LookupDoctorFromRcopiaID(string externalID)
        {
            string FUNC_NAME = "LookupDoctorFromRcopiaID";

            try
            {
                try
                {
                    //Lookup the Doctor in Solsalio by their RcopiaID
                    NetSqlParameterCollection outputParams = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("dr_first_lookup_solsalio_dr_from_rcopia_id_p", new object[] { externalID,null, null })).Result;

                    // A DBNull user ID becomes 0. A DBNull name becomes an empty string through
                    // DBNull.ToString.
                    return new KeyValuePair<int, string>(outputParams["@solsalio_user_id"].Value == DBNull.Value ? 0 : Convert.ToInt32(outputParams["@solsalio_user_id"].Value), ((outputParams["@dr_name"].Value).ToString()));
                }
                catch (Exception ex)
                {
                    throw ex;

                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, FUNC_NAME);
                throw nex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, FUNC_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, FUNC_NAME, ex);
            }
        }

        /// <summary>
        /// Finds the mapping for an Rcopia drug ID in the cached list. On a miss it asks the user
        /// to choose a Solsalio drug type, then saves the choice and caches it. It returns null
        /// when the user cancels or returns nothing.
        /// </summary>
        private static DrFirstMedicationMapping LookupSolsalioDrugDoseMappingFromRcopiaDrugType(List<DrFirstMedicationMapping> medMappings, SdiForm parent, string drugDesc, long rcopiaDrugID)
        {
            string FUNC_NAME = "LookupDrugTypeFromRcopiaDrugType";

            try
            {

                // SingleOrDefault returns null when no entry matches and throws when two cached
                // mappings share the same Rcopia drug ID.
                DrFirstMedicationMapping mapping = medMappings.Where(m => m.RcopiaDrugID == rcopiaDrugID).SingleOrDefault();

                if (mapping != null)
                {
                    return mapping;
                }

                //If we got here then there is no existing mapping between this RcopiaDrugID and Solsalio Dose and Type ID's and so we need to create one.

                //Let the user pick which DrFirst type this record relates to in Solsalio.
                List<DrFirstMedicationMapping> medsToMap = new List<DrFirstMedicationMapping>();

                // The popup gets a one-item list. In AddMedFromDrFirst mode it preselects that
                // item and locks the list, so the user only picks a drug type.
                medsToMap.Add(new DrFirstMedicationMapping() { 
                    RcopiaDrugID = (int)rcopiaDrugID,
                    DrFirstDescription = drugDesc
                });
                WPFPopupHost selectMedForm = new WPFPopupHost("DrFirst Drug Mapping", new SolsalioToDrFirstDrugSelection(370, 600, parent, medsToMap, SolsalioToDrFirstDrugDoseMappingSelectionMode.AddMedFromDrFirst), parent);

                selectMedForm.UseBottomClosePanel = false;

                // Any result other than Cancel goes on to check ReturnObject. A null ReturnObject
                // falls through to the null return below.
                if (selectMedForm.ShowDialog() != DialogResult.Cancel)
                {
                    DrFirstMedicationMapping returnMapping = selectMedForm.ReturnObject != null ? (DrFirstMedicationMapping)selectMedForm.ReturnObject : null;

                    if (returnMapping != null)
                    {
                        //We got a result back from the selection control. Save this mapping.
                        NetSqlParameterCollection outputParams = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("dr_first_drug_mappings_save_p", new object[] { null, returnMapping.DrFirstDescription, returnMapping.RcopiaDrugID, returnMapping.SolsalioDrugTypeID, returnMapping.SolsalioDoseTypeID })).Result;
                        
                        // The popup returns the mapping with ID 0. The saved row's @id replaces
                        // that value before the mapping is cached.
                        returnMapping.ID = Convert.ToInt32(outputParams["@id"].Value);
                
                        //Add this to our current list.
                        medMappings.Add(returnMapping);

                        //Return the mapping to the core function to use for this Rx.
                        return returnMapping;
                    }
                }

                // A null result makes the builder skip this prescription.
                return null;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, FUNC_NAME);
                throw nex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, FUNC_NAME, sqlex);
            }
            catch(Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, FUNC_NAME, ex);
            }
        }

        /// <summary>
        /// Returns the collected lines, or an empty string when no save returned -2. Each save is
        /// awaited before the next one starts, so they run strictly in list order.
        /// </summary>
        public static string SyncScriptsWithDrFirst(SdiForm parent, DrFirstMgmt mgmtInstance, int patient_id)
        {
            string FUNC_NAME = "SyncScriptsWithDrFirst";

            try
            {
                List<PrescriptionInfo> rxs = BuildSolsalioRxListFromDrFirstRxResponse(mgmtInstance.GetAllPrescriptionsFromDrFirstForPatient(patient_id),parent);

                string eventLogMsg = "";

                foreach (PrescriptionInfo item in rxs)
                {
                    int saveResult = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Prescriptions.PrescriptionInfoServiceWrapper.SavePrescriptionInfo(item, null)).Result;

                    //Is there an issue?
                    if (saveResult == -2)
                    {
                        // Code type 32 is the same code type the selection popup loads its
                        // drug-type list from, so this turns iRxDrugTypeId into its description.
                        eventLogMsg += "Drug Type: " + parent.appObject.CodeTables.GetCodeDescFromID(item.iRxDrugTypeId, 32) + " - Start:" + item.sStartDate + " - End:" + item.sEndDate + Environment.NewLine;
                    }
                }

                return eventLogMsg;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, FUNC_NAME);
                throw nex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, FUNC_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, FUNC_NAME, ex);
            }
        }
        /// <summary>
        /// The class label pushed onto exception call stacks and passed to wrapped
        /// TortaraExceptions by every method here.
        /// </summary>
        public static String CLASS_NAME = "DrFirstExtentionMethods";
    }
    
}
