/*
 * Saves the order entered on the Orders form through the order web service. In new mode it fills
 * the passed-in Order object; in modify mode it writes the form's values onto the already loaded
 * objOrder. The branch is chosen first by miOrderMode and then by the category value in cboOrder:
 * drug type change, dose change, schedule or phase change, special take-outs, custom standing
 * order, or titrate up/down. Each branch validates the form, copies controls into the order and
 * its detail object, and calls the matching OrderServiceWrapper save method, blocking until it
 * finishes. The outcome reaches the caller through mlOrderId and the boolean result, and any
 * exception leaves as a TortaraException naming this class and method.
 */
using System;
using System.Windows.Forms;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Forms;
using Tortara.Framework.ExceptionManagement;
using System.Runtime.InteropServices;
using Tortara.Framework.Common;
using Solsalio.Common;
using Tortara.Framework.WebAPI.Client;
using Solsalio.Client.Pump;
using Janus.Windows.GridEX.Export;
using Janus.Windows.GridEX;
using Telerik.WinControls.UI;
using Janus.Windows.CalendarCombo;
using System.Net.Http;
using System.Threading.Tasks;
using Solsalio.Controls;
using Tortara.Framework.Controls;
using Tortara.Framework.Biometrics;
using Tortara.Framework.Report;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.Scanning;
using Microsoft.Web.WebView2.Core;

