/*
 * Holds one patient's profile as plain properties that store and return values with no checks or
 * side effects. Seven are auto-properties and the rest read and write private fields declared at
 * the end of the class. The parameterless constructor leaves every value at its default. The copy
 * constructor assigns all 52 public properties from another record, so the copy's own properties
 * can be reassigned without touching the source.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared.PatientProfile
{
	/// <summary>
	/// Patient profile record; the copy constructor gives a shallow copy, so both records share
	/// string and Guid values but nothing mutable beyond them.
	/// </summary>
	public class PatientInfo
	{
		/// <summary>
		/// This and the other auto-properties above the constructors are copied by the copy
		/// constructor after the main block of assignments.
		/// </summary>
		public string DATMID { get; set; }

		public string EpisodeNumber { get; set; }

		/// <summary>
		/// Defaults to false, both on a new record and when the source of a copy never set it.
		/// </summary>
		public bool DrFirstPatient { get; set; }

		/// <summary>
		/// Stored as a string with no parsing, like the other date-like strings here.
		/// </summary>
		public string LastMenstralCycle { get; set; }

		/// <summary>
		/// Kept separately from the string BirthDate; setting one never updates the other.
		/// </summary>
		public DateTime BirthDateDate { get; set; }

		/// <summary>
		/// Kept apart from GenderID: setting either one leaves the other as it was, so the two can
		/// disagree.
		/// </summary>
		public string GenderDesc { get; set; }

		/// <summary>
		/// A Guid is a value type, so a copy holds its own value and Guid.Empty stays Guid.Empty.
		/// </summary>
		public Guid SaasGuid { get; set; }

		/// <summary>
		/// The ints are 0, the bools false, the strings null and BirthDateDate DateTime.MinValue
		/// until set.
		/// </summary>
		public PatientInfo() { }

		/// <summary>
		/// Copies field by field, so any new property must be added here too or copies silently
		/// lose it. A null argument throws NullReferenceException.
		/// </summary>
		public PatientInfo(PatientInfo patientInfo)
		{
			// Each assignment goes through a setter that only stores the value, so the order of
			// these lines does not matter. A property left out here would come back as its default
			// on the copy, not as the source's value.
			Active = patientInfo.Active;
			AdditionalInformation = patientInfo.AdditionalInformation;
			BirthDate = patientInfo.BirthDate;
			ChangeCounter = patientInfo.ChangeCounter;
			CID = patientInfo.CID;
			ClinicGroupSelection = patientInfo.ClinicGroupSelection;
			CompanyID = patientInfo.CompanyID;
			CounselorID = patientInfo.CounselorID;
			CounselorName = patientInfo.CounselorName;
			Deleted = patientInfo.Deleted;
			DisplayID = patientInfo.DisplayID;
			DLNumber = patientInfo.DLNumber;
			DLStateCode = patientInfo.DLStateCode;
			DrugScreenGroupID = patientInfo.DrugScreenGroupID;
			EmploymentStatusID = patientInfo.EmploymentStatusID;
			EyeColorID = patientInfo.EyeColorID;
			FirstName = patientInfo.FirstName;
			GenderID = patientInfo.GenderID;
			HairColorID = patientInfo.HairColorID;
			Height = patientInfo.Height;
			HomeClinicID = patientInfo.HomeClinicID;
			InsuranceID = patientInfo.InsuranceID;
			IsGuestDoser = patientInfo.IsGuestDoser;
			LastName = patientInfo.LastName;
			MaritalStatusID = patientInfo.MaritalStatusID;
			MiddleInitial = patientInfo.MiddleInitial;
			ModalityID = patientInfo.ModalityID;
			ModifiedBy = patientInfo.ModifiedBy;
			ModifiedDate = patientInfo.ModifiedDate;
			OtherID = patientInfo.OtherID;
			OtherInformation = patientInfo.OtherInformation;
			PatientID = patientInfo.PatientID;
			PhotoFileName = patientInfo.PhotoFileName;
			Pregnant = patientInfo.Pregnant;
			RaceID = patientInfo.RaceID;
			SiteID = patientInfo.SiteID;
			SSN = patientInfo.SSN;
			UserDefined1 = patientInfo.UserDefined1;
			UserDefined2 = patientInfo.UserDefined2;
			UserDefined3 = patientInfo.UserDefined3;
			UserDefined4 = patientInfo.UserDefined4;
			UserDefined5 = patientInfo.UserDefined5;
			Weight = patientInfo.Weight;
			// Copies the auto-properties, PatientStatusID and BioID, and the remaining typed and
			// text values, so the 52 assignments cover every public property.
			EpisodeNumber = patientInfo.EpisodeNumber;
			DATMID = patientInfo.DATMID;
			DrFirstPatient = patientInfo.DrFirstPatient;
			SaasGuid = patientInfo.SaasGuid;
			PatientStatusID = patientInfo.PatientStatusID;
			BioID = patientInfo.BioID;
			BirthDateDate = patientInfo.BirthDateDate;
			GenderDesc = patientInfo.GenderDesc;
			LastMenstralCycle = patientInfo.LastMenstralCycle;
		}

		/// <summary>
		/// Copied as is by the copy constructor.
		/// </summary>
		public int PatientStatusID
		{
			// The getter and setter only pass through to the field, so this behaves like an
			// auto-property.
			get { return _patient_status; }
			set { _patient_status = value; }
		}
		/// <summary>
		/// Copied as is by the copy constructor.
		/// </summary>
		public string BioID
		{
			get { return _bioID; }
			set { _bioID = value; }
		}
		/// <summary>
		/// CompanyID, SiteID and PatientID are plain ints; nothing here checks them, so 0 comes
		/// back for a record that never set them.
		/// </summary>
		public int CompanyID
		{
			get { return _companyID; }
			set { _companyID = value; }
		}
		public int SiteID
		{
			get { return _siteID; }
			set { _siteID = value; }
		}
		public int PatientID
		{
			get { return _patientID; }
			set { _patientID = value; }
		}
		/// <summary>
		/// DisplayID is a string that nothing here derives from or syncs with the int PatientID.
		/// </summary>
		public string DisplayID
		{
			get { return _displayID; }
			set { _displayID = value; }
		}
		public string CID
		{
			get { return _CID; }
			set { _CID = value; }
		}
		public string InsuranceID
		{
			get { return _insuranceID; }
			set { _insuranceID = value; }
		}
		public string OtherID
		{
			get { return _otherID; }
			set { _otherID = value; }
		}
		public int HomeClinicID
		{
			get { return _homeClinicID; }
			set { _homeClinicID = value; }
		}
		/// <summary>
		/// A bool, so an unset record reads false rather than unknown.
		/// </summary>
		public bool IsGuestDoser
		{
			get { return _isGuestDoser; }
			set { _isGuestDoser = value; }
		}
		public string FirstName
		{
			get { return _firstName; }
			set { _firstName = value; }
		}
		public string LastName
		{
			get { return _lastName; }
			set { _lastName = value; }
		}
		public string MiddleInitial
		{
			get { return _middle_initial; }
			set { _middle_initial = value; }
		}
		/// <summary>
		/// Stored as given, with no format or length check and no masking.
		/// </summary>
		public string SSN
		{
			get { return _ssn; }
			set { _ssn = value; }
		}
		/// <summary>
		/// Active and Deleted are separate flags; nothing here stops both from being true or both
		/// from being false.
		/// </summary>
		public bool Active
		{
			get { return _active; }
			set { _active = value; }
		}
		public bool Deleted
		{
			get { return _deleted; }
			set { _deleted = value; }
		}
		public int GenderID
		{
			get { return _genderID; }
			set { _genderID = value; }
		}
		/// <summary>
		/// Not tied to GenderID; any combination of the two is accepted.
		/// </summary>
		public bool Pregnant
		{
			get { return _pregnant; }
			set { _pregnant = value; }
		}
		/// <summary>
		/// RaceID, MaritalStatusID, EyeColorID, HairColorID and the other ID ints are kept as
		/// given; nothing here checks them against a list.
		/// </summary>
		public int RaceID
		{
			get { return _raceID; }
			set { _raceID = value; }
		}
		public int MaritalStatusID
		{
			get { return _maritalStatusID; }
			set { _maritalStatusID = value; }
		}
		/// <summary>
		/// Held as a string, so no date format is checked here; BirthDateDate is the typed value.
		/// </summary>
		public string BirthDate
		{
			get { return _birthDate; }
			set { _birthDate = value; }
		}
		public int CounselorID
		{
			get { return _counselorID; }
			set { _counselorID = value; }
		}
		public string CounselorName
		{
			get { return _counselorName; }
			set { _counselorName = value; }
		}
		public int ModalityID
		{
			get { return _modalityID; }
			set { _modalityID = value; }
		}
		public int EmploymentStatusID
		{
			get { return _employmentStatusID; }
			set { _employmentStatusID = value; }
		}
		public int DrugScreenGroupID
		{
			get { return _drugScreenGroupID; }
			set { _drugScreenGroupID = value; }
		}
		public string DLNumber
		{
			get { return _dlNumber; }
			set { _dlNumber = value; }
		}
		public string DLStateCode
		{
			get { return _dlStateCode; }
			set { _dlStateCode = value; }
		}
		public string ClinicGroupSelection
		{
			get { return _clinicGroupSelection; }
			set { _clinicGroupSelection = value; }
		}
		/// <summary>
		/// Height and Weight are free text with no unit or number parsing, so a value goes back
		/// exactly as it was stored.
		/// </summary>
		public string Height
		{
			get { return _height; }
			set { _height = value; }
		}
		public string Weight
		{
			get { return _weight; }
			set { _weight = value; }
		}
		public int EyeColorID
		{
			get { return _eyeColorID; }
			set { _eyeColorID = value; }
		}
		public int HairColorID
		{
			get { return _hairColorID; }
			set { _hairColorID = value; }
		}
		public string OtherInformation
		{
			get { return _otherInformation; }
			set { _otherInformation = value; }
		}
		public string AdditionalInformation
		{
			get { return _additionalInformation; }
			set { _additionalInformation = value; }
		}
		public string PhotoFileName
		{
			get { return _photoFileName; }
			set { _photoFileName = value; }
		}

		/// <summary>
		/// UserDefined1 to UserDefined5 are independent strings, each null until set.
		/// </summary>
		public string UserDefined1
		{
			get { return _userdefined1; }
			set { _userdefined1 = value; }
		}

		public string UserDefined2
		{
			get { return _userdefined2; }
			set { _userdefined2 = value; }
		}
		public string UserDefined3
		{
			get { return _userdefined3; }
			set { _userdefined3 = value; }
		}
		public string UserDefined4
		{
			get { return _userdefined4; }
			set { _userdefined4 = value; }
		}
		public string UserDefined5
		{
			get { return _userdefined5; }
			set { _userdefined5 = value; }
		}
		/// <summary>
		/// Stored as a string with no parsing, so any format the caller supplies passes through
		/// unchanged.
		/// </summary>
		public string ModifiedDate
		{
			get { return _modifiedDate; }
			set { _modifiedDate = value; }
		}
		/// <summary>
		/// An int, so a record made with the parameterless constructor reads 0 here.
		/// </summary>
		public int ModifiedBy
		{
			get { return _modifiedBy; }
			set { _modifiedBy = value; }
		}
		/// <summary>
		/// Copied as is; nothing in this class increments it on change.
		/// </summary>
		public int ChangeCounter
		{
			get { return _changeCounter; }
			set { _changeCounter = value; }
		}

		/// <summary>
		/// Backing fields for the explicit properties; the auto-properties at the top of the class
		/// have no field here.
		/// </summary>
		private bool _active;
		private string _additionalInformation;
		private string _birthDate;
		private int _changeCounter;
		private string _CID;
		private int _companyID;
		private int _counselorID;
		private string _counselorName;
		private bool _deleted;
		private string _displayID;
		private string _dlNumber;
		private string _dlStateCode;
		private int _drugScreenGroupID;
		private int _employmentStatusID;
		private int _eyeColorID;
		private string _firstName;
		private int _genderID;
		private int _hairColorID;
		private string _height;
		private int _homeClinicID;
		private string _insuranceID;
		private bool _isGuestDoser;
		private string _lastName;
		private int _maritalStatusID;
		private string _middle_initial;
		private int _modalityID;
		private int _modifiedBy;
		private string _modifiedDate;
		private string _otherID;
		private string _otherInformation;
		private int _patientID;
		private string _photoFileName;
		private bool _pregnant;
		private int _raceID;
		private int _siteID;
		private string _ssn;
		private string _userdefined1;
		private string _userdefined2;
		private string _userdefined3;
		private string _userdefined4;
		private string _userdefined5;
		private string _weight;
		private string _bioID;
		/// <summary>
		/// Backs PatientStatusID.
		/// </summary>
		private int _patient_status;
		/// <summary>
		/// Backs ClinicGroupSelection, the last explicit property copied by the copy constructor.
		/// </summary>
		private string _clinicGroupSelection;
	}
}
