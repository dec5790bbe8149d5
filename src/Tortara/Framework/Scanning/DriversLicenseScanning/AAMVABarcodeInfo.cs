/*
 * Describes the data elements of an AAMVA driver's licence barcode as a fixed set of fifty
 * properties, each an AAMVABarcodeElement. The constructor runs MapElements, which fills every
 * property with a new element carrying its description and three-letter element ID, so a fresh
 * instance has no null property. FromString is the static entry point both scanner classes call
 * with the text decoded from a barcode, and it returns such a mapped instance. Both catch blocks
 * rethrow whatever they catch unchanged.
 */
using System;

namespace Tortara.Framework.Scanning.DriversLicenseScanning
{
    /// <summary>
    /// Each property is an element slot rather than a bare value: the text sits in ElementValue,
    /// and fields are best matched by ElementID rather than by description or property name.
    /// </summary>
    public class AAMVABarcodeInfo
    {
        /// <summary>
        /// VehicleClass, RestrictionCodes and EndorsmentCOdes hold the jurisdiction-specific codes
        /// (DCA, DCB, DCD); their standard counterparts are StandardVehicleClassification,
        /// StandardEndorsmentCode and StandardRestrictionCode further down.
        /// </summary>
        public AAMVABarcodeElement VehicleClass { get; set; }
        public AAMVABarcodeElement RestrictionCodes { get; set; }
        public AAMVABarcodeElement EndorsmentCOdes { get; set; }
        public AAMVABarcodeElement ExpriationDate { get; set; }
        /// <summary>
        /// LastName, FirstName and MiddleNames are the holder's own names (DCS, DAC, DAD); the
        /// alias names are LastNameAlias, GivenName and SuffixName, and whether a name was cut
        /// short is held in the separate truncation elements.
        /// </summary>
        public AAMVABarcodeElement LastName { get; set; }
        public AAMVABarcodeElement FirstName { get; set; }
        public AAMVABarcodeElement MiddleNames { get; set; }
        public AAMVABarcodeElement IssuedDate { get; set; }
        public AAMVABarcodeElement DateOfBirth { get; set; }
        /// <summary>
        /// Sex, EyeColor and Height carry the physical description; weight is split over three
        /// elements (WeightRange, WeightInPounds, WeightInKG), each with its own ID.
        /// </summary>
        public AAMVABarcodeElement Sex { get; set; }
        public AAMVABarcodeElement EyeColor { get; set; }
        public AAMVABarcodeElement Height { get; set; }
        /// <summary>
        /// StreetAddress1, City, State and Zip form the address together with StreetAddress2; State
        /// holds the jurisdiction code (DAJ).
        /// </summary>
        public AAMVABarcodeElement StreetAddress1 { get; set; }
        public AAMVABarcodeElement City { get; set; }
        public AAMVABarcodeElement State { get; set; }
        public AAMVABarcodeElement Zip { get; set; }
        /// <summary>
        /// CustomerIDNumber (DAQ) and Discriminator (DCF) are two distinct elements, so code that
        /// needs one must pick it by its own ID.
        /// </summary>
        public AAMVABarcodeElement CustomerIDNumber { get; set; }
        public AAMVABarcodeElement Discriminator { get; set; }
        public AAMVABarcodeElement Country { get; set; }
        /// <summary>
        /// These three truncation elements belong to LastName, FirstName and MiddleNames but are
        /// kept apart from them, so a name's value alone does not show whether it was truncated.
        /// </summary>
        public AAMVABarcodeElement LastNameTruncation { get; set; }
        public AAMVABarcodeElement FirstNameTruncation { get; set; }
        public AAMVABarcodeElement MiddleNameTruncation { get; set; }
        public AAMVABarcodeElement StreetAddress2 { get; set; }
        public AAMVABarcodeElement HairColor { get; set; }
        public AAMVABarcodeElement PlaceOfBirth { get; set; }
        public AAMVABarcodeElement AuditInfo { get; set; }
        public AAMVABarcodeElement InventoryControlNumber { get; set; }
        /// <summary>
        /// LastNameAlias, GivenName and SuffixName are alias (AKA) elements; GivenName is not the
        /// holder's first name, which is FirstName.
        /// </summary>
        public AAMVABarcodeElement LastNameAlias { get; set; }
        public AAMVABarcodeElement GivenName { get; set; }
        public AAMVABarcodeElement SuffixName { get; set; }
        /// <summary>
        /// NameSuffix (DCU) is the holder's own suffix, distinct from the alias SuffixName (DBS).
        /// </summary>
        public AAMVABarcodeElement NameSuffix { get; set; }
        public AAMVABarcodeElement WeightRange { get; set; }
        public AAMVABarcodeElement Ethnicity { get; set; }
        /// <summary>
        /// The Standard elements and the Desc elements pair with the jurisdiction-specific codes
        /// above: one gives the standard code, the other the jurisdiction's description text.
        /// </summary>
        public AAMVABarcodeElement StandardVehicleClassification { get; set; }
        public AAMVABarcodeElement StandardEndorsmentCode { get; set; }
        public AAMVABarcodeElement StandardRestrictionCode { get; set; }
        public AAMVABarcodeElement VehicleClassificationDesc { get; set; }
        public AAMVABarcodeElement EndorsmentCodeDesc { get; set; }
        public AAMVABarcodeElement RestrictionCodeDesc { get; set; }
        public AAMVABarcodeElement ComplianceType { get; set; }
        public AAMVABarcodeElement CardRevisionDate { get; set; }
        public AAMVABarcodeElement HAZMATEndorsmentExpirationDate { get; set; }
        public AAMVABarcodeElement LimitedDurationDocumentIndicator { get; set; }
        public AAMVABarcodeElement WeightInPounds { get; set; }
        public AAMVABarcodeElement WeightInKG { get; set; }
        /// <summary>
        /// Each of the three Under elements covers one age threshold (18, 19, 21) under its own ID,
        /// DDH to DDJ in that order.
        /// </summary>
        public AAMVABarcodeElement Under18Untill { get; set; }
        public AAMVABarcodeElement Under19Untill { get; set; }
        public AAMVABarcodeElement Under21Untill { get; set; }
        /// <summary>
        /// Both indicator elements keep their value as the text read; nothing here turns it into a
        /// flag.
        /// </summary>
        public AAMVABarcodeElement OrdanDonorIndicatior { get; set; }
        public AAMVABarcodeElement VeteranIndicator { get; set; }

