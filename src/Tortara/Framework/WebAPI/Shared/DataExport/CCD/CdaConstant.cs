/*
 * Builds one table of fixed strings, once per process, for writing clinical summary documents. The
 * strings are dotted identifiers for code systems and templates, short codes, display texts, one
 * format string with placeholders and one long notice. The static constructor creates the
 * dictionary and then runs BuildConstants, which sets each static property to a new CdaConstant
 * and adds the same key and value to the dictionary. Callers reach a value either through a static
 * property and its Value, or through GetByName with the key string, which can differ from the
 * property name. No member writes to either copy after initialization, so both keep their startup
 * values.
 */
using System.Collections.Generic;
using System.Linq;

namespace Tortara.Framework.WebAPI.Shared.DataExport.CCD
{
    /// <summary>
    /// Holds a fixed set of named codes, identifiers and display texts for building clinical
    /// summary documents. Each value is exposed twice: as a static property holding a CdaConstant,
    /// and as an entry in a private dictionary that GetByName reads by its Name string. Both copies
    /// are filled in BuildConstants, so any value added or changed there has to be set in both
    /// places.
    /// </summary>
    public class CdaConstant
    {
        /// <summary>
        /// Filled once by the static constructor and never changed after that. Reading it from
        /// several threads at once is therefore fine, because nothing writes to it after type
        /// initialization.
        /// </summary>
        private static Dictionary<string, string> cdaConstantValues;

        /// <summary>
        /// Holds the dictionary key of the same constant, which for a few constants is not the
        /// property name. Each pair in BuildConstants uses one string for both Name and key, so
        /// GetByName(x.Name) returns x.Value for any constant x read from a static property. For
        /// example, GetByName(RealmCode.Name) looks up "realmCode" and returns "US".
        /// </summary>
        public string Name { get; private set; }
        /// <summary>
        /// Holds the text the constant stands for, and only the object initializer in
        /// BuildConstants sets it. Because the setter is private, the property copy and the
        /// dictionary copy can differ only if BuildConstants itself writes two different literals.
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// Private so that the only instances are the ones created in BuildConstants. Callers can
        /// read Name and Value but cannot create or change constants.
        /// </summary>
        private CdaConstant()
        {
        }

        /// <summary>
        /// The runtime runs this once, before the first use of any static member, and it is
        /// thread-safe. The dictionary must exist before BuildConstants runs, because every step
        /// there calls Add on it; swapping these two lines would cause a NullReferenceException.
        /// Any exception thrown here, such as a duplicate key, becomes a
        /// TypeInitializationException, and after that the whole class stays unusable for the life
        /// of the process.
        /// </summary>
        static CdaConstant()
        {
            // Created empty here and filled only by BuildConstants. No other member adds, removes
            // or replaces entries, so its contents are fixed once the constructor returns.
            cdaConstantValues = new Dictionary<string, string>();
            // Until this call finishes, every static CdaConstant property is still null. If a step
            // in BuildConstants ever reads another constant, that constant must be assigned
            // earlier in the method, or the read gets null.
            BuildConstants();
        }

        /// <summary>
        /// Looks a value up by its Name string, not by the C# property name, and the match is
        /// case-sensitive. Some names differ from the property name. For example, RealmCode is
        /// stored as "realmCode", SubstanceAdmin_MoodCodeEVN as "SubstanceAdmin_MoodCode",
        /// TemplateId_Root1 as "TemplateId_Root.USGeneral", TemplateId_Root2 as
        /// "TemplateId_Root.CCD", and Code_CodeSystem as "Code_CodySystem". An unknown name returns
        /// string.Empty rather than null or an exception. A null name throws ArgumentNullException
        /// from ContainsKey.
        /// </summary>
        public static string GetByName(string name)
        {
            // The key check comes first, so that the lookup below always finds an entry and the
            // missing case can return an empty string.
            if (!cdaConstantValues.ContainsKey(name))
            {
                // For example, GetByName("UnitHours") passes the check and the search below
                // returns "h", while GetByName("unithours") fails the check and ends here with
                // string.Empty. No value added in BuildConstants is empty, so an empty result only
                // comes from this branch.
                return string.Empty;
            }

            // After the check above, this always finds the key. It walks the entries one by one
            // instead of using the indexer, so each call costs time in proportion to the number of
            // constants.
            return cdaConstantValues.FirstOrDefault(k => k.Key == name).Value;
        }

        #region Constants

        /// <summary>
        /// Its dictionary key is "realmCode", with a lowercase first letter.
        /// </summary>
        public static CdaConstant RealmCode { get; private set; }

        /// <summary>
        /// The key matches the property name. The value is a dotted identifier string, returned as
        /// text; no code here parses or checks its parts.
        /// </summary>
        public static CdaConstant TypeId_Root { get; private set; }
        /// <summary>
        /// Letters, an underscore and digits, returned exactly as written. Like every value in this
        /// class it is a string, so the leading zeros in the digit part are kept.
        /// </summary>
        public static CdaConstant TypeId_Extension { get; private set; }

        /// <summary>
        /// Stored under the key "TemplateId_Root.USGeneral".
        /// </summary>
        public static CdaConstant TemplateId_Root1 { get; private set; }
        /// <summary>
        /// Stored under the key "TemplateId_Root.CCD".
        /// </summary>
        public static CdaConstant TemplateId_Root2 { get; private set; }

        /// <summary>
        /// The key matches the property name, so GetByName("Id_Root") and Id_Root.Value return the
        /// same text.
        /// </summary>
        public static CdaConstant Id_Root { get; private set; }
        /// <summary>
        /// The value is two words with a space between them, returned unchanged. Like Id_Root, it
        /// is the same for every caller.
        /// </summary>
        public static CdaConstant Id_Extension { get; private set; }

        /// <summary>
        /// Kept as a string because the value contains a hyphen. The other Code_ members below
        /// describe the same code, and each has its own key.
        /// </summary>
        public static CdaConstant Code_Code { get; private set; }
        /// <summary>
        /// Stored under the key "Code_CodySystem".
        /// </summary>
        public static CdaConstant Code_CodeSystem { get; private set; }
        /// <summary>
        /// The key matches the property name, so GetByName("Code_CodeSystemName") returns "LOINC".
        /// The sibling code system identifier needs the key "Code_CodySystem" instead.
        /// </summary>
        public static CdaConstant Code_CodeSystemName { get; private set; }
        /// <summary>
        /// Title repeats this text after the word "A" and adds the patient placeholders. The two
        /// are separate literals, so editing one does not change the other.
        /// </summary>
        public static CdaConstant Code_DisplayName { get; private set; }

        /// <summary>
        /// This is a composite format string with two placeholders, {0} and {1}. It must go through
        /// string.Format with two arguments, or the braces will show in the output. For example,
        /// the arguments "Jane" and "Doe" give "A Summarization of Episode Note for patient Jane
        /// Doe".
        /// </summary>
        public static CdaConstant Title { get; private set; }

        /// <summary>
        /// A single-letter code. The letter "N" is also stored under
        /// PrivacyMarkingSection_ConfidentialityCodeN_Code, and the two keys are independent.
        /// </summary>
        public static CdaConstant ConfidentialityCodeN { get; private set; }
        /// <summary>
        /// The value is "R". The dictionary has no reverse index, so nothing here maps "R" back to
        /// this constant; GetByName only goes from key to value.
        /// </summary>
        public static CdaConstant ConfidentialityCodeR { get; private set; }
        /// <summary>
        /// The value is "V". Unlike N and R, this letter has no PrivacyMarkingSection_ counterpart
        /// in this class.
        /// </summary>
        public static CdaConstant ConfidentialityCodeV { get; private set; }

