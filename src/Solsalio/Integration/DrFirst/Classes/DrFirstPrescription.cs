/*
 * Turns one prescription XML element into an object tree: a top-level record of status flags,
 * identifiers and dates kept as raw text, with Patient, Provider and Preparer children and a Sig
 * child that owns a Drug. The static FromXML reads the element with LINQ to XML. It requires the
 * top-level and party fields and fills missing or empty Sig and Drug values with "0", "" or 0.
 * Patient, Provider, Preparer and Drug IDs and the Sig duration are parsed with Convert, so text
 * that is not a number fails the whole read. The Dose setter rewrites fraction and mixed-number
 * text as decimal text, so the stored dose can differ from the XML.
 */
using Tortara.Framework.ExceptionManagement;
using System;
using Microsoft.Data.SqlClient;
using System.Xml.Linq;

namespace Solsalio.Integration.DrFirst.Classes
{
    /// <summary>
    /// These serializer attributes only matter when XmlSerializer handles the type; FromXML reads
    /// the XML by hand and does not use them. XmlRoot with an empty namespace makes a serialized
    /// instance a root element with no namespace.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class DrFirstPrescription     
    {
        /// <summary>
        /// Passed as the class name and, through methodName, also as the method name in the
        /// TortaraException that FromXML raises or extends.
        /// </summary>
        private const string CLASS_NAME = "DrFirstPrescription";
        /// <summary>
        /// The status flags here and below keep the raw element text; nothing in this class turns
        /// them into booleans, so callers compare the strings themselves.
        /// </summary>
        private string deletedField;

        private string voidedField;

        private string deniedField;

        /// <summary>
        /// The prescription's own RcopiaID stays text, unlike the Patient, Provider, Preparer and
        /// Drug IDs, which FromXML parses to long.
        /// </summary>
        private string rcopiaIDField;

        private string externalIDField;

        private string needsReviewField;

        /// <summary>
        /// FromXML creates a new Patient, Provider and Preparer for each prescription and fills
        /// them field by field, so each prescription owns its own instances.
        /// </summary>
        private PrescriptionPatient patientField;

        private PrescriptionProvider providerField;

        private PrescriptionPreparer preparerField;

        private PrescriptionSig sigField;

        /// <summary>
        /// Dates are stored exactly as the XML text, with no parsing, so an empty element gives an
        /// empty string rather than a default date, and no format is checked here.
        /// </summary>
        private string createdDateField;

        private string completedDateField;

        private string signedDateField;

        private string stopDateField;

        private string lastModifiedByField;

        private string lastModifiedDateField;

        /// <summary>
        /// Height and weight are likewise unparsed text, with no unit split out.
        /// </summary>
        private string heightField;

        private string weightField;

        private string intendedUseField;

        public string Deleted
        {
            get
            {
                return this.deletedField;
            }
            set
            {
                this.deletedField = value;
            }
        }

        public string Voided
        {
            get
            {
                return this.voidedField;
            }
            set
            {
                this.voidedField = value;
            }
        }

        public string Denied
        {
            get
            {
                return this.deniedField;
            }
            set
            {
                this.deniedField = value;
            }
        }

        public string RcopiaID
        {
            get
            {
                return this.rcopiaIDField;
            }
            set
            {
                this.rcopiaIDField = value;
            }
        }

        public string ExternalID
        {
            get
            {
                return this.externalIDField;
            }
            set
            {
                this.externalIDField = value;
            }
        }

        public string NeedsReview
        {
            get
            {
                return this.needsReviewField;
            }
            set
            {
                this.needsReviewField = value;
            }
        }

        public PrescriptionPatient Patient
        {
            get
            {
                return this.patientField;
            }
            set
            {
                this.patientField = value;
            }
        }

        public PrescriptionProvider Provider
        {
            get
            {
                return this.providerField;
            }
            set
            {
                this.providerField = value;
            }
        }

        public PrescriptionPreparer Preparer
        {
            get
            {
                return this.preparerField;
            }
            set
            {
                this.preparerField = value;
            }
        }

        public PrescriptionSig Sig
        {
            get
            {
                return this.sigField;
            }
            set
            {
                this.sigField = value;
            }
        }

        public string CreatedDate
        {
            get
            {
                return this.createdDateField;
            }
            set
            {
                this.createdDateField = value;
            }
        }

        public string CompletedDate
        {
            get
            {
                return this.completedDateField;
            }
            set
            {
                this.completedDateField = value;
            }
        }

        public string SignedDate
        {
            get
            {
                return this.signedDateField;
            }
            set
            {
                this.signedDateField = value;
            }
        }

        public string StopDate
        {
            get
            {
                return this.stopDateField;
            }
            set
            {
                this.stopDateField = value;
            }
        }

        public string LastModifiedBy
        {
            get
            {
                return this.lastModifiedByField;
            }
            set
            {
                this.lastModifiedByField = value;
            }
        }

        public string LastModifiedDate
        {
            get
            {
                return this.lastModifiedDateField;
            }
            set
            {
                this.lastModifiedDateField = value;
            }
        }

        public string Height
        {
            get
            {
                return this.heightField;
            }
            set
            {
                this.heightField = value;
            }
        }

        public string Weight
        {
            get
            {
                return this.weightField;
            }
            set
            {
                this.weightField = value;
            }
        }

        public string IntendedUse
        {
            get
            {
                return this.intendedUseField;
            }
            set
            {
                this.intendedUseField = value;
            }
        }

        /// <summary>
        /// Builds a prescription from one prescription element. The top-level fields and the
        /// Patient, Provider and Preparer children are required. If any of them is missing, reading
        /// .Value on null throws, and the error comes back as a TortaraException. The Sig fields
        /// are optional one by one, but the Sig element itself and its Drug child must be present,
        /// because only the leaf elements are checked for null.
        /// </summary>
        public static DrFirstPrescription FromXML(XElement rootElement)
        {
            // methodName takes the class-name constant, so both the class and method arguments of
            // any TortaraException built below carry the same text.
            string methodName = CLASS_NAME;

            try
            {
                // Filled in place; if any later read throws, this partly filled object is dropped
                // and never returned.
                DrFirstPrescription retObj = new DrFirstPrescription();

                // Element returns only the first child with this exact, case-sensitive name and no
                // namespace, so children in an XML namespace are not found. An empty element such
                // as <Deleted/> gives an empty string.
                retObj.Deleted = rootElement.Element("Deleted").Value;
                retObj.Voided = rootElement.Element("Voided").Value;
                retObj.Denied = rootElement.Element("Denied").Value;
                retObj.RcopiaID = rootElement.Element("RcopiaID").Value;
                retObj.ExternalID = rootElement.Element("ExternalID").Value;
                retObj.NeedsReview = rootElement.Element("NeedsReview").Value;
                retObj.CreatedDate = rootElement.Element("CreatedDate").Value;
                retObj.CompletedDate = rootElement.Element("CompletedDate").Value;
                retObj.SignedDate = rootElement.Element("SignedDate").Value;
                retObj.StopDate = rootElement.Element("StopDate").Value;
                retObj.LastModifiedBy = rootElement.Element("LastModifiedBy").Value;
                retObj.LastModifiedDate = rootElement.Element("LastModifiedDate").Value;
                retObj.Height = rootElement.Element("Height").Value;
                retObj.Weight = rootElement.Element("Weight").Value;
                retObj.IntendedUse = rootElement.Element("IntendedUse").Value;

                // The child object must exist before its properties are set, because the Patient
                // property starts out null and the next line would throw on it.
                retObj.Patient = new PrescriptionPatient();
                // Convert.ToInt64 means an empty RcopiaID throws FormatException and a value
                // beyond the long range throws OverflowException; both are wrapped by the general
                // catch. For example, "12345" becomes 12345.
                retObj.Patient.RcopiaID = Convert.ToInt64(rootElement.Element("Patient").Element("RcopiaID").Value);
                // Convert.ToString on a string returns it as it is, so the text fields here keep
                // the exact element text, including an empty value.
                retObj.Patient.ExternalID = Convert.ToString(rootElement.Element("Patient").Element("ExternalID").Value);
                retObj.Patient.RcopiaPracticeID = Convert.ToInt64(rootElement.Element("Patient").Element("RcopiaPracticeID").Value);
                retObj.Patient.FirstName = Convert.ToString(rootElement.Element("Patient").Element("FirstName").Value);
                retObj.Patient.LastName = Convert.ToString(rootElement.Element("Patient").Element("LastName").Value);

                // Provider is read the same way as Patient. Only RcopiaID is numeric; NPI and DEA
                // stay text, so any leading zeros survive.
                retObj.Provider = new PrescriptionProvider();
                retObj.Provider.RcopiaID = Convert.ToInt64(rootElement.Element("Provider").Element("RcopiaID").Value);
                retObj.Provider.Username = Convert.ToString(rootElement.Element("Provider").Element("Username").Value);
                retObj.Provider.ExternalID = Convert.ToString(rootElement.Element("Provider").Element("ExternalID").Value);
                retObj.Provider.FirstName = Convert.ToString(rootElement.Element("Provider").Element("FirstName").Value);
                retObj.Provider.LastName = Convert.ToString(rootElement.Element("Provider").Element("LastName").Value);
                retObj.Provider.NPI = Convert.ToString(rootElement.Element("Provider").Element("NPI").Value);
                retObj.Provider.DEA = Convert.ToString(rootElement.Element("Provider").Element("DEA").Value);

                // Preparer follows the same required-child rules as Provider, without NPI and DEA.
                retObj.Preparer = new PrescriptionPreparer();
                retObj.Preparer.RcopiaID = Convert.ToInt64(rootElement.Element("Preparer").Element("RcopiaID").Value);
                retObj.Preparer.Username = Convert.ToString(rootElement.Element("Preparer").Element("Username").Value);
                retObj.Preparer.ExternalID = Convert.ToString(rootElement.Element("Preparer").Element("ExternalID").Value);
                retObj.Preparer.FirstName = Convert.ToString(rootElement.Element("Preparer").Element("FirstName").Value);
                retObj.Preparer.LastName = Convert.ToString(rootElement.Element("Preparer").Element("LastName").Value);

                // From here on, each field checks for a missing or empty element and falls back to
                // a default, so an incomplete Sig still produces an object. The Sig element itself
                // is looked up on every line without a check.
                retObj.Sig = new PrescriptionSig();

                // Dose defaults to "0" rather than empty. Whichever text is chosen passes through
                // the Dose setter's ConvertFractionDose, so "1/2" is stored as "0.5".
                retObj.Sig.Dose = 
                    (rootElement.Element("Sig").Element("Dose") != null && 
                     rootElement.Element("Sig").Element("Dose").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("Dose").Value) : "0";

                // Unit and text fields default to an empty string, so after parsing they are never
                // null, while the number-like text fields default to "0".
                retObj.Sig.DoseUnit = 
                    (rootElement.Element("Sig").Element("DoseUnit") != null && 
                      rootElement.Element("Sig").Element("DoseUnit").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("DoseUnit").Value) : "";
                
                retObj.Sig.Route = 
                       (rootElement.Element("Sig").Element("Route") != null && 
                         rootElement.Element("Sig").Element("Route").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("Route").Value) : "";
                
                retObj.Sig.DoseTiming = 
                       (rootElement.Element("Sig").Element("DoseTiming") != null && 
                         rootElement.Element("Sig").Element("DoseTiming").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("DoseTiming").Value) : "";
                
                retObj.Sig.DoseOther = 
                        (rootElement.Element("Sig").Element("DoseOther") != null && 
                          rootElement.Element("Sig").Element("DoseOther").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("DoseOther").Value) : "";

                // Duration is the only int field in Sig. "7" gives 7, "7.5" throws FormatException
                // and fails the whole prescription, and a missing or empty element gives 0.
                retObj.Sig.Duration = (rootElement.Element("Sig").Element("Duration") != null && rootElement.Element("Sig").Element("Duration").Value != "") ? Convert.ToInt32(rootElement.Element("Sig").Element("Duration").Value) : 0;
                
                // Quantity stays text with a "0" default, so a decimal quantity such as "2.5"
                // passes through unparsed.
                retObj.Sig.Quantity = 
                           (rootElement.Element("Sig").Element("Quantity") != null && 
                             rootElement.Element("Sig").Element("Quantity").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("Quantity").Value) : "0";
                
                retObj.Sig.QuantityUnit =
                          (rootElement.Element("Sig").Element("QuantityUnit") != null && 
                           rootElement.Element("Sig").Element("QuantityUnit").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("QuantityUnit").Value) : "";
                
                // Refills likewise defaults to "0" and is not checked as a number, so any text the
                // element holds is kept.
                retObj.Sig.Refills = 
                          (rootElement.Element("Sig").Element("Refills") != null && 
                           rootElement.Element("Sig").Element("Refills").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("Refills").Value) : "0";
                
                // A missing or empty flag becomes an empty string, which callers can tell apart
                // from any explicit value the XML carried.
                retObj.Sig.SubstitutionPermitted = 
                           ((rootElement.Element("Sig").Element("SubstitutionPermitted") != null)
                             && (rootElement.Element("Sig").Element("SubstitutionPermitted").Value != "")) 
                                 ? Convert.ToString(rootElement.Element("Sig").Element("SubstitutionPermitted").Value) : "";
                
                retObj.Sig.OtherNotes = 
                            (rootElement.Element("Sig").Element("OtherNotes") != null && 
                             rootElement.Element("Sig").Element("OtherNotes").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("OtherNotes").Value) : "";
                
                retObj.Sig.PatientNotes = 
                             (rootElement.Element("Sig").Element("PatientNotes") != null && 
                              rootElement.Element("Sig").Element("PatientNotes").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("PatientNotes").Value) : "";
                
                retObj.Sig.MaximumDailyDose = 
                             (rootElement.Element("Sig").Element("MaximumDailyDose") != null && 
                              rootElement.Element("Sig").Element("MaximumDailyDose").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("MaximumDailyDose").Value) : "";
                
                retObj.Sig.MaximumDailyDoseUnit = 
                             (rootElement.Element("Sig").Element("MaximumDailyDoseUnit") != null && 
                              rootElement.Element("Sig").Element("MaximumDailyDoseUnit").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("MaximumDailyDoseUnit").Value) : "";
                
                retObj.Sig.Comments = 
                             (rootElement.Element("Sig").Element("Comments") != null && 
                              rootElement.Element("Sig").Element("Comments").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("Comments").Value) : "";

                // Drug is created after the Sig fields above and before its own fields below. The
                // lookups that follow reach Sig and then Drug without a check, so both elements
                // must exist in the input.
                retObj.Sig.Drug = new PrescriptionSigDrug();

                // NDCID keeps its exact text, including any leading zeros, and is empty when
                // missing.
                retObj.Sig.Drug.NDCID = 
                    (rootElement.Element("Sig").Element("Drug").Element("NDCID") != null && 
                    rootElement.Element("Sig").Element("Drug").Element("NDCID").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("Drug").Element("NDCID").Value) : "";
                
                // FirstDataBankMedID and RxnormID are text with a "0" default, while the other
                // drug text fields default to empty.
                retObj.Sig.Drug.FirstDataBankMedID = 
                    (rootElement.Element("Sig").Element("Drug").Element("FirstDataBankMedID") != null && 
                     rootElement.Element("Sig").Element("Drug").Element("FirstDataBankMedID").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("Drug").Element("FirstDataBankMedID").Value) : "0";
                
                // The drug RcopiaID is parsed as a long and defaults to 0, so afterwards an absent
                // ID and an explicit "0" look the same. Text that is not a number throws and is
                // wrapped.
                retObj.Sig.Drug.RcopiaID = 
                           (rootElement.Element("Sig").Element("Drug").Element("RcopiaID") != null && 
                                     rootElement.Element("Sig").Element("Drug").Element("RcopiaID").Value != "") ? Convert.ToInt64(rootElement.Element("Sig").Element("Drug").Element("RcopiaID").Value) : 0;
                
                retObj.Sig.Drug.RxnormID = 
                           (rootElement.Element("Sig").Element("Drug").Element("RxnormID") != null && 
                                    rootElement.Element("Sig").Element("Drug").Element("RxnormID").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("Drug").Element("RxnormID").Value) : "0";
                
                retObj.Sig.Drug.RxnormIDType = 
                           (rootElement.Element("Sig").Element("Drug").Element("RxnormIDType") != null && 
                            rootElement.Element("Sig").Element("Drug").Element("RxnormIDType").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("Drug").Element("RxnormIDType").Value) : "";
                
                retObj.Sig.Drug.DrugDescription = 
                           (rootElement.Element("Sig").Element("Drug").Element("DrugDescription") != null && 
                            rootElement.Element("Sig").Element("Drug").Element("DrugDescription").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("Drug").Element("DrugDescription").Value) : "";
                
                retObj.Sig.Drug.BrandName =
                           (rootElement.Element("Sig").Element("Drug").Element("BrandName") != null && 
                            rootElement.Element("Sig").Element("Drug").Element("BrandName").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("Drug").Element("BrandName").Value) : "";
                
                retObj.Sig.Drug.GenericName =
                           (rootElement.Element("Sig").Element("Drug").Element("GenericName") != null && 
                            rootElement.Element("Sig").Element("Drug").Element("GenericName").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("Drug").Element("GenericName").Value) : "";
                
                retObj.Sig.Drug.Schedule =
                           (rootElement.Element("Sig").Element("Drug").Element("Schedule") != null && 
                            rootElement.Element("Sig").Element("Drug").Element("Schedule").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("Drug").Element("Schedule").Value) : "";
                
                retObj.Sig.Drug.BrandType =
                           (rootElement.Element("Sig").Element("Drug").Element("BrandType") != null && 
                            rootElement.Element("Sig").Element("Drug").Element("BrandType").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("Drug").Element("BrandType").Value) : "";
                
                retObj.Sig.Drug.LegendStatus =
                           (rootElement.Element("Sig").Element("Drug").Element("LegendStatus") != null && 
                            rootElement.Element("Sig").Element("Drug").Element("LegendStatus").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("Drug").Element("LegendStatus").Value) : "";
                
                retObj.Sig.Drug.Route =
                           (rootElement.Element("Sig").Element("Drug").Element("Route") != null && 
                            rootElement.Element("Sig").Element("Drug").Element("Route").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("Drug").Element("Route").Value) : "";
                
                retObj.Sig.Drug.Form = 
                           (rootElement.Element("Sig").Element("Drug").Element("Form") != null && 
                            rootElement.Element("Sig").Element("Drug").Element("Form").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("Drug").Element("Form").Value) : "";

                // Strength defaults to empty like the other drug text fields, and nothing here
                // checks it against Dose or DoseUnit.
                retObj.Sig.Drug.Strength = 
                           (rootElement.Element("Sig").Element("Drug").Element("Strength") != null && 
                             rootElement.Element("Sig").Element("Drug").Element("Strength").Value != "") ? Convert.ToString(rootElement.Element("Sig").Element("Drug").Element("Strength").Value) : "";
                // Reached only when every required read and every conversion succeeded.
                return retObj;
            }
            catch (TortaraException ex)
            {
                // Adds this class to the exception's call stack and rethrows the same exception
                // object, so it is not wrapped a second time.
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                // A SqlException is handed to a new TortaraException with an empty message, along
                // with the class and method names.
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                // Any other failure is wrapped, including null elements, bad numbers and overflow.
                // Callers therefore only need to handle TortaraException.
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }

        }
    }

