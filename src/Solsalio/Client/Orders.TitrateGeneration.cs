/*
 * Validates the drug/dose-change and special-takeout order tabs before saving, and builds and
 * saves a titration schedule that steps up to four doses towards their stop doses.
 * ProcessTitrateGeneration reads the form and passes plain values to GenerateTitrateSchedule. That
 * method calls CalculateNewTitrateDose once per unfinished dose on each pass, records one detail
 * row per pass, and sends the finished order to the order service. The form state they share
 * includes doseTypeCollection, iCurrentDoseType, iDose1 to iDose4, miOrderMode, objOrder and the
 * orderDoseChangeDtlCollection field, which each generation replaces. Every method pushes its name
 * onto a TortaraException's call stack or wraps other exceptions in one.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;

using Solsalio.Common;
using Solsalio.Integration;

using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;

using Janus.Windows.CalendarCombo;

using Tortara.Framework.WebAPI.Inventory.Shared;
using System.Linq;

using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
	public partial class Orders : MethCenteredSDIChildDoc, ISolsalioForm
	{
		/// <summary>
		/// Returns true only when the doctor check passes, no required field on the dose-change tab
		/// is empty, the process date is not before the application's current date and, for a new
		/// order, no dose-change order exists for that patient on that date.
		/// </summary>
		private bool ValidateDrugType()
		{
			string sMETHOD_NAME = "ValidateDrugType";
			try
			{
				bool bRequiredFieldsMissing = false;
				
				//Setup prompt
				lblRequired.Visible = false;

				//add the doctor checking here
				if (!this.CheckDoctorRequired())
				{
					return false;
				}

				//reset all labels
				CommonMethods.RestoreLabels(tabDoseTypeChange, Color.Empty);
				// The result of ResetLabel is used both as the missing-fields flag and to show the
				// required prompt, so the date check below only runs when that result is false.
				bRequiredFieldsMissing = lblRequired.Visible = CommonMethods.ResetLabel(this.tabDoseTypeChange, Color.Firebrick);

				//Process Date
				if ((!lblRequired.Visible) && Convert.ToDateTime(dteDoseTypeProcessDate.BindableValue) < MainSDIForm.CurrentDate)
				{
					MessageBox.Show(ERR_PROCESS_DATE_PAST, "Date cannot be in the past");
					return false;
				}

				//See if required fields are not filled in
				if (bRequiredFieldsMissing)
				{
					// No return here: the duplicate check below is skipped because the flag is
					// set, and the final return yields false.
					MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.", "Validation Failed!");
				}

				//Check to make sure they don't already have one for that day
				if ((!bRequiredFieldsMissing) && this.miOrderMode == Solsalio.Common.MethEnumerators.OrderMode.enuInsert && dteDoseTypeProcessDate.BindableValue != DBNull.Value)
				{
					// Only inserts run this check, so editing an order never runs it. The stored
					// procedure returns an order ID in an output parameter, and any value above
					// zero means an order of this type already exists on that date.
					object oProcessDate = dteDoseTypeProcessDate.BindableValue;

					// Task.Run(...).Result blocks the UI thread until the service answers, and a
					// failure arrives as an AggregateException that the general catch wraps.
					if (Convert.ToInt32(Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(
						SP_ORDER_CHECK_FOR_TYPE_DATE,
						this.mlPatientId,
						(int)Solsalio.Common.MethEnumerators.OrderType.enuDoseChange,
						oProcessDate,
						0))
						.Result[SQL_PARAM_ORDERID].Value) > 0)
					{
						MessageBox.Show("Patient has an existing Drug / Dose change order scheduled for " + dteDoseTypeProcessDate.Text + ".  Please change the existing order, or pick a different Process On Date for this particular Order.", "Existing Order");
						dteDoseTypeProcessDate.AssociatedLabel.ForeColor = Color.Firebrick;
						return false;
					}
				}

				return !bRequiredFieldsMissing;
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException entException)
			{
				// A TortaraException from deeper code keeps its details and only gains this
				// method's entry in its call stack; other exceptions are wrapped in a new one.
				entException.CallStack.Push(CLASS_NAME,sMETHOD_NAME);
				throw entException;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlException)
			{
				throw(new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME,sMETHOD_NAME,sqlException));
			}
			catch(System.Exception ex)
			{
				throw(new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME,sMETHOD_NAME,ex));
			}
		}

		/// <summary>
		/// Same flow as ValidateDrugType for the special-takeouts tab, with added checks on the
		/// takeout counts. Each failed check shows a message, focuses the offending field when it
		/// is enabled, and returns false.
		/// </summary>
		private bool ValidateSpecials()
		{
			string sMETHOD_NAME = "ValidateSpecials";
			try
			{
				bool bRequiredFieldsMissing = false;
				
				//Setup prompt
				lblRequired.Visible = false;
				
				//add the doctor checking here
				if (!this.CheckDoctorRequired())
				{
					return false;
				}

				//reset all labels
				CommonMethods.RestoreLabels(tabSpecialTakeouts, Color.Empty);
				bRequiredFieldsMissing = lblRequired.Visible = CommonMethods.ResetLabel(this.tabSpecialTakeouts, Color.Firebrick);

				// The date and count checks only run when no required field is missing, so the
				// count fields are not empty when parsed here.
				if (!lblRequired.Visible)
				{
					//Process Date
					if (Convert.ToDateTime(dteProcessDate.BindableValue) < MainSDIForm.CurrentDate)
					{
						MessageBox.Show(ERR_PROCESS_DATE_PAST, "Date cannot be in the past");
						
						if (dteProcessDate.Enabled)
						{
							dteProcessDate.Focus();
						}

						return false;
					}

					// Convert.ToInt16 throws on empty or non-numeric text, and that failure
					// surfaces as a TortaraException from the general catch.
					if (Convert.ToInt16(txtTotalTakeouts.Text) <= 0)
					{
						MessageBox.Show(ERR_TAKEOUTS_ZERO, "Invalid Number of Takeouts");

						if (txtTotalTakeouts.Enabled)
						{
							txtTotalTakeouts.Focus();
						}

						return false;
					}

					if (Convert.ToInt16(txtSpecialTakeouts.Text) <= 0)
					{
						MessageBox.Show(ERR_SPEC_TAKEOUTS_ZERO, "Invalid Number of Specials");

						if (txtSpecialTakeouts.Enabled)
						{
							txtSpecialTakeouts.Focus();
						}

						return false;
					}

					// Specials are part of the total. For example, 3 specials of 5 takeouts
					// passes, but 6 of 5 fails and returns focus to the total field.
					if (Convert.ToInt16(txtSpecialTakeouts.Text) > Convert.ToInt16(txtTotalTakeouts.Text))
					{
						MessageBox.Show(ERR_SPEC_TAKEOUTS_TOTAL_TAKEOUTS, "Invalid Number of Takeouts");

						if (txtTotalTakeouts.Enabled)
						{
							txtTotalTakeouts.Focus();
						}

						return false;
					}
				}

				//See if required fields are not filled in
				if (bRequiredFieldsMissing)
				{
					MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.", "Validation Failed!");
					// Unlike ValidateDrugType, this path returns early, so the duplicate check
					// below only runs when all fields are filled.
					return false;
				}

				//Check to make sure they don't already have one for that day
				if ((!bRequiredFieldsMissing) && this.miOrderMode == Solsalio.Common.MethEnumerators.OrderMode.enuInsert && dteProcessDate.BindableValue != DBNull.Value)
				{
					object oProcessDate = dteProcessDate.BindableValue;

					if (Convert.ToInt32(Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(
						SP_ORDER_CHECK_FOR_TYPE_DATE,
						this.mlPatientId,
						(int)Solsalio.Common.MethEnumerators.OrderType.enuSpecialTakeouts,
						oProcessDate,
						0))
						.Result[SQL_PARAM_ORDERID].Value) > 0)
					{
						MessageBox.Show("Patient has an existing Special Takeout order scheduled for " + dteProcessDate.Text + ".  Please change the existing order, or pick a different Process On Date for this particular Order.", "Existing Order");
						dteProcessDate.AssociatedLabel.ForeColor = Color.Firebrick;
						return false;
					}
				}

				return !bRequiredFieldsMissing;
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException entException)
			{
				entException.CallStack.Push(CLASS_NAME,sMETHOD_NAME);
				throw entException;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlException)
			{
				throw(new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME,sMETHOD_NAME,sqlException));
			}
			catch(System.Exception ex)
			{
				throw(new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME,sMETHOD_NAME,ex));
			}
		}

		//changeByOption: 0 = enuChangeByDose ... 1 = enuChangeByPercent
		private bool CalculateNewTitrateDose(int piOperator, ref double pdblRunningDoseTotal, double pdblChangeBy, double pdblStopDoseAt, TitrateScheduleChangeTypes peChangeByOption)
		{
			// Moves pdblRunningDoseTotal one step up (operator 1) or down (operator 2) and returns
			// true once it reaches or passes pdblStopDoseAt, in which case it is set exactly to
			// that stop dose. Any other operator leaves the dose unchanged and returns false.
			string sMETHOD_NAME = "CalculateNewTitrateDose";

			try
			{
				double dblPercentOfRunningDoseTotal=0; //25% of dose is 0.25, etc..
				double dblAmountOfRunningDoseTotal=0; 
				int iLowDoseType = 0;
				double dblNewRunningDoseTotal=0;
				double dblRunningDoseForwardOne;
				double dblTestRunningDoseTotal;

				// Holds the starting value so the percent branches can tell whether rounding
				// produced no change at all.
				dblTestRunningDoseTotal = pdblRunningDoseTotal;

				if (peChangeByOption == TitrateScheduleChangeTypes.enuChangeByPercent)
				{
					// In percent mode the step is a percentage of the current running total. The
					// lowest dose type is found by following SecondaryDoseType links from the
					// current dose type until one has none. Single throws if any ID in the chain
					// has no match or more than one match.
					iLowDoseType = this.iCurrentDoseType;
					
					dblPercentOfRunningDoseTotal = pdblChangeBy / 100; //25% in decimal form
					dblAmountOfRunningDoseTotal = pdblRunningDoseTotal * dblPercentOfRunningDoseTotal;

					//Get the secondary dose type of current dose type and cycle through until you find last low dose type in chain.
					DoseType newDoseType = this.doseTypeCollection.Where(d => d.Id == iLowDoseType).Single();

					while (newDoseType.SecondaryDoseType > 0)
					{
						iLowDoseType = newDoseType.SecondaryDoseType;
						newDoseType = this.doseTypeCollection.Where(d => d.Id == iLowDoseType).Single();
					}
				}
				
				// In dose mode the step is a fixed amount. For example, a running total of 80 with
				// a change of 10 and a stop of 85 becomes 90, then is clamped to 85 and returns
				// true.
				if (piOperator == 1)	//plus
				{
					if (peChangeByOption == TitrateScheduleChangeTypes.enuChangeByDose)
					{
						pdblRunningDoseTotal += pdblChangeBy;
					}
					else //TitrateScheduleChangeTypes.enuChangeByPercent
					{
						dblRunningDoseForwardOne = pdblRunningDoseTotal + dblAmountOfRunningDoseTotal;
						dblNewRunningDoseTotal = this.doseTypeCollection.CalculateMaxPartialDose(iLowDoseType, dblRunningDoseForwardOne);

						DoseType newDoseType = this.doseTypeCollection.Where(d => d.Id == iLowDoseType).Single();

						// If CalculateMaxPartialDose rounds the raised total back to where it
						// started, one SmallestAmount of the lowest dose type is added so each
						// step still moves. For example, if 40 +25% = 50 rounds back to 40, the
						// result is 40 plus that smallest amount.
						if (dblNewRunningDoseTotal == dblTestRunningDoseTotal)
						{
							dblNewRunningDoseTotal = dblNewRunningDoseTotal + newDoseType.SmallestAmount;
						}

						// The running total ends up as the rounded value, even when rounding did
						// not change the raised total.
						if (dblNewRunningDoseTotal != dblRunningDoseForwardOne)
						{
							pdblRunningDoseTotal = dblNewRunningDoseTotal;
						}
						else
						{
							pdblRunningDoseTotal = dblRunningDoseForwardOne;
						}
					}
					
					if (pdblRunningDoseTotal >= pdblStopDoseAt)
					{
						pdblRunningDoseTotal = pdblStopDoseAt;
						return true;
					}
				}
				else if (piOperator == 2)	//minus
				{
					if (peChangeByOption == TitrateScheduleChangeTypes.enuChangeByDose)
					{
						pdblRunningDoseTotal -= pdblChangeBy;
					}
					else if (peChangeByOption == TitrateScheduleChangeTypes.enuChangeByPercent)
					{
						dblRunningDoseForwardOne = pdblRunningDoseTotal - dblAmountOfRunningDoseTotal;
						dblNewRunningDoseTotal = this.doseTypeCollection.CalculateMaxPartialDose(iLowDoseType, dblRunningDoseForwardOne);
						
						DoseType newDoseType = this.doseTypeCollection.Where(d => d.Id == iLowDoseType).Single();

						if (dblNewRunningDoseTotal == dblTestRunningDoseTotal)
						{
							dblNewRunningDoseTotal = dblNewRunningDoseTotal - newDoseType.SmallestAmount;
						}

						if (dblNewRunningDoseTotal != dblRunningDoseForwardOne)
						{
							pdblRunningDoseTotal = dblNewRunningDoseTotal;
						}
						else
						{
							pdblRunningDoseTotal = dblRunningDoseForwardOne;
						}
					}
					
					// The mirror of the upward case: reaching or going below the stop dose clamps
					// to it and ends this dose's titration.
					if (pdblRunningDoseTotal <= pdblStopDoseAt)
					{
						pdblRunningDoseTotal = pdblStopDoseAt;
						return true;
					}
				}

				// Not yet at the stop dose, so the caller keeps stepping this dose.
				return false;
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException entException)
			{
				entException.CallStack.Push(CLASS_NAME,sMETHOD_NAME);
				throw entException;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlException)
			{
				throw(new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME,sMETHOD_NAME,sqlException));
			}
			catch(System.Exception ex)
			{
				throw(new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME,sMETHOD_NAME,ex));
			}
		}
		
		/// <summary>
		/// Builds a dose-change order from the form, generates one detail row per titration step,
		/// and returns the service's result from SaveDoseChangeOrder. It returns 0 without saving
		/// when CheckTitrateType returns 0.
		/// </summary>
		private int GenerateTitrateSchedule(
			TitrateScheduleChangeTypes peChangeByOption, 
			string psStartDate, 
			int piFixedInterval,
			double pChangeBy1,
			double pStopDoseAt1,
			double pChangeBy2,
			double pStopDoseAt2,
			double pChangeBy3,
			double pStopDoseAt3,
			double pChangeBy4,
			double pStopDoseAt4,
			int piOrderTypes
			)
		{
			string sMETHOD_NAME = "GenerateTitrateSchedule";

			try
			{
				double dblRunningDoseTotal1=0;
				double dblRunningDoseTotal2=0;
				double dblRunningDoseTotal3=0;
				double dblRunningDoseTotal4=0;
				bool bComplete1;
				bool bComplete2;
				bool bComplete3;
				bool bComplete4;
				int iCurrentRecords=0;
				int iProcessIn=0;
				string sLowestProcessDate="";
				string sTitrateInfo="";
				OrderDoseChangeDtl odclOrderDoseChangeDtl=new OrderDoseChangeDtl();
				this.orderDoseChangeDtlCollection=new OrderDoseChangeDtlCollection();

				// A change of zero marks that dose slot as already complete, so blank slots never
				// get stepped.
				bComplete1 = pChangeBy1 == 0;
				bComplete2 = pChangeBy2 == 0;
				bComplete3 = pChangeBy3 == 0;
				bComplete4 = pChangeBy4 == 0;

				// The start date is parsed and reformatted as a short date string. Every later
				// date and the order's next processing date use this format.
				DateTime tempDate = Convert.ToDateTime(psStartDate);
				sLowestProcessDate = tempDate.ToShortDateString();

				//Fill out the order object
				Order newOrder = null;
				newOrder = new Order();
				newOrder.iPatientID = (int)this.mlPatientId;
				newOrder.sNextProcessingDate = sLowestProcessDate;
				newOrder.sReason = txtReason.Text;
				newOrder.bApproved = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference(PREFERENCE_PRE_APPROVE_ORDERS);
				newOrder.lCommentId = 0;
				newOrder.iCreatedBy = ((App)MainSDIForm.appObject).UserID;

				//Includes Recommendations on order maintenance
				newOrder.sRecommendations = txtRecommendations.Text;
				//Processing Status, 1 = Active
				newOrder.eOrderStatusID = 1;
				//Order Type, 6 = dosechangeorder, 1 = specialtakeouts
				newOrder.eOrderTypeID = Convert.ToInt32(cboTitrateUpDownType.SelectedValue);

				//add verbal 
				newOrder.Verbal = chkVerbal.Checked;
			    newOrder.DoctorID = Convert.ToInt32(this.cboDoctor.SelectedValue);

				// For order types other than 9, the settings are kept as ten semicolon-separated
				// fields: four change/stop pairs, 1 for percent or 0 for fixed amount, then the
				// interval text, e.g. "5;100;0;0;0;0;0;0;0;7". Type 9 keeps an empty string.
				if (newOrder.eOrderTypeID != 9)
				{
					sTitrateInfo = 
						pChangeBy1.ToString() + ";" + pStopDoseAt1.ToString() + ";" +
						pChangeBy2.ToString() + ";" + pStopDoseAt2.ToString() + ";" +
						pChangeBy3.ToString() + ";" + pStopDoseAt3.ToString() + ";" +
						pChangeBy4.ToString() + ";" + pStopDoseAt4.ToString() + ";" +
						Convert.ToInt32(this.optFixedAmount.Checked != true) + ";" + //1 = Percentage, 0 = Dose Amount
						this.txtFixedInterval.Text;
				}
				
				newOrder.sMiscInfo = sTitrateInfo;

				dblRunningDoseTotal1=this.iDose1;
				dblRunningDoseTotal2=this.iDose2;
				dblRunningDoseTotal3=this.iDose3;
				dblRunningDoseTotal4=this.iDose4;
				int iInterval = piFixedInterval;
				iProcessIn = -1;
				// CheckTitrateType's result is passed as the operator to CalculateNewTitrateDose
				// (1 up, 2 down), and zero stops generation here.
				iProcessIn = this.CheckTitrateType(newOrder.eOrderTypeID);

				if (iProcessIn == 0)
				{
					return 0;
				}

				piFixedInterval = piFixedInterval * iProcessIn;

				// Each pass steps every unfinished dose once, then records a row holding the
				// starting doses and the new running totals. For example, a start of 50, change
				// 10, stop 70 and interval 7 gives 60 on the start date, then 70 seven days later,
				// and then the loop ends.
				while(!bComplete1 || !bComplete2 || !bComplete3 || !bComplete4)
				{
					if (bComplete1 == false)
					{
						bComplete1 = this.CalculateNewTitrateDose(iProcessIn, ref dblRunningDoseTotal1, pChangeBy1, pStopDoseAt1, peChangeByOption);
					}

					if (bComplete2 == false)
					{
						bComplete2 = this.CalculateNewTitrateDose(iProcessIn, ref dblRunningDoseTotal2, pChangeBy2, pStopDoseAt2, peChangeByOption);
					}

					if (bComplete3 == false)
					{
						bComplete3 = this.CalculateNewTitrateDose(iProcessIn, ref dblRunningDoseTotal3, pChangeBy3, pStopDoseAt3, peChangeByOption);
					}

					if (bComplete4 == false)
					{
						bComplete4 = this.CalculateNewTitrateDose(iProcessIn, ref dblRunningDoseTotal4, pChangeBy4, pStopDoseAt4, peChangeByOption);
					}
					
					// New orders are treated as active; edits use the existing order's status to
					// decide whether rows are recorded.
					if (this.miOrderMode == MethEnumerators.OrderMode.enuInsert)
					{
						iCurrentRecords = (int) MethEnumerators.OrderStatus.enuActive;
					}
					else
					{
						iCurrentRecords = objOrder.eOrderStatusID;
					}

					switch (iCurrentRecords)
					{
						case (int)MethEnumerators.OrderStatus.enuActive:	
						case (int)MethEnumerators.OrderStatus.enuInterrupted:	
						case (int)MethEnumerators.OrderStatus.enuSuspended:	
						case (int)MethEnumerators.OrderStatus.enuChanged:
						case (int)MethEnumerators.OrderStatus.enuStarted:
						case (int)MethEnumerators.OrderStatus.enuActiveIll:
							odclOrderDoseChangeDtl=new OrderDoseChangeDtl();
							odclOrderDoseChangeDtl=orderDoseChangeDtlCollection.CreateOrderDoseChangeDtl(
								0,0,(int)MethEnumerators.OrderTypeSection.enuSpecialTakeouts,
								((App)MainSDIForm.appObject).CodeTables.GetCodeDescFromID((int)MethEnumerators.DoseTypeCode.enuTakeouts,
								(int)MethEnumerators.CodeTableTypes.ctDoseTypes),sLowestProcessDate,
								iDose1,iDose2,iDose3,iDose4,
								dblRunningDoseTotal1,dblRunningDoseTotal2,dblRunningDoseTotal3,dblRunningDoseTotal4,
								0,0,0,0);
							orderDoseChangeDtlCollection.AddNew(odclOrderDoseChangeDtl);
							break;
						default:
							// For any other status, continue skips both the row and the date
							// advance for this pass; the loop still ends once every dose is
							// complete.
							continue;
					}

					// Dates advance by the unscaled interval held in iInterval.
					tempDate = Convert.ToDateTime(sLowestProcessDate);
					tempDate = tempDate.AddDays(iInterval);
					sLowestProcessDate = tempDate.ToShortDateString();
				
				}
				
				newOrder.oOrderDoseChangeDtlCollection = null;
				//assign the actual object to the order
				newOrder.oOrderDoseChangeDtlCollection = orderDoseChangeDtlCollection;
                newOrder.sMiscInfo = sTitrateInfo;
                newOrder.sModDate = Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server).ToString();
				newOrder.iModBy = ((App)MainSDIForm.appObject).UserID;

				// When editing, the existing order's ID goes on the header and on up to the first
				// four detail rows. This indexing assumes at least one row was generated.
				if (this.miOrderMode == Solsalio.Common.MethEnumerators.OrderMode.enuModify)
				{
					newOrder.lOrderID = this.objOrder.lOrderID;
					newOrder.oOrderDoseChangeDtlCollection[0].lOrderHdrID=this.objOrder.lOrderID;
					
					if(newOrder.oOrderDoseChangeDtlCollection.Count > 1)
					{
						newOrder.oOrderDoseChangeDtlCollection[1].lOrderHdrID=this.objOrder.lOrderID;
					}

					if(newOrder.oOrderDoseChangeDtlCollection.Count > 2)
					{
						newOrder.oOrderDoseChangeDtlCollection[2].lOrderHdrID=this.objOrder.lOrderID;
					}

					if(newOrder.oOrderDoseChangeDtlCollection.Count > 3)
					{
						newOrder.oOrderDoseChangeDtlCollection[3].lOrderHdrID=this.objOrder.lOrderID;
					}
				}

				// The detail rows are serialized into one string parameter for the save call.
				string sOrderDoseChangeDtlDetailsRaw=newOrder.oOrderDoseChangeDtlCollection.BuildSPParameter();
				newOrder.sDoseParameter=sOrderDoseChangeDtlDetailsRaw;
				
				// Blocks until the service returns. Service failures arrive as an
				// AggregateException and are wrapped by the general catch.
				return Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveDoseChangeOrder(newOrder)).Result;
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException entException)
			{
				entException.CallStack.Push(CLASS_NAME,sMETHOD_NAME);
				throw entException;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlException)
			{
				throw(new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME,sMETHOD_NAME,sqlException));
			}
			catch(System.Exception ex)
			{
				throw(new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME,sMETHOD_NAME,ex));
			}
		}// end GenerateTitrateSchedule()

		/// <summary>
		/// Converts the tab's inputs into arguments for GenerateTitrateSchedule and returns its
		/// result.
		/// </summary>
		private int ProcessTitrateGeneration()
		{
			string sMETHOD_NAME = "ProcessTitrateGeneration";
			try
			{
				TitrateScheduleChangeTypes enuChangeByOption;
				//User selected Fixed Amount (changeby dose type)
				if (this.optFixedAmount.Checked)	
				{
					enuChangeByOption = TitrateScheduleChangeTypes.enuChangeByDose;
				}
				else
				{
					enuChangeByOption = TitrateScheduleChangeTypes.enuChangeByPercent;
				}

				DateTime dtLowestProcessDate = this.dteTDProcessDate.Value;

				// Blank change or stop fields become 0, which leaves that slot complete from the
				// start. The interval has no blank check, so empty or non-numeric text throws and
				// is wrapped. The date is passed as text and parsed back in the same culture.
				return GenerateTitrateSchedule(
					enuChangeByOption, 
					dtLowestProcessDate.ToString(), 
					Convert.ToInt32(txtFixedInterval.Text),
					this.txtChangeBy1.Text == "" ? 0 : Convert.ToDouble(this.txtChangeBy1.Text),
					this.txtStopDoseAt1.Text == "" ? 0 : Convert.ToDouble(this.txtStopDoseAt1.Text),
					this.txtChangeBy2.Text == "" ? 0 : Convert.ToDouble(this.txtChangeBy2.Text),
					this.txtStopDoseAt2.Text == "" ? 0 : Convert.ToDouble(this.txtStopDoseAt2.Text),
					this.txtChangeBy3.Text == "" ? 0 : Convert.ToDouble(this.txtChangeBy3.Text),
					this.txtStopDoseAt3.Text == "" ? 0 : Convert.ToDouble(this.txtStopDoseAt3.Text),
					this.txtChangeBy4.Text == "" ? 0 : Convert.ToDouble(this.txtChangeBy4.Text),
					this.txtStopDoseAt4.Text == "" ? 0 : Convert.ToDouble(this.txtStopDoseAt4.Text),
					Convert.ToInt32(this.cboTitrateUpDownType.SelectedValue)
					);
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException entException)
			{
				entException.CallStack.Push(CLASS_NAME,sMETHOD_NAME);
				throw entException;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlException)
			{
				throw(new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME,sMETHOD_NAME,sqlException));
			}
			catch(System.Exception ex)
			{
				throw(new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME,sMETHOD_NAME,ex));
			}
		}

		/// <summary>
		/// Asks whether to process a pre-approved order now, but only when its next processing date
		/// string equals today's short date string. It returns 1 for Yes, 0 for No or when no
		/// prompt is shown, and 2 for Cancel.
		/// </summary>
		[Obsolete]
		private int checkProcess(Order newOrder, bool preApproved)
		{
			string sMETHOD_NAME = "checkProcess";
			try
			{
				int iProcessPrompt=0;

				if( preApproved )
				{
					// This compares strings, so it only matches when sNextProcessingDate was
					// written with ToShortDateString, as GenerateTitrateSchedule does.
					if(newOrder.sNextProcessingDate == MainSDIForm.CurrentDate.ToShortDateString())
					{
						DialogResult promptResult=MessageBox.Show("The Orders Processing date is set to todays date,Do you want to process the order at this time?","Process Order?",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
						switch(promptResult)
						{
							case DialogResult.Cancel:	iProcessPrompt=2;							break;
							case DialogResult.No:		iProcessPrompt=0;							break;
							case DialogResult.Yes:		iProcessPrompt=1;							break;
							default:													break;
						}
					}
				}

				return iProcessPrompt;
			}		
			catch(Tortara.Framework.ExceptionManagement.TortaraException entException)
			{
				entException.CallStack.Push(CLASS_NAME,sMETHOD_NAME);
				throw entException;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlException)
			{
				throw(new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME,sMETHOD_NAME,sqlException));
			}
			catch(System.Exception ex)
			{
				throw(new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME,sMETHOD_NAME,ex));
			}
		}
	}
}
