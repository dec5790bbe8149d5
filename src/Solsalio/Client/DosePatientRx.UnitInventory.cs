using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Linq; 
using System.Collections.Generic;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

using Tortara.Framework.Common;
using Tortara.Framework.Forms;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.EDI.Shared;
using Tortara.Framework.WebAPI.Client;


using Solsalio.Common;
using Solsalio.Common.Forms;

using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Opio.Shared;
using SingleDose = Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.Scanning;
using App = Tortara.Framework.Common.Forms.App;
using CommonMethods = Tortara.Framework.Common.CommonMethods;

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for DosePatientRx.
	/// </summary>
	public partial class DosePatientRx : MethCenteredSDIChildDoc, ISolsalioForm

	{
         #region Methods
        private void CheckUnitInventoryLevels(bool bHasSplitDose)

		{
			string strMethodName = "CheckUnitInventoryLevels";

			try
			{
				int iTotal_Units_Needed = 0;

				UnitsList = new List<string>();

				if(inventoryDispense != null)
				{
					iUnitTrackingPreference = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetIntPreference("UnitTrackingLevel");

					DataSet dsUnits = new DataSet();

					int iDrugTypeId = Convert.ToInt32(cboDrugType.SelectedValue);
					int iDoseTypeId = Convert.ToInt32(cboDoseType.SelectedValue);

					int iPatientId = MainSDIForm.CurrentPatientID;

					//CALCULATE HOW MANY PILLS NEEDED
					//Create a collection containing the total number of each dose amount needed
					Hashtable htDoseAmounts = new Hashtable();
				
					foreach(SingleDose singledose in singleDoseCollection)
					{
						// Tally of how many doses need each distinct dose amount. A dose the
						// takeout or in-clinic test below leaves out is not counted, whether or
						// not its amount is already in the table.
						if(inventoryDispense.iInhouseDispenseUnitType == 1 && !singledose.TakeOut && !dose.doseInfo.bDoseInClinic)
							continue;
						if(htDoseAmounts.Contains(singledose.DoseAmount))
						{
							int iCurrentDoseAmountCount = Convert.ToInt32(htDoseAmounts[singledose.DoseAmount]);
							htDoseAmounts.Remove(singledose.DoseAmount);
							htDoseAmounts.Add(singledose.DoseAmount,iCurrentDoseAmountCount + 1);
						}
						else
						{
							// When in-house dispensing uses unit type 1, a new amount is counted
							// only for takeout doses or when the dose is given in clinic.
							if(inventoryDispense.iInhouseDispenseUnitType == 1)
							{
								if(singledose.TakeOut || dose.doseInfo.bDoseInClinic)
								{
									htDoseAmounts.Add(singledose.DoseAmount,1);
								}
							}
							else
							{
								htDoseAmounts.Add(singledose.DoseAmount,1);
							}
						}
					}

					foreach(System.Collections.DictionaryEntry doseAmount in htDoseAmounts)
					{
						// Amounts of zero or less need no units and are skipped. Convert.ToInt32
						// rounds the key, so an amount below 0.5 also counts as zero here.
						if(Convert.ToInt32(doseAmount.Key) > 0)
						{
							double pdblDoseAmount = Convert.ToDouble(doseAmount.Key);
							int pIntNumber_Units_Needed = Convert.ToInt32(doseAmount.Value);

							if(iUnitTrackingPreference == 3)
							{
								dsUnits = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(
								"inv_retrieve_select_units_p", 
								false,//fParamOut Param
								((App)MainSDIForm.appObject).SiteID,	//pParamIN int?
								iDrugTypeId,	//pParamIN int?
								iDoseTypeId,//pParamIN int?
								pdblDoseAmount,//pParamIN double
								iPatientId,//pParamIN int?
								null)).Result;//pParamOUT int?
							}
							else if(iUnitTrackingPreference == 4)
							{
								dsUnits = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(
								"inv_retrieve_select_units_p", 
								false,//fParamOut Param
								((App)MainSDIForm.appObject).SiteID,	//pParamIN int?
								iDrugTypeId,	//pParamIN int?
								iDoseTypeId,//pParamIN int?
								pdblDoseAmount,//pParamIN double
								iPatientId,//pParamIN int?
								null)).Result;//pParamOUT int?
							}
							else if(iUnitTrackingPreference ==2) //track by dose amount
							{
								// Under tracking levels 3 and 4 the current patient id is sent;
								// every other level sends 0.
								dsUnits = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(
								"inv_retrieve_select_units_p", 
								false,//fParamOut Param
								((App)MainSDIForm.appObject).SiteID,	//pParamIN int?
								iDrugTypeId,	//pParamIN int?
								iDoseTypeId,//pParamIN int?
								pdblDoseAmount,//pParamIN double
								0,//pParamIN for patient id  = 0 - because plls in cartridges are considered former inventory  after dispensed 
								//vs. current inventory before dispensed and still in unopened bottle
								null)).Result;//pParamOUT int?
							}
							else
							{
								dsUnits = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(
								"inv_retrieve_select_units_p", 
								false,//fParamOut Param
								((App)MainSDIForm.appObject).SiteID,	//pParamIN int?
								iDrugTypeId,	//pParamIN int?
								iDoseTypeId,//pParamIN int?
								pdblDoseAmount,//pParamIN double
								0,//pParamIN for patient id  = 0 - because plls in cartridges are considered former inventory  after dispensed 
								//vs. current inventory before dispensed and still in unopened bottle
								null)).Result;//pParamOUT int?
							}

							// Each returned row adds one entry to UnitsList, so the list holds one
							// line per unit found across all dose amounts.
							foreach(DataRow dr in dsUnits.Tables[0].Rows)
							{
								UnitsList.Add(dr["amount"] + " mgs.");
							}

							if(dsUnits != null)
							{
								double dblDoseAmount = Convert.ToDouble(doseAmount.Key);
								
								if(dsUnits.Tables[0].Rows.Count > 0)
								{				
									// When fewer unit rows exist than doses need, the shortfall
									// (needed minus rows) is what must come from bulk; e.g. 5
									// doses of one amount with 3 unit rows adds 2 to the total. If
									// rows meet or exceed the need, nothing is added.
									if(dsUnits.Tables[0].Rows.Count <= pIntNumber_Units_Needed)
									{
										int iAddToTotalCount = dsUnits.Tables[0].Rows.Count;
										int iNumberNeededFromBulk = Math.Abs(pIntNumber_Units_Needed - iAddToTotalCount);

										iTotal_Units_Needed += iNumberNeededFromBulk;


										//add bulk doses from inventory collection and create units associated with outselect dosed - this dose may then be taken up user intervention

										//Automatch from inventory in tray.  in this method then mark rows in bulk inventory as zero and decrease the tray row by amount and create the unit objects
										if(inventoryDispense.Auto_Switch_To_Bulk)
										{
											//Auto Switch (from bulk in the cartridge)
											if(iNumberNeededFromBulk > 0)
											{
												// Walks the collection from the end backwards so
												// that removing an entry and appending a replacement
												// through AddSingleDose does not shift the indexes
												// still to be visited. The counter runs from 1 up to
												// Count, so every entry down to index 0 is
												// examined.
												for(int iCounter = 1; iCounter <= singleDoseCollection.Count; iCounter++)
												{
													if(singleDoseCollection[singleDoseCollection.Count - iCounter].InventoryUnitTypeId == 2 && singleDoseCollection[singleDoseCollection.Count - iCounter].DoseAmount == dblDoseAmount)
													{
														Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose singleDose = (Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose) singleDoseCollection[singleDoseCollection.Count - iCounter].Clone();
													
														singleDoseCollection.Remove(singleDoseCollection[singleDoseCollection.Count - iCounter]);
														
														//singleDose, 1 = 1 bottle
														AddSingleDose(
															singleDose.DoseAmount,
															singleDose.DrugTypeId, 
															singleDose.PrimaryDoseTypeId,  
															1,
															singleDose.PatientID, 
															singleDose.DoseNumber, 
															singleDose.DoseDate.ToString(),
															singleDose.TakeOnDate.ToShortDateString(),
															singleDose.Void, 
															singleDose.CurrentPhase,
															singleDose.DosedBy, 
															singleDose.SpecialTakeout,
															singleDose.DosesReturned,
															singleDose.EmptiesReturned,
															bHasSplitDose,
															singleDose.SkipDose,
															singleDose.ExceptionTypeID,
															singleDose.TakeOut);

														iNumberNeededFromBulk --;
														// Stops once the shortfall is covered, so only as
														// many bulk doses are switched as the unit stock
														// lacks.
														if(iNumberNeededFromBulk <= 0)
														{
															break;
														}
													}
												}
											}

										}
									}
								}
								else if(inventoryDispense != null)
								{
									iTotal_Units_Needed += pIntNumber_Units_Needed;

									//add bulk doses from inventory collection and create units associated with outselect dosed - this dose may then be taken up user intervention

									//Automatch from inventory in tray.  in this method then mark rows in bulk inventory as zero and decrease the tray row by amount and create the unit objects
									if(inventoryDispense.Auto_Switch_To_Bulk)
									{
										//Auto Switch (from bulk in the cartridge)
										for(int iCounter = 0; iCounter < singleDoseCollection.Count; iCounter++)
										{
											// With no unit rows at all, every matching bulk dose
											// of this amount is switched, with no count limit.
											// Removing at iCounter while counting forward moves
											// the next entry into the current index.
											if(singleDoseCollection[iCounter].InventoryUnitTypeId == 2 && singleDoseCollection[iCounter].DoseAmount == dblDoseAmount)
											{
												Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose singleDose = (Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose) singleDoseCollection[iCounter].Clone();
													
												singleDoseCollection.Remove(singleDoseCollection[iCounter]);
														
												AddSingleDose(
													singleDose.DoseAmount,
													singleDose.DrugTypeId, 
													singleDose.PrimaryDoseTypeId,  
													1,
													singleDose.PatientID, 
													singleDose.DoseNumber, 
													singleDose.DoseDate.ToString(),
													singleDose.TakeOnDate.ToShortDateString(),
													singleDose.Void, 
													singleDose.CurrentPhase,
													singleDose.DosedBy, 
													singleDose.SpecialTakeout,
													singleDose.DosesReturned,
													singleDose.EmptiesReturned,
													bHasSplitDose,
													singleDose.SkipDose,
													singleDose.ExceptionTypeID,
													singleDose.TakeOut);
												iCounter--;
											}
										}
									}
								}//end if or else if
							}//end if units data
						}
					}
				
					// The on-hand or to-be-made note is set only when some dispense path uses unit
					// type 2. A total of 0 reports that all units are on hand; a positive total
					// reports them as switched from bulk or still to be made, according to
					// Auto_Switch_To_Bulk.
					if(inventoryDispense.iInhouseDispenseUnitType == 2 || inventoryDispense.iInhouseSplitDispenseUnitType == 2 || inventoryDispense.iTakeoutDispenseUnitType == 2)
					{
						switch(iTotal_Units_Needed)
						{
							case 0:
								AddUnitInventorySpecialNotifications(inventorySpecialDosingNotifications.enuAllNeededArOnHand, iTotal_Units_Needed);
								break;
							default:
								if(iTotal_Units_Needed > 0)
								{
									if(inventoryDispense.Auto_Switch_To_Bulk)
									{
										AddUnitInventorySpecialNotifications(inventorySpecialDosingNotifications.enuXXXUnitsAutomaticlyMadeFromBulk, iTotal_Units_Needed);
									}
									else
									{
										AddUnitInventorySpecialNotifications(inventorySpecialDosingNotifications.enuXXXUnitsNeedToBeCreated, iTotal_Units_Needed);
									}
								}
								break;
						}
					}
				}
				else
				{
					// With no dispense settings, the list is cleared and no notification is set.
					this.UnitsList.Clear();
				}

			}
			catch(TortaraException nEx)
			{
				// A TortaraException already raised lower down keeps its own stack and gains
				// this method; any other exception is wrapped once so callers only ever see
				// TortaraException.
				nEx.CallStack.Push(CLASS_NAME, strMethodName);
				throw;
			}
			catch(SqlException sqlex)
			{
				throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlex);
			}
			catch(Exception ex)
			{
				throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, ex);
			}
		}//End CheckUnitInventoryLevels

		/// <summary>
		/// Sets the on-screen note text from the notification kind. totalNeeded is used only in the
		/// messages that carry a count.
		/// </summary>
		private void AddUnitInventorySpecialNotifications(inventorySpecialDosingNotifications inventorySpecialDosingNotifications, int totalNeeded)
		{
			string pMethodName = "AddUnitInventorySpecialNotifications";

			try
			{
				switch(inventorySpecialDosingNotifications)
				{
					case inventorySpecialDosingNotifications.enuAllNeededArOnHand:
						sInventoryUnitSpecialNotification  = "All units needed are on hand";
						break;
					case inventorySpecialDosingNotifications.enuXXXUnitsNeedToBeCreated:
						sInventoryUnitSpecialNotification = totalNeeded.ToString() + " unit doses need to be created";
						break;
					case inventorySpecialDosingNotifications.enuXXXUnitsAutomaticlyMadeFromBulk:
						sInventoryUnitSpecialNotification = totalNeeded.ToString() + " unit doses will be dispensed from bulk";
						break;
				}

			}
			catch(TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, pMethodName);
				throw;
			}
			catch(SqlException sqlex)
			{
				throw new TortaraException(string.Empty, this.CLASS_NAME, pMethodName, sqlex);
			}
			catch(Exception ex)
			{
				throw new TortaraException(string.Empty, this.CLASS_NAME, pMethodName, ex);
			}
		}

		private void CalculateDiscount()
		{
			string methodName = "CalculateDiscount()";

			try
			{
				int intDoseAmount = 0;
				double dblCharge = 0;

				// The discount is worked out only for charge option 1; other options leave the
				// label as it is.
				if(dose.paymentInfo.charge_option_id == 1)
				{
					if(txtDosesCovered.Text != "")
						intDoseAmount = System.Convert.ToInt32(txtDosesCovered.Text);
					// Discount equals doses covered times the daily charge minus the payment,
					// after one leading currency symbol character is trimmed. For example, 7 doses
					// at 12.00 with a payment of 70.00 gives 14.00. An empty doses field counts as
					// 0 doses.
					if(txtPaymentAmount.Text.Length > 0) 
						dblCharge = (intDoseAmount * (double)dose.paymentInfo.charge_per_day) - System.Convert.ToDouble(txtPaymentAmount.Text.TrimStart(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray(0,1)));

					// A payment equal to or above the full charge shows a zero discount, never a
					// negative one.
					if(dblCharge <= 0)
						lblDiscountAmount.Text = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol + "0.00";
					else
						lblDiscountAmount.Text = CommonMethods.FormatCurrencyString(dblCharge);
				}
			}
			catch(TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, methodName);
				throw;
			}
			catch(SqlException sqlex)
			{
				throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, sqlex);
			}
			catch(Exception ex)
			{
				throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, ex);
			}
		}
        #endregion
    }
}
