/*
 * Checks the SystmOne message types. SystmOneRequestMessage.ToXML builds the request with a fixed
 * element order, an output scheme and a new RequestUID on each call.
 * SystmOneResponseMessage.FromXML parses a reply, and its list helpers turn demographics and
 * medications into items. SystmOneMedicationItem.FromXML splits the dose text and sets the end
 * date by medication type. DmPlusDDrugItem reads drug codes, and GetPatientIdentifier chooses how
 * a patient is identified. Request and Reply build fresh input for each test.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Solsalio.Integration.SystmOne;
using Solsalio.Integration.SystmOne.Enumerators;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// The messages exchanged with the SystmOne agent (Solsalio.Integration.SystmOne): the request the client builds, and
    /// the reply it reads (record state, demographics, medications and their dose texts).
    /// </summary>
    public class Part039SystmOneMessageTests
    {
        /// <summary>
        /// Each call returns a new request, so a test that changes a field, such as APIKey, does
        /// not affect the others.
        /// </summary>
        private static SystmOneRequestMessage Request() => new SystmOneRequestMessage
        {
            APIKey = "key",
            DeviceID = "dev-1",
            DeviceVersion = "1.0",
            Function = "GetMedication",
            FunctionVersion = "1.2",
            FunctionParameters = new XElement("FunctionParameters", new XElement("PatientID", "42"))
        };

        [Fact]
        public void A_request_carries_its_header_a_fresh_uid_the_output_scheme_and_its_parameters()
        {
            var request = Request();

            // RequestUID is read after the first build and ToXML then runs again. This lets the
            // asserts show that the document carries the UID current when it was built, and that
            // each build takes a new one.
            XElement root = request.ToXML().Root;
            string firstUid = request.RequestUID;
            request.ToXML();

            Assert.Equal("ClientIntegrationRequest", root.Name.LocalName);
            // The element order is fixed: the device header, RequestUID after DeviceVersion, then
            // Function, FunctionVersion, OutputScheme, and FunctionParameters last.
            Assert.Equal(new[] { "APIKey", "DeviceID", "DeviceVersion", "RequestUID", "Function", "FunctionVersion", "OutputScheme", "FunctionParameters" },
                root.Elements().Select(e => e.Name.LocalName).ToArray());
            Assert.Equal(firstUid, root.Element("RequestUID").Value);
            Assert.NotEqual(firstUid, request.RequestUID);
            // The output scheme asks for drugs as Dmd and codes as CTV3, although Request sets
            // neither.
            Assert.Equal("Dmd", root.Element("OutputScheme").Element("Drugs").Value);
            Assert.Equal("CTV3", root.Element("OutputScheme").Element("Codes").Value);
            Assert.Equal("42", root.Element("FunctionParameters").Element("PatientID").Value);
        }

        [Fact]
        public void A_request_without_an_api_key_is_not_built()
        {
            var request = Request();
            request.APIKey = null;

            // With APIKey null, ToXML throws NullReferenceException instead of returning a
            // document.
            Assert.Throws<NullReferenceException>(() => request.ToXML());
        }

        /// <summary>
        /// Wraps a response body in the reply envelope; a null record state leaves the RecordState
        /// element out entirely rather than writing it empty.
        /// </summary>
        private static string Reply(string recordState, string response) =>
            "<ClientIntegrationResponse><DeviceID>dev-1</DeviceID><Function>GetMedication</Function><FunctionVersion>1.2</FunctionVersion>" +
            "<ResponseUID>r-7</ResponseUID>" + (recordState == null ? "" : "<RecordState>" + recordState + "</RecordState>") +
            "<Response>" + response + "</Response></ClientIntegrationResponse>";

        /// <summary>
        /// Record state is matched regardless of case, so CLOSED gives Closed; unrecognised text
        /// and a missing element both give Unknown.
        /// </summary>
        [Theory]
        [InlineData("Open", SystmOneRecordState.Open)]
        [InlineData("CLOSED", SystmOneRecordState.Closed)]
        [InlineData("half", SystmOneRecordState.Unknown)]
        [InlineData(null, SystmOneRecordState.Unknown)]
        public void A_reply_reads_its_record_state_case_blind(string text, SystmOneRecordState expected)
        {
            var reply = SystmOneResponseMessage.FromXML(Reply(text, "<ErrorMessage>no record</ErrorMessage>"));

            Assert.Equal(expected, reply.RecordState);
            Assert.Equal("no record", reply.ErrorMessage);
            Assert.Equal("r-7", reply.ResponseUID);
            Assert.Equal("dev-1", reply.DeviceID);
        }

        [Fact]
        public void A_reply_written_back_out_reads_the_same()
        {
            var reply = SystmOneResponseMessage.FromXML(Reply("Open", "<ErrorMessage>x</ErrorMessage><Event EventUID='E1'/>"));

            // ToXML and FromXML round-trip: the header values and error message come back equal,
            // and the one Event comes back as one EventData entry.
            var again = SystmOneResponseMessage.FromXML(reply.ToXML());

            Assert.Equal(new[] { reply.DeviceID, reply.Function, reply.FunctionVersion, reply.ResponseUID, reply.ErrorMessage },
                new[] { again.DeviceID, again.Function, again.FunctionVersion, again.ResponseUID, again.ErrorMessage });
            Assert.Single(again.EventData);
        }

        /// <summary>
        /// Text that is not XML and an envelope that lacks the other elements both fail as
        /// TortaraException.
        /// </summary>
        [Theory]
        [InlineData("not xml")]
        [InlineData("<ClientIntegrationResponse><DeviceID>d</DeviceID></ClientIntegrationResponse>")]
        public void A_reply_that_cannot_be_read_fails_as_a_TortaraException(string text)
        {
            Assert.Throws<TortaraException>(() => SystmOneResponseMessage.FromXML(text));
        }

        [Fact]
        public void Demographics_come_out_as_named_items_with_the_address_put_together()
        {
            var reply = SystmOneResponseMessage.FromXML(Reply("Open",
                "<Identity><NHSNumber>9434765919</NHSNumber></Identity>" +
                "<Demographics><FirstName>Ann</FirstName><Surname>Lee</Surname><MiddleNames>Marie Jo</MiddleNames>" +
                "<DateOfBirth>1980-02-03</DateOfBirth><Sex>F</Sex>" +
                "<MaritalStatus><Code Code='M' Term='Married'/></MaritalStatus><Ethnicity/>" +
                "<Address><HouseNumber>12</HouseNumber><Road>High St</Road><Town>Leeds</Town><County>West Yorks</County><Postcode>LS1 1AA</Postcode></Address>" +
                "</Demographics>"));

            // Items are keyed by name, so each demographic field is read through its item's
            // CodeValue and Description.
            var items = reply.GetDemographicsItemList().ToDictionary(i => i.Name);

            Assert.Equal("9434765919", items["NHSNumber"].CodeValue);
            // Of the middle names, only the initial of the first one is kept as CodeValue.
            Assert.Equal("M", items["MiddleNames"].CodeValue);
            // The date of birth is parsed to a DateTime rather than kept as text.
            Assert.Equal(new DateTime(1980, 2, 3), items["DateOfBirth"].CodeValue);
            // Coded fields take CodeValue from the Code attribute and Description from the Term
            // attribute; an empty Ethnicity element gives an empty code.
            Assert.Equal("M", items["MaritalStatus"].CodeValue);
            Assert.Equal("Married", items["MaritalStatus"].Description);
            Assert.Equal("", items["Ethnicity"].CodeValue);
            var address = (Address)items["Address"].CodeValue;
            // The address is put together with house number and road joined by a space as the
            // first line, town as City, county as State and postcode as Zip.
            Assert.Equal(new[] { "12 High St", "Leeds", "West Yorks", "LS1 1AA" }, new[] { address.Address_string1, address.City, address.State, address.Zip });
        }

        [Fact]
        public void Demographics_without_an_address_come_out_without_an_address_item()
        {
            var reply = SystmOneResponseMessage.FromXML(Reply("Open", "<Demographics><FirstName>Ann</FirstName><Surname>Lee</Surname></Demographics>"));

            var items = reply.GetDemographicsItemList();

            // Only these four items come out, in this order, with the surname listed as LastName;
            // MaritalStatus and Ethnicity appear even though the reply has neither.
            Assert.Equal(new[] { "FirstName", "LastName", "MaritalStatus", "Ethnicity" }, items.Select(i => i.Name).ToArray());
        }

        [Fact]
        public void Medications_of_every_event_are_listed_and_those_without_a_product_dropped()
        {
            // One event holds two medications: the first has a ProductID, the second a Drug with
            // only a name.
            var reply = SystmOneResponseMessage.FromXML(Reply("Open",
                "<Event EventUID='E1'><Medication><MedicationType>Regular</MedicationType><Drug Name='Methadone' Scheme='Dmd' ProductID='P1'/>" +
                "<Dose>10 ml</Dose><StartDate>2024-03-01T14:30:00</StartDate><EndDate>2024-03-10</EndDate></Medication>" +
                "<Medication><MedicationType>Regular</MedicationType><Drug Name='Unknown'/><Dose>1 ml</Dose></Medication></Event>"));

            var meds = reply.GetMedicationItemList();

            var med = Assert.Single(meds);
            // RXIdentifier is the event UID and product ID, joined by a hyphen and lowercased.
            // DoneBySolsalioID is -1, and the start date drops its time of day.
            Assert.Equal("e1-p1", med.RXIdentifier);
            Assert.Equal(-1, med.DoneBySolsalioID);
            Assert.Equal(new DateTime(2024, 3, 1), med.StartDate);
        }

        /// <summary>
        /// Parses one Medication element with a DoseUnits of ml and a fixed start date. A null end
        /// leaves EndDate out, and the four trailing arguments are fixed values passed to FromXML
        /// alongside the element.
        /// </summary>
        private static SystmOneMedicationItem Medication(string type, string dose, string end, string more = "") =>
            SystmOneMedicationItem.FromXML(XElement.Parse(
                "<Medication><MedicationType>" + type + "</MedicationType><Drug Name='Methadone' Scheme='Dmd' ProductID='P1'/>" +
                "<Dose>" + dose + "</Dose><DoseUnits>ml</DoseUnits><StartDate>2024-03-01</StartDate>" +
                (end == null ? "" : "<EndDate>" + end + "</EndDate>") + more + "</Medication>"), "Dr A (x)", "u1", 3, "E1");

        /// <summary>
        /// Under Regular, the range "1-2 tablet" gives amount 1 and unit tablet, while "5 ml" keeps
        /// the whole text as the amount, with unit ml. As required keeps the text with no unit.
        /// Variable dose leaves the amount empty and takes the unit from DoseUnits.
        /// </summary>
        [Theory]
        [InlineData("Regular", "1-2 tablet", "1", "tablet")]
        [InlineData("Regular", "5 ml", "5 ml", "ml")]
        [InlineData("As required", "5", "5", "")]
        [InlineData("Variable dose", "see chart", "", "ml")]
        public void The_dose_text_splits_into_amount_and_unit_by_medication_type(string type, string dose, string amount, string units)
        {
            var med = Medication(type, dose, null);

            Assert.Equal(amount, med.DoseAmt);
            Assert.Equal(units, med.DoseUnits);
        }

        [Fact]
        public void A_regular_dose_without_a_unit_is_read_with_no_unit()
        {
            // A bare number under Regular gets no unit, rather than the ml given in the DoseUnits
            // element.
            var med = Medication("Regular", "5", null);

            Assert.Equal("5", med.DoseAmt);
            Assert.Equal("", med.DoseUnits);
        }

        /// <summary>
        /// Regular keeps the given end date, Once only ends on the start date, and Intermittent
        /// ends the day before the given end date.
        /// </summary>
        [Theory]
        [InlineData("Regular", "2024-03-10", "2024-03-10")]
        [InlineData("Once only", "2024-03-10", "2024-03-01")]
        [InlineData("Intermittent", "2024-03-10", "2024-03-09")]
        public void The_end_date_follows_the_medication_type(string type, string end, string expected)
        {
            Assert.Equal(DateTime.Parse(expected), Medication(type, "5 ml", end).EndDate);
        }

        [Fact]
        public void An_open_ended_medication_ends_today()
        {
            // An end date equal to DateTime.MaxValue counts as open-ended and is replaced with
            // today's date.
            Assert.Equal(DateTime.Today, Medication("Regular", "5 ml", DateTime.MaxValue.ToString("yyyy-MM-dd")).EndDate);
        }

        [Fact]
        public void Individual_administrations_are_dated_from_the_start_by_their_day()
        {
            var med = Medication("Variable dose", "", null,
                "<AdministrationInformation><IndividualAdministration Day='1' Time='09:00'>60</IndividualAdministration>" +
                "<IndividualAdministration Day='3' Time='09:00'>55</IndividualAdministration></AdministrationInformation>");

            var admins = med.AdministrationInformation.IndividualAdministrations;

            // Each date is the start date plus Day less one, so day 1 is the start date and day 3
            // is two days later; the element text becomes the Amount.
            Assert.Equal(new[] { new DateTime(2024, 3, 1), new DateTime(2024, 3, 3) }, admins.Select(a => a.CalculatedDate).ToArray());
            Assert.Equal(new[] { "60", "55" }, admins.Select(a => a.Amount).ToArray());
        }
        [Fact]
        public void A_dm_and_d_drug_reads_its_codes_and_leaves_absent_ones_empty()
        {
            // Codes missing from the VMP element, VTMID and UNIT_DOSE_UOMCD, read as empty strings
            // rather than null.
            var drug = DmPlusDDrugItem.FromXML(XElement.Parse("<VMP><VPID>322503009</VPID><NM>Methadone 1mg/ml oral solution</NM><UDFS>1</UDFS></VMP>"));

            Assert.Equal(new[] { "322503009", "Methadone 1mg/ml oral solution", "1", "", "" }, new[] { drug.VPID, drug.NM, drug.UDFS, drug.VTMID, drug.UNIT_DOSE_UOMCD });
        }

        [Fact]
        public void A_dm_and_d_drug_with_a_code_given_twice_is_refused()
        {
            // A VPID that appears twice, even when one copy is nested inside another element,
            // throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => DmPlusDDrugItem.FromXML(XElement.Parse("<VMP><VPID>1</VPID><X><VPID>2</VPID></X></VMP>")));
        }
        /// <summary>
        /// An insurance id with content is used as the NHS identifier; a whitespace-only or null id
        /// falls back to the display id with type enuPsudo.
        /// </summary>
        [Theory]
        [InlineData("943 476 5919", "P-17", "943 476 5919", systmOneIdentifierType.enuNHS)]
        [InlineData("  ", "P-17", "P-17", systmOneIdentifierType.enuPsudo)]
        [InlineData(null, "P-17", "P-17", systmOneIdentifierType.enuPsudo)]
        public void A_patient_is_named_to_SystmOne_by_NHS_number_when_he_has_one(string insuranceId, string displayId, string identifier, systmOneIdentifierType type)
        {
            var result = SolsalioSystmOneIntegrationCore.GetPatientIdentifier(new Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo { InsuranceID = insuranceId, DisplayID = displayId });

            Assert.Equal(identifier, result.Identifier);
            Assert.Equal(type, result.IDType);
        }

        [Fact]
        public void No_patient_names_no_one()
        {
            // A null patient fails as a TortaraException.
            Assert.Throws<TortaraException>(() => SolsalioSystmOneIntegrationCore.GetPatientIdentifier(null));
        }
    }
}
