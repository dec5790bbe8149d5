/*
 * Handles the quick-individualize, print, tree double-click, duration and tooltip events of the
 * treatment-plan form, sharing state held elsewhere in the class: `_currentPlan`,
 * `_currentTxPlanNodeType`, `CurrentMode`, `PlanType` and the plan-active flag. Quick
 * individualize gathers every item of the selected node's kind from the current plan, shows them
 * in a modal dialog, then saves each one back through its service wrapper and rebuilds the tree.
 * Printing chooses between the template report and the detailed and/or summary reports. For the
 * non-template reports it reads stored parameter defaults, appends numbered dynamic parameters
 * after the global ones and hands the list to a print selector. Event handlers report errors to
 * the user, while the print helpers rethrow them wrapped so that the button handler shows them.
 */
using System;
using System.Collections.Generic;
using Solsalio.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Counseling;
using EventArgs = System.EventArgs;
using Microsoft.Data.SqlClient;
using System.Data;
using System.Threading.Tasks;
using Tortara.Framework.Report;
using System.Windows.Forms;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling.TxPlans;
using Tortara.Framework.WebAPI.Shared;
using CommonEnumerators = Tortara.Framework.WebAPI.Shared.CommonEnumerators;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;


namespace Solsalio.Client
{
    public partial class TxPlans2 : MethCenteredSDIChildDoc
    {
        private void btnQuickIndividualize_Click(System.Object sender, System.EventArgs e)
        {
            const string MethodName = "btnQuickIndividualize_Click";
            try
            {
                // Runs only when a tree node is selected and the form is not in edit mode. Plan,
                // review, case-note, text, header and intervention nodes are excluded, which
                // leaves goal, method, outcome and problem nodes for the switch below. Any other
                // node type that passes this test reaches no case and only rebuilds the tree.
                if (trvTxPlanItems.SelectedNode != null &&
                    _currentTxPlanNodeType != CommonEnumerators.TxPlanNodeTypes.nodeCaseNote &&
                    _currentTxPlanNodeType != CommonEnumerators.TxPlanNodeTypes.nodePlan &&
                    _currentTxPlanNodeType != CommonEnumerators.TxPlanNodeTypes.nodeReview &&
                    _currentTxPlanNodeType != CommonEnumerators.TxPlanNodeTypes.nodeCaseNoteText &&
                    _currentTxPlanNodeType != CommonEnumerators.TxPlanNodeTypes.nodeReviewText &&
                    _currentTxPlanNodeType != CommonEnumerators.TxPlanNodeTypes.nodeDummyHeader && 
                    _currentTxPlanNodeType != CommonEnumerators.TxPlanNodeTypes.nodeIntervention &&
                    CurrentMode != Mode.enuEditMode)
                {
                    // Shared list handed to the dialog by ref; each case fills it with every item
                    // of one kind on the plan, not just the selected node.
                    ITxPlanOwnWordsItemCollection txItems = new ITxPlanOwnWordsItemCollection();
                    TxPlanGoalCollection goals;
                    TxPlanMethodCollection methods;
                    TxPlanOutcomeCollection outcomes;
                    TxPlanProblemCollection probs;
                    switch (_currentTxPlanNodeType)
                    {
                        case CommonEnumerators.TxPlanNodeTypes.nodeGoal:
                            // Every goal on the plan is loaded, whichever goal node is selected.
                            goals = _currentPlan.GetAllGoalsOnPlan();
                            foreach (TxPlanGoal goal in goals)
                            {
                                txItems.Add(goal);
                            }

                            TxPlanQuickIndividualize quickIndividualizeGoals = new TxPlanQuickIndividualize(ref txItems, Solsalio.Common.MethEnumerators.TxPlanItems.Goals);
                            // The dialog's result is not examined, so the save loop below runs
                            // however the dialog was closed.
                            quickIndividualizeGoals.ShowDialog();
                            // Saves walk `goals`, the collection fetched before the dialog, one
                            // blocking service call per item. If a save throws, the remaining
                            // goals are neither saved nor have their counter raised, and the error
                            // goes to the handlers below.
                            foreach (TxPlanGoal goal in goals)
                            {
                                var result = System.Threading.Tasks.Task.Run(() =>
                                            TxPlanGoalServiceWrapper.SaveTxPlanGoal(MainSDIForm.Server, goal)
                                        ).Result;
                                // The counter is raised only after that item's save call has
                                // returned.
                                goal.Change_Counter++;
                            }

                            break;
                        case CommonEnumerators.TxPlanNodeTypes.nodeMethod:
                            // Same gather, show and save sequence as the goal case, applied to
                            // every method on the plan.
                            methods = _currentPlan.GetAllMethodsOnPlan();
                            foreach (TxPlanMethod method in methods)
                            {
                                txItems.Add(method);
                            }

                            TxPlanQuickIndividualize quickIndividualizeMethods = new TxPlanQuickIndividualize(ref txItems, Solsalio.Common.MethEnumerators.TxPlanItems.Methods);
                            quickIndividualizeMethods.ShowDialog();
                            foreach (TxPlanMethod method in methods)
                            {
                                var result = System.Threading.Tasks.Task.Run(() =>
                                            TxPlanMethodServiceWrapper.SaveTxPlanMethod(MainSDIForm.Server, method)
                                        ).Result;
                                method.Change_Counter++;
                            }

                            break;
                        case CommonEnumerators.TxPlanNodeTypes.nodeOutcome:
                            // Same sequence for every outcome on the plan.
                            outcomes = _currentPlan.GetAllOutcomesOnPlan();
                            foreach (TxPlanOutcome outC in outcomes)
                            {
                                txItems.Add(outC);
                            }

                            TxPlanQuickIndividualize quickIndividualizeOutcomes = new TxPlanQuickIndividualize(ref txItems, Solsalio.Common.MethEnumerators.TxPlanItems.Outcomes);
                            quickIndividualizeOutcomes.ShowDialog();
                            foreach (TxPlanOutcome outC in outcomes)
                            {
                                var result = System.Threading.Tasks.Task.Run(() =>
                                            TxPlanOutcomeServiceWrapper.SaveTxPlanOutcome(MainSDIForm.Server, outC)
                                        ).Result;
                                outC.Change_Counter++;
                            }

                            break;
                        case CommonEnumerators.TxPlanNodeTypes.nodeProblem:
                            // Problems come from the plan's `Problems` property directly, while
                            // the other cases call a `GetAll...OnPlan` method.
                            probs = _currentPlan.Problems;
                            foreach (TxPlanProblem prob in probs)
                            {
                                txItems.Add(prob);
                            }

                            TxPlanQuickIndividualize quickIndividualizeProblems = new TxPlanQuickIndividualize(ref txItems, Solsalio.Common.MethEnumerators.TxPlanItems.Problems);
                            quickIndividualizeProblems.ShowDialog();
                            foreach (TxPlanProblem prob in probs)
                            {
                                var result = System.Threading.Tasks.Task.Run(() =>
                                            TxPlanProblemServiceWrapper.SaveTxPlanProblem(MainSDIForm.Server, prob)
                                        ).Result;
                                prob.Change_Counter++;
                            }
                            break;
                    }
                    // The tree is rebuilt after the saves, and the first root is expanded when one
                    // exists so the refreshed items stay visible.
                    BindTree();
                    if (trvTxPlanItems.Nodes.Count > 0)
                    {
                        trvTxPlanItems.Nodes[0].ExpandAll();
                    }
                }
            }
            catch (TortaraException uex)
            {
                // The class and method name are pushed onto the exception's call stack before it
                // is shown, so the display includes where it passed through; SQL and other
                // exceptions are wrapped into a `TortaraException` the same way.
                uex.CallStack.Push(CLASS_NAME, MethodName);
                Error.Show(uex);
            }
            catch (SqlException sqlex)
            {
                Error.Show((new TortaraException("", CLASS_NAME, MethodName, sqlex)));
            }
            catch (Exception ex)
            {
                Error.Show((new TortaraException("", CLASS_NAME, MethodName, ex)));
            }
        }

