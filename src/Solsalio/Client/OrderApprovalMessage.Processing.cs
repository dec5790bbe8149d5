using System;
using System.Collections.Generic;
using System.Data; 
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading.Tasks;

using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Authentication;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders;
using Tortara.Framework.ExceptionManagement;
using static Solsalio.Common.MethEnumerators;
using CommonMethods = Tortara.Framework.Common.CommonMethods;

namespace Solsalio.Client
{
	/// <summary>
    /// Summary description for OrderApprovalMessage.
	/// </summary>
	public partial class OrderApprovalMessage : System.Windows.Forms.Form, IDisposable
	{
		/// <summary>
		/// This process takes in the passed order, type and date and calls the stored procedure
		/// </summary>
		/// <param name="plOrderId"></param>
		/// <param name="piOrderType"></param>
		/// <param name="pdProcessDate"></param>
		private void ProcessOrder(long plOrderId, int piOrderType, DateTime pdProcessDate, int patientID)
		{
			string METHOD_NAME = "ProcessOrder";
		    try
			{
                NetSqlParameterCollection outputParamCollection;
				
				if (piOrderType == 2 || piOrderType == 6 || piOrderType == 9 || piOrderType == 8 || piOrderType == 7 || piOrderType == 4) //Dose Change Order
				{
                    // The call runs on the thread pool and is blocked on with .Result so the
                    // remote call does not try to resume on the UI thread that is waiting for it.
                    // Any failure arrives wrapped in an AggregateException and is caught by the
                    // general handler below.
                    outputParamCollection = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("ord_retrieve_order_detail_id", plOrderId, pdProcessDate, piOrderType, null)).Result;
                    // A null detail id is treated as 0, which the check below reads as "nothing
                    // left to process for this date".
                    int iOrderDetailId = outputParamCollection[0].Value == System.DBNull.Value ? 0 : System.Convert.ToInt32(outputParamCollection["@order_detail_id"].Value);

                    if (iOrderDetailId > 0)		//It means we will only get orders back if the order has not been processed yet.
					{
                        outputParamCollection.Clear();

						//Process the Order
						outputParamCollection = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("ord_process_order_p", plOrderId, iOrderDetailId, piOrderType, ((App)MainSDIForm.appObject).UserID)).Result;

						// This is set only when the stored procedure is actually called. A zero
						// detail id leaves the flag untouched.
						OrderProcessed = true;
					}
				}
                else if (piOrderType == 5 || piOrderType == 3 || piOrderType == 11 || piOrderType == 12)
				{
                    outputParamCollection = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("ord_retrieve_order_detail_id", plOrderId, pdProcessDate, piOrderType, null)).Result;
                    int iOrderDetailId = outputParamCollection[0].Value == System.DBNull.Value ? 0 : System.Convert.ToInt32(outputParamCollection["@order_detail_id"].Value);

                    if (iOrderDetailId > 0)		//It means we will only get orders back if the order has not been processed yet.
					{
                        outputParamCollection.Clear();

						//Process the Order
						outputParamCollection = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("ord_process_order_p", plOrderId, iOrderDetailId, piOrderType, ((App)MainSDIForm.appObject).UserID)).Result;

