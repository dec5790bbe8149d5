/*
 * Holds one named parameter value of a cloud page, with its order among the page's parameters.
 */
using System;
using System.Data;

namespace Tortara.Framework.WebAPI.Shared.Classes.TortaraCloud
{
    public class CloudPageParameter 
    {
        public int CloudPageID { get; set; }
        public string ParameterName { get; set; }
        public string ParameterValue { get; set; }
        public int Order { get; set; }

        public CloudPageParameter() { }


        /// <summary>
        /// Every column must exist in the row. A DBNull in cloud_page_id or order makes
        /// Convert.ToInt32 throw InvalidCastException, while DBNull text columns become empty
        /// strings.
        /// </summary>
        public static CloudPageParameter FromDataRow(DataRow row) 
        {
            try
            {
                return new CloudPageParameter()
                {
                    CloudPageID = Convert.ToInt32(row["cloud_page_id"]),
                    ParameterName = row["parameter_name"].ToString(),
                    ParameterValue = row["parameter_value"].ToString(),
                    Order = Convert.ToInt32(row["order"])
                };
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