    /// <summary>
    /// Holds the values of the Patient child. The two IDs are longs, so FromXML has already checked
    /// that they are numbers, while the names and ExternalID stay text.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PrescriptionPatient
    {

        /// <summary>
        /// FromXML gives this no default: the element must hold text that parses as a long.
        /// </summary>
        private long rcopiaIDField;

        private string externalIDField;

        private long rcopiaPracticeIDField;

        private string firstNameField;

        private string lastNameField;

        public long RcopiaID
        {
            get
            {
                return this.rcopiaIDField;
            }
            set
            {
                this.rcopiaIDField = value;
            }
        }

        public string ExternalID
        {
            get
            {
                return this.externalIDField;
            }
            set
            {
                this.externalIDField = value;
            }
        }

        public long RcopiaPracticeID
        {
            get
            {
                return this.rcopiaPracticeIDField;
            }
            set
            {
                this.rcopiaPracticeIDField = value;
            }
        }

        public string FirstName
        {
            get
            {
                return this.firstNameField;
            }
            set
            {
                this.firstNameField = value;
            }
        }

        public string LastName
        {
            get
            {
                return this.lastNameField;
            }
            set
            {
                this.lastNameField = value;
            }
        }
    }

    /// <summary>
    /// Holds the values of the Provider child. RcopiaID is its only numeric field; the rest is
    /// copied as text.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PrescriptionProvider
    {

        private long rcopiaIDField;

        private string usernameField;

        private string externalIDField;

        /// <summary>
        /// NPI and DEA are kept as text, and FromXML requires both elements to be present, even if
        /// they are empty.
        /// </summary>
        private string nPIField;

        private string firstNameField;

        private string lastNameField;

        private string dEAField;

        public long RcopiaID
        {
            get
            {
                return this.rcopiaIDField;
            }
            set
            {
                this.rcopiaIDField = value;
            }
        }

        public string Username
        {
            get
            {
                return this.usernameField;
            }
            set
            {
                this.usernameField = value;
            }
        }

        public string ExternalID
        {
            get
            {
                return this.externalIDField;
            }
            set
            {
                this.externalIDField = value;
            }
        }

        public string NPI
        {
            get
            {
                return this.nPIField;
            }
            set
            {
                this.nPIField = value;
            }
        }

        public string FirstName
        {
            get
            {
                return this.firstNameField;
            }
            set
            {
                this.firstNameField = value;
            }
        }

        public string LastName
        {
            get
            {
                return this.lastNameField;
            }
            set
            {
                this.lastNameField = value;
            }
        }

        public string DEA
        {
            get
            {
                return this.dEAField;
            }
            set
            {
                this.dEAField = value;
            }
        }
    }

