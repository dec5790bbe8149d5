using System;

namespace Tortara.Framework.WebAPI.Shared.Scheduler
{
	/// <summary>
	/// Summary description for SchedEventObjectInfo.
	/// </summary>
	public class SchedEventObjectInfo
	{
		#region Data - Member Variables
		private int _scheduledEventObjectId = 0;
		private string _scheduledEventObjectDescription;
		private Int16 _eventCategoryId = 0;
		private string _eventCategoryDescription;
		private Int16 _eventScopeId = 0;
		private string _eventScopeDescription;
		private int _recurrenceId = 0;
		private Int16 _recurrenceTypeId = 0;
		private int _recurrenceCategoryId = 0;
		/// <summary>
		/// This is a string here, while SchedEventItemInfo holds EndOfRecurrence as a DateTime, so
		/// copying between the two needs a conversion.
		/// </summary>
		private string _endOfRecurrence;
		private Int16 _recursFor = 0;
		private Int16 _dailyDetailDay = 0;
		private bool _sunday = false;
		private bool _monday = false;
		private bool _tuesday = false;
		private bool _wednesday = false;
		private bool _thursday = false;
		private bool _friday = false;
		private bool _saturday = false;
		private Int16 _monthlyDetailDay = 0;
		private Int16 _monthlyDetailSpecificDayOfTheWeek = 0;
		private Int16 _monthlyDetailDayOfTheWeek = 0;
		private Int16 _yearlyDetailDay = 0;
		private Int16 _yearlyDetailMonth = 0;
		private Int16 _yearlyDetailSpecificDayOfTheWeek = 0;
		private Int16 _yearlyDetailDayOfTheWeek = 0;
		private bool _recurrenceOverrideSetting = false;
		private bool _timeSelectionOption = false;
		private Int16 _maxEventAllowed = 0;
        private bool _hasFollowUp = false;
        private int _followupScheduleEventObjectId = 0;
        private bool _sendReminder = false;
		private short _reminderSeverityId =  0;
		private short _reminderTypeId = 0; 
		private Int16 _numberOfDaysForReminderExpiry = 0;
		private Int16 _numberOfDaysPriorToEventDisplayReminder = 0;
		private Int16 _popupTime = 0;
		private bool _reminderOverrideSetting = false;
		private bool _sendEmail = false;
		private Int16 _numberOfDaysPriorToEventSendEmail = 0;
		private bool _emailOverrideSetting = false;
		private bool _remindResponsibleStaff = false;
		/// <summary>
		/// This stays null until set, while the item class starts its CommentText as an empty
		/// string. The description strings above also start as null here.
		/// </summary>
		private string _commentText;
		private bool _commentOverrideSetting = false;
		private string _reminder_types_list = "";
        /// <summary>
        /// Unlike SchedEventItemInfo, this class has no Clone and is not marked Serializable.
        /// </summary>
        public SchedEventObjectInfo()
		{
		}
		#endregion


