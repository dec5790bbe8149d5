/*
 * Shows and edits scheduler event preferences in a Windows Forms dialog built on BaseNewEditForm.
 * The constructor creates the controls and makes the detail panel's container style transparent.
 * Display hides the main panel, then runs InitForm, RetrieveData, InitGrid, InitGroupBox and
 * SetRecurrenceDurationLabel in that order before showing the form. Any exception from those steps
 * leaves Display as a TortaraException tagged with this class and method, and the main panel is
 * made visible again whether or not the steps succeed.
 */
using System; 
using System.Drawing; 
using System.Windows.Forms; 
using Tortara.Framework.Controls; 
using Tortara.Framework.Forms; 
using Tortara.Framework.ExceptionManagement; 
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.Common;
using Solsalio.Common;
using ExceptionManagement = Tortara.Framework.ExceptionManagement;
using Microsoft.Data.SqlClient; 

namespace Solsalio.Client
{ 
	public partial class SchedulerPreference : BaseNewEditForm, ISolsalioForm
	{
         /// <summary>
         /// Passed with the method name into every TortaraException that Display rethrows or
         /// creates, so it names this form in the exception's call stack.
         /// </summary>
         private string CLASS_NAME = "SchedulerPreference";
        /// <summary>
        /// Control fields for the form's labels, combos, check boxes, radio buttons, numeric boxes,
        /// panels, group boxes and tab pages; the constructor's InitializeComponent call comes
        /// before any other work with controls.
        /// </summary>
        private Tortara.Framework.Controls.NLabel lblEventScope;
        private Tortara.Framework.Controls.NTabControl tabSchedulerPreference;
        private Tortara.Framework.Controls.NStandardCombo cboEventScope;
        private Tortara.Framework.Controls.NGroupBox fraPreferences;
        private Tortara.Framework.Controls.NGroupBox fraRecurrence;
        private Tortara.Framework.Controls.NGroupBox fraOverrideSettings;
        private Tortara.Framework.Controls.NSimpleTextBox txtEventType;
        private Tortara.Framework.Controls.NPanel pnlRight;
        private Tortara.Framework.Controls.NPanel pnlLeft;
        private Tortara.Framework.Controls.NLabel lblMaxNumber;
        private Tortara.Framework.Controls.NLabel lblEventCategory;
        private Tortara.Framework.Controls.NLabel lblEventType;
        private Tortara.Framework.Controls.NGroupBox fraFollowupEvent;
        private Tortara.Framework.Controls.NGroupBox fraChargePatient;
        private Tortara.Framework.Controls.NCheckBox chkChargePatient;
        private Tortara.Framework.Controls.NCheckBox chkAllowTimeSelection;
        private Tortara.Framework.Controls.NStandardCombo cboFollowupEvent;
        private Tortara.Framework.Controls.NLabel lblFollowupEvent;
        private Tortara.Framework.Controls.NLabel lblChargeType;
        private Tortara.Framework.Controls.NStandardCombo cboChargeType;
        private Tortara.Framework.Controls.NStandardCombo cboWhenToCharge;
        private Tortara.Framework.Controls.NLabel lblWhenToCharge;
        private Tortara.Framework.Controls.NLabel lblChargedAmount;
        private Tortara.Framework.Controls.NTabPage tabCommentEmailRecurrence;
        private Tortara.Framework.Controls.NPanel pnlTab2Bottom;
        private Tortara.Framework.Controls.NPanel pnlTab2Top;
        private Tortara.Framework.Controls.NGroupBox fraCommentText;
        private Tortara.Framework.Controls.NPanel pnlTab2BottomLeft;
        private Tortara.Framework.Controls.NGroupBox fraPatientReminder;
        private Tortara.Framework.Controls.NCheckBox chkPatientReminder;
        private Tortara.Framework.Controls.NStandardCombo cboPatientReminderSeverity;
        private Tortara.Framework.Controls.NCheckedListBox clstReminderTypes;
        private Tortara.Framework.Controls.NCheckBox chkSendEmail;
        private Tortara.Framework.Controls.NCheckBox chkRemindResponsibleStaff;
        private Tortara.Framework.Controls.NLabel lblSendEmailDays;
        private Tortara.Framework.Controls.NSimpleTextBox txtComment;
        private Tortara.Framework.Controls.NNumericTextBox txtSendEmailDays;
        private Tortara.Framework.Controls.NLabel lblPatientReminderSeverity;
        private Tortara.Framework.Controls.NLabel lblPatientReminderType;
        private Tortara.Framework.Controls.NLabel lblPatientReminderExpiry;
        private Tortara.Framework.Controls.NLabel lblPatientReminderExpiryDays;
        private Tortara.Framework.Controls.NPanel pnlTab2BottomRight;
        private Tortara.Framework.Controls.NGroupBox fraDaily;
        private Tortara.Framework.Controls.NGroupBox fraWeekly;
        private Tortara.Framework.Controls.NGroupBox fraMonthly;
        private Tortara.Framework.Controls.NGroupBox fraYearly;
        private Tortara.Framework.Controls.NGroupBox fraDuration;
        private Tortara.Framework.Controls.NLabel lblEveryNDays;
        private Tortara.Framework.Controls.NCheckBox chkSunday;
        private Tortara.Framework.Controls.NCheckBox chkMonday;
        private Tortara.Framework.Controls.NCheckBox chkTuesday;
        private Tortara.Framework.Controls.NCheckBox chkFriday;
        private Tortara.Framework.Controls.NCheckBox chkThursday;
        private Tortara.Framework.Controls.NCheckBox chkWednesday;
        private Tortara.Framework.Controls.NCheckBox chkSaturday;
        private Tortara.Framework.Controls.NLabel lblRecurrenceDuration;
        private Tortara.Framework.Controls.NNumericTextBox txtRecurrenceDuration;
        private Tortara.Framework.Controls.NRadioButton optDaily2;
        private Tortara.Framework.Controls.NRadioButton optDaily1;
        private Tortara.Framework.Controls.NStandardCombo cboMonthlySpecificDayOfTheWeek;
        private Tortara.Framework.Controls.NStandardCombo cboMonthlyDayOfTheWeek;
        private Tortara.Framework.Controls.NRadioButton optYearly2;
        private Tortara.Framework.Controls.NRadioButton optYearly1;
        private Tortara.Framework.Controls.NNumericTextBox txtYearly;
        private Tortara.Framework.Controls.NLabel lblYearly2;
        private Tortara.Framework.Controls.NRadioButton optMonthly2;
        private Tortara.Framework.Controls.NRadioButton optMonthly1;
        private Tortara.Framework.Controls.NLabel lblMonthly1;
        private Tortara.Framework.Controls.NLabel lblMonthly2;
        private Tortara.Framework.Controls.NLabel lblWeekly;
        private Tortara.Framework.Controls.NLabel lblRecurrence;
        private Tortara.Framework.Controls.NStandardCombo cboYearlyMonth1;
        private Tortara.Framework.Controls.NCheckBox chkBillable;
        private Tortara.Framework.Controls.NCheckBox chkOverrideComment;
        private Tortara.Framework.Controls.NCheckBox chkOverridePatientReminder;
        private Tortara.Framework.Controls.NCheckBox chkOverrideRecurrence;
        private Tortara.Framework.Controls.NNumericTextBox txtMonthlyDay;
        private Tortara.Framework.Controls.NStandardCombo cboYearlySpecificDayOfTheWeek;
        private Tortara.Framework.Controls.NStandardCombo cboYearlyDayOfTheWeek;
        private Tortara.Framework.Controls.NStandardCombo cboYearlyMonth2;
        private Tortara.Framework.Controls.NCheckBox chkHasFollowup;
        private Tortara.Framework.Controls.NCheckBox chkOverrideEmailReminder;
        private Tortara.Framework.Controls.NLabel lblMaxDays;
        private Tortara.Framework.Controls.NNumericTextBox txtNumberOfDaysForReminderExpiry;
        private Tortara.Framework.Controls.NNumericTextBox txtReminderNumberOfDaysPrior;
        private Tortara.Framework.Controls.NCheckBox chkEventRecurs;
        private Tortara.Framework.Controls.NNumericTextBox txtMaxNumberAllowedDaily;
        private Tortara.Framework.Controls.NRadioButton optYearly;
        private Tortara.Framework.Controls.NRadioButton optMonthly;
        private Tortara.Framework.Controls.NRadioButton optWeekly;
        private Tortara.Framework.Controls.NRadioButton optDaily;
        private Tortara.Framework.Controls.NNumericTextBox txtDailyDay;
        private Tortara.Framework.Controls.NNumericTextBox txtChargedAmount;
        private Tortara.Framework.Controls.NStandardCombo cboEventCategory;
        private Tortara.Framework.Controls.NGroupBox fraSendEmail;
        private Tortara.Framework.Controls.NPanel pnlRecurrenceRight;
        private Tortara.Framework.Controls.NPanel pnlRecurrenceLeft;
        private Tortara.Framework.Controls.NTabPage tabPreferences;
        private Tortara.Framework.Controls.NTabPage tabRecurs;
        private Tortara.Framework.Controls.NTabPage tabOverride;
        private Tortara.Framework.Controls.NGroupBox nGroupBox1;
        /// <summary>
        /// Container for designer-managed components; it may be null, which is why Dispose checks
        /// it before releasing it.
        /// </summary>
        private System.ComponentModel.IContainer components;

