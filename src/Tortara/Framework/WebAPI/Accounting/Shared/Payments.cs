/*
 * Holds a patient's payment, charge and balance data as a plain property bag. Each property reads
 * and writes its own backing field with no validation, conversion or side effects, so nothing here
 * keeps an id in step with its display text or the balances with one another. Patient charge
 * settings and insurance charge settings sit in two parallel sets of fields. Anything not set
 * keeps its type default: 0 for numbers, false for flags and null for strings.
 */
namespace Tortara.Framework.WebAPI.Accounting.Shared
{
    /// <summary>
    /// Read model returned by IPayments.GetPayments and SavePayments. It pairs ids with display
    /// strings such as payment_type and charge_option.
    /// </summary>
    public class Payments
    {
        /// <summary>
        /// State of the payment information read: the active one is the patient's current balance
        /// (the id GetPayments reads it under).
        /// </summary>
        public enum PaymentState
        {
            /// <summary>
            /// The number equals BalanceTypes.enuPatient, so casting between the two enums keeps
            /// the value, and changing that member changes ACTIVE too.
            /// </summary>
            ACTIVE = BalanceTypes.enuPatient
        }

        /// <summary>
        /// Deductible balance, matching BalanceTypes.enuDeductible. Unlike the other balances it is
        /// an auto-property.
        /// </summary>
        public double current_deductible_balance { get; set; }
        private int _patient_id;
        /// <summary>
        /// _current_phase is free text with no matching id field in this class.
        /// </summary>
        private string _current_phase;
        /// <summary>
        /// Dates in this class (return_date, pay_date, CalculatedReturnDate) are strings that are
        /// never parsed or validated here.
        /// </summary>
        private string _return_date;
        /// <summary>
        /// Payment type is held twice, as text and as _payment_type_id, and each setter writes only
        /// its own field.
        /// </summary>
        private string _payment_type;
        private int _payment_type_id;
        /// <summary>
        /// _payment_option_id has no text counterpart here.
        /// </summary>
        private int _payment_option_id;
        private int _charge_option_id;
        private string _charge_option;
        /// <summary>
        /// A daily amount, a day of the month as an int and a day as text are stored independently,
        /// and none is derived from another.
        /// </summary>
        private double _charge_per_day;
        private int _monthly_charge_day;
        private string _charge_day;
        /// <summary>
        /// A plain int here, while PaymentInfo keeps the same id as object. Converting between the
        /// two needs a cast and a null check.
        /// </summary>
        private int _insurance_company_id;
        /// <summary>
        /// These are insurance-side copies of the charge settings above, with the same types and no
        /// checks between the two sets.
        /// </summary>
        private string _insurance_charge_option;
        private int _insurance_charge_option_id;
        private double _insurance_charge_per_day;
        private int _insurance_monthly_charge_day;
        private string _insurance_charge_day;
        /// <summary>
        /// There are three separate running balances: patient, insurance and deposit. Nothing here
        /// totals or compares them.
        /// </summary>
        private double _current_balance;
        private double _current_ins_balance;
        private double _current_deposit_balance;
        /// <summary>
        /// These ids are plain ints, so an unset id reads as 0 and cannot be told apart from a real
        /// 0.
        /// </summary>
        private int _program_code_id;
        private int _payer_id;
        /// <summary>
        /// This is the payer name beside _payer_id; setting one leaves the other as it was.
        /// </summary>
        private string _payer;
        private int _dsm_diagnostic_code_id;
        private int _change_counter;
        private double _amount;
        private string _pay_date;
        /// <summary>
        /// These flags and the absence count are stored exactly as given; this class derives none
        /// of them from dates.
        /// </summary>
        private bool _hasSpecialTOOrder;
        private bool _hasReturnedEarly;
        private int _consecutiveAbsentDays;
        /// <summary>
        /// The value is set from outside and is not computed from _return_date or
        /// _consecutiveAbsentDays.
        /// </summary>
        private string _calculatedReturnDate;
        /// <summary>
        /// Drug and dose types each pair an int id with a description string.
        /// </summary>
        private int _drug_type_id;
        private int _dose_type_id;
        private bool _hasPaymentInfo;
        private string _drug_type_desc;
        private string _dose_type_desc;
        private int _journal_id;

        /// <summary>
        /// This getter only returns the stored string; no date calculation happens here.
        /// </summary>
        public string CalculatedReturnDate
        {
            get { return _calculatedReturnDate; }
            set { _calculatedReturnDate = value; }
        }

        public int DrugTypeID
        {
            get { return _drug_type_id; }
            set { _drug_type_id = value; }
        }

        public int DoseTypeID
        {
            get { return _dose_type_id; }
            set { _dose_type_id = value; }
        }

