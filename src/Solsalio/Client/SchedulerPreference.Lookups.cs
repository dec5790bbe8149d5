/*
 * Fills the scheduler preference form's combo boxes and its reminder type list from code tables,
 * each bound through ctCodeTables with a code table type number. Any failure while binding is
 * passed up as a TortaraException that carries this class and method name, so a caller handles one
 * exception type.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Solsalio.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;

namespace Solsalio.Client
{
    public partial class SchedulerPreference : BaseNewEditForm, ISolsalioForm
    {
        #region Private Methods

        /// <summary>
        /// to load lists and combos
        /// </summary>
        private void LoadListsAndCombos()
        {
            // Name recorded on the exception's call stack, or in the wrapping exception, if any
            // binding below fails.
            string METHOD_NAME = "LoadListsAndCombos()";
            try
            {
                // Each combo gets its own new, empty CodeTableItemCollection along with the code
                // table type cast to int, so no two controls share one item collection.
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboEventCategory, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctSchedulerEventCategories);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboEventScope, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctSchedulerEventScope);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboFollowupEvent, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctSchedulerEvents);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboWhenToCharge, 88);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboChargeType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctSchedulerChargeTypes);
                // The monthly and yearly day-of-week combos, the two week combos and the two month
                // combos are bound to the same table types, so each pair offers the same choices.
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboMonthlySpecificDayOfTheWeek, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctSchedulerSpecificDayofWeek);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboYearlySpecificDayOfTheWeek, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctSchedulerSpecificDayofWeek);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboMonthlyDayOfTheWeek, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctSchedulerWeeks);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboYearlyDayOfTheWeek, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctSchedulerWeeks);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboYearlyMonth1, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctMonthsOfYear);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboYearlyMonth2, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctMonthsOfYear);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboPatientReminderSeverity, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctSeverityTypes);
                // The reminder type list is bound through BindListControl with a new DataView
                // instead of an item collection.
                ctCodeTables.BindListControl(new DataView(), clstReminderTypes, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctFlagTypes);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nexc)
            {
                // A TortaraException is caught first so the general handlers below do not wrap it
                // again; instead this class and method are pushed onto its call stack before it is
                // rethrown.
                nexc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nexc;
            }
            catch (Microsoft.Data.SqlClient.SqlException excSql)
            {
                // Any other failure is wrapped with this class and method name, so callers only
                // have to handle TortaraException.
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, excSql);
            }
            catch (Exception exc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }
        #endregion Private Methods
    }
}