        /// <summary>
        /// A dotted identifier returned as text. It differs from Id_Root and Custodian_Id_Root, so
        /// these roots are not interchangeable.
        /// </summary>
        public static CdaConstant RecordTarget_PatientRole_Id_Root { get; private set; }
        /// <summary>
        /// "PAT" is stored in uppercase, like the other class codes in this class: "SBADM", "OBS"
        /// and "PCPR".
        /// </summary>
        public static CdaConstant RecordTarget_PatientRole_ClassCode { get; private set; }

        /// <summary>
        /// The language tag "en-US" is stored with a lowercase language part and an uppercase
        /// region, exactly as written.
        /// </summary>
        public static CdaConstant LanguageCode { get; private set; }

        /// <summary>
        /// The value is "HP". It matches Telecom_PrimaryHome_Use only by value, so GetByName needs
        /// the exact key of the constant being read.
        /// </summary>
        public static CdaConstant Address_PrimaryHome_Use { get; private set; }

        /// <summary>
        /// "M" pairs with AdministrativeGenderCodeM_DisplayName ("Male"), and the F members pair
        /// the same way. The code system and system name below are one pair shared by both codes.
        /// </summary>
        public static CdaConstant AdministrativeGenderCodeM_Code { get; private set; }
        /// <summary>
        /// "F" is the counterpart of the M code, and its display text is "Female".
        /// </summary>
        public static CdaConstant AdministrativeGenderCodeF_Code { get; private set; }
        /// <summary>
        /// The system name "AdministrativeGender" is one word without spaces, unlike names such as
        /// "NCI Thesaurus" or "SNOMED CT" in this class.
        /// </summary>
        public static CdaConstant AdministrativeGenderCode_CodeSystemName { get; private set; }
        /// <summary>
        /// A dotted identifier shared by both gender codes. There is one entry for the system, not
        /// one per code.
        /// </summary>
        public static CdaConstant AdministrativeGenderCode_CodeSystem { get; private set; }
        /// <summary>
        /// The display texts are full words, while the codes stay single letters. A caller that
        /// takes one pair must take the code and the display name with the same letter.
        /// </summary>
        public static CdaConstant AdministrativeGenderCodeM_DisplayName { get; private set; }
        public static CdaConstant AdministrativeGenderCodeF_DisplayName { get; private set; }

        /// <summary>
        /// Holds the same value as PrivacyMarkingSection_ConfidentialityCode_CodeSystem. Its name
        /// points to the N, R and V codes above, but nothing in this class links them.
        /// </summary>
        public static CdaConstant ConfidentialityCode_CodeSystem { get; private set; }

        /// <summary>
        /// The value is "HP", equal to Address_PrimaryHome_Use. The WP pair below follows the same
        /// pattern for work contact details.
        /// </summary>
        public static CdaConstant Telecom_PrimaryHome_Use { get; private set; }

        /// <summary>
        /// The uppercase class code "SBADM" is kept separate from
        /// PrivacyMarkingSection_SecurityObservation_ClassCode ("OBS") and
        /// DocumentationOf_ServiceEvent_ClassCode ("PCPR").
        /// </summary>
        public static CdaConstant SubstanceAdmin_ClassCode { get; private set; }
        /// <summary>
        /// Stored under the key "SubstanceAdmin_MoodCode", without the EVN suffix.
        /// </summary>
        public static CdaConstant SubstanceAdmin_MoodCodeEVN { get; private set; }
        /// <summary>
        /// Kept as a string because of the hyphen, like Code_Code. The two codes differ and have
        /// separate keys.
        /// </summary>
        public static CdaConstant SubstanceAdmin_Code_Code { get; private set; }

        /// <summary>
        /// Medications_TemplateId1_Root and Medications_TemplateId2_Root hold two different dotted
        /// identifiers. The number is part of each key, as in
        /// GetByName("Medications_TemplateId1_Root").
        /// </summary>
        public static CdaConstant Medications_TemplateId1_Root { get; private set; }
        public static CdaConstant Medications_TemplateId2_Root { get; private set; }
        /// <summary>
        /// "MEDICATIONS" is in capitals. Medications_Section_DisplayName holds a different, longer
        /// capitalized text, so the two are not interchangeable.
        /// </summary>
        public static CdaConstant Medications_Title { get; private set; }
        /// <summary>
        /// Status codes are lowercase words, "active" and "completed", unlike the uppercase class
        /// codes elsewhere in this class.
        /// </summary>
        public static CdaConstant StatusCode_Active { get; private set; }
        public static CdaConstant StatusCode_Completed { get; private set; }

        /// <summary>
        /// The key matches the property name. The value is a dotted identifier, returned unchanged.
        /// </summary>
        public static CdaConstant SetId { get; private set; }

        /// <summary>
        /// The key matches the property name, so GetByName("Author_AssignedAuthor_Id_Root") returns
        /// the same dotted text as this property's Value.
        /// </summary>
        public static CdaConstant Author_AssignedAuthor_Id_Root { get; private set; }

        /// <summary>
        /// The short system name is "NUCC". The dotted identifier for the same system is in
        /// NUCC_CodeSystem_ProviderType, whose name does not follow the CodeSystem and
        /// CodeSystemName pattern used by the other systems here.
        /// </summary>
        public static CdaConstant NUCC_CodeSystemName { get; private set; }
        public static CdaConstant NUCC_CodeSystem_ProviderType { get; private set; }
        /// <summary>
        /// This is the only NUCC display text here. The three NUCC codes below have no display text
        /// of their own in this class.
        /// </summary>
        public static CdaConstant NUCC_DisplayName_BehavioralHealth { get; private set; }
        /// <summary>
        /// NUCC codes are ten-character strings of digits and letters ending in X. For example,
        /// "101YA0400X" counts as 1, 0, 1, Y, A, 0, 4, 0, 0, X. They are stored and returned
        /// unchanged.
        /// </summary>
        public static CdaConstant NUCC_Code_Counselor { get; private set; }
        public static CdaConstant NUCC_Code_Psychologist { get; private set; }
        public static CdaConstant NUCC_Code_Nurse { get; private set; }

        /// <summary>
        /// The value is "WP", the same as Telecom_PrimaryWork_Use. Both home counterparts hold
        /// "HP".
        /// </summary>
        public static CdaConstant Address_PrimaryWork_Use { get; private set; }

        public static CdaConstant Telecom_PrimaryWork_Use { get; private set; }

        /// <summary>
        /// Holds the same dotted root as Author_AssignedAuthor_Id_Root. Changing only one of the
        /// two literal pairs in BuildConstants would split them.
        /// </summary>
        public static CdaConstant Custodian_Id_Root { get; private set; }

        /// <summary>
        /// The full capitalized section text "HISTORY OF MEDICATIONS USE" is distinct from the
        /// shorter Medications_Title.
        /// </summary>
        public static CdaConstant Medications_Section_DisplayName { get; private set; }

        /// <summary>
        /// This, its Dispense variant and SubstanceAdmin_Medication_Activity_Act_TemplateId_Root
        /// are three different identifiers. Names ending in TemplateId and names ending in
        /// TemplateId_Root are both used for template roots here.
        /// </summary>
        public static CdaConstant SubstanceAdmin_Medication_Activity_TemplateId { get; private set; }

