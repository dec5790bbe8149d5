/*
 * Defines PaymentInfo, which holds a patient's billing settings and balances as IPaymentInfo loads
 * and saves them, and SavePaymentInfoDTO, which bundles one PaymentInfo with a user ID. Each
 * PaymentInfo property only reads or writes its backing field, with no checks. Patient and
 * insurance settings come in parallel sets: charge option, per-day charge, monthly charge day and
 * charge-day ID. Balances are split into patient, insurance and deposit amounts.
 */
using System;
using System.Data;

namespace Tortara.Framework.WebAPI.Accounting.Shared
{
    /// <summary>
    /// Pairs the PaymentInfo to save with the user ID, matching the two arguments of
    /// IPaymentInfo.SavePaymentInfo.
    /// </summary>
    public class SavePaymentInfoDTO
    {
        public PaymentInfo paymentInfo { get; set; }
        public int UserID { get; set; }
    }

    /// <summary>
    /// This class holds information related to the payment information for a particular patient
    /// </summary>
    public class PaymentInfo
    {
        #region Declarations
        int _patient_id;
        int _payment_type_id;
        int _payment_option_id;
        /// <summary>
        /// A plain int with no range check, like every ID field here.
        /// </summary>
        int _charge_option_id;
        double _charge_per_day;
        int _monthly_charge_day;
        int _charge_day_id;
        /// <summary>
        /// Typed object, unlike the other IDs, so it can be null or any boxed value instead of
        /// defaulting to 0.
        /// </summary>
        object _insurance_company_id;
        int _insurance_charge_option_id;
        double _insurance_charge_per_day;
        int _insurance_monthly_charge_day;
        int _insurance_charge_day_id;
        /// <summary>
        /// The patient, insurance and deposit balances are kept apart; this class computes no total
        /// and keeps no relation between them.
        /// </summary>
        double _current_balance;
        double _current_ins_balance;
        double _current_deposit_balance;
        int _program_code_id;
        int _payer_id;
        int _dsm_diagnostic_code_id;
        /// <summary>
        /// Nothing in this class changes it; its value is whatever the caller sets.
        /// </summary>
        int _change_counter;
        string _picture_file_name;
        /// <summary>
        /// No schema is declared here; its tables and columns are whatever the code that fills it
        /// provides.
        /// </summary>
        DataSet _paymentData;
        int _modified_by;
        int _third_party_rendering_provider;
        string _third_party_rendering_provider_name;
        int _payment_status_type_id;
        string _eligibility_code;
        #endregion

        /// <summary>
        /// Leaves every field at its default: numbers 0, bools false, and strings,
        /// insurance_company_id and PaymentData null.
        /// </summary>
        public PaymentInfo()
        {

        }
        /// <summary>
        /// No code here ties these four properties to each other; for example, this class never
        /// compares a balance with MaxBalanceAllowed when LockBalancesOverMax is set.
        /// </summary>
        public bool OverrideBalanceLocking { get; set; }
        public double MaxBalanceAllowed { get; set; }
        public bool LockBalancesOverMax { get; set; }
        public double TodaysPayments { get; set; }

        #region Properties
        public int patient_id
        {
            get { return _patient_id; }
            set { _patient_id = value; }
        }

        public int payment_type_id
        {
            get { return _payment_type_id; }
            set { _payment_type_id = value; }
        }

        public int payment_option_id
        {
            get { return _payment_option_id; }
            set { _payment_option_id = value; }
        }

        public int charge_option_id
        {
            get { return _charge_option_id; }
            set { _charge_option_id = value; }
        }

        public int modified_by
        {
            get { return _modified_by; }
            set { _modified_by = value; }
        }

        public double charge_per_day
        {
            get { return _charge_per_day; }
            set { _charge_per_day = value; }
        }

        public int monthly_charge_day
        {
            get { return _monthly_charge_day; }
            set { _monthly_charge_day = value; }
        }

        public int charge_day_id
        {
            get { return _charge_day_id; }
            set { _charge_day_id = value; }
        }

        /// <summary>
        /// Returns object, so a caller must check for null and convert the value before treating it
        /// as a number.
        /// </summary>
        public object insurance_company_id
        {
            get { return _insurance_company_id; }
            set { _insurance_company_id = value; }
        }

        public int insurance_charge_option_id
        {
            get { return _insurance_charge_option_id; }
            set { _insurance_charge_option_id = value; }
        }

        public double insurance_charge_per_day
        {
            get { return _insurance_charge_per_day; }
            set { _insurance_charge_per_day = value; }
        }

        public int insurance_monthly_charge_day
        {
            get { return _insurance_monthly_charge_day; }
            set { _insurance_monthly_charge_day = value; }
        }

        public int insurance_charge_day_id
        {
            get { return _insurance_charge_day_id; }
            set { _insurance_charge_day_id = value; }
        }

        public double current_balance
        {
            get { return _current_balance; }
            set { _current_balance = value; }
        }

        public double current_ins_balance
        {
            get { return _current_ins_balance; }
            set { _current_ins_balance = value; }
        }

        public double current_deposit_balance
        {
            get { return _current_deposit_balance; }
            set { _current_deposit_balance = value; }
        }

        public int program_code_id
        {
            get { return _program_code_id; }
            set { _program_code_id = value; }
        }

        public int payer_id
        {
            get { return _payer_id; }
            set { _payer_id = value; }
        }

        public int dsm_diagnostic_code_id
        {
            get { return _dsm_diagnostic_code_id; }
            set { _dsm_diagnostic_code_id = value; }
        }

        public int change_counter
        {
            get { return _change_counter; }
            set { _change_counter = value; }
        }

        public string picture_file_name
        {
            get { return _picture_file_name; }
            set { _picture_file_name = value; }
        }

        /// <summary>
        /// The getter and setter pass the DataSet reference through, so changes made through the
        /// returned set are seen by every holder of it.
        /// </summary>
        public DataSet PaymentData
        {
            get
            {
                return _paymentData;
            }
            set
            {
                _paymentData = value;
            }
        }
        public int ThirdPartyRenderingProvider
        {
            get { return _third_party_rendering_provider; }
            set { _third_party_rendering_provider = value; }
        }
        /// <summary>
        /// Stored separately from ThirdPartyRenderingProvider; setting one does not update the
        /// other.
        /// </summary>
        public string ThirdPartyRenderingProviderName
        {
            get { return _third_party_rendering_provider_name; }
            set { _third_party_rendering_provider_name = value; }
        }
        public int PaymentStatusTypeID
        {
            get { return _payment_status_type_id; }
            set { _payment_status_type_id = value; }
        }
        public string EligibilityCode
        {
            get { return _eligibility_code; }
            set { _eligibility_code = value; }
        }
        #endregion

        #region Events
        /// <summary>
        /// The field: target puts NonSerialized on the event's delegate field, so serializers that
        /// honor that attribute do not write out the attached handlers.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler insurance_company_idChanged;

        [field: NonSerialized]
        public event EventHandler insurance_charge_option_idChanged;
        #endregion
    }
}
