using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.Integration.LegacyService
{
    /// <summary>
    /// Represents carrier information as it pertains to a patient's 
    /// relationship with a carrier.
    /// </summary>
    public class InsuranceCompanyDTO
    {

        /// <summary>
        /// Primary Key of record representing carrier.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Name of carrier.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Number associated with patient's relationship with the 
        /// <see cref="Name"/>.
        /// </summary>
        public string PlanNumber { get; set; }
    }

    /// <summary>
    /// Represents clinical encounter detail as persisted in legacy 
    /// servicing classes.
    /// </summary>
    public class LegacyEncounterDTO
    {
        /// <summary>
        /// Primary Key of encounter record.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// CareProvider ID of encounter record.
        /// </summary>
        public string CareProviderId { get; set; }

        /// <summary>
        /// Patient ID of encounter record.
        /// </summary>
        public string PatientId { get; set; }

        /// <summary>
        /// Date of encounter.
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Note recorded in clinical note for this encounter.
        /// </summary>
        public string Note { get; set; }
    }

    /// <summary>
    /// Represents predefined values for a drop down list. Typically drop 
    /// down list options persisted as lookup data (OK)
    /// </summary>
    /// <remarks>
    /// "OptionSet" is a link to the use by EDMX files -- particularly the 
    /// CodeGen and T4 options
    /// </remarks>
    public class OptionSet : Dictionary<string, List<OptionDTO>>
    {

    }
    #region OptionDTO
    /// <summary>
    /// Represents an option that can be selected from a tightly 
    /// bound collection of <see cref="OptionDTO"/> items.
    /// </summary>
    public class OptionDTO
    {
        /// <summary>
        /// The primary key that should be used as the ID value of 
        /// an HTML option node.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The text or displayable content that should be the inner 
        /// HTML of an HTML option node.
        /// </summary>
        public string Text { get; set; }
    }
    #endregion

    #region PatientCardDTO
    /// <summary>
    /// Represents summary patient detail particular to a UI column
    /// or "card" representation.
    /// </summary>
    public class PatientCardDTO
    {
        /// <summary>
        /// Primary Key of patient record.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Type denoting member of one category of similarly enumerated 
        /// patient statuses. These include:
        /// 
        /// * "Clinic"
        /// * "Prescreened"
        /// * "Waiting Room"
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Patient first name
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Patient last name
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Primary byte data representation of patient image
        /// </summary>
        public byte[] ImageData { get; set; }

        /// <summary>
        /// Date patient's previous appointment occurred.
        /// </summary>
        public DateTime LastAppt { get; set; }

        /// <summary>
        /// Date patient's next appointment will occur.
        /// </summary>
        public DateTime NextAppt { get; set; }
    }

    #endregion

    #region PatientDTO
    /// <summary>
    /// Represents patient inforamtion as persisted in legacy servicing classes.
    /// </summary>
    public class PatientDTO
    {
        #region Misc
        /// <summary>
        /// The Primary Key ID of the record representing this patient.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The patient's first name.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// The patient's last name.
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// A representation of a varbinary column in SQL Server holding a 
        /// picture of the patient. End users can update the value of this 
        /// property by adjusting referential image files. "Image" is a basic 
        /// term used in the domain language and data model of our application. 
        /// The method by which the backing column in Primary Data is updated is 
        /// inconsequential.
        /// </summary>
        public byte[] ImageData { get; set; }

        /// <summary>
        /// Representation of a patient's carrier, if any, for a primary and 
        /// potentially secondary coverage.
        /// </summary>
        public PatientInsuranceDTO Insurance { get; set; }

        /// <summary>
        /// Denotes patient's status in the context of a treatment facility.
        /// </summary>
        public OptionDTO PatientStatus { get; set; }

        /// <summary>
        /// Denotes whether patient is a new and complete to the facility, 
        /// and will not have sufficient medical history. In such cases, 
        /// patients nurses may administer rule-by-day doses.
        /// </summary>
        public bool IsGuestDoser { get; set; }
        #endregion Misc

        #region Personal Info
        /// <summary>
        /// Date of patient's birthmonth, day, and year
        /// </summary>
        public string Birthdate { get; set; }

        /// <summary>
        /// Predefined option for patient's eye color.
        /// </summary>
        public OptionDTO EyeColor { get; set; }

        /// <summary>
        /// User-defined middle initial of patient.
        /// </summary>
        public string MiddleInitial { get; set; }

        /// <summary>
        /// Predefined option for patient's race.
        /// </summary>
        public OptionDTO Race { get; set; }

        /// <summary>
        /// Predefined option for patient's gender.
        /// </summary>
        public OptionDTO Gender { get; set; }

        /// <summary>
        /// Flag to denote whether patient is or is not pregnant.
        /// </summary>
        public bool Pregnant { get; set; }

        /// <summary>
        /// Predefined option for patient's marital status.
        /// </summary>
        public OptionDTO MaritalStatus { get; set; }

        /// <summary>
        /// Patient's height.
        /// </summary>
        public string Height { get; set; }

        /// <summary>
        /// Patient's weight.
        /// </summary>
        public string Weight { get; set; }

        /// <summary>
        /// Predefined option for patient's hair color.
        /// </summary>
        public OptionDTO HairColor { get; set; }
        #endregion Personal Info

        #region Address
        /// <summary>
        /// First line of patient's street address.
        /// </summary>
        public string StreetAddress1 { get; set; }

        /// <summary>
        /// Second line of patient's street address. 
        /// Potentially used for apartment number, for example.
        /// </summary>
        public string StreetAddress2 { get; set; }

        /// <summary>
        /// Patient's home city.
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Patient's home state.
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// Patient's home zip code.
        /// </summary>
        public string Zip { get; set; }
        #endregion Address

        #region Treatment Program Options
        /// <summary>
        /// Predetermined option for 
        /// </summary>
        public OptionDTO Modality { get; set; }

        /// <summary>
        /// Minimum counts per month; 0 is the default when unset.
        /// </summary>
        public int MinMonthlyDrugScreens { get; set; }

        public int MinMonthlyCounseling { get; set; }

        public string EpisodeNumber { get; set; }

        public OptionDTO EmploymentStatus { get; set; }

        public bool DrFirstPatient { get; set; }
        #endregion Treatment Program Options

        #region Contact
        public string Phone { get; set; }

        public string Email { get; set; }
        #endregion Contact
    }


    /// <summary>
    /// Represents a patients insurance status, especially highlighting the differences 
    /// between primary and secondary.
    /// </summary>
    public class PatientInsuranceDTO
    {
        /// <summary>
        /// Representation of patient's primary insurance carrier.
        /// </summary>
        public InsuranceCompanyDTO Primary { get; set; }

        /// <summary>
        /// Representation of patient's secondary insurance carrier.
        /// </summary>
        public InsuranceCompanyDTO Secondary { get; set; }
    }
    #endregion
}
