/*
 * Holds one client's row for ID administration: display id, name, SSN, birth date, gender, flags
 * and change counter. IsSelected is not read from the row and starts false.
 */
using System;
using System.Data;

namespace Tortara.Framework.WebAPI.Shared.PatientIDAdmin
{
    public class ClientIDAdminDTO
    {
        public bool IsSelected { get; set; }
        public string DisplayID { get; set; }
        public int PatientID { get; set; }
        public string PatientName { get; set; }
        public string SSN { get; set; }
        public DateTime BirthDate { get; set; }
        public string GenderDesc { get; set; }
        public bool Active { get; set; }
        public bool Deleted { get; set; }
        public int ChangeCtr { get; set; }
        public int ModifiedBy { get; set; }

        public ClientIDAdminDTO() { }

        /// <summary>
        /// Every column must exist and be non-null, because DBNull in a number or date column
        /// throws InvalidCastException.
        /// </summary>
        public static ClientIDAdminDTO FromDataRow(DataRow r)
        {
            try
            {
                return new ClientIDAdminDTO()
                {
                    DisplayID = r["display_id"].ToString(),
                    Active = Convert.ToBoolean(r["active"].ToString()),
                    BirthDate = Convert.ToDateTime(r["birthdate"]),
                    ChangeCtr  = Convert.ToInt32(r["change_counter"]),
                    Deleted = Convert.ToBoolean(r["deleted"]),
                    GenderDesc = r["gender_desc"].ToString(),
                    ModifiedBy = Convert.ToInt32(r["modified_by"]),
                    PatientID = Convert.ToInt32(r["id"]),
                    PatientName = r["full_name"].ToString(),
                    SSN = r["ssn"].ToString()
                };
            }
            catch (Exception)
            {
                throw;
            }

            
        }

    }
}