        private void btnQuickIndividualize_MouseHover(System.Object sender, System.EventArgs e)
        {
            const string MethodName = "btnQuickIndividualize_MouseHover";
            try
            {
                // Sets the button's tooltip text on each hover by creating a new `ToolTip`
                // component.
                ToolTip tltp = new ToolTip();
                tltp.SetToolTip(btnQuickIndividualize, "Quick Individualize");
            }
            catch (TortaraException uex)
            {
                uex.CallStack.Push(CLASS_NAME, MethodName);
                Error.Show(uex);
            }
            catch (SqlException sqlex)
            {
                Error.Show((new TortaraException("", CLASS_NAME, MethodName, sqlex)));
            }
            catch (Exception ex)
            {
                Error.Show((new TortaraException("", CLASS_NAME, MethodName, ex)));
            }
        }

        private void trvTxPlanItems_NodeMouseDoubleClick(System.Object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            string MethodName = "trvTxPlanItems_NodeMouseDoubleClick";
            try
            {
                // The branch is chosen from the stored `_currentTxPlanNodeType`, not from the
                // clicked node in `e`.
                switch (_currentTxPlanNodeType)
                {
                    case CommonEnumerators.TxPlanNodeTypes.nodePlan:
                        // Only top-level nodes are searched for the one whose ID matches the
                        // current plan; the first match is selected and the loop stops. If none
                        // matches, the selection is left as it was.
                        foreach (TreeNode node in trvTxPlanItems.Nodes)
                        {
                            if (Tree.GetIdFromNode(node) == _currentPlan.ID)
                            {
                                trvTxPlanItems.SelectedNode = node;
                                break;
                            }
                        }
                        // Editing opens only for an active plan, or for any plan in template mode,
                        // so inactive patient plans stay read-only on double-click.
                        if (bCurrentTxPlanIsActive || PlanType == TxPlanTypes.TxPlanTemplates)
                        {
                            Edit();
                        }

                        break;
                    case CommonEnumerators.TxPlanNodeTypes.nodeGoal:
                    case CommonEnumerators.TxPlanNodeTypes.nodeMethod:
                    case CommonEnumerators.TxPlanNodeTypes.nodeProblem:
                    case CommonEnumerators.TxPlanNodeTypes.nodeOutcome:
                    case CommonEnumerators.TxPlanNodeTypes.nodeIntervention:
                        // Item nodes follow the same active-or-template rule. Review, case-note
                        // and other node types fall through the switch and do nothing.
                        if (bCurrentTxPlanIsActive || PlanType == TxPlanTypes.TxPlanTemplates)
                        {
                            Edit();
                        }

                        break;
                }
            }
            catch (TortaraException uex)
            {
                uex.CallStack.Push(CLASS_NAME, MethodName);
                Error.Show(uex);
            }
            catch (SqlException sqlex)
            {
                Error.Show((new TortaraException("", CLASS_NAME, MethodName, sqlex)));
            }
            catch (Exception ex)
            {
                Error.Show((new TortaraException("", CLASS_NAME, MethodName, ex)));
            }
        }

