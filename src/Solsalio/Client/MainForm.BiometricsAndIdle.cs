/*
 * Identifies and verifies patients by biometric ID, opens help pages, checks billing charges
 * against active claims, applies user hotkeys and locks the session after a period without input.
 * Identification runs from toolIdentify_Click through BioIdentify and BioIdentifyPatient to
 * LoadPatientByBioID, which relies on GetPatientIDFromBioID. Both are gated by the UsesBiometrics
 * client setting and the UseBioMetricIDonDosing preference. For idle locking, PreFilterMessage
 * stamps _lastActivityTime on input, Application_Idle compares it with _idleTimeLimit and calls
 * SetAppIdle, and one of the two unlock methods closes the stored _inactivityPage and clears
 * isIdleLocked. Event handlers show errors with Error.Show, while the other methods rethrow them
 * as TortaraException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Data;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Forms;
using Solsalio.Client.Pump;
using Solsalio.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using System.Data.Common;
using ActiproSoftware.DockableWindow;
using ExtAPI.MPM;
using Tortara.Framework.WebAPI.Shared;
using static Tortara.Framework.WebAPI.Shared.CommonEnumerators;
using Tortara.Framework.WebAPI.Shared.Biometrics.DTOs;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Solsalio.Client.LogIn.Interfaces;
using Solsalio.Client.LogIn.IAM;
using Tortara.Identity.Client;
using Xceed.SmartUI;
using Tortara.Framework.WebAPI.Shared.Interfaces;
using Tortara.Framework.Report.Rendering;
using Solsalio.Common;
using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared.Interfaces;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;

namespace Solsalio.Client
{
	public partial class MainForm : SdiForm, IMessageFilter, IReloginProvider
	{
		/// <summary>
		/// Looks the ID up with GetPatientIDFromBioID and displays the patient on a match. On no
		/// match it shows a message and calls SetPatient(0). Either way it returns the looked-up
		/// value, so callers get the patient ID or -1.
		/// </summary>
		public int LoadPatientByBioID(String biometricID)
		{
			string METHOD_NAME = "LoadPatientByBioID";
			try
			{
				// -1 is the value GetPatientIDFromBioID returns when all three of its lookups
				// fail.
				int patientID = GetPatientIDFromBioID(biometricID);
				if (patientID != -1)
				{
					DisplayLoadedPatient(patientID);
				}
				else
				{
					MessageBox.Show("No patient was found with a matching biometric record.");
					SetPatient(0);
				}
				return patientID;
			}
			catch (TortaraException exc)
			{
				// TortaraExceptions get this method added to their call stack and are rethrown.
				// Other exceptions are wrapped with the class and method name, so callers only
				// ever see TortaraException.
				exc.CallStack.Push( CLASS_NAME, METHOD_NAME ); 
				throw exc;
			}
			catch (SqlException exc)
			{ 
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
		}

		/// <summary>
		/// Tries three sources in turn and stops at the first hit: the dvAllPatients view as it is,
		/// then the same view after reloading the patient search combo, then a full patient list
		/// fetched from the server. It returns the matching row's patient_id as an int, or -1 when
		/// none of the three contains the ID.
		/// </summary>
		public int GetPatientIDFromBioID(String biometricID)
		{
			string METHOD_NAME = "GetPatientIDFromBioID";
			int intRow;
			int returnValue;
			try
			{
				// DataView is a reference type, so dvActualPatients is the same object as
				// dvAllPatients, not a copy; setting Sort here also re-sorts the shared view.
				DataView dvActualPatients = dvAllPatients;
				dvActualPatients.Sort = "bio_id";
				// Find searches on the column named in Sort, so Sort must be set first. It returns
				// the row's index in the sorted view, or -1 when no bio_id equals the value.
				intRow = dvActualPatients.Find(biometricID);
				if (intRow > -1)
				{
					returnValue = Convert.ToInt32(dvActualPatients[intRow]["patient_id"]);
				}
				else
				{
					// The current patient ID is saved and then restored with SetPatient around the
					// reload, so the retry leaves the same patient selected.
					int currentPatientID = this.CurrentPatientID;
					this.LoadPatientSearchCombo(true, true, false);
					SetPatient(currentPatientID);
					// dvAllPatients is read again and re-sorted after the reload, so the retry
					// searches whatever view the reload left in that member.
					dvActualPatients = dvAllPatients;
					dvActualPatients.Sort = "bio_id";
					intRow = dvActualPatients.Find(biometricID);
					if (intRow > -1)
					{
						returnValue = Convert.ToInt32(dvActualPatients[intRow]["patient_id"]);
					}
					else
					{
						DataSet ds = new DataSet();
						// The server call is waited on synchronously through Task.Run and .Result,
						// which blocks the calling thread until the call finishes. A failure
						// surfaces as an AggregateException, which the general catch wraps. This
						// result replaces the empty DataSet created just above.
						ds = Task.Run(async () => await RemoteDataAccessServiceWrapper.GetData("patient_retrieve_list_p", false, new object[] { true, null, null, true, Solsalio.Common.Common.GetDelimetedCurrentSites( appObject.SiteList.UserActiveSites) })).Result;
						// Only the first returned table is searched; an empty table makes Find
						// return -1, which ends as the -1 result.
						DataView dvListPatients = ds.Tables[0].DefaultView;
						dvListPatients.Sort = "bio_id";
						intRow = dvListPatients.Find(biometricID);
						if (intRow > -1)
						{
							returnValue = Convert.ToInt32(dvListPatients[intRow]["patient_id"]);
						}
						else
						{
							returnValue = -1;
						}
					}
				}
				return returnValue;
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push( CLASS_NAME, METHOD_NAME ); 
				throw exc;
			}
			catch (SqlException exc)
			{ 
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
		}

		/// <summary>
		/// Returns -1 when biometric dosing is off, when the NEC or Iris capture yields "-1", or
		/// when the captured ID matches no patient. It returns 0 when the DigitalPersona dialog
		/// finds no one or the type is Iemlogic or unrecognised. Otherwise it returns the
		/// identified patient ID.
		/// </summary>
		public int BioIdentifyPatient()
		{
			string METHOD_NAME = "BioIdentifyPatient";
			try
			{
				string result = "";
				bool useBio = Tortara.Framework.Common.Forms.ClientSettings.UsesBiometrics;
				// Both the client-wide UsesBiometrics setting and the UseBioMetricIDonDosing
				// preference must be true; otherwise nothing is captured and -1 is returned.
				if(appObject.Preferences.GetBoolPreference("UseBioMetricIDonDosing") && useBio == true)
				{
                    // The preference holds the enum's integer value as text. Convert.ToInt32
                    // throws on non-numeric text, and that error is wrapped in a TortaraException
                    // below.
                    BiometricTypes biometricType = (BiometricTypes)Convert.ToInt32(appObject.Preferences.GetPreference("TypeofBiometricBeingUsedonDosing"));
            
					switch(biometricType)
					{
						case BiometricTypes.enuIris:
						case BiometricTypes.enuNEC:
							// Iris and NEC share one capture path. Every setting it needs comes
							// from preferences, and the polling interval is parsed as an int. It
							// returns the biometric ID as a string, with "-1" meaning no capture.
							result = Tortara.Framework.Common.Forms.CommonMethods.BioIdentifyClient(
								biometricType,
								appObject.Server,
								appObject.Preferences.GetBoolPreference("BiometricFileIncludesMachineName"),
								appObject.Preferences.GetPreference("BiometricPollingFolder"),
								Convert.ToInt32(appObject.Preferences.GetPreference("BiometricPollingInterval")),
								appObject.Preferences.GetPreference("BiometricServerMachineName"),
								appObject.Preferences.GetPreference("BiometricSpecFilePath"),
								appObject.Preferences.GetPreference("BiometricClientApplicationName"),
								appObject.Preferences.GetBoolPreference("AuditBiometricTransactions"),
								appObject.Preferences.GetPreference("BiometricAuditPath"));
							if (result != "-1")
							{
								// A captured ID still goes through LoadPatientByBioID, so this can
								// still return -1 when no patient carries that bio_id.
								return LoadPatientByBioID(result);
							}
							else
							{
								return -1;
							}

						case BiometricTypes.enuDigitalPersona:
                            // The dialog runs its own patient search in Patient mode and skips the
                            // bio_id lookups. The using block disposes it after its result is
                            // read, including on both return paths.
                            using(Tortara.Framework.Biometrics.DigitalPersonaFingerIdentify dpfi = new  Tortara.Framework.Biometrics.DigitalPersonaFingerIdentify(this.Server, 1, Tortara.Framework.Biometrics.FingerprintSearchMode.Patient, 0))
                            {
                                dpfi.ShowDialog();
                                int identifiedPatientID = dpfi.IdentifiedPatientID;
                                // Only an ID above 0 counts as a match; anything else returns 0,
                                // not the -1 used elsewhere in this method.
                                if (identifiedPatientID > 0)
                                {
                                    SetPatient(identifiedPatientID);
                                    return identifiedPatientID;
                                }
                                else
                                {
                                    return 0;
                                }
                            }
						case BiometricTypes.Iemlogic:
						default:
							// Unsupported types capture nothing; focus goes back to the active
							// document and 0 is returned.
							activeDoc.Focus();
							return 0;
					}
				}
				return -1;
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push( CLASS_NAME, METHOD_NAME ); 
				throw exc;
			}
			catch (SqlException exc)
			{ 
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
		}

		/// <summary>
		/// Checks a fingerprint against the patient already loaded rather than searching. It
		/// returns the dialog's VerifyResultDTO for Verified, NoMatch and NoFingerOnFile, and a new
		/// DTO marked Exception in every other case. Passing false for displayResultMessage
		/// suppresses the result message boxes but not the NEC/Iris notice.
		/// </summary>
		public BiometricDTO BioVerifyPatient(bool displayResultMessage = true)
		{
			string METHOD_NAME = "BioVerifyPatient";
			try
			{
				bool useBio = Tortara.Framework.Common.Forms.ClientSettings.UsesBiometrics;
				if(appObject.Preferences.GetBoolPreference("UseBioMetricIDonDosing") && useBio == true)
				{
					BiometricTypes biometricType = (BiometricTypes)Convert.ToInt32(appObject.Preferences.GetPreference("TypeofBiometricBeingUsedonDosing"));
                    switch (biometricType)
					{
						case BiometricTypes.enuIris:
						case BiometricTypes.enuNEC:
							MessageBox.Show("BioVerify is not currently implemented for NEC/Iris biometrics." + Environment.NewLine + "Please switch to digital persona OR turn off biometric verification on dosing to " + Environment.NewLine + "go back to biometric identification mode");
							// NEC and Iris are refused for verification; the caller receives an
							// Exception result after the message.
							return new BiometricDTO(){ bioverifyResult = BioverifyResult.Exception};

						case BiometricTypes.enuDigitalPersona:
                            // Verify mode is given CurrentPatientID as the patient to compare the
                            // fingerprint with.
                            using(Tortara.Framework.Biometrics.DigitalPersonaFingerIdentify dpfi = new  Tortara.Framework.Biometrics.DigitalPersonaFingerIdentify(this.Server, 1, Tortara.Framework.Biometrics.FingerprintSearchMode.Verify, this.CurrentPatientID))
                            {
                                Tortara.Framework.WebAPI.Shared.Biometrics.DTOs.BiometricDTO result;
                                dpfi.ShowDialog();
                                string resultMsg = "";
                                string captionMsg = "";
                                if (dpfi.VerifyResultDTO.bioverifyResult == BioverifyResult.Verified)
                                {
                                    resultMsg = "Patient Verified";
                                    captionMsg = "Verified";
                                    if (displayResultMessage)
                                    {
                                        MessageBox.Show(resultMsg, captionMsg);
                                    }
                                    result = dpfi.VerifyResultDTO;
                                    return result;
                                }
                                else if (dpfi.VerifyResultDTO.bioverifyResult == BioverifyResult.NoMatch)
                                {
                                    resultMsg = "The Patient loaded does not match the fingerprint provided.";
                                    captionMsg = "Verification Failed";
                                    if (displayResultMessage)
                                    {
                                        MessageBox.Show(resultMsg, captionMsg);
                                    }
                                    result = dpfi.VerifyResultDTO;
                                    return result;
                                }
                                else if (dpfi.VerifyResultDTO.bioverifyResult == BioverifyResult.NoFingerOnFile)
                                {
                                    resultMsg = "The Patient loaded does not have any fingerprints registered.";
                                    captionMsg = "Verification Failed";
                                    if (displayResultMessage)
                                    {
                                        MessageBox.Show(resultMsg, captionMsg);
                                    }
                                    result = dpfi.VerifyResultDTO;
                                    return result;
                                }
                            }
                       
                            // Reached when the dialog reports any result other than the three
                            // handled above, after the using block has disposed it.
                            return new BiometricDTO() { bioverifyResult = BioverifyResult.Exception };
                        default:
                            activeDoc.Focus();
							return new BiometricDTO() { bioverifyResult = BioverifyResult.Exception };
					}
				}
				// With biometric dosing turned off the caller receives the same Exception result
				// as an unsupported type.
				return new BiometricDTO() { bioverifyResult = BioverifyResult.Exception };
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push( CLASS_NAME, METHOD_NAME ); 
				throw exc;
			}
			catch (SqlException exc)
			{ 
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
		}

		/// <summary>
		/// Builds the URL from this.Server plus "/WebHelp/" plus the partial path; for example, a
		/// partial path of guide/page.htm is appended right after /WebHelp/. The page opens as a
		/// modal GenericWebView2Host document, unlike ShowScreenHelp, which opens a document from
		/// HelpServerURL.
		/// </summary>
		public void ShowHelpPopUpDialog(string helpCaption, string partialHelpURL)
		{

			string METHOD_NAME = "ShowHelpPopUpDialog";
			try
			{
				string fullHelpUrl = this.Server + "/WebHelp/" + partialHelpURL;
				base.ShowDialogDoc("Tortara.Framework.Forms.GenericWebView2Host", helpCaption, 0, false, 0, 0, new object[] { fullHelpUrl, GenericWebView2Host.urlType.other });
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push( CLASS_NAME, METHOD_NAME ); 
				throw exc;
			}
			catch (SqlException exc)
			{ 
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
		}

		/// <summary>
		/// Does nothing when activeDoc is null. split must have at least four items: split[2] is
		/// passed through to ShowDoc, and split[3] must parse with Convert.ToBoolean ("True" or
		/// "False"), otherwise a FormatException is wrapped and rethrown.
		/// </summary>
		public void ShowScreenHelp(SdiChildDoc activeDoc, string[] split)
		{
			string METHOD_NAME = "";
			try
			{
				string helpURL = "";

				string helpCaption = "Solsalio Help";
				string appVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
				if (activeDoc != null)
                {
					// A screen with no partial help path only gets help if the user accepts the
					// prompt to open the main user guide.
					if (activeDoc.PartialHelpURL == null || activeDoc.PartialHelpURL.Length == 0)
					{
						if (MessageBox.Show("There is no help currently associated with this screen.  " +
							"Would you like to go to the Main Help page?",
							"No Help Found", MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
							helpURL = HelpServerURL + "/WebHelp/Solsalio_User_Guide.htm";
							helpCaption = "Solsalio Help";
							// The parameter activeDoc hides the form's activeDoc member, so this
							// assignment changes only the local parameter.
							activeDoc = ShowDoc(
								"Tortara.Framework.Forms.GenericWebView2Host",
								helpCaption,
								this.CurrentPatientID.ToString(),
								split[2],
								Convert.ToBoolean(split[3]),
								new object[] { helpURL, GenericWebView2Host.urlType.other });
						}
					}
					else
					{
						helpURL = HelpServerURL + "/WebHelp/" + activeDoc.PartialHelpURL;
						// The screen's own HelpCaption becomes the caption of the help document,
						// in place of the default set above.
						helpCaption = activeDoc.HelpCaption.ToString();
						activeDoc = this.ShowDoc(
							"Tortara.Framework.Forms.GenericWebView2Host",
							helpCaption,
							this.CurrentPatientID.ToString(),
							split[2],
							Convert.ToBoolean(split[3]),
							new object[] { helpURL, GenericWebView2Host.urlType.other });
					}
				}
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push( CLASS_NAME, METHOD_NAME ); 
				throw exc;
			}
			catch (SqlException exc)
			{ 
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
		}
		
		/// <summary>
		/// Toolbar entry point for identification. It repeats the biometric gating check and
		/// discards the ID that BioIdentifyPatient returns.
		/// </summary>
		private void BioIdentify()
		{
			string METHOD_NAME = "BioIdentify";
			try
			{
				bool useBio = Tortara.Framework.Common.Forms.ClientSettings.UsesBiometrics;
				if(appObject.Preferences.GetBoolPreference("UseBioMetricIDonDosing") && useBio == true)
				{
					BioIdentifyPatient();
				}
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push( CLASS_NAME, METHOD_NAME ); 
				throw exc;
			}
			catch (SqlException exc)
			{ 
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
		}
		
		/// <summary>
		/// True only when the oMPM object exists and reports IsLoginned; a null oMPM counts as no
		/// access.
		/// </summary>
		public bool UserHasMPMAccess()
		{
			string METHOD_NAME = "UserHasMPMAccess";
			try
			{
				if (oMPM == null || oMPM.IsLoginned == false)
				{ 
					return false;
				}
				else
				{
					return true;
				}
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push( CLASS_NAME, METHOD_NAME ); 
				throw exc;
			}
			catch (SqlException exc)
			{ 
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
		}
		
		/// <summary>
		/// Errors end here: like the other event handlers in this class, it shows them with
		/// Error.Show instead of rethrowing.
		/// </summary>
		private void MainForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			string METHOD_NAME = "MainForm_KeyDown";
			try
			{
				CheckUserScreenHotkeys(e);
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push( CLASS_NAME, METHOD_NAME );
				Tortara.Framework.Common.Error.Show(exc);
			}
			catch (SqlException exc)
			{ 
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
			catch (Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}

		/// <summary>
		/// Copies the identifiers into a BillingClaimAffectedDTO and asks the billing service,
		/// synchronously, whether an active claim references the item. If none does, it returns
		/// true. If one does and warnOnly is true, it returns the user's OK or Cancel choice to go
		/// on with unclaimed data only. If warnOnly is false, it shows a message and returns false.
		/// </summary>
		public bool AllowChange(int caseNoteId, int schedEventId, int drugScreenId, int doseDtlId, int documentId, int chargeNaturalId, DateTime chargeDate, decimal units, bool isDelete, bool warnOnly = false)
		{
			BillingClaimAffectedDTO dto = new BillingClaimAffectedDTO();
			dto.CaseNoteId = caseNoteId;
			dto.SchedEventId = schedEventId;
			dto.DrugScreenId = drugScreenId;
			dto.InvTransDoseDtlId = doseDtlId;
			dto.DocumentId = documentId;
			dto.ChargeNaturalId = chargeNaturalId;
			dto.ChargeDate = chargeDate;
			dto.Units = units;
			dto.IsDelete = isDelete;
			dto.WarnOnly = warnOnly;
			bool result = false;
			// There is no try/catch in this method, so a service failure reaches the caller as the
			// AggregateException thrown by .Result.
			result = Task.Run(async () => await BillingChargesWrapper.ClaimAffected( dto)).Result;
			if (result)
			{
				if (warnOnly == true)
				{
					return MessageBox.Show("The part of this charge referenced by active claims cannot be altered. Continue action for unclaimed data only?", 
						"Claimed Data Detected", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK;
				}
				else
				{
					MessageBox.Show("This item is currently referenced by an active claim. If you wish to make this change the service line needs to be deleted first.");
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Makes the same decision for a whole list of charges with one MultiClaimAffected call. It
		/// returns true when none of them is claimed, and otherwise follows the same warnOnly rules
		/// as the single-item overload.
		/// </summary>
		public bool AllowChange(List<BillingCharge> charges, bool warnOnly)
		{
			if (Task.Run(async () => await BillingChargesWrapper.MultiClaimAffected( this.Server, charges)).Result)
			{
				if (warnOnly == true)
				{
					
					return MessageBox.Show("The part of these charges referenced by active claims cannot be altered. Continue action for unclaimed data only?", 
						"Claimed Data Detected", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK;
				}
				else
				{
					MessageBox.Show("Some charges are currently referenced by active claim(s). If you wish to make this change the service line(s) needs to be deleted first.");
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Acts only when there is an active document with a focused control, since that control
		/// receives the hotkey text.
		/// </summary>
		private void CheckUserScreenHotkeys(KeyEventArgs e)
		{
			string METHOD_NAME = "CheckUserScreenHotkeys";
			try
			{
				if (activeDoc != null && activeDoc.ActiveControl != null)
				{
					// The patient display name is split on '-', and only the second piece is
					// passed on. For example, "ID-Name" gives "Name", "1-A-B" gives "A", and a
					// name with no '-' gives "".
					string[] split = Convert.ToString(CurrentPatientDisplayName).Split('-');
					HotKeys.SetText(activeDoc.ActiveControl, e, appObject.UserHotKeys, CurrentDisplayID, split.Length < 2 ? "" : split[1]);
				}
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push( CLASS_NAME, METHOD_NAME ); 
				throw exc;
			}
			catch (SqlException exc)
			{ 
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
		}

		/// <summary>
		/// Errors from the identification path are shown to the user here rather than propagated.
		/// </summary>
		private void toolIdentify_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "toolIdentify_Click";
			try
			{ 
				BioIdentify();
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push( CLASS_NAME, METHOD_NAME );
				Tortara.Framework.Common.Error.Show(exc);
			}
			catch (SqlException exc)
			{ 
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
			catch (Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}
		private void Status_Click(object sender, SmartItemClickEventArgs e)
		{
			string METHOD_NAME = "Status_Click";
			try
			{
				// Shows a fixed notification message; errors from it are shown, not rethrown.
				MessageBox.Show("hello this is your notification!", "Notification", MessageBoxButtons.OK);
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push( CLASS_NAME, METHOD_NAME ); 
				Tortara.Framework.Common.Error.Show(exc);
			}
			catch (SqlException exc)
			{ 
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
			catch (Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}

		#region --- Events ---

		/// <summary>
		/// Stops notificationTimer by setting both its due time and period to Timeout.Infinite, so
		/// no further callbacks are scheduled once closing starts; the null check covers a timer
		/// that was never created.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			string METHOD_NAME = "MainForm_FormClosing";
			try
			{
				if (notificationTimer != null)
				{
					notificationTimer.Change(Timeout.Infinite, Timeout.Infinite);
				}
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push( CLASS_NAME, METHOD_NAME );
				Tortara.Framework.Common.Error.Show(exc);
			}
			catch (SqlException exc)
			{ 
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
			catch (Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}
		#endregion -- Events ---
		private void dwManager_DocumentWindowClosed_1(object sender, DWDocumentWindowEventArgs e)
		{

		}

		/// <summary>
		/// The initial notification check runs from Shown, so it starts after the form first
		/// becomes visible.
		/// </summary>
		private void MainForm_Shown(object sender, EventArgs e)
		{
			string METHOD_NAME = "MainForm_Shown";
			try
			{
				RunInitialNotificationCheck();
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push( CLASS_NAME, METHOD_NAME );
				Tortara.Framework.Common.Error.Show(exc);
			}
			catch (SqlException exc)
			{ 
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
			catch (Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}

		#region --- Idle Break ---

		/// <summary>
		/// Only mouse move, mouse wheel, key down and key up count as activity; mouse button
		/// messages are not in the list.
		/// </summary>
		private bool isUserInput(Message m)
		{
			switch (m.Msg)
			{
				case 0x0200: // WM_MOUSEMOVE
				case 0x020A: // WM_MOUSEWHEEL
				case 0x0100: // WM_KEYDOWN
				case 0x0101: // WM_KEYUP
					return true;
				default:
					return false;
			}
		}



		/// <summary>
		/// Records the time of each user-input message. It returns false every time, so no message
		/// is consumed and normal dispatch continues. It only sees messages once registered as a
		/// message filter with Application.AddMessageFilter.
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			try
			{
				if (isUserInput(m)) _lastActivityTime = DateTime.Now;

				return false;
			}
			catch (Exception ex)
			{
				throw;
			}
		}

		/// <summary>
		/// Idle fires when the message queue has emptied. The time since the last input is compared
		/// in minutes with _idleTimeLimit, and a limit of 0 or less turns locking off. For example,
		/// with a limit of 15 and input last seen 16 minutes ago, a visible window is locked
		/// through SetAppIdle.
		/// </summary>
		private void Application_Idle(object sender, EventArgs e)
		{
			string METHOD_NAME = "Application_Idle";
			try
			{
				// While isIdleLocked is set, no new lockout starts, which keeps a locked session
				// from opening a second lockout form.
				if (!isIdleLocked && is_logged_in == true)
				{
					TimeSpan inactiveFor = DateTime.Now - _lastActivityTime;
					if (_idleTimeLimit > 0 && inactiveFor.TotalMinutes > _idleTimeLimit && WindowState != FormWindowState.Minimized)
					{
						SetAppIdle();
					}
					else if (_idleTimeLimit > 0 && inactiveFor.TotalMinutes > _idleTimeLimit && WindowState == FormWindowState.Minimized)
					{
						// A minimized window is only marked locked. No form is shown, and since
						// the check above skips locked sessions, the window stays locked until an
						// unlock method clears the flag.
						isIdleLocked = true;
					}
				}
				// _ignore_action is reset on every idle pass, whether or not a lock happened.
				_ignore_action = false;
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push( CLASS_NAME, METHOD_NAME );
				Tortara.Framework.Common.Error.Show(exc);
			}
			catch (SqlException exc)
			{ 
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
			catch (Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exc));
			}
		}

		/// <summary>
		/// isIdleLocked is set before ShowlockoutForm blocks on its modal dialog. When the dialog
		/// returns, _lastActivityTime is reset, so the next idle pass measures from the unlock
		/// instead of from the stale time and does not lock again at once.
		/// </summary>
		private void SetAppIdle()
		{
			try
			{
				isIdleLocked = true;
				ShowlockoutForm();
				_lastActivityTime = DateTime.Now;
			}
			catch (Exception ex)
			{
				throw;
			}
		}
		/// <summary>
		/// IsIAMMode chooses between the plain and IAM lockout forms. Either form is placed over
		/// the main form and shown modally with this form as owner. It is kept in _inactivityPage
		/// so the matching unlock method can close it.
		/// </summary>
		private void ShowlockoutForm()
		{
			string METHOD_NAME = "ShowlockoutForm";
			try
			{
				if (IsIAMMode == false)
				{
					_inactivityPage = new InactivityLogIn(this);
                    var typedInactivity = (InactivityLogIn)_inactivityPage;
                    typedInactivity.StartPosition = FormStartPosition.Manual;
                    // The Size set on the next line replaces the size given here, so only the
                    // location survives. For example, a 1000 by 800 form at (100,100) gets a
                    // lockout form at (110,135) sized 980 by 740.
                    typedInactivity.DesktopBounds = new Rectangle(new Point(Location.X + 10, Location.Y + 35), new Size(Width - 50, Height - 20));
                    typedInactivity.Size = new Size(Width - 20, Height - 60);
                    typedInactivity.BringToFront();
                    typedInactivity.ShowDialog((IWin32Window)this);
				}
				else
				{
					// The IAM form also receives the current IAM user's entry point and the suffix
					// from GetIamServerLockSuffix.
					_inactivityPage = new IAMInactivityLogin(this,
						MasterAuthTokenSingleton.Instance.IAMUser.IAMEntryPoint,
						GetIamServerLockSuffix());
                    var typedInactivity = (IAMInactivityLogin)_inactivityPage;
                    typedInactivity.StartPosition = FormStartPosition.Manual;
                    typedInactivity.DesktopBounds = new Rectangle(new Point(Location.X + 10, Location.Y + 35), new Size(Width - 50, Height - 20));
                    typedInactivity.Size = new Size(Width - 20, Height - 60);
                    typedInactivity.BringToFront();
                    typedInactivity.ShowDialog((IWin32Window)this);
				}
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push( CLASS_NAME, METHOD_NAME ); 
				throw exc;
			}
			catch (SqlException exc)
			{ 
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
			}
		}

		/// <summary>
		/// Does nothing when no lockout form is stored, which leaves isIdleLocked unchanged.
		/// Otherwise it closes and disposes the form, stores the new token in
		/// MasterAuthTokenSingleton, and copies it onto the current RemotePrincipal before clearing
		/// isIdleLocked.
		/// </summary>
		public void UnlockFromInactivity(string newAuthToken)
		{
			try
			{
				if (_inactivityPage != null)
				{
					((InactivityLogIn)_inactivityPage).Close();
					((InactivityLogIn)_inactivityPage).Dispose();
					_inactivityPage = null;
					// The singleton is updated first because the next statement reads the
					// principal's token back from it.
					MasterAuthTokenSingleton.Instance.AuthToken = newAuthToken;
					((RemotePrincipal)Thread.CurrentPrincipal).AuthenticationToken = MasterAuthTokenSingleton.Instance.AuthToken;
					isIdleLocked = false;
				}
			}
			catch (Exception ex)
			{
				throw;
			}
		}



		/// <summary>
		/// Does nothing when no lockout form is stored. Otherwise it closes and disposes the form,
		/// copies the access-token expiry, the access token and the refresh token into the
		/// singleton's IAMUser, and sets the principal's token from the singleton's AuthToken
		/// before clearing isIdleLocked.
		/// </summary>
		public void UnlockFromInactivityIAM(IdentityLoginUser identityUser)
		{
			try
			{
				if (_inactivityPage != null)
				{
					((IAMInactivityLogin)_inactivityPage).Close();
					((IAMInactivityLogin)_inactivityPage).Dispose();
					_inactivityPage = null;
					MasterAuthTokenSingleton.Instance.IAMUser.AccessTokenExpires = identityUser.AccessTokenExpires;
					MasterAuthTokenSingleton.Instance.IAMUser.AccessToken = identityUser.AccessToken;
					MasterAuthTokenSingleton.Instance.IAMUser.RefreshToken = identityUser.RefreshToken;
					((RemotePrincipal)Thread.CurrentPrincipal).AuthenticationToken = MasterAuthTokenSingleton.Instance.AuthToken;
					isIdleLocked = false;
				}
			}
			catch (Exception ex)
			{
				throw;
			}
		}


		#endregion --- Idle Break ---		
	}
}
