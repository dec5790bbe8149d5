/*
 * Extends UserProfile with employment details such as education, hire and dismiss dates, pay rate
 * and job roles. FromDataRow first builds the base profile from the row, then copies it through
 * the copy constructor, then reads the extra columns from the same row.
 */
using System;
using System.Data;

namespace Tortara.Framework.WebAPI.Shared.Classes.Users
{
    public class SolsalioUserProfile : UserProfile
    {
        public int UserID { get; set; }
        public string Education { get; set; }
        public DateTime? HireDate { get; set; }
        public DateTime? DismissDate { get; set; }
        public double PayRate { get; set; }
        public int PrimaryJobRoleID { get; set; }
        public int SecondaryJobRoleID { get; set; }
        public string CredentialString { get; set; }
        public string FSCID { get; set; }

        public SolsalioUserProfile() : base() { }

        /// <summary>
        /// ProfileServiceID and ModifiedBy are not copied, so they stay null and 0.
        /// </summary>
        public SolsalioUserProfile(UserProfile userProfile)
        {
            this.ID = userProfile.ID;
            this.DisplayID = userProfile.DisplayID;
            this.FirstName = userProfile.FirstName;
            this.LastName = userProfile.LastName;
            this.SSN = userProfile.SSN;
            this.AdditionalInfo = userProfile.AdditionalInfo;
            this.Password = userProfile.Password;
            this.DefaultSiteID = userProfile.DefaultSiteID;
            this.SystemUserID = userProfile.SystemUserID;
            this.ActiveUser = userProfile.ActiveUser;
            this.CorporateUser = userProfile.CorporateUser;
            this.AddressID = userProfile.AddressID;
            this.UserPinNumber = userProfile.UserPinNumber;
            this.RequirePasswordChange = userProfile.RequirePasswordChange;
            this.PhoneExtension = userProfile.PhoneExtension;
            this.ActiveDirectoryUserName = userProfile.ActiveDirectoryUserName;
            this.EmailAddress = userProfile.EmailAddress;
            this.CellPhone = userProfile.CellPhone;
            this.IdentityServiceID = userProfile.IdentityServiceID;
        }

        public static SolsalioUserProfile FromDataRow(DataRow dr)
        {
            try
            {
                // UserID reads the same id column as the base ID. PrimaryJobRoleID,
                // SecondaryJobRoleID and CredentialString are not read and keep their defaults. A
                // DBNull column becomes 0, null or an empty date.
                var up = new SolsalioUserProfile(UserProfile.FromDataRow(dr))
                {
                    UserID = (dr["id"] != DBNull.Value ? Convert.ToInt32(dr["id"]) : 0),
                    Education = (dr["education"] != DBNull.Value ? Convert.ToString(dr["education"]) : null),
                    HireDate = (dr["hire_date"] != DBNull.Value ? Convert.ToDateTime(dr["hire_date"]) : new DateTime?()),
                    DismissDate = (dr["dismiss_date"] != DBNull.Value ? Convert.ToDateTime(dr["dismiss_date"]) : new DateTime?()),
                    PayRate = (dr["pay_rate"] != DBNull.Value ? Convert.ToDouble(dr["pay_rate"]) : 0),
                    FSCID = (dr["fsc_id"] != DBNull.Value ? Convert.ToString(dr["fsc_id"]) : null)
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