        private void cboDuration_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            const string MethodName = "cboDuration_SelectedIndexChanged";
            try
            {
                // Skipped when nothing is selected (-1) or while `bIsLoading` is set, so selection
                // changes made while that flag is on leave both dates untouched.
                if (cboDuration.SelectedIndex != -1 && !bIsLoading)
                {
                    // `SelectedValue` is expected to be a number of days. A non-numeric value
                    // makes `Double.Parse` throw, and the generic handler below shows the error.
                    String durationValue = cboDuration.SelectedValue.ToString();
                    // The target date is that many days after the current moment, time of day
                    // included; for example, a duration value of 90 sets it to 90 days from now.
                    dteTarget.Value = DateTime.Now.AddDays(Double.Parse(durationValue));
                    // When `mbReviewDateCalculation` is 0 the next review matches the target date.
                    // Otherwise it is that many days from now regardless of duration, so duration
                    // 90 with a setting of 30 gives a target at +90 days and a review at +30.
                    if (mbReviewDateCalculation == 0)
                    {
                        dteNextReview.Value = DateTime.Now.AddDays(Double.Parse(durationValue));
                    }
                    else
                    {
                        dteNextReview.Value = DateTime.Now.AddDays(mbReviewDateCalculation);
                    }
                }
            }
            catch (TortaraException uex)
            {
                uex.CallStack.Push(CLASS_NAME, MethodName);
                Error.Show(uex);
            }
            catch (SqlException sqlex)
            {
                Error.Show((new TortaraException("", CLASS_NAME, MethodName, sqlex)));
            }
            catch (Exception ex)
            {
                Error.Show((new TortaraException("", CLASS_NAME, MethodName, ex)));
            }
        }

