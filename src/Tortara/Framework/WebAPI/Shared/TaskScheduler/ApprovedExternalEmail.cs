/*
 * Holds an id, owner name and email address, filled from a DataRow.
 */
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Extensions;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using System;
using System.Data;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Shared.TaskScheduler
{
    public class ApprovedExternalEmail
    {
        public int ID { get; set; }

        public string OwnerName { get; set; }

        public string EmailAddress { get; set; }

        public static ApprovedExternalEmail FromDataRow(DataRow dr)
        {
            try
            {
                // id must be present and convertible, otherwise Convert.ToInt32 throws. A DBNull
                // owner_name or email_address becomes "". A column missing from the row throws
                // ArgumentException. The catch rethrows the exception unchanged.
                var item = new ApprovedExternalEmail() {
                    ID = Convert.ToInt32(dr["id"]),
                    OwnerName = dr["owner_name"] != DBNull.Value ? dr["owner_name"].ToString() : "",
                    EmailAddress = dr["email_address"] != DBNull.Value ? dr["email_address"].ToString() : ""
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
