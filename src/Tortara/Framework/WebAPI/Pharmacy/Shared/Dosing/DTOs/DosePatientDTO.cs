/*
 * Gathers what a dose request for one patient needs in one settable object. It holds patient and
 * drug ids, dose and takeout info strings, returns, the user and workstation, charges and payment,
 * a signature, and the identity of whoever collected the dose.
 */
using System;
using Tortara.Framework.WebAPI.Accounting.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.DTOs
{
    public class DosePatientDTO
    {
        public Int32 patientID { get; set; }
        public Int32 drugTypeID { get; set; }
        public Int32 primary_dose_type_id { get; set; }
        public String dose_day_window_info { get; set; }
        public String dose_day_takeout_info { get; set; }
        public String takeout_dose_info { get; set; }
        public String current_phase { get; set; }
        /// <summary>
        /// Counts of returned doses and empties. As Int32 values they read 0 when never set, the
        /// same as a real zero.
        /// </summary>
        public Int32 doses_returned { get; set; }
        public Int32 empties_returned { get; set; }
        public Int32 user_id { get; set; }
        public String workstation_id { get; set; }
        public String dteReturnDate { get; set; }
        public string comment_text { get; set; }
        public Boolean charged_for_dose { get; set; }
        public Int32 exception_type_id { get; set; }
        public Int32 site_id { get; set; }
        public DoseInfo doseInfo { get; set; }
        /// <summary>
        /// bAcceptPayments, bApplyCharges and bUseChargeMode are separate flags. The payment
        /// amount, balances and discount beside them are doubles, so cent values are subject to
        /// binary rounding.
        /// </summary>
        public Boolean bAcceptPayments { get; set; }
        public Double paymentAmount { get; set; }
        public Double current_balance { get; set; }
        public Double current_ins_balance { get; set; }
        public Double discount { get; set; }
        public Boolean bApplyCharges { get; set; }
        public Int32 paymentMethod { get; set; }
        public String PatientChargeAmounts { get; set; }
        public String InsuranceChargeAmounts { get; set; }
        public String sOtherMedsDoseInfo { get; set; }
        public DateTime SystemDate { get; set; }
        public String sSignature { get; set; }
        public Int32 collectedBy { get; set; }
        public Boolean collectedByIDRequested { get; set; }
        public Boolean collectedByIDSeen { get; set; }
        public int collectedByIDType { get; set; }
        public string collectedByIDNumber { get; set; }
        public bool bUseChargeMode { get; set; }
        /// <summary>
        /// The constructor sets nothing, so doseInfo and every string start as null until assigned.
        /// </summary>
        public DosePatientDTO() { }

    }
}
