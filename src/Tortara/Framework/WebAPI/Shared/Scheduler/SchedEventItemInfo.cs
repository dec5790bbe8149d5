using System;

namespace Tortara.Framework.WebAPI.Shared.Scheduler
{
	/// <summary>
	/// Summary description for SchedEventItemInfo.
	/// </summary>
	 
	[Serializable]
	public class SchedEventItemInfo : ICloneable
	{		
		/// <summary>
		/// The kind of scheduled item GetFlags returns (its FlagType argument). The daily pour screen
		/// asks for formulary alerts; the code does not give the value.
		/// </summary>
		public enum ReturnType
		{
			FORMULARY_ALERT = 9
		}
		#region Data - Member Variables
		/// <summary>
		/// The class name is kept as a string field; nothing in this class reads it.
		/// </summary>
		private string CLASS_NAME = "SchedEventItemInfo";	
		//EventItem
		private bool _overdue;
		/// <summary>
		/// Each DateTime default is taken from the local clock when the object is built, so a new
		/// instance holds its creation time rather than DateTime.MinValue until a caller sets the
		/// value.
		/// </summary>
		private DateTime _startDueDateTime = DateTime.Now;
		private DateTime _endDueDateTime = DateTime.Now;
		private int _statusId = 0;
		/// <summary>
		/// Unlike most string fields here, this stays null until set.
		/// </summary>
		private string _statusDescription;
		private int _eventInstanceId = 0;
		private DateTime _firstEventItemStartDueDate = DateTime.Now;
		private DateTime _firstEventItemEndDueDate = DateTime.Now;
		private int _scheduledEventObjectId = 0;
		private string _scheduledEventObjectDescription = "";
		private Int16 _eventCategoryId = 0;
		private string _eventCategoryDescription = "";
		private Int16 _eventScopeId = 0;
		private string _eventScopeDescription = "";
		private int _recurrenceId = 0;
		private Int16 _recurrenceTypeId = 0;
		private int _recurrenceCategoryId = 0;
		private DateTime _endOfRecurrence = DateTime.Now;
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
		private short _reminderSeverityId = 0;
		private short _reminderTypeId = 0;
		private Int16 _numberOfDaysForReminderExpiry = 0;
		private Int16 _numberOfDaysPriorToEventDisplayReminder = 0;
		private Int16 _popupTime = 0;
		private bool _reminderOverrideSetting = false;
		private bool _sendEmail = false;
		private Int16 _numberOfDaysPriorToEventSendEmail = 0;
		private bool _emailOverrideSetting = false;
		private bool _remindResponsibleStaff = false;
		private string _commentText = "";
        private string _substitutedCommentText = "";
		private bool _commentOverrideSetting = false;
		private int _assignedById = 0;
		/// <summary>
		/// This stays null until set, while ResponsibleStaffName starts as an empty string.
		/// </summary>
		private string _assignedByName;
		private int _responsibleUserId = 0;
		private string _responsibleStaffName = "";
		private int _eventItemQueueId = 0;
		private bool _addPermission = false;
		private bool _editPermission = false;
		private bool _deletePermission = false;
		private string _displayAttendeeList = "";
		/// <summary>
		/// The constructor always fills this, but the setter accepts null, so readers cannot assume
		/// a non-null collection.
		/// </summary>
		private Attendees _attendeeCollection;
		private bool _acknowledge = false;
		private bool _has_multiple_attendees = false;
		private bool _notified;

        //
        //  SAAS
        public Guid? SaasGuid { get; set; }
        /// <summary>
		/// public property, holds display sequence for rendering flag
		/// </summary>
		public Int32 FlagDisplaySequence  { get; set; }
        /// <summary>
        /// Clone does not copy this, nor SaasGuid, FlagDisplaySequence or
        /// FlagMessageDisplaySequence, so a clone holds their default values.
        /// </summary>
        public int ModifiedBy { get; set; }
        public int AttendeeListId { get; set; }

        #endregion


		#region Constructors
		/// <summary>
		/// The attendee list is created here so a fresh item can take attendees without a null
		/// check.
		/// </summary>
		public SchedEventItemInfo()
		{
			_attendeeCollection = new Attendees();
		}
		#endregion