        /// <summary>
        /// Form mode; quick individualize compares `CurrentMode` against `enuEditMode` and is
        /// blocked in that mode.
        /// </summary>
        private enum Mode
        {
            enuAddMode,
            enuEditMode,
            enuBrowseMode
        }

        /// <summary>
        /// `PlanType` uses this to tell patient plans from templates; template mode allows editing
        /// on double-click whatever the plan's active state.
        /// </summary>
        public enum TxPlanTypes
        {
            PatientTxPlan,
            TxPlanTemplates
        }

        /// <summary>
        /// Plan Status_Id values: 0 inactive, 1 active; any other value counts as complete.
        /// </summary>
        private enum TxPlanStatusCodes
        {
            Inactive = 0,
            Active = 1,
            Completed = 2
        }

        // BUTTON METHODS

        private void btnPrint_Click(System.Object sender, System.EventArgs e)
        {
            const string MethodName = "btnPrint_Click";
            try
            {
                // Report ID 128 is the same report number that `PrintTxPlanTemplate` passes, so
                // this form prints only the template report. Every other ID offers the
                // patient-plan choice.
                if (ReportID == 128)
                {
                    PrintTxPlanTemplate();
                }
                else
                {
                    SelectOption printOption = new SelectOption();
                    // Only an OK result prints anything. `OptionSelection` 1, 2 and 3 map to the
                    // three option labels in the order given.
                    if (printOption.Display("What would you like to print?",
                                      "Would you like to print the detailed plan, the summary, or both?",
                                      "Detailed Treatment Plan", "Treatment Plan Summary", "Both") ==
                        System.Windows.Forms.DialogResult.OK)
                    {
                        switch (printOption.OptionSelection)
                        {
                            case 1:
                                PrintTxPlan();
                                break;
                            case 2:
                                PrintTxPlanSummary();
                                break;
                            case 3:
                                // Both runs are separate print jobs, detailed first; if the
                                // detailed print throws, the summary is not attempted.
                                PrintTxPlan();
                                PrintTxPlanSummary();
                                break;
                        }
                    }
                }
            }
            catch (TortaraException uex)
            {
                uex.CallStack.Push(CLASS_NAME, MethodName);
                Error.Show(uex);
            }
            catch (SqlException sqlex)
            {
                Error.Show((new TortaraException("", CLASS_NAME, MethodName, sqlex)));
            }
            catch (Exception ex)
            {
                Error.Show((new TortaraException("", CLASS_NAME, MethodName, ex)));
            }
        }

