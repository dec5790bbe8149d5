/*
 * Builds a subscriber list entry from a database row, taking the ID from column 0 and the
 * description from column 1 and fixing the type ID at 1. Any failure reaches the caller as a
 * TortaraException tagged with this class and method.
 */
using System;
using System.Data;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;

namespace Solsalio.Client
{
    public class SubscriptionNotificationSubscriberListEntry
    {       
        private static string CLASS_NAME = "SubscriptionNotificationSubscriberListEntry";

        //PROPERTIES
        public int ID { get; set; }
        public int TypeID { get; set; }
        public string Description { get; set; }

        public SubscriptionNotificationSubscriberListEntry() { }

        /// <summary>
        /// Converts DataRow to SubscriptionNotificationSubscriberListEntry
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static SubscriptionNotificationSubscriberListEntry FromDataRow(DataRow row)
        {
            string METHOD_NAME = "FromDataRow";
            try
            {
                SubscriptionNotificationSubscriberListEntry objSubscriptionNotificationSubscriberListEntry = new SubscriptionNotificationSubscriberListEntry();

                // Columns are read by position, so the row needs at least two columns; a DBNull
                // description becomes an empty string.
                objSubscriptionNotificationSubscriberListEntry.Description = Convert.ToString(row[1]);
                objSubscriptionNotificationSubscriberListEntry.ID = Convert.ToInt32(row[0]);
                // Every entry built here gets type 1, whatever the row holds.
                objSubscriptionNotificationSubscriberListEntry.TypeID = 1;
              
                return objSubscriptionNotificationSubscriberListEntry;
            }
            catch (TortaraException ex)
            {
                // An exception that is already a TortaraException only gets this frame pushed onto
                // its call stack instead of being wrapped again.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                // Catches other failures, such as a DBNull or non-numeric ID in column 0, and
                // wraps them with an empty message.
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        } //end FromDataRow
    } // end class SubscriptionNotificationSubscriberListEntry
} 