        /// <summary>
        /// The system name "NCI Thesaurus" contains a space. By their names, the route codes below
        /// belong to this system.
        /// </summary>
        public static CdaConstant NCIThesaurus_CodeSystemName { get; private set; }
        public static CdaConstant NCIThesaurus_CodeSystem { get; private set; }

        /// <summary>
        /// Route codes here are strings of a C followed by digits, such as "C38288". The display
        /// text for this one is the lowercase word "oral".
        /// </summary>
        public static CdaConstant NCIThesaurus_RouteCode_Code_Oral { get; private set; }
        public static CdaConstant NCIThesaurus_RouteCode_DisplayName_Oral { get; private set; }

        /// <summary>
        /// The value is ten characters: a slash, a left brace, the word tablet, a slash and a right
        /// brace. Both copies use the same ten characters, so GetByName("DoseQuantity_Unit_Tablet")
        /// returns this exact string.
        /// </summary>
        public static CdaConstant DoseQuantity_Unit_Tablet { get; private set; }

        /// <summary>
        /// The code is "C42998" and its display text is "tablet". The display text is the plain
        /// word, while DoseQuantity_Unit_Tablet wraps the same word in slashes and braces.
        /// </summary>
        public static CdaConstant NCIThesaurus_RouteCode_Code_Tablet { get; private set; }
        public static CdaConstant NCIThesaurus_RouteCode_DisplayName_Tablet { get; private set; }

        /// <summary>
        /// A template root, listed with the RxNorm code system members but named as a template
        /// identifier rather than a code system.
        /// </summary>
        public static CdaConstant RxNorm_MedicationInfo_TemplateId_Root { get; private set; }
        /// <summary>
        /// The dotted identifier of the code system. RxNorm_CodeSystemName holds the matching name
        /// "RxNorm".
        /// </summary>
        public static CdaConstant RxNorm_CodeSystem { get; private set; }
        public static CdaConstant RxNorm_CodeSystemName { get; private set; }

        /// <summary>
        /// SNOMEDCT_CodeSystem and SNOMEDCT_CodeSystemName form one pair. By name, the medication
        /// education code and display text below belong with them.
        /// </summary>
        public static CdaConstant SNOMEDCT_CodeSystem { get; private set; }
        public static CdaConstant SNOMEDCT_CodeSystemName { get; private set; }
        /// <summary>
        /// The value "967006" is digits only, but it is stored as a string, so no numeric
        /// conversion can change it.
        /// </summary>
        public static CdaConstant SNOMEDCT_MedicationEducation_Code { get; private set; }
        public static CdaConstant SNOMEDCT_MedicationEducation_DisplayName { get; private set; }

        /// <summary>
        /// Dispense, General and Supply template identifiers. General is the only one of the three
        /// whose value starts with "1.3.6" instead of "2.16".
        /// </summary>
        public static CdaConstant SubstanceAdmin_Medication_Activity_Dispense_TemplateId { get; private set; }
        public static CdaConstant SubstanceAdmin_Medication_General_TemplateId { get; private set; }
        public static CdaConstant SubstanceAdmin_Medication_Supply_TemplateId { get; private set; }

        /// <summary>
        /// Lowercase unit symbols, "h" and "mg", stored without any quantity.
        /// </summary>
        public static CdaConstant UnitHours { get; private set; }
        public static CdaConstant UnitMilligrams { get; private set; }

        /// <summary>
        /// A multi-line notice whose text includes an HTML line break. The property and the
        /// dictionary entry each hold their own copy of this text.
        /// </summary>
        public static CdaConstant PrivacyDirective { get; private set; }

        /// <summary>
        /// PrivacyMarkingSection_TemplateId_Root pairs with
        /// PrivacyMarkingSection_TemplateId_AssigningAuthorityName ("HL7 Security"). The security
        /// observation has its own root and authority name further down.
        /// </summary>
        public static CdaConstant PrivacyMarkingSection_TemplateId_Root { get; private set; }
        public static CdaConstant PrivacyMarkingSection_TemplateId_AssigningAuthorityName { get; private set; }
        /// <summary>
        /// This is the one member of this group spelled with "Private", so a search for
        /// "PrivacyMarkingSection" will not find it.
        /// </summary>
        public static CdaConstant PrivateMarkingSection_Title { get; private set; }

        /// <summary>
        /// The code system for the N and R codes just below, equal in value to
        /// ConfidentialityCode_CodeSystem. Its name text is "HL7 Confidentiality".
        /// </summary>
        public static CdaConstant PrivacyMarkingSection_ConfidentialityCode_CodeSystem { get; private set; }
        public static CdaConstant PrivacyMarkingSection_ConfidentialityCodeN_Code { get; private set; }
        public static CdaConstant PrivacyMarkingSection_ConfidentialityCodeR_Code { get; private set; }
        public static CdaConstant PrivacyMarkingSection_ConfidentialityCode_CodeSystemName { get; private set; }

        /// <summary>
        /// The privacy marking template roots share the prefix "2.16.840.1.113883.3.3251.1." and
        /// differ only in the last part: Organizer ends in 4, the section root in 5, Author in 6,
        /// AssignedAuthor in 7 and SecurityObligations in 9.
        /// </summary>
        public static CdaConstant PrivacyMarkingSection_Author_TemplateId_Root { get; private set; }
        public static CdaConstant PrivacyMarkingSection_Author_AssignedAuthor_TemplateId_Root { get; private set; }

        public static CdaConstant PrivacyMarkingSection_SecurityObligations_TemplateId_Root { get; private set; }

        public static CdaConstant PrivacyMarkingSection_Organizer_TemplateId_Root { get; private set; }

        /// <summary>
        /// This root ends in 445.21 and has the authority name "HL7 CBCC". The per-kind observation
        /// roots below share the prefix up to 445 and end in 12, 14, 22 and 23.
        /// </summary>
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_TemplateId_Root { get; private set; }
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_TemplateId_AssigningAuthorityName { get; private set; }

        /// <summary>
        /// There are two observation codes, "SECCLASSOBS" and "SECCONOBS", each identical to its
        /// name suffix. The one code system and system name below serve both.
        /// </summary>
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_Code_Code_SECCLASSOBS { get; private set; }
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_Code_Code_SECCONOBS { get; private set; }
        /// <summary>
        /// The identifier and name of the code system for the observation codes. The observation
        /// values use a separate system,
        /// PrivacyMarkingSection_SecurityObservation_Value_CodeSystem.
        /// </summary>
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_Code_CodeSystem { get; private set; }
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_Code_CodeSystemName { get; private set; }

        /// <summary>
        /// By name, this is the system for the ENCRYPT, RESTRICTED, NORDSLCD and TREAT values. Its
        /// name text "SecurityObservationValueCodeSystem" has no spaces.
        /// </summary>
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_Value_CodeSystem { get; private set; }
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_Value_CodeSystemName { get; private set; }

        /// <summary>
        /// ENCRYPT, NORDSLCD and TREAT each have a code equal to their suffix, a display name and
        /// an original text. The display and original texts differ for ENCRYPT and TREAT but are
        /// the same for NORDSLCD.
        /// </summary>
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_Value_ENCRYPT_Code { get; private set; }
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_Value_ENCRYPT_DisplayName { get; private set; }
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_OriginalText_ENCRYPT { get; private set; }

