using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Client;
using static Solsalio.Common.MethEnumerators;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.WebAPI.Core.Shared;
using Solsalio.Controls;

namespace Solsalio.Client
{
	public partial class Orders : MethCenteredSDIChildDoc, ISolsalioForm
	{
		#region Protected Methods in Executing Order

		/// <summary>
		/// Validates dose change data to ensure that there are no duplicate or conflicting 
		/// values or dates.
		/// </summary>
		/// <param name="orders">Collection of orders to validate.</param>
		/// <returns>Collection of OrderResult objects representing the resulting validation
		/// operations.</returns>
		/// <exception cref="ArgumentNullException">orders is null or empty.</exception>
		/// <remarks>This is a shared method across dose, and dose and drug type change.</remarks>
		protected virtual IEnumerable<OrderResult> ValidateDoseChange(IEnumerable<Order> orders)
		{
			if (orders == null || !orders.Any())
			{
				throw new ArgumentNullException(nameof(orders));
			}

			IEnumerable<OrderResult> results = null;
			// Both control lists cover slots 1 through 4. The loop below pairs them by position,
			// so the date controls must come back in slot order.
			IEnumerable<NJanusCalendar> allProcessDateControls = GetProcessDateControls(1, 4);
			NNumericTextBox txtField;
			IEnumerable<NNumericTextBox> allDoseTextBoxControls = GetDoseTextBoxControls(1, 4);
			Dictionary<NJanusCalendar, IEnumerable<NNumericTextBox>> dcDateDoseCollection = new Dictionary<NJanusCalendar, IEnumerable<NNumericTextBox>>();
			NJanusCalendar dteField = null;
			List<OrderResult> orderResults = new List<OrderResult>();
			DateTime? nullableDate;
			DateTime dtField;
			DateTime?[] arrProcDates = new DateTime?[4];
			// A count above one means batch mode. In batch mode, problems are collected into
			// per-patient OrderResult messages instead of being shown one by one in dialogs.
			bool bBatchMode = orders.Count() > 1;
			bool bForceOrderSave = false;
			double dDailyTotal = 0;
			SelectionFormItem patient = null;

			//As we're starting validations, if previously there were any form fields identified
			//as missing any data, hide the "required" field message.
			lblRequired.Visible = false;

			//build a dictionary that allows us to easily loop through associated process date fields and corresponding dose text boxes
			for (int i = 1; i <= 4; i++)
			{
				// Copy the loop variable before the lambda uses it. The Where query is stored
				// unevaluated in the dictionary, and C# shares one for-loop variable across
				// iterations, so without the copy every slot's query would run later with i = 5
				// and match no text boxes.
				int doseIndex = i;
				// Each key is a slot's date control. Its value is a lazy query over the text boxes
				// whose names start with txtDC{slot}NewDose, so it reads the boxes at the time it
				// is enumerated.
				dcDateDoseCollection.Add(allProcessDateControls.ElementAt(i - 1), allDoseTextBoxControls.Where(control => control.Name.StartsWith($"txtDC{doseIndex}NewDose")));
			}

			//clear any existing validation markings from labels and such
			foreach (NJanusCalendar calendar in allProcessDateControls)
			{
				// Clears the red required markings left from the previous validation run before
				// this run marks fields again.
				calendar.AssociatedLabel.ForeColor = Color.Empty;
			}

			try
			{
				//check to see if any orders require doctor requirements
				results = CheckDoctorRequired(orders);

				foreach (OrderResult result in results)
				{
					if (result.Success)
					{
						//check all four process date fields and look for an "existing" type of order
						//(only applicable when editing orders, doesn't apply to internal new orders)
						foreach (NJanusCalendar calendar in allProcessDateControls)
						{
							// A date slot clashes when the patient already has a ChangeDose order
							// on that date. The last argument limits this check to edit mode.
							if (OrderTypeAlreadyAssignedOnDate(result.Order, OrderTypes.ChangeDose, calendar.BindableValue, miOrderMode == OrderMode.Edit))
							{
								if (!bBatchMode)
								{
									ShowPatientHasExistingDrugDoseChangeOrderMessage(null, calendar.BindableValue, drugOnly: false, doseOnly: true);

									calendar.AssociatedLabel.ForeColor = RequiredFieldColor;
									// In single mode, the result list holds only this order. The
									// bForceOrderSave flag then stops both the calendar loop and
									// the results loop.
									orderResults.Clear();
									orderResults.Add(new OrderResult(result.Order, generalFailure: true));
									bForceOrderSave = true;
								}
								else
								{
									//batch-mode with at least one order validation failing.  there will be an additional message in 
									//the FailedOrderResults collection later on, but for now, add a message that looks similar to the
									//regular single-mode failure
									patient = BatchOrderSelectedPatients.Where(p => string.Equals(p.Key, result.Order.iPatientID.ToString(), StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

									orderResults.Clear();
									// In batch mode, the message names the patient by description
									// when the patient is among the selected patients, and by raw
									// ID otherwise.
									orderResults.Add(new OrderResult(result.Order , null, new TortaraException(string.Format(ERR_EXISTING_ORDER , patient != null ? patient.Description : Convert.ToString(result.Order.iPatientID) , "Dose" , calendar.BindableValue))));

									bForceOrderSave = true;
								}
							}

							if (bForceOrderSave)
							{
								//break out of the foreach loop as it's pretty useless to keep checking
								break;
							}
						}

						if (bForceOrderSave)
						{
							//if True, the order-validation foreach loop that comes before this one, 
							//determined that we can't save this order. most likely because it conflicts
							//with an already existing order in the system.
							bForceOrderSave = false;
							break;
						}

						Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(tabDoseChange, Color.Empty);

						//retrieve the process dates into an array (for date comparisons below)
						for (int i = 1; i <= 4; i++)
						{
							// Slots are looked up by name, dteDC1ProcessDate through
							// dteDC4ProcessDate. A slot with an empty or unparsable date stays
							// null in arrProcDates.
							dteField = allProcessDateControls.Where(calender => string.Equals(calender.Name, $"dteDC{i}ProcessDate", StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

							if (dteField != null)
							{
								if (!String.IsNullOrWhiteSpace(dteField.BindableValue.ToString()) && DateTime.TryParse(dteField.BindableValue.ToString(), out dtField))
								{
									arrProcDates[i - 1] = dtField;

									// Slot 1's dose fields are left to the form's own required
									// settings. For slots 2 to 4, a date makes that slot's first
									// dose box (txtDC{i}NewDose1) required only while it is empty.
									if (i > 1)
									{
										//mark the first "Dose Amount ##" field of this process date as required if it is empty.
										txtField = dcDateDoseCollection[dteField].Where(control => string.Equals(control.Name, $"txtDC{i}NewDose" + (1).ToString(), StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

										if (txtField != null)
										{
											txtField.Required = txtField.Text.Length == 0;
										}
									}
								}
							}
						}

						//for process dates 2 through 4, make sure that the process date is filled out
						//whenever one of its dose amount text boxes is filled out.
						for (int i = 2; i <= 4; i++)
						{
							dteField = allProcessDateControls.Where(calender => string.Equals(calender.Name, $"dteDC{i}ProcessDate", StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
							// Slots 2 to 4 are optional, so each run resets their date's required
							// flag. The flag is set again only when that slot has a dose typed in.
							dteField.Required = false; //initialize to false

							if (allDoseTextBoxControls.Any(doseControl => doseControl.Name.StartsWith($"txtDC{i}NewDose", StringComparison.InvariantCultureIgnoreCase) && doseControl.Text.Length > 0))
							{
								//only make the process date field required if one of its dose amount fields is filled in.
								dteField.Required = true;
							}
						}

						// ResetLabel reports true when a required field on the tab is empty. Every
						// blocking path below records all orders with generalFailure: true and then
						// breaks out of the results loop.
						if (Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(tabDoseChange, RequiredFieldColor))
						{
							//these fields were not filled in, let the user know
							lblRequired.Visible = true;
							ShowFieldsRequiredMessage();

							orderResults.Clear();
							orderResults.AddRange(results.Select(or => new OrderResult(or.Order, true)));

							break;
						}
						//make sure a processing date is not before the actual date.  Orders should always be in the future, 
						//as front-end staff should have already performed required system-date syncronization before punching in orders.
						else if (arrProcDates.Any(pDate => pDate != null && !Tortara.Framework.Common.CommonMethods.IsDateInFuture(pDate.Value.ToShortDateString(), DateTime.Today.ToShortDateString(), false) && !DateTime.Equals(new DateTime(pDate.Value.Year, pDate.Value.Month, pDate.Value.Day), new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day))))
						{
							ShowOrderProcessingDateErrorMessage(true);

							orderResults.Clear();
							orderResults.AddRange(results.Select(or => new OrderResult(or.Order, true)));

							break;
						}

						//check all non-null processing dates for uniqueness (they can't be duplicated)
						for (int i = 0; i < arrProcDates.Length; i++)
						{
							nullableDate = arrProcDates[i];

							if (nullableDate != null)
							{
								for (int j = 0; j < arrProcDates.Length; j++)
								{
									if (j != i && arrProcDates[j] != null && DateTime.Equals(nullableDate.Value, arrProcDates[j].Value))
									{
										ShowOrderHasDuplicateProcessingDatesMessage(false, true);

										orderResults.Clear();
										orderResults.AddRange(results.Select(or => new OrderResult(or.Order, true)));

										bForceOrderSave = true;
										break;
									}
								}
							}

							if (bForceOrderSave)
							{
								break;
							}
						}

						if (bForceOrderSave)
						{
							break;
						}

						// Only neighbouring slots that both hold a date are compared. If slot 3 is
						// empty, slots 2 and 4 are never compared with each other.
						for (int i = 0; i < arrProcDates.Length; i++)
						{
							if (i < arrProcDates.Length - 1 && arrProcDates[i] != null && arrProcDates[i + 1] != null)
							{
								//each following process date must come after the one before it
								if (!Tortara.Framework.Common.CommonMethods.IsDateInFuture(arrProcDates[i + 1].Value.ToShortDateString(), arrProcDates[i].Value.ToShortDateString(), false))
								{
									ShowProcessingDatesNotInChronologicalOrderMessage();

									orderResults.Clear();
									orderResults.AddRange(results.Select(or => new OrderResult(or.Order, true)));

									bForceOrderSave = true;
									break;
								}
							}
						}

						if (bForceOrderSave)
						{
							break;
						}

						//validate that a patient's max dose limit doesn't get over-extended for a particular day.
						if (dMaxDose > 0)
						{
							//loop through and validate the 4 dose amounts of each field.
							for (int i = 1; i <= 4; i++)
							{
								// The slot's total is the sum of its four dose boxes. For example,
								// 40 + 30 + 0 + 0 = 70, which is rejected when dMaxDose is 60.
								dDailyTotal = SumNumericTextBoxes(allDoseTextBoxControls.Where(control => control.Name.StartsWith($"txtDC{i}NewDose", StringComparison.InvariantCultureIgnoreCase)));

								if (dDailyTotal > dMaxDose)
								{
									// In batch mode, an error result is added for the order and
									// the scan over slots stops. The flag is not set, so the order
									// still goes on to the final dose checks below.
									if (bBatchMode)
									{
										//in batch-mode, someone has probably keyed a number of doses in to all form fields on 
										//all selected patients.  If there is a validation fail, show it in the FailedOrderResults collection.
										patient = BatchOrderSelectedPatients.Where(p => string.Equals(p.Key, result.Order.iPatientID.ToString(), StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

										orderResults.Add(new OrderResult(result.Order , null, new TortaraException(string.Format(ERR_DAILY_DOSE_EXCEEDS_MAX , dDailyTotal , dMaxDose , patient == null ? result.Order.iPatientID.ToString() : patient.DisplayId))));

										//don't show a message to the user (yet) as it'll flood the screen in batch-mode
										break;
									}
									else
									{
										ShowTotalDoseAmountExceedsMaximumDoseAmountMessage(dDailyTotal, dMaxDose);

										bForceOrderSave = true;
										break;
									}
								}
							}

							if (bForceOrderSave)
							{
								//break-out of the 'result iteration' foreach loop if validations fail.
								if (bBatchMode)
								{
									//in batch-mode, don't break, but continue looping.
									continue;
								}
								else
								{
									break;
								}
							}
						}
					}

					// These checks run only when no earlier step set the stop flag. If any of the
					// three fails, every order is recorded with generalFailure: true.
					if (!bForceOrderSave)
					{
						//as a last validation, check the dose fields
						//for valid dose amounts (the required check is done above).
						if (!ValidateDoseAmounts() || !ValidateDosePreferenceWarningValue() || !ValidateClinicMaxDoseForDoseChange())
						{
							orderResults.Clear();
							orderResults.AddRange(results.Select(or => new OrderResult(or.Order, true)));
						}
						else
						{
							//valid!  add to the result list for the overall return value below.
							orderResults.Add(result);
						}
					}
				}
			}
			catch (Exception exc)
			{
				// Any exception leaves as a TortaraException with this method pushed onto its
				// call stack. Other exception types are wrapped first.
				if (exc is TortaraException)
				{
					(exc as TortaraException).CallStack.Push(nameof(Orders), nameof(ValidateDoseChange));
				}
				else
				{
					exc = new TortaraException(string.Empty, nameof(Orders), nameof(ValidateDoseChange), exc);
				}

				throw (exc as TortaraException);
			}

			return orderResults;
		}

		/// <summary>
		/// Validates drug type change data to ensure that there are no duplicate or conflicting
		/// values or dates.
		/// </summary>
		/// <param name="orders">Collection of orders to validate.</param>
		/// <returns>Collection of OrderResult objects representing the resulting validation 
		/// operations.</returns>
		/// <exception cref="ArgumentNullException">orders is null or empty.</exception>
		/// <remarks>This is a shared method across dose, and dose and drug type change.</remarks>
		protected virtual IEnumerable<OrderResult> ValidateDrugType(IEnumerable<Order> orders)
		{
			if (orders == null || !orders.Any())
			{
				throw new ArgumentNullException(nameof(orders));
			}

			IEnumerable<OrderResult> results = null;
			List<OrderResult> orderResults = new List<OrderResult>();
			// Single mode means exactly one order. In that case errors are shown directly on the
			// form instead of being collected per patient.
			bool isSingleMode = orders.Count() == 1;
			SelectionFormItem patient = null;

			//As we're starting validations, if previously there were any form fields identified
			//as missing any data, hide the "required" field message.
			lblRequired.Visible = false;

			try
			{
				results = CheckDoctorRequired(orders);

				// If any order fails the doctor check, the doctor-check results are returned
				// unchanged and no field validation runs.
				if (results.Where(result => !result.Success).Any())
				{
					//one or more orders failed doctor required validation
					orderResults = new List<OrderResult>(results);
				}
				else
				{
					Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(tabDoseTypeChange, Color.Empty);

					// The required label stays visible exactly when some field on the drug type
					// tab is empty.
					lblRequired.Visible = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(tabDoseTypeChange, RequiredFieldColor);

					if (!lblRequired.Visible)
					{
						// The process date is compared with MainSDIForm.CurrentDate, not the
						// machine clock. Dates before that day are blocked for all orders.
						if (Convert.ToDateTime(dteDoseTypeProcessDate.BindableValue) < MainSDIForm.CurrentDate)
						{
							ShowOrderProcessingDateErrorMessage(false);

							orderResults.AddRange(orders.Select(order => new OrderResult(order, generalFailure: true)));
						}
						else
						{
							foreach (Order order in orders)
							{
								// The clash check against existing ChangeDrugType orders runs only
								// when inserting. An order that passes the check is recorded with
								// generalFailure: false.
								if (miOrderMode == OrderMode.Insert)
								{
									if (dteDoseTypeProcessDate.BindableValue != DBNull.Value &&
										OrderTypeAlreadyAssignedOnDate(order, OrderTypes.ChangeDrugType, dteDoseTypeProcessDate.BindableValue, false))
									{
										if (!isSingleMode)
										{
											patient = BatchOrderSelectedPatients.Where(p => string.Equals(p.Key, order.iPatientID.ToString(), StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

											orderResults.Add(new OrderResult(order , null, new TortaraException(string.Format("Patient {0} has an existing Drug / Dose change order scheduled for {1}. Please change the existing order, or pick a different Process On Date for this particular Order." , patient != null ? patient.Description : order.iPatientID.ToString() , dteProcessDate.Text))));
										}
										else
										{
											ShowPatientHasExistingDrugDoseChangeOrderMessage(null, dteProcessDate.Text, false, false);
											dteDoseTypeProcessDate.AssociatedLabel.ForeColor = RequiredFieldColor;

											orderResults.Add(new OrderResult(order, generalFailure: true));
										}
									}
									else
									{
										orderResults.Add(new OrderResult(order, generalFailure: false));
									}
								}
								else
								{
									// Outside insert mode, each order is recorded as passed.
									orderResults.Add(new OrderResult(order, generalFailure: false));
								}
							}
						}
					}
					else
					{
						ShowFieldsRequiredMessage();

						orderResults.AddRange(orders.Select(order => new OrderResult(order, generalFailure: true)));
					}
				}
			}
			catch (Exception exc)
			{
				if (exc is TortaraException)
				{
					(exc as TortaraException).CallStack.Push(nameof(Orders), nameof(ValidateDrugType));
				}
				else
				{
					exc = new TortaraException(string.Empty, nameof(Orders), nameof(ValidateDrugType), exc);
				}

				throw (exc as TortaraException);
			}

			// The list is returned read-only.
			return orderResults.AsReadOnly();
		}

        /// <summary>
        /// Validates special take-out and/or dose change data to ensure that there are no duplicate orders and/or 
        /// duplicate dates.
        /// </summary>
        /// <param name="orders">Collection of orders to validate.</param>
		/// <returns>Collection of OrderResult objects representing the resulting validation
		/// operations.</returns>
		/// <exception cref="ArgumentNullException">orders is null or empty.</exception>
		/// <remarks>This is a shared method across take-out, dose, and dose and take-out change.</remarks>
		protected virtual IEnumerable<OrderResult> ValidateSpecialTakeouts(IEnumerable<Order> orders)
		{
			if (orders == null || !orders.Any())
			{
				throw new ArgumentNullException(nameof(orders));
			}

			IEnumerable<OrderResult> results = null;
			List<OrderResult> orderResults = new List<OrderResult>();
			bool isSingleMode = orders.Count() == 1;
            bool bIsValid = true;
            SelectionFormItem patient = null;

            //As we're starting validations, if previously there were any form fields identified
            //as missing any data, hide the "required" field message.
            lblRequired.Visible = false;

			try
			{
                //orders may require a doctor to be selected, but does the user have that capability and is that doctor selected?
                results = CheckDoctorRequired(orders);

				// If any order fails the doctor check, the doctor-check results are returned
				// unchanged.
				if (results.Where(result => !result.Success).Any())
				{
					//one or more orders failed doctor required validation
					orderResults = new List<OrderResult>(results);
				}
				else
                {
                    //as a last validation, make sure that the form fields don't have empty values
                    Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(tabSpecialTakeouts, Color.Empty);
                    
                    lblRequired.Visible = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(tabSpecialTakeouts, RequiredFieldColor);
                    
                    if (!lblRequired.Visible)
                    {
                        //check form field values and ensure that they are in-between what the database will allow
                        //as well as what "makes sense" from a logical standpoint
                        if (Convert.ToDateTime(dteProcessDate.BindableValue) < MainSDIForm.CurrentDate)
                        {
                            ShowOrderProcessingDateErrorMessage(false);

							// Focus goes only to enabled controls.
							if (dteProcessDate.Enabled)
							{
								dteProcessDate.Focus();
							}

                            bIsValid = false;
                        }
                        else if (Convert.ToInt32(txtTotalTakeouts.Text) <= 0)
                        {
                            ShowTotalTakeoutsGreaterThanZeroMessage();

							if (txtTotalTakeouts.Enabled)
							{
								txtTotalTakeouts.Focus();
							}

                            bIsValid = false;
                        }
                        else if (Convert.ToInt32(txtSpecialTakeouts.Text) <= 0)
                        {
                            ShowTotalSpecialTakeoutsGreaterThanZeroMessage();
                            if (txtSpecialTakeouts.Enabled)
							{
								txtSpecialTakeouts.Focus();
							}

							bIsValid = false;
                        }
                        else if (Convert.ToInt32(txtSpecialTakeouts.Text) > Convert.ToInt32(txtTotalTakeouts.Text))
                        {
                            ShowSpecialTakeoutsGreaterThanTotalTakeoutsMessage();

							if (txtTotalTakeouts.Enabled)
							{
								txtTotalTakeouts.Focus();
							}

                            bIsValid = false;
                        }

                        if (!bIsValid)
                        {
                            orderResults.AddRange(orders.Select(order => new OrderResult(order, generalFailure: true)));
                        }
                        else if (miOrderMode == OrderMode.Insert)
                        {
                            //only check for an existing order if not overriding an existing one. if overriding, btn_Save_Click
                            //handles ensuring that the patient has no "normal" take-outs on the selected order date 
								//(as that'll be the row being superceded)
                            if (dteProcessDate.BindableValue != DBNull.Value)
                            {
                                foreach (Order order in orders)
                                {
                                    // This check looks for an existing Normal order on the chosen
                                    // date for each patient.
                                    if (OrderTypeAlreadyAssignedOnDate(order, OrderTypes.Normal, dteProcessDate.BindableValue, false))
                                    {
                                        if (!isSingleMode)
                                        {
											//set the order result text to include the patient ID in the message
											patient = BatchOrderSelectedPatients.Where(p => string.Equals(p.Key, order.iPatientID.ToString(), StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

											// The message names the patient by description when
											// found, and uses an empty string otherwise.
											orderResults.Add(new OrderResult(order, null, new TortaraException(string.Format(string.Format(ERR_EXISTING_ORDER , patient != null ? patient.Description : string.Empty, ToString(OrderTypes.Normal), dteProcessDate.BindableValue)))));
                                        }
                                        else
                                        {
                                            //we want to show a more detailed message, but not by way of a MsgBox
                                            ShowPatientHasExistingOrderMessage(null, dteProcessDate.BindableValue, OrderTypes.Normal);

                                            dteProcessDate.AssociatedLabel.ForeColor = RequiredFieldColor;
                                            
                                            orderResults.Add(new OrderResult(order, generalFailure: true));
                                        }
                                    }
                                    else
                                    {
                                        orderResults.Add(new OrderResult(order, generalFailure: false));
                                    }
                                }
                            }
                        }
                        else
                        {
                            //overriding an existing normal takeout order, ongoing validations are handled in btn_Save_Click() code
                            orderResults.AddRange(orders.Select(or => new OrderResult(or, generalFailure: false)));
                        }
                    }
                    else
                    {
                        //these fields were not filled in, let the user know
                        ShowFieldsRequiredMessage();
                        orderResults.AddRange(orders.Select(order => new OrderResult(order, generalFailure: true)));
                    }
                }
            }
            catch (Exception exc)
            {
                // The call stack entry records ValidateDrugType as the method name.
                if (exc is TortaraException)
                {
                    (exc as TortaraException).CallStack.Push(nameof(Orders), nameof(ValidateDrugType));
                }
                else
                {
                    exc = new TortaraException(string.Empty, nameof(Orders), nameof(ValidateDrugType), exc);
                }

                throw (exc as TortaraException);
            }

            return orderResults.AsReadOnly();
        }

		#endregion
	}
}
