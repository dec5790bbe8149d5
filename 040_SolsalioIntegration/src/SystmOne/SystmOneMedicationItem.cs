/*
 * Turns one SystmOne medication XML element into a SystmOneMedicationItem, reading type, drug
 * attributes, dose, quantity and dates. FromXML fills the common fields first, then branches on
 * MedicationType. Regular and once-only types split the dose text into amount and units.
 * Variable-dose types take their units from DoseUnits and build administrations through
 * GetIndividualAdminList. The caller supplies who recorded the medication and the event ID, which
 * with ProductID forms RXIdentifier. Any failure, including an unrecognised type, leaves as a
 * TortaraException.
 */
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Solsalio.Integration.SystmOne {
    public class SystmOneMedicationItem {
        private const String CLASS_NAME = "SystmOneMedicationItem";
        public SystmOneMedicationItem() { }
        public string MedicationType { get; set; }
        public string DrugScheme { get; set; }
        public string DrugName { get; set; }
        public string DoseAmt { get; set; }
        public List<IndividualAdministration> IndividualAdministrations { get; set; }
        public string Quantity { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string ProductID { get; set; }
        public string EventID { get; set; }
        public string DoneBy { get; set; }
        public string DoseUnits { get; set; }
        public string DoneByUserID { get; set; }
        public int DoneBySolsalioID { get; set; }

        /// <summary>
        /// Lower-cases both parts and joins them with a hyphen, so EventID "EV1" and ProductID "P9"
        /// give "ev1-p9".
        /// </summary>
        public string RXIdentifier { get { return this.EventID.ToLower() + "-" + this.ProductID.ToLower(); } }
        public string DisplayDescription { get { return "Product ID: " + this.ProductID + "  Drug Name: " + this.DrugName + " Amount: " + this.DoseAmt; } }

        /// <summary>
        /// Each SystmOne element name is matched anywhere under xml with SingleOrDefault. A name
        /// that occurs twice throws, and a missing one leaves its field empty or null.
        /// </summary>
        public static SystmOneMedicationItem FromXML(XElement xml, string doneBy, string doneByUserID, int doneBySolsalioID, string eventID) {
            String methodName = "FromXML";
            try {

                XElement meds = xml.Descendants().Where(e => e.Name == "MedicationType").SingleOrDefault();
                XElement drug = xml.Descendants().Where(e => e.Name == "Drug").SingleOrDefault();
                XElement dose = xml.Descendants().Where(e => e.Name == "Dose").SingleOrDefault();
                XElement quantity = xml.Descendants().Where(e => e.Name == "Quantity").SingleOrDefault();
                // Dates nested inside an AdministrationInformation element are skipped, counting
                // only ancestors below xml, so they do not compete for the single match.
                XElement startDate = xml.Descendants().Where(e => e.Name == "StartDate" && !e.Ancestors().TakeWhile(a => a != xml).Any(a => a.Name == "AdministrationInformation")).SingleOrDefault();
                XElement endDate = xml.Descendants().Where(e => e.Name == "EndDate" && !e.Ancestors().TakeWhile(a => a != xml).Any(a => a.Name == "AdministrationInformation")).SingleOrDefault();
                XElement doseUnits = xml.Descendants().Where(e => e.Name == "DoseUnits").SingleOrDefault();
                var indivAdminList = xml.Descendants().Where(e => e.Name == "IndividualAdministration");
                // drug must be present, since its attributes are read without a null check; each
                // missing attribute becomes an empty string below.
                XAttribute scheme = drug.Attributes().Where(a => a.Name == "Scheme").SingleOrDefault();
                XAttribute name = drug.Attributes().Where(a => a.Name == "Name").SingleOrDefault();
                XAttribute product = drug.Attributes().Where(a => a.Name == "ProductID").SingleOrDefault();
                // EndDate becomes today when its short date equals DateTime.MaxValue's; otherwise
                // it moves back one day, so an end on the 10th is stored as the 9th.
                SystmOneMedicationItem medItem = new SystmOneMedicationItem() {
                    MedicationType = meds != null ? meds.Value : "",
                    DrugName = name != null ? name.Value : "",
                    DrugScheme = scheme != null ? scheme.Value : "",
                    Quantity = quantity != null ? quantity.Value : "",
                    StartDate = startDate == null ? new DateTime?() : Convert.ToDateTime(startDate.Value),
                    EndDate = (endDate == null) ? new DateTime?() : (Convert.ToDateTime(endDate.Value).ToShortDateString() == DateTime.MaxValue.ToShortDateString()) ? DateTime.Today : Convert.ToDateTime(endDate.Value).AddDays(-1),
                    ProductID = product != null ? product.Value : "",
                    DoneBy = doneBy,
                    DoneByUserID = doneByUserID,
                    DoneBySolsalioID = doneBySolsalioID,
                    EventID = eventID
                };
                // Type matching is a case-insensitive substring test, so "Regular dose" and "ONCE
                // ONLY" both take this branch.
                if (medItem.MedicationType.ToLower().Contains("Regular".ToLower()) || medItem.MedicationType.ToLower().Contains("Once only".ToLower())) {
                    // A ranged dose keeps its lower bound: for "1-2 tablet", the units are
                    // "tablet" (the second space-separated word) and the amount is "1" (the part
                    // before the hyphen in the text before the first space). A hyphenated dose
                    // with no space throws.
                    if (dose.Value != null && dose.Value.Contains("-")) {
                        medItem.DoseUnits = dose.Value.Split(' ')[1];
                        string doseAmt = dose.Value.Substring(0, dose.Value.IndexOf(' '));
                        medItem.DoseAmt = doseAmt.Split('-')[0];
                    }
                    else {
                        // A plain dose such as "2 tablet" keeps the whole text as the amount and
                        // the second word as the unit; a dose with no space leaves the unit empty.
                        medItem.DoseAmt = dose != null ? dose.Value : "";
                        medItem.DoseUnits = medItem.DoseAmt.Contains(" ") ? medItem.DoseAmt.Split(' ')[1] : "";
                    }
                }
                else if (medItem.MedicationType.ToLower().Contains("Variable dose".ToLower())) {
                    // Variable doses have no single amount. StartDate must be present, because its
                    // Value anchors each administration's date.
                    medItem.DoseAmt = "";
                    medItem.DoseUnits = doseUnits.Value;
                    medItem.IndividualAdministrations = GetIndividualAdminList(indivAdminList, medItem.StartDate.Value);
                }
                else
                    throw new Exception("Unknown Prescription type!");
                return medItem;
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (System.Data.SqlClient.SqlException sqe) {
                throw new TortaraException(TortaraExceptions.UndefinedException, CLASS_NAME, methodName, sqe);
            }
            catch (Exception ex) {
                throw new TortaraException(TortaraExceptions.UndefinedException, CLASS_NAME, methodName, ex);
            }
        }
        /// <summary>
        /// Builds one IndividualAdministration per element, taking the amount from the element text
        /// and Day and Time from attributes. CalculatedDate counts Day from the start date, so Day
        /// 1 is the start date and Day 3 is two days after it. A missing attribute or a non-numeric
        /// Day throws.
        /// </summary>
        private static List<IndividualAdministration> GetIndividualAdminList(IEnumerable<XElement> indivAdmins, DateTime startDate) {
            String methodName = "GetIndividualAdminList";
            try {
                List<IndividualAdministration> indivList = new List<IndividualAdministration>();
                foreach (XElement e in indivAdmins) {
                    XAttribute day = e.Attributes().Where(a => a.Name == "Day").SingleOrDefault();
                    XAttribute time = e.Attributes().Where(a => a.Name == "Time").SingleOrDefault();
                    indivList.Add(new IndividualAdministration() {
                        Amount = e.Value,
                        Day = Convert.ToInt32(day.Value),
                        Time = time.Value,
                        CalculatedDate = startDate.AddDays(Convert.ToInt32(day.Value)-1)
                    });
                }
                return indivList;
            }
            catch (TortaraException ne) {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (System.Data.SqlClient.SqlException sqe) {
                throw new TortaraException(TortaraExceptions.UndefinedException, CLASS_NAME, methodName, sqe);
            }
            catch (Exception ex) {
                throw new TortaraException(TortaraExceptions.UndefinedException, CLASS_NAME, methodName, ex);
            }
        }
    }
}