						OrderProcessed = true;
					}
					else
					{
                        // No unprocessed detail exists for this titration/taper type, so the
                        // schedule is rebuilt instead of processed directly.
                        outputParamCollection.Clear();
                        var doseInfo = Task.Run(() => DoseInfoServiceWrapper.GetDoseInfo(patientID)).Result;
                        // A non-empty sMiscInfo means titration parameters are present and the
                        // schedule must be regenerated. An empty one only marks the order for
                        // approval and makes no database call here.
                        if (orderItemsCollection[plOrderId].sMiscInfo.Length > 0)		//Titration needs to be recomputed in case item has changed
						{
                            var titrateOrder = Task.Run(() => TitrateDetoxOrderServiceWrapper.TitrateRetrieve(patientID, true, true)).Result;
                            titrateOrder.bApproved = true;
                            orderItemsCollection[plOrderId].bApproved = true;
                            // Saving the regenerated schedule creates new detail rows. That is why
                            // the detail id is fetched again below rather than reusing the zero
                            // result from above.
                            titrateOrder = GenerateAndSaveTitrateInformation(titrateOrder, doseInfo);
                            outputParamCollection = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("ord_retrieve_order_detail_id", plOrderId, pdProcessDate, piOrderType, null)).Result;
                            int newiOrderDetailId = outputParamCollection[0].Value == System.DBNull.Value ? 0 : System.Convert.ToInt32(outputParamCollection["@order_detail_id"].Value);
                            outputParamCollection.Clear();
                            // This processes titrateOrder.lOrderID, which comes from the retrieved
                            // titration and is the key updated in the collection next. It is not
                            // necessarily plOrderId.
                            outputParamCollection = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("ord_process_order_p", titrateOrder.lOrderID, newiOrderDetailId, piOrderType, ((App)MainSDIForm.appObject).UserID)).Result;
                            orderItemsCollection[titrateOrder.lOrderID].eOrderStatusID = 2;			//Completed
                            OrderProcessed = true;
                        }
						else
						{
							//Approve it since it is already a Titration
                            orderItemsCollection[plOrderId].Action = OrderActions.Approve;
						}
					}
				}
				else if (piOrderType == 1)		//Regular orders
				{
					//Change the Approved flag status by changing the object in the collection. This enables the
					//Approve All button to go into approving all non-canceled orders even if personally edited and approved
					orderItemsCollection[plOrderId].bApproved = true;

                    // The returned DataSet is not read. The using block only disposes it once the
                    // approval call has run.
                    using (DataSet dsOrderStatus = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("ord_approve_order_p", false, plOrderId, true, orderItemsCollection[plOrderId].lChangeCtr, ((App)MainSDIForm.appObject).UserID)).Result)
                    {
                        //It should be the "Not Approved" Staus. In this case we do nothing in the DB the Pharmacist must explicitly
                        //select an order to Approve it. However the state of the order is no longer editable by staff. Only the
                        //pharmacist can edit non CII orders on his screen.
                    }
                }
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ne;
			}
            catch (Microsoft.Data.SqlClient.SqlException sql)
            {
                throw new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,sql);
            }
            catch (Exception e)
			{
				throw new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,e);
			}
		}


        /// <summary>
        /// Rebuilds the titration or taper schedule from the order's misc info and the patient's
        /// current doses, then saves it as a dose-change order. It returns the same order object
        /// with its schedule and sDoseParameter replaced.
        /// </summary>
        private TitrateDetoxOrder GenerateAndSaveTitrateInformation(TitrateDetoxOrder titrateOrder, DoseInfo doseInfo)
		{
			string METHOD_NAME = "GenerateAndSaveTitrateInformation()";

			try
			{
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

				// This stays 0 when neither the fixed-amount nor the fixed-percentage option is
				// checked.
				int TitrationType = 0;
				if(optFixedAmount.Checked)
				{
					TitrationType = 1;
				}
				else if(optFixedPercentage.Checked)
				{
					TitrationType = 2;
				}

				titrateOrder.ProcessMiscInfo(titrateOrder);								//Parse the misc info to get titration parameters
                // The total of the four target stops is compared with the total of the current
                // four doses. For example, stops 30+0+0+0=30 against doses 20+0+0+0=20 gives 30 >
                // 20, so the order is a Titration; a lower total is a Taper. Equal totals give a
                // Titration.
                double entryTotalDose = titrateOrder.dblFixedStop1 + titrateOrder.dblFixedStop2 + titrateOrder.dblFixedStop3 + titrateOrder.dblFixedStop4;
				
                double medSupplyTotalDose = doseInfo.dblDose1 + doseInfo.dblDose2 + doseInfo.dblDose3 + doseInfo.dblDose4;
				
				//Generate the Dose Change Schedule for the Titration
				titrateOrder.titrateDetoxDtlOrderCollection = titrateOrder.titrateDetoxDtlOrderCollection.GenerateTitrateSchedule(TitrationType, titrateOrder.sNextProcessingDate, System.Convert.ToInt32(titrateOrder.iApplyChanges), titrateOrder.dblFixedChangeBy1, titrateOrder.dblFixedStop1, titrateOrder.dblFixedChangeBy2, titrateOrder.dblFixedStop2, titrateOrder.dblFixedChangeBy3, titrateOrder.dblFixedStop3, titrateOrder.dblFixedChangeBy4, titrateOrder.dblFixedStop4, System.Convert.ToInt32((entryTotalDose < medSupplyTotalDose) ? TitrateDetoxTypes.Taper : TitrateDetoxTypes.Titration), doseInfo.dblDose1, doseInfo.dblDose2, doseInfo.dblDose3, doseInfo.dblDose4, doseInfo.iDoseType, MainSDIForm.doseTypeCollection, titrateOrder.titrateDetoxDtlOrderCollection);
				
				//Generate the Dose Change Parameter for the stored procedure
				m_orderDoseChangeDtlCollection.Clear(); 
				
				//Cycle through the Collection of DetoxOrderDtl and initialize DoseChangeDtl
				foreach (TitrateDetoxOrderDtl titrateOrderDtl in titrateOrder.titrateDetoxDtlOrderCollection)
				{
					// Each schedule row becomes a detail with ids 0 and status 1. The new doses
					// are passed as strings and parsed back in CreateDoseChangeDetail, using the
					// current culture both ways.
					CreateDoseChangeDetail(0, 0, 1, titrateOrderDtl.dteChangeDate.ToShortDateString(), titrateOrder.doseInfo.dblDose1,titrateOrder.doseInfo.dblDose2,titrateOrder.doseInfo.dblDose3,titrateOrder.doseInfo.dblDose4, titrateOrderDtl.dblDose1.ToString(),titrateOrderDtl.dblDose2.ToString(),titrateOrderDtl.dblDose3.ToString(),titrateOrderDtl.dblDose4.ToString(), 0, 0, 0, 0);
				}
									
				// m_orderDoseChangeDtlCollection was cleared before the loop, so the parameter
				// string holds only the schedule just generated.
				string sDoseParameter = "";							//Initialize Parameter String
				sDoseParameter = m_orderDoseChangeDtlCollection.BuildSPParameter();	//Build the parameter string that the stored procedure will utilize
														
						
				//Call the Save
				this.Cursor = Cursors.WaitCursor;
				titrateOrder.sDoseParameter = sDoseParameter;						//Pass the dose parameter from above

				//--> This is not serialized since the Schedule created here is actually not going to be used to be saved. It will
				//be regenerated again during the Process Order stage. Reason: the Schedule can still change after the Titrate/Taper screen
				//is closed. Ex. Unit was still BUSY and you hit the Cancel button. The unit becomes free the next day and you look back
				//at this Order. What once is a Titration can become a Detox!!!! If the Schedule is given to the Server, the Taper/Titrate logic
				//on regeneration is ignored and a Titration will get the Detox's cancel scheduled!!!!
				int iTemp = Task.Run(() => OrderServiceWrapper.SaveDoseChangeOrder(titrateOrder)).Result;

				// The finally block resets the cursor as well, so it is restored even when the
				// save throws.
				this.Cursor = Cursors.Default;

                System.Windows.Forms.Cursor.Current = Cursors.Default;

                return titrateOrder;
			}
			catch(TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ne;
			}
            catch (Microsoft.Data.SqlClient.SqlException sql)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sql);
            }
            catch (Exception e)
			{
				throw new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,e);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}

		}



		/// <summary>
		/// Adds one dose-change detail to m_orderDoseChangeDtlCollection. The status description is
		/// looked up from code table 26 by pOrderStatusId.
		/// </summary>
		private void CreateDoseChangeDetail(int pOrderDetailId, int pOrderHeaderId, int pOrderStatusId, string pProcessingDate, double pEntryDose1Amount, double pEntryDose2Amount, double pEntryDose3Amount, double pEntryDose4Amount, string pDose1Amount, string pDose2Amount, string pDose3Amount, string pDose4Amount, double pProcessDose1Amount, double pProcessDose2Amount, double pProcessDose3Amount, double pProcessDose4Amount)
		{
			string METHOD_NAME = "CreateDoseChangeDetail()";
			
			try
			{
				double dblDose1Amount = 0;
				double dblDose2Amount = 0;
				double dblDose3Amount = 0;
				double dblDose4Amount = 0;
				
				// An empty dose string becomes 0. A non-numeric string throws FormatException,
				// which is rethrown wrapped in a TortaraException.
				if(pDose1Amount.Length == 0)
				{
					dblDose1Amount = 0;
				}
				else
				{
					dblDose1Amount = System.Convert.ToDouble(pDose1Amount);
				}

				if(pDose2Amount.Length == 0)
				{
					dblDose2Amount = 0;
				}
				else
				{
					dblDose2Amount = System.Convert.ToDouble(pDose2Amount);

				}
				
				if(pDose3Amount.Length == 0)
				{
					dblDose3Amount = 0;
				}
				else
				{
					dblDose3Amount = System.Convert.ToDouble(pDose3Amount);

				}
				
				if(pDose4Amount.Length == 0)
				{
					dblDose4Amount = 0;
				}
				else
				{
					dblDose4Amount = System.Convert.ToDouble(pDose4Amount);

				}
				
				OrderDoseChangeDtl orderDoseChangeDtlObj = m_orderDoseChangeDtlCollection.CreateOrderDoseChangeDtl(pOrderDetailId, pOrderHeaderId, pOrderStatusId, ((App)MainSDIForm.appObject).CodeTables.GetCodeDescFromID(pOrderStatusId, (int)CodeTableTypes.ctOrderStatuses),
					pProcessingDate, 
					pEntryDose1Amount, pEntryDose2Amount, pEntryDose3Amount, pEntryDose4Amount, 
					dblDose1Amount, dblDose2Amount, dblDose3Amount, dblDose4Amount, 
					pProcessDose1Amount, pProcessDose2Amount, pProcessDose3Amount, pProcessDose4Amount);
					
				m_orderDoseChangeDtlCollection.AddNew(orderDoseChangeDtlObj);
			}
			catch(TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ne;
			}
            catch (Microsoft.Data.SqlClient.SqlException sql)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sql);
            }
            catch (Exception e)
			{
				throw new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,e);
			}
		}

						
		/// <summary>
		/// This cancels a Pending Order.
		/// </summary>
		private void CancelOrder()
		{
			string METHOD_NAME = "CancelOrder";

			try
			{
                // The id is converted to Int32 before widening to long. An id outside the Int32
                // range throws OverflowException here.
                Order order = orderItemsCollection[(long)System.Convert.ToInt32(currentRowView["id"])];
                // Status 4 is cancelled. The order object and the grid row are both set so the
                // collection and the DataSet agree.
                order.eOrderStatusID = (int)OrderStatuses.enuCanceled;	//Cancel
                order.Action = OrderActions.Cancel;
				currentRowView["order_status_id"] = (int)OrderStatuses.enuCanceled;															//Cancel
				currentRowView["status_description"] = "Canceled";
				// The id, order_status_id and modified_by columns are exactly the source columns
				// mapped to the stored-procedure parameters below.
				currentRowView["modified_by"] = ((App)MainSDIForm.appObject).UserID;

				//Saves data to grid
				cm.EndCurrentEdit();

                //Finds all the rows that have been added, modified or deleted
                DataSet dsChanges = dsAllOrders.GetChanges();

				// GetChanges returns null when no row changed. In that case nothing is sent, but
				// the signatures are still voided after this block.
				if(dsChanges != null)
				{
                    //Construct a SQLparameters collection out of those rows with values
                    List<SQLParameters> arrayParameters = new List<SQLParameters>();
                    arrayParameters.Add(CommonMethods.CreateParamObject("@order_id", SqlDbType.Int, 4, "id", ParameterDirection.Input));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@order_status_id", SqlDbType.Int, 4, "order_status_id", ParameterDirection.Input));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@modified_by", SqlDbType.Int, 4, "modified_by", ParameterDirection.Input));

                    //Update the Database
                    dsChanges = Task.Run(() => RemoteDataAccessServiceWrapper.UpdateData("ord_update_order_status_p", dsChanges, arrayParameters)).Result;
					
					//Update your DataSet so it can get the modified_by and modified_date from Stored Procedure
					dsAllOrders.Merge(dsChanges);
					// AcceptChanges after the merge clears the row states, so the next GetChanges
					// does not resend these rows.
					dsAllOrders.AcceptChanges();

					grdDetails.BeginInit();		
					grdDetails.DataBindings.Clear();
                    grdDetails.DataSource = dsAllOrders.Tables[0];
                    grdDetails.EndInit();
				}

                //After the Pharmacist has canceled the order, ensure that all digital signatures related to the order are also voided
                DigitalSigning.VoidSignatures(MainSDIForm.Server, 0, 4, order.eOrderTypeID, (int)order.lOrderID, ((App)MainSDIForm.appObject).UserID);
			}
			catch(TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ne;
			}
			catch(Microsoft.Data.SqlClient.SqlException sql)
			{
				// Pending edits are rolled back when the update fails. A failure of the remote
				// call arrives wrapped in an AggregateException, caught below.
				dsAllOrders.RejectChanges();
				throw new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,sql);
			}
			catch(AggregateException ae)
			{
				dsAllOrders.RejectChanges();
				throw new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,ae.InnerException);
			}
			catch(Exception e)
			{
				throw new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,e);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnCancel_Click";

			try
			{
				this.Cursor = Cursors.WaitCursor;
				// Nothing happens when no row is selected.
				if(currentRowView!=null) 
				{
					CancelOrder();
							
					BindGrid();
				}
			}
			catch(TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(ne);
			}
			catch(Microsoft.Data.SqlClient.SqlException sql)
			{
				Error.Show((new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,sql)));
			}
			catch(Exception ex)
			{
				Error.Show((new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,ex)));
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}



		
		/// <summary>
		/// Saves the Orders to the database
		/// </summary>
		private void SaveOrders()
		{
			string METHOD_NAME = "SaveOrders";

			try
			{
                //Finds all the rows that have been added, modified or deleted
                DataSet dsChanges = dsAllOrders.GetChanges();

                // The approval flags set by the Approve All loop reach the database only through
                // this changed-row set.
                if (dsChanges != null)
				{
                    //Construct a SQLparameters collection out of those rows with values
                    List<SQLParameters> arrayParameters = new List<SQLParameters>();
                    arrayParameters.Add(CommonMethods.CreateParamObject("@order_id", SqlDbType.Int, 4, "id", ParameterDirection.Input));
                    arrayParameters.Add(CommonMethods.CreateParamObject("@approved", SqlDbType.Bit, 1, "approved", ParameterDirection.Input));
                    // change_ctr is InputOutput, so the counter returned by the procedure is
                    // merged back and used by the next update of the row.
                    arrayParameters.Add(CommonMethods.CreateParamObject("@change_ctr", SqlDbType.Int, 4, "change_ctr", ParameterDirection.InputOutput));
                    // approved_by is filled from the modified_by column, which Approve All sets to
                    // the current user.
                    arrayParameters.Add(CommonMethods.CreateParamObject("@approved_by", SqlDbType.Int, 4, "modified_by", ParameterDirection.Input));

                    //Update the Database
                    dsChanges = Task.Run(() => RemoteDataAccessServiceWrapper.UpdateData("ord_approve_order_p", dsChanges, arrayParameters)).Result;
                    
                    //Update your DataSet so it can get the modified_by and modified_date from Stored Procedure
					dsAllOrders.Merge(dsChanges);
					dsAllOrders.AcceptChanges();

					grdDetails.BeginInit();		
					grdDetails.DataBindings.Clear();
                    grdDetails.DataSource = dsAllOrders.Tables[0];
                    grdDetails.EndInit();

					SetButtonState();
				}
			}
			catch(TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ne;
			}
			catch(Microsoft.Data.SqlClient.SqlException sql)
			{
				dsAllOrders.RejectChanges();
				throw new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,sql);
			}
			catch(AggregateException ae)
			{
				dsAllOrders.RejectChanges();
				throw new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,ae.InnerException);
			}
			catch(Exception e)
			{
				throw new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,e);
			}
		}


		/// <summary>
		/// Calls the process order function with the current row
		/// Then rebinds so that it shows the proper values.
		/// </summary>
		private void callProcessOrder()
		{
			string METHOD_NAME = "ProcessOrder";
			
			try
			{
				//If we are trying to process an order for a day in the future. It won't.
				//The codebase latest date is also a future date, that is the next_required_date.
				if(System.Convert.ToDateTime(((DateTime)currentRowView["next_processing_date"]).ToShortDateString()) <= System.Convert.ToDateTime(MainSDIForm.CurrentDate.ToShortDateString()))
				{
					// The id is unboxed as int and widened to the long the collection is keyed by.
					ProcessOrder((int)currentRowView["id"], (int)currentRowView["order_type_id"], (DateTime)currentRowView["next_processing_date"], (int)currentRowView["patient_id"]);

					//Rebind the grid.
					grdDetails.BeginInit();		
					grdDetails.DataBindings.Clear();
					grdDetails.DataSource = dsAllOrders.Tables[0];
					grdDetails.EndInit();
				
					SetButtonState();
				}
				else
					System.Windows.Forms.MessageBox.Show("This orders process date is set to a day in the future. It will not be processed at this Time");
            }
            catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw ne;
			}
            catch (Microsoft.Data.SqlClient.SqlException sql)
            {
                throw new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,sql);
            }
            catch(Exception e)
			{
				throw new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,e);
			}
		}

		private void btn1_Click(object sender, System.EventArgs e)
		{
			//Approve All odrders

			string METHOD_NAME = "btn1_Click";			 

			try
			{
				this.Cursor = Cursors.WaitCursor;
					
				// Approve All acts only in AllOrders mode. It also requires permission (7, 13)
				// below, and otherwise does nothing without any message.
				if(miOrderMode == OrderScreenTypes.AllOrders)
				{
					if(((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(7, 13))
					{
						DialogResult dr;
						int iCounter = 0;

						//Count how many Non-Pending and Non-Canceled orders are there
						for(int i=0;(i<grdDetails.DataRows.Count);i++)
						{
							// Every row whose status is not 4 is counted, whatever its other
							// status. This same filter decides which rows are approved below.
							if(System.Convert.ToInt32(grdDetails.DataRows[i].Cells["order_status_id"].Value) != (int)OrderStatuses.enuCanceled) //Cancel
								iCounter = iCounter + 1;
						}

						if(iCounter > 0)
						{
							if(iCounter == 1) dr = System.Windows.Forms.MessageBox.Show("Are you sure you want to approve " + iCounter.ToString() + " pending order?","Approve All?",System.Windows.Forms.MessageBoxButtons.YesNo);
							else dr = System.Windows.Forms.MessageBox.Show("Are you sure you want to approve " + iCounter.ToString() + " pending orders?","Approve All?",System.Windows.Forms.MessageBoxButtons.YesNo);
							
							if(dr == System.Windows.Forms.DialogResult.Yes)
							{
								//Display in Grid
								grdDetails.BeginInit();
								for(int i=0;(i<grdDetails.DataRows.Count);i++)
								{
									if(System.Convert.ToInt32(grdDetails.DataRows[i].Cells["order_status_id"].Value) != (int)OrderStatuses.enuCanceled) //Cancel
									{
										// Setting approved to 1 and modified_by to the current
										// user marks each row as changed, so SaveOrders picks it
										// up.
										grdDetails.DataRows[i].Cells["approved"].Value = 1;
										grdDetails.DataRows[i].Cells["modified_by"].Value = ((App)MainSDIForm.appObject).UserID;
									}
								}
								grdDetails.EndInit();

								//Saves data to grid
								cm.EndCurrentEdit();

								//Save Changes to the Database
								SaveOrders();
								
								//Refresh the Collection
								RetrieveAllOrders();
							}
						}
						else
						{
							System.Windows.Forms.MessageBox.Show("There are no Non-Canceled orders in the grid to approve.");
						}
					}
				}
				
				return;
			}
			catch(TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(ne);
			}
			catch(Microsoft.Data.SqlClient.SqlException sql)
			{
				Error.Show((new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,sql)));
			}
			catch(Exception ex)
			{
				Error.Show((new TortaraException(string.Empty,CLASS_NAME,METHOD_NAME,ex)));
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}




	}
}
