/*
 * Plain data holders for clinical document export: dosing order and history records, guest dosing
 * details, arguments for building an observation component, and an exception for absent data. Most
 * string properties start as empty strings, and DateTime properties start at DateTime.MinValue, so
 * an unset value reads as empty or MinValue rather than null.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared.DataExport.CCD
{
    public class ClinicalDocument
    {
        public ClinicalDocument()
        {
        }
    }

    public class DosingData
    {
        public string QueryXml { get; set; } = string.Empty;         // XML to power query stored procedure
        public string OrderType { get; set; } = string.Empty;        // Inpatient, Outpatient, PRN, Transfer
        public string OrderInfo { get; set; } = string.Empty;        // Effective dates, Reason for PRN order, etc
        /// <summary>
        /// An unset date reads as DateTime.MinValue; compare with it to tell whether a value was
        /// supplied.
        /// </summary>
        public DateTime LastDosedDate { get; set; } = DateTime.MinValue;
        public DateTime LastTakeOnDate { get; set; } = DateTime.MinValue;
        /// <summary>
        /// Unlike the other strings here, DoseAmountString has no initializer and starts null,
        /// while DoseAmount starts empty though typed nullable; in DosingHistory both start empty.
        /// </summary>
        public string? DoseAmountString { get; set; }
        public string? DoseAmount { get; set; } = string.Empty;
        public string DrugDescription { get; set; } = string.Empty;  // With Strength.
        public string DoseDescription { get; set; } = string.Empty;
        public string DosedByFirstName { get; set; } = string.Empty;
        public string DosedByLastName { get; set; } = string.Empty;
        public DateTime EffectiveDate { get; set; } = DateTime.MinValue;
        public string DoctorName { get; set; } = string.Empty;
        public string Reason { get; set; } = string.Empty;
        public string Schedule { get; set; } = string.Empty;
        public bool IsTakeout { get; set; } = false;
    }

    public class DosingHistory
    {
        /// <summary>
        /// DrugFrequency and IsTakeout have no initializer and start at 0 and false.
        /// </summary>
        public int DrugFrequency { get; set; }
        public bool IsTakeout { get; set; }
        public DateTime TakeOnDate { get; set; } = DateTime.MinValue;
        public DateTime DosedDate { get; set; } = DateTime.MinValue;
        public string DosedByFirstName { get; set; } = string.Empty;
        public string DosedByLastName { get; set; } = string.Empty;

        /// <summary>
        /// Temporarily used to pass the raw dose amount before publishing.
        /// </summary>
        public string DoseAmount { get; set; } = string.Empty;
        public string DoseAmountString { get; set; } = string.Empty;
        public string DrugDescription { get; set; } = string.Empty;
        public string DoseType { get; set; } = string.Empty;
        public string DosedById { get; set; } = string.Empty;
        public string DoseId { get; set; } = string.Empty;
    }

    public class GuestDosingData
    {
        public Boolean Verified { get; set; }
        public string ClinicName { get; set; } = string.Empty;
        public DateTime DosingStart { get; set; } = DateTime.MinValue;
        public DateTime DosingEnd { get; set; } = DateTime.MinValue;
        public string ClinicAdditionalInfo { get; set; } = string.Empty;
        public string ClinicContact { get; set; } = string.Empty;
        public string QueryXml { get; set; } = string.Empty;
    }

    /// <summary>
    /// Passes the message straight to Exception; a null message makes Message return the default
    /// Exception text.
    /// </summary>
    public class MissingDataException : Exception
    {
        public MissingDataException(string? message) : base(message)
        {
        }
    }

    /// <summary>
    /// Every member is nullable with no initializer, so each value starts null until the caller
    /// sets it.
    /// </summary>
    public class ObservationComponentHelperArgs
    {
        public string? templateIdRoot { get; set; }
        public string? observationCodeCode { get; set; }
        public string? ceCode { get; set; }
        public string? ceDisplayName { get; set; }
        public string? ceOriginalText { get; set; }
    }
}