namespace Solsalio.Client
{
	public partial class Orders : MethCenteredSDIChildDoc, ISolsalioForm
	{
		/// <summary>
		/// Returns false when the user lacks permission or a validation step fails, and true
		/// otherwise, except that a new order whose saved id comes back as -1 or 0 also returns
		/// false. newOrder is filled and saved only in new mode; modify mode works on objOrder
		/// instead. bVoidSignatures is read only in modify mode. All failures other than validation
		/// leave as a TortaraException rather than as a false result.
		/// </summary>
		private bool SaveOrderDtl(Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order newOrder, bool preferencePreApproved, bool bVoidSignatures)
		{
			// Passed with CLASS_NAME into every TortaraException raised or extended below, so the
			// call stack shows this method.
			const string METHOD_NAME = "SaveOrderDtl";

			try
			{
				int i = 1;
				// Permission is checked against the same cboOrder value that selects the branch
				// below. When the check fails, nothing is saved and the else branch at the end
				// shows a message and returns false. Convert.ToInt32 throws if SelectedValue is
				// not convertible, and the general catch wraps that exception.
				if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(13, Convert.ToInt32(cboOrder.SelectedValue)))
				{
					// Starts as true and is cleared by any branch whose validation fails. The id
					// check near the end can also clear it for new orders.
					bool bReturnValue = true;
					// The pre-approve preference is read fresh on each save. It sets bApproved for
					// both modes and, together with chkGenerateSchedule, chooses the titrate path.
					bool preferPreApprove = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference(PREFERENCE_PRE_APPROVE_ORDERS);
					// Copied once for the switch. The id check after the switch reads miOrderMode
					// again, so both see the same mode unless something changes the field while
					// the save runs.
					Solsalio.Common.MethEnumerators.OrderMode mode = miOrderMode;
					switch (mode)
					{
						case Solsalio.Common.MethEnumerators.OrderMode.NEW_ORDER:
							// A default next processing date taken from the order date box. Each
							// category branch below overwrites it with its own process-date
							// control.
							newOrder.sNextProcessingDate = txtOrderDate.Text;
							// New orders start with status id 1, apart from the titrate path,
							// which replaces the status with enuScheduled before saving.
							newOrder.eOrderStatusID = 1;
							newOrder.bApproved = preferPreApprove;
							newOrder.iPatientID = (int)mlPatientId;
							newOrder.sReason = txtReason.Text;
							newOrder.sRecommendations = txtRecommendations.Text;
							newOrder.sMiscInfo = "";
							newOrder.lCommentId = 0;
							// The creator and the modifier are both the current user for a new
							// order; in modify mode only iModBy is set.
							newOrder.iCreatedBy = ((App)MainSDIForm.appObject).UserID;
							newOrder.iModBy = ((App)MainSDIForm.appObject).UserID;
							// A change counter of 0 marks the object as not yet saved on the
							// client side; the server's value comes back with GetOrder.
							newOrder.lChangeCtr = 0;
							newOrder.Verbal = chkVerbal.Checked;
							newOrder.DoctorID = Convert.ToInt32(cboDoctor.SelectedValue);

							// Dispatches on the order category picked in cboOrder. A value with no
							// case here saves nothing, and the final id check then decides the
							// result from whatever lOrderID newOrder already held.
							switch (Convert.ToInt32(cboOrder.SelectedValue))
							{
								case 4:
                      // On a failed validation nothing is sent and bReturnValue becomes false, so
                      // the caller can keep the form open for correction.
                      if (ValidateDrugType())
                      {
                        // For this category the processing date comes from the dose-type date
                        // picker and replaces the order-date default set above.
                        newOrder.sNextProcessingDate = dteDoseTypeProcessDate.Value.ToShortDateString();

                        // A fresh detail object is attached because a new Order carries none. Its
                        // header and detail ids are zeroed below so the save creates new rows.
                        newOrder.oOrderDrugTypeChangeDtl = new Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDrugTypeChangeDtl();
                        newOrder.eOrderTypeID = (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.DRUG_TYPE_CHANGE;
                        // The entry values are the form's current drug and dose type fields, and
                        // the new values are the combo selections. The process values start at 0.
                        newOrder.oOrderDrugTypeChangeDtl.iEntryDrugTypeID = iCurrentDrugType;
                        newOrder.oOrderDrugTypeChangeDtl.iNewDrugTypeID = Convert.ToInt32(cboNewDrugType.SelectedValue);
                        newOrder.oOrderDrugTypeChangeDtl.iProcessDrugTypeID = 0;

                        newOrder.oOrderDrugTypeChangeDtl.iEntryDoseTypeID = iCurrentDoseType;
                        newOrder.oOrderDrugTypeChangeDtl.iNewDoseTypeID = Convert.ToInt32(cboNewDoseType.SelectedValue);
                        newOrder.oOrderDrugTypeChangeDtl.iProcessDoseTypeID = 0;

                        newOrder.oOrderDrugTypeChangeDtl.lOrderDetailID = 0;
                        newOrder.oOrderDrugTypeChangeDtl.lOrderHdrID = 0;

                        i = 0;
                        switch (i)
                        {
                          case 0:
                            // Task.Run moves the web call off the UI thread, and .Result blocks
                            // until it returns, so the save is synchronous for the caller. A
                            // failure inside arrives as an AggregateException, which the general
                            // catch wraps. The returned id is stored on newOrder before the
                            // reload.
                            newOrder.lOrderID = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveDrugTypeChangeOrder(newOrder)).Result;
                            // Reloads the saved order by its new id, so newOrder now holds the
                            // server's copy, and mlOrderId is later taken from it. The cast to int
                            // truncates ids outside the int range.
                            newOrder = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.GetOrder((int)newOrder.lOrderID)).Result;
                            break;
                          case 1:
                            newOrder.lOrderID = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveDrugTypeChangeOrder(newOrder)).Result;
                            newOrder = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.GetOrder((int)newOrder.lOrderID)).Result;
                            ProcessOrder(newOrder, preferPreApprove);
                            break;
                        }
                      }
                      else
                        bReturnValue = false;

                      break;
								case 3:
                      // Dose changes allow up to four dated steps (DC1 to DC4). All steps share
                      // the entry doses in txt1 to txt4, and each step has its own four new-dose
                      // boxes.
                      if (ValidateDoseChange())
                      {
                        // dteDC1ProcessDate.Value supplies the header date, while the row dates
                        // below come from BindableValue parsed with Convert.ToDateTime.
                        newOrder.sNextProcessingDate = dteDC1ProcessDate.Value.ToShortDateString();

                        string sDoseParameter = "";
                        // An empty first step date skips everything in this block. No row is
                        // built, no save call is made, and bReturnValue stays true, so in new mode
                        // the final id check decides the result.
                        if (!(dteDC1ProcessDate.BindableValue.ToString() == ""))
                        {
                          Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtlCollection oOrderDoseChangeCollection = new Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtlCollection();
                          Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl oOrderDoseChangeDtl = new Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl(0, 0, 1, "Pending", Convert.ToDateTime(dteDC1ProcessDate.BindableValue.ToString()).ToShortDateString(), txt1.Text == "" ? 0 : Convert.ToDouble(txt1.Text), txt2.Text == "" ? 0 : Convert.ToDouble(txt2.Text), txt3.Text == "" ? 0 : Convert.ToDouble(txt3.Text), txt4.Text == "" ? 0 : Convert.ToDouble(txt4.Text), txtDC1NewDose1.Text == "" ? 0 : Convert.ToDouble(txtDC1NewDose1.Text), txtDC1NewDose2.Text == "" ? 0 : Convert.ToDouble(txtDC1NewDose2.Text), txtDC1NewDose3.Text == "" ? 0 : Convert.ToDouble(txtDC1NewDose3.Text), txtDC1NewDose4.Text == "" ? 0 : Convert.ToDouble(txtDC1NewDose4.Text), 0, 0, 0, 0);
                          oOrderDoseChangeCollection.AddNew(oOrderDoseChangeDtl);

                          // Steps nest, so step 2 is read only when step 1 has a date, step 3 only
                          // when step 2 does, and step 4 only when step 3 does. For example, with
                          // dates in steps 1 and 3 but none in step 2, only one row is built and
                          // the step 3 values are ignored.
                          if (dteDC2ProcessDate.BindableValue.ToString() != "")
                          {
                            // Later steps pass OrderStatuses.enuPending as the status and reuse
                            // txt1 to txt4 as entry doses. Only the date and the new-dose boxes
                            // differ from step 1.
                            Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl oOrderDoseChangeDtl1 = new Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl(0, 0, (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderStatuses.enuPending, "Pending", Convert.ToDateTime(dteDC2ProcessDate.BindableValue.ToString()).ToShortDateString(), txt1.Text == "" ? 0 : Convert.ToDouble(txt1.Text), txt2.Text == "" ? 0 : Convert.ToDouble(txt2.Text), txt3.Text == "" ? 0 : Convert.ToDouble(txt3.Text), txt4.Text == "" ? 0 : Convert.ToDouble(txt4.Text), txtDC2NewDose1.Text == "" ? 0 : Convert.ToDouble(txtDC2NewDose1.Text), txtDC2NewDose2.Text == "" ? 0 : Convert.ToDouble(txtDC2NewDose2.Text), txtDC2NewDose3.Text == "" ? 0 : Convert.ToDouble(txtDC2NewDose3.Text), txtDC2NewDose4.Text == "" ? 0 : Convert.ToDouble(txtDC2NewDose4.Text), 0, 0, 0, 0);
                            oOrderDoseChangeCollection.AddNew(oOrderDoseChangeDtl1);

                            if (dteDC3ProcessDate.BindableValue.ToString() != "")
                            {
                              Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl oOrderDoseChangeDtl2 = new Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl(0, 0, (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderStatuses.enuPending, "Pending", Convert.ToDateTime(dteDC3ProcessDate.BindableValue.ToString()).ToShortDateString(), txt1.Text == "" ? 0 : Convert.ToDouble(txt1.Text), txt2.Text == "" ? 0 : Convert.ToDouble(txt2.Text), txt3.Text == "" ? 0 : Convert.ToDouble(txt3.Text), txt4.Text == "" ? 0 : Convert.ToDouble(txt4.Text), txtDC3NewDose1.Text == "" ? 0 : Convert.ToDouble(txtDC3NewDose1.Text), txtDC3NewDose2.Text == "" ? 0 : Convert.ToDouble(txtDC3NewDose2.Text), txtDC3NewDose3.Text == "" ? 0 : Convert.ToDouble(txtDC3NewDose3.Text), txtDC3NewDose4.Text == "" ? 0 : Convert.ToDouble(txtDC3NewDose4.Text), 0, 0, 0, 0);
                              oOrderDoseChangeCollection.AddNew(oOrderDoseChangeDtl2);

                              if (dteDC4ProcessDate.BindableValue.ToString() != "")
                              {
                                Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl oOrderDoseChangeDtl3 = new Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl(0, 0, (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderStatuses.enuPending, "Pending", Convert.ToDateTime(dteDC4ProcessDate.BindableValue.ToString()).ToShortDateString(), txt1.Text == "" ? 0 : Convert.ToDouble(txt1.Text), txt2.Text == "" ? 0 : Convert.ToDouble(txt2.Text), txt3.Text == "" ? 0 : Convert.ToDouble(txt3.Text), txt4.Text == "" ? 0 : Convert.ToDouble(txt4.Text), txtDC4NewDose1.Text == "" ? 0 : Convert.ToDouble(txtDC4NewDose1.Text), txtDC4NewDose2.Text == "" ? 0 : Convert.ToDouble(txtDC4NewDose2.Text), txtDC4NewDose3.Text == "" ? 0 : Convert.ToDouble(txtDC4NewDose3.Text), txtDC4NewDose4.Text == "" ? 0 : Convert.ToDouble(txtDC4NewDose4.Text), 0, 0, 0, 0);
                                oOrderDoseChangeCollection.AddNew(oOrderDoseChangeDtl3);
                              }
                            }
                          }


                          // BuildSPParameter turns the collected rows into the string sent as
                          // sDoseParameter. The collection itself is attached as well, so the
                          // server receives both forms of the same rows.
                          sDoseParameter = oOrderDoseChangeCollection.BuildSPParameter();
                          newOrder.oOrderDoseChangeDtlCollection = oOrderDoseChangeCollection;

                          // The order type is set only after the rows are built, so an empty first
                          // date leaves the type unset as well as unsaved.
                          newOrder.eOrderTypeID = (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.DOSE_CHANGE;

                          i = 0;
                          switch (i)
                          {
                            case 0:
                              newOrder.sDoseParameter = sDoseParameter;
                              // SaveDoseChangeOrder returns the new id, and the GetOrder call that
                              // follows reloads the full order from the server.
                              newOrder.lOrderID = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveDoseChangeOrder(newOrder)).Result;
                              newOrder = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.GetOrder((int)newOrder.lOrderID)).Result;
                              break;
                            case 1:
                              newOrder.sDoseParameter = sDoseParameter;
                              newOrder.lOrderID = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveDoseChangeOrder(newOrder)).Result;
                              newOrder = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.GetOrder((int)newOrder.lOrderID)).Result;
                              ProcessOrder(newOrder, preferPreApprove);
                              break;
                          }
                        }
                      }
                      else
                        bReturnValue = false;

                      break;
								case 5:
									// Schedule and phase changes share one detail object. The
									// order type is derived from whether a schedule type is
									// selected and whether the phase differs from the current one.
									if (ValidateSchedPhaseChange())
									{
										newOrder.sNextProcessingDate = dtePhaseChangeProcessDate.Value.ToShortDateString();

										Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderSchedulePhaseChangeDtl oOrderSchedulePhaseChangeDtl = new Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderSchedulePhaseChangeDtl();

                    // Reads the current phase from the first row of the first table in
                    // dsDosingInfo. An empty table throws here, and the general catch wraps the
                    // exception.
                    int iCurrentPhaseTypeID = Convert.ToInt32(dsDosingInfo.Tables[0].Rows[0]["phase_type_id"]);
                    
                    // For example, with a current phase of 2, phase 3 selected and a schedule type
                    // at index 0, the order is a combined change. With phase 3 and no schedule
                    // selected (index -1), it is a phase change. With phase 2 unchanged, it is a
                    // schedule change whether or not a schedule type is selected.
                    if ((Convert.ToInt32(cboScheduleType.SelectedIndex)) > -1 && (iCurrentPhaseTypeID != Convert.ToInt32(cboPhaseType.SelectedValue)))
                    {
                      newOrder.eOrderTypeID = (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.SCHEDULE_CHANGE_AND_PHASE_CHANGE;
                    }
                    else if ((Convert.ToInt32(cboPhaseType.SelectedValue)) != iCurrentPhaseTypeID && (Convert.ToInt32(cboScheduleType.SelectedIndex)) == -1)
                    {
                      newOrder.eOrderTypeID = (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.PHASE_CHANGE;
                    }
                    else
                    {
                      newOrder.eOrderTypeID = (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.SCHEDULE_CHANGE;
                    }

                    newOrder.oOrderSchedulePhaseChangeDtl = oOrderSchedulePhaseChangeDtl;

						        // Day flags mark which weekdays are affected, and the per-day
						        // combos below give the drug type for each day.
						        newOrder.oOrderSchedulePhaseChangeDtl.bDDMonday = Convert.ToBoolean(chkMonday.Checked);
						        newOrder.oOrderSchedulePhaseChangeDtl.bDDTuesday = Convert.ToBoolean(chkTuesday.Checked);
						        newOrder.oOrderSchedulePhaseChangeDtl.bDDWednesday = Convert.ToBoolean(chkWednesday.Checked);
						        newOrder.oOrderSchedulePhaseChangeDtl.bDDThursday = Convert.ToBoolean(chkThursday.Checked);
						        newOrder.oOrderSchedulePhaseChangeDtl.bDDFriday = Convert.ToBoolean(chkFriday.Checked);
						        newOrder.oOrderSchedulePhaseChangeDtl.bDDSaturday = Convert.ToBoolean(chkSaturday.Checked);
						        newOrder.oOrderSchedulePhaseChangeDtl.bDDSunday = Convert.ToBoolean(chkSunday.Checked);

						        // The entry phase is taken from the form's iPhaseType field here,
						        // not from the dsDosingInfo value used to pick the order type.
						        newOrder.oOrderSchedulePhaseChangeDtl.iEntryPhaseTypeID = iPhaseType;
						        newOrder.oOrderSchedulePhaseChangeDtl.iMondayDrugTypeID = Convert.ToInt32(cboMonday.SelectedValue);
						        newOrder.oOrderSchedulePhaseChangeDtl.iTuesdayDrugTypeID = Convert.ToInt32(cboTuesday.SelectedValue);
						        newOrder.oOrderSchedulePhaseChangeDtl.iWednesdayDrugTypeID = Convert.ToInt32(cboWednesday.SelectedValue);
						        newOrder.oOrderSchedulePhaseChangeDtl.iThursdayDrugTypeID = Convert.ToInt32(cboThursday.SelectedValue);
						        newOrder.oOrderSchedulePhaseChangeDtl.iFridayDrugTypeID = Convert.ToInt32(cboFriday.SelectedValue);
						        newOrder.oOrderSchedulePhaseChangeDtl.iSaturdayDrugTypeID = Convert.ToInt32(cboSaturday.SelectedValue);
						        newOrder.oOrderSchedulePhaseChangeDtl.iSundayDrugTypeID = Convert.ToInt32(cboSunday.SelectedValue);

						        newOrder.oOrderSchedulePhaseChangeDtl.iNewPhaseTypeID = Convert.ToInt32(cboPhaseType.SelectedValue);
						        // An empty frequency box leaves iXXDays at the new detail object's
						        // default. Non-numeric text throws FormatException.
						        if (txtDoseFrequency.Text != "")
						        {
						          newOrder.oOrderSchedulePhaseChangeDtl.iXXDays = Convert.ToInt32(txtDoseFrequency.Text);
						        }
                    newOrder.oOrderSchedulePhaseChangeDtl.iProcessPhaseTypeID = 0;
                    newOrder.oOrderSchedulePhaseChangeDtl.iNewPhaseTypeID = Convert.ToInt32(cboPhaseType.SelectedValue);
                    // Convert.ToInt32 of a null SelectedValue gives 0, so no selected schedule
                    // type is sent as schedule type 0.
                    newOrder.oOrderSchedulePhaseChangeDtl.iScheduleTypeID = Convert.ToInt32(cboScheduleType.SelectedValue);
						        
						      i = 0;
						      switch (i)
										{
											case 0:
												// Saves through the schedule/phase endpoint, and
												// GetOrder then reloads the stored order by the
												// returned id.
												newOrder.lOrderID = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveSchedPhaseChangeOrder(newOrder)).Result;
												newOrder = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.GetOrder((int)newOrder.lOrderID)).Result;
												break;
											case 1:
												newOrder.lOrderID = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveSchedPhaseChangeOrder(newOrder)).Result;
												newOrder = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.GetOrder((int)newOrder.lOrderID)).Result;
												ProcessOrder(newOrder, preferPreApprove);
												break;
										}
									}
									else
										bReturnValue = false;

