/*
 * Declares the controls and working state of a Windows Forms child document for a scheduled event,
 * as one part of a partial class. Its fields group the controls under a tab control with four
 * pages covering event details, email reminder, recurrence and attendee list, beside plain values
 * that hold loading flags and initial times, dates and a scope. The constructor builds the
 * controls through InitializeComponent, and Dispose releases the component container before
 * handing off to the base class.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Tortara.Framework.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using static Solsalio.Common.MethEnumerators;
using Tortara.Framework.WebAPI.Shared.Scheduler;

namespace Solsalio.Client
{
    public partial class ScheduledEvent : PriroNixChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Root tab control; the four TabPage fields below are its pages, and each group box and
        /// panel that follows sits on one of them.
        /// </summary>
        private Tortara.Framework.Controls.NTabControl tabScheduledEvent;
        private System.Windows.Forms.TabPage tpgEventDetails;
        private System.Windows.Forms.TabPage tpgEmailReminder;
        private System.Windows.Forms.TabPage tpgRecurrence;
        private System.Windows.Forms.TabPage tpgAttendeeList;
        private Tortara.Framework.Controls.NGroupBox fraEventDetails;
        private Tortara.Framework.Controls.NPanel pnlEventDetailsTop;
        private Tortara.Framework.Controls.NPanel pnlEventDetailsBottom;
        private Tortara.Framework.Controls.NPanel pnlEventDetailsTopLeft;
        private Tortara.Framework.Controls.NPanel pnlEventDetailsTopRight;
        private Tortara.Framework.Controls.NGroupBox fraEventDuration;
        private Tortara.Framework.Controls.NPanel pnlEventDurationLeft;
        private Tortara.Framework.Controls.NPanel pnlEventDurationRight;
        private Tortara.Framework.Controls.NPanel pnlEventDurationMiddle;
        private Tortara.Framework.Controls.NPanel pnlRecurrenceLeft;
        private Tortara.Framework.Controls.NPanel pnlRecurrenceRight;
        private Tortara.Framework.Controls.NGroupBox fraRecurrence;
        /// <summary>
        /// Recurrence toggle, with radio buttons for daily, weekly, monthly and yearly patterns;
        /// each pattern has its own group box of detail controls below.
        /// </summary>
        private Tortara.Framework.Controls.NCheckBox chkEventRecurs;
        private Tortara.Framework.Controls.NRadioButton optWeekly;
        private Tortara.Framework.Controls.NGroupBox fraWeekly;
        private Tortara.Framework.Controls.NLabel lblWeekly;
        private Tortara.Framework.Controls.NCheckBox chkSaturday;
        private Tortara.Framework.Controls.NCheckBox chkFriday;
        private Tortara.Framework.Controls.NCheckBox chkThursday;
        private Tortara.Framework.Controls.NCheckBox chkWednesday;
        private Tortara.Framework.Controls.NCheckBox chkTuesday;
        private Tortara.Framework.Controls.NCheckBox chkMonday;
        private Tortara.Framework.Controls.NCheckBox chkSunday;
        private Tortara.Framework.Controls.NGroupBox fraDaily;
        private Tortara.Framework.Controls.NLabel lblEveryNDays;
        private Tortara.Framework.Controls.NRadioButton optDaily2;
        private Tortara.Framework.Controls.NRadioButton optDaily1;
        private Tortara.Framework.Controls.NNumericTextBox txtDailyDay;
        private Tortara.Framework.Controls.NRadioButton optDaily;
        private Tortara.Framework.Controls.NLabel lblRecurrence;
        private Tortara.Framework.Controls.NLabel lblRecurrenceDuration;
        private Tortara.Framework.Controls.NNumericTextBox txtRecurrenceDuration;
        private Tortara.Framework.Controls.NRadioButton optMonthly;
        private Tortara.Framework.Controls.NGroupBox fraYearly;
        private Tortara.Framework.Controls.NLabel lblYearly2;
        private Tortara.Framework.Controls.NRadioButton optYearly2;
        private Tortara.Framework.Controls.NRadioButton optYearly1;
        private Tortara.Framework.Controls.NNumericTextBox txtYearly;
        private Tortara.Framework.Controls.NGroupBox fraMonthly;
        private Tortara.Framework.Controls.NLabel lblMonthly2;
        private Tortara.Framework.Controls.NLabel lblMonthly1;
        private Tortara.Framework.Controls.NRadioButton optMonthly2;
        private Tortara.Framework.Controls.NRadioButton optMonthly1;
        private Tortara.Framework.Controls.NNumericTextBox txtMonthlyDay;
        private Tortara.Framework.Controls.NRadioButton optYearly;
        private Tortara.Framework.Controls.NLabel lblEndOfRecurrence;
        private Tortara.Framework.Controls.NGroupBox fraAttendeeList;
        private Tortara.Framework.Controls.NListBox lstAttendeeList;
        private Tortara.Framework.Controls.NLabel lblResponsibleStaff;
        private Tortara.Framework.Controls.NGroupBox fraEmailPatientReminder;
        private Tortara.Framework.Controls.NPanel pnlEmailReminderTop;
        private Tortara.Framework.Controls.NPanel pnlEmailReminderBottom;
        private Tortara.Framework.Controls.NGroupBox fraPatientReminder;
        private Tortara.Framework.Controls.NPanel pnlEmailReminderTopLeft;
        private Tortara.Framework.Controls.NPanel pnlEmailReminderTopRight;
        private Tortara.Framework.Controls.NLabel lblPatientReminderExpiryDays;
        private Tortara.Framework.Controls.NLabel lblPatientReminderExpiry;
        private Tortara.Framework.Controls.NNumericTextBox txtNumberOfDaysForReminderExpiry;
        private Tortara.Framework.Controls.NNumericTextBox txtReminderNumberOfDaysPrior;
        private Tortara.Framework.Controls.NLabel lblPatientReminderSeverity;
        private Tortara.Framework.Controls.NCheckBox chkPatientReminder;
        private Tortara.Framework.Controls.NCheckBox chkSendEmail;
        private Tortara.Framework.Controls.NGroupBox fraSendEmail;
        private Tortara.Framework.Controls.NNumericTextBox txtSendEmailDays;
        private Tortara.Framework.Controls.NLabel lblSendEmailDays;
        private Tortara.Framework.Controls.NCheckBox chkRemindResponsibleStaff;
        private Tortara.Framework.Controls.NLabel lblEndDueDate;
        private Tortara.Framework.Controls.NLabel lblStartDueDate;
        private Tortara.Framework.Controls.NLabel lblEndTime;
        private Tortara.Framework.Controls.NLabel lblStartTime;
        private Tortara.Framework.Controls.NCheckBox chkAllDayEvent;
        private Tortara.Framework.Controls.NButton btnSave;
        private Tortara.Framework.Controls.NButton btnClose;
        private Tortara.Framework.Controls.NButton btnSelectAttendee;

        /// <summary>
        /// Holds components created by the designer; it stays null until assigned, which is why
        /// Dispose checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Holds the class name as text; it is an instance field rather than a const, so it is set
        /// again for every form created.
        /// </summary>
        private string CLASS_NAME = "ScheduledEvent";
        private Tortara.Framework.Controls.NLabel lblScheduledEvent;
        private Tortara.Framework.Controls.NGroupBox fraComment;
        private Tortara.Framework.Controls.NLabel lblEventScope;
        protected Tortara.Framework.Controls.NLabel lblRequired;
        private Tortara.Framework.Controls.NPanel pnlSendEmail;
        private Tortara.Framework.Controls.NSimpleTextBox txtComment;
        private Tortara.Framework.Controls.NGroupBox fraRecurrenceDuration;
        /// <summary>
        /// Popup dialog reference; it is null until assigned, as no initializer is given.
        /// </summary>
        private Tortara.Framework.Forms.PopupDialog popupForm;
        /// <summary>
        /// Scheduler collection and current item; both are null until assigned, so code that reads
        /// them depends on loading having happened first.
        /// </summary>
        private SchedEventObjectInfoCollection eventObjectCollection;
        private SchedEventItemInfo currEventItemInfo;
        /// <summary>
        /// Both times start at -1 rather than the default 0, so an unassigned time stays distinct
        /// from a real value of zero.
        /// </summary>
        private int iStartTime = -1;
        private int iEndTime = -1;
        /// <summary>
        /// Both flags start false by default; set them around loading work so that handlers can
        /// tell loading apart from user edits.
        /// </summary>
        private bool loadingAllDayEvent;
        private bool loadedScheduledEventCombo;

        /// <summary>
        /// Mode and code table have no initializer, so the mode starts at the enum's zero value and
        /// the code table at null.
        /// </summary>
        private ScheduledEventModes eventMode;
        protected CodeTable ctCodeTables;

        /// <summary>
        /// Combos and calendars declared with short type names through the using directives; they
        /// are the same kinds of controls as the fully qualified fields above.
        /// </summary>
        private NStandardCombo cboEventScope;
        private NStandardCombo cboScheduledEvent;
        private NStandardCombo cboResponsibleStaff;
        private NStandardCombo cboStartTime;
        private NStandardCombo cboEndTime;
        private NJanusCalendar dteStartDueDate;
        private NJanusCalendar dteEndDueDate;
        private NStandardCombo cboYearlyMonth1;
        private NStandardCombo cboYearlySpecificDayOfTheWeek;
        private NStandardCombo cboYearlyDayOfTheWeek;
        private NStandardCombo cboYearlyMonth2;
        private NJanusCalendar dteEndOfRecurrence;
        private NStandardCombo cboPatientReminderSeverity;
        private NStandardCombo cboMonthlySpecificDayOfTheWeek;
        private NStandardCombo cboMonthlyDayOfTheWeek;
        /// <summary>
        /// Attendee collection, null until assigned.
        /// </summary>
        private Attendees avaliableCollection;
        /// <summary>
        /// Unlike the other bool flags, this one starts true, so the form counts as loading from
        /// construction until code clears it.
        /// </summary>
        private bool isLoading = true;
        /// <summary>
        /// Initial start and end values default to 0 and DateTime.MinValue until set; keep them
        /// apart from the live control values so the two can be compared.
        /// </summary>
        private int initStartTime;
        private int initEndTime;
        private DateTime initStartDate;
        private DateTime initEndDate;
        /// <summary>
        /// Scope id defaults to 0 until set.
        /// </summary>
        private int scopeID;
        private NCheckedListBox clstReminderTypes;
        private NLabel lblPatientReminderTypes;
        /// <summary>
        /// Edit type starts at the enum's zero value, as no initializer is given.
        /// </summary>
        private SchedEventEditType editType;

        /// <summary>
        /// The base constructor runs first, so the parent document is set up before
        /// InitializeComponent creates and lays out this form's controls.
        /// </summary>
        public ScheduledEvent() : base()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Standard dispose pattern: disposing is true for an explicit Dispose call and false when
        /// called from a finalizer, when managed objects must not be touched.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed resources are released only on the explicit path; on the finalizer path this
            // block is skipped.
            if( disposing )
            {
                // The container may be null when the designer created no components, so the check
                // avoids a NullReferenceException.
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // The base call runs on both paths so the parent form always releases its own
            // resources, even when disposing is false.
            base.Dispose( disposing );
        }
    }
}