		#region Properties - Set/Get
		/// <summary>
		/// property for holding ScheduledEventObjectId for an instance of a class
		/// </summary>
		public int ScheduledEventObjectId
		{	
			get {return _scheduledEventObjectId;}
			set {this._scheduledEventObjectId = value;}
		}	//end of property ScheduledEventObjectId
		/// <summary>
		/// property for holding ScheduledEventObjectDescription for an instance of a class
		/// </summary>
		public string ScheduledEventObjectDescription
		{	
			get {return _scheduledEventObjectDescription;}
			set {this._scheduledEventObjectDescription = value;}
		}	//end of property ScheduledEventObjectDescription
		/// <summary>
		/// property for holding EventCategoryId for an instance of a class
		/// </summary>
		public Int16 EventCategoryId
		{	
			get {return _eventCategoryId;}
			set {this._eventCategoryId = value;}
		}	//end of property EventCategoryId
		/// <summary>
		/// property for holding EventCategoryDescription for an instance of a class
		/// </summary>
		public string EventCategoryDescription
		{	
			get {return _eventCategoryDescription;}
			set {this._eventCategoryDescription = value;}
		}	//end of property EventCategoryDescription
		/// <summary>
		/// property for holding EventScopeId for an instance of a class
		/// </summary>
		public Int16 EventScopeId
		{	
			get {return _eventScopeId;}
			set {this._eventScopeId = value;}
		}	//end of property EventScopeId
		/// <summary>
		/// property for holding EventScopeDescription for an instance of a class
		/// </summary>
		public string EventScopeDescription
		{	
			get {return _eventScopeDescription;}
			set {this._eventScopeDescription = value;}
		}	//end of property EventScopeDescription
		/// <summary>
		/// property for holding RecurrenceId for an instance of a class
		/// </summary>
		public int RecurrenceId
		{	
			get {return _recurrenceId;}
			set {this._recurrenceId = value;}
		}	//end of property RecurrenceId
		/// <summary>
		/// property for holding RecurrenceTypeId for an instance of a class
		/// </summary>
		public Int16 RecurrenceTypeId
		{	
			get {return _recurrenceTypeId;}
			set {this._recurrenceTypeId = value;}
		}	//end of property RecurrenceTypeId
		/// <summary>
		/// property for holding RecurrenceCategoryId for an instance of a class
		/// </summary>
		public int RecurrenceCategoryId
		{	
			get {return _recurrenceCategoryId;}
			set {this._recurrenceCategoryId = value;}
		}	//end of property RecurrenceCategoryId
		/// <summary>
		/// property for holding EndOfRecurrence for an instance of a class
		/// </summary>
		public string EndOfRecurrence
		{	
			get {return _endOfRecurrence;}
			set {this._endOfRecurrence = value;}
		}	//end of property EndOfRecurrence
		/// <summary>
		/// property for holding RecursFor for an instance of a class
		/// </summary>
		public Int16 RecursFor
		{	
			get {return _recursFor;}
			set {this._recursFor = value;}
		}	//end of property RecursFor
		/// <summary>
		/// property for holding DailyDetailDay for an instance of a class
		/// </summary>
		public Int16 DailyDetailDay
		{	
			get {return _dailyDetailDay;}
			set {this._dailyDetailDay = value;}
		}	//end of property DailyDetailDay
		/// <summary>
		/// property for holding Sunday for an instance of a class
		/// </summary>
		public bool Sunday
		{	
			get {return _sunday;}
			set {this._sunday = value;}
		}	//end of property Sunday
		/// <summary>
		/// property for holding Monday for an instance of a class
		/// </summary>
		public bool Monday
		{	
			get {return _monday;}
			set {this._monday = value;}
		}	//end of property Monday
		/// <summary>
		/// property for holding Tuesday for an instance of a class
		/// </summary>
		public bool Tuesday
		{	
			get {return _tuesday;}
			set {this._tuesday = value;}
		}	//end of property Tuesday
		/// <summary>
		/// property for holding Wednesday for an instance of a class
		/// </summary>
		public bool Wednesday
		{	
			get {return _wednesday;}
			set {this._wednesday = value;}
		}	//end of property Wednesday
		/// <summary>
		/// property for holding Thursday for an instance of a class
		/// </summary>
		public bool Thursday
		{	
			get {return _thursday;}
			set {this._thursday = value;}
		}	//end of property Thursday
		/// <summary>
		/// property for holding Friday for an instance of a class
		/// </summary>
		public bool Friday
		{	
			get {return _friday;}
			set {this._friday = value;}
		}	//end of property Friday
		/// <summary>
		/// property for holding Saturday for an instance of a class
		/// </summary>
		public bool Saturday
		{	
			get {return _saturday;}
			set {this._saturday = value;}
		}	//end of property Saturday
		/// <summary>
		/// property for holding MonthlyDetailDay for an instance of a class
		/// </summary>
		public Int16 MonthlyDetailDay
		{	
			get {return _monthlyDetailDay;}
			set {this._monthlyDetailDay = value;}
		}	//end of property MonthlyDetailDay
		/// <summary>
		/// property for holding MonthlyDetailSpecificDayOfTheWeek for an instance of a class
		/// </summary>
		public Int16 MonthlyDetailSpecificDayOfTheWeek
		{	
			get {return _monthlyDetailSpecificDayOfTheWeek;}
			set {this._monthlyDetailSpecificDayOfTheWeek = value;}
		}	//end of property MonthlyDetailSpecificDayOfTheWeek
		/// <summary>
		/// property for holding MonthlyDetailDayOfTheWeek for an instance of a class
		/// </summary>
		public Int16 MonthlyDetailDayOfTheWeek
		{	
			get {return _monthlyDetailDayOfTheWeek;}
			set {this._monthlyDetailDayOfTheWeek = value;}
		}	//end of property MonthlyDetailDayOfTheWeek
		/// <summary>
		/// property for holding YearlyDetailDay for an instance of a class
		/// </summary>
		public Int16 YearlyDetailDay
		{	
			get {return _yearlyDetailDay;}
			set {this._yearlyDetailDay = value;}
		}	//end of property YearlyDetailDay
		/// <summary>
		/// property for holding YearlyDetailMonth for an instance of a class
		/// </summary>
		public Int16 YearlyDetailMonth
		{	
			get {return _yearlyDetailMonth;}
			set {this._yearlyDetailMonth = value;}
		}	//end of property YearlyDetailMonth
		/// <summary>
		/// property for holding YearlyDetailSpecificDayOfTheWeek for an instance of a class
		/// </summary>
		public Int16 YearlyDetailSpecificDayOfTheWeek
		{	
			get {return _yearlyDetailSpecificDayOfTheWeek;}
			set {this._yearlyDetailSpecificDayOfTheWeek = value;}
		}	//end of property YearlyDetailSpecificDayOfTheWeek
		/// <summary>
		/// property for holding YearlyDetailDayOfTheWeek for an instance of a class
		/// </summary>
		public Int16 YearlyDetailDayOfTheWeek
		{	
			get {return _yearlyDetailDayOfTheWeek;}
			set {this._yearlyDetailDayOfTheWeek = value;}
		}	//end of property YearlyDetailDayOfTheWeek
		/// <summary>
		/// property for holding RecurrenceOverrideSetting for an instance of a class
		/// </summary>
		public bool RecurrenceOverrideSetting
		{	
			get {return _recurrenceOverrideSetting;}
			set {this._recurrenceOverrideSetting = value;}
		}	//end of property RecurrenceOverrideSetting
		/// <summary>
		/// property for holding TimeSelectionOption for an instance of a class
		/// </summary>
		public bool TimeSelectionOption
		{	
			get {return _timeSelectionOption;}
			set {this._timeSelectionOption = value;}
		}	//end of property TimeSelectionOption
		/// <summary>
		/// property for holding MaxEventAllowed for an instance of a class
		/// </summary>
		public Int16 MaxEventAllowed
		{	
			get {return _maxEventAllowed;}
			set {this._maxEventAllowed = value;}
		}	//end of property MaxEventAllowed
        /// <summary>
        /// property for holding HasFollowUp for an instance of a class
        /// </summary>
        public bool HasFollowUp
        {
            get { return _hasFollowUp; }
            set { this._hasFollowUp = value; }
        }	//end of property HasFollowUp
        /// <summary>
        /// property for holding FollowupScheduleEventObjectId for an instance of a class
        /// </summary>
        public int FollowupScheduleEventObjectId
        {
            get { return _followupScheduleEventObjectId; }
            set { this._followupScheduleEventObjectId = value; }
        }	//end of property FollowupScheduleEventObjectId
		/// <summary>
		/// property for holding SendReminder for an instance of a class
		/// </summary>
		public bool SendReminder
		{	
			get {return _sendReminder;}
			set {this._sendReminder = value;}
		}	//end of property SendReminder
		/// <summary>
		/// property for holding ReminderSeverityId for an instance of a class
		/// </summary>
		public short ReminderSeverityId
		{	
			get {return _reminderSeverityId;}
			set {this._reminderSeverityId = value;}
		}	//end of property ReminderSeverityId
		/// <summary>
		/// property for holding ReminderTypeId for an instance of a class
		/// </summary>
		public short ReminderTypeId
		{	
			get {return _reminderTypeId;}
			set {this._reminderTypeId = value;}
		}	//end of property ReminderTypeId
		/// <summary>
		/// property for holding NumberOfDaysForReminderExpiry for an instance of a class
		/// </summary>
		public Int16 NumberOfDaysForReminderExpiry
		{	
			get {return _numberOfDaysForReminderExpiry;}
			set {this._numberOfDaysForReminderExpiry = value;}
		}	//end of property NumberOfDaysForReminderExpiry
		/// <summary>
		/// property for holding NumberOfDaysPriorToEventDisplayReminder for an instance of a class
		/// </summary>
		public Int16 NumberOfDaysPriorToEventDisplayReminder
		{	
			get {return _numberOfDaysPriorToEventDisplayReminder;}
			set {this._numberOfDaysPriorToEventDisplayReminder = value;}
		}	//end of property NumberOfDaysPriorToEventDisplayReminder
		/// <summary>
		/// property for holding PopupTime for an instance of a class
		/// </summary>
		public Int16 PopupTime
		{	
			get {return _popupTime;}
			set {this._popupTime = value;}
		}	//end of property PopupTime
		/// <summary>
		/// property for holding ReminderOverrideSetting for an instance of a class
		/// </summary>
		public bool ReminderOverrideSetting
		{	
			get {return _reminderOverrideSetting;}
			set {this._reminderOverrideSetting = value;}
		}	//end of property ReminderOverrideSetting
		/// <summary>
		/// property for holding SendEmail for an instance of a class
		/// </summary>
		public bool SendEmail
		{	
			get {return _sendEmail;}
			set {this._sendEmail = value;}
		}	//end of property SendEmail
		/// <summary>
		/// property for holding NumberOfDaysPriorToEventSendEmail for an instance of a class
		/// </summary>
		public Int16 NumberOfDaysPriorToEventSendEmail
		{	
			get {return _numberOfDaysPriorToEventSendEmail;}
			set {this._numberOfDaysPriorToEventSendEmail = value;}
		}	//end of property NumberOfDaysPriorToEventSendEmail
		/// <summary>
		/// property for holding EmailOverrideSetting for an instance of a class
		/// </summary>
		public bool EmailOverrideSetting
		{	
			get {return _emailOverrideSetting;}
			set {this._emailOverrideSetting = value;}
		}	//end of property EmailOverrideSetting
		/// <summary>
		/// property for holding RemindResponsibleStaff for an instance of a class
		/// </summary>
		public bool RemindResponsibleStaff
		{	
			get {return _remindResponsibleStaff;}
			set {this._remindResponsibleStaff = value;}
		}	//end of property RemindResponsibleStaff
		/// <summary>
		/// property for holding CommentText for an instance of a class
		/// </summary>
		public string CommentText
		{	
			get {return _commentText;}
			set {this._commentText = value;}
		}	//end of property CommentText
		/// <summary>
		/// property for holding CommentOverrideSetting for an instance of a class
		/// </summary>
		public bool CommentOverrideSetting
		{	
			get {return _commentOverrideSetting;}
			set {this._commentOverrideSetting = value;}
		}	//end of property CommentOverrideSetting
		/// <summary>
		/// managed property
		/// </summary>
		public string ReminderTypesList
		{
			get { return _reminder_types_list; }
			set { _reminder_types_list = value; }
		}

        #endregion
    }
}