        #region Object - Member Variables - Property Set/Get
        /// <summary>
        /// property for holding Overdue for an instance of a class
        /// </summary>
        public bool Overdue
		{	
			get {return _overdue;}
			set {this._overdue = value;}
		}	//end of property Overdue
		/// <summary>
		/// property for holding StartDueDateTime for an instance of a class
		/// </summary>
		public DateTime StartDueDateTime
		{	
			get {return _startDueDateTime;}
			set {this._startDueDateTime = value;}
		}	//end of property StartDueDateTime
		/// <summary>
		/// property for holding EndDueDateTime for an instance of a class
		/// </summary>
		public DateTime EndDueDateTime
		{	
			get {return _endDueDateTime;}
			set {this._endDueDateTime = value;}
		}	//end of property EndDueDateTime
		/// <summary>
		/// property for holding StatusId for an instance of a class
		/// </summary>
		public int StatusId
		{	
			get {return _statusId;}
			set {this._statusId = value;}
		}	//end of property StatusId
		/// <summary>
		/// property for holding StatusDescription for an instance of a class
		/// </summary>
		public string StatusDescription
		{	
			get {return _statusDescription;}
			set {this._statusDescription = value;}
		}	//end of property StatusDescription
		/// <summary>
		/// property for holding EventInstanceId for an instance of a class
		/// </summary>
		public int EventInstanceId
		{	
			get {return _eventInstanceId;}
			set {this._eventInstanceId = value;}
		}	//end of property EventInstanceId
		/// <summary>
		/// property for holding FirstEventItemStartDueDate for an instance of a class
		/// </summary>
		public DateTime FirstEventItemStartDueDate
		{	
			get {return _firstEventItemStartDueDate;}
			set {this._firstEventItemStartDueDate = value;}
		}	//end of property FirstEventItemStartDueDate
		/// <summary>
		/// property for holding FirstEventItemEndDueDate for an instance of a class
		/// </summary>
		public DateTime FirstEventItemEndDueDate
		{	
			get {return _firstEventItemEndDueDate;}
			set {this._firstEventItemEndDueDate = value;}
		}	//end of property FirstEventItemEndDueDate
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
		public DateTime EndOfRecurrence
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
        /// Holds the comment text with substitutions applied and is stored apart from CommentText;
        /// neither property updates the other.
        /// </summary>
        public string SubstitutedCommentText
        {
            get { return _substitutedCommentText; }
            set { this._substitutedCommentText = value; }
        }	//end of property SubstitutedCommentText

        /// <summary>
        /// property for holding CommentOverrideSetting for an instance of a class
        /// </summary>
        public bool CommentOverrideSetting
		{	
			get {return _commentOverrideSetting;}
			set {this._commentOverrideSetting = value;}
		}	//end of property CommentOverrideSetting
		/// <summary>
		/// property for holding AssignedById for an instance of a class
		/// </summary>
		public int AssignedById
		{	
			get {return _assignedById;}
			set {this._assignedById = value;}
		}	//end of property AssignedById
		/// <summary>
		/// property for holding AssignedByName for an instance of a class
		/// </summary>
		public string AssignedByName
		{	
			get {return _assignedByName;}
			set {this._assignedByName = value;}
		}	//end of property AssignedByName
		/// <summary>
		/// property for holding ResponsibleUserId for an instance of a class
		/// </summary>
		public int ResponsibleUserId
		{	
			get {return _responsibleUserId;}
			set {this._responsibleUserId = value;}
		}	//end of property ResponsibleUserId
		/// <summary>
		/// property for holding ResponsibleStaffName for an instance of a class
		/// </summary>
		public string ResponsibleStaffName
		{	
			get {return _responsibleStaffName;}
			set {this._responsibleStaffName = value;}
		}	//end of property ResponsibleStaffName
		/// <summary>
		/// property for holding EventItemQueueId for an instance of a class
		/// </summary>
		public int EventItemQueueId
		{	
			get {return _eventItemQueueId;}
			set {this._eventItemQueueId = value;}
		}	//end of property EventItemQueueId
		/// <summary>
		/// property for holding AddPermission for an instance of a class
		/// </summary>
		public bool AddPermission
		{	
			get {return _addPermission;}
			set {this._addPermission = value;}
		}	//end of property AddPermission
		/// <summary>
		/// property for holding EditPermission for an instance of a class
		/// </summary>
		public bool EditPermission
		{	
			get {return _editPermission;}
			set {this._editPermission = value;}
		}	//end of property EditPermission
		/// <summary>
		/// property for holding DeletePermission for an instance of a class
		/// </summary>
		public bool DeletePermission
		{	
			get {return _deletePermission;}
			set {this._deletePermission = value;}
		}	//end of property DeletePermission
		/// <summary>
		/// property for holding DisplayAttendeeList for an instance of a class
		/// </summary>
		public string DisplayAttendeeList
		{	
			get {return _displayAttendeeList;}
			set {this._displayAttendeeList = value;}
		}			
		/// <summary>
		/// property for holding AttendeeCollection for an instance of a class
		/// </summary>
		public Attendees AttendeeCollection
		{	
			get {return _attendeeCollection;}
			set {this._attendeeCollection = value;}
		}	//end of property AttendeeCollection
		/// <summary>
		/// public propery for holding status of attendee have seen the message
		/// </summary>
		public bool Acknowledge
		{	
			// Holds whether the attendee has seen the message.
			get {return _acknowledge;}
			set { _acknowledge = value;}
		}
		/// <summary>
		/// public property replaces ReminderSeverityId
		/// </summary>
		public Int16 DisplaySequence
		{	
			// DisplaySequence has no field of its own and reads and writes ReminderSeverityId, so
			// setting either one changes both.
			get {return ReminderSeverityId;}
			set { ReminderSeverityId = value;}
		}
		/// <summary>
		/// public property, holds display sequence for rendering flag message
		/// </summary>
		public Int32 FlagMessageDisplaySequence  { get; set; }
		/// <summary>
		/// public property indicates if an event has multiple attendees loaded or if they still need to be loaded from the attendees table
		/// </summary>
		public bool HasMultipleAttendees
		{
			// False means the attendees may still need loading from the attendees table, so an
			// empty AttendeeCollection does not prove the event has none.
			get { return _has_multiple_attendees; }
			set { _has_multiple_attendees = value; }
		}
        private string _reminder_types_list = "";
        public string ReminderTypesList
        {
            get { return _reminder_types_list; }
            set { _reminder_types_list = value; }
        }
		#endregion