    /// <summary>
    /// Holds the values of the Preparer child, with the same shape as Provider minus NPI and DEA.
    /// FromXML requires all five elements.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PrescriptionPreparer
    {

        private long rcopiaIDField;

        private string usernameField;

        private string externalIDField;

        private string firstNameField;

        private string lastNameField;

        public long RcopiaID
        {
            get
            {
                return this.rcopiaIDField;
            }
            set
            {
                this.rcopiaIDField = value;
            }
        }

        public string Username
        {
            get
            {
                return this.usernameField;
            }
            set
            {
                this.usernameField = value;
            }
        }

        public string ExternalID
        {
            get
            {
                return this.externalIDField;
            }
            set
            {
                this.externalIDField = value;
            }
        }

        public string FirstName
        {
            get
            {
                return this.firstNameField;
            }
            set
            {
                this.firstNameField = value;
            }
        }

        public string LastName
        {
            get
            {
                return this.lastNameField;
            }
            set
            {
                this.lastNameField = value;
            }
        }
    }

    /// <summary>
    /// Holds the Sig child and its Drug. Every property stores its value as given except Dose,
    /// whose setter rewrites it, so reading Dose back may not return the text that was assigned.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PrescriptionSig
    {
               
        /// <summary>
        /// Null until assigned. FromXML sets it only after the other Sig fields are filled.
        /// </summary>
        private PrescriptionSigDrug drugField;

        private string actionField;

        private string doseField;

        private string doseUnitField;

        private string routeField;

        private string doseTimingField;

        private string doseOtherField;

        private int durationField;

        private string quantityField;

        private string quantityUnitField;

        private string refillsField;

        private string substitutionPermittedField;

        private string otherNotesField;

        private string patientNotesField;

        private string maximumDailyDoseField;

        private string maximumDailyDoseUnitField;

        private string commentsField;

        public PrescriptionSigDrug Drug
        {
            get
            {
                return this.drugField;
            }
            set
            {
                this.drugField = value;
            }
        }


        /// <summary>
        /// FromXML never sets Action, so after parsing it stays null unless other code assigns it.
        /// </summary>
        public string Action
        {
            get
            {
                return this.actionField;
            }
            set
            {
                this.actionField = value;
            }
        }

        public string Dose
        {
            get
            {
                return this.doseField;
            }
            set
            {
                // Every assignment goes through ConvertFractionDose, including FromXML's "0"
                // default and any value set through the property by a serializer. Assigning null
                // throws, because the conversion calls ToString on it.
                this.doseField = ConvertFractionDose(value);
            }
        }

        public string DoseUnit
        {
            get
            {
                return this.doseUnitField;
            }
            set
            {
                this.doseUnitField = value;
            }
        }

        public string Route
        {
            get
            {
                return this.routeField;
            }
            set
            {
                this.routeField = value;
            }
        }

        public string DoseTiming
        {
            get
            {
                return this.doseTimingField;
            }
            set
            {
                this.doseTimingField = value;
            }
        }

        public string DoseOther
        {
            get
            {
                return this.doseOtherField;
            }
            set
            {
                this.doseOtherField = value;
            }
        }

        /// <summary>
        /// Whole units only, since FromXML parses it with Convert.ToInt32; zero stands for both an
        /// absent and an explicit zero.
        /// </summary>
        public int Duration
        {
            get
            {
                return this.durationField;
            }
            set
            {
                this.durationField = value;
            }
        }

        public string Quantity
        {
            get
            {
                return this.quantityField;
            }
            set
            {
                this.quantityField = value;
            }
        }

        public string QuantityUnit
        {
            get
            {
                return this.quantityUnitField;
            }
            set
            {
                this.quantityUnitField = value;
            }
        }

        /// <summary>
        /// Text, not a number; FromXML supplies "0" when the element is missing or empty.
        /// </summary>
        public string Refills
        {
            get
            {
                return this.refillsField;
            }
            set
            {
                this.refillsField = value;
            }
        }

        public string SubstitutionPermitted
        {
            get
            {
                return this.substitutionPermittedField;
            }
            set
            {
                this.substitutionPermittedField = value;
            }
        }

        public string OtherNotes
        {
            get
            {
                return this.otherNotesField;
            }
            set
            {
                this.otherNotesField = value;
            }
        }

        public string PatientNotes
        {
            get
            {
                return this.patientNotesField;
            }
            set
            {
                this.patientNotesField = value;
            }
        }

        public string MaximumDailyDose
        {
            get
            {
                return this.maximumDailyDoseField;
            }
            set
            {
                this.maximumDailyDoseField = value;
            }
        }

        public string MaximumDailyDoseUnit
        {
            get
            {
                return this.maximumDailyDoseUnitField;
            }
            set
            {
                this.maximumDailyDoseUnitField = value;
            }
        }

        public string Comments
        {
            get
            {
                return this.commentsField;
            }
            set
            {
                this.commentsField = value;
            }
        }

        /// <summary>
        /// Returns the text of a double. Plain numbers go through decimal and back, so "2.50"
        /// becomes "2.5". Other text is split on spaces and slashes: two integer parts form a
        /// fraction and three form a mixed number. Anything else leaves result at 0, so "two"
        /// becomes "0".
        /// </summary>
        public string ConvertFractionDose(string dose)
        {
            try
            {
                double result;

                // Which text counts as a plain number depends on the current culture. On failure
                // TryParse sets result to 0, and that 0 is returned when no pattern below matches.
                if (!double.TryParse(dose, out result))
                {
                    // Splitting on both separators gives three parts for "1 1/2" and two for
                    // "1/2". A double space produces an empty part and so an extra element, which
                    // fails the length test below and gives "0".
                    string[] split = dose.ToString().Split(' ', '/');

                    int whole;
                    int numerator;

                    // The first two parts must both be integers before either formula runs; for
                    // example, "a/2" fails here and returns "0".
                    if ((split.Length == 2 || split.Length == 3) && (int.TryParse(split[0], out whole)) && int.TryParse(split[1], out numerator))
                    {
                        // Two parts: "3/4" gives 3 / 4 = 0.75. The cast to double avoids integer
                        // division, which would give 0. A zero second part gives infinity rather
                        // than an exception.
                        if (split.Length == 2)
                            result = (double)whole / numerator;

                        int denominator;

                        // Three parts: "1 1/2" gives 1 + 1/2 = 1.5, and "1/2/3" also has three
                        // parts and gives 1 + 2/3. If the third part is not an integer, result
                        // keeps the 0 from the failed TryParse.
                        if (split.Length == 3 && int.TryParse(split[2], out denominator))
                            result = whole + (double)numerator / denominator;
                    }
                }
                else
                {
                    // Decimal parsing is stricter than the double check above, so some text that
                    // passed it, such as exponent notation, throws here and goes up to the caller.
                    result = (double)Convert.ToDecimal(dose);
                }

                // Formatted with the current culture, so the decimal separator in the stored dose
                // follows the thread's culture.
                return result.ToString();
            }
            catch (Exception)
            {
                // Rethrows the exception unchanged and keeps its stack trace. When the call comes
                // from FromXML, the failure then reaches its general catch and is wrapped there.
                throw;
            }
        }
    }

}
