/*
 * Lets the user pick a treatment plan template from a combo box and then check problems, goals,
 * methods and interventions in four checked lists. Display hides the main panel, runs InitForm to
 * fill the template combo and lock the goal, method and intervention groups, then shows the form.
 * Picking a template reloads the problems list for that template's id. The helper methods push the
 * class and method name onto a TortaraException's call stack, or wrap any other exception in one,
 * and rethrow. The combo's event handler instead shows the error to the user.
 */
using System;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    public partial class TxPlanQuickStart : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Paired with each method's local METHOD name to record where a TortaraException passed
        /// through.
        /// </summary>
        public string CLASS_NAME = "TxPlanQuickStart";
        /// <summary>
        /// Set to true only while InitForm fills and locks the controls. It is reset at the end of
        /// a successful run and stays true if InitForm throws.
        /// </summary>
        private bool bIsLoading;

        public TxPlanQuickStart()
        {
            // Builds the designer controls, which InitForm and the handlers need to exist before
            // they run.
            InitializeComponent();
        }

        private void nListBox2_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to pnlMain.Paint in InitializeComponent, so it runs on every repaint but draws
        /// nothing extra.
        /// </summary>
        private void pnlMain_Paint(object sender, PaintEventArgs e)
        {

        }

        private void InitForm()
        {
            string METHOD = "InitForm";

            try
            {
                bIsLoading = true;

                // Binds the combo with id as the value and plan_desc as the visible text.
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "plan_desc",
                                             "tx_retrieve_templates_v", cboTemplate);

                // Leaves no template chosen after binding.
                cboTemplate.SelectedIndex = -1;



                // Only the problems group stays unlocked.
                CommonMethods.LockControls(grpGoals, true);
                CommonMethods.LockControls(grpInterventions, true);
                CommonMethods.LockControls(grpMethods, true);
                bIsLoading = false;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD);
                // Rethrows after recording this frame, so the caller adds its own frame on top.
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD, sex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD, ex);
            }
        }

        /// <summary>
        /// Explicit interface entry point. It runs the same steps as the public override below,
        /// with its own error wrapping.
        /// </summary>
        void ISolsalioForm.Display(params string[] arguments)
        {
            string METHOD = "Display";

            try
            {


                // Hidden during loading. The finally block shows it again even when InitForm or
                // Show fails.
                pnlMain.Visible = false;

                this.InitForm();

                this.Show();
            }
            catch (TortaraException nSPUMex)
            {
                nSPUMex.CallStack.Push(CLASS_NAME, METHOD);
                throw nSPUMex;
            }
            catch (Microsoft.Data.SqlClient.SqlException spex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD, spex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD, ex);
            }
            finally
            {
                pnlMain.Visible = true;
            }
        }

        /// <summary>
        /// Mirror of the ISolsalioForm Display above, called through the base class.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string METHOD = "Display";
            try
            {

                pnlMain.Visible = false;

                this.InitForm();

                this.Show();
            }
            catch (TortaraException nSPUMex)
            {
                nSPUMex.CallStack.Push(CLASS_NAME, METHOD);
                throw nSPUMex;
            }
            catch (Microsoft.Data.SqlClient.SqlException spex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD, spex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD, ex);
            }
            finally
            {
                pnlMain.Visible = true;
            }
        }

        #region Load DataLists


        /// <summary>
        /// Refills lstProblems with the problem rows whose template flag is 1 and whose tx_plan_id
        /// matches the given template.
        /// </summary>
        private void LoadProblems(int templateID)
        {
            string METHOD = "LoadProblems";

            try
            {
                // The id is an int, so only digits enter the filter. For example, 12 gives
                // "template = 1 and tx_plan_id = 12".
                string sLookUpCriteria = "template = 1 and " +
                                        "tx_plan_id = " + templateID;

                // Detaches the previous binding before the list is filled again.
                lstProblems.DataSource = null;
                CommonMethods.FillBoundListControl(MainSDIForm.Server,
                                                   "id",
                                                   "problem_desc",
                                                   "tx_problems_for_new_tx_plan_v",
                                                  lstProblems,
                                                   sLookUpCriteria);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD, sex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD, ex);
            }
        }

        /// <summary>
        /// Refills lstGoals from tx_goals_for_new_tx_plan_retrieve_p. The caller's string is passed
        /// in the same argument position where LoadProblems passes its filter.
        /// </summary>
        private void LoadGoals(string selectedProblems)
        {
            string METHOD = "LoadGoals";

            try
            {
                lstGoals.DataSource = null;
                CommonMethods.FillBoundListControl(MainSDIForm.Server,
                                                   "id",
                                                   "goal_desc",
                                                   "tx_goals_for_new_tx_plan_retrieve_p",
                                                   lstGoals,
                                                   selectedProblems);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD, sex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD, ex);
            }
        }


        #endregion


        private void cboTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            string METHOD = "cboTemplate_SelectedIndexChanged";

            try
            {
                // Convert.ToInt32 turns a null SelectedValue into 0, so with no template selected
                // the filter becomes tx_plan_id = 0.
                this.LoadProblems(Convert.ToInt32(cboTemplate.SelectedValue));

            }
            catch (TortaraException nex)
            {
                // As an event handler it shows the error rather than rethrowing, so the form stays
                // open.
                nex.CallStack.Push(CLASS_NAME, METHOD);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD, sex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD, ex));
            }
        }

        /// <summary>
        /// Wired to lstProblems in the designer. Checking problems does not yet load any goals.
        /// </summary>
        private void lstProblems_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
