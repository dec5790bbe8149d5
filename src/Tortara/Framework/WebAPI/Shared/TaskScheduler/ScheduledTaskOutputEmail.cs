/*
 * Describes one email recipient of scheduled-task output: its id, type id, owner id, owner display
 * id and address. DisplayText joins the owner display id and the address for display. FromDataRow
 * builds an instance and maps DBNull columns to neutral defaults.
 */
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Extensions;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using System;
using System.Data;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Shared.TaskScheduler
{
    public class ScheduledTaskOutputEmail
    {
        public int ID { get; set; }

        public int EmailTypeID { get; set; }

        public int OwnerID { get; set; }

        public string OwnerDisplayID { get; set; }

        public string EmailAddress { get; set; }

        public string DisplayText
        {
            get
            {
                // Example: OwnerDisplayID "A12" and address E give "A12: E". If EmailAddress is
                // null, as on an instance made with the parameterless constructor and never set,
                // .ToString() throws NullReferenceException.
                return this.OwnerDisplayID + ": " + this.EmailAddress.ToString();
            }
        }

        public static ScheduledTaskOutputEmail FromDataRow(DataRow dr)
        {
            try
            {
                // Every column except id turns DBNull into "" or 0, so an instance built here has
                // a non-null EmailAddress. A DBNull or missing id still throws.
                var item = new ScheduledTaskOutputEmail()
                {
                    ID = Convert.ToInt32(dr["id"]),
                    EmailAddress = dr["email_address"] != DBNull.Value ? dr["email_address"].ToString() : "",
                    EmailTypeID = dr["email_type_id"] != DBNull.Value ? Convert.ToInt32(dr["email_type_id"]) : 0,
                    OwnerID = dr["owner_id"] != DBNull.Value ? Convert.ToInt32(dr["owner_id"]) : 0,
                    OwnerDisplayID = dr["owner_display_id"] != DBNull.Value ? dr["owner_display_id"].ToString() : ""
                };

                return item;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