        /// <summary>
        /// RESTRICTED breaks that pattern. Its code is the single letter "R" rather than the word,
        /// and its original-text property ends in _OriginalText instead of placing OriginalText_
        /// after SecurityObservation.
        /// </summary>
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_Value_RESTRICTED_DisplayName { get; private set; }
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_Value_RESTRICTED_Code { get; private set; }
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_Value_RESTRICTED_OriginalText { get; private set; }

        /// <summary>
        /// There is one template root per observation value kind. Nothing in this class groups a
        /// kind's code, texts and root together, so each is read by its own key.
        /// </summary>
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_RESTRICTED_TemplateId_Root { get; private set; }
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_ENCRYPT_TemplateId_Root { get; private set; }
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_NORDSLCD_TemplateId_Root { get; private set; }
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_TREAT_TemplateId_Root { get; private set; }

        public static CdaConstant PrivacyMarkingSection_SecurityObservation_Value_NORDSLCD_Code { get; private set; }
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_Value_TREAT_Code { get; private set; }

        public static CdaConstant PrivacyMarkingSection_SecurityObservation_Value_TREAT_DisplayName { get; private set; }
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_OriginalText_NORDSLCD { get; private set; }
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_Value_NORDSLCD_DisplayName { get; private set; }
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_OriginalText_TREAT { get; private set; }

        /// <summary>
        /// "OBS" is stored apart from the SECCLASSOBS and SECCONOBS codes, even though both of
        /// those end in OBS.
        /// </summary>
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_ClassCode { get; private set; }

        /// <summary>
        /// The display text is "Security Classification". This class has one display text for the
        /// observation codes, not one per code.
        /// </summary>
        public static CdaConstant PrivacyMarkingSection_SecurityObservation_Code_DisplayName { get; private set; }

        public static CdaConstant SubstanceAdmin_Medication_Activity_Id_Root { get; private set; }

        /// <summary>
        /// This root ends in 4.20 and shares the 2.16.840.1.113883.10.20.22.4 prefix with the
        /// activity (4.16), dispense (4.18) and medication information (4.23) roots.
        /// </summary>
        public static CdaConstant SubstanceAdmin_Medication_Activity_Act_TemplateId_Root { get; private set; }

        /// <summary>
        /// The class code is "PCPR". The performer members below name the assigned entity of the
        /// same service event.
        /// </summary>
        public static CdaConstant DocumentationOf_ServiceEvent_ClassCode { get; private set; }

        /// <summary>
        /// A dotted root for the performer's id. The ADDICTION code and display text below are the
        /// only performer code members in this class.
        /// </summary>
        public static CdaConstant DocumentationOf_ServiceEvent_Performer_AssignedEntity_Id_Root { get; private set; }
        public static CdaConstant DocumentationOf_ServiceEvent_Performer_AssignedEntity_Code_Code_ADDICTION { get; private set; }
        public static CdaConstant DocumentationOf_ServiceEvent_Performer_AssignedEntity_Code_DisplayName_ADDICTION { get; private set; }

        #endregion

        #region Builder

        /// <summary>
        /// Sets every static property and adds the matching dictionary entry, one pair per
        /// constant. The order among the pairs does not matter, because no step reads another
        /// constant. Each dictionary key must be unique: Dictionary.Add throws on a duplicate, and
        /// here that would fail type initialization. Different keys may share a value, such as "R",
        /// "N" or "WP".
        /// </summary>
        private static void BuildConstants()
        {
            // This display text goes with the code set just below, under the matching _ADDICTION
            // key.
            DocumentationOf_ServiceEvent_Performer_AssignedEntity_Code_DisplayName_ADDICTION = new CdaConstant() { Name = "DocumentationOf_ServiceEvent_Performer_AssignedEntity_Code_DisplayName_ADDICTION", Value = "Addiction (Substance Use Disorder)" };
            // Each pair writes the property first and the dictionary second. If Add throws, type
            // initialization fails, and the property already set is never visible to callers.
            cdaConstantValues.Add("DocumentationOf_ServiceEvent_Performer_AssignedEntity_Code_DisplayName_ADDICTION", "Addiction (Substance Use Disorder)");

            // This value is the same as NUCC_Code_Psychologist. The two are kept as separate keys,
            // so changing one does not change the other.
            DocumentationOf_ServiceEvent_Performer_AssignedEntity_Code_Code_ADDICTION = new CdaConstant() { Name = "DocumentationOf_ServiceEvent_Performer_AssignedEntity_Code_Code_ADDICTION", Value = "103TA0400X" };
            cdaConstantValues.Add("DocumentationOf_ServiceEvent_Performer_AssignedEntity_Code_Code_ADDICTION", "103TA0400X");

            DocumentationOf_ServiceEvent_Performer_AssignedEntity_Id_Root = new CdaConstant() { Name = "DocumentationOf_ServiceEvent_Performer_AssignedEntity_Id_Root", Value = "2.16.840.1.113883.5.6" };
            // Every pair below has the same two-step shape. Adding a constant means a new property
            // in the Constants region plus both lines here, using one shared key string.
            cdaConstantValues.Add("DocumentationOf_ServiceEvent_Performer_AssignedEntity_Id_Root", "2.16.840.1.113883.5.6");

            DocumentationOf_ServiceEvent_ClassCode = new CdaConstant() { Name = "DocumentationOf_ServiceEvent_ClassCode", Value = "PCPR" };
            cdaConstantValues.Add("DocumentationOf_ServiceEvent_ClassCode", "PCPR");

            SubstanceAdmin_Medication_Activity_Act_TemplateId_Root = new CdaConstant() { Name = "SubstanceAdmin_Medication_Activity_Act_TemplateId_Root", Value = "2.16.840.1.113883.10.20.22.4.20" };
            cdaConstantValues.Add("SubstanceAdmin_Medication_Activity_Act_TemplateId_Root", "2.16.840.1.113883.10.20.22.4.20");

            // A plain text value rather than a dotted identifier. Callers that expect an
            // identifier root receive this text as it stands.
            SubstanceAdmin_Medication_Activity_Id_Root = new CdaConstant() { Name = "SubstanceAdmin_Medication_Activity_Id_Root", Value = "MDHT" };
            cdaConstantValues.Add("SubstanceAdmin_Medication_Activity_Id_Root", "MDHT");

            PrivacyMarkingSection_SecurityObservation_Code_DisplayName = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_Code_DisplayName", Value = "Security Classification" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_Code_DisplayName", "Security Classification");

            PrivacyMarkingSection_SecurityObservation_ClassCode = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_ClassCode", Value = "OBS" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_ClassCode", "OBS");