        /// <summary>
        /// The description is not looked up from DrugTypeID; callers set both.
        /// </summary>
        public string DrugTypeDesc
        {
            get
            {
                return _drug_type_desc;
            }
            set
            {
                _drug_type_desc = value;
            }
        }
        public string DoseTypeDesc
        {
            get
            {
                return _dose_type_desc;
            }
            set
            {
                _dose_type_desc = value;
            }
        }
        /// <summary>
        /// It reads 0 until set, and the class does not check that it names an existing patient.
        /// </summary>
        public int patient_id
        {
            get { return _patient_id; }
            set { _patient_id = value; }
        }

        public string current_phase
        {
            get { return _current_phase; }
            set { _current_phase = value; }
        }

        /// <summary>
        /// The string is returned exactly as set, so any format, empty text or null passes through.
        /// </summary>
        public string return_date
        {
            get { return _return_date; }
            set { _return_date = value; }
        }

        public string payment_type
        {
            get { return _payment_type; }
            set { _payment_type = value; }
        }

        /// <summary>
        /// Setting payment_type_id leaves payment_type unchanged, so the two can disagree.
        /// </summary>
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

        /// <summary>
        /// Display text that goes with charge_option_id. Setting one does not update the other.
        /// </summary>
        public string charge_option
        {
            get { return _charge_option; }
            set { _charge_option = value; }
        }

        /// <summary>
        /// Daily rate. It is presumably read alongside charge_option_id, whose values are listed in
        /// ChargeOptions.
        /// </summary>
        public double charge_per_day
        {
            get { return _charge_per_day; }
            set { _charge_per_day = value; }
        }

        /// <summary>
        /// There is no range check, so a value outside 1 to 31, or 0 when unset, is kept as given.
        /// </summary>
        public int monthly_charge_day
        {
            get { return _monthly_charge_day; }
            set { _monthly_charge_day = value; }
        }

        public string charge_day
        {
            get { return _charge_day; }
            set { _charge_day = value; }
        }

        /// <summary>
        /// It reads 0 when no insurance company has been set.
        /// </summary>
        public int insurance_company_id
        {
            get { return _insurance_company_id; }
            set { _insurance_company_id = value; }
        }

        public string insurance_charge_option
        {
            get { return _insurance_charge_option; }
            set { _insurance_charge_option = value; }
        }

        /// <summary>
        /// Like the patient pair, the id and insurance_charge_option are set separately.
        /// </summary>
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

        public string insurance_charge_day
        {
            get { return _insurance_charge_day; }
            set { _insurance_charge_day = value; }
        }

        /// <summary>
        /// Balances are doubles, so sums of money amounts can carry binary rounding error.
        /// </summary>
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

        public string payer
        {
            get { return _payer; }
            set { _payer = value; }
        }

        public int dsm_diagnostic_code_id
        {
            get { return _dsm_diagnostic_code_id; }
            set { _dsm_diagnostic_code_id = value; }
        }

        /// <summary>
        /// The value is only stored and returned; nothing in this class increments it when other
        /// fields change.
        /// </summary>
        public int change_counter
        {
            get { return _change_counter; }
            set { _change_counter = value; }
        }

        /// <summary>
        /// Amount and pay_date describe a single payment. They are separate from the running
        /// balances above.
        /// </summary>
        public double amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        /// <summary>
        /// pay_date is text like the other dates, and the sign of amount is not checked.
        /// </summary>
        public string pay_date
        {
            get { return _pay_date; }
            set { _pay_date = value; }
        }

        /// <summary>
        /// These are plain flags with no logic tied to return_date or CalculatedReturnDate.
        /// </summary>
        public bool HasSpecialTOOrder
        {
            get
            {
                return _hasSpecialTOOrder;
            }
            set
            {
                _hasSpecialTOOrder = value;
            }
        }
        public bool HasReturnedEarly
        {
            get
            {
                return _hasReturnedEarly;
            }
            set
            {
                _hasReturnedEarly = value;
            }
        }
        /// <summary>
        /// False by default, so a Payments object built without payment info reads as having none.
        /// </summary>
        public bool HasPaymentInfo
        {
            // Nothing here sets this flag from the other fields, so filling in charges alone
            // leaves it false.
            get
            {
                return _hasPaymentInfo;
            }
            set
            {
                _hasPaymentInfo = value;
            }
        }
        /// <summary>
        /// Reads 0 unless set.
        /// </summary>
        public int ConsecutiveAbsentDays
        {
            get
            {
                return _consecutiveAbsentDays;
            }
            set
            {
                _consecutiveAbsentDays = value;
            }
        }
        /// <summary>
        /// It reads 0 until set; the class gives the value no other meaning.
        /// </summary>
        public int Journal_id
        {
            get { return _journal_id; }
            set { _journal_id = value; }
        }
    }
}
