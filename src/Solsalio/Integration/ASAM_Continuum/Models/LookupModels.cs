using System;

namespace Solsalio.Integration.ASAM_Continuum.Models
{
    /// <summary>
    /// The signed-in user as the assessment service knows him: the values ASAMHelper joins into
    /// the signed SSO parameter string. ApiKey only goes into the signature input.
    /// </summary>
    public class UserModel
    {
        public string EhrId { get; set; }
        public string OrganizationId { get; set; }
        public string UserId { get; set; }
        public string Username { get; set; }
        public string Email { get; set; }
        public string ApiKey { get; set; }
    }

    /// <summary>
    /// A person's name as the service sends and takes it; the parameterless constructor lets
    /// Newtonsoft.Json bind a received one.
    /// </summary>
    public class PersonName
    {
        public PersonName() { }

        public PersonName(string firstName, string lastName)
        {
            FirstName = firstName;
            LastName = lastName;
        }

        public string FirstName { get; set; }
        public string LastName { get; set; }
    }

    /// <summary>
    /// A coded value from one of the service's lookup lists (gender, race, religion, ...).
    /// </summary>
    public class LookupDto
    {
        public string Code { get; set; }
    }

    // The patient and answer fields of the triage and comprehensive documents are lookups too;
    // each type is named after its JSON field so the documents bind by name.
    public class Name : PersonName { }
    public class Gender : LookupDto { }
    public class Ethnicity : LookupDto { }
    public class Preferredpronoun : LookupDto { }
    public class Religion : LookupDto { }
    public class Race : LookupDto { }
    public class Assessmentclass : LookupDto { }
    public class Interviewcircumstances : LookupDto { }
    public class Interviewmethod : LookupDto { }
    public class Patientincontrolledenvironmentlast30days : LookupDto { }
    public class Genderidentity : LookupDto { }
    public class Pronoun : LookupDto { }
    public class Startassessment : LookupDto { }
    public class Alcoholordrugproblem : LookupDto { }
    public class Intervieweewillingnesstohelppatient : LookupDto { }
    public class Substancehaseverused : LookupDto { }
    public class Abilitytostopalcoholdrugs : LookupDto { }
    public class Ispatientexperiencingwithdrawalsignssymptoms : LookupDto { }
    public class Pregnancystatus : LookupDto { }
    public class Troubleunderstandingconcentratingrememberingthingssymptoms : LookupDto { }
    public class Hallucinationssymptoms : LookupDto { }
    public class Suicidalthoughtssymptoms : LookupDto { }
    public class Thoughtsorurgestofightorhurtsomeonesymptoms : LookupDto { }
    public class Howdifficultproblemsforworkhomeandsocialinteraction : LookupDto { }
    public class Concernsaboutpursuingtreatment : LookupDto { }
    public class Courtlegalcriminalcaseinvolvement : LookupDto { }
    public class Safeplacetolive : LookupDto { }
    public class Accesstotransportation : LookupDto { }
    public class Mobilityproblemsmayaffecttreatmentattendance : LookupDto { }
    public class Dailyroutine : LookupDto { }
}
