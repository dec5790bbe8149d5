/*
 * Holds a user's account and contact data, such as ids, names, SSN, password, site, flags and
 * phone and email. FromDataRow fills it from one database row, turning null columns into defaults.
 */
using System;
using System.Data;

namespace Tortara.Framework.WebAPI.Shared.Classes.Users
{
    public class UserProfile
    {
        public int ID { get; set; }
        public string DisplayID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string SSN { get; set; }        
        public string AdditionalInfo { get; set; }
        public string Password { get; set; }
        public int DefaultSiteID { get; set; }        
        public bool SystemUserID { get; set; }        
        public bool ActiveUser { get; set; }
        public bool CorporateUser { get; set; }
        public int AddressID { get; set; }
        public int UserPinNumber { get; set; }
        public int RequirePasswordChange { get; set; }
        public string PhoneExtension { get; set; }
        public string ActiveDirectoryUserName { get; set; }
        public string EmailAddress { get; set; }
        public string CellPhone { get; set; }
        public string IdentityServiceID { get; set; }
        public string ProfileServiceID { get; set; }
        public int ModifiedBy {get;set;}

        public UserProfile() { }
        
        public static UserProfile FromDataRow(DataRow dr)
        {
            try
            {
                // AddressID, UserPinNumber, ProfileServiceID and ModifiedBy are not read here and
                // keep their defaults.
                var up = new UserProfile()
                {
                    ID = dr["id"] != DBNull.Value ? Convert.ToInt32(dr["id"]) : 0,
                    ActiveDirectoryUserName = dr["active_directory_user_name"] != DBNull.Value ? Convert.ToString(dr["active_directory_user_name"]) : null,
                    ActiveUser = dr["active_user"] != DBNull.Value ? Convert.ToBoolean(dr["active_user"]) : false,
                    AdditionalInfo = dr["additional_info"] != DBNull.Value ? Convert.ToString(dr["additional_info"]) : null,
                    CellPhone = dr["cell_phone"] != DBNull.Value ? Convert.ToString(dr["cell_phone"]) : null,
                    CorporateUser = dr["corporate_user"] != DBNull.Value ? Convert.ToBoolean(dr["corporate_user"]) : false,
                    DefaultSiteID = dr["default_site_id"] != DBNull.Value ? Convert.ToInt32(dr["default_site_id"]) : 0,
                    DisplayID = dr["display_id"] != DBNull.Value ? Convert.ToString(dr["display_id"]) : null,
                    EmailAddress = dr["email_address"] != DBNull.Value ? Convert.ToString(dr["email_address"]) : null,
                    FirstName = dr["first_name"] != DBNull.Value ? Convert.ToString(dr["first_name"]) : null,
                    LastName = dr["last_name"] != DBNull.Value ? Convert.ToString(dr["last_name"]) : null,                    
                    Password = dr["password"] != DBNull.Value ? Convert.ToString(dr["password"]) : null,                    
                    PhoneExtension = dr["phone_extension"] != DBNull.Value ? Convert.ToString(dr["phone_extension"]) : null,
                    SSN = dr["ssn"] != DBNull.Value ? Convert.ToString(dr["ssn"]) : null,
                    IdentityServiceID = dr["identity_server_id"] != DBNull.Value ? Convert.ToString(dr["identity_server_id"]) : null,
                    SystemUserID = dr["system_user_id"] != DBNull.Value ? Convert.ToBoolean(dr["system_user_id"]) : false,
                    RequirePasswordChange = dr["require_pw_change_at_next_login"] != DBNull.Value ? Convert.ToInt32(dr["require_pw_change_at_next_login"]) : 0
                };

                return up;
            }
            catch(Exception)
            {
                throw;
            }
        }

    }
}