        /// <summary>
        /// Returns a new mapped instance. A null infoString makes Split throw a
        /// NullReferenceException, which the catch passes on to the caller; an empty string, as the
        /// scanners pass when no barcode bytes came back, still yields a fully mapped instance.
        /// </summary>
        public static AAMVABarcodeInfo FromString(string infoString)
        {
            AAMVABarcodeInfo result;
            try
            {
                string[] barcodeRows = infoString.Split('\n');

                result = new AAMVABarcodeInfo();
    
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace, so the caller sees where Split or
                // the constructor failed.
                throw;
            }
                   
            return result;
        }

        /// <summary>
        /// MapElements runs only here, so every instance, whether built directly or through
        /// FromString, starts with all fifty properties set.
        /// </summary>
        public AAMVABarcodeInfo()
        {
            MapElements();
        }

        /// <summary>
        /// Gives each property a fresh AAMVABarcodeElement with ElementDescription and ElementID
        /// set and ElementValue left null. The fifty IDs are all distinct, so a lookup by ElementID
        /// finds at most one property.
        /// </summary>
        private void MapElements()
        {
            // Calling this again would replace every element object, dropping any ElementValue set
            // on the old ones.
            try
            {
                // Every block follows this pattern. A new element needs a property and a block
                // here with a three-letter ID not used by any other, or lookups by ID stop being
                // unique.
                VehicleClass = new AAMVABarcodeElement()
                {
                    ElementDescription = "Jurisdiction specific vehicle class",
                    ElementID = "DCA"
                };

                RestrictionCodes = new AAMVABarcodeElement()
                {
                    ElementDescription = "Jurisdiction specific restriction codes",
                    ElementID = "DCB"
                };

                EndorsmentCOdes = new AAMVABarcodeElement()
                {
                    ElementDescription = "Jurisdiction specific endorsement codes",
                    ElementID = "DCD"
                };

                // Date elements such as DBA, DBD and DBB get their value as plain text like any
                // other; this class has no date type and parses no format.
                ExpriationDate = new AAMVABarcodeElement()
                {
                    ElementDescription = "Document Expiration Date",
                    ElementID = "DBA"
                };

                LastName = new AAMVABarcodeElement()
                {
                    ElementDescription = "Customer Family Name",
                    ElementID = "DCS"
                };
                FirstName = new AAMVABarcodeElement()
                {
                    ElementDescription = "Customer First Name",
                    ElementID = "DAC"
                };
                MiddleNames = new AAMVABarcodeElement()
                {
                    ElementDescription = "Customer Middle Name(s)",
                    ElementID = "DAD"
                };
                IssuedDate = new AAMVABarcodeElement()
                {
                    ElementDescription = "Document Issue Date",
                    ElementID = "DBD"
                };
                DateOfBirth = new AAMVABarcodeElement()
                {
                    ElementDescription = "Date of Birth",
                    ElementID = "DBB"
                };
                Sex = new AAMVABarcodeElement()
                {
                    ElementDescription = "PhysicalDescription-Sex",
                    ElementID = "DBC"
                };
                EyeColor = new AAMVABarcodeElement()
                {
                    ElementDescription = "Physical Description-Eye Color",
                    ElementID = "DAY"
                };
                Height = new AAMVABarcodeElement()
                {
                    ElementDescription = "Physical Description-Height",
                    ElementID = "DAU"
                };
                StreetAddress1 = new AAMVABarcodeElement()
                {
                    ElementDescription = "Address - Street1",
                    ElementID = "DAG"
                };
                City = new AAMVABarcodeElement()
                {
                    ElementDescription = "Address - City",
                    ElementID = "DAI"
                };
                // This description uses an en dash where its neighbours use a hyphen, so comparing
                // descriptions as strings can miss; compare ElementID instead.
                State = new AAMVABarcodeElement()
                {
                    ElementDescription = "Address – Jurisdiction Code",
                    ElementID = "DAJ"
                };
                Zip = new AAMVABarcodeElement()
                {
                    ElementDescription = "Address - Postal Code",
                    ElementID = "DAK"
                };
                CustomerIDNumber = new AAMVABarcodeElement()
                {
                    ElementDescription = "Customer ID Number",
                    ElementID = "DAQ"
                };
                Discriminator = new AAMVABarcodeElement()
                {
                    ElementDescription = "Document Discriminator",
                    ElementID = "DCF"
                };
                Country = new AAMVABarcodeElement()
                {
                    ElementDescription = "Country Identification",
                    ElementID = "DCG"
                };
                LastNameTruncation = new AAMVABarcodeElement()
                {
                    ElementDescription = "Family Name Truncation",
                    ElementID = "DDE"
                };
                FirstNameTruncation = new AAMVABarcodeElement()
                {
                    ElementDescription = "First Name Truncation",
                    ElementID = "DDF"
                };
                MiddleNameTruncation = new AAMVABarcodeElement()
                {
                    ElementDescription = "Middle Name Truncation",
                    ElementID = "DDG"
                };
                StreetAddress2 = new AAMVABarcodeElement()
                {
                    ElementDescription = "Address - Street2",
                    ElementID = "DAH"
                };
                HairColor = new AAMVABarcodeElement()
                {
                    ElementDescription = "Hair Color",
                    ElementID = "DAZ"
                };
                PlaceOfBirth = new AAMVABarcodeElement()
                {
                    ElementDescription = "Place Of Birth",
                    ElementID = "DCI"
                };
                AuditInfo = new AAMVABarcodeElement()
                {
                    ElementDescription = "Audit Information",
                    ElementID = "DCJ"
                };
                InventoryControlNumber = new AAMVABarcodeElement()
                {
                    ElementDescription = "Inventory Control Number",
                    ElementID = "DCK"
                };
                LastNameAlias = new AAMVABarcodeElement()
                {
                    ElementDescription = "Alias / AKA Family Name",
                    ElementID = "DBN"
                };
                GivenName = new AAMVABarcodeElement()
                {
                    ElementDescription = "Alias / AKA Given Name",
                    ElementID = "DBG"
                };
                SuffixName = new AAMVABarcodeElement()
                {
                    ElementDescription = "Alias / AKA Suffix Name",
                    ElementID = "DBS"
                };
                NameSuffix = new AAMVABarcodeElement()
                {
                    ElementDescription = "Name SUffix",
                    ElementID = "DCU"
                };
                WeightRange = new AAMVABarcodeElement()
                {
                    ElementDescription = "Physical Description - Weight Range",
                    ElementID = "DCE"
                };
                Ethnicity = new AAMVABarcodeElement()
                {
                    ElementDescription = "Race / Ethnicity",
                    ElementID = "DCL"
                };
                StandardVehicleClassification = new AAMVABarcodeElement()
                {
                    ElementDescription = "Standard Vehicle Classification",
                    ElementID = "DCM"
                };
                StandardEndorsmentCode = new AAMVABarcodeElement()
                {
                    ElementDescription = "Standard Endorsement Code",
                    ElementID = "DCN"
                };
                StandardRestrictionCode = new AAMVABarcodeElement()
                {
                    ElementDescription = "Standard Restriction Code",
                    ElementID = "DCO"
                };
                VehicleClassificationDesc = new AAMVABarcodeElement()
                {
                    ElementDescription = "Jurisdiction specific vehicle classification description",
                    ElementID = "DCP"
                };
                EndorsmentCodeDesc = new AAMVABarcodeElement()
                {
                    ElementDescription = "Jurisdiction specific endorsement code description",
                    ElementID = "DCQ"
                };
                RestrictionCodeDesc = new AAMVABarcodeElement()
                {
                    ElementDescription = "Jurisdiction specific restriction code description",
                    ElementID = "DCR"
                };
                ComplianceType = new AAMVABarcodeElement()
                {
                    ElementDescription = "Compliance Types",
                    ElementID = "DDA"
                };
                CardRevisionDate = new AAMVABarcodeElement()
                {
                    ElementDescription = "Card Revision Date",
                    ElementID = "DDB"
                };
                HAZMATEndorsmentExpirationDate = new AAMVABarcodeElement()
                {
                    ElementDescription = "HAZMAT Endorsement Expiration Date",
                    ElementID = "DDC"
                };
                LimitedDurationDocumentIndicator = new AAMVABarcodeElement()
                {
                    ElementDescription = "Limited Duration Document Indicator",
                    ElementID = "DDD"
                };
                // WeightInPounds and WeightInKG are separate elements; nothing here converts
                // between them or relates them to WeightRange (DCE).
                WeightInPounds = new AAMVABarcodeElement()
                {
                    ElementDescription = "Weight(pounds)",
                    ElementID = "DAW"
                };
                WeightInKG = new AAMVABarcodeElement()
                {
                    ElementDescription = "Weight(kilograms)",
                    ElementID = "DAX"
                };
                // The three age-threshold elements take DDH, DDI and DDJ in the same order as
                // their 18, 19 and 21 properties.
                Under18Untill = new AAMVABarcodeElement()
                {
                    ElementDescription = "Under 18 until",
                    ElementID = "DDH"
                };
                Under19Untill = new AAMVABarcodeElement()
                {
                    ElementDescription = "Under 19 until",
                    ElementID = "DDI"
                };
                Under21Untill = new AAMVABarcodeElement()
                {
                    ElementDescription = "Under 21 until",
                    ElementID = "DDJ"
                };
                OrdanDonorIndicatior = new AAMVABarcodeElement()
                {
                    ElementDescription = "Organ Donor Indicator",
                    ElementID = "DDK"
                };
                // This is the last of the fifty assignments, with DDL.
                VeteranIndicator = new AAMVABarcodeElement()
                {
                    ElementDescription = "Veteran Indicator",
                    ElementID = "DDL"
                };
            }
            catch (Exception)
            {

                // Every assigned value is a literal, so this catch only passes on whatever the
                // runtime raises, with its stack trace kept.
                throw;
            }
            

              
        }
    }
}
