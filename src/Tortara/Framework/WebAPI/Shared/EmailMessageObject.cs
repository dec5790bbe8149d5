/*
 * Carries email message data between database rows and callers: EmailMessageObject holds a full
 * message, EmailMessageObjectHeader holds the subset shown in a list, and PagedEmailMsgObjectDTO
 * pairs one page of headers with a total count. Both FromDataRow methods build a new object from
 * fixed column names in a DataRow, and Clone copies an existing message property by property.
 * EmailMessageObjectCollection is a List that adds lookup by message ID. The types share no state;
 * every object is an independent, mutable bag of properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Tortara.Framework.WebAPI.Shared
{
    /// <summary>
    /// Plain settable properties over private fields. No property validates or derives its value,
    /// so an object can hold any combination, including null strings and DateTime.MinValue for an
    /// unset date.
    /// </summary>
    public class EmailMessageObject
    {
        #region Constructor

        public EmailMessageObject()
        { }

        #endregion Constructor

        #region Stucture of member variables

        Int32 _messageID;
        Int32 _parentMessageID;
        Int32 _messageTypeID;
        Int32 _messageStatusID;
        Int32 _fromUserID;
        DateTime _messagedate;
        bool _systemMessage; 

        /// <summary>
        /// The ID and display-ID fields are single strings, and nothing in this class splits or
        /// parses them.
        /// </summary>
        string _allToUserIDs;
        string _toUserIDs;
        string _ccUserIDs;
        string _messageSubject;
        string _messageText;
        string _messageSimpleText;
        string _fromDisplayID;
        string _smtpEmailSentTo;
        string _allToDisplayIDs;

        public Int32 messageID
        {
            get { return _messageID; }
            set { _messageID = value; }
        }

        public Int32 parentMessageID
        {
            get { return _parentMessageID; }
            set { _parentMessageID = value; }
        }

        public Int32 messageTypeID
        {
            get { return _messageTypeID; }
            set { _messageTypeID = value; }
        }

        public Int32 messageStatusID
        {
            get { return _messageStatusID; }
            set { _messageStatusID = value; }
        }
        public Int32 fromUserID
        {
            get { return _fromUserID; }
            set { _fromUserID = value; }
        }
        public DateTime messagedate
        {
            get { return _messagedate; }
            set { _messagedate = value; }
        }
        public bool systemMessage
        {
            get { return _systemMessage; }
            set { _systemMessage = value; }
        }
        public string allToUserIDs
        {
            get { return _allToUserIDs; }
            set { _allToUserIDs = value; }
        }
        public string toUserIDs
        {
            get { return _toUserIDs; }
            set { _toUserIDs = value; }
        }
        public string ccUserIDs
        {
            get { return _ccUserIDs; }
            set { _ccUserIDs = value; }
        }
        public string messageSubject
        {
            get { return _messageSubject; }
            set { _messageSubject = value; }
        }
        public string messageText
        {
            get { return _messageText; }
            set { _messageText = value; }
        }
        public string messageSimpleText
        {
            get { return _messageSimpleText; }
            set { _messageSimpleText = value; }
        }
        public string fromDisplayID
        {
            get { return _fromDisplayID; }
            set { _fromDisplayID = value; }
        }
        public string smtpEmailSentTo
        {
            get { return _smtpEmailSentTo; }
            set { _smtpEmailSentTo = value; }
        }
        public string allToDisplayIDs
        {
            get { return _allToDisplayIDs; }
            set { _allToDisplayIDs = value; }
        }
        #endregion
        /// <summary>
        /// Builds a new object and assigns each of the sixteen properties from toClone, so later
        /// changes to the copy's properties leave the original alone. A null toClone throws
        /// NullReferenceException on the first property read. The catch block rethrows with a bare
        /// throw, which keeps the original stack trace.
        /// </summary>
        public static EmailMessageObject Clone(EmailMessageObject toClone)
        {
            try
            {
                return new EmailMessageObject()
                {
                    allToDisplayIDs = toClone.allToDisplayIDs,
                    allToUserIDs = toClone.allToUserIDs,
                    ccUserIDs = toClone.ccUserIDs,
                    fromDisplayID = toClone.fromDisplayID,
                    fromUserID = toClone.fromUserID,
                    messagedate = toClone.messagedate,
                    messageID = toClone.messageID,
                    messageSimpleText = toClone.messageSimpleText,
                    messageStatusID = toClone.messageStatusID,
                    messageSubject = toClone.messageSubject,
                    messageText = toClone.messageText,
                    messageTypeID = toClone.messageTypeID,
                    parentMessageID = toClone.parentMessageID,
                    smtpEmailSentTo = toClone.smtpEmailSentTo,
                    systemMessage = toClone.systemMessage,
                    toUserIDs = toClone.toUserIDs
                };
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Maps one row to a message by column name. String columns go through ToString, so a
        /// DBNull becomes an empty string. The Convert calls on the ID, date and boolean columns
        /// throw InvalidCastException on DBNull, and a missing column makes the DataRow indexer
        /// throw ArgumentException. allToDisplayIDs and smtpEmailSentTo are not read from the row
        /// and stay null. toUserIDs comes from the column named to_user_id.
        /// </summary>
        public static EmailMessageObject FromDataRow(DataRow dr)
        {
            try
            {
                return new EmailMessageObject()
                {
                    allToUserIDs = dr["all_to_user_ids"].ToString(),
                    fromDisplayID = dr["from_display_id"].ToString(),
                    fromUserID = Convert.ToInt32(dr["from_user_id"]),
                    messagedate = Convert.ToDateTime(dr["message_date"]),
                    messageID = Convert.ToInt32(dr["message_id"]),
                    messageSubject = dr["message_subject"].ToString(),
                    ccUserIDs = dr["cc_user_ids"].ToString(),
                    messageSimpleText = dr["message_simple_text"].ToString(),
                    messageStatusID = Convert.ToInt32(dr["message_status_id"]),
                    messageText = dr["message_text"].ToString(),
                    messageTypeID = Convert.ToInt32(dr["message_type_id"]),
                    parentMessageID = Convert.ToInt32(dr["parent_message_id"]),
                    systemMessage = Convert.ToBoolean(dr["system_message"]),
                    toUserIDs = dr["to_user_id"].ToString()   
                };
            }
            catch (Exception)
            {
                throw;
            }
        }
    }

    /// <summary>
    /// A List of messages with one helper that finds a message by its ID; ordering and duplicates
    /// are left to the caller.
    /// </summary>
    public class EmailMessageObjectCollection : List<EmailMessageObject>
    {
        #region Constructor

        public EmailMessageObjectCollection()
        { }
        private string CLASS_NAME = "EmailMessageObjectCollection";
 
        #endregion Constructor

        /// <summary>
        /// Returns an EmailMessageObject from a collection that matches a message ID. 
        /// NULL is returned if the email message cannot be found with that ID.
        /// </summary>
        public EmailMessageObject GetEmailObject(int EmailMessageID)
        {
            try
            {
                // Linear scan in list order. With duplicate IDs the first match wins, and an empty
                // list or no match falls through to return null.
                foreach (EmailMessageObject email in this)
                {
                    if (email.messageID == EmailMessageID)
                    {
                        return email;
                    }
                }

                return null;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }

    /// <summary>
    /// A lighter header record for message lists, carrying sender, date, subject, recipient IDs and
    /// a Selected flag but no body text.
    /// </summary>
    public class EmailMessageObjectHeader
    {
        public String FromDisplayID { get; set; }

        public int MessageID { get; set; }

        public DateTime MessageDate { get; set; }

        public int FromUserID { get; set; }

        public String MessageSubject { get; set; }

        public String AllToUserIDs { get; set; }

        public String ToAllDisplayIDs { get; set; }

        public bool Selected { get; set; }

        /// <summary>
        /// Same mapping rules as EmailMessageObject.FromDataRow: string columns turn DBNull into an
        /// empty string, and the ID, date and Selected columns throw on DBNull. The row must have a
        /// Selected column, and ToAllDisplayIDs comes from to_all_display_ids.
        /// </summary>
        public static EmailMessageObjectHeader FromDataRow(DataRow dr)
        {
            try
            {
                return new EmailMessageObjectHeader()
                {
                    ToAllDisplayIDs = dr["to_all_display_ids"].ToString(),
                    AllToUserIDs = dr["all_to_user_ids"].ToString(),
                    FromDisplayID = dr["from_display_id"].ToString(),
                    FromUserID = Convert.ToInt32(dr["from_user_id"]),
                    MessageDate = Convert.ToDateTime(dr["message_date"]),
                    MessageID = Convert.ToInt32(dr["message_id"]),
                    MessageSubject = dr["message_subject"].ToString(),
                    Selected = Convert.ToBoolean(dr["Selected"])
                };
            }
            catch (Exception)
            {
                throw;
            }
        }
    }

    /// <summary>
    /// One page of message headers. TotalMessageCount is set on its own, and nothing here ties it
    /// to the list's Count.
    /// </summary>
    public class PagedEmailMsgObjectDTO
    {

        public List<EmailMessageObjectHeader> MessageObjectInfoCollection { get; set; }

        public int TotalMessageCount { get; set; }
    }
}
