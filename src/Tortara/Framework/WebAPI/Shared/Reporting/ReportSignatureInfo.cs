/*
 * Holds one report signature setting and builds it from a DataRow. FromDataRow needs all four
 * columns, and a missing one throws ArgumentException. A DBNull in signature_type_id, active or
 * display_sequence makes Convert throw InvalidCastException, while a DBNull value_member becomes
 * an empty string through DBNull.ToString.
 */
using System;
using System.Data;

namespace Tortara.Framework.WebAPI.Shared.Reporting
{
    public class ReportSignatureInfo
    {
        public int SignatureTypeID { get; set; }
        public bool Active { get; set; }
        public int DisplaySequence { get; set; }
        public string ValueMember { get; set; }

        public ReportSignatureInfo()
        { }

        public static ReportSignatureInfo FromDataRow(DataRow dr)
        {
            try
            {
                return new ReportSignatureInfo()
                {
                    SignatureTypeID = Convert.ToInt32(dr["signature_type_id"]),
                    Active = Convert.ToBoolean(dr["active"]),
                    DisplaySequence = Convert.ToInt32(dr["display_sequence"]),
                    ValueMember = dr["value_member"].ToString()
                };
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
