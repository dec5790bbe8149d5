/*
 * Holds one client check-in notification request and builds it from a database row whose named
 * columns map onto its settable properties.
 */
using System;
using System.Data;

namespace Tortara.Framework.WebAPI.SignalR.Shared
{
    public class CheckInNotificationEntry
    {
        public int ID { get; set; }
        public int RequestingUserID { get; set; }
        public int ClientID { get; set; }
        public string ClientDisplayID { get; set; }
        public string ClientName { get; set; }
        public DateTime NotificationRequestDate { get; set; }

        /// <summary>
        /// Reads six columns by name. A missing column, or a null or unconvertible value in id,
        /// client_id, user_id or notification_request_date, makes the indexer or Convert throw, and
        /// the catch rethrows that exception unchanged with its stack trace intact.
        /// </summary>
        public static CheckInNotificationEntry FromDataRow(DataRow dr)
        {
            try
            {
                return new CheckInNotificationEntry()
                {
                    ID = Convert.ToInt32(dr["id"]),
                    ClientID = Convert.ToInt32(dr["client_id"]),
                    RequestingUserID = Convert.ToInt32(dr["user_id"]),
                    NotificationRequestDate = Convert.ToDateTime(dr["notification_request_date"]),
                    ClientDisplayID = dr["client_display_id"].ToString(),
                    ClientName = dr["client_name"].ToString()
                };
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
