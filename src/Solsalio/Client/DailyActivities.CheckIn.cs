/*
 * Handles check-in and the scheduled-event buttons of the daily activities form, and defines the
 * column and tab index enums for its grids. Check-in starts in btnCheckIn_Click, which requires a
 * selected patient row. It then calls AddPatientToDosingQueue, which asks CheckForStopCheckInFlag
 * whether a blocking flag or reminder exists and otherwise inserts a dosing queue entry through
 * the web service wrapper. Inner methods wrap failures in TortaraException and rethrow them, and
 * the click handlers push their own name onto the call stack and show the error with Error.Show.
 * The scheduled-event handlers read the grid's current row through the shared
 * currentRowSchedulerView.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Solsalio.Common;
using Xceed.Grid;
using System.Linq;
using MHSCommon = Solsalio.Common;
using Solsalio.Client.Pump;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Queuing;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Scheduler;
using Tortara.Framework.WebAPI.Shared.Inventory;
using Tortara.Framework.WebAPI.Shared.Notifications;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Flags;
using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications;
using Solsalio.Common.Forms;
using Xceed.Grid.Editors;
using System.Threading.Tasks;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
    public partial class DailyActivities : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Members take the values 0 through 7 in declaration order, so inserting a member shifts
        /// every value after it.
        /// </summary>
        private enum TabPages
        {
            enuPatientInfo,
            enuDrugScreenResults,
            enuCurrentFlags,
            enuPendingOrders,
            enuTxPlanGoals,
            enuDosingHistory,
            enuScheduledEvents,
            enuLinkedDocuments
        }

        /// <summary>
        /// Completes the scheduled event item selected in grdScheduledEvents. It asks the scheduler
        /// service for the items of the selected event object within the row's start and end due
        /// window, for the current patient and user. It then picks the item whose queue id matches
        /// the row, passes it to Complete, and refreshes. With no selected row or an empty grid the
        /// collection stays null and nothing happens.
        /// </summary>
        private void bntCompleteEvent_Click(object sender, System.EventArgs e)
        {
            // Recorded on the TortaraException call stack so the error report shows which handler
            // it passed through.
            string methodName = "btnComplete_Click";
            try
            {
                SchedEventItemInfoCollection2 eventItemColl = null;

                if (grdScheduledEvents.SelectedRows.Count > 0 && grdScheduledEvents.DataRows.Count > 0)                
                {
                    // The service call runs on a worker thread and .Result blocks the click
                    // handler until it returns; a failure there surfaces as an AggregateException,
                    // which falls to the general Exception catch below.
                    eventItemColl = Task.Run(() => SchedEventItemInfoCollectionServiceWrapper.GetSchedEventItem2Collection(Convert.ToDateTime(currentRowSchedulerView["start_due_datetime"]), Convert.ToDateTime(currentRowSchedulerView["end_due_datetime"]), 0, Convert.ToInt32(currentRowSchedulerView["sched_event_object_id"]), 0, "", 0, MainSDIForm.CurrentPatientID, ((App)MainSDIForm.appObject).UserID, 0)).Result;
                }
                if (currentRowSchedulerView != null && eventItemColl != null)
                {
                    // The collection is fetched by event object, so the row's event_item_queue_id
                    // selects the one item to complete.
                    SchedEventItemInfo eventItem = eventItemColl.GetSchedEventItem(Convert.ToInt32(currentRowSchedulerView["event_item_queue_id"]));
                    Complete(eventItem);
                    // Called only after Complete returns, so the screen is reloaded with the
                    // item's new state.
                    RefreshScreen();
                }
            }
            catch (TortaraException myException)
            {
                // The exception already carries its origin; this adds the UI handler's frame
                // before it is shown.
                myException.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(myException);
            }
            catch (SqlException myException)
            {
                // Database and other errors are wrapped so Error.Show always receives a
                // TortaraException naming this class and handler.
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, myException));
            }
            catch (Exception myException)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, myException));
            }
        }

        /// <summary>
        /// Passes the queue id of the current scheduled event row to UpdateStatus; it does nothing
        /// when there is no current row or the grid has no data rows.
        /// </summary>
        private void btnUpdateStatus_Click(object sender, System.EventArgs e)
        {
            string methodName = "btnUpdateStatus_Click";
            try
            {
                if (currentRowSchedulerView != null && grdScheduledEvents.DataRows.Count > 0)
                    UpdateStatus(Convert.ToInt32(currentRowSchedulerView["event_item_queue_id"]));
            }
            catch (TortaraException myException)
            {
                myException.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(myException);
            }
            catch (SqlException myException)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, myException));
            }
            catch (Exception myException)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, myException));
            }
        }

        #region grdPatients_CurrentRowChanged
        /// <summary>
        /// Runs checkInactive each time the patient selection moves, reporting errors the same way
        /// as the button handlers.
        /// </summary>
        private void grdPatients_CurrentRowChanged(object sender, System.EventArgs e)
        {
            string methodName = "grdPatients_CurrentRowChanged";
            try
            {
                checkInactive();
            }
            catch (TortaraException myException)
            {
                myException.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(myException);
            }
            catch (SqlException myException)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, myException));
            }
            catch (Exception myException)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, myException));
            }
        }
        #endregion

        /// <summary>
        /// enuNone is 0, so a default-initialised value of this type reads as enuNone.
        /// </summary>
        private enum doseChangeDirections
        {
            enuNone,
            enuIncreasing,
            enuDecreasing,
            enuStatic
        }

        /// <summary>
        /// Values follow declaration order from 0, so colOrderId is 0 and colChangeCtr is 10.
        /// </summary>
        private enum gridColumnsForPendingOrders
        {
            colOrderId,
            colPatientId,
            colDisplayId,
            colOrderTypeId,
            colOrderTypeDesc,
            colOrderStatusId,
            colOrderStatusDesc,
            colNextProcessingDate,
            colApproved,
            colReason,
            colChangeCtr
        }

        /// <summary>
        /// Values are written out explicitly, so moving a member in the list does not change the
        /// number it stands for.
        /// </summary>
        private enum gridCurrentFlagsColumns
        {
            colID = 0,
            colPatientID = 1,
            colSeverity = 2,
            colSeverityDescription = 3,
            colModifiedBy = 4,
            colFlagDate = 5,
            colFlagDueDate = 6,
            colExpires = 7,
            colInterval = 8,
            colFlagType = 9,
            colFlagTypeDescription = 10,
            colFlagNotes = 11,
            colDeleted = 12,
            colSystem = 13,
            colDisplayId = 14,
            colChangeCtr = 15,
            colFlagStart = 16
        }

        private enum gridDosingHistoryColumns
        {
            colID = 0,
            colPatientID = 1,
            colDosedDate = 2,
            colTakeonDate = 3,
            colDoseNumber = 4,
            colDrugTypeDesc = 5,
            colDoseTypeDesc = 6,
            colInvUnitTypeDesc = 7,
            colCurrentPhase = 8,
            colDoseAmount = 9,
            colDosesReturned = 10,
            colEmptiesReturned = 11,
            colSpecialTakeout = 12,
            colDosedBy = 13,
            colComment = 14,
            colTakeout = 15,
            colIsEmergencyDose = 16,
            colDoseChangeDirection = 17,
            colAbsent = 18
        }

        /// <summary>
        /// colDrugN equals N + 4: colDrug1 is 5 and colDrug30 is 34, with colDrugTestType following
        /// at 35.
        /// </summary>
        private enum gridDrugScreenResultsColumns
        {
            colID = 0,
            colPatientID = 1,
            colSiteID = 2,
            colTestDate = 3,
            colObserved = 4,
            colDrug1 = 5,
            colDrug2 = 6,
            colDrug3 = 7,
            colDrug4 = 8,
            colDrug5 = 9,
            colDrug6 = 10,
            colDrug7 = 11,
            colDrug8 = 12,
            colDrug9 = 13,
            colDrug10 = 14,
            colDrug11 = 15,
            colDrug12 = 16,
            colDrug13 = 17,
            colDrug14 = 18,
            colDrug15 = 19,
            colDrug16 = 20,
            colDrug17 = 21,
            colDrug18 = 22,
            colDrug19 = 23,
            colDrug20 = 24,
            colDrug21 = 25,
            colDrug22 = 26,
            colDrug23 = 27,
            colDrug24 = 28,
            colDrug25 = 29,
            colDrug26 = 30,
            colDrug27 = 31,
            colDrug28 = 32,
            colDrug29 = 33,
            colDrug30 = 34,
            colDrugTestType = 35,
            colOther = 36,
            colEventID = 37,
            colModifiedBy = 38,
            colModifiedDate = 39,
            colDrugTypesList = 40,
            colDrugTestTypeDesc = 41,
            colDrugTestEventDesc = 42,
            colHasDocument = 43,
            colDocumentID = 44,
            colDocName = 45,
            colDocDescription = 46,
            colIsAcceptable = 47,
            colAcceptableStatusOverriddenByUser = 48
        }

        /// <summary>
        /// Values follow declaration order from 0, so the day columns run from colSunday at 11 to
        /// colSaturday at 17.
        /// </summary>
        private enum gridPatientsGridColumns
        {
            colId,
            colDisplayId,
            colFirstName,
            colLastName,
            colActive,
            colPhaseDescription,
            colCurrentDosage,
            colFlagCount,
            colLastUATest,
            colLastCaseNote,
            colNextReviewDate,
            colSunday,
            colMonday,
            colTuesday,
            colWednesday,
            colThursday,
            colFriday,
            colSaturday,
            colCounselorDisplayID,
            colPayer
        }

        /// <summary>
        /// Member names are the scheduler column names with a col prefix, numbered from 0 in order;
        /// for example colsched_event_object_id is 8 and colevent_item_queue_id is 56.
        /// </summary>
        private enum gridScheduledEventsColumns
        {
            coloverdue,
            colstart_due_datetime,
            colend_due_datetime,
            colstatus_id,
            colstatus_description,
            colsched_event_instance_id,
            colfirst_event_item_start_due_date,
            colfirst_event_item_end_due_date,
            colsched_event_object_id,
            colsched_event_object_desc,
            colevent_category_id,
            colevent_category_description,
            colevent_scope_id,
            colscope_description,
            colrecurrence_id,
            colrecurrence_type_id,
            colrecurrence_category_id,
            colend_of_recurrence,
            colrecurs_for,
            coldaily_detail_day,
            colsunday,
            colmonday,
            coltuesday,
            colwednesday,
            colthursday,
            colfriday,
            colsaturday,
            colmonthly_detail_day,
            colmonthly_detail_specific_day_of_the_week,
            colmonthly_detail_day_of_the_week,
            colyearly_detail_day,
            colyearly_detail_month,
            colyearly_detail_specific_day_of_the_week,
            colyearly_detail_day_of_the_week,
            colrecurrence_override_setting,
            coltime_option,
            colmax_allowed,
            colhas_followup,
            colfollowup_sched_event_object_id,
            colsend_reminder,
            colreminder_severity_id,
            colreminder_type_id,
            colnumber_of_days_for_reminder_expiry,
            colnumber_of_days_prior_to_event_display_reminder,
            colpopup_time_in_minutes,
            colreminder_override_setting,
            colsend_email,
            colnumber_of_days_prior_to_event_send_email,
            colemail_override_setting,
            colremind_responsible_staff,
            colcomment_text,
            colsubstituted_comment_text,
            colcomment_override_setting,
            colassigned_by_name,
            coluser_id,
            colresponsible_staff_name,
            colevent_item_queue_id,
            coladd_permission,
            coledit_permission,
            coldelete_permission,
            coldisplay_attendee_list,
            colattendee_list_id
        }

        private enum gridTxPlanGoalsColumns
        {
            colPatientID = 0,
            colTxPlanId = 1,
            colCreatedDate = 2,
            colTxPlanTypeId = 3,
            colPlanTypeDescription = 4,
            colPlanDescription = 5,
            colGoalId = 6,
            colNextReviewDate = 7,
            colGoalTypeId = 8,
            colGoalDescription = 9
        }

        /// <summary>
        /// Top-level handler for check-in. Errors from the check-in path arrive here as
        /// TortaraException and are shown to the user.
        /// </summary>
        private void btnCheckIn_Click (object sender, System.EventArgs e)
        {
			string methodName = "btnCheckIn_Click";
			try
			{
                // Verify there is a selected row in the Patients grid (Search results)
                if (grdPatients.DataRows.Count > 0 && grdPatients.SelectedRows.Count > 0 )
                {
                    // AddPatientToDosingQueue checks the current row again itself, so this test
                    // only chooses between queueing and the prompt below.
                    AddPatientToDosingQueue();
                }
                else
                {
                    MessageBox.Show("Please Select the Patient from the Grid and Try Again", "Application Message");
                }
			}
			catch (TortaraException myException)
			{
				// Errors from AddPatientToDosingQueue and CheckForStopCheckInFlag arrive here
				// already wrapped, so this branch is their usual path to the user.
				myException.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(myException);
			}
			catch (SqlException myException)
			{
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, myException));
			}
			catch (Exception myException)
			{
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, myException));
			}        
        }

        /// <summary>
        /// Queues the patient in the current row of grdPatients for dosing, taking the id from its
        /// patient_id cell. If CheckForStopCheckInFlag returns true, no entry is built and a
        /// message naming the patient's display id is shown instead. It shows no errors itself;
        /// failures are wrapped in TortaraException and rethrown to btnCheckIn_Click.
        /// </summary>
        private void AddPatientToDosingQueue()
        {
            string methodName = "AddPatientToDosingQueue";
            try
            {
                if (grdPatients.CurrentRow != null && (grdPatients.SelectedRows.Count > 0))
                {
                    CellRow selRow = (CellRow)grdPatients.CurrentRow;
                    int patientID = Convert.ToInt32(selRow.Cells["patient_id"].Value);

                    // Only a false result leads to the insert; any exception from the check leaves
                    // this method before the queue is touched.
                    if (CheckForStopCheckInFlag(patientID) == false)
                    {
                        // .Result makes the click handler wait until the worker thread has built
                        // and inserted the entry; an exception inside arrives as an
                        // AggregateException and is wrapped by the general catch.
                        var task = Task.Run(() =>
                        {
                       string server = MainSDIForm.Server;
                       
                      
                      // Workstation, user and site come from the running App, while DisplayID and
                      // PatientName are looked up from the server by patient id as the entry is
                      // built.
                      var dosingQueueItem = new DosingQueueEntry
                            {
                                PatientID = patientID,
                                WorkstationID = ((App)MainSDIForm.appObject).MachineName,
                                ModifiedBy = ((App)MainSDIForm.appObject).UserID,
                                SiteID = ((App)MainSDIForm.appObject).SiteID,
                                DisplayID = MHSCommon.Common.GetClientDisplayId(MainSDIForm.Server, patientID),
                                PatientName = MHSCommon.Common.GetNameFromActualId(MainSDIForm.Server, patientID)
                            };
                        return Tortara.Framework.WebAPI.Client.ServiceWrappers.DosingQueueServiceWrapper.InsertIntoDosingQueue(server, dosingQueueItem);

                        }).Result;
                    }
                    else
                    {
                        // The display id is fetched here because the message names the patient by
                        // it rather than by the internal id.
                        string displayID = MHSCommon.Common.GetClientDisplayId(MainSDIForm.Server, patientID);
                        MessageBox.Show("Patient " + displayID + " has one or more flags / event reminders that prevent them from being able to check in." +
                                        "Please address these before attempting to check in this patient.", "Unable to Check In");
                    }
                }
            }
            catch (TortaraException myException)
            {
                // Rethrown rather than shown, so the error is displayed once, by btnCheckIn_Click.
                myException.CallStack.Push(CLASS_NAME, methodName);
                throw myException;
            }
            catch (SqlException myException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, myException);
            }
            catch (Exception myException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, myException);
            }
        }

        /// <summary>
        /// Returns true when the patient has something that must block check-in. That is either a
        /// current flag with SeverityType 5, or an event reminder waiting for staff review with
        /// ReminderSeverityId 5. The two service calls run in parallel. Any failure is rethrown as
        /// a TortaraException, so check-in is not done when the check itself fails.
        /// </summary>
        private bool CheckForStopCheckInFlag(int patientID)
        {
            string methodName = "CheckForStopCheckInFlag";
            try
            {
                // Shared by both tasks; either may set it to true and neither sets it back, so it
                // ends true when at least one check finds a match.
                bool stopCheckIn = false;
                Task[] taskArray =
                    {
                    Task.Run(() => {
                        var currentFlag = Task.Run(() => FlagsServiceWrapper.GetFlags(patientID, false, "6,", DateTime.Now)).Result;
                        // Only one match is needed, so the loop breaks after the first flag the
                        // query yields.
                        foreach (Flag flag in (from c in currentFlag where c.SeverityType == 5 select c))
                        {
                            stopCheckIn = true;
                            break;
                        }
                       
                    }
                    ),
                    Task.Run(() => {
                           // The service returns only reminders with WAITING_FOR_ND_STAFF_REVIEW
                           // status as of now; the query below then narrows them by severity.
                           var myFlags = Task.Run(() => SchedEventItemInfoServiceWrapper.GetFlags(patientID,
                                 DateTime.Now, (int)enumSchedEventItemStatus.WAITING_FOR_ND_STAFF_REVIEW)).Result;

                            foreach(SchedEventItemInfo flag in (from c in myFlags where c.ReminderSeverityId == 5 select c))
                            {
                                stopCheckIn = true;
                                break;
                            }

                        }
                     )
                    }; 

                // WaitAll returns only after both checks end; if either throws, WaitAll throws an
                // AggregateException holding it, which the general catch wraps, so a failed check
                // never yields a false result.
                Task.WaitAll(taskArray); //Verify both tasks are finished
                
                // Read only after WaitAll, so the value reflects both checks.
                return stopCheckIn;
            }
            catch (TortaraException myException)
            {
                myException.CallStack.Push(CLASS_NAME, methodName);
                throw myException;
            }
            catch (SqlException myException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, myException);
            }
            catch (Exception myException)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, methodName, myException);
            }
        }
    }
}
