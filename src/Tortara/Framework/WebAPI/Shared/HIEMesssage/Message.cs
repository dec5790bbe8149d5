/*
 * Holds one queued message record with its body, direction and processing state; only MessageId,
 * QueuedOn and RetryCount are non-nullable, so a fresh record sets those to zero or
 * DateTime.MinValue while every other ID, flag, timestamp and string starts null.
 */
namespace Tortara.Framework.WebAPI.Shared.HIEMesssage
{
    #region namespaces

    using System;
    #endregion

    public class Message
    {
        public int MessageId { get; set; }

        public Nullable<int> FormatTypeId { get; set; }

        public Nullable<int> ApplicationId { get; set; }

        public Nullable<int> MessageTypeId { get; set; }

        public string Direction { get; set; }

        public DateTime QueuedOn { get; set; }

        public Nullable<DateTime> DequeuedOn { get; set; }

        public Nullable<bool> IsValid { get; set; }

        public Nullable<DateTime> ValidatedOn { get; set; }

        public Nullable<bool> IsProcessed { get; set; }

        public Nullable<DateTime> SentOn { get; set; }

        public string ValidationError { get; set; }

        public Nullable<int> PublicationId { get; set; }

        public int RetryCount { get; set; }

        public Nullable<int> ObjectId { get; set; }

        public String MessageBody{ get; set;}

    }
}