            PrivacyMarkingSection_SecurityObservation_OriginalText_TREAT = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_OriginalText_TREAT", Value = "Information intended for treatment" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_OriginalText_TREAT", "Information intended for treatment");

            // The same text as the NORDSLCD OriginalText entry just below, kept under a separate
            // key.
            PrivacyMarkingSection_SecurityObservation_Value_NORDSLCD_DisplayName = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_Value_NORDSLCD_DisplayName", Value = "Prohibition on redisclosure without patient consent directive" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_Value_NORDSLCD_DisplayName", "Prohibition on redisclosure without patient consent directive");

            PrivacyMarkingSection_SecurityObservation_OriginalText_NORDSLCD = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_OriginalText_NORDSLCD", Value = "Prohibition on redisclosure without patient consent directive" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_OriginalText_NORDSLCD", "Prohibition on redisclosure without patient consent directive");

            PrivacyMarkingSection_SecurityObservation_Value_TREAT_DisplayName = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_Value_TREAT_DisplayName", Value = "Treatment" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_Value_TREAT_DisplayName", "Treatment");

            PrivacyMarkingSection_SecurityObservation_Value_TREAT_Code = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_Value_TREAT_Code", Value = "TREAT" };
            // As with ENCRYPT and NORDSLCD, the code text equals the last part of the key, so
            // GetByName("PrivacyMarkingSection_SecurityObservation_Value_TREAT_Code") returns
            // "TREAT".
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_Value_TREAT_Code", "TREAT");

            PrivacyMarkingSection_SecurityObservation_Value_NORDSLCD_Code = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_Value_NORDSLCD_Code", Value = "NORDSLCD" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_Value_NORDSLCD_Code", "NORDSLCD");

            PrivacyMarkingSection_SecurityObservation_TREAT_TemplateId_Root = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_TREAT_TemplateId_Root", Value = "2.16.840.1.113883.3.445.22" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_TREAT_TemplateId_Root", "2.16.840.1.113883.3.445.22");

            PrivacyMarkingSection_SecurityObservation_NORDSLCD_TemplateId_Root = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_NORDSLCD_TemplateId_Root", Value = "2.16.840.1.113883.3.445.23" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_NORDSLCD_TemplateId_Root", "2.16.840.1.113883.3.445.23");

            PrivacyMarkingSection_SecurityObservation_ENCRYPT_TemplateId_Root = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_ENCRYPT_TemplateId_Root", Value = "2.16.840.1.113883.3.445.14" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_ENCRYPT_TemplateId_Root", "2.16.840.1.113883.3.445.14");

            PrivacyMarkingSection_SecurityObservation_RESTRICTED_TemplateId_Root = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_RESTRICTED_TemplateId_Root", Value = "2.16.840.1.113883.3.445.12" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_RESTRICTED_TemplateId_Root", "2.16.840.1.113883.3.445.12");

            PrivacyMarkingSection_SecurityObservation_Value_RESTRICTED_OriginalText = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_Value_RESTRICTED_OriginalText", Value = "Restricted Confidentiality" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_Value_RESTRICTED_OriginalText", "Restricted Confidentiality");

            // The same letter as ConfidentialityCodeR and
            // PrivacyMarkingSection_ConfidentialityCodeR_Code. Each one is looked up by its own
            // key.
            PrivacyMarkingSection_SecurityObservation_Value_RESTRICTED_Code = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_Value_RESTRICTED_Code", Value = "R" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_Value_RESTRICTED_Code", "R");

            PrivacyMarkingSection_SecurityObservation_Value_RESTRICTED_DisplayName = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_Value_RESTRICTED_DisplayName", Value = "Restricted" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_Value_RESTRICTED_DisplayName", "Restricted");

            PrivacyMarkingSection_SecurityObservation_OriginalText_ENCRYPT = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_OriginalText_ENCRYPT", Value = "Information must be encrypted" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_OriginalText_ENCRYPT", "Information must be encrypted");

            PrivacyMarkingSection_SecurityObservation_Value_ENCRYPT_DisplayName = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_Value_ENCRYPT_DisplayName", Value = "Encrypt Information" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_Value_ENCRYPT_DisplayName", "Encrypt Information");

            PrivacyMarkingSection_SecurityObservation_Value_ENCRYPT_Code = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_Value_ENCRYPT_Code", Value = "ENCRYPT" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_Value_ENCRYPT_Code", "ENCRYPT");

            PrivacyMarkingSection_SecurityObservation_Value_CodeSystemName = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_Value_CodeSystemName", Value = "SecurityObservationValueCodeSystem" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_Value_CodeSystemName", "SecurityObservationValueCodeSystem");

            PrivacyMarkingSection_SecurityObservation_Value_CodeSystem = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_Value_CodeSystem", Value = "2.16.840.1.113883.5.1063" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_Value_CodeSystem", "2.16.840.1.113883.5.1063");

            PrivacyMarkingSection_SecurityObservation_Code_CodeSystemName = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_Code_CodeSystemName", Value = "HL7 SecurityObservationTypeCodeSystem" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_Code_CodeSystemName", "HL7 SecurityObservationTypeCodeSystem");

            PrivacyMarkingSection_SecurityObservation_Code_CodeSystem = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_Code_CodeSystem", Value = "2.16.840.1.113883.1.11.20457" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_Code_CodeSystem", "2.16.840.1.113883.1.11.20457");

            PrivacyMarkingSection_SecurityObservation_Code_Code_SECCONOBS = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_Code_Code_SECCONOBS", Value = "SECCONOBS" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_Code_Code_SECCONOBS", "SECCONOBS");

            PrivacyMarkingSection_SecurityObservation_Code_Code_SECCLASSOBS = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_Code_Code_SECCLASSOBS", Value = "SECCLASSOBS" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_Code_Code_SECCLASSOBS", "SECCLASSOBS");

            PrivacyMarkingSection_SecurityObservation_TemplateId_AssigningAuthorityName = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_TemplateId_AssigningAuthorityName", Value = "HL7 CBCC" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_TemplateId_AssigningAuthorityName", "HL7 CBCC");

            PrivacyMarkingSection_SecurityObservation_TemplateId_Root = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObservation_TemplateId_Root", Value = "2.16.840.1.113883.3.445.21" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObservation_TemplateId_Root", "2.16.840.1.113883.3.445.21");

            PrivacyMarkingSection_Organizer_TemplateId_Root = new CdaConstant() { Name = "PrivacyMarkingSection_Organizer_TemplateId_Root", Value = "2.16.840.1.113883.3.3251.1.4" };
            cdaConstantValues.Add("PrivacyMarkingSection_Organizer_TemplateId_Root", "2.16.840.1.113883.3.3251.1.4");

            PrivacyMarkingSection_SecurityObligations_TemplateId_Root = new CdaConstant() { Name = "PrivacyMarkingSection_SecurityObligations_TemplateId_Root", Value = "2.16.840.1.113883.3.3251.1.9" };
            cdaConstantValues.Add("PrivacyMarkingSection_SecurityObligations_TemplateId_Root", "2.16.840.1.113883.3.3251.1.9");

            PrivacyMarkingSection_Author_AssignedAuthor_TemplateId_Root = new CdaConstant() { Name = "PrivacyMarkingSection_Author_AssignedAuthor_TemplateId_Root", Value = "2.16.840.1.113883.3.3251.1.7" };
            cdaConstantValues.Add("PrivacyMarkingSection_Author_AssignedAuthor_TemplateId_Root", "2.16.840.1.113883.3.3251.1.7");

            PrivacyMarkingSection_Author_TemplateId_Root = new CdaConstant() { Name = "PrivacyMarkingSection_Author_TemplateId_Root", Value = "2.16.840.1.113883.3.3251.1.6" };
            cdaConstantValues.Add("PrivacyMarkingSection_Author_TemplateId_Root", "2.16.840.1.113883.3.3251.1.6");

            PrivacyMarkingSection_ConfidentialityCode_CodeSystemName = new CdaConstant() { Name = "PrivacyMarkingSection_ConfidentialityCode_CodeSystemName", Value = "HL7 Confidentiality" };
            cdaConstantValues.Add("PrivacyMarkingSection_ConfidentialityCode_CodeSystemName", "HL7 Confidentiality");

            PrivacyMarkingSection_ConfidentialityCodeR_Code = new CdaConstant() { Name = "PrivacyMarkingSection_ConfidentialityCodeR_Code", Value = "R" };
            cdaConstantValues.Add("PrivacyMarkingSection_ConfidentialityCodeR_Code", "R");

            PrivacyMarkingSection_ConfidentialityCodeN_Code = new CdaConstant() { Name = "PrivacyMarkingSection_ConfidentialityCodeN_Code", Value = "N" };
            // The same letter as ConfidentialityCodeN under a separate key, so the privacy
            // section's N code can be changed without touching the other.
            cdaConstantValues.Add("PrivacyMarkingSection_ConfidentialityCodeN_Code", "N");

            // The same value as ConfidentialityCode_CodeSystem, set further down, under a separate
            // key.
            PrivacyMarkingSection_ConfidentialityCode_CodeSystem = new CdaConstant() { Name = "PrivacyMarkingSection_ConfidentialityCode_CodeSystem", Value = "2.16.840.1.113883.5.25" };
            cdaConstantValues.Add("PrivacyMarkingSection_ConfidentialityCode_CodeSystem", "2.16.840.1.113883.5.25");

            // Note the key and property spelling "PrivateMarkingSection_Title"; lookups must use
            // exactly that spelling.
            PrivateMarkingSection_Title = new CdaConstant() { Name = "PrivateMarkingSection_Title", Value = "Security and Privacy Prohibitions" };
            cdaConstantValues.Add("PrivateMarkingSection_Title", "Security and Privacy Prohibitions");

            PrivacyMarkingSection_TemplateId_AssigningAuthorityName = new CdaConstant() { Name = "PrivacyMarkingSection_TemplateId_AssigningAuthorityName", Value = "HL7 Security" };
            cdaConstantValues.Add("PrivacyMarkingSection_TemplateId_AssigningAuthorityName", "HL7 Security");

            PrivacyMarkingSection_TemplateId_Root = new CdaConstant() { Name = "PrivacyMarkingSection_TemplateId_Root", Value = "2.16.840.1.113883.3.3251.1.5" };
            cdaConstantValues.Add("PrivacyMarkingSection_TemplateId_Root", "2.16.840.1.113883.3.3251.1.5");

            // This is a verbatim string, so the line breaks, the leading indentation of every
            // line, the HTML line break and the trailing space are all part of the value.
            // Re-indenting this source changes the text that is emitted.
            PrivacyDirective = new CdaConstant() { Name = "PrivacyDirective", Value = @"PROHIBITION ON REDISCLOSURE OF CONFIDENTIAL INFORMATION 
                    <br/>
                    This notice
                    accompanies a disclosure of information concerning a client in alcohol/drug
                    treatment, made to you with the consent of such client. This information has
                    been disclosed to you from records protected by federal confidentiality
                    rules (42 C.F.R. Part 2). The federal rules prohibit you from making any
                    further disclosure of this information unless further disclosure is
                    expressly permitted by the written consent of the person to whom it pertains
                    or as otherwise permitted by 42 C.F.R. Part 2. A general authorization for
                    the release of medical or other information is NOT sufficient for this
                    purpose. The federal rules restrict any use of the information to criminally
                    investigate or prosecute any alcohol or drug abuse patient. " };
            // This must be kept character for character the same as the property text above,
            // including indentation. Otherwise, GetByName("PrivacyDirective") and the
            // PrivacyDirective property return different text.
            cdaConstantValues.Add("PrivacyDirective", @"PROHIBITION ON REDISCLOSURE OF CONFIDENTIAL INFORMATION 
                    <br/>
                    This notice
                    accompanies a disclosure of information concerning a client in alcohol/drug
                    treatment, made to you with the consent of such client. This information has
                    been disclosed to you from records protected by federal confidentiality
                    rules (42 C.F.R. Part 2). The federal rules prohibit you from making any
                    further disclosure of this information unless further disclosure is
                    expressly permitted by the written consent of the person to whom it pertains
                    or as otherwise permitted by 42 C.F.R. Part 2. A general authorization for
                    the release of medical or other information is NOT sufficient for this
                    purpose. The federal rules restrict any use of the information to criminally
                    investigate or prosecute any alcohol or drug abuse patient. ");

            UnitMilligrams = new CdaConstant() { Name = "UnitMilligrams", Value = "mg" };
            // Both unit keys match their property names: GetByName("UnitMilligrams") returns "mg"
            // and GetByName("UnitHours") returns "h".
            cdaConstantValues.Add("UnitMilligrams", "mg");

            UnitHours = new CdaConstant() { Name = "UnitHours", Value = "h" };
            cdaConstantValues.Add("UnitHours", "h");

            SubstanceAdmin_Medication_Supply_TemplateId = new CdaConstant() { Name = "SubstanceAdmin_Medication_Supply_TemplateId", Value = "2.16.840.1.113883.10.20.1.34" };
            cdaConstantValues.Add("SubstanceAdmin_Medication_Supply_TemplateId", "2.16.840.1.113883.10.20.1.34");

            SubstanceAdmin_Medication_General_TemplateId = new CdaConstant() { Name = "SubstanceAdmin_Medication_General_TemplateId", Value = "1.3.6.1.4.1.19376.1.5.3.1.4.7.3" };
            cdaConstantValues.Add("SubstanceAdmin_Medication_General_TemplateId", "1.3.6.1.4.1.19376.1.5.3.1.4.7.3");

            SubstanceAdmin_Medication_Activity_Dispense_TemplateId = new CdaConstant() { Name = "SubstanceAdmin_Medication_Activity_Dispense_TemplateId", Value = "2.16.840.1.113883.10.20.22.4.18" };
            cdaConstantValues.Add("SubstanceAdmin_Medication_Activity_Dispense_TemplateId", "2.16.840.1.113883.10.20.22.4.18");

            SNOMEDCT_MedicationEducation_DisplayName = new CdaConstant() { Name = "SNOMEDCT_MedicationEducation_DisplayName", Value = "Medication Education" };
            cdaConstantValues.Add("SNOMEDCT_MedicationEducation_DisplayName", "Medication Education");

            SNOMEDCT_MedicationEducation_Code = new CdaConstant() { Name = "SNOMEDCT_MedicationEducation_Code", Value = "967006" };
            cdaConstantValues.Add("SNOMEDCT_MedicationEducation_Code", "967006");

            SNOMEDCT_CodeSystemName = new CdaConstant() { Name = "SNOMEDCT_CodeSystemName", Value = "SNOMED CT" };
            cdaConstantValues.Add("SNOMEDCT_CodeSystemName", "SNOMED CT");

            SNOMEDCT_CodeSystem = new CdaConstant() { Name = "SNOMEDCT_CodeSystem", Value = "2.16.840.1.113883.6.96" };
            cdaConstantValues.Add("SNOMEDCT_CodeSystem", "2.16.840.1.113883.6.96");

            RxNorm_CodeSystemName = new CdaConstant() { Name = "RxNorm_CodeSystemName", Value = "RxNorm" };
            cdaConstantValues.Add("RxNorm_CodeSystemName", "RxNorm");

            RxNorm_CodeSystem = new CdaConstant() { Name = "RxNorm_CodeSystem", Value = "2.16.840.1.113883.6.88" };
            cdaConstantValues.Add("RxNorm_CodeSystem", "2.16.840.1.113883.6.88");

            RxNorm_MedicationInfo_TemplateId_Root = new CdaConstant() { Name = "RxNorm_MedicationInfo_TemplateId_Root", Value = "2.16.840.1.113883.10.20.22.4.23" };
            cdaConstantValues.Add("RxNorm_MedicationInfo_TemplateId_Root", "2.16.840.1.113883.10.20.22.4.23");

            NCIThesaurus_RouteCode_DisplayName_Tablet = new CdaConstant() { Name = "NCIThesaurus_RouteCode_DisplayName_Tablet", Value = "tablet" };
            cdaConstantValues.Add("NCIThesaurus_RouteCode_DisplayName_Tablet", "tablet");

            NCIThesaurus_RouteCode_Code_Tablet = new CdaConstant() { Name = "NCIThesaurus_RouteCode_Code_Tablet", Value = "C42998" };
            cdaConstantValues.Add("NCIThesaurus_RouteCode_Code_Tablet", "C42998");

            // The slashes and braces are literal characters in this verbatim value. It is not a
            // format string and must not be passed to string.Format, because the braces would be
            // read as a format item.
            DoseQuantity_Unit_Tablet = new CdaConstant() { Name = "DoseQuantity_Unit_Tablet", Value = "/{tablet/}" };
            cdaConstantValues.Add("DoseQuantity_Unit_Tablet", "/{tablet/}");

            NCIThesaurus_RouteCode_DisplayName_Oral = new CdaConstant() { Name = "NCIThesaurus_RouteCode_DisplayName_Oral", Value = "oral" };
            cdaConstantValues.Add("NCIThesaurus_RouteCode_DisplayName_Oral", "oral");

            NCIThesaurus_RouteCode_Code_Oral = new CdaConstant() { Name = "NCIThesaurus_RouteCode_Code_Oral", Value = "C38288" };
            cdaConstantValues.Add("NCIThesaurus_RouteCode_Code_Oral", "C38288");

            NCIThesaurus_CodeSystem = new CdaConstant() { Name = "NCIThesaurus_CodeSystem", Value = "2.16.840.1.113883.3.26.1.1" };
            cdaConstantValues.Add("NCIThesaurus_CodeSystem", "2.16.840.1.113883.3.26.1.1");

            NCIThesaurus_CodeSystemName = new CdaConstant() { Name = "NCIThesaurus_CodeSystemName", Value = "NCI Thesaurus" };
            cdaConstantValues.Add("NCIThesaurus_CodeSystemName", "NCI Thesaurus");

            SubstanceAdmin_Medication_Activity_TemplateId = new CdaConstant() { Name = "SubstanceAdmin_Medication_Activity_TemplateId", Value = "2.16.840.1.113883.10.20.22.4.16" };
            cdaConstantValues.Add("SubstanceAdmin_Medication_Activity_TemplateId", "2.16.840.1.113883.10.20.22.4.16");

            Medications_Section_DisplayName = new CdaConstant() { Name = "Medications_Section_DisplayName", Value = "HISTORY OF MEDICATIONS USE" };
            cdaConstantValues.Add("Medications_Section_DisplayName", "HISTORY OF MEDICATIONS USE");

            // The same value as Author_AssignedAuthor_Id_Root, under a separate key.
            Custodian_Id_Root = new CdaConstant() { Name = "Custodian_Id_Root", Value = "2.16.840.1.113883.4.6" };
            cdaConstantValues.Add("Custodian_Id_Root", "2.16.840.1.113883.4.6");

            // Shares the value "WP" with Address_PrimaryWork_Use; the two are separate keys.
            Telecom_PrimaryWork_Use = new CdaConstant() { Name = "Telecom_PrimaryWork_Use", Value = "WP" };
            cdaConstantValues.Add("Telecom_PrimaryWork_Use", "WP");

            Address_PrimaryWork_Use = new CdaConstant() { Name = "Address_PrimaryWork_Use", Value = "WP" };
            cdaConstantValues.Add("Address_PrimaryWork_Use", "WP");

            NUCC_Code_Nurse = new CdaConstant() { Name = "NUCC_Code_Nurse", Value = "163WA0400X" };
            cdaConstantValues.Add("NUCC_Code_Nurse", "163WA0400X");

            // The same code as the ADDICTION performer code at the top of this method.
            NUCC_Code_Psychologist = new CdaConstant() { Name = "NUCC_Code_Psychologist", Value = "103TA0400X" };
            cdaConstantValues.Add("NUCC_Code_Psychologist", "103TA0400X");

            NUCC_Code_Counselor = new CdaConstant() { Name = "NUCC_Code_Counselor", Value = "101YA0400X" };
            cdaConstantValues.Add("NUCC_Code_Counselor", "101YA0400X");

            NUCC_DisplayName_BehavioralHealth = new CdaConstant() { Name = "NUCC_DisplayName_BehavioralHealth", Value = "Behavioral Health" };
            cdaConstantValues.Add("NUCC_DisplayName_BehavioralHealth", "Behavioral Health");

            NUCC_CodeSystem_ProviderType = new CdaConstant() { Name = "NUCC_CodeSystem_ProviderType", Value = "2.16.840.1.113883.6.101" };
            cdaConstantValues.Add("NUCC_CodeSystem_ProviderType", "2.16.840.1.113883.6.101");

            NUCC_CodeSystemName = new CdaConstant() { Name = "NUCC_CodeSystemName", Value = "NUCC" };
            cdaConstantValues.Add("NUCC_CodeSystemName", "NUCC");

            Author_AssignedAuthor_Id_Root = new CdaConstant() { Name = "Author_AssignedAuthor_Id_Root", Value = "2.16.840.1.113883.4.6" };
            cdaConstantValues.Add("Author_AssignedAuthor_Id_Root", "2.16.840.1.113883.4.6");

            SetId = new CdaConstant() { Name = "SetId", Value = "2.16.840.1.113883.19.7" };
            cdaConstantValues.Add("SetId", "2.16.840.1.113883.19.7");

            StatusCode_Active = new CdaConstant() { Name = "StatusCode_Active", Value = "active" };
            cdaConstantValues.Add("StatusCode_Active", "active");

            StatusCode_Completed = new CdaConstant() { Name = "StatusCode_Completed", Value = "completed" };
            cdaConstantValues.Add("StatusCode_Completed", "completed");

            Medications_Title = new CdaConstant() { Name = "Medications_Title", Value = "MEDICATIONS" };
            cdaConstantValues.Add("Medications_Title", "MEDICATIONS");

            Medications_TemplateId1_Root = new CdaConstant() { Name = "Medications_TemplateId1_Root", Value = "2.16.840.1.113883.10.20.1.8" };
            cdaConstantValues.Add("Medications_TemplateId1_Root", "2.16.840.1.113883.10.20.1.8");

            Medications_TemplateId2_Root = new CdaConstant() { Name = "Medications_TemplateId2_Root", Value = "2.16.840.1.113883.10.20.22.2.1.1" };
            cdaConstantValues.Add("Medications_TemplateId2_Root", "2.16.840.1.113883.10.20.22.2.1.1");

            SubstanceAdmin_Code_Code = new CdaConstant() { Name = "SubstanceAdmin_Code_Code", Value = "10160-0" };
            cdaConstantValues.Add("SubstanceAdmin_Code_Code", "10160-0");

            SubstanceAdmin_MoodCodeEVN = new CdaConstant() { Name = "SubstanceAdmin_MoodCode", Value = "EVN" };
            // The Name and the key are the same shortened string.
            // GetByName(SubstanceAdmin_MoodCodeEVN.Name) finds "EVN", while
            // GetByName("SubstanceAdmin_MoodCodeEVN") returns an empty string.
            cdaConstantValues.Add("SubstanceAdmin_MoodCode", "EVN");

            SubstanceAdmin_ClassCode = new CdaConstant() { Name = "SubstanceAdmin_ClassCode", Value = "SBADM" };
            cdaConstantValues.Add("SubstanceAdmin_ClassCode", "SBADM");

            ConfidentialityCode_CodeSystem = new CdaConstant() { Name = "ConfidentialityCode_CodeSystem", Value = "2.16.840.1.113883.5.25" };
            cdaConstantValues.Add("ConfidentialityCode_CodeSystem", "2.16.840.1.113883.5.25");

            // The Name and key are "realmCode", not the property name, so GetByName("RealmCode")
            // returns an empty string.
            RealmCode = new CdaConstant() { Name = "realmCode", Value = "US" };
            cdaConstantValues.Add("realmCode", "US");

            TypeId_Root = new CdaConstant() { Name = "TypeId_Root", Value = "2.16.840.1.113883.1.3" };
            cdaConstantValues.Add("TypeId_Root", "2.16.840.1.113883.1.3");

            TypeId_Extension = new CdaConstant() { Name = "TypeId_Extension", Value = "POCD_HD000040" };
            cdaConstantValues.Add("TypeId_Extension", "POCD_HD000040");

            // The key uses a dot suffix and not the property name TemplateId_Root1.
            TemplateId_Root1 = new CdaConstant() { Name = "TemplateId_Root.USGeneral", Value = "2.16.840.1.113883.10.20.22.1.1" };
            cdaConstantValues.Add("TemplateId_Root.USGeneral", "2.16.840.1.113883.10.20.22.1.1");

            TemplateId_Root2 = new CdaConstant() { Name = "TemplateId_Root.CCD", Value = "2.16.840.1.113883.10.20.22.1.2" };
            cdaConstantValues.Add("TemplateId_Root.CCD", "2.16.840.1.113883.10.20.22.1.2");

            // Every document built from this value gets the same fixed root. Any per-document
            // uniqueness has to come from the extension or from the caller.
            Id_Root = new CdaConstant() { Name = "Id_Root", Value = "1.1.1.1.1.1.1.1.1" };
            cdaConstantValues.Add("Id_Root", "1.1.1.1.1.1.1.1.1");

            Id_Extension = new CdaConstant() { Name = "Id_Extension", Value = "Test CCDA" };
            cdaConstantValues.Add("Id_Extension", "Test CCDA");

            Code_Code = new CdaConstant() { Name = "Code_Code", Value = "34133-9" };
            cdaConstantValues.Add("Code_Code", "34133-9");

            // The Name and key here are "Code_CodySystem", so lookups must use that exact
            // spelling.
            Code_CodeSystem = new CdaConstant() { Name = "Code_CodySystem", Value = "2.16.840.1.113883.6.1" };
            cdaConstantValues.Add("Code_CodySystem", "2.16.840.1.113883.6.1");

            Code_CodeSystemName = new CdaConstant() { Name = "Code_CodeSystemName", Value = "LOINC" };
            cdaConstantValues.Add("Code_CodeSystemName", "LOINC");

            Code_DisplayName = new CdaConstant() { Name = "Code_DisplayName", Value = "Summarization of Episode Note" };
            // Title embeds this same wording, and neither is built from the other. A change to the
            // wording has to be made in both literal pairs by hand.
            cdaConstantValues.Add("Code_DisplayName", "Summarization of Episode Note");

            // Keep both placeholders in this text. Callers that format it pass two arguments, and
            // fewer placeholders would silently drop one argument.
            Title = new CdaConstant() { Name = "Title", Value = "A Summarization of Episode Note for patient {0} {1}" };
            cdaConstantValues.Add("Title", "A Summarization of Episode Note for patient {0} {1}");

            ConfidentialityCodeN = new CdaConstant() { Name = "ConfidentialityCodeN", Value = "N" };
            cdaConstantValues.Add("ConfidentialityCodeN", "N");

            ConfidentialityCodeR = new CdaConstant() { Name = "ConfidentialityCodeR", Value = "R" };
            cdaConstantValues.Add("ConfidentialityCodeR", "R");

            ConfidentialityCodeV = new CdaConstant() { Name = "ConfidentialityCodeV", Value = "V" };
            cdaConstantValues.Add("ConfidentialityCodeV", "V");

            LanguageCode = new CdaConstant() { Name = "LanguageCode", Value = "en-US" };
            cdaConstantValues.Add("LanguageCode", "en-US");

            RecordTarget_PatientRole_ClassCode = new CdaConstant() { Name = "RecordTarget_PatientRole_ClassCode", Value = "PAT" };
            cdaConstantValues.Add("RecordTarget_PatientRole_ClassCode", "PAT");

            RecordTarget_PatientRole_Id_Root = new CdaConstant() { Name = "RecordTarget_PatientRole_Id_Root", Value = "2.16.840.1.113883.4.1" }; //US Social Security Number
            // The dictionary holds the same value as the RecordTarget_PatientRole_Id_Root
            // property set just above. Reading the property and calling
            // GetByName("RecordTarget_PatientRole_Id_Root") give the same result.
            cdaConstantValues.Add("RecordTarget_PatientRole_Id_Root", "2.16.840.1.113883.4.1");

            // Shares the value "HP" with Telecom_PrimaryHome_Use; the two are separate keys.
            Address_PrimaryHome_Use = new CdaConstant() { Name = "Address_PrimaryHome_Use", Value = "HP" };
            cdaConstantValues.Add("Address_PrimaryHome_Use", "HP");

            AdministrativeGenderCodeM_Code = new CdaConstant() { Name = "AdministrativeGenderCodeM_Code", Value = "M" };
            cdaConstantValues.Add("AdministrativeGenderCodeM_Code", "M");

            AdministrativeGenderCodeM_DisplayName = new CdaConstant() { Name = "AdministrativeGenderCodeM_DisplayName", Value = "Male" };
            cdaConstantValues.Add("AdministrativeGenderCodeM_DisplayName", "Male");

            AdministrativeGenderCodeF_Code = new CdaConstant() { Name = "AdministrativeGenderCodeF_Code", Value = "F" };
            cdaConstantValues.Add("AdministrativeGenderCodeF_Code", "F");

            AdministrativeGenderCodeF_DisplayName = new CdaConstant() { Name = "AdministrativeGenderCodeF_DisplayName", Value = "Female" };
            cdaConstantValues.Add("AdministrativeGenderCodeF_DisplayName", "Female");

            AdministrativeGenderCode_CodeSystemName = new CdaConstant() { Name = "AdministrativeGenderCode_CodeSystemName", Value = "AdministrativeGender" };
            cdaConstantValues.Add("AdministrativeGenderCode_CodeSystemName", "AdministrativeGender");

            AdministrativeGenderCode_CodeSystem = new CdaConstant() { Name = "AdministrativeGenderCode_CodeSystem", Value = "2.16.840.1.113883.5.1" };
            cdaConstantValues.Add("AdministrativeGenderCode_CodeSystem", "2.16.840.1.113883.5.1");

            Telecom_PrimaryHome_Use = new CdaConstant() { Name = "Telecom_PrimaryHome_Use", Value = "HP" };
            // This is the last pair. Once control returns to the static constructor, every
            // property in the Constants region has been assigned exactly once.
            cdaConstantValues.Add("Telecom_PrimaryHome_Use", "HP");
        }
        #endregion
    }

}
