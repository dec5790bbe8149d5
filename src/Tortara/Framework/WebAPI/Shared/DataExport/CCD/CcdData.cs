/*
 * Bundles the patient, OTP, dose-change, schedule-change, guest-dosing and history data for one
 * CCD export, and builds an XML string from three of those parts.
 */
using System.Collections.Generic;
using System.Net;

namespace Tortara.Framework.WebAPI.Shared.DataExport.CCD
{
        public class CcdData
        {
            public PatientData PatientData { get; set; }
            public OtpData OTPData { get; set; }
            public DosingData DoseChangeData { get; set; }
            public DosingData ScheduleChangeData { get; set; }
            public GuestDosingData GuestDosingData { get; set; }
            public List<DosingHistory> DosingHistory { get; set; }

            /// <summary>
            /// Joins the three parts' QueryXml inside a root element, always in this order.
            /// DoseChangeData, ScheduleChangeData and GuestDosingData must all be set, or the
            /// getter throws.
            /// </summary>
            public string QueryXml
            {
                get
                {
                    return "<root>" + DoseChangeData.QueryXml + ScheduleChangeData.QueryXml + GuestDosingData.QueryXml + "</root>";
                }
            }
            /// <summary>
            /// HTML-encodes QueryXml so that markup characters become entities, for example
            /// '&lt;root&gt;' becomes '&amp;lt;root&amp;gt;'.
            /// </summary>
            public string EncodedXml
            {
                get
                {
                    return WebUtility.HtmlEncode(QueryXml);
                }
            }
        }
   
}
