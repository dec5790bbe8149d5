/*
 * Tracks one asynchronous notification job for a client and date range: who requested it, when it
 * was submitted and generated, where its output is, and its status, errors and type.
 */
using System;
namespace Tortara.Framework.WebAPI.Shared.Notifications.AsyncNotifications
{
    public class AsyncNotificationJob
    {
        public long AsyncNotificationJobID { set; get; }

        public int ClientID { set; get; }

        public DateTime JobItemBeginDate { set; get; }

        public DateTime JobItemEndDate { set; get; }

        public int RequestingUserID { set; get; }

        public DateTime SubmittedOn { set; get; }

        public DateTime GenerationStartedOn { set; get; }

        /// <summary>
        /// Only the finish time is nullable, so it can stay null while a job is unfinished; the
        /// other dates default to DateTime.MinValue when unset.
        /// </summary>
        public DateTime? GenerationFinishedOn { set; get; }

        public string Location { set; get; }

        public bool IsNotified { set; get; }

        public int JobStatusID { set; get; }

        public string JobErrorList { set; get; }

        public int JobTypeID { set; get; }

        public string JobDisplayDesc { set; get; }
    }
}