									break;
								case 6:
									if (ValidateSpecials())
									{
										// The date is parsed from the picker's bindable string, so
										// an empty or unparseable value throws FormatException
										// here.
										newOrder.sNextProcessingDate = Convert.ToDateTime(dteProcessDate.BindableValue.ToString()).ToShortDateString();

										// The special take-outs detail is created fresh and
										// attached before its fields are filled, and its zero
										// header and detail ids mark it as new.
										newOrder.eOrderTypeID = (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.SPECIAL_TAKE_OUT;

                    Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderSpecialTakeoutsDtl oOrderSpecialTakeoutsDtl = new Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderSpecialTakeoutsDtl();

                    newOrder.oOrderSpecialTakeoutsDtl = oOrderSpecialTakeoutsDtl;
                    // Total and special take-out counts are parsed with Convert.ToInt32, so an
                    // empty or non-numeric box throws FormatException, which the general catch
                    // wraps.
                    newOrder.oOrderSpecialTakeoutsDtl.iTotalTakeouts = Convert.ToInt32(txtTotalTakeouts.Text);
                    newOrder.oOrderSpecialTakeoutsDtl.iSpecialTakeouts = Convert.ToInt32(txtSpecialTakeouts.Text);
                    // The scheduled return date is passed on as the raw text of txtReturnDate,
                    // with no parsing.
                    newOrder.oOrderSpecialTakeoutsDtl.dteScheduledReturnDate = txtReturnDate.Text;
                    newOrder.oOrderSpecialTakeoutsDtl.sVerification = txtVerification.Text;
                    newOrder.oOrderSpecialTakeoutsDtl.lOrderDetailID = 0;
                    newOrder.oOrderSpecialTakeoutsDtl.lOrderHdrID = 0;


                    // Saves the take-out order and reloads it by the returned id, replacing
                    // newOrder with the server's copy.
                    newOrder.lOrderID = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveSpecialTakeOutOrder(newOrder)).Result;
                    newOrder = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.GetOrder((int)newOrder.lOrderID)).Result;

