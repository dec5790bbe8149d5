/*
 * Records a patient's dose in three stages. First, for each single dose that is not skipped, it
 * draws the amounts from the in-memory source bottles, spreading any shortfall over further
 * bottles. It encodes the resulting splits into three semicolon-separated strings: window doses,
 * day-of takeouts and later takeouts. Those strings go to DoseServiceWrapper.DosePatient in one
 * DTO, together with charges, payment, collector and other-medication details, and the call
 * returns a transaction header id. When the id is not -1, follow-up steps write logs, charges and
 * the signature image, open or close bottles that still hold stock, and show the success dialog
 * that decides where the form goes next.
 */
using System;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Web;
using System.Linq;
using System.Threading.Tasks;
using Janus.Windows.CalendarCombo;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Solsalio.Integration.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Remote.Shared;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Remote.Shared.Inventory;
using Tortara.Framework.Remote.Shared.Enumerators;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.DTOs;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Core;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.OpenBottles;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Dosing;
using Solsalio.Client;
using CommonMethods = Tortara.Framework.Common.CommonMethods;

namespace Solsalio.Client {
	#region class DosePatientRx
	/// <summary>
	/// Summary description for DosePatientRx.
	/// </summary>
	public partial class DosePatientRx : MethCenteredSDIChildDoc, ISolsalioForm {
		#region Private Other. Functions
		#region Enter/Exit/Error Handlers
		/// <summary>
		/// Takes part of its input from the parameters and the rest from form state:
		/// singleDoseCollection, SourceBottleCollection, dose and the combo boxes. bApplyCharges
		/// can be forced to false inside the method. A positive iexception_type_id turns on the
		/// override audit. The bottle amounts in SourceBottleCollection are decremented in place,
		/// so the running stock is shared by every single dose handled in one call. Errors come out
		/// as TortaraException.
		/// </summary>
		private void DosePatientSP(int iPatientID,
			int iNumberOfDoses,
			double dblTotalDoseAmount,
			int iDrugTypeId,
			int iPrimaryDoseTypeId,
			string sCurrentPhase,
			int iSpecialTakeouts,
			int iDosesReturned,
			int iEmptiesReturned,
			string sCommentText,
			bool bApplyCharges,
			int iexception_type_id) {
			const string sMethodName = "DosePatientSP()";

			try {
				WriteDebug("In DosePatientSP", true);
				// Raised for the whole call. The finally block lowers it again, so it is false
				// after any early return or exception.
				bIsDosing = true;

				int iUserID = 0;
				bool bPrimaryDoseAmountDone = false;
				bool bSecondaryDoseAmountDone = false;
				bool bThirdDoseAmountDone = false;
				SplitInventoryCollection splitInventoryCollection = null;

				string sDoseDayWindowInfo = "";
				string sDoseDayTakeOutInfo = "";
				string sTakeoutDoseInfo = "";
				string sOtherMedsDoseInfo = "";
				int iTakeoutDayOffset;

				string key;

				double dblPaymentAmount = 0.0;
				double dblDiscountAmount = 0.0;
				string sPatientChargeAmounts = "";
				string sInsuranceChargeAmounts = "";

                BulkBottleInfo first_zing_bottle = null;
                // Looked up only when batch takeouts use the zing workstation. It is the first
                // open bottle there whose dose type and drug type match the selected combo values,
                // or null when none matches; the null case stops dosing further down.
                if(ZingBatchTakeoutsDosing)
                {
                    first_zing_bottle = (from bbi in MainSDIForm.LoadOpenBottleCollection(AppSettings.ZingWorkstationName) where bbi.DoseTypeId == Convert.ToInt16(cboDoseType.SelectedValue) && bbi.DrugTypeId == Convert.ToInt16(cboDrugType.SelectedValue) select bbi).FirstOrDefault<BulkBottleInfo>();
                }

				// With the DualDosingStation preference on, the administering user picked in
				// cboAdministeredBy is recorded instead of the logged-in user.
				if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("DualDosingStation")) {
					iUserID = Convert.ToInt16(cboAdministeredBy.SelectedValue);
				}
				else {
					iUserID = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID;
				}

				//Get the single doses to be given
				WriteDebug("In DosePatientSP before foreach (SingleDose singleDose in singleDoseCollection) line 6614", true);
				// Each single dose starts with a fresh split list and cleared done flags, so each
				// of the primary, secondary and third roles takes its first matching bottle at
				// most once per dose.
				foreach (SingleDose singleDose in this.singleDoseCollection) {
					splitInventoryCollection = new SplitInventoryCollection();
					bPrimaryDoseAmountDone = false;
					bSecondaryDoseAmountDone = false;
					bThirdDoseAmountDone = false;

					// Skipped doses get no splits and add nothing to the info strings. Their own
					// split list is left as it was.
					if (!singleDose.SkipDose) {
						//Add the first split inventory
						splitInventoryCollection.Add(singleDose.splitInventoryCollection[0]);

						//Set up the source bottles and real doses
						SplitInventory splitInventory = (SplitInventory)splitInventoryCollection[0];
						// Only unit types flagged has_multiple_doses draw from source bottles.
						// Zing takeouts are also left out here, because they are pointed at the
						// zing bottle further down.
						if (MainSDIForm.inventoryUnitTypeCollection[splitInventory.UnitTypeId].has_multiple_doses) {
							if (!(ZingBatchTakeoutsDosing && isZingTakeout(singleDose))) {
								// Bottles are visited in collection order and empty ones are
								// passed over. A bottle fills a role only if its drug type matches
								// and its dose type equals that role's dose type on the first
								// split.
								foreach (BulkBottleInfo bottle in this.SourceBottleCollection) {
									if (bottle.CurrentAmount > 0) {
										//Check to see if the source bottle is a primary bottle and if the bottle is of the correct dose type and is not allocated
										if (bottle.DrugTypeId == splitInventory.DrugTypeId &&
											bottle.DoseTypeId == splitInventory.PrimaryDoseTypeId &&
											!bPrimaryDoseAmountDone) {
											//There is enough amount in the bottle, set the source bottle to the bottle
											if (bottle.CurrentAmount >= splitInventory.PrimaryAmount) {
												// Rounding to two decimals after each subtraction
												// keeps floating-point residue from leaving a tiny
												// positive amount that would still pass the
												// CurrentAmount > 0 tests.
												bottle.CurrentAmount -= splitInventory.PrimaryAmount;
												bottle.CurrentAmount = Math.Round(bottle.CurrentAmount, 2);
												splitInventory.PrimarySourceBulkBottleId = bottle.Id;
											}
											//If not
											else {
												// Shortfall case. Example: the split needs 80 and
												// the bottle holds 50. The remaining amount becomes
												// 30, the split is cut to 50 from this bottle, and
												// the bottle is set to 0.
												double dblRemainingAmount = splitInventory.PrimaryAmount - bottle.CurrentAmount;
												dblRemainingAmount = Math.Round(dblRemainingAmount, 2);
												splitInventory.PrimaryAmount = Math.Round(bottle.CurrentAmount, 2);
												splitInventory.PrimarySourceBulkBottleId = bottle.Id;
												bottle.CurrentAmount = 0;

												//Get the next batch of splits and bottles now
												while (dblRemainingAmount > 0) {
													bool bBottleFound = false;
													SplitInventory newSplitInventory;
													newSplitInventory = new SplitInventory(((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);
													newSplitInventory = MainSDIForm.doseTypeCollection.CalculateSplitInventory(dblRemainingAmount, splitInventory.PrimaryDoseTypeId, splitInventory.DrugTypeId, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);
													//Define the dosage unittype
													newSplitInventory.UnitTypeId = 1;

													// The bottle emptied just before now holds 0, so the
													// CurrentAmount > 0 test moves the search on to the
													// next bottle.
													foreach (BulkBottleInfo newBottle in this.SourceBottleCollection) {
														if (
															newBottle.CurrentAmount > 0 &&
															newBottle.DrugTypeId == newSplitInventory.DrugTypeId &&
															newBottle.DoseTypeId == newSplitInventory.PrimaryDoseTypeId) {
															newSplitInventory.PrimarySourceBulkBottleId = newBottle.Id;
															//There is enough amount in the bottle, set the source bottle to the bottle
															if (newBottle.CurrentAmount >= newSplitInventory.PrimaryAmount) {
																newBottle.CurrentAmount -= newSplitInventory.PrimaryAmount;
																newBottle.CurrentAmount = Math.Round(newBottle.CurrentAmount, 2);
																newSplitInventory.PrimarySourceBulkBottleId = newBottle.Id;
																dblRemainingAmount = 0;
															}
															else {
																dblRemainingAmount = newSplitInventory.PrimaryAmount - newBottle.CurrentAmount;
																dblRemainingAmount = Math.Round(dblRemainingAmount, 2);
																newSplitInventory.PrimaryAmount = Math.Round(newBottle.CurrentAmount, 2);
																newSplitInventory.PrimarySourceBulkBottleId = newBottle.Id;
																newBottle.CurrentAmount = 0;
															}
															bBottleFound = true;
															splitInventoryCollection.Add(newSplitInventory);
															break;
														}
													}
													// No bottle has stock left for the remainder. The
													// method returns before anything is sent to the
													// service, but bottle amounts already reduced in
													// memory stay reduced.
													if (!bBottleFound) {
														MessageBox.Show("There is not enough stock in the source bottles to give this dose.", "Unable to dose", MessageBoxButtons.OK, MessageBoxIcon.Error);
														return;
													}
												}
											}
											bPrimaryDoseAmountDone = true;
										} //Check to see if the source bottle is a secondary bottle
										else if (bottle.DrugTypeId == splitInventory.DrugTypeId &&
												bottle.DoseTypeId == splitInventory.SecondaryDoseTypeId &&
												!bSecondaryDoseAmountDone) {
											//There is enough amount in the bottle, set the source bottle to the bottle
											if (bottle.CurrentAmount >= splitInventory.SecondaryAmount) {
												bottle.CurrentAmount -= splitInventory.SecondaryAmount;
												bottle.CurrentAmount = Math.Round(bottle.CurrentAmount, 2);
												splitInventory.SecondarySourceBulkBottleId = bottle.Id;
											}
											else {
												double dblRemainingAmount = splitInventory.SecondaryAmount - bottle.CurrentAmount;
												dblRemainingAmount = Math.Round(dblRemainingAmount, 2);
												splitInventory.SecondaryAmount = Math.Round(bottle.CurrentAmount, 2);
												splitInventory.SecondarySourceBulkBottleId = bottle.Id;
												bottle.CurrentAmount = 0;

												while (dblRemainingAmount > 0) {
													bool bBottleFound = false;
													SplitInventory newSplitInventory = new SplitInventory(((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);
													newSplitInventory = MainSDIForm.doseTypeCollection.CalculateSplitInventory(dblRemainingAmount, splitInventory.SecondaryDoseTypeId, splitInventory.DrugTypeId, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);
													// CalculateSplitInventory fills the Primary fields,
													// so its amount and dose type are copied into the
													// Secondary slot of a new split. The primary and
													// third descriptions are carried over from the
													// dose's first split.
													SplitInventory newSplitInventoryWithPrimaryDoseType = new SplitInventory(((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);
													newSplitInventoryWithPrimaryDoseType.DrugTypeId = newSplitInventory.DrugTypeId;
													newSplitInventoryWithPrimaryDoseType.SecondaryAmount = Math.Round(newSplitInventory.PrimaryAmount, 2);
													newSplitInventoryWithPrimaryDoseType.SecondaryDoseTypeId = newSplitInventory.PrimaryDoseTypeId;
													newSplitInventoryWithPrimaryDoseType.PrimaryDoseTypeDesc = splitInventory.PrimaryDoseTypeDesc;
													newSplitInventoryWithPrimaryDoseType.SecondaryDoseTypeDesc = newSplitInventory.PrimaryDoseTypeDesc;
													newSplitInventoryWithPrimaryDoseType.ThirdDoseTypeDesc = splitInventory.ThirdDoseTypeDesc;
													//Define the dosage unittype
													newSplitInventoryWithPrimaryDoseType.UnitTypeId = 1;

													// Bottles are matched against the secondary dose
													// type copied above. The primary dose type is not
													// used for this match.
													foreach (BulkBottleInfo newBottle in this.SourceBottleCollection) {
														if (
															newBottle.CurrentAmount > 0 &&
															newBottle.DrugTypeId == newSplitInventoryWithPrimaryDoseType.DrugTypeId &&
															newBottle.DoseTypeId == newSplitInventoryWithPrimaryDoseType.SecondaryDoseTypeId) {
															newSplitInventoryWithPrimaryDoseType.SecondarySourceBulkBottleId = newBottle.Id;
															//There is enough amount in the bottle, set the source bottle to the bottle
															if (newBottle.CurrentAmount >= newSplitInventoryWithPrimaryDoseType.SecondaryAmount) {
																newBottle.CurrentAmount -= newSplitInventoryWithPrimaryDoseType.SecondaryAmount;
																newBottle.CurrentAmount = Math.Round(newBottle.CurrentAmount, 2);
																newSplitInventoryWithPrimaryDoseType.SecondarySourceBulkBottleId = newBottle.Id;
																dblRemainingAmount = 0;
															}
															else {
																dblRemainingAmount = newSplitInventoryWithPrimaryDoseType.SecondaryAmount - newBottle.CurrentAmount;
																dblRemainingAmount = Math.Round(dblRemainingAmount, 2);
																newSplitInventoryWithPrimaryDoseType.SecondaryAmount = newBottle.CurrentAmount;
																newSplitInventoryWithPrimaryDoseType.SecondarySourceBulkBottleId = newBottle.Id;
																newBottle.CurrentAmount = 0;
															}
															bBottleFound = true;
															splitInventoryCollection.Add(newSplitInventoryWithPrimaryDoseType);
															break;
														}
													}
													if (!bBottleFound) {
														MessageBox.Show("There is not enough stock in the source bottles to give this dose.", "Unable to dose", MessageBoxButtons.OK, MessageBoxIcon.Error);
														return;
													}
												}
											}
											bSecondaryDoseAmountDone = true;
										} //Check to see if the source bottle is a third bottle
										else if (bottle.DrugTypeId == splitInventory.DrugTypeId &&
												bottle.DoseTypeId == splitInventory.ThirdDoseTypeId &&
												!bThirdDoseAmountDone) {
											//There is enough amount in the bottle, set the source bottle to the bottle
											if (bottle.CurrentAmount >= splitInventory.ThirdAmount) {
												bottle.CurrentAmount -= splitInventory.ThirdAmount;
												bottle.CurrentAmount = Math.Round(bottle.CurrentAmount, 2);
												splitInventory.ThirdSourceBulkBottleId = bottle.Id;
											}
											else {
												double dblRemainingAmount = splitInventory.ThirdAmount - bottle.CurrentAmount;
												dblRemainingAmount = Math.Round(dblRemainingAmount, 2);
												splitInventory.ThirdAmount = Math.Round(bottle.CurrentAmount, 2);
												splitInventory.ThirdSourceBulkBottleId = bottle.Id;
												bottle.CurrentAmount = 0;

												while (dblRemainingAmount > 0) {
													bool bBottleFound = false;
													SplitInventory newSplitInventory = new SplitInventory(((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);
													newSplitInventory = MainSDIForm.doseTypeCollection.CalculateSplitInventory(dblRemainingAmount, splitInventory.ThirdDoseTypeId, splitInventory.DrugTypeId, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);
													// As with the secondary overflow, the calculated
													// Primary values move into the Third slot. The
													// primary and secondary descriptions come from the
													// dose's first split.
													SplitInventory newSplitInventoryWithPrimaryDoseType = new SplitInventory(((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);
													newSplitInventoryWithPrimaryDoseType.DrugTypeId = newSplitInventory.DrugTypeId;
													newSplitInventoryWithPrimaryDoseType.ThirdAmount = Math.Round(newSplitInventory.PrimaryAmount, 2);
													newSplitInventoryWithPrimaryDoseType.ThirdDoseTypeId = newSplitInventory.PrimaryDoseTypeId;
													newSplitInventoryWithPrimaryDoseType.ThirdDoseTypeDesc = newSplitInventory.PrimaryDoseTypeDesc;
													newSplitInventoryWithPrimaryDoseType.SecondaryDoseTypeDesc = splitInventory.SecondaryDoseTypeDesc;
													newSplitInventoryWithPrimaryDoseType.PrimaryDoseTypeDesc = splitInventory.PrimaryDoseTypeDesc;
													//Define the dosage unittype
													newSplitInventoryWithPrimaryDoseType.UnitTypeId = 1;

													foreach (BulkBottleInfo newBottle in this.SourceBottleCollection) {
														if (
															newBottle.CurrentAmount > 0 &&
															newBottle.DrugTypeId == newSplitInventoryWithPrimaryDoseType.DrugTypeId &&
															newBottle.DoseTypeId == newSplitInventoryWithPrimaryDoseType.ThirdDoseTypeId) {
															newSplitInventoryWithPrimaryDoseType.ThirdSourceBulkBottleId = newBottle.Id;
															//There is enough amount in the bottle, set the source bottle to the bottle
															if (newBottle.CurrentAmount >= newSplitInventoryWithPrimaryDoseType.ThirdAmount) {
																newBottle.CurrentAmount -= newSplitInventoryWithPrimaryDoseType.ThirdAmount;
																newBottle.CurrentAmount = Math.Round(newBottle.CurrentAmount, 2);
																newSplitInventoryWithPrimaryDoseType.ThirdSourceBulkBottleId = newBottle.Id;
																dblRemainingAmount = 0;
															}
															else {
																dblRemainingAmount = newSplitInventoryWithPrimaryDoseType.ThirdAmount - newBottle.CurrentAmount;
																dblRemainingAmount = Math.Round(dblRemainingAmount, 2);
																newSplitInventoryWithPrimaryDoseType.ThirdAmount = newBottle.CurrentAmount;
																newSplitInventoryWithPrimaryDoseType.ThirdSourceBulkBottleId = newBottle.Id;
																newBottle.CurrentAmount = 0;
															}
															bBottleFound = true;
															splitInventoryCollection.Add(newSplitInventoryWithPrimaryDoseType);
															break;
														}
													}
													if (!bBottleFound) {
														MessageBox.Show("There is not enough stock in the source bottles to give this dose.", "Unable to dose", MessageBoxButtons.OK, MessageBoxIcon.Error);
														return;
													}
												}
											}
											bThirdDoseAmountDone = true;
										}
									}
								}
							}
                        }

                        // Every amount and split of a zing single-dose takeout is pointed at the
                        // one zing bottle, with its lot and bottle numbers. Without an open zing
                        // bottle, dosing stops before the service call.
                        if (ZingBatchTakeoutsDosing && isZingSingleDoseTakeout(singleDose))
                        {
                            if (first_zing_bottle == null)
                            {
                                MessageBox.Show("There is no open Zing bottle for the selected drug and dose type.", "Unable to dose", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            foreach (var singleDoseAmount in singleDose.singleDoseAmounts)
                            {
                                singleDoseAmount.SourceBottleId = (int)first_zing_bottle.Id;
                            }
                            foreach (var zingSplitInventory in singleDose.splitInventoryCollection)
                            {
                                zingSplitInventory.PrimarySourceBulkBottleId = first_zing_bottle.Id;
                                zingSplitInventory.PrimarySourceLotNumber = first_zing_bottle.LotNumber;
                                zingSplitInventory.PrimarySourceBottleNumber = first_zing_bottle.BottleNumber;
                            }
                        }

                        //Add the single dose to one of the strings
                        if (singleDose.DoseDate == singleDose.TakeOnDate && singleDose.DoseNumber == 1) {
							// Kind 1 is the first dose on the take-on date. The window string is
							// assigned rather than appended, so it holds one entry.
							sDoseDayWindowInfo = BuildInfoString(splitInventoryCollection, 1, 0, 0, singleDose.SpecialTakeout, singleDose.TakeOut);
						}
						else if (singleDose.DoseDate == singleDose.TakeOnDate && singleDose.DoseNumber > 1) {
							if (sDoseDayTakeOutInfo.Length == 0) {
								sDoseDayTakeOutInfo = BuildInfoString(splitInventoryCollection, 2, 0, 0, singleDose.SpecialTakeout, singleDose.TakeOut);
							}
							else {
								sDoseDayTakeOutInfo += ";" + BuildInfoString(splitInventoryCollection, 2, 0, 0, singleDose.SpecialTakeout, singleDose.TakeOut);
							}
						}
						else {
							// Adds the separator first so each later takeout entry follows the one
							// before it.
							if (sTakeoutDoseInfo.Length > 0) {
								sTakeoutDoseInfo += ";";
							}

							// Other takeouts are kind 3 and carry their day offset from the
							// take-on date. Example: dose date 3 days after take-on gives iTakeoutDayOffset = 3.
							iTakeoutDayOffset = Convert.ToInt16(CommonMethods.DateDiff(Convert.ToDateTime(singleDose.DoseDate), Convert.ToDateTime(singleDose.TakeOnDate), "d"));
							sTakeoutDoseInfo += BuildInfoString(splitInventoryCollection, 3, iTakeoutDayOffset, singleDose.DoseNumber, singleDose.SpecialTakeout, singleDose.TakeOut);
						}
					}

					// For a dose that is not skipped, the rebuilt list, including any overflow
					// splits, replaces the dose's own list. The bottle ids set here are what the
					// dose confirmation reads.
					if (splitInventoryCollection != null && !singleDose.SkipDose) {
						singleDose.splitInventoryCollection = splitInventoryCollection;
					}
				}
				WriteDebug("In DosePatientSP after foreach (SingleDose singleDose in singleDoseCollection) line 7039", true);

				// Other medications are sent only when the TrackOtherMeds preference and the
				// checkbox are both on, and the dialog returns Yes. Otherwise sOtherMedsDoseInfo
				// stays empty.
				if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("TrackOtherMeds") && chkTrackOtherMeds.Checked) {
					otherMedicationInfoCollection = dose.otherMedicationInfoCollection;
					DispenseOtherMeds d = new DispenseOtherMeds();
					if (d.Display(MainSDIForm, "Select Other Medications To Dispense", otherMedicationInfoCollection, MainSDIForm.CurrentPatientID) == DialogResult.Yes) {
						sOtherMedsDoseInfo = BuildOtherMedsInfoString(d.PublicotherMedicationInfoCollection);
					}
				}

				// Cleared before the service call assigns the transaction id.
				lTransactionHrdId = 0;

				if (txtPaymentAmount.Text.Length > 0) {
					// Strips leading copies of the first character of the culture's currency
					// symbol before parsing; for example, "$12.50" gives 12.50. Text that still
					// fails to parse throws, and the exception is wrapped by the catch blocks.
					dblPaymentAmount = Convert.ToDouble(txtPaymentAmount.Text.TrimStart(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray()[0]));
				}

				// The discount label is parsed the same way as the payment amount.
				if (lblDiscountAmount.Text.Length > 0)
					dblDiscountAmount = Convert.ToDouble(lblDiscountAmount.Text.TrimStart(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray()[0]));

				WriteDebug("In DosePatientSP before AddCharges) line 7105", true);
				// Fills the patient and insurance charge strings through the ref parameters for
				// the DTO.
				AddCharges(ref sPatientChargeAmounts, ref sInsuranceChargeAmounts, false);
				WriteDebug("In DosePatientSP after AddCharges line 7107", true);

				Cursor = Cursors.WaitCursor;
				// Total of the dose amounts. Below it only decides whether an all-skipped dose may
				// still be recorded.
				double dblTotalDoseDone = SumDoseAmounts();

				// Collapses a doubled separator left by an empty entry, e.g. "a;;b" becomes "a;b".
				// This is one Replace pass.
				if (sTakeoutDoseInfo.Contains(";;")) {
					sTakeoutDoseInfo = sTakeoutDoseInfo.Replace(";;", ";");
				}
				if (sDoseDayTakeOutInfo.Contains(";;")) {
					sDoseDayTakeOutInfo = sDoseDayTakeOutInfo.Replace(";;", ";");
				}
				if (sDoseDayWindowInfo.Contains(";;")) {
					sDoseDayWindowInfo = sDoseDayWindowInfo.Replace(";;", ";");
				}

				// All three strings empty means no dose produced an entry. A non-zero total blocks
				// dosing with a message, while a zero total records zero-amount entries below.
				if (sDoseDayWindowInfo.Length == 0 && sDoseDayTakeOutInfo.Length == 0 && sTakeoutDoseInfo.Length == 0) {
					if (dblTotalDoseDone != 0) {
						MessageBox.Show("There currently are no doses to be given to this patient. If you wish to dose this patient on 0 mgs, change the dose amount to 0 and do not skip the dose and you will be able to dose the patient on 0 mgs and record a record into the system.", "Unable to dose with all skipped doses", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					else {
						// Zero-amount doses are still recorded. Window doses end in -1-0 and
						// day-of takeouts in -1-1. Other takeouts keep their amount and get a
						// running number iTakeoutNumber starting at 1 instead of a day offset. Entries start
						// with ';', and the leading one is trimmed below.
						string sSkipDose = "";
						int iTakeoutNumber = 1;
						foreach (SingleDose singleDose in singleDoseCollection) {
							if (singleDose.TakeOut == false) {
								// Fields are amount, dose type id and source bottle id, then the
								// fixed trailing pair; e.g. dose type 5 from bottle 12 gives
								// ";0-5-12-1-0".
								sDoseDayWindowInfo += ";0-" + singleDose.splitInventoryCollection[0].PrimaryDoseTypeId.ToString() + "-" + singleDose.splitInventoryCollection[0].PrimarySourceBulkBottleId.ToString() + "-1-0";
							}
							else if (singleDose.DoseDate == singleDose.TakeOnDate && singleDose.DoseNumber > 1) {
								sDoseDayTakeOutInfo += ";0-" + singleDose.splitInventoryCollection[0].PrimaryDoseTypeId.ToString() + "-" + singleDose.splitInventoryCollection[0].PrimarySourceBulkBottleId.ToString() + "-1-1";
							}
							else {
								// Fields are amount, dose type, bottle, unit type, takeout flag as
								// 0 or 1, running number, dose number, and special-takeout flag as
								// 0 or 1. Example: 40 of type 5 from bottle 12, unit 1, first
								// takeout, dose 3, not special gives ";40-5-12-1-1-1-3-0".
								sSkipDose = ";" + singleDose.splitInventoryCollection[0].PrimaryAmount.ToString() + "-" + singleDose.splitInventoryCollection[0].PrimaryDoseTypeId.ToString() + "-" + singleDose.splitInventoryCollection[0].PrimarySourceBulkBottleId.ToString()
									+ "-" + singleDose.splitInventoryCollection[0].UnitTypeId.ToString() + "-" + Convert.ToInt16(singleDose.TakeOut).ToString() + "-" + iTakeoutNumber.ToString() + "-" + singleDose.DoseNumber.ToString() + "-" + Convert.ToInt16(singleDose.SpecialTakeout).ToString();
								sTakeoutDoseInfo += sSkipDose;
								iTakeoutNumber++;
							}
						}

						sDoseDayWindowInfo = sDoseDayWindowInfo.TrimStart(';');
						sTakeoutDoseInfo = sTakeoutDoseInfo.TrimStart(';');
						sDoseDayTakeOutInfo = sDoseDayTakeOutInfo.TrimStart(';');

						sDoseDayWindowInfo = sDoseDayWindowInfo.TrimEnd(';');
						sTakeoutDoseInfo = sTakeoutDoseInfo.TrimEnd(';');
						sDoseDayTakeOutInfo = sDoseDayTakeOutInfo.TrimEnd(';');
					}
				}
				// Applies on every path, so strings built by BuildInfoString also lose any leading
				// or trailing ';' before they are sent.
				sDoseDayWindowInfo = sDoseDayWindowInfo.TrimStart(';');
				sTakeoutDoseInfo = sTakeoutDoseInfo.TrimStart(';');
				sDoseDayTakeOutInfo = sDoseDayTakeOutInfo.TrimStart(';');

				sDoseDayWindowInfo = sDoseDayWindowInfo.TrimEnd(';');
				sTakeoutDoseInfo = sTakeoutDoseInfo.TrimEnd(';');
				sDoseDayTakeOutInfo = sDoseDayTakeOutInfo.TrimEnd(';');

				// A dose in clinic consisting of one single dose whose number is above 1 is sent
				// without charges, whatever the caller passed.
				if (dose.doseInfo.bDoseInClinic && singleDoseCollection[0].DoseNumber > 1 && singleDoseCollection.Count == 1) {
					bApplyCharges = false;
				}
				int collectedByIDType = 0;
				int collectedBy = 0;
				// When the collected-by choice is 1 and DoseCollectorRequired is on, the collector
				// is the id in the first row of _patientCollectingParty and the id type is 1.
				// Otherwise both come from the combos, and a null or DBNull selection leaves 0.
				if (Convert.ToInt32(this.cboCollectedBy.SelectedValue) == 1 && ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("DoseCollectorRequired") == true) {
					collectedBy = Convert.ToInt32(this._patientCollectingParty.Tables[0].Rows[0]["id"]);
					collectedByIDType = 1;
				}
				else {
					if (this.cboCollector.SelectedValue != null && this.cboCollector.SelectedValue != DBNull.Value) {
						collectedBy = Convert.ToInt32(this.cboCollector.SelectedValue);
					}
					if (this.cboIDType.SelectedValue != null && this.cboIDType.SelectedValue != DBNull.Value) {
						collectedByIDType = Convert.ToInt32(this.cboIDType.SelectedValue);
					}
				}

				// The override audit is flagged only when an exception type was given.
				PerformOverrideAudit(iexception_type_id > 0);

				WriteDebug("In DosePatientSP before lTransactionHrdId = doseMgr.DosePatient( line 7226", true);

				// Runs on the thread pool and blocks on .Result until the service answers. A
				// failure arrives as an AggregateException, and the general catch wraps it. The
				// return date is sent as a short date string in the current culture.
				lTransactionHrdId = Task.Run(() => DoseServiceWrapper.DosePatient(new DosePatientDTO {
					patientID = iPatientID,
					drugTypeID = iDrugTypeId,
					primary_dose_type_id = iPrimaryDoseTypeId,
					dose_day_window_info = sDoseDayWindowInfo,
					dose_day_takeout_info = sDoseDayTakeOutInfo,
					takeout_dose_info = sTakeoutDoseInfo,
					current_phase = sCurrentPhase,
					doses_returned = iDosesReturned,
					empties_returned = iEmptiesReturned,
					user_id = iUserID,
					workstation_id = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).MachineName,
					comment_text = sCommentText,
					bApplyCharges = bApplyCharges,
					exception_type_id = iexception_type_id,
					site_id = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID,
					sSignature = this.dose.sSignature,
					SystemDate = MainSDIForm.CurrentDate,
					doseInfo = this.dose.doseInfo,
					dteReturnDate = Convert.ToDateTime(dteReturnDate.BindableValue).ToShortDateString(),
					bAcceptPayments = bAcceptPayments,
					paymentAmount = dblPaymentAmount,
					current_balance = this.dose.paymentInfo.current_balance,
					current_ins_balance = this.dose.paymentInfo.current_ins_balance,
					discount = dblDiscountAmount,
					charged_for_dose = bApplyCharges,
					paymentMethod = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetIntPreference("DefaultPaymentMethodID"),
					PatientChargeAmounts = sPatientChargeAmounts,
					InsuranceChargeAmounts = sInsuranceChargeAmounts,
					sOtherMedsDoseInfo = sOtherMedsDoseInfo,
					collectedBy = collectedBy,
					collectedByIDRequested = this.chkIDRequested.Checked,
					collectedByIDSeen = this.chkIDSeen.Checked,
					collectedByIDType = collectedByIDType,
					collectedByIDNumber = this.txtIDNumber.Text,
					bUseChargeMode = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseChargeMode")
				})).Result;

				PatientInfo patientInfo = dose.patientInfo;
				// The prescription warning override log is saved only when all three preferences
				// are on, the patient is flagged, and the sync manager holds notification flags.
				// It needs the transaction id, so it must follow DosePatient.
				if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseSystmOne") == true && patientInfo.DrFirstPatient == true && ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("EnableEnhancedSaftyRules") == true && _systmOneSyncMgmt != null && _systmOneSyncMgmt.NotificationFlags.Count > 0) {
					_ = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("pharmacy_prescription_warning_override_log_save_p", iUserID, iPatientID, DateTime.Now, lTransactionHrdId)).Result;
				}

				WriteDebug("In DosePatientSP after lTransactionHrdId = doseMgr.DosePatient( line 7262", true);

				Cursor = Cursors.Default;
				// -1 is the failure value. Any other id is treated as a saved transaction and the
				// follow-up steps run.
				if (lTransactionHrdId != -1) {
					WriteDebug("In DosePatientSP in if (lTransactionHrdId != -1) line 7268", true);

					CreateDailyDosingLog();

					//Have to insert charges after saving the transaction because the charges
					//apply directly to the transaction - no longer a draft to be saved at
					//some future date

					WriteDebug("In DosePatientSP before CreateCharges line 7325", true);
					CreateCharges(lTransactionHrdId);
					WriteDebug("In DosePatientSP after CreateCharges line 7327", true);

					WriteDebug("In DosePatientSP before update_common_validation_log_values_p line 7329", true);

					// The returned DataSet is disposed at once. The call is made only for its
					// effect on the validation log of this transaction.
					using (var dataSet = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("update_common_validation_log_values_p", false, 5, Convert.ToInt32(lTransactionHrdId), ((Tortara.Framework.Common.Forms.App) this.MainSDIForm.appObject).UserID)).Result) { }
					WriteDebug("In DosePatientSP after update_common_validation_log_values_p line 7334", true);

					// The captured signature is saved as a JPEG keyed by the transaction id.
					if (dose.SignatureImage != null) {
						Imaging.SaveImage(dose.SignatureImage, lTransactionHrdId.ToString(), ImageFormat.Jpeg, ImageTypes.CustomerImage, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Server, null, dose.SignatureImage.Size, false, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetPreference("ClientID"), ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetPreference("InstanceID"));
					}
					
					// Reloaded so the key check below sees the bottles open right now.
					this._openBottleCollection.Clear();
					this._openBottleCollection = MainSDIForm.LoadOpenBottleCollection("");
					bDoNotReturnToQueue = true;

					WriteDebug("In DosePatientSP before foreach (BulkBottleInfo sourceBottle in SourceBottleCollection) line 7370", true);
					// Only bottles with stock left after the in-memory draw are visited. The key
					// is unit type, drug type, dose type and site id, e.g. "1-2-5-3". A bottle
					// with no open bottle under its key is opened, unless it belongs to the zing
					// workstation.
					foreach (BulkBottleInfo sourceBottle in this.SourceBottleCollection) {
						if (sourceBottle.CurrentAmount > 0) {
							key = sourceBottle.UnitTypeId.ToString() + "-" + sourceBottle.DrugTypeId.ToString() + "-" + sourceBottle.DoseTypeId.ToString() + "-" + ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID.ToString();

							if (!this._openBottleCollection.Contains(key) && sourceBottle.WorksationID != AppSettings.ZingWorkstationName) {
								Cursor = Cursors.WaitCursor;
								_ = Task.Run(() => OpenBottleCollectionServiceWrapper.OpenBottle(((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteID, sourceBottle.Id, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).MachineName, "Opened Automatically During Dosing Transaction")).Result;
								// Added locally so a later bottle with the same key in this loop
								// is not opened as well.
								this._openBottleCollection.Add(sourceBottle);
								Cursor = Cursors.Default;
							}
							// With auto_close_bottle set, every visited bottle is closed,
							// including one opened just above.
							if (inventoryDispense.auto_close_bottle) {
								Cursor = Cursors.WaitCursor;
								_ = Task.Run(() => OpenBottleCollectionServiceWrapper.CloseBottle(((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteID, sourceBottle.Id, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).MachineName, "Closed Automatically During Dosing Transaction")).Result;

								Cursor = Cursors.Default;

                            }
						}
					}
					WriteDebug("In DosePatientSP after foreach (BulkBottleInfo sourceBottle in SourceBottleCollection) line 7391", true);

					// Reloaded again after the opens and closes, before the inventory levels for
					// the selected drug and dose types are refreshed.
					this._openBottleCollection = MainSDIForm.LoadOpenBottleCollection("");
					WriteDebug("In DosePatientSP before SetInventoryLevels line 7400", true);
					SetInventoryLevels(Convert.ToInt16(cboDrugType.SelectedValue), Convert.ToInt16(cboDoseType.SelectedValue));
					WriteDebug("In DosePatientSP after SetInventoryLevels line 7403", true);

					if (bAcceptPayments == true && txtPaymentAmount.Text.Length > 0) {
						int iPaymentReceipt = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetIntPreference("AutoPaymentReceipt");
						// AutoPaymentReceipt 2 prints the receipt and 3 asks first. Any other
						// value prints nothing, as does a blank payment amount.
						if (iPaymentReceipt == 2) {    //Automatically print payment receipt
							PrintPaymentReceipt();
						}
						else if (iPaymentReceipt == 3) {    //Ask about printing payment receipt
							if (MessageBox.Show("Would you like to print a payment receipt", "Print Payment Receipt", MessageBoxButtons.YesNo) == DialogResult.Yes) {
								PrintPaymentReceipt();
							}
						}
					}

					CompleteSTOOrder();
					// Lowered while the success dialog is shown and raised again afterwards. The
					// finally block lowers it for good.
					bIsDosing = false;
					WriteDebug("In DosePatientSP before doseSuccess.Display line 7444", true);
					DoseSuccess doseSuccess = new DoseSuccess();
					doseSuccess.Display(MainSDIForm, singleDoseCollection, cboDrugType.Text, cboDoseType.Text, Convert.ToInt16(cboDrugType.SelectedValue), Convert.ToInt16(cboDoseType.SelectedValue), dose);
					WriteDebug("In DosePatientSP after doseSuccess.Display line 7444", true);
					bIsDosing = true;
					doseSuccess.Dispose();

					// Not awaited, so a failure here never reaches this method's catch blocks.
					_ = Task.Run(() => DosingQueueServiceWrapper.PumpPatientIsDosedMessage(this.MainSDIForm.Server, iPatientID, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteID));

					// OK raises the dose, inventory and, for charge option 1, payment change
					// events, then moves to the dosing queue or the next patient. Abort raises
					// only the dose event, and any other result does neither.
					if (doseSuccess.ButtonPressed == DialogResult.OK) {
						WriteDebug("In DosePatientSP before this.MainSDIForm.OnDoseInfoChanged() line 7462", true);
						MainSDIForm.OnDoseInfoChanged();
						MainSDIForm.OnInventoryChanged();
						WriteDebug("In DosePatientSP after this.MainSDIForm.OnDoseInfoChanged() line 7462", true);
						if (dose.paymentInfo.charge_option_id == 1) {
							MainSDIForm.OnPaymentInfoChanged();
						}

						bIsDosing = false;

						if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseDosingQueue") == true) {
							WriteDebug("In DosePatientSP in if (this.MainSDIForm.appObject.Preferences.GetBoolPreference(UseDosingQueue)) line 7475", true);
							// With the dosing queue in use, the patient is cleared and the menu
							// item "mnuDosingQueue" is opened as a document.
							MainSDIForm.ClearPatient();
							Tortara.Framework.Common.Forms.MenuItem menuItem = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).MenuItemCollection["mnuDosingQueue", ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).MenuItemCollection];
							MainSDIForm.ShowDoc(menuItem.Assembly, menuItem.MenuCaption, null, menuItem.ID.ToString(), menuItem.Lockable);
							WriteDebug("In DosePatientSP after show dosing queue line 7489", true);
						}
						else {
							this.MainSDIForm.ClearPatient();
							bool bUsesBiometrics = ClientSettings.UsesBiometrics;
							// Biometric identification of the next patient runs only when this
							// form uses it, no patient is loaded, the client uses biometrics, and
							// identification rather than verification is preferred. Focus then
							// goes to the default dose button.
							if (this.useBiometricOnDosing && PatientID == 0 && bUsesBiometrics == true && ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseVerificationRatherThanIdentificationOnDosing") == false) {
								MainSDIForm.BioIdentifyPatient();
								if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("DosePatientDefaultButton")) {
									btnDosePrint.Focus();
								}
								else {
									btnDose.Focus();
								}
							}
							else {
								this.MainSDIForm.cboPatientSearch.Focus();
							}
						}
					}
					else if (doseSuccess.ButtonPressed == DialogResult.Abort) {
						MainSDIForm.OnDoseInfoChanged();
					}

					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				}
				else {
					// The service returned -1. None of the follow-up steps run, and the message
					// directs the user to check the dose history.
					MessageBox.Show("There was an error in dosing this patient. Please review the dose history and try again", "Dose Patient Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				WriteDebug("Leaving DosePatientSP", true);
			}
			catch (TortaraException nex) {
				// A TortaraException gets this method pushed on its call stack and is rethrown.
				// Other exceptions are wrapped with the class and method name.
				nex.CallStack.Push(this.CLASS_NAME, sMethodName);
				throw nex;
			}
			catch (SqlException se) {
				throw new TortaraException("", this.CLASS_NAME, sMethodName, se);
			}
			catch (Exception e) {
				throw new TortaraException("", this.CLASS_NAME, sMethodName, e);
			}
			finally {
				// Runs after every return and exception, so the flag and cursor are reset even
				// when dosing stops early.
				bIsDosing = false;
				Cursor = Cursors.Default;
			}
		}
		#endregion
		#endregion
	}
	#endregion
}
