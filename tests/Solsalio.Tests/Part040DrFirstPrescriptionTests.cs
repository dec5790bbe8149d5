/*
 * Checks how DrFirstPrescription.FromXML reads a prescription element into its patient, provider,
 * preparer, sig and drug parts, and how PrescriptionSig.ConvertFractionDose turns dose text into
 * decimal text. Every case is built by one helper that wraps a given Sig fragment in a fixed
 * prescription, so a test varies only the sig or the patient's id. Input with a bad or missing
 * part is expected to be refused with a TortaraException.
 */
using System.Globalization;
using System.Threading;
using System.Xml.Linq;
using Solsalio.Integration.DrFirst.Classes;
using Tortara.Framework.ExceptionManagement;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// Reading a DrFirst prescription (Solsalio.Integration.DrFirst DrFirstPrescription.FromXML) and the dose text it
    /// turns into a number (PrescriptionSig.ConvertFractionDose).
    /// </summary>
    public class Part040DrFirstPrescriptionTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test's thread has the invariant
        /// culture; decimal text then compares as "1.5", not "1,5", whatever the machine's culture
        /// is.
        /// </summary>
        public Part040DrFirstPrescriptionTests()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// The fixed fields stay the same in every case and the sig text goes in unchanged as the
        /// last child. Passing an empty patientRcopiaId leaves the patient's RcopiaID element
        /// empty, which the refusal theory uses.
        /// </summary>
        private static XElement Prescription(string sig, string patientRcopiaId = "1001") => XElement.Parse(
            "<Prescription><Deleted>n</Deleted><Voided>n</Voided><Denied>n</Denied><RcopiaID>77</RcopiaID><ExternalID/>" +
            "<NeedsReview>n</NeedsReview><CreatedDate>03/01/2024</CreatedDate><CompletedDate/><SignedDate/><StopDate>03/30/2024</StopDate>" +
            "<LastModifiedBy>dr</LastModifiedBy><LastModifiedDate/><Height/><Weight/><IntendedUse/>" +
            "<Patient><RcopiaID>" + patientRcopiaId + "</RcopiaID><ExternalID>42</ExternalID><RcopiaPracticeID>5</RcopiaPracticeID><FirstName>Ann</FirstName><LastName>Lee</LastName></Patient>" +
            "<Provider><RcopiaID>2002</RcopiaID><Username>drx</Username><ExternalID>7</ExternalID><FirstName>Bo</FirstName><LastName>Ray</LastName><NPI>123</NPI><DEA>AB1</DEA></Provider>" +
            "<Preparer><RcopiaID>3003</RcopiaID><Username>prep</Username><ExternalID>8</ExternalID><FirstName>Cy</FirstName><LastName>Fox</LastName></Preparer>" +
            sig + "</Prescription>");

        [Fact]
        public void A_prescription_is_read_with_its_people_sig_and_drug()
        {
            var rx = DrFirstPrescription.FromXML(Prescription(
                "<Sig><Dose>1 1/2</Dose><DoseUnit>tablet</DoseUnit><Duration>14</Duration><Refills/>" +
                "<Drug><NDCID>0054-4538</NDCID><RcopiaID>55</RcopiaID><BrandName>Dolophine</BrandName><Strength>10 mg</Strength></Drug></Sig>"));

            Assert.Equal("77", rx.RcopiaID);
            Assert.Equal(1001L, rx.Patient.RcopiaID);
            Assert.Equal("42", rx.Patient.ExternalID);
            Assert.Equal("AB1", rx.Provider.DEA);
            Assert.Equal("prep", rx.Preparer.Username);
            // The dose text "1 1/2" is read back as "1.5", the same result ConvertFractionDose
            // gives for that text in the last theory.
            Assert.Equal("1.5", rx.Sig.Dose);
            Assert.Equal(14, rx.Sig.Duration);
            Assert.Equal("55", rx.Sig.Drug.RcopiaID.ToString());
            Assert.Equal("10 mg", rx.Sig.Drug.Strength);
        }

        [Fact]
        public void Missing_sig_and_drug_values_take_their_defaults()
        {
            var rx = DrFirstPrescription.FromXML(Prescription("<Sig><Drug/></Sig>"));

            // An absent Dose, Quantity or Refills reads as "0" and an absent DoseUnit as an empty
            // string, while the empty Drug element gives "0" ids, an empty NDCID and a RcopiaID of
            // 0.
            Assert.Equal(new[] { "0", "0", "0", "" }, new[] { rx.Sig.Dose, rx.Sig.Quantity, rx.Sig.Refills, rx.Sig.DoseUnit });
            Assert.Equal(0, rx.Sig.Duration);
            Assert.Equal(new[] { "0", "0", "" }, new[] { rx.Sig.Drug.FirstDataBankMedID, rx.Sig.Drug.RxnormID, rx.Sig.Drug.NDCID });
            Assert.Equal(0L, rx.Sig.Drug.RcopiaID);
        }

        /// <summary>
        /// The three rows are a Sig with no Drug element, a Duration that is not a whole number ("7
        /// days"), and a patient with an empty RcopiaID.
        /// </summary>
        [Theory]
        [InlineData("<Sig><Dose>1</Dose></Sig>", "1001")]
        [InlineData("<Sig><Duration>7 days</Duration><Drug/></Sig>", "1001")]
        [InlineData("<Sig><Drug/></Sig>", "")]
        public void A_prescription_with_a_bad_or_missing_part_is_refused_whole(string sig, string patientRcopiaId)
        {
            Assert.Throws<TortaraException>(() => DrFirstPrescription.FromXML(Prescription(sig, patientRcopiaId)));
        }

        /// <summary>
        /// A whole number plus a fraction is added up ("1 1/2" is 1 + 0.5). More than two parts, a
        /// denominator that is not a number, or a word give "0" rather than an exception.
        /// </summary>
        [Theory]
        [InlineData("2.5", "2.5")]
        [InlineData("3/4", "0.75")]
        [InlineData("1 1/2", "1.5")]
        [InlineData("1 1 1/2", "0")]
        [InlineData("1 1/x", "0")]
        [InlineData("half", "0")]
        public void A_fractional_dose_becomes_a_decimal(string dose, string expected)
        {
            Assert.Equal(expected, new PrescriptionSig().ConvertFractionDose(dose));
        }
    }
}
