/*
 * Pulls a patient's prescriptions from the SystmOne integration layer and reconciles them with the
 * patient's local PharmacyPrescription records. The constructor caches the patient's unexpired
 * local prescriptions in _AllRxForPatient. SystmOneSync then runs DoSyncWork, which checks the
 * remote record state, fetches medication items and passes them to MapSystmOneMedsToSolsalio. That
 * method filters the items, resolves drug mappings (possibly opening a mapping dialog), cancels
 * local prescriptions with no matching item, builds new or extended prescriptions through
 * CheckAndBuildCurrentRX, checks date overlaps, saves through SaveScript and SaveData, and returns
 * an RXSyncResult. Notices go to message boxes or to NotificationFlags, depending on
 * UseFlagSystemForNotifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Solsalio.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Prescriptions.UK;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Preferences = Tortara.Framework.WebAPI.Core.Shared.Preferences.Preferences;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions;
using Tortara.Framework.WebAPI.Pharmacy.Shared.ThirdPartyDrugMapping;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Tortara.Framework.WPF;

namespace Solsalio.Integration.SystmOne {
	/// <summary>
	/// One instance serves one patient. The patient ID, the cached prescriptions and the dispensing
	/// rules are fixed at construction, and the sync methods change _AllRxForPatient as they go. A
	/// second sync on the same instance therefore starts from the list the first one left behind.
	/// </summary>
	public class SystmOneSyncMgmt {
		/// <summary>
		/// Pushed, together with each method's own label, onto the call stack of any
		/// TortaraException leaving this class.
		/// </summary>
		private const string CLASS_NAME = "SystmOneSyncMgmt";
		/// <summary>
		/// Set from appObj.Preferences in the constructor, so it is the object
		/// _AppObject.Preferences returned at that moment. It supplies the "UseSystmOne",
		/// "LockDrugMappings", "UseCheckedPrescriptionDosing" and "DefaultPhaseForSystmOneImport"
		/// values.
		/// </summary>
		private Preferences MainPreferences;
		/// <summary>
		/// Owner of the mapping dialog, and the source of the server handle that SaveMapping uses.
		/// </summary>
		private SdiForm _SDIParent;
		private App _AppObject;
		/// <summary>
		/// Looked up by ID with Single() when a prescription is built. A mapping whose
		/// InventoryDispensingRuleID matches no rule, or more than one rule, throws at that point.
		/// </summary>
		private List<InventoryDispenseListView> DispensingRules;
		/// <summary>
		/// Working list of the patient's local prescriptions. It is loaded with those ending today
		/// or later, shrunk by the termination methods, and grown with newly built prescriptions
		/// that carry negative IDs before they are saved.
		/// </summary>
		private List<PharmacyPrescription> _AllRxForPatient;
		/// <summary>
		/// Copied into built prescriptions and into notification flags.
		/// </summary>
		private int _CurrentPatientID;
		/// <summary>
		/// Passed by ref to GetPatientMedicationInformation, which may replace it.
		/// </summary>
		private Tortara.Framework.Common.CodeTable _codeTables;
		/// <summary>
		/// When true, notices become Flag entries in NotificationFlags and SystmOneSync skips its
		/// yes/no prompt. The message boxes shown directly in EnsureThirdPartyDrugMappingsExist
		/// appear either way.
		/// </summary>
		public bool UseFlagSystemForNotifications { get; set; }
		/// <summary>
		/// Created or cleared at the start of each DoSyncWork run, so after a sync it holds only
		/// that run's flags. In flag mode, a notice needs a DoSyncWork run to have created this
		/// list first.
		/// </summary>
		public List<Flag> NotificationFlags { get; set; }
		/// <summary>
		/// Blocks the calling thread while the prescription collection and any missing details are
		/// fetched, because each service call is waited on through Task.Result.
		/// </summary>
		public SystmOneSyncMgmt(SdiForm sdiForm,App appObj,int patient_id, bool useFlagSystemForNotifications) {
			UseFlagSystemForNotifications = useFlagSystemForNotifications;
			_SDIParent = sdiForm;
			_AppObject = appObj;
			MainPreferences = appObj.Preferences;
			// Loaded once per instance. Every later lookup by a mapping's rule ID uses this
			// snapshot.
			DispensingRules = Solsalio.Common.Common.GetDispensingRulesForListView();
			//Hangs the main app for a while
			PharmacyPrescriptionCollection rxCollection = System.Threading.Tasks.Task.Run(() => PharmacyPrescriptionCollectionServiceWrapper.GetPharmacyPrescriptionCollection(patient_id, 100, System.Data.SqlTypes.SqlDateTime.MinValue.Value, true)).Result;
			//Get all Rx that are not expired, those are the only one we should be concerned about.
			
			_AllRxForPatient = rxCollection.Where(rx => rx.End_date.Date >= DateTime.Now.Date).ToList();
			//Get the associated dose change and drug change information, and the schedule phase information also.
			FillRxDetails();
			_CurrentPatientID = patient_id;
			// Kept so DoSyncWork can pass it by ref to the medication fetch.
			_codeTables = appObj.CodeTables;
		}

		/// <summary>
		/// Some cached prescriptions lack their schedule-phase detail, their drug-type detail or
		/// any dose-change entries. For each of these it fetches the full prescription by Id and
		/// copies those three members onto the cached object. SaveData reads
		/// PrescriptionDrugTypeChangeDtl directly, so it relies on this fill.
		/// </summary>
		private void FillRxDetails() {
			string CallStack = "";
			try {
				foreach (var rx in _AllRxForPatient)
				{
					var currentPrescription = rx;
					// An empty dose-change list counts as missing, just like a null one. A
					// prescription that has a phase and a drug detail but zero dose entries is
					// still fetched again.
					if(currentPrescription.PrescriptionSchedulePhaseChangeDtl == null || currentPrescription.PrescriptionDrugTypeChangeDtl == null || currentPrescription.PrescriptionDoseChangeDtl == null || currentPrescription.PrescriptionDoseChangeDtl.Count == 0) {
						// One blocking service call per incomplete prescription. All three members
						// are overwritten from the fetched copy, even ones that were already
						// present.
						var rxToFill = System.Threading.Tasks.Task.Run(() => PharmacyPrescriptionServiceWrapper.GetPharmacyPrescription(currentPrescription.Id)).Result;
						currentPrescription.PrescriptionDoseChangeDtl = rxToFill.PrescriptionDoseChangeDtl;
						currentPrescription.PrescriptionDrugTypeChangeDtl = rxToFill.PrescriptionDrugTypeChangeDtl;
						currentPrescription.PrescriptionSchedulePhaseChangeDtl = rxToFill.PrescriptionSchedulePhaseChangeDtl;
					}
				}
			} catch (TortaraException ne) {
				// Shared pattern: a TortaraException gets this class and the method label pushed
				// onto its call stack and is rethrown. SQL exceptions and all other exceptions are
				// wrapped in a new TortaraException with an empty message. Here the label is
				// empty.
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}
		/// <summary>
		/// Builds an unsaved PharmacyPrescription for one medication item, taking drug and dose
		/// types from the dispensing rule. Returns null when ValidateRxToUse rejects the item, or
		/// when a regular administration string has more than two entries or an interval other than
		/// "1"; each rejection has already raised a notice. A DoseAmt starting with "[" takes the
		/// bracketed path. Otherwise, individual administrations lead to per-day entries, and
		/// anything else leads to a constant daily dose.
		/// </summary>
		private PharmacyPrescription CheckAndBuildCurrentRX(ThirdPartyDrugMapping map, SystmOneMedicationItem systmOneMedicationItem, InventoryDispenseListView dispensingRule, Boolean newScript) {
			string CallStack = "CheckAndBuildCurrentRX";
			try {
				//Setup info not returned by systmOne
				PharmacyPrescription resultRX = new PharmacyPrescription();
				if(ValidateRxToUse(systmOneMedicationItem)) {
					resultRX.Patient_id = _CurrentPatientID;
					resultRX.Prescription_type_id = 1; //1 = Clinic(dispensable) 2 = Reference (NOT dispensable)
					// In the non-bracketed paths, an ml dose is multiplied by this setting to get
					// the stored amount. For example, 5 ml with a setting of 10 gives 50.
					int mgPerMl = Solsalio.Common.Forms.AppSettings.MgPerMl;

					// A bracketed dose such as "[1-30;2-20]" is turned into the amounts 30 and 20.
					// Amounts of zero or less are dropped, so a missing second amount is taken
					// as 0.
					if(systmOneMedicationItem.DoseAmt.StartsWith("["))
					{
						// If every amount in the brackets is zero or less, the list comes back
						// empty and reading the first amount throws, which surfaces as a
						// TortaraException. "[1-30;2-20;3-10]" yields three amounts, but only the
						// first two are used.
						List<double> doseAmts = GetDoseAmountsFromSplitArray(SplitDoseString(systmOneMedicationItem.DoseAmt));
						Decimal doseAmt1 = Convert.ToDecimal(doseAmts[0]);
						Decimal doseAmt2 = doseAmts.Count > 1 ? Convert.ToDecimal(doseAmts[1]) : 0;
						if (doseAmt2 > 0)
							resultRX.Split_dose = true;

						// A start date in the past moves to today's midnight, while a future start
						// is kept. A null StartDate throws here.
						resultRX.Start_date = systmOneMedicationItem.StartDate.Value.Date < DateTime.Now.Date ? DateTime.Now.Date : systmOneMedicationItem.StartDate.Value.Date;
						resultRX.Entry_date = DateTime.Now;
						resultRX.Last_modified = DateTime.Now;
						// The dates are compared as short date strings. A missing end date, or one
						// equal to DateTime.MaxValue, is read as "no end" and replaced by now, which
						// gives a schedule of a single day.
						resultRX.End_date = !systmOneMedicationItem.EndDate.HasValue || DateTime.MaxValue.ToShortDateString() == systmOneMedicationItem.EndDate.Value.ToShortDateString() ? DateTime.Now : systmOneMedicationItem.EndDate.Value;
						// Drug and dose types come from the dispensing rule, not from the
						// medication item.
						resultRX.Dose_type_desc = dispensingRule.DoseTypeDesc;
						resultRX.Drug_type_desc = dispensingRule.DrugTypeDesc;
						resultRX.DrugTypeID = dispensingRule.DrugType;
						resultRX.DoseTypeID = dispensingRule.DoseType;
						resultRX.Current_primary_dose_amount = doseAmt1;
						resultRX.Current_secondary_dose_amount = doseAmt2;
						// The RXIdentifier becomes the local prescription number. SaveData,
						// TerminateNonLinkedRXs and MapSystmOneMedsToSolsalio later match cached
						// prescriptions on it.
						resultRX.Pharmacy_prescription_number = systmOneMedicationItem.RXIdentifier;
						resultRX.Rx_doctor_id = systmOneMedicationItem.DoneBySolsalioID;
						// Order matters here. FillDrugChangeDtl copies DrugTypeID and DoseTypeID,
						// so those must be set first. GenerateDoseChanges reads the dates and both
						// current amounts set above.
						FillSchedPhaseChangeDtl(dispensingRule, resultRX);
						FillDrugChangeDtl(resultRX);
						GenerateDoseChanges(resultRX);
					}
					else {
						// Same clamping of the start date and the same end-date rule as the
						// bracketed path.
						resultRX.Start_date = systmOneMedicationItem.StartDate.Value.Date < DateTime.Now.Date ? DateTime.Now.Date : systmOneMedicationItem.StartDate.Value.Date;
						resultRX.Entry_date = DateTime.Now;
						resultRX.Last_modified = DateTime.Now;
						resultRX.End_date = !systmOneMedicationItem.EndDate.HasValue || DateTime.MaxValue.ToShortDateString() == systmOneMedicationItem.EndDate.Value.ToShortDateString() ? DateTime.Now : systmOneMedicationItem.EndDate.Value;
						resultRX.Dose_type_desc = dispensingRule.DoseTypeDesc;
						resultRX.Drug_type_desc = dispensingRule.DrugTypeDesc;
						resultRX.DrugTypeID = dispensingRule.DrugType;
						resultRX.DoseTypeID = dispensingRule.DoseType;
						resultRX.Pharmacy_prescription_number = systmOneMedicationItem.RXIdentifier;
						resultRX.Rx_doctor_id = systmOneMedicationItem.DoneBySolsalioID;
						// Any non-empty IndividualAdministrations list takes the per-day path,
						// whatever MedicationType says.
						if (systmOneMedicationItem.AdministrationInformation != null && systmOneMedicationItem.AdministrationInformation.IndividualAdministrations != null && systmOneMedicationItem.AdministrationInformation.IndividualAdministrations.Count > 0)
						{
							//this is a variable dose script (or a hl7 assumed one since its missing a Regular Admin entry)
							FillDoseChangeDTLForVariableDoseScript(systmOneMedicationItem, resultRX, mgPerMl);
						}
						else {
							Boolean isSplitDose = false;
							if (systmOneMedicationItem.AdministrationInformation != null && systmOneMedicationItem.AdministrationInformation.RegularAdministration != null) {
								// Worked example with "A;B X 1": the split gives "A" and "B X 1",
								// and the last part splits on spaces into "B", "X" and "1". The
								// interval is "1", the last entry becomes "B", and two entries
								// mark a split dose. A last part with fewer than three
								// space-separated words throws when the interval is read.
								String[] tempAmounts = systmOneMedicationItem.AdministrationInformation.RegularAdministration.Split(';');
								tempAmounts[tempAmounts.Length - 1] = tempAmounts[tempAmounts.Length - 1].TrimStart();
								//check for specified times, if count is > 1 then this is a split dose. and if dossing is every second day we dont support that yet
								string[] doseValueAndInterval = tempAmounts[tempAmounts.Length - 1].Split(' ');
								string doseInterval = (doseValueAndInterval[2]);
								tempAmounts[tempAmounts.Length - 1] = doseValueAndInterval[0];
								// Three or more entries raise a StopDose notice, and the build
								// returns null.
								if (tempAmounts.Length > 2) {
									GenerateNotificationMsgOrFlag("Attention: A script retrieved from SystmOne is set to more than 2 administrations per day."+Environment.NewLine+"Solsalio only supports up to 2 splits. Please adjust the script in SystmOne",
										"Warning",MethEnumerators.FlagSeverity.StopDose);
									return null;
								}
								// The interval is compared as text, so only the exact string "1"
								// passes; "01" is rejected.
								if (doseInterval != "1") {
									GenerateNotificationMsgOrFlag("Attention: A script retrieved from SystmOne is set every " + doseInterval + " days."+Environment.NewLine+"Solsalio only supports scripts of 'every 1 day'. Please adjust the script in SystmOne",
										"Warning", MethEnumerators.FlagSeverity.StopDose);
									return null;
								}
								if (tempAmounts.Count() > 1)
									isSplitDose = true;
							}
							// This is a case-insensitive substring check. A null MedicationType
							// would already have thrown in ValidateRxToUse's switch.
							if (systmOneMedicationItem.MedicationType.ToLower().Contains("To take out".ToLower())) {
								resultRX.Multiple_dose_bottle = true;
							}
							//Single dose script, or a (split?) dose script. Fill OrderDoseChanges.
							Decimal doseAmt;
							// The first space-separated token is converted using the current
							// culture; for example, "30 mg" gives 30. An empty DoseAmt gives 0,
							// and a null one has already thrown at the bracket check.
							if (systmOneMedicationItem.DoseAmt.Length > 0) {
								doseAmt = Convert.ToDecimal(GetDoseAmountSplitFirstSection(systmOneMedicationItem.DoseAmt));
							} else {
								doseAmt = 0;
							}
							if (systmOneMedicationItem.DoseUnits == "ml") {
								doseAmt *= mgPerMl;
							}

							resultRX.Current_primary_dose_amount = doseAmt;
							// For a split dose, both halves get the same DoseAmt-derived amount,
							// so 30 becomes 30 and 30.
							if (isSplitDose) {
								resultRX.Current_secondary_dose_amount = doseAmt;
								resultRX.Split_dose = true;
							}
							GenerateDoseChanges(resultRX);
							// Equals the day count produced by GenerateDoseChanges. A start of
							// today at midnight and an end two days later give three entries.
							resultRX.Number_of_dose_changes = resultRX.PrescriptionDoseChangeDtl.Count;
						}
						// In this path the schedule and drug details are filled after the dose
						// entries. Neither fill reads the dose entries, so this order does not
						// change them.
						FillSchedPhaseChangeDtl(dispensingRule, resultRX);
						FillDrugChangeDtl(resultRX);
					}
					return resultRX;
				} 
				// Reached only when ValidateRxToUse returned false.
				return null;
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME, CallStack);
				throw ne;
			} catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("", CLASS_NAME, CallStack, sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, CallStack, ex);
			}
		}

		/// <summary>
		/// Rebuilds the dose-change collection with one entry per day from
		/// SplitIndividualAdministrationListByDay, placing that day's administrations, in time
		/// order, into dose slots 1 to 4. Split_dose is rewritten for every administration, so it
		/// ends up reflecting the last day processed. Days with one and then two administrations
		/// give true; two and then one give false.
		/// </summary>
		private static void FillDoseChangeDTLForVariableDoseScript(SystmOneMedicationItem systmOneMedicationItem, PharmacyPrescription resultRX, int mgPerMl)
		{
			string CallStack = "FillDoseChangeDTLForVariableDoseScript";
			try {
				resultRX.PrescriptionDoseChangeDtl = new OrderDoseChangeDtlCollection();
				//loop for each day
				foreach (var dayGrouping in SplitIndividualAdministrationListByDay(systmOneMedicationItem))
				{
					//handle each admin
					var administratoinIndex = 1;
					var dayChange = new OrderDoseChangeDtl();
					foreach (var admin in dayGrouping)
					{
						// The ml conversion overwrites the Amount string on the administration
						// object itself, so the medication item holds the converted value
						// afterwards.
						if(systmOneMedicationItem.DoseUnits=="ml")
							admin.Amount = (Convert.ToDouble(admin.Amount) * mgPerMl).ToString();
						// The counter restarts at 1 for each day, so slot numbers are per day.
						switch (administratoinIndex)
						{
							case 1:
								dayChange.dblDose1Amount = Convert.ToDouble(admin.Amount);
								dayChange.dblEntryDose1Amount = Convert.ToDouble(admin.Amount);
								dayChange.dblProcessDose1Amount = Convert.ToDouble(admin.Amount);
								resultRX.Split_dose = false;
								break;
							case 2:
								dayChange.dblDose2Amount = Convert.ToDouble(admin.Amount);
								dayChange.dblEntryDose2Amount = Convert.ToDouble(admin.Amount);
								dayChange.dblProcessDose2Amount = Convert.ToDouble(admin.Amount);
								resultRX.Split_dose = true;  
								break;
							case 3:
								dayChange.dblDose3Amount = Convert.ToDouble(admin.Amount);
								dayChange.dblEntryDose3Amount = Convert.ToDouble(admin.Amount);
								dayChange.dblProcessDose3Amount = Convert.ToDouble(admin.Amount);
								resultRX.Split_dose = true;
								break;
							case 4:
								dayChange.dblDose4Amount = Convert.ToDouble(admin.Amount);
								dayChange.dblEntryDose4Amount = Convert.ToDouble(admin.Amount);
								dayChange.dblProcessDose4Amount = Convert.ToDouble(admin.Amount);
								resultRX.Split_dose = true;
								break;
							default:
								// A fifth administration on one day throws. ValidateRxToUse
								// rejects more than two per day only for "variable dose" items;
								// items of other types reach this loop without that check.
								throw new Exception("The prescription imported from SystmOne has more than 4 splits. Solsalio can only support up to 4");
						}
						administratoinIndex++;
					}
					//check if this is todays script and setup the rx so its visible on the dispensing screen
					if (dayGrouping[0].CalculatedDate.ToShortDateString() == DateTime.Now.ToShortDateString())
					{
						resultRX.Current_primary_dose_amount = Convert.ToDecimal(dayGrouping[0].Amount);
						if (dayGrouping.Count>1) {
							resultRX.Current_secondary_dose_amount = Convert.ToDecimal(dayGrouping[1].Amount);
						}
					}
					
					// Uses the same status ID and zero order IDs as GenerateDoseChanges.
					dayChange.eOrderStatusID = 9;
					dayChange.lOrderDetailID = 0;
					dayChange.lOrderHdrID = 0;
					dayChange.sDetailStatusDesc = String.Empty;
					// Written as a short date string in the current culture. GenerateDoseChanges
					// writes the same format with "d" and parses it back with Convert.ToDateTime.
					dayChange.sProcessingDate = dayGrouping[0].CalculatedDate.ToShortDateString();
					resultRX.PrescriptionDoseChangeDtl.Add(dayChange);
				}
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}
		/// <summary>
		/// Copies every public writable property of PharmacyPrescription from copyFrom onto copyTo
		/// by reflection. Reference-typed values, such as the detail collections, are assigned
		/// rather than cloned, so both objects share them afterwards.
		/// </summary>
		private void CopyRxProperties(PharmacyPrescription copyTo,PharmacyPrescription copyFrom) {
			string CallStack = "CopyRxProperties";
			try {
				PropertyInfo[] propertyInfos = typeof(PharmacyPrescription).GetProperties();
				foreach (var propertyInfo in propertyInfos) {
					// Read-only properties are skipped, so SetValue is only called on properties
					// that accept it.
					if(propertyInfo.CanWrite) {
						propertyInfo.SetValue(copyTo,propertyInfo.GetValue(copyFrom));
					}
				}
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}

		/// <summary>
		/// Drives one sync. It loads the patient, resets NotificationFlags, asks the integration
		/// layer for demographics and then for medication items, and either maps the items or
		/// cancels everything. It returns enuError when the patient is not found or the remote
		/// record is open or in an unknown state. It returns enuNOScripts when no acceptable items
		/// come back, and otherwise whatever MapSystmOneMedsToSolsalio returns.
		/// </summary>
		private Integration.SystmOne.Classes.Enumerators.RXSyncResult DoSyncWork(int patientID) {
			string CallStack = "DoSyncWork";
			try {
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
				PatientInfo patient = System.Threading.Tasks.Task.Run(() => PatientInfoServiceWrapper.GetPatient(_AppObject.Server,patientID)).Result;
				// Flags are reset before any notice of this run can be raised, so the list does
				// not mix the results of two runs.
				InstantiateAndClearFlagsList();
				Integration.SystmOne.Classes.Core.SystmOneDemographicResponse response = SolsalioSystmOneIntegrationCore.GetPatientDemographicInformation(_AppObject.Preferences,_AppObject.MachineName,_AppObject.Server,_AppObject.UserID,patient);

				//null for no patient ID mapping, open for an open patient record
				if(response != null) {
					// An Unknown record state is treated the same as Open, so the sync goes on
					// only for any other state.
					if(response.Message.RecordState == Integration.SystmOne.Enumerators.SystmOneRecordState.Open || response.Message.RecordState == Integration.SystmOne.Enumerators.SystmOneRecordState.Unknown) {
						var message = "The patient record is currently open in SystmOne." + Environment.NewLine + "You must first save and close the patient record" + Environment.NewLine+" in SystmOne before Solsaliocan import Prescriptions.";
						var title = "SystmOne Patient Open";
						GenerateNotificationMsgOrFlag(message,title,MethEnumerators.FlagSeverity.StopDose);
						return Integration.SystmOne.Classes.Enumerators.RXSyncResult.enuError;
					}
					//HACK: for HL7 import we need a delay so the re-query doesnt fail
					System.Threading.Thread.Sleep(1010);

					// Runs after a pause of just over a second. Only items whose AcceptRxType is
					// true take part, and the call may replace the code-table set passed by ref.
					List<SystmOneMedicationItem> allMeds = SolsalioSystmOneIntegrationCore.GetPatientMedicationInformation(_AppObject.Preferences,_AppObject.MachineName,_AppObject.Server,_AppObject.UserID,patient,MethEnumerators.CodeTableTypes.DMDId,ref _codeTables).Where(scripts => scripts.AcceptRxType == true).ToList();
					if(allMeds != null && allMeds.Count > 0) {
						var medMapResult = MapSystmOneMedsToSolsalio(allMeds);
						// A second pause of just over a second follows the mapping, before its
						// result is returned.
						System.Threading.Thread.Sleep(1010);
						return medMapResult;
					} else {
						// With no acceptable items, every cached local prescription is cancelled
						// and saved before the notice is raised.
						TerminateAllRx();
						GenerateNotificationMsgOrFlag("This patient has no Prescriptions defined in SystmOne.","No Rx Defined",MethEnumerators.FlagSeverity.StopDose);
						return Integration.SystmOne.Classes.Enumerators.RXSyncResult.enuNOScripts;
					}
				} else {
					// A null response is reported as "patient not found" and falls through to
					// enuError.
					GenerateNotificationMsgOrFlag("This patient was not found in SystmOne.","Patient Not Found",MethEnumerators.FlagSeverity.StopDose);
				}
				System.Windows.Forms.Cursor.Current = Cursors.Default;
				return Integration.SystmOne.Classes.Enumerators.RXSyncResult.enuError;
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}

		}

		/// <summary>
		/// Raises one notice. In message-box mode it shows the text and title. In flag mode it adds
		/// a system Flag for the current patient, with the text in Notes and the severity stored
		/// both as its integer and as its label; the title is not kept.
		/// </summary>
		private void GenerateNotificationMsgOrFlag(string msgText,string msgTitle,MethEnumerators.FlagSeverity severity) {
			string CallStack = "GenerateNotificationMsgOrFlag";
			try {
				if(!UseFlagSystemForNotifications) {
					System.Windows.Forms.MessageBox.Show(msgText,msgTitle);
				} else {
					NotificationFlags.Add(new Flag { FlagTypeDescription = "SYSTEM FLAG",ModifiedByDisplayId = "SYSTEM FLAG",ModifiedByFullName = "SYSTEM FLAG",CreatedDate = DateTime.Now,Deleted = false,DueDate = DateTime.Now,FlagStartDate = DateTime.Now,PatientId = _CurrentPatientID,SeverityType = (int)severity,SeverityDescription = GetSeverityDescFromID(severity),Interval = 1,System = true,Notes = msgText });
				}
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}

		/// <summary>
		/// Severities not listed here give an empty label.
		/// </summary>
		private string GetSeverityDescFromID(MethEnumerators.FlagSeverity severity) {
			string CallStack = "GetSeverityDescFromID";
			try {
				switch (severity) {
					case MethEnumerators.FlagSeverity.StopDose:
						return "Stop Dose";
					case MethEnumerators.FlagSeverity.Warning:
						return "Warning";
					case MethEnumerators.FlagSeverity.Information:
						return "Information";
					case MethEnumerators.FlagSeverity.Financial:
						return "Financial";
					case MethEnumerators.FlagSeverity.StopCheckINPatient:
						return "Stop Check-in";
					default:
						return "";
				}
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}

		/// <summary>
		/// Opens the modal drug-mapping popup for the given items. Unless the popup is cancelled or
		/// returns nothing, it saves a new mapping to the chosen dispensing rule. ReturnObject is
		/// cast to object[], with the rule at index 0 and a medication item at index 1, and the
		/// result is those two plus the saved mapping. In enuMapOnly mode the mapping is saved for
		/// the first item passed in rather than the returned one; any other mode yields null.
		/// </summary>
		public object[] DoSystmOneMapping(List<SystmOneMedicationItem> systmOneMedicationItems,SolsalioToSystmOneDrugMappingSelectionMode selectionMode) {
			string CallStack = "DoSystmOneMapping";
			try {
				WPFPopupHost SystmOneDrugMapping = new WPFPopupHost("Drug Code Mapping",new SolsalioToSystmOneDrugSelection(370,600,_SDIParent,systmOneMedicationItems,selectionMode),_SDIParent);
				SystmOneDrugMapping.UseBottomClosePanel = false;
				// Any dialog result other than Cancel goes on to read ReturnObject.
				if(SystmOneDrugMapping.ShowDialog() != DialogResult.Cancel) {
					object[] mappingData = SystmOneDrugMapping.ReturnObject != null ? (object[])SystmOneDrugMapping.ReturnObject : null;
					object[] returnVal = null;
					if(mappingData != null) {
						switch (selectionMode) {
							case SolsalioToSystmOneDrugMappingSelectionMode.enuSelectAndMap:
								var mapResult = SaveMapping((InventoryDispenseListView)mappingData[0],(SystmOneMedicationItem)mappingData[1]);
								returnVal = new object[] { mappingData[0],mappingData[1],mapResult };
								break;
							case SolsalioToSystmOneDrugMappingSelectionMode.enuMapOnly:
								var savedMapping = SaveMapping((InventoryDispenseListView)mappingData[0],systmOneMedicationItems[0]);
								returnVal = new object[] { mappingData[0],mappingData[1],savedMapping };
								break;
						}
						return returnVal;
					} else {
						return null;
					}
				} else {
					return null;
				}
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}



		//Main Work Functions

		private void FillDrugChangeDtl(PharmacyPrescription resultRx) {
			// Must run after DrugTypeID and DoseTypeID are set, because it takes a snapshot of
			// them. SaveData later copies them back from this detail.
			string CallStack = "FillDrugChangeDtl";
			try {
				resultRx.PrescriptionDrugTypeChangeDtl = new OrderDrugTypeChangeDtl { iNewDoseTypeID = resultRx.DoseTypeID,iNewDrugTypeID = resultRx.DrugTypeID };
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}

		/// <summary>
		/// Rebuilds the dose-change list as one entry per calendar day from Start_date through
		/// End_date. Each entry carries the current primary and secondary amounts, with zero in
		/// slots 3 and 4.
		/// </summary>
		private void GenerateDoseChanges(PharmacyPrescription currentPrescription) {
			string CallStack = MethodBase.GetCurrentMethod().Name;

			try {
				if(currentPrescription.PrescriptionDoseChangeDtl == null)
					currentPrescription.PrescriptionDoseChangeDtl = new OrderDoseChangeDtlCollection();
				//Remove all existing dose changes
				for (int i = currentPrescription.PrescriptionDoseChangeDtl.Count - 1; i >= 0; i--) {
					// The two branches below together match every entry whatever its date, so the
					// list is emptied before it is refilled. The loop runs backwards so that
					// removals do not shift entries still to be visited.
					var change = currentPrescription.PrescriptionDoseChangeDtl[i];
					// Parsed using the current culture, so it must read short date strings written
					// in that same culture.
					if(Convert.ToDateTime(change.sProcessingDate) >= currentPrescription.Start_date) {
						currentPrescription.PrescriptionDoseChangeDtl.Remove(change);
					}  else if(Convert.ToDateTime(change.sProcessingDate) < currentPrescription.Start_date) {
						currentPrescription.PrescriptionDoseChangeDtl.Remove(change);
					}
				}

				// Worked example: a Start_date of the 1st at midnight and an End_date of the 3rd
				// at 14:00 give a span of 2 days 14 hours. Days is 2, so the loop runs three times
				// and writes entries for the 1st, 2nd and 3rd. An End_date a full day or more
				// before Start_date gives a negative Days and no entries.
				TimeSpan duration = currentPrescription.End_date - currentPrescription.Start_date;

				int dayCounter = 0;
				// Counts down, but i only sets how many times the loop repeats. dayCounter
				// supplies the date offset.
				for (int i = duration.Days; i >= 0; i--) {
					OrderDoseChangeDtl currChange = new OrderDoseChangeDtl();
					//NON CHANGING DOSE SCRIPT.
					currChange.dblDose1Amount = (double)currentPrescription.Current_primary_dose_amount;
					currChange.dblDose2Amount = (double)currentPrescription.Current_secondary_dose_amount;
					currChange.dblDose3Amount = 0;
					currChange.dblDose4Amount = 0;

					currChange.dblEntryDose1Amount = (double)currentPrescription.Current_primary_dose_amount;
					currChange.dblEntryDose2Amount = (double)currentPrescription.Current_secondary_dose_amount;
					currChange.dblEntryDose3Amount = 0;
					currChange.dblEntryDose4Amount = 0;

					currChange.dblProcessDose1Amount = (double)currentPrescription.Current_primary_dose_amount;
					currChange.dblProcessDose2Amount = (double)currentPrescription.Current_secondary_dose_amount;
					currChange.dblProcessDose3Amount = 0;
					currChange.dblProcessDose4Amount = 0;

					currChange.eOrderStatusID = 9;
					currChange.lOrderDetailID = 0;
					currChange.lOrderHdrID = 0;
					currChange.sDetailStatusDesc = String.Empty;
					// Uses the same "d" short date format that the removal step and
					// FillDoseChangeDTLForVariableDoseScript rely on.
					currChange.sProcessingDate = currentPrescription.Start_date.AddDays(dayCounter).ToString("d");
					currentPrescription.PrescriptionDoseChangeDtl.AddNew(currChange);
					dayCounter++;
				}
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}

		/// <summary>
		/// Replaces the schedule-phase detail with a standard weekly schedule. Every weekday is a
		/// dosing day with the rule's drug type, and the phase comes from the
		/// "DefaultPhaseForSystmOneImport" preference.
		/// </summary>
		private void FillSchedPhaseChangeDtl(InventoryDispenseListView dispensingRule,PharmacyPrescription resultRX) {
			string CallStack = "FillSchedPhaseChangeDtl";
			try {
				resultRX.PrescriptionSchedulePhaseChangeDtl = new OrderSchedulePhaseChangeDtl {
					bDDFriday = true,
					bDDMonday = true,
					bDDSaturday = true,
					bDDSunday = true,
					bDDThursday = true,
					bDDTuesday = true,
					bDDWednesday = true,
					iNewPhaseTypeID = MainPreferences.GetIntPreference("DefaultPhaseForSystmOneImport"),
					iScheduleTypeID = 1, //Standard Schedule
					iMondayDrugTypeID = dispensingRule.DrugType,
					iTuesdayDrugTypeID = dispensingRule.DrugType,
					iWednesdayDrugTypeID = dispensingRule.DrugType,
					iThursdayDrugTypeID = dispensingRule.DrugType,
					iFridayDrugTypeID = dispensingRule.DrugType,
					iSaturdayDrugTypeID = dispensingRule.DrugType,
					iSundayDrugTypeID = dispensingRule.DrugType
				};
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}

		/// <summary>
		/// Lower-cases MedicationType and checks units only for "regular", "once only" and
		/// "variable dose". Those types need DoseUnits of exactly "mg" or "ml", compared
		/// case-sensitively, so "MG" is rejected. Any other type is accepted at once with no unit
		/// check. For "variable dose" it also rejects any remaining day with more than two
		/// administrations. Each rejection raises a StopDose notice, and a null MedicationType
		/// throws.
		/// </summary>
		public Boolean ValidateRxToUse(SystmOneMedicationItem systmOneMedicationItem) {
			string CallStack = "ValidateRxToUse";
			try {
				//Validate the dose type itself first.
				switch (systmOneMedicationItem.MedicationType.ToLower()) {
					case "regular":
					case "once only":
						if(systmOneMedicationItem.DoseUnits != "mg" && systmOneMedicationItem.DoseUnits != "ml") {
							GenerateNotificationMsgOrFlag("The Rx from SystmOne is set to " + systmOneMedicationItem.DoseUnits + ", Solsalio only supports mg/ml  dispensing.","Error",MethEnumerators.FlagSeverity.StopDose);
							return false;
						}
						break;
					case "variable dose":
						if(systmOneMedicationItem.DoseUnits != "mg" && systmOneMedicationItem.DoseUnits != "ml") {
							GenerateNotificationMsgOrFlag("The Rx from SystmOne is set to " + systmOneMedicationItem.DoseUnits + ", Solsalio only supports mg/ml dispensing.","Error",MethEnumerators.FlagSeverity.StopDose);
							return false;
						}
						break;
					default:
						return true;
				}

				//Different rules apply for "variable dose" scripts. so we check for those seperately.
				if (systmOneMedicationItem.MedicationType.ToLower() == "variable dose"){
					// Only administrations dated today or later are grouped, so past days are not
					// checked.
					foreach (var group in SplitIndividualAdministrationListByDay(systmOneMedicationItem))
					{
						if (group.Count() > 2) {
							GenerateNotificationMsgOrFlag(string.Format("One or more days in this variable dose script are configured for {0} split doses. Solsalio is currently configured to only allow 2 split doses.", group.Count()),
								"Script Error", MethEnumerators.FlagSeverity.StopDose);
							return false;
						}
					}
				}
				return true;
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}

		/// <summary>
		/// Groups future administrations by Day. The list is sorted by day and then by time of
		/// day, so groups appear in day order.
		/// Within each group, entries stay in time order. A Time value that TimeSpan.Parse cannot
		/// read throws.
		/// </summary>
		private static List<List<IndividualAdministration>> SplitIndividualAdministrationListByDay(SystmOneMedicationItem systmOneMedicationItem) {
			string CallStack = "SplitIndividualAdministrationListByDay";
			try {
				// Example: administrations on Day 2 at 20:00, Day 1 at 20:00 and Day 1 at 08:00
				// become [[Day 1 08:00, Day 1 20:00], [Day 2 20:00]]. Entries whose CalculatedDate
				// is before today are dropped first. A null AdministrationInformation throws.
				return systmOneMedicationItem.AdministrationInformation.IndividualAdministrations
					.Where(a => a.CalculatedDate >= DateTime.Now.Date)
					.OrderBy(a => a.Day)
					.ThenBy(d => TimeSpan.Parse(d.Time))
					.GroupBy(item => item.Day)
					.Select(group => group.ToList())
					.ToList();
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}

		/// <summary>
		/// Counts positive amounts only: "[1-30;2-0]" gives 1 and "[1-30;2-20]" gives 2.
		/// </summary>
		public int GetSplitCount(string doseAmtString) {
			string CallStack = "GetSplitCount";
			try {
				string[] splittedString = SplitDoseString(doseAmtString);
				return GetDoseAmountsFromSplitArray(splittedString).Count();
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}

		public string[] SplitDoseString(string doseAmtString) {
			string CallStack = "SplitDoseString";
			try {
				// Trace for "[1-30;2-20]": replacing "]" gives "[1-30;2-20;", trimming the
				// trailing ";" gives "[1-30;2-20", and removing "[" gives "1-30;2-20". The split
				// then yields "1-30" and "2-20".
				return doseAmtString.Replace("]",";").TrimEnd(';').Replace("[","").Split(';');
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}

		/// <summary>
		/// Takes the second "-"-separated token of each part as the amount, so "2-20" gives 20, and
		/// drops amounts of zero or less. A part with no "-" throws. Conversion uses the current
		/// culture.
		/// </summary>
		public List<double> GetDoseAmountsFromSplitArray(string[] splitString) {
			string CallStack = "GetDoseAmountsFromSplitArray";
			try {
				List<double> retVal = new List<double>();
				foreach (String s in splitString) {
					String[] splitVal = s.Split('-');
					double value = Convert.ToDouble(splitVal[1]);
					if (value > 0) {
						retVal.Add(value);
					}
				}
				return retVal;
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}

		/// <summary>
		/// Returns the text from the first space onwards, keeping the space, so "30 mg" gives "
		/// mg". A string with no space, or one beginning with a space, comes back unchanged.
		/// </summary>
		public string GetDoseAmountSplitSecondSection(string doseAmtString) {
			string CallStack = "GetDoseAmountSplitSecondSection";
			try {
				int indexToSplit = doseAmtString.IndexOf(" ");
				return indexToSplit > 0 ? doseAmtString.Substring(indexToSplit) : doseAmtString;
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}

		/// <summary>
		/// Returns the text before the first space, so "30 mg" gives "30", under the same no-space
		/// and leading-space rules. The label pushed onto the call stack is
		/// "GetDoseAmountFirstSection".
		/// </summary>
		public string GetDoseAmountSplitFirstSection(string doseAmtString) {
			string CallStack = "GetDoseAmountFirstSection";
			try {
				int indexToSplit = doseAmtString.IndexOf(" ");
				return indexToSplit > 0 ? doseAmtString.Substring(0,indexToSplit) : doseAmtString;
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}
		/// <summary>
		/// Public entry point. With the "UseSystmOne" preference off, it returns enuNOScripts
		/// without a remote call. Otherwise it asks the user in message-box mode, treats flag mode
		/// as a yes, and runs DoSyncWork. Answering No also gives enuNOScripts, so a declined sync
		/// and an empty result look the same to callers.
		/// </summary>
		public Integration.SystmOne.Classes.Enumerators.RXSyncResult SystmOneSync(int patientID) {
			string CallStack = "SystmOneSync";
			try {
				if(MainPreferences.GetBoolPreference("UseSystmOne")) {
					DialogResult dialogResult = DialogResult.Yes;
					if(!UseFlagSystemForNotifications) {
						dialogResult = MessageBox.Show("Would you like to get prescriptions from SystmOne?","Sync Prescriptions?",MessageBoxButtons.YesNo);
					}

					if(dialogResult == System.Windows.Forms.DialogResult.Yes) {
						return DoSyncWork(patientID);
					} else {
						return Integration.SystmOne.Classes.Enumerators.RXSyncResult.enuNOScripts;
					}
				} else {
					return Integration.SystmOne.Classes.Enumerators.RXSyncResult.enuNOScripts;
				}
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}
		/// <summary>
		/// Saves one prescription and returns the same instance, updated with what the service sent
		/// back. Drug and dose type IDs come from PrescriptionDrugTypeChangeDtl, which must be
		/// non-null, and the current amounts come from the first dose-change entry.
		/// ReduceDoseChanges runs before the save and EnlargeDoseChanges after it. When a cached
		/// prescription has the same number, ignoring case, the new prescription takes its Id, and
		/// the cached object receives a copy of all its properties.
		/// </summary>
		public PharmacyPrescription SaveData(PharmacyPrescription currentPrescription) {
			string CallStack = MethodBase.GetCurrentMethod().Name;
			
			try {
				if (true)
				{
						currentPrescription.DrugTypeID = currentPrescription.PrescriptionDrugTypeChangeDtl.iNewDrugTypeID;
						currentPrescription.DoseTypeID = currentPrescription.PrescriptionDrugTypeChangeDtl.iNewDoseTypeID;
						currentPrescription.CurrentUser = _AppObject.UserID;
						currentPrescription.Entered_by = _AppObject.UserID;
						//update the prim/secondaries to that of the first entry
						if (currentPrescription.PrescriptionDoseChangeDtl.Count > 0) {
							// A first entry with doses 30 and 20 sets the primary amount to 30 and
							// the secondary to 20, replacing the amounts set when the prescription
							// was built.
							currentPrescription.Current_primary_dose_amount = (decimal)currentPrescription.PrescriptionDoseChangeDtl[0].dblDose1Amount;
							currentPrescription.Current_secondary_dose_amount = (decimal)currentPrescription.PrescriptionDoseChangeDtl[0].dblDose2Amount;
						}
						currentPrescription.CurrentUser = _AppObject.UserID;
						currentPrescription.ReduceDoseChanges();
						//CHECK already exists
						PharmacyPrescription existingRx = null;
						foreach (PharmacyPrescription rx in _AllRxForPatient) {
							// The first match wins. A cached prescription with a null number
							// throws here.
							if (rx.Pharmacy_prescription_number.ToLower() == currentPrescription.Pharmacy_prescription_number.ToLower()) {
								existingRx = rx;
								break;
							}
						}

						if(existingRx != null) {
							// Taking the cached Id carries the existing record's identity into the
							// save, even for a prescription rebuilt as a fresh object.
							currentPrescription.Id = existingRx.Id;
							CopyRxProperties(existingRx,currentPrescription);
						} 

						var intPrescription = System.Threading.Tasks.Task.Run(() => PharmacyPrescriptionServiceWrapper.SavePharmacyPrescription(currentPrescription)).Result;
						// Whatever the service returns overwrites every writable property of the
						// passed-in object.
						CopyRxProperties(currentPrescription,intPrescription);

						currentPrescription.EnlargeDoseChanges();
						return currentPrescription;
				} else {
					return null;
				}
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}
		/// <summary>
		/// Thin wrapper that adds its own label to the call stack. The termination methods and
		/// MapSystmOneMedsToSolsalio save through it.
		/// </summary>
		public PharmacyPrescription SaveScript(PharmacyPrescription latestRx) {
			string CallStack = "SaveScript";
			try {
                return SaveData(latestRx);
            } catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}

		/// <summary>
		/// Raises a StopDose "canceled" notice. In flag mode it needs NotificationFlags to exist,
		/// which a DoSyncWork run sets up.
		/// </summary>
		public void ShowCanceledMessage() {
			string CallStack = "ShowCanceledMessage";
			try {
				GenerateNotificationMsgOrFlag("User Canceled systmOne Sync", "Canceled", MethEnumerators.FlagSeverity.StopDose);
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}
		/// <summary>
		/// Reconciles the fetched items with the cached local prescriptions and returns the sync
		/// result. Items are filtered by date and type, and duplicate identifiers and missing drug
		/// mappings are resolved. Unmatched local prescriptions are cancelled, and each mapped item
		/// becomes either an extension of an existing prescription or a new one. The added
		/// prescriptions are checked for overlaps with everything cached, then saved. The result
		/// reports unchecked scripts, overlaps, new scripts or existing scripts, with precedence
		/// set by preferences.
		/// </summary>
		public Integration.SystmOne.Classes.Enumerators.RXSyncResult MapSystmOneMedsToSolsalio(List<SystmOneMedicationItem> allMeds) {
			string CallStack = "MapSystmOneMedsToSolsalio";

			// The date filter keeps items that started by today and whose end is missing or today
			// or later, plus every item starting after today. A null StartDate fails each lifted
			// comparison, so such items are dropped. With today the 10th, an item from the 1st to
			// the 9th is dropped and one from the 1st to the 10th is kept.
			try {
				
				//Remove any Rx which are expired. or do not begin today.
				List<SystmOneMedicationItem> validMeds = allMeds.Where(m =>
					(m.StartDate <= DateTime.Now.Date && m.EndDate == null)
					|| (m.StartDate <= DateTime.Now.Date && m.EndDate.Value >= DateTime.Now.Date) || m.StartDate > DateTime.Now.Date).ToList();

				//WARNING stops.
				validMeds.RemoveAll(v => v.StartDate < DateTime.Now.Date && v.MedicationType.ToLower() == "once only");
				// Before this, "once only" items that started before today were removed; here
				// every item flagged IsEnded goes too.
				validMeds.RemoveAll(v => v.IsEnded);

				// Holds only prescriptions built in this run. Cancelled prescriptions are saved at
				// the moment they are cancelled.
				List<PharmacyPrescription> addedList = new List<PharmacyPrescription>();
				//Validate they have more than 1 prescription
				if(!ValidateRxCount(validMeds)) {
					TerminateNonLinkedRXs(validMeds);
					return Integration.SystmOne.Classes.Enumerators.RXSyncResult.enuError;
				}

				// Mapping type 1 is the same type that SaveMapping writes.
				List<ThirdPartyDrugMapping> thirdPartyDrugMappings = System.Threading.Tasks.Task.Run(() => ThirdPartyDrugMappingServiceWrapper.GetThirdPartyDrugMappings(_AppObject.Server,1)).Result;

				List<SystmOneMedicationItem> medsWithoutMappings = new List<SystmOneMedicationItem>();
				List<SystmOneMedicationItem> medsWithMappings = new List<SystmOneMedicationItem>();
				Dictionary<SystmOneMedicationItem,ThirdPartyDrugMapping> medMappingDictionary = new Dictionary<SystmOneMedicationItem,ThirdPartyDrugMapping>();
				Dictionary<PharmacyPrescription,SystmOneMedicationItem> existingRXMap = new Dictionary<PharmacyPrescription,SystmOneMedicationItem>();
				Dictionary<SystmOneMedicationItem,ThirdPartyDrugMapping> newRxMappingDictionary = new Dictionary<SystmOneMedicationItem,ThirdPartyDrugMapping>();
				// Partitions validMeds into mapped and unmapped items and fills
				// medMappingDictionary. Later calls refill these collections in place.
				GetMedMappingItems(validMeds,thirdPartyDrugMappings,medsWithoutMappings,medsWithMappings,medMappingDictionary);

				// Duplicate removal shrinks validMeds but leaves the three mapping collections
				// unchanged until EnsureThirdPartyDrugMappingsExist refills them.
				if(!ValidateAndRemoveDuplicateRXIdentifiers(validMeds,medsWithoutMappings,medsWithMappings,medMappingDictionary)) {//we Return out. so at this point if the list has a duplicate we need to check if one has a bogus mapping.
					GenerateNotificationMsgOrFlag("Error:: This patient has multiple prescriptions for the same medication that were entered" + Environment.NewLine +
							"as part of the same event in SystmOne. Because of this Solsalio can not uniquely identify" + Environment.NewLine +
							"each prescription! You will need to remove one of the scripts in SystmOne. and re-enter it.","Error: Non-unique event/product id",MethEnumerators.FlagSeverity.StopDose);
					TerminateNonLinkedRXs(validMeds);
					return Integration.SystmOne.Classes.Enumerators.RXSyncResult.enuError;
				}
				//Validate if any of these items have a missing mapping. If they do, launch the mapper.
				thirdPartyDrugMappings = EnsureThirdPartyDrugMappingsExist(thirdPartyDrugMappings,validMeds,medsWithoutMappings,medsWithMappings,medMappingDictionary);
				//Subtract the list (validMeds) from the Terminate the ones that match
				TerminateNonLinkedRXs(validMeds);

				//Split medsWithMappings into a new and existing list
				foreach (KeyValuePair<SystmOneMedicationItem,ThirdPartyDrugMapping> mappingEntry in medMappingDictionary) {
					// Mappings with an ID of 0 or less are ignored. An item whose number matches a
					// cached prescription, ignoring case, is an existing script; otherwise it is
					// new. Two cached prescriptions with the same number make SingleOrDefault
					// throw.
					if(mappingEntry.Value.ID > 0) {
						var existingRx = _AllRxForPatient.Where(rx => rx.Pharmacy_prescription_number.ToLower() == mappingEntry.Key.RXIdentifier.ToLower()).SingleOrDefault();
						if(existingRx != null) {
							existingRXMap.Add(existingRx,mappingEntry.Key);
						} else {
							newRxMappingDictionary.Add(mappingEntry.Key,mappingEntry.Value);
						}
					}
				}
				//EXISTING SCRIPTS
				//Validate SystmOne Med list valid remove old solsalio prescriptions from _AllRxForPatient if they are no longer in SystmOne
				foreach (KeyValuePair<PharmacyPrescription,SystmOneMedicationItem> keyPair in existingRXMap) {
					var map = GetMappingForMedicationItem(keyPair.Value,thirdPartyDrugMappings);
					// An existing prescription is rebuilt only when SystmOne now ends it later. A
					// null SystmOne end date converts to the minimum date, so no rebuild happens.
					// A rebuild that fails validation is not added to the list.
					if(keyPair.Key.End_date.Date < Convert.ToDateTime(keyPair.Value.EndDate).Date) {
					    var rebuiltRx = CheckAndBuildCurrentRX(map,keyPair.Value,DispensingRules.Where(d => d.ID == map.InventoryDispensingRuleID).Single(),false);
					    // SaveData later finds the cached prescription by number and gives the
					    // rebuilt object its Id.
					    if(rebuiltRx != null)
					        addedList.Add(rebuiltRx);
					}
				}
				//NEW SCRIPTS
				foreach (KeyValuePair<SystmOneMedicationItem,ThirdPartyDrugMapping> item in newRxMappingDictionary) {
					// Items whose mapping has a dispensing rule ID of 0 or less, such as -1, are
					// skipped without a notice. A build that returns null ends the whole sync with
					// enuError before anything in addedList is saved.
					if(item.Value.InventoryDispensingRuleID > 0) {
						PharmacyPrescription prescription = CheckAndBuildCurrentRX(item.Value,item.Key,DispensingRules.Where(d => d.ID == item.Value.InventoryDispensingRuleID).Single(),true);
						if(prescription != null) {
							addedList.Add(prescription);
						} else {
							return Integration.SystmOne.Classes.Enumerators.RXSyncResult.enuError;
						}
					}
				}
				//SET NEGATIVE IDS On NEWLY ADDED SCRIPTS - allows user to add the same one multiple times without causing a conflict in this list.
				//SET ALL THE RX (NEW AND EXISTING) TO SAVE IN THE PATIENT LIST.
				int negID = 0;
				// Freshly built prescriptions with Id 0 get -1, -2 and so on in turn, and join
				// _AllRxForPatient so the overlap check sees them. An object whose Id is already
				// in the list is also added, next to the entry with that Id.
				foreach (var current in addedList) {
					if(_AllRxForPatient.Where(r => r.Id == current.Id).SingleOrDefault() != null || current.Id == 0) {
						if(current.Id == 0) {
							negID--;
							current.Id = negID;
						}
						_AllRxForPatient.Add(current);
					}
				}

				// Index 0 holds the overlap count for each prescription; index 1 holds one
				// overlapping partner for each.
				object[] overlappingRxObjects = GetOverlappingPrescriptions();
				Dictionary<PharmacyPrescription,int> overlapCounts = (Dictionary<PharmacyPrescription,int>)overlappingRxObjects[0];
				Dictionary<PharmacyPrescription,PharmacyPrescription> overlapPrescriptions = (Dictionary<PharmacyPrescription,PharmacyPrescription>)overlappingRxObjects[1];
				foreach (KeyValuePair<PharmacyPrescription,PharmacyPrescription> overlapEntry in overlapPrescriptions) {
					// Any overlapping pair with different drug types ends the sync with enuError
					// before the save loop runs. The new prescriptions remain in _AllRxForPatient.
					if(overlapEntry.Key.DrugTypeID != overlapEntry.Value.DrugTypeID) {
						string message = "This patient has one or more overlapping prescriptions for different drugs defined in systmOne," + Environment.NewLine +
						   "each medication is currently mapped to a Solsalio dispensing rule. " + Environment.NewLine +
						   "This is an invalid condition. A Patient in Solsalio may only have one dispensable drug/dose combination." + Environment.NewLine +
						   "Please contact support.";
						string title = "Warning: More than one mapping";
						GenerateNotificationMsgOrFlag(message,title,MethEnumerators.FlagSeverity.StopDose);
						return Integration.SystmOne.Classes.Enumerators.RXSyncResult.enuError;
					}
				}


				bool hasOverlaps = false;
				bool hasMultipleOverlaps = false;
				// A count of exactly one marks a simple overlap, and more than one marks a
				// multiple overlap. Three prescriptions that all overlap each other count two
				// each.
				foreach (KeyValuePair<PharmacyPrescription,int> overlapCount in overlapCounts) {
					if(overlapCount.Value == 1)
						hasOverlaps = true;
					else if(overlapCount.Value > 1)
						hasMultipleOverlaps = true;
				}


				Integration.SystmOne.Classes.Enumerators.RXSyncResult returnVal = Integration.SystmOne.Classes.Enumerators.RXSyncResult.enuNOScripts;
				// Reads _AppObject.Preferences rather than MainPreferences. With
				// "EnableEnhancedSaftyRules" off, overlaps raise no notice and do not affect the
				// result.
				if(_AppObject.Preferences.GetBoolPreference("EnableEnhancedSaftyRules")) {
					if(hasMultipleOverlaps) {
						GenerateNotificationMsgOrFlag("Error:: The selected patient has multiple overlapping prescriptions." + Environment.NewLine+"You will need to correct this in SystmOne before dosing this patient!","Error: Overlapping Prescriptions",MethEnumerators.FlagSeverity.StopDose);
						returnVal = Integration.SystmOne.Classes.Enumerators.RXSyncResult.enuScriptOverlap;
					}
					else if(hasOverlaps) {
						GenerateNotificationMsgOrFlag("Warning:: The selected patient has a prescription that overlaps with another." + Environment.NewLine+"Please check the patients dose amount before dispensing!","Warning: Overlapping Prescriptions",MethEnumerators.FlagSeverity.StopDose);
						returnVal = Integration.SystmOne.Classes.Enumerators.RXSyncResult.enuScriptOverlap;
					}
				}
				// Saved only after all checks pass. Each SaveScript call blocks on the service.
				foreach (PharmacyPrescription item in addedList) {
					SaveScript(item);
				}

				// In checked-dosing mode, the first cached prescription that is not cancelled, not
				// checked and not suspended sets enuHasUncheckedScripts, replacing any overlap
				// result. If no such prescription is found, the overlap result or enuNOScripts
				// stands.
				if (MainPreferences.GetBoolPreference("UseCheckedPrescriptionDosing")) {
					foreach (var rx in _AllRxForPatient)
					{
						if (!rx.Cancelled && !rx.Checked && !rx.IsSuspended ) {
							returnVal = Integration.SystmOne.Classes.Enumerators.RXSyncResult.enuHasUncheckedScripts;
							GenerateNotificationMsgOrFlag("Attention:: The selected patient has unchecked prescriptions. Please sign off to allow dispensing.",
								"Unchecked Prescriptions",MethEnumerators.FlagSeverity.StopDose);
							break;
						}
					}
				} else {
					// Otherwise an overlap result is kept; new scripts give enuHasNewScripts, and
					// existing ones alone give enuOnlyExistingScripts. With neither, the result
					// becomes enuNOScripts even if an overlap was flagged. One new item with no
					// overlap yields enuHasNewScripts.
					if(newRxMappingDictionary.Count > 0)
						returnVal = returnVal == Integration.SystmOne.Classes.Enumerators.RXSyncResult.enuScriptOverlap ? returnVal : Integration.SystmOne.Classes.Enumerators.RXSyncResult.enuHasNewScripts;
					else if(existingRXMap.Count > 0) 
						returnVal = returnVal == Integration.SystmOne.Classes.Enumerators.RXSyncResult.enuScriptOverlap ? returnVal : Integration.SystmOne.Classes.Enumerators.RXSyncResult.enuOnlyExistingScripts;
					else 
						returnVal = Integration.SystmOne.Classes.Enumerators.RXSyncResult.enuNOScripts;
				}

				return returnVal;
			}
			catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}

		/// <summary>
		/// Handles each RXIdentifier shared by several items. If any of those items lacks a
		/// mapping, or the first mapped one points to dispensing rule -1, every item with that
		/// identifier is removed from validMeds. Otherwise it returns false at once and leaves the
		/// remaining identifiers unchecked.
		/// </summary>
		private static Boolean ValidateAndRemoveDuplicateRXIdentifiers(List<SystmOneMedicationItem> validMeds,List<SystmOneMedicationItem> medsWithoutMappings,List<SystmOneMedicationItem> medsWithMappings,Dictionary<SystmOneMedicationItem,ThirdPartyDrugMapping> medMappingDictionary) {
			bool retVal = true;
			List<string> duplicateRXIdentifiers;
			if(GetDuplicateRxIdentifiers(validMeds,out duplicateRXIdentifiers)) {
				foreach (string ID in duplicateRXIdentifiers) {
					// Example: items "A", "A" and "B", where one "A" is unmapped, lose both "A"
					// items and keep "B".
					var nonValid = medsWithoutMappings.Where(a => a.RXIdentifier == ID);
					if(nonValid != null && nonValid.Count() > 0) {
						//We have one or more non-valid drug mappings associated with this Prescription RXID.
						//This should mean it doesnt matter which one we remove to ensure the RxID is now unique.
						validMeds.RemoveAll(v => v.RXIdentifier == ID);
					} else {
						//We need to search the Valid mapping and check if any of the mappings are to a bad dispensing rule.					
						var validMedsWithDuplicateIDs = medsWithMappings.FindAll(a => a.RXIdentifier == ID); 
						if (validMedsWithDuplicateIDs.Count > 0) {
							var medToCheck = validMedsWithDuplicateIDs.First();
							ThirdPartyDrugMapping medMap;
							// Only the first mapped duplicate is checked. TryGetValue stops a
							// missing dictionary entry from throwing.
							if(medMappingDictionary.TryGetValue(medToCheck,out medMap) && medMap.InventoryDispensingRuleID == -1) {
								//This one needs to go.
								validMeds.RemoveAll(v => v.RXIdentifier == medToCheck.RXIdentifier);
							} else {
								retVal = false;
								break;
							}
						}
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Looks at each cached prescription that is neither cancelled nor suspended. For each, it
		/// counts the other prescriptions, cancelled or not, whose dates overlap it, and records
		/// the first one found; pairs that share an Id are skipped. It returns the counts and the
		/// partners as an object array of two dictionaries, which the caller casts back.
		/// </summary>
		private object[] GetOverlappingPrescriptions() {
			string CallStack = "GetOverlappingPrescriptions";
			try {
				Dictionary<PharmacyPrescription,int> resultDictionary = new Dictionary<PharmacyPrescription,int>();
				Dictionary<PharmacyPrescription,PharmacyPrescription> overlapedPrescriptions = new Dictionary<PharmacyPrescription,PharmacyPrescription>();
				foreach (var rx in _AllRxForPatient)
				{
					if (!rx.Cancelled && !rx.Suspended.HasValue) {
						var count = 0;
						foreach (var rxOverlpaCheck in _AllRxForPatient)
						{
							if(rx.Id != rxOverlpaCheck.Id && DoRxDateRangesOverlap(rx,rxOverlpaCheck)) {
								if(!overlapedPrescriptions.ContainsKey(rx))
									overlapedPrescriptions.Add(rx,rxOverlpaCheck);
								count += 1;
							}
						}
						resultDictionary.Add(rx,count);
					}
				}
				return new object[] { resultDictionary,overlapedPrescriptions };
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}

		private Boolean DoRxDateRangesOverlap(PharmacyPrescription rx1,PharmacyPrescription rx2) {
			string CallStack = "DoRxDateRangesOverlap";
			try {
				// A strict interval test plus a one-sided end-equals-start case. With A from the
				// 1st to the 5th and B from the 5th to the 9th, A against B is true because A ends
				// when B starts, but B against A is false.
				return (rx1.Start_date < rx2.End_date && rx2.Start_date < rx1.End_date) || rx1.End_date == rx2.Start_date;
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}
		/// <summary>
		/// Returns false and raises the "expired" notice only when the list is empty.
		/// </summary>
		private bool ValidateRxCount(List<SystmOneMedicationItem> validMeds) {
			if (validMeds.Count == 0) {
				var message = "All current prescriptions retrieved from SystmOne are expired.";
				var title = "No current prescriptions";
				GenerateNotificationMsgOrFlag(message,title,MethEnumerators.FlagSeverity.StopDose);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Counts distinct dispensing rule IDs among the mappings, ignoring -1. If there is more
		/// than one, it raises a notice and returns the count. Otherwise it returns 1, including
		/// when every mapping is -1 or the dictionary is empty.
		/// </summary>
		private int CheckForMultipleNonuniqueDispensingRules(Dictionary<SystmOneMedicationItem,ThirdPartyDrugMapping> medMappingDictionary) {
			string CallStack = "CheckForMultipleNonuniqueDispensingRules";
			try {
				//If you have more than one mapping whose Dispensing rules are not the same,
				// you will have an issue with the script.
				var distinctListNonZeroMappings = medMappingDictionary.Values.Where(v => v.InventoryDispensingRuleID != -1).GroupBy(g => g.InventoryDispensingRuleID).Select(grp => grp.First()).ToList();

				if(distinctListNonZeroMappings.Count > 1) {
					string message = "This patient has more than one active prescription in SystmOne, \n" +
						"each medication is currently mapped to a Solsalio dispensing rule. \n" +
						"This is an invalid condition. A Patient in Solsalio may only have one dispensable drug/dose combination.\n" +
						"Please contact support.";
					string title = "Warning: More than one mapping";
					GenerateNotificationMsgOrFlag(message,title,MethEnumerators.FlagSeverity.StopDose);
					return distinctListNonZeroMappings.Count;
				}
				return 1;
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}

		/// <summary>
		/// Keeps the existing list instance when there is one, so a caller holding
		/// NotificationFlags sees it emptied rather than replaced.
		/// </summary>
		private void InstantiateAndClearFlagsList() {
			string CallStack = "InstantiateAndClearFlagsList";
			try {
				if(NotificationFlags == null) {
					NotificationFlags = new List<Flag>();
				} else {
					NotificationFlags.Clear();
				}
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}

		/// <summary>
		/// Cancels cached prescriptions that have no surviving medication item and drops them from
		/// the cache. A prescription stays only when exactly one item matches its number and the
		/// prescription is valid, not suspended, and has Suspended_By_User_ID 0. Of the dropped
		/// ones, only those not already cancelled or suspended are cancelled, stamped and saved.
		/// </summary>
		private void TerminateNonLinkedRXs(List<SystmOneMedicationItem> validMeds) {
			string CallStack = "TerminateNonLinkedRXs";
			try {
				List<PharmacyPrescription> removedModList = new List<PharmacyPrescription>();
				// Collected first, because removing from _AllRxForPatient while enumerating it
				// would throw.
				foreach (var rx in _AllRxForPatient)
				{
					// The SystmOne identifier (RXIdentifier is lower case) is compared with the
					// lower-cased local number. A second match makes SingleOrDefault throw.
					if (validMeds.Where(m => m.RXIdentifier == rx.Pharmacy_prescription_number.ToLower() && rx.Valid && !rx.Suspended.HasValue && rx.Suspended_By_User_ID == 0).SingleOrDefault() == null) {
						removedModList.Add(rx);
					}
				}
				foreach (var rx in removedModList)
				{
					if(!rx.Cancelled && !rx.Suspended.HasValue) {
						rx.Cancelled = true;
						rx.Suspended = DateTime.Now;
						rx.Suspended_By_User_ID = 3;//SystmOne user is 3 in Solsalio
						this.SaveScript(rx);
					}
					// Prescriptions that are already cancelled or suspended leave the cache
					// without being saved again.
					_AllRxForPatient.Remove(rx);
				}
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}

		/// <summary>
		/// Cancels and saves every cached prescription, then empties the cache. This includes
		/// prescriptions already cancelled or suspended, whose suspension time is overwritten with
		/// now.
		/// </summary>
		private void TerminateAllRx() {
			string CallStack = "TerminateAllRx";
			try {
				foreach (var rx in _AllRxForPatient) {
					rx.Cancelled = true;
					rx.Suspended = DateTime.Now;
					rx.Suspended_By_User_ID = 3;//SystmOne user is 3 in Solsalio
					this.SaveScript(rx);
				}
				_AllRxForPatient.Clear(); //purge the RX for this patient
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}
		/// <summary>
		/// Finds the undeleted mapping for the item's product code. Returns null when there is
		/// none; two undeleted mappings for one code throw.
		/// </summary>
		private ThirdPartyDrugMapping GetMappingForMedicationItem(SystmOneMedicationItem medicationItem,List<ThirdPartyDrugMapping> thirdPartyDrugMappings) {
			try {
				return thirdPartyDrugMappings.Where(m => m.ThirdPartyDrugCode == medicationItem.ProductID && m.DrugCodeIsDeleted == false).SingleOrDefault();
			} catch (Exception) {
				throw;
			}
		}

		/// <summary>
		/// Ignores the incoming list, fetches the mappings again, and refills the three collections
		/// from validMeds. If items remain unmapped and "LockDrugMappings" is on, it warns only
		/// when nothing is mapped, then returns. If the preference is off, it opens the mapping
		/// dialog for each unmapped item whose product code has no mapping, and fetches the
		/// mappings again after each dialog. It then refills the collections and calls itself if
		/// any item is still unmapped. The collections are shared by reference, so the caller sees
		/// the final partition, but the list returned is the one fetched in this call.
		/// </summary>
		private List<ThirdPartyDrugMapping> EnsureThirdPartyDrugMappingsExist(List<ThirdPartyDrugMapping> thirdPartyDrugMapping,List<SystmOneMedicationItem> validMeds,List<SystmOneMedicationItem> medsWithoutMappings,List<SystmOneMedicationItem> medsWithMappings,Dictionary<SystmOneMedicationItem,ThirdPartyDrugMapping> medMappingDictionary) {
			string CallStack = "EnsureThirdPartyDrugMappingsExist";
			try {
				thirdPartyDrugMapping = System.Threading.Tasks.Task.Run(() => ThirdPartyDrugMappingServiceWrapper.GetThirdPartyDrugMappings(_AppObject.Server,1)).Result;
				//re-fill the meds without mappings
				GetMedMappingItems(validMeds,thirdPartyDrugMapping,medsWithoutMappings,medsWithMappings,medMappingDictionary);
				//Validate if any of these items have a missing drug mapping. If they do, launch the drug mapper..
				if(medsWithoutMappings.Count > 0) {
					if(MainPreferences.GetBoolPreference("LockDrugMappings")) {
						if(medsWithMappings.Count <= 0) {
							MessageBox.Show("No Solsalio applicable prescriptions exist for the patient.","Sync Complete");
						}
					}
					if(!MainPreferences.GetBoolPreference("LockDrugMappings")) {
						MessageBox.Show("One or more prescriptions from SystmOne have no Solsalio mapping defined." + Environment.NewLine + "You must create a mapping before continuing.","Mappings Required");
						foreach (var item in medsWithoutMappings) {
							// This check does not exclude deleted mappings, so a product code
							// whose only mapping is deleted gets no dialog.
							if(thirdPartyDrugMapping.Where(m => m.ThirdPartyDrugCode == item.ProductID).SingleOrDefault() == null) {
								var medList = new List<SystmOneMedicationItem>();
								medList.Add(item);
								DoSystmOneMapping(medList,SolsalioToSystmOneDrugMappingSelectionMode.enuMapOnly);
								//fetch the list again.
								thirdPartyDrugMapping = System.Threading.Tasks.Task.Run(() => ThirdPartyDrugMappingServiceWrapper.GetThirdPartyDrugMappings(_AppObject.Server,1)).Result;
							}
						}
						//document we need to do this twice because we just created another 1 at most
						GetMedMappingItems(validMeds,thirdPartyDrugMapping,medsWithoutMappings,medsWithMappings,medMappingDictionary);

						//Recurse
						if(medsWithoutMappings.Count > 0) {
							EnsureThirdPartyDrugMappingsExist(thirdPartyDrugMapping,validMeds,medsWithoutMappings,medsWithMappings,medMappingDictionary);
						}
					} else {
						return thirdPartyDrugMapping;
					}
				} else {
					return thirdPartyDrugMapping;
				}
				return thirdPartyDrugMapping;
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}

		/// <summary>
		/// Groups items by exact, case-sensitive RXIdentifier and returns true with the identifiers
		/// of groups larger than one. For example, "a", "A" and "a" yield just "a".
		/// </summary>
		private static Boolean GetDuplicateRxIdentifiers(List<SystmOneMedicationItem> validMeds,out List<string> duplicateRXIdentifiers) {
			duplicateRXIdentifiers = new List<string>();
			var list = validMeds.GroupBy(g => g.RXIdentifier).ToList();
			foreach (var grouping in list) {
				if(grouping.Count() > 1) {
					duplicateRXIdentifiers.Add(grouping.First().RXIdentifier);
				}
			}
			return duplicateRXIdentifiers.Count > 0;
		}

		/// <summary>
		/// Clears all three outputs and rebuilds them. An item with exactly one undeleted mapping
		/// for its ProductID is recorded with that mapping, and an item with none goes to the
		/// unmapped list. Two undeleted mappings for one code throw.
		/// </summary>
		private static void GetMedMappingItems(List<SystmOneMedicationItem> validMeds,List<ThirdPartyDrugMapping> thirdPartyDrugMapping,List<SystmOneMedicationItem> medsWithoutMappings,List<SystmOneMedicationItem> medsWithMappings,Dictionary<SystmOneMedicationItem,ThirdPartyDrugMapping> medMapping) {
			string CallStack = "GetMedMappingItems";
			try {
				medsWithoutMappings.Clear();
				medsWithMappings.Clear();
				medMapping.Clear();

				foreach (var item in validMeds) {
					//We never match should the mapping be NULL.
					//This means if they fail to map this item it could show zero valid scripts when they actually have them.
					var map = thirdPartyDrugMapping.Where(m => m.ThirdPartyDrugCode == item.ProductID && m.DrugCodeIsDeleted == false).SingleOrDefault();
					if(map != null) {
						medMapping.Add(item,map);
						medsWithMappings.Add(item);
					} else {
						medsWithoutMappings.Add(item);
					}
				}
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}

		/// <summary>
		/// Builds a new type-1 mapping from the item's product code and name to the chosen
		/// dispensing rule. It saves the mapping through the service using the parent form's server
		/// handle, stores the returned value as the mapping's ID, and returns the mapping.
		/// </summary>
		public ThirdPartyDrugMapping SaveMapping(InventoryDispenseListView dispensingRule,SystmOneMedicationItem medItem) {
			string CallStack = "SaveMapping";
			try {
				ThirdPartyDrugMapping map = new ThirdPartyDrugMapping() {
					ID = 0,
					InventoryDispensingRuleID = dispensingRule.ID,
					ThirdPartyDrugCode = medItem.ProductID,
					ThirdPartyDrugCodeMappingTypeID = 1, // always 1
					ThirdPartyDrugDesc = medItem.DrugName,
					DispensingRuleDisplayDesc = "SystmOne mapping " + medItem.ProductID,
					DrugCodeIsDefault = false,
					DrugCodeIsDeleted = false,
					DrugCodeIsInUse = false,
					DrugCodeMeasureQualifierTypeDesc = "",
					DrugCodeMeasureQualifierTypeNaturalID = 0,
					DrugCodeQualifierTypeDesc = "",
					DrugCodeQualifierTypeNaturalID = 0,
					DrugCodeQuantity = 0,
					DrugCodeTypeDesc = "",
					DrugCodeUnitPrice = 0,
					UserId = 3 //SystmOne User ID
				};
				map.ID = System.Threading.Tasks.Task.Run(() => ThirdPartyDrugMappingServiceWrapper.SaveThirdPartyDrugMappings(_SDIParent.Server,map)).Result;
				return map;
			} catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME,CallStack);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlex) {
				throw new TortaraException("",CLASS_NAME,CallStack,sqlex);
			}
			catch (Exception ex) {
				throw new TortaraException("",CLASS_NAME,CallStack,ex);
			}
		}
	}
}
