/*
 * Describes a cloud page and builds its full address from BaseURL and RelativePath; FromDataRow
 * fills the ID, patient flag, name, path and menu ID from a row, leaving BaseURL, the auth header
 * and the parameters unset.
 */
using Tortara.Framework.WebAPI.Shared.Classes.TortaraCloud;
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.TortaraCloud
{
    public class TortaraCloudPageInfo
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string RelativePath { get; set; }
        public bool IsPatientAware { get; set; }
        public string CloudPageAuthHeader { get; set; }
        public string BaseURL { get; set; }
        public int CommonMenuID { get; set; }
        public int MyProperty { get; set; }
        public List<CloudPageParameter> PageParameters { get; set; }

        public Uri CombinedURL
        {
            get
            {
                if (BaseURL == null) return null;
                // The two strings are joined as they are, with no separator added, and the Uri
                // constructor throws if the result is not a valid absolute URI.
                return new Uri(BaseURL + RelativePath);
            }
        }
        public static TortaraCloudPageInfo FromDataRow(System.Data.DataRow row)
        {
            try
            {
                // DBNull in the id, is_patient_aware or common_menu_id column makes its Convert
                // call throw, while text columns turn DBNull into empty strings.
                return new TortaraCloudPageInfo
                {
                    ID = Convert.ToInt32(row["id"]),
                    IsPatientAware = Convert.ToBoolean(row["is_patient_aware"]),
                    Name = row["page_name"].ToString(),
                    RelativePath = row["relative_path"].ToString(),
                    CommonMenuID = Convert.ToInt32(row["common_menu_id"])
                };
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