		#region Methods
		/// <summary>
		/// public clone method for object for complex object that does not need deserialization
		/// </summary>
		/// <returns>SchedEventItemInfo</returns>
		public object  Clone()
		{
			try
			{
				// This is a member-by-member copy. AttendeeCollection is assigned by reference, so
				// the clone and the source share one Attendees instance, and changes through
				// either show in both. DisplaySequence is assigned after ReminderSeverityId and
				// writes the same field with the same value.
				return new SchedEventItemInfo
					{
						Overdue										= Overdue,
						StartDueDateTime							= StartDueDateTime,
						EndDueDateTime								=EndDueDateTime,
						StatusId	= StatusId,				
						StatusDescription							=StatusDescription,
						EventInstanceId												=EventInstanceId,
						FirstEventItemStartDueDate													=FirstEventItemStartDueDate,
						FirstEventItemEndDueDate									=FirstEventItemEndDueDate,
						ScheduledEventObjectId												=ScheduledEventObjectId,
						ScheduledEventObjectDescription										=ScheduledEventObjectDescription,
						EventCategoryId														=EventCategoryId,
						EventCategoryDescription											=EventCategoryDescription,
						EventScopeId														=EventScopeId,
						EventScopeDescription												=EventScopeDescription,
						RecurrenceId														=RecurrenceId,
						RecurrenceTypeId													=RecurrenceTypeId,
						RecurrenceCategoryId												=RecurrenceCategoryId,
						EndOfRecurrence														=EndOfRecurrence,
						RecursFor															=RecursFor,
						DailyDetailDay												=DailyDetailDay,
						Sunday												=Sunday,
						Monday												=Monday,
						Tuesday												=Tuesday,
						Wednesday												=Wednesday,
						Thursday												=Thursday,
						Friday												=Friday,
						Saturday															=Saturday,
						MonthlyDetailDay													=MonthlyDetailDay,
						MonthlyDetailSpecificDayOfTheWeek									=MonthlyDetailSpecificDayOfTheWeek,			
						MonthlyDetailDayOfTheWeek											=MonthlyDetailDayOfTheWeek,
						YearlyDetailDay														=YearlyDetailDay,
						YearlyDetailMonth													=YearlyDetailMonth,
						YearlyDetailSpecificDayOfTheWeek									=YearlyDetailSpecificDayOfTheWeek,			
						YearlyDetailDayOfTheWeek											=YearlyDetailDayOfTheWeek,
						RecurrenceOverrideSetting											=RecurrenceOverrideSetting,
						TimeSelectionOption													=TimeSelectionOption,
						MaxEventAllowed														=MaxEventAllowed,
                        HasFollowUp                                                         =HasFollowUp,                      
                        FollowupScheduleEventObjectId                                       =FollowupScheduleEventObjectId,
                        SendReminder														=SendReminder,
						ReminderSeverityId													=ReminderSeverityId,
						ReminderTypeId														=ReminderTypeId,
						NumberOfDaysForReminderExpiry										=NumberOfDaysForReminderExpiry,
						NumberOfDaysPriorToEventDisplayReminder								=NumberOfDaysPriorToEventDisplayReminder,
						PopupTime															=PopupTime,
						ReminderOverrideSetting												=ReminderOverrideSetting,
						SendEmail															=SendEmail,
						NumberOfDaysPriorToEventSendEmail									=NumberOfDaysPriorToEventSendEmail,
						EmailOverrideSetting												=EmailOverrideSetting,
						RemindResponsibleStaff												=RemindResponsibleStaff,
						CommentText															=CommentText,
                        SubstitutedCommentText                                              =SubstitutedCommentText,
                        CommentOverrideSetting												=CommentOverrideSetting,
						AssignedById														=AssignedById,
						AssignedByName														=AssignedByName,
						ResponsibleUserId													=ResponsibleUserId,
						ResponsibleStaffName												=ResponsibleStaffName,
						EventItemQueueId													=EventItemQueueId,
						AddPermission														=AddPermission,
						EditPermission														=EditPermission,
						DeletePermission													=DeletePermission,
						DisplayAttendeeList													=DisplayAttendeeList,
						AttendeeCollection													=AttendeeCollection,	
                        ReminderTypesList                                                   =ReminderTypesList,				
						Acknowledge															=Acknowledge,
						HasMultipleAttendees												=HasMultipleAttendees,
						DisplaySequence														=DisplaySequence,	
						AttendeeListId														=AttendeeListId	, 				
					};
			}
			catch(Exception)
			{
				// Rethrowing with a bare throw keeps the original stack trace.
				throw;
			}
		}
		#endregion
	}
}