		public SchedulerPreference()
		{ 
			// Must run before the style changes below, which read pnlDetails.
			InitializeComponent();

            ((PureComponents.NicePanel.NicePanel)this.pnlDetails).Style.ContainerStyle.BackColor
                           = System.Drawing.Color.Transparent;
            ((PureComponents.NicePanel.NicePanel)this.pnlDetails).Style.ContainerStyle.FadeColor
                            = System.Drawing.Color.Transparent;
            ((PureComponents.NicePanel.NicePanel)this.pnlDetails).Style.ContainerStyle.BorderColor
                            = System.Drawing.Color.Transparent;
		}

		/// <summary>
		/// Standard dispose pattern: disposing is true for an explicit Dispose call, and only then
		/// are the managed components released.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The null check covers a form whose components container was never created.
			if(disposing && components != null)
			{ 
				components.Dispose();
			} 
			// Called on both paths so the base form always releases its own resources.
			base.Dispose(disposing);
		} 

        /// <summary>
        /// Shows the form in a fixed order of calls inside one try block; a failure in any of them
        /// skips the remaining steps and the call to Show.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            // Used with CLASS_NAME to label this method in exception call stacks.
            string strFunctionName = "Display";

            try
            {
                // Keeps the main panel hidden while the form is set up and filled; the finally
                // block makes it visible again.
                this.pnlMain.Visible = false;

                // InitForm runs before RetrieveData, and both come before InitGrid and
                // InitGroupBox.
                InitForm();
                RetrieveData();

                InitGrid();               
                InitGroupBox();

                // Runs last of the setup steps, just before the form is shown.
                SetRecurrenceDurationLabel();

                // Reached only when every setup step above has returned without throwing.
                this.Show();
            }
            catch (ExceptionManagement.TortaraException tortaraExp)
            {
                // A TortaraException from a setup step gets this class and method pushed onto its
                // call stack instead of being wrapped again, so one exception carries the whole
                // chain of frames.
                tortaraExp.CallStack.Push(CLASS_NAME, strFunctionName);
                // The same exception object is rethrown with the added frame.
                throw tortaraExp;
            }
            catch (SqlException sqlExp)
            {
                // A database error becomes a TortaraException with an empty message, this class
                // and method, and the SqlException as the inner exception.
                throw new ExceptionManagement.TortaraException(String.Empty, CLASS_NAME, strFunctionName, sqlExp);
            }
            catch (Exception generalExp)
            {
                // Any other failure is wrapped the same way, so no exception leaves Display
                // without being a TortaraException.
                throw new ExceptionManagement.TortaraException(String.Empty, CLASS_NAME, strFunctionName, generalExp);
            }
            finally
            {
                // Runs after success and after any of the catch clauses, so the main panel never
                // stays hidden after Display returns or throws.
                this.pnlMain.Visible = true;
            }
        }
	}
}
