// Stand-in for the HL7SDK library, written from the project's callers (Tortara.Framework.Common CCDFileImport,
// ItemGetter): a CCD (HL7 CDA R2 XML, namespace urn:hl7-org:v3) is loaded and the parts the
// callers read are given: the record target's patient role (addresses, telecoms, patient name,
// gender, birth time, marital status, race) and the medications section's narrative text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace HL7SDK.Cda
{
    public class CCDClinicalDocument
    {
        internal static readonly XNamespace V3 = "urn:hl7-org:v3";

        /// <summary>LOINC code of the medications section.</summary>
        private const string MedicationsSectionCode = "10160-0";

        public List<CdaRecordTarget> RecordTarget { get; private set; }

        /// <summary>The component holding the medications section (empty when the document has none).</summary>
        public CdaComponent Medications { get; private set; }

        /// <summary>Reads a CDA document from a file; throws when it is not XML or not a ClinicalDocument.</summary>
        public void Load(string fileName)
        {
            XDocument xml = XDocument.Load(fileName);
            XElement root = xml.Root;
            if (root == null || root.Name != V3 + "ClinicalDocument")
                throw new InvalidDataException("The file is not an HL7 CDA ClinicalDocument.");
            RecordTarget = root.Elements(V3 + "recordTarget").Select(r => new CdaRecordTarget(r)).ToList();
            Medications = new CdaComponent();
            XElement section = root.Descendants(V3 + "section")
                .FirstOrDefault(s => (string)s.Element(V3 + "code")?.Attribute("code") == MedicationsSectionCode);
            if (section != null)
                Medications.ChildObjects.Add(new Section(section));
        }
    }

    /// <summary>The child objects of a CDA part, found by their type.</summary>
    public class CdaObjectCollection : List<object>
    {
        /// <summary>The first child of the given type, or null.</summary>
        public T GetByType<T>() where T : class
        {
            return this.OfType<T>().FirstOrDefault();
        }
    }

    public class CdaComponent
    {
        public CdaObjectCollection ChildObjects { get; } = new CdaObjectCollection();
    }

    public class Section
    {
        internal Section(XElement section)
        {
            Title = (string)section.Element(CCDClinicalDocument.V3 + "title");
            XElement text = section.Element(CCDClinicalDocument.V3 + "text");
            if (text != null)
                ChildObjects.Add(new StrucDocText(text));
        }

        public string Title { get; }

        public CdaObjectCollection ChildObjects { get; } = new CdaObjectCollection();
    }

    /// <summary>A section's narrative block: its content, text runs as strings and markup as XML elements.</summary>
    public class StrucDocText
    {
        internal StrucDocText(XElement text)
        {
            foreach (XNode node in text.Nodes())
            {
                if (node is XText)
                    Items.Add(((XText)node).Value);
                else if (node is XElement)
                    Items.Add(node);
            }
        }

        public List<object> Items { get; } = new List<object>();
    }

    public class CdaRecordTarget
    {
        internal CdaRecordTarget(XElement recordTarget)
        {
            XElement role = recordTarget.Element(CCDClinicalDocument.V3 + "patientRole");
            PatientRole = role == null ? null : new CdaPatientRole(role);
        }

        public CdaPatientRole PatientRole { get; }
    }

    public class CdaPatientRole
    {
        internal CdaPatientRole(XElement role)
        {
            XNamespace v3 = CCDClinicalDocument.V3;
            Addr = role.Elements(v3 + "addr").Select(a => new CdaAddress(a)).ToList();
            Telecom = role.Elements(v3 + "telecom").Select(t => new CdaTelecom(t)).ToList();
            XElement patient = role.Element(v3 + "patient");
            Patient = patient == null ? null : new CdaPatient(patient);
        }

        public List<CdaAddress> Addr { get; }

        public List<CdaTelecom> Telecom { get; }

        public CdaPatient Patient { get; }
    }

    public class CdaPatient
    {
        internal CdaPatient(XElement patient)
        {
            XNamespace v3 = CCDClinicalDocument.V3;
            Name = patient.Elements(v3 + "name").Select(n => new CdaPersonName(n)).ToList();
            AdministrativeGenderCode = CdaCode.From(patient.Element(v3 + "administrativeGenderCode"));
            MaritalStatusCode = CdaCode.From(patient.Element(v3 + "maritalStatusCode"));
            RaceCode = CdaCode.From(patient.Element(v3 + "raceCode"));
            BirthTime = CdaTime.From(patient.Element(v3 + "birthTime"));
        }

        public List<CdaPersonName> Name { get; }

        public CdaCode AdministrativeGenderCode { get; }

        public CdaCode MaritalStatusCode { get; }

        public CdaCode RaceCode { get; }

        public CdaTime BirthTime { get; }
    }

    /// <summary>A coded value (CE): its code and code system.</summary>
    public class CdaCode
    {
        internal static CdaCode From(XElement element)
        {
            return element == null ? null : new CdaCode
            {
                Code = (string)element.Attribute("code"),
                CodeSystem = (string)element.Attribute("codeSystem"),
                DisplayName = (string)element.Attribute("displayName")
            };
        }

        public string Code { get; private set; }

        public string CodeSystem { get; private set; }

        public string DisplayName { get; private set; }
    }

    /// <summary>A point in time (TS): value is yyyyMMdd[HHmm[ss]] with an optional zone.</summary>
    public class CdaTime
    {
        internal static CdaTime From(XElement element)
        {
            string value = (string)element?.Attribute("value");
            return value == null ? null : new CdaTime { Value = value };
        }

        public string Value { get; private set; }

        public DateTime AsDateTime
        {
            get
            {
                string digits = new string(Value.TakeWhile(char.IsDigit).ToArray());
                string[] formats = { "yyyyMMddHHmmss", "yyyyMMddHHmm", "yyyyMMddHH", "yyyyMMdd", "yyyyMM", "yyyy" };
                return DateTime.ParseExact(digits, formats, CultureInfo.InvariantCulture, DateTimeStyles.None);
            }
        }
    }

    /// <summary>A telecom address (TEL): value such as tel:+1-555-... and use codes such as HP, WP.</summary>
    public class CdaTelecom
    {
        internal CdaTelecom(XElement telecom)
        {
            Value = (string)telecom.Attribute("value");
            Use = (string)telecom.Attribute("use");
        }

        public string Value { get; }

        public string Use { get; }
    }

    /// <summary>A person name (PN) with its given and family parts.</summary>
    public class CdaPersonName
    {
        private readonly XElement name;

        internal CdaPersonName(XElement name)
        {
            this.name = name;
        }

        /// <summary>The first family name part, "" when none.</summary>
        public string FindENFamily()
        {
            return ((string)name.Element(CCDClinicalDocument.V3 + "family") ?? string.Empty).Trim();
        }

        /// <summary>The first given name part, "" when none.</summary>
        public string FindENGiven()
        {
            return ((string)name.Element(CCDClinicalDocument.V3 + "given") ?? string.Empty).Trim();
        }
    }

    /// <summary>A postal address (AD) and its parts.</summary>
    public class CdaAddress
    {
        internal CdaAddress(XElement address)
        {
            Use = (string)address.Attribute("use");
            foreach (XElement part in address.Elements())
            {
                CdaAddressPart item = CdaAddressPart.Create(part.Name.LocalName);
                if (item == null)
                    continue;
                item.Text = part.Value.Trim();
                Items.Add(item);
            }
        }

        public string Use { get; }

        public AddressPartCollection Items { get; } = new AddressPartCollection();
    }

    public interface IADXPCollection : IEnumerable
    {
    }

    public class AddressPartCollection : List<CdaAddressPart>, IADXPCollection
    {
    }

    /// <summary>A part of an address (ADXP).</summary>
    public abstract class CdaAddressPart
    {
        public string Text { get; set; }

        internal static CdaAddressPart Create(string elementName)
        {
            switch (elementName)
            {
                case "streetAddressLine": return new IadxpstreetAddressLine();
                case "city": return new Iadxpcity();
                case "county": return new Iadxpcounty();
                case "state": return new Iadxpstate();
                case "postalCode": return new IadxppostalCode();
                case "country": return new Iadxpcountry();
                default: return null;
            }
        }
    }

    public class IadxpstreetAddressLine : CdaAddressPart
    {
    }

    public class Iadxpcity : CdaAddressPart
    {
    }

    public class Iadxpcounty : CdaAddressPart
    {
    }

    public class Iadxpstate : CdaAddressPart
    {
    }

    public class IadxppostalCode : CdaAddressPart
    {
    }

    public class Iadxpcountry : CdaAddressPart
    {
    }
}