        private void PrintTxPlan()
        {
            const string MethodName = "PrintTxPlan";
            try
            {
                DataSet dsTemp = null;

                // The wait cursor is restored in `finally`, so it returns to normal on success, on
                // error and when nothing is printed.
                Cursor = Cursors.WaitCursor;
                // Without a `cboType` selection the method prints nothing and raises no message.
                if (cboType.SelectedIndex > -1)
                {
                    // The selected `cboType` value becomes the reviewer argument (`dynamicParam2`)
                    // of the report.
                    int vDefaultReviewer = Convert.ToInt32(cboType.SelectedValue);
                    // The report whose stored parameter defaults are read comes from the first row
                    // of `_txPlanReportDefinition`. The global parameters and the print selector
                    // below use report 31.
                    int reportId = Convert.ToInt32(_txPlanReportDefinition.Tables[0].Rows[0]["report_id"]);
                    dsTemp = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_parameter_retrieve_p", false, reportId, 2)).Result;
                    bool vOutcome = true;
                    bool vgoalsNotes = true;
                    bool vMethodReasons = true;
                    bool vStatus = true;
                    bool btxPlan_confidentiality_level = true;

                    // The rows are read by fixed position (2, 3, 4, 7, 8), so the parameter list
                    // must come back in a stable order with at least nine rows; fewer rows throw
                    // and are wrapped as a TortaraException. An empty list leaves every option at
                    // its default of true.
                    if (dsTemp.Tables[0].Rows.Count > 0)
                    {
                        vOutcome = Convert.ToBoolean(dsTemp.Tables[0].Rows[2]["default_value"]);
                        vgoalsNotes = Convert.ToBoolean(dsTemp.Tables[0].Rows[3]["default_value"]);
                        vMethodReasons = Convert.ToBoolean(dsTemp.Tables[0].Rows[4]["default_value"]);
                        vStatus = Convert.ToBoolean(dsTemp.Tables[0].Rows[7]["default_value"]);
                        btxPlan_confidentiality_level = Convert.ToBoolean(dsTemp.Tables[0].Rows[8]["default_value"]);
                    }

                    // The global parameters for report 31 come first. Each dynamic parameter then
                    // takes `parameters.Count + 1` as its position, which is evaluated before the
                    // item is added, so positions run on without gaps. For example, 4 global
                    // entries give `dynamicParam1` position 5 and `dynamicParam12` position 16.
                    List<ReportParameterInfo> parameters = ReportRenderingHelperMethods.GetGlobalReportParameters(
                        MainSDIForm.Server,
                        MainSDIForm.appObject.SiteID,
                        31, "", null);
                    // The client's display ID is fetched from the server for `PatientID` rather
                    // than passing the internal ID.
                    parameters.Add(new ReportParameterInfo($"dynamicParam{1}", Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, PatientID), parameters.Count + 1));
                    parameters.Add(new ReportParameterInfo($"dynamicParam{2}", vDefaultReviewer, parameters.Count + 1));
                    parameters.Add(new ReportParameterInfo($"dynamicParam{3}", vOutcome, parameters.Count + 1));
                    parameters.Add(new ReportParameterInfo($"dynamicParam{4}", vgoalsNotes, parameters.Count + 1));
                    parameters.Add(new ReportParameterInfo($"dynamicParam{5}", vMethodReasons, parameters.Count + 1));
                    parameters.Add(new ReportParameterInfo($"dynamicParam{6}", _currentPlan.ID, parameters.Count + 1));
                    parameters.Add(new ReportParameterInfo($"dynamicParam{7}", _currentPlan.Status_Id, parameters.Count + 1));
                    parameters.Add(new ReportParameterInfo($"dynamicParam{8}", vStatus, parameters.Count + 1));
                    parameters.Add(new ReportParameterInfo($"dynamicParam{9}", btxPlan_confidentiality_level, parameters.Count + 1));
                    parameters.Add(new ReportParameterInfo($"dynamicParam{10}", MainSDIForm.appObject.SiteID, parameters.Count + 1));
                    // Parameters 11 and 12 bound the plan's creation day: a plan created at 14:30
                    // yields midnight that day and midnight of the following day.
                    parameters.Add(new ReportParameterInfo($"dynamicParam{11}", _currentPlan.Created_Date.Date, parameters.Count + 1));
                    parameters.Add(new ReportParameterInfo($"dynamicParam{12}", _currentPlan.Created_Date.Date.AddDays(1), parameters.Count + 1));
                    // The selector is disposed by `using` once `Print` returns. The PDF preference
                    // decides the output path, and 31 is the report it prints.
                    using (var printReportSelector = new PrintReportSelector(MainSDIForm,
                               MainSDIForm.appObject.Preferences.GetBoolPreference(
                                   "UsePDFPrintForReports"), 31,
                               3, parameters))
                    {
                        printReportSelector.Print();
                    }
                }
            }
            catch (TortaraException uex)
            {
                uex.CallStack.Push(CLASS_NAME, MethodName);
                // Print helpers rethrow instead of showing the error, so `btnPrint_Click` catches
                // and displays it; SQL and other exceptions are wrapped with this method's name
                // first.
                throw uex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        ///     Methods for the printing tx plan template report
        /// </summary>
        private void PrintTxPlanTemplate()
        {
            const string MethodName = "PrintTxPlanTemplate";
            try
            {
                Cursor = Cursors.WaitCursor;
                // A `cboType` selection is required here too, although its value is not passed to
                // the report.
                if (cboType.SelectedIndex > -1)
                {
                    List<ReportParameterInfo> parameters = ReportRenderingHelperMethods.GetGlobalReportParameters(
                        MainSDIForm.Server,
                        MainSDIForm.appObject.SiteID,
                        128, "", null);
                    // The only dynamic parameter is `_currentPlanID`, a field separate from
                    // `_currentPlan.ID`, appended after report 128's global parameters.
                    parameters.Add(new ReportParameterInfo($"dynamicParam{1}", _currentPlanID, parameters.Count + 1));
                    using (var printReportSelector = new PrintReportSelector(MainSDIForm,
                               MainSDIForm.appObject.Preferences.GetBoolPreference(
                                   "UsePDFPrintForReports"), 128,
                               3, parameters))
                    {
                        printReportSelector.Print();
                    }
                }
            }
            catch (TortaraException uex)
            {
                uex.CallStack.Push(CLASS_NAME, MethodName);
                throw uex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void PrintTxPlanSummary()
        {
            const string MethodName = "PrintTxPlanSummary";
            try
            {
                DataSet dsTemp = null;

                Cursor = Cursors.WaitCursor;
                if (cboType.SelectedIndex > -1)
                {
                    int vDefaultReviewer = Convert.ToInt32(cboType.SelectedValue);
                    // Stored defaults for report 174 are fetched. Only row 2 is read, so a
                    // non-empty result needs at least three rows, and an empty result leaves the
                    // outcome option at true.
                    dsTemp = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_parameter_retrieve_p", false, 174, 2)).Result;
                    bool vOutcome = dsTemp.Tables[0].Rows.Count > 0
                        ? Convert.ToBoolean(dsTemp.Tables[0].Rows[2]["default_value"])
                        : true;

                    List<ReportParameterInfo> parameters = ReportRenderingHelperMethods.GetGlobalReportParameters(
                        MainSDIForm.Server,
                        MainSDIForm.appObject.SiteID, 174, "", null);
                    // Positions follow the same `Count + 1` scheme as the detailed report,
                    // appended after report 174's global parameters.
                    parameters.Add(new ReportParameterInfo($"dynamicParam{1}", Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, PatientID), parameters.Count + 1));
                    parameters.Add(new ReportParameterInfo($"dynamicParam{2}", vDefaultReviewer, parameters.Count + 1));
                    parameters.Add(new ReportParameterInfo($"dynamicParam{3}", vOutcome, parameters.Count + 1));
                    parameters.Add(new ReportParameterInfo($"dynamicParam{4}", _currentPlan.ID, parameters.Count + 1));
                    parameters.Add(new ReportParameterInfo($"dynamicParam{5}", _currentPlan.Status_Id, parameters.Count + 1));
                    // The sixth dynamic parameter is always passed as 0.
                    parameters.Add(new ReportParameterInfo($"dynamicParam{6}", 0, parameters.Count + 1));
                    using (var printReportSelector = new PrintReportSelector(MainSDIForm,
                               MainSDIForm.appObject.Preferences.GetBoolPreference(
                                   "UsePDFPrintForReports"), 174,
                               3, parameters))
                    {
                        // The print runs inside `using`, so the selector is disposed even if
                        // printing throws, and the wait cursor is reset in `finally`.
                        printReportSelector.Print();
                    }
                }
            }
            catch (TortaraException uex)
            {
                uex.CallStack.Push(CLASS_NAME, MethodName);
                throw uex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