                    i = 0;
                    switch (i)
                    {
                      case 0:
                        newOrder.lOrderID = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveSpecialTakeOutOrder(newOrder)).Result;
                        newOrder = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.GetOrder((int)newOrder.lOrderID)).Result;
                        break;
                      case 1:
                        newOrder.lOrderID = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveSpecialTakeOutOrder(newOrder)).Result;
                        newOrder = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.GetOrder((int)newOrder.lOrderID)).Result;
                        break;
                    }
                  }
									else
										bReturnValue = false;
									break;
                case 1:
                  // Custom orders are saved as STANDING_ORDER. Several header fields take
                  // different sources here than in the common block above.
                  if (ValidateCustomOrder())
                  {
                    newOrder.sNextProcessingDate = dteCustomProcessDate.Value.ToShortDateString();
                    newOrder.eOrderTypeID = (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.STANDING_ORDER;
                    // sMiscInfo carries the custom expiry date as the picker's bindable string.
                    newOrder.sMiscInfo = dteCustomExpiryDate.BindableValue.ToString();
                    // This replaces the short date set two lines above, so SaveCustomOrder
                    // receives the raw bindable string of the process date.
                    newOrder.sNextProcessingDate = dteCustomProcessDate.BindableValue.ToString();
                    // The reason comes from txtSummary for custom orders rather than from
                    // txtReason.
                    newOrder.sReason = txtSummary.Text;
                    newOrder.sRecommendations = txtRecommendations.Text;
                    // bApproved is replaced with the display-daily check box, overriding the
                    // preference value set in the common block.
                    newOrder.bApproved = chkDisplayDaily.Checked;
                    // The (int) cast unboxes SelectedValue, so it must hold a boxed int; any other
                    // type throws InvalidCastException.
                    newOrder.CustomOrderType = (int)cboCustomOrderType.SelectedValue;
                    // A category is set only when the custom order type value is 2; otherwise
                    // CustomCategory keeps its existing value.
                    if ((int)cboCustomOrderType.SelectedValue == 2)
                    {
                      newOrder.CustomCategory = Convert.ToInt32(cboPreselectedOrders.SelectedValue);
                    }
                    newOrder.AutoRenew = chkAutoRenew.Checked;
                    // An empty interval box means 0 days, and other text must parse as an int or
                    // Convert.ToInt32 throws.
                    if (string.IsNullOrEmpty(txtInterval.Text))
                    {
                      newOrder.IntervalDays = 0;
                    }
                    else
                    {
                      newOrder.IntervalDays = Convert.ToInt32(txtInterval.Text);
                    }

                    newOrder.lOrderID = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveCustomOrder(newOrder)).Result;
                    newOrder = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.GetOrder((int)newOrder.lOrderID)).Result;

                    i = 0;
                    switch (i)
                    {
                      case 0:
                        newOrder.lOrderID = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveCustomOrder(newOrder)).Result;
                        newOrder = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.GetOrder((int)newOrder.lOrderID)).Result;
                        break;
                      case 1:
                        newOrder.lOrderID = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveCustomOrder(newOrder)).Result;
                        newOrder = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.GetOrder((int)newOrder.lOrderID)).Result;
                        ProcessOrder(newOrder, preferPreApprove);
                        break;
                    }
                  }
                  else
                    bReturnValue = false;
                  break;
                  case 2:
                    // The titrate up/down branch takes its order type from cboTitrateUpDownType
                    // rather than a fixed constant.
                    newOrder.sNextProcessingDate = dteTDProcessDate.Value.ToShortDateString();

                    newOrder.eOrderTypeID = Convert.ToInt32(cboTitrateUpDownType.SelectedValue);

                    string sMiscValue = "";

                    // When pre-approval is preferred and a schedule is to be generated,
                    // ProcessTitrateGeneration produces the order and its id. Otherwise the order
                    // is built here and saved as a header.
                    if (preferPreApprove && chkGenerateSchedule.Checked)
                    {
                      if (ValidateDetoxSchedule(((Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes)newOrder.eOrderTypeID)))
                      {
                        // The generated id is stored on newOrder without a GetOrder reload, and it
                        // feeds both mlOrderId and the final id check.
                        newOrder.lOrderID = ProcessTitrateGeneration();
                      }
                    }
                    else
                    {
                      // This path saves a single scheduled order whose detail row describes the
                      // titration.
                      if (ValidateDetoxSchedule(((Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes)newOrder.eOrderTypeID)))
                      {
                        // The status becomes enuScheduled, replacing the 1 set in the common
                        // block.
                        newOrder.eOrderStatusID = (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderStatuses.enuScheduled;

                        if (chkGenerateSchedule.Checked)
                        {
                          // Builds a semicolon-separated list: four change-by and stop-dose-at
                          // pairs with blanks written as 0, then 1 when optFixedAmount is
                          // unchecked or 0 when it is checked, then the fixed interval text. For
                          // example, change-by 5, stop at 40, the other pairs blank, fixed amount
                          // checked and interval 7 give "5;40;0;0;0;0;0;0;0;7".
                          sMiscValue = (txtChangeBy1.Text == "" ? "0;" : txtChangeBy1.Text + ";") +
                                        (txtStopDoseAt1.Text == "" ? "0;" : txtStopDoseAt1.Text + ";") +
                                        (txtChangeBy2.Text == "" ? "0;" : txtChangeBy2.Text + ";") +
                                        (txtStopDoseAt2.Text == "" ? "0;" : txtStopDoseAt2.Text + ";") +
                                        (txtChangeBy3.Text == "" ? "0;" : txtChangeBy3.Text + ";") +
                                        (txtStopDoseAt3.Text == "" ? "0;" : txtStopDoseAt3.Text + ";") +
                                        (txtChangeBy4.Text == "" ? "0;" : txtChangeBy4.Text + ";") +
                                        (txtStopDoseAt4.Text == "" ? "0;" : txtStopDoseAt4.Text + ";") +
                                        Convert.ToInt32(!optFixedAmount.Checked).ToString() + ";" +
                                        txtFixedInterval.Text;
                        }
                        else
                        {
                          // Without schedule generation, no step data is sent in sMiscInfo.
                          sMiscValue = "";
                        }

                        Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtlCollection oOrderDoseChangeCollection = new Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtlCollection();
                        // The four change-by amounts take the new-dose slots of the detail row,
                        // and the current doses come from txt1 to txt4. Convert.ToDateTime is
                        // applied to BindableValue directly, not to its string form.
                        Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl oOrderDoseChangeDtl = new Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl(0, 0, newOrder.eOrderStatusID, "", Convert.ToDateTime(dteTDProcessDate.BindableValue).ToShortDateString(), txt1.Text == "" ? 0 : Convert.ToDouble(txt1.Text), txt2.Text == "" ? 0 : Convert.ToDouble(txt2.Text), txt3.Text == "" ? 0 : Convert.ToDouble(txt3.Text), txt4.Text == "" ? 0 : Convert.ToDouble(txt4.Text), txtChangeBy1.Text == "" ? 0 : Convert.ToDouble(txtChangeBy1.Text), txtChangeBy2.Text == "" ? 0 : Convert.ToDouble(txtChangeBy2.Text), txtChangeBy3.Text == "" ? 0 : Convert.ToDouble(txtChangeBy3.Text), txtChangeBy4.Text == "" ? 0 : Convert.ToDouble(txtChangeBy4.Text), 0, 0, 0, 0);

                        oOrderDoseChangeCollection.AddNew(oOrderDoseChangeDtl);
                        // This replaces the short date set at the top of the branch with the
                        // picker's raw bindable string.
                        newOrder.sNextProcessingDate = dteTDProcessDate.BindableValue.ToString();
                        newOrder.oOrderDoseChangeDtlCollection = oOrderDoseChangeCollection;

                        newOrder.sMiscInfo = sMiscValue;
                        // The unboxing cast requires a boxed int in SelectedValue, and the result
                        // matches the Convert.ToInt32 value set earlier in this branch.
                        newOrder.eOrderTypeID = (int)cboTitrateUpDownType.SelectedValue;

                        // SaveOrderHdr returns the new id, and the order is reloaded by that id.
                        newOrder.lOrderID = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveOrderHdr(newOrder)).Result;
                        newOrder = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.GetOrder((int)newOrder.lOrderID)).Result;
                      }
                      else
                        bReturnValue = false;
                    }

                    // Resets the amount option to fixed after every titrate save attempt, whether
                    // or not validation passed.
                    optFixedAmount.Checked = true;
                    break;
							}

							// Records the resulting id on the form. The value comes from the
							// reloaded order or from ProcessTitrateGeneration, depending on the
							// branch taken.
							mlOrderId = newOrder.lOrderID;
							break;
						case Solsalio.Common.MethEnumerators.OrderMode.MODIFY_ORDER:

              // Modify mode edits the loaded objOrder in place. Its creator, patient, status,
              // change counter and id are kept as loaded unless a branch below changes them.
              objOrder.bApproved = preferPreApprove;
              objOrder.sReason = txtReason.Text;
              objOrder.sRecommendations = txtRecommendations.Text;
              objOrder.sMiscInfo = "";
              objOrder.lCommentId = 0;
              objOrder.iModBy = ((App)MainSDIForm.appObject).UserID;
              objOrder.Verbal = chkVerbal.Checked;
              objOrder.DoctorID = Convert.ToInt32(cboDoctor.SelectedValue);

              // Same category dispatch as in new mode, but existing detail objects are updated
              // rather than created. This expects objOrder to already hold the detail object for
              // its category.
              switch (Convert.ToInt32(cboOrder.SelectedValue))
              {
                case 4:
                  if (ValidateDrugType())
                  {
                    objOrder.sNextProcessingDate = dteDoseTypeProcessDate.Value.ToShortDateString();

                    objOrder.eOrderTypeID = (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.DRUG_TYPE_CHANGE;
                    // oOrderDrugTypeChangeDtl is written without being created, so it must already
                    // exist on the loaded order or a NullReferenceException is wrapped and thrown.
                    objOrder.oOrderDrugTypeChangeDtl.iEntryDrugTypeID = iCurrentDrugType;
                    objOrder.oOrderDrugTypeChangeDtl.iNewDrugTypeID = Convert.ToInt32(cboNewDrugType.SelectedValue);
                    objOrder.oOrderDrugTypeChangeDtl.iProcessDrugTypeID = 0;

                    objOrder.oOrderDrugTypeChangeDtl.iEntryDoseTypeID = iCurrentDoseType;
                    objOrder.oOrderDrugTypeChangeDtl.iNewDoseTypeID = Convert.ToInt32(cboNewDoseType.SelectedValue);
                    objOrder.oOrderDrugTypeChangeDtl.iProcessDoseTypeID = 0;

                    i = 0;
                    switch (i)
                    {
                      case 0:
                        // The id returned by the save is discarded, and objOrder keeps its loaded
                        // id, which becomes mlOrderId.
                        _ = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveDrugTypeChangeOrder(objOrder)).Result;
                        break;
                      case 1:
                        _ = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveDrugTypeChangeOrder(objOrder)).Result;
                        ProcessOrder(newOrder, preferPreApprove);
                        break;
                    }
                  }
                  else
                    bReturnValue = false;

                  break;

                case 3:
                  if (ValidateDoseChange())
                  {
                    // As in new mode, the header date comes from the step 1 picker's Value.
                    objOrder.sNextProcessingDate = dteDC1ProcessDate.Value.ToShortDateString();

                    string sDoseParameter = "";
                    if (!(dteDC1ProcessDate.BindableValue.ToString() == ""))
                    {
                      // Row 0 is updated in place, so the loaded order must already hold at least
                      // one dose-change row. Row dates here are stored as the picker's raw
                      // bindable string, not as a short date.
                      objOrder.oOrderDoseChangeDtlCollection[0].sProcessingDate = dteDC1ProcessDate.BindableValue.ToString();
                      objOrder.oOrderDoseChangeDtlCollection[0].dblEntryDose1Amount = txt1.Text == "" ? 0 : Convert.ToDouble(txt1.Text);
                      objOrder.oOrderDoseChangeDtlCollection[0].dblEntryDose2Amount = txt2.Text == "" ? 0 : Convert.ToDouble(txt2.Text);
                      objOrder.oOrderDoseChangeDtlCollection[0].dblEntryDose3Amount = txt3.Text == "" ? 0 : Convert.ToDouble(txt3.Text);
                      objOrder.oOrderDoseChangeDtlCollection[0].dblEntryDose4Amount = txt4.Text == "" ? 0 : Convert.ToDouble(txt4.Text);

                      objOrder.oOrderDoseChangeDtlCollection[0].dblDose1Amount = txtDC1NewDose1.Text == "" ? 0 : Convert.ToDouble(txtDC1NewDose1.Text);
                      objOrder.oOrderDoseChangeDtlCollection[0].dblDose2Amount = txtDC1NewDose2.Text == "" ? 0 : Convert.ToDouble(txtDC1NewDose2.Text);
                      objOrder.oOrderDoseChangeDtlCollection[0].dblDose3Amount = txtDC1NewDose3.Text == "" ? 0 : Convert.ToDouble(txtDC1NewDose3.Text);
                      objOrder.oOrderDoseChangeDtlCollection[0].dblDose4Amount = txtDC1NewDose4.Text == "" ? 0 : Convert.ToDouble(txtDC1NewDose4.Text);

                      if (dteDC2ProcessDate.BindableValue.ToString() != "")
                      {
                        // Existing rows are updated by position, and rows are appended only when
                        // the collection is too short. For example, with two saved rows and three
                        // dated steps, rows 0 and 1 are overwritten and a new pending row is added
                        // for step 3.
                        if (objOrder.oOrderDoseChangeDtlCollection.Count >= 2)
                        {
                          objOrder.oOrderDoseChangeDtlCollection[1].sProcessingDate = dteDC2ProcessDate.BindableValue.ToString();
                          objOrder.oOrderDoseChangeDtlCollection[1].dblEntryDose1Amount = txt1.Text == "" ? 0 : Convert.ToDouble(txt1.Text);
                          objOrder.oOrderDoseChangeDtlCollection[1].dblEntryDose2Amount = txt2.Text == "" ? 0 : Convert.ToDouble(txt2.Text);
                          objOrder.oOrderDoseChangeDtlCollection[1].dblEntryDose3Amount = txt3.Text == "" ? 0 : Convert.ToDouble(txt3.Text);
                          objOrder.oOrderDoseChangeDtlCollection[1].dblEntryDose4Amount = txt4.Text == "" ? 0 : Convert.ToDouble(txt4.Text);

                          objOrder.oOrderDoseChangeDtlCollection[1].dblDose1Amount = txtDC2NewDose1.Text == "" ? 0 : Convert.ToDouble(txtDC2NewDose1.Text);
                          objOrder.oOrderDoseChangeDtlCollection[1].dblDose2Amount = txtDC2NewDose2.Text == "" ? 0 : Convert.ToDouble(txtDC2NewDose2.Text);
                          objOrder.oOrderDoseChangeDtlCollection[1].dblDose3Amount = txtDC2NewDose3.Text == "" ? 0 : Convert.ToDouble(txtDC2NewDose3.Text);
                          objOrder.oOrderDoseChangeDtlCollection[1].dblDose4Amount = txtDC2NewDose4.Text == "" ? 0 : Convert.ToDouble(txtDC2NewDose4.Text);
                        }
                        else
                        {
                          Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl oOrderDoseChangeDtl1 = new Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl(0, 0, (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderStatuses.enuPending, "Pending", Convert.ToDateTime(dteDC2ProcessDate.BindableValue.ToString()).ToShortDateString(), txt1.Text == "" ? 0 : Convert.ToDouble(txt1.Text), txt2.Text == "" ? 0 : Convert.ToDouble(txt2.Text), txt3.Text == "" ? 0 : Convert.ToDouble(txt3.Text), txt4.Text == "" ? 0 : Convert.ToDouble(txt4.Text), txtDC2NewDose1.Text == "" ? 0 : Convert.ToDouble(txtDC2NewDose1.Text), txtDC2NewDose2.Text == "" ? 0 : Convert.ToDouble(txtDC2NewDose2.Text), txtDC2NewDose3.Text == "" ? 0 : Convert.ToDouble(txtDC2NewDose3.Text), txtDC2NewDose4.Text == "" ? 0 : Convert.ToDouble(txtDC2NewDose4.Text), 0, 0, 0, 0);
                          objOrder.oOrderDoseChangeDtlCollection.AddNew(oOrderDoseChangeDtl1);
                        }

                        if (dteDC3ProcessDate.BindableValue.ToString() != "")
                        {
                          if (objOrder.oOrderDoseChangeDtlCollection.Count >= 3)
                          {
                            objOrder.oOrderDoseChangeDtlCollection[2].sProcessingDate = dteDC3ProcessDate.BindableValue.ToString();
                            objOrder.oOrderDoseChangeDtlCollection[2].dblEntryDose1Amount = txt1.Text == "" ? 0 : Convert.ToDouble(txt1.Text);
                            objOrder.oOrderDoseChangeDtlCollection[2].dblEntryDose2Amount = txt2.Text == "" ? 0 : Convert.ToDouble(txt2.Text);
                            objOrder.oOrderDoseChangeDtlCollection[2].dblEntryDose3Amount = txt3.Text == "" ? 0 : Convert.ToDouble(txt3.Text);
                            objOrder.oOrderDoseChangeDtlCollection[2].dblEntryDose4Amount = txt4.Text == "" ? 0 : Convert.ToDouble(txt4.Text);

                            objOrder.oOrderDoseChangeDtlCollection[2].dblDose1Amount = txtDC3NewDose1.Text == "" ? 0 : Convert.ToDouble(txtDC3NewDose1.Text);
                            objOrder.oOrderDoseChangeDtlCollection[2].dblDose2Amount = txtDC3NewDose2.Text == "" ? 0 : Convert.ToDouble(txtDC3NewDose2.Text);
                            objOrder.oOrderDoseChangeDtlCollection[2].dblDose3Amount = txtDC3NewDose3.Text == "" ? 0 : Convert.ToDouble(txtDC3NewDose3.Text);
                            objOrder.oOrderDoseChangeDtlCollection[2].dblDose4Amount = txtDC3NewDose4.Text == "" ? 0 : Convert.ToDouble(txtDC3NewDose4.Text);
                          }
                          else
                          {
                            Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl oOrderDoseChangeDtl2 = new Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl(0, 0, (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderStatuses.enuPending, "Pending", Convert.ToDateTime(dteDC3ProcessDate.BindableValue.ToString()).ToShortDateString(), txt1.Text == "" ? 0 : Convert.ToDouble(txt1.Text), txt2.Text == "" ? 0 : Convert.ToDouble(txt2.Text), txt3.Text == "" ? 0 : Convert.ToDouble(txt3.Text), txt4.Text == "" ? 0 : Convert.ToDouble(txt4.Text), txtDC3NewDose1.Text == "" ? 0 : Convert.ToDouble(txtDC3NewDose1.Text), txtDC3NewDose2.Text == "" ? 0 : Convert.ToDouble(txtDC3NewDose2.Text), txtDC3NewDose3.Text == "" ? 0 : Convert.ToDouble(txtDC3NewDose3.Text), txtDC3NewDose4.Text == "" ? 0 : Convert.ToDouble(txtDC3NewDose4.Text), 0, 0, 0, 0);
                            objOrder.oOrderDoseChangeDtlCollection.AddNew(oOrderDoseChangeDtl2);
                          }


                          if (dteDC4ProcessDate.BindableValue.ToString() != "")
                          {
                            // Row 3 is updated only when exactly four rows exist; with any other
                            // count a new row is appended.
                            if (objOrder.oOrderDoseChangeDtlCollection.Count == 4)
                            {
                              objOrder.oOrderDoseChangeDtlCollection[3].sProcessingDate = dteDC4ProcessDate.BindableValue.ToString();
                              objOrder.oOrderDoseChangeDtlCollection[3].dblEntryDose1Amount = txt1.Text == "" ? 0 : Convert.ToDouble(txt1.Text);
                              objOrder.oOrderDoseChangeDtlCollection[3].dblEntryDose2Amount = txt2.Text == "" ? 0 : Convert.ToDouble(txt2.Text);
                              objOrder.oOrderDoseChangeDtlCollection[3].dblEntryDose3Amount = txt3.Text == "" ? 0 : Convert.ToDouble(txt3.Text);
                              objOrder.oOrderDoseChangeDtlCollection[3].dblEntryDose4Amount = txt4.Text == "" ? 0 : Convert.ToDouble(txt4.Text);

                              objOrder.oOrderDoseChangeDtlCollection[3].dblDose1Amount = txtDC4NewDose1.Text == "" ? 0 : Convert.ToDouble(txtDC4NewDose1.Text);
                              objOrder.oOrderDoseChangeDtlCollection[3].dblDose2Amount = txtDC4NewDose2.Text == "" ? 0 : Convert.ToDouble(txtDC4NewDose2.Text);
                              objOrder.oOrderDoseChangeDtlCollection[3].dblDose3Amount = txtDC4NewDose3.Text == "" ? 0 : Convert.ToDouble(txtDC4NewDose3.Text);
                              objOrder.oOrderDoseChangeDtlCollection[3].dblDose4Amount = txtDC4NewDose4.Text == "" ? 0 : Convert.ToDouble(txtDC4NewDose4.Text);
                            }
                            else
                            {
                              Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl oOrderDoseChangeDtl3 = new Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl(0, 0, (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderStatuses.enuPending, "Pending", Convert.ToDateTime(dteDC4ProcessDate.BindableValue.ToString()).ToShortDateString(), txt1.Text == "" ? 0 : Convert.ToDouble(txt1.Text), txt2.Text == "" ? 0 : Convert.ToDouble(txt2.Text), txt3.Text == "" ? 0 : Convert.ToDouble(txt3.Text), txt4.Text == "" ? 0 : Convert.ToDouble(txt4.Text), txtDC4NewDose1.Text == "" ? 0 : Convert.ToDouble(txtDC4NewDose1.Text), txtDC4NewDose2.Text == "" ? 0 : Convert.ToDouble(txtDC4NewDose2.Text), txtDC4NewDose3.Text == "" ? 0 : Convert.ToDouble(txtDC4NewDose3.Text), txtDC4NewDose4.Text == "" ? 0 : Convert.ToDouble(txtDC4NewDose4.Text), 0, 0, 0, 0);
                              objOrder.oOrderDoseChangeDtlCollection.AddNew(oOrderDoseChangeDtl3);
                            }
                          }
                        }
                      }

                      // The parameter string is built from the whole collection, so saved rows
                      // beyond the steps filled on the form are still included. For example, four
                      // saved rows with only two dates filled keep rows 2 and 3 unchanged.
                      sDoseParameter = objOrder.oOrderDoseChangeDtlCollection.BuildSPParameter();

                      i = 0;
                      switch (i)
                      {
                        case 0:
                          // The type and dose parameter are set only when the first step has a
                          // date, because this switch sits inside that check.
                          objOrder.eOrderTypeID = (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.DOSE_CHANGE;
                          objOrder.sDoseParameter = sDoseParameter;
                          // The result is discarded, so objOrder's id stays as loaded.
                          _ = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveDoseChangeOrder(objOrder)).Result;
                          break;
                        case 1:
                          objOrder.eOrderTypeID = (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.DOSE_CHANGE;
                          objOrder.sDoseParameter = sDoseParameter;
                          _ = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveDoseChangeOrder(objOrder)).Result;
                          ProcessOrder(newOrder, preferPreApprove);
                          break;
                      }
                    }
                  }
                  else
                    bReturnValue = false;

                  break;
                case 5:
                  if (ValidateSchedPhaseChange())
                  {
                    // Here the header date is parsed from the bindable string, so an empty picker
                    // throws FormatException.
                    objOrder.sNextProcessingDate = Convert.ToDateTime(dtePhaseChangeProcessDate.BindableValue.ToString()).ToShortDateString();

                    int iCurrentPhaseTypeID = Convert.ToInt32(dsDosingInfo.Tables[0].Rows[0]["phase_type_id"]);

                    if ((Convert.ToInt32(cboScheduleType.SelectedIndex)) > -1 && (iCurrentPhaseTypeID != Convert.ToInt32(cboPhaseType.SelectedValue)))
                    {
                      objOrder.eOrderTypeID = (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.SCHEDULE_CHANGE_AND_PHASE_CHANGE;
                    }
                    else if ((Convert.ToInt32(cboPhaseType.SelectedValue)) != iCurrentPhaseTypeID && (Convert.ToInt32(cboScheduleType.SelectedIndex)) == -1)
                    {
                      objOrder.eOrderTypeID = (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.PHASE_CHANGE;
                    }
                    else
                    {
                      objOrder.eOrderTypeID = (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.SCHEDULE_CHANGE;
                    }

                    // The loaded oOrderSchedulePhaseChangeDtl is updated in place and must exist
                    // on objOrder.
                    objOrder.oOrderSchedulePhaseChangeDtl.bDDMonday = Convert.ToBoolean(chkMonday.Checked);
                    objOrder.oOrderSchedulePhaseChangeDtl.bDDTuesday = Convert.ToBoolean(chkTuesday.Checked);
                    objOrder.oOrderSchedulePhaseChangeDtl.bDDWednesday = Convert.ToBoolean(chkWednesday.Checked);
                    objOrder.oOrderSchedulePhaseChangeDtl.bDDThursday = Convert.ToBoolean(chkThursday.Checked);
                    objOrder.oOrderSchedulePhaseChangeDtl.bDDFriday = Convert.ToBoolean(chkFriday.Checked);
                    objOrder.oOrderSchedulePhaseChangeDtl.bDDSaturday = Convert.ToBoolean(chkSaturday.Checked);
                    objOrder.oOrderSchedulePhaseChangeDtl.bDDSunday = Convert.ToBoolean(chkSunday.Checked);

                    objOrder.oOrderSchedulePhaseChangeDtl.iEntryPhaseTypeID = iPhaseType;
                    objOrder.oOrderSchedulePhaseChangeDtl.iMondayDrugTypeID = Convert.ToInt32(cboMonday.SelectedValue);
                    objOrder.oOrderSchedulePhaseChangeDtl.iTuesdayDrugTypeID = Convert.ToInt32(cboTuesday.SelectedValue);
                    objOrder.oOrderSchedulePhaseChangeDtl.iWednesdayDrugTypeID = Convert.ToInt32(cboWednesday.SelectedValue);
                    objOrder.oOrderSchedulePhaseChangeDtl.iThursdayDrugTypeID = Convert.ToInt32(cboThursday.SelectedValue);
                    objOrder.oOrderSchedulePhaseChangeDtl.iFridayDrugTypeID = Convert.ToInt32(cboFriday.SelectedValue);
                    objOrder.oOrderSchedulePhaseChangeDtl.iSaturdayDrugTypeID = Convert.ToInt32(cboSaturday.SelectedValue);
                    objOrder.oOrderSchedulePhaseChangeDtl.iSundayDrugTypeID = Convert.ToInt32(cboSunday.SelectedValue);
                    // This overwrites the value set from iPhaseType above, so the saved entry
                    // phase is the one read from dsDosingInfo.
                    objOrder.oOrderSchedulePhaseChangeDtl.iEntryPhaseTypeID = iCurrentPhaseTypeID;

                    objOrder.oOrderSchedulePhaseChangeDtl.iNewPhaseTypeID = Convert.ToInt32(cboPhaseType.SelectedValue);
                    objOrder.oOrderSchedulePhaseChangeDtl.iScheduleTypeID = Convert.ToInt32(cboScheduleType.SelectedValue);

                    // Unlike new mode, an empty frequency box explicitly resets iXXDays to 0.
                    if (txtDoseFrequency.Text != "")
                    {
                      objOrder.oOrderSchedulePhaseChangeDtl.iXXDays = Convert.ToInt32(txtDoseFrequency.Text);
                    }
                    else
                    {
                      objOrder.oOrderSchedulePhaseChangeDtl.iXXDays = 0;
                    }

                    i = 0;
                    switch (i)
                    {
                      case 0:
                        _ = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveSchedPhaseChangeOrder(objOrder)).Result;
                        break;
                      case 1:
                        _ = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveSchedPhaseChangeOrder(objOrder)).Result;
                        ProcessOrder(newOrder, preferPreApprove);
                        break;
                    }
                  }
                  else
                    bReturnValue = false;

                  break;
                case 6:
                  if (ValidateSpecials())
                  {
                    // Modify mode takes the take-out date from the picker's Value rather than
                    // parsing its bindable string.
                    objOrder.sNextProcessingDate = dteProcessDate.Value.ToShortDateString();

                    objOrder.eOrderTypeID = (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.SPECIAL_TAKE_OUT;

                    // Counts must parse as ints, and the loaded oOrderSpecialTakeoutsDtl must
                    // exist for these writes.
                    objOrder.oOrderSpecialTakeoutsDtl.iTotalTakeouts = Convert.ToInt32(txtTotalTakeouts.Text);
                    objOrder.oOrderSpecialTakeoutsDtl.iSpecialTakeouts = Convert.ToInt32(txtSpecialTakeouts.Text);
                    objOrder.oOrderSpecialTakeoutsDtl.dteScheduledReturnDate = txtReturnDate.Text;
                    objOrder.oOrderSpecialTakeoutsDtl.sVerification = txtVerification.Text;

                    // The take-out order is saved once, with no reload.
                    _ = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveSpecialTakeOutOrder(objOrder)).Result;
                  }
                  else
                    bReturnValue = false;
                  break;
                case 1:
                  if (ValidateCustomOrder())
                  {
                    // As in new mode, the raw bindable string set three lines below replaces this
                    // short date.
                    objOrder.sNextProcessingDate = dteCustomProcessDate.Value.ToShortDateString();
                    objOrder.eOrderTypeID = (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.STANDING_ORDER;
                    objOrder.sMiscInfo = dteCustomExpiryDate.BindableValue.ToString();
                    objOrder.sNextProcessingDate = dteCustomProcessDate.BindableValue.ToString();
                    objOrder.sReason = txtSummary.Text;
                    objOrder.sRecommendations = txtRecommendations.Text;
                    // bApproved again follows the display-daily check box, replacing the
                    // preference value set above.
                    objOrder.bApproved = chkDisplayDaily.Checked;
                    objOrder.CustomOrderType = (int)cboCustomOrderType.SelectedValue;
                    if ((int)cboCustomOrderType.SelectedValue == 2)
                    {
                      objOrder.CustomCategory = Convert.ToInt32(cboPreselectedOrders.SelectedValue);
                    }
                    objOrder.AutoRenew = chkAutoRenew.Checked;
                    if (string.IsNullOrEmpty(txtInterval.Text))
                    {
                      objOrder.IntervalDays = 0;
                    }
                    else
                    {
                      objOrder.IntervalDays = Convert.ToInt32(txtInterval.Text);
                    }

                    i = 0;
                    switch (i)
                    {
                      case 0:
                        _ = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveCustomOrder(objOrder)).Result;
                        break;
                      case 1:
                        _ = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveCustomOrder(objOrder)).Result;
                        ProcessOrder(newOrder, preferPreApprove);
                        break;
                    }
                  }
                  else
                    bReturnValue = false;

                  break;
                case 2:
                  // Titrate handling mirrors new mode, but it writes onto objOrder, and a failed
                  // validation on the pre-approve path also returns false here.
                  objOrder.sNextProcessingDate = dteTDProcessDate.Value.ToShortDateString();

                  objOrder.eOrderTypeID = Convert.ToInt32(cboTitrateUpDownType.SelectedValue);

                  string sMisc = "";

                  if (preferPreApprove && chkGenerateSchedule.Checked)
                  {
                    if (ValidateDetoxSchedule(((Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes)objOrder.eOrderTypeID)))
                    {
                      // objOrder's id is replaced by the generated order's id, so mlOrderId and
                      // any signature voiding below refer to the generated order.
                      objOrder.lOrderID = ProcessTitrateGeneration();
                    }
                    else
                      bReturnValue = false;
                  }
                  else
                  {
                    if (ValidateDetoxSchedule(((Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes)objOrder.eOrderTypeID)))
                    {
                      objOrder.eOrderStatusID = (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderStatuses.enuScheduled;

                      if (chkGenerateSchedule.Checked)
                      {
                        sMisc = (txtChangeBy1.Text == "" ? "0;" : txtChangeBy1.Text + ";") +
                                      (txtStopDoseAt1.Text == "" ? "0;" : txtStopDoseAt1.Text + ";") +
                                      (txtChangeBy2.Text == "" ? "0;" : txtChangeBy2.Text + ";") +
                                      (txtStopDoseAt2.Text == "" ? "0;" : txtStopDoseAt2.Text + ";") +
                                      (txtChangeBy3.Text == "" ? "0;" : txtChangeBy3.Text + ";") +
                                      (txtStopDoseAt3.Text == "" ? "0;" : txtStopDoseAt3.Text + ";") +
                                      (txtChangeBy4.Text == "" ? "0;" : txtChangeBy4.Text + ";") +
                                      (txtStopDoseAt4.Text == "" ? "0;" : txtStopDoseAt4.Text + ";") +
                                      Convert.ToInt32(!optFixedAmount.Checked).ToString() + ";" +
                                      txtFixedInterval.Text;

                        Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtlCollection oOrderDoseChangeCollection = new Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtlCollection();
                        // The status here is read from objOrder, which was just set to
                        // SCHEDULED.
                        Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl oOrderDoseChangeDtl = new Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtl(0, 0, objOrder.eOrderStatusID, "", Convert.ToDateTime(dteTDProcessDate.BindableValue).ToShortDateString(), txt1.Text == "" ? 0 : Convert.ToDouble(txt1.Text), txt2.Text == "" ? 0 : Convert.ToDouble(txt2.Text), txt3.Text == "" ? 0 : Convert.ToDouble(txt3.Text), txt4.Text == "" ? 0 : Convert.ToDouble(txt4.Text), txtChangeBy1.Text == "" ? 0 : Convert.ToDouble(txtChangeBy1.Text), txtChangeBy2.Text == "" ? 0 : Convert.ToDouble(txtChangeBy2.Text), txtChangeBy3.Text == "" ? 0 : Convert.ToDouble(txtChangeBy3.Text), txtChangeBy4.Text == "" ? 0 : Convert.ToDouble(txtChangeBy4.Text), 0, 0, 0, 0);

                        oOrderDoseChangeCollection.AddNew(oOrderDoseChangeDtl);
                        objOrder.sNextProcessingDate = dteTDProcessDate.BindableValue.ToString();
                        // With schedule generation, the loaded dose rows are replaced by one new
                        // row. Without it, the existing collection is sent unchanged.
                        objOrder.oOrderDoseChangeDtlCollection = oOrderDoseChangeCollection;
                      }
                      else
                      {
                        sMisc = "";
                      }

                      objOrder.sMiscInfo = sMisc;
                      objOrder.eOrderTypeID = (int)cboTitrateUpDownType.SelectedValue;

                      // The header save runs with the returned id discarded, and objOrder keeps
                      // its id.
                      _ = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveOrderHdr(objOrder)).Result;
                    }
                    else
                      bReturnValue = false;
                  }

                  break;
              }

              // The form's id follows objOrder, including an id replaced by
              // ProcessTitrateGeneration.
              mlOrderId = objOrder.lOrderID;
              // Signatures are voided only on modify, using the document type ORDERS and the
              // order's final type and id. This is skipped when a validation step above failed.
              if (bVoidSignatures && bReturnValue)
              {
                DigitalSigning.VoidSignatures(MainSDIForm.Server, 0, (int)Tortara.Framework.WebAPI.Shared.SignatureObjectTypes.Order, objOrder.eOrderTypeID, (int)objOrder.lOrderID, ((App)MainSDIForm.appObject).UserID);
              }
							break;
					}

          // Cleared on every path that reaches here, including failed validation. An exception
          // skips it.
          NeedsDoseInfoRefresh = false;

          //A new order fails if the returned order id is -1 or 0
          if (miOrderMode == Solsalio.Common.MethEnumerators.OrderMode.NEW_ORDER)
          {
            if (newOrder.lOrderID == -1 || newOrder.lOrderID == 0)
              bReturnValue = false;
          }

          // In modify mode the value reflects only the validation results, because the id check
          // above applies to new orders alone.
          return bReturnValue;
        }
        else
        {
          // Shown only when the permission check fails; nothing has been changed or saved at this
          // point.
          MessageBox.Show("You do not have sufficient permissions to save an order of this type.", "Security Error");
          return false;
        }
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException ee)
			{
				// Adds this class and method to the exception's own call stack before rethrowing
				// it, so the chain of callers is recorded as it passes through.
				ee.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ee;
			}
			catch (Microsoft.Data.SqlClient.SqlException se)
			{
				// SQL errors are wrapped so callers only need to handle TortaraException.
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, se);
			}
			catch (Exception gen)
			{
				// Catches everything else raised above, such as FormatException from text parsing,
				// InvalidCastException from unboxing combo values, or AggregateException from a
				// failed web call. Each is wrapped so callers only handle TortaraException.
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, gen);
			}
		}
  }
}
